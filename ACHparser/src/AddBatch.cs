/*
 * Builds and runs a dialog that adds one batch to the open ACH file. The constructor sets up a
 * DataSet whose EntryDetail and Addenda tables are linked by ID, and buildForm loads the batch
 * header, control, entry and addenda schemas for the chosen mode, making one masked text box per
 * header field. Entries are added through the AddEntry dialog, which writes rows into those
 * tables. On save, the header text comes from the text boxes in schema order and the batch control
 * record is worked out from the entries. All rows are then inserted before the file control row of
 * mainForm.root, tree nodes are made, and the file is padded to a multiple of 10 rows.
 */
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Windows.Forms;


 using ACHparser.Classes;

namespace ACHparser {
    /// <summary>
    /// Modal form that builds one batch. It needs a Form1 whose root node already holds the file
    /// record and its control record, because the save step inserts rows in front of that control
    /// record.
    /// </summary>
    public class AddBatch : Form {
        /// <summary>
        /// Owning main form. Its root node gives the file record that the new batch is attached to,
        /// and its icon and validate button are also used here.
        /// </summary>
        public Form1 mainForm;
        /// <summary>
        /// SEC code of the batch being built. It is shown in the title, put into the SECCode field
        /// and passed to each AddEntry dialog.
        /// </summary>
        private string secCode = "";
        /// <summary>
        /// The three mode flags below are checked in order (origination, then return, then NOC) by
        /// buildForm. If none is set, the schema fields keep their empty defaults.
        /// </summary>
        private bool IsOrigination = false;
        private bool IsReturn = false;
        private bool IsNoc = false;
        /// <summary>
        /// Compared against exact strings such as "Regular Return" in buildForm. It is also added
        /// to the title and to header labels.
        /// </summary>
        private string returnType = "";
        private string nocType = "";
        /// <summary>
        /// Passed to the NOC schema lookups and to every AddEntry dialog.
        /// </summary>
        private bool ISCrossBorder = false;


        /// <summary>
        /// Two-column table ("Record Type", "Record Contents") made in the constructor. buildForm
        /// writes the header text into it and then binds it to the grid.
        /// </summary>
        private DataTable contentTable = new DataTable();
        /// <summary>
        /// Working store for the batch. It holds the "Batch", "EntryDetail" and "Addenda" tables,
        /// and rows are handed to AddEntry dialogs for editing.
        /// </summary>
        public DataSet contentDataSet = new DataSet();

        /// <summary>
        /// Header text that undo puts back into the record before rebuilding the form.
        /// </summary>
        string OriginalRecordText = "";

        /// <summary>
        /// Field layouts for the four record types, filled by buildForm. BatchHeaderInfo drives the
        /// text boxes, and BatchControlInfo drives the control record built on save.
        /// </summary>
        private RecordInfo BatchHeaderInfo = new RecordInfo();
        private RecordInfo BatchControlInfo = new RecordInfo();
        private RecordInfo EntryDetailInfo = new RecordInfo();
        private RecordInfo AddendaInfo = new RecordInfo();
        /// <summary>
        /// IAT addenda layouts. They are loaded in every mode branch of buildForm.
        /// </summary>
        private List<RecordInfo> IATAddendaInfo = new List<RecordInfo>();

        /// <summary>
        /// One holder per header field, in schema order. This order is what makes the concatenated
        /// header text line up field by field.
        /// </summary>
        List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();

        /// <summary>
        /// Date picker for EffectiveEntryDate. It is made lazily on Enter and set to null after a
        /// date is picked, so the next Enter makes a new one.
        /// </summary>
        private MonthCalendar cal;
        /// <summary>
        /// The text box that was last entered. A picked date is written into this box.
        /// </summary>
        private MaskedTextBox ClickedTextBox;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label headerLabel;
        private TableLayoutPanel dynamicTableLayoutPanel;
        private Label Title;
        private Label label2;
        private Button cancelButton;
        private Button saveButton;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private DataGridView errorGrid;
        private Button undoButton;
        private CheckBox suppressCheckBox;
        private ErrorProvider errorProvider1;
        private DataGridView batchContentGridView;
        private Button addEntryButton;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem sECCodesToolStripMenuItem;
        private ToolStripMenuItem returnReasonCodesToolStripMenuItem;
        private ToolStripMenuItem changeCodesToolStripMenuItem;


        /// <summary>
        /// Public entry counter that starts at 1.
        /// </summary>
        public int currentEntrySeqNum = 1;
        /// <summary>
        /// Builds the empty working DataSet, binds the entry grid, stores the mode and then builds
        /// the header fields. InitializeComponent must run first, because the grid set up below is
        /// created there.
        /// </summary>
        public AddBatch(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, string nocType,bool crossBorder, Form1 mainForm) {
            InitializeComponent();
            // Each table gets an auto-increment int ID. Addenda rows point to their entry through
            // EntryID.
            contentDataSet = new DataSet();
            var batchTable = new DataTable();
            batchTable.TableName = "Batch";
            batchTable.Columns.Add(new DataColumn("ID", typeof(int)));
            batchTable.Columns["ID"].AutoIncrement = true;
            batchTable.Columns.Add(new DataColumn("Contents"));
            this.contentDataSet.Tables.Add(batchTable);

            var entryDetailTable = new DataTable();
            entryDetailTable.TableName = "EntryDetail";
            entryDetailTable.Columns.Add(new DataColumn("ID", typeof(int)));
            entryDetailTable.Columns["ID"].AutoIncrement = true;
            entryDetailTable.Columns.Add(new DataColumn("Contents"));
            entryDetailTable.Columns.Add(new DataColumn("Transaction Code"));
            entryDetailTable.Columns.Add(new DataColumn("DFI AccountNumber"));
            entryDetailTable.Columns.Add(new DataColumn("Receiving ABA"));
            entryDetailTable.Columns.Add(new DataColumn("Amount"));
            this.contentDataSet.Tables.Add(entryDetailTable);

            var addendaTable = new DataTable();
            addendaTable.TableName = "Addenda";
            addendaTable.Columns.Add(new DataColumn("ID", typeof(int)));
            addendaTable.Columns["ID"].AutoIncrement = true;
            addendaTable.Columns.Add(new DataColumn("Contents"));
            addendaTable.Columns.Add(new DataColumn("EntryID", typeof(int)));
            this.contentDataSet.Tables.Add(addendaTable);
            // The relation EntryDetail.ID → Addenda.EntryID lets deleteAddenda find an entry's
            // addenda with GetChildRows. A new Addenda row must have an EntryID that already
            // exists in EntryDetail, or the relation's constraint rejects it.
            this.contentDataSet.Relations.Add("EntryAddendaRel", entryDetailTable.Columns["ID"], addendaTable.Columns["EntryID"]);
            // Binding to EntryDetail makes grid column 0 the ID and column 1 the raw Contents, so
            // both are hidden. Column 2 is "Transaction Code".
            this.batchContentGridView.DataSource = this.contentDataSet.Tables["EntryDetail"];
            this.batchContentGridView.Columns[0].Visible = false;
            this.batchContentGridView.Columns[1].Visible = false;
            this.batchContentGridView.Columns[2].MinimumWidth = 400;
            // Sorting is turned off so a grid row index keeps pointing at the same position in the
            // EntryDetail table. batchContentGridView_CellDoubleClick relies on this.
            for (int i = 0; i < this.batchContentGridView.Columns.Count; i++) {
                this.batchContentGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }


            this.mainForm = mainForm;
            // This rebuilds the column layout of the field. buildForm later writes into row 0 of
            // this table.
            this.contentTable = new DataTable();
            contentTable.Columns.Add("Record Type");
            contentTable.Columns.Add("Record Contents");
            this.secCode = secCode;
            this.IsOrigination = IsOrigination;
            this.IsReturn = IsReturn;
            this.IsNoc = IsNoc;
            this.returnType = returnType;
            this.nocType = nocType;
            this.ISCrossBorder = crossBorder;
            // This must come after the mode fields are stored, because buildForm reads
            // ISCrossBorder from the field instead of a parameter.
            buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType);
        }


        /// <summary>
        /// The batch header record being built. Its children are the entry records, and the
        /// AddEntry dialogs and save work on this object.
        /// </summary>
        public RecordBase record;
        /// <summary>
        /// Loads the four record layouts for the mode, adds a new Batch row with the default header
        /// text, and makes one row of three controls per header field. Any exception stops the
        /// build, and its message is put into headerLabel.
        /// </summary>
        private void buildForm(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, string nocType) {
            try {
                if (IsOrigination) {
                    // Record type codes go as strings: "5" header, "8" control, "6" entry, "7"
                    // addenda.
                    BatchHeaderInfo = SchemaMgr.getOriginationRecordInfo(secCode, "5", null);
                    BatchControlInfo = SchemaMgr.getOriginationRecordInfo(secCode, "8", null);
                    EntryDetailInfo = SchemaMgr.getOriginationRecordInfo(secCode, "6", null);
                    AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                }
                else if (IsReturn) {
                    // A return type matching none of the three strings leaves the layouts at their
                    // defaults, so the form gets no fields.
                    if (returnType == "Regular Return") {
                        BatchHeaderInfo = SchemaMgr.getReturnRecordInfo(secCode, "5", ReturnType.RegularReturn);
                        BatchControlInfo = SchemaMgr.getReturnRecordInfo(secCode, "8", ReturnType.RegularReturn);
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.RegularReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.RegularReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    else if (returnType == "Dishonored Return") {
                        BatchHeaderInfo = SchemaMgr.getReturnRecordInfo(secCode, "5", ReturnType.DishonoredReturn);
                        BatchControlInfo = SchemaMgr.getReturnRecordInfo(secCode, "8", ReturnType.DishonoredReturn);
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.DishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.DishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    else if (returnType == "Contested Dishonored Return") {
                        BatchHeaderInfo = SchemaMgr.getReturnRecordInfo(secCode, "5", ReturnType.ContestedDishonoredReturn);
                        BatchControlInfo = SchemaMgr.getReturnRecordInfo(secCode, "8", ReturnType.ContestedDishonoredReturn);
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.ContestedDishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.ContestedDishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                }
                else if (IsNoc) {
                    if (nocType == "Regular NOC") {
                        // An IAT regular NOC uses IAT layouts for the header and entry, but COR
                        // layouts for the control and addenda. Every other NOC uses COR for all
                        // four.
                        if (secCode == "IAT") {
                            BatchHeaderInfo = SchemaMgr.getNOCRecordInfo("IAT", "5", NOCType.RegularNOC, ISCrossBorder);
                            BatchControlInfo = SchemaMgr.getNOCRecordInfo("COR", "8", NOCType.RegularNOC, ISCrossBorder);
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("IAT", "6", NOCType.RegularNOC, ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                            IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        }
                        else {
                            BatchHeaderInfo = SchemaMgr.getNOCRecordInfo("COR", "5", NOCType.RegularNOC, ISCrossBorder);
                            BatchControlInfo = SchemaMgr.getNOCRecordInfo("COR", "8", NOCType.RegularNOC, ISCrossBorder);
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RegularNOC, ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                            IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        }
                    }
                    else if (nocType == "Refused NOC") {
                        BatchHeaderInfo = SchemaMgr.getNOCRecordInfo("COR", "5", NOCType.RefusedNOC, ISCrossBorder);
                        BatchControlInfo = SchemaMgr.getNOCRecordInfo("COR", "8", NOCType.RefusedNOC, ISCrossBorder);
                        EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RefusedNOC, ISCrossBorder);
                        AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RefusedNOC, ISCrossBorder);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                }


                // The batch row starts with the default header from settings. Column 1 is
                // Contents, because column 0 is the ID.
                DataRow row = this.contentDataSet.Tables["Batch"].NewRow();
                row[1] = ACHparser.Properties.Settings.Default.DefaultBatchHeader;
                this.contentDataSet.Tables["Batch"].Rows.Add(row);
                record = new RecordBase(row);
                // The record is linked to the file record here, but it is only added to the file's
                // children on save.
                record.parent = mainForm.root.ACHRecord;
                // Clearing both the controls and the holders lets undo call this method again
                // without doubling the fields.
                dynamicTableLayoutPanel.Controls.Clear();
                fieldTextBoxes.Clear();

                this.Title.Text = "Add a (" + secCode + ") " + nocType + returnType + " Batch";

                // The panel has 3 columns, so each field fills one row: name label, masked input,
                // and the inclusion code.
                foreach (FieldInfo f in BatchHeaderInfo.recordFields) {

                    Label tagLabel = new Label();
                    tagLabel.Width = 200;
                    tagLabel.Text = f.name;
                    // The "lbl" suffix is how the calendar code finds the EffectiveEntryDate label
                    // with Controls.Find.
                    tagLabel.Name = f.name + "lbl";
                    tagLabel.TextAlign = ContentAlignment.MiddleRight;
                    tagLabel.Dock = DockStyle.Right;
                    tagLabel.Anchor = AnchorStyles.Top;
                    this.dynamicTableLayoutPanel.Controls.Add(tagLabel);


                    MaskedTextBox txt = new MaskedTextBox();
                    txt.BeepOnError = true;
                    txt.Name = f.name;
                    txt.Width = 400;
                    // The mask has one required character per field position, so the box holds at
                    // most fInfo.Length characters.
                    txt.Mask = getMask(f);
                    txt.Dock = DockStyle.Left;
                    txt.Anchor = AnchorStyles.Top;
                    // This fills the default text and may disable the box, depending on the field
                    // name.
                    setFieldDefaultTextHeaderRecord(f, txt);
                    this.dynamicTableLayoutPanel.Controls.Add(txt);


                    // Only EffectiveEntryDate gets extra handlers, which open and close the
                    // calendar.
                    this.WireUpEvents(f, txt);

                    // The holder list keeps schema order. getRecordTextFromForm joins box texts in
                    // this order.
                    fieldTextBoxes.Add(new FieldInfoTextboxHolder(f, txt));


                    Label inclusionData = new Label();
                    inclusionData.TextAlign = ContentAlignment.MiddleLeft;
                    inclusionData.Dock = DockStyle.Left;
                    inclusionData.Anchor = AnchorStyles.Top;
                    inclusionData.Text = f.inclusionRequireMent;
                    // Mandatory ("M") and required ("R") fields are shown in dark red. Any other
                    // code uses the default colour.
                    if (inclusionData.Text == "M" || inclusionData.Text == "R") {
                        inclusionData.ForeColor = Color.DarkRed; ;
                    }

                    this.dynamicTableLayoutPanel.Controls.Add(inclusionData);

                }


                //adjusting the rowstyle and columns style of the automatically created tableLayoutPanel so that it recognises control 
                //boundaries
                for (int i = 0; i < this.dynamicTableLayoutPanel.RowStyles.Count; i++) {
                    // Rows and columns are switched to AutoSize so the panel sizes to the added
                    // controls, not to the designer's percent and absolute styles.
                    this.dynamicTableLayoutPanel.RowStyles[i].SizeType = SizeType.AutoSize;
                }

                for (int i = 0; i < this.dynamicTableLayoutPanel.ColumnStyles.Count; i++) {
                    this.dynamicTableLayoutPanel.ColumnStyles[i].SizeType = SizeType.AutoSize;
                }


                // The header text is taken from the new boxes and shown in the grid. This switches
                // the grid's source from EntryDetail to contentTable.
                this.contentTable.Rows[0][1] = getRecordTextFromForm();
                this.batchContentGridView.DataSource = this.contentTable;
                this.batchContentGridView.Columns[1].Width = 800;
            }
            catch (Exception ex) {
                // headerLabel is hidden when the form loads, so setting this text does not show
                // the error by itself.
                this.headerLabel.Text = ex.Message;
            }
        }


        private void AddBatch_Load(object sender, EventArgs e) {
            // Uses the main form's icon for this dialog.
            Icon = this.mainForm.Icon;
            this.headerLabel.Visible = false;
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e) {

        }
        private void errorGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) {

        }

        /// <summary>
        /// Builds a caption from the record type and SEC code. For example, type "5" with SEC "PPD"
        /// in return mode with "Regular Return" gives "(PPD)  BatchHeader Record (Regular Return)",
        /// with two spaces because the type text begins with a space. An unknown type gives only
        /// the mode suffix.
        /// </summary>
        private string getHeaderLabel(RecordBase record) {
            string retVal = "";
            string recordType = record.RecordIdentifier;
            string secCode = record.SecCode;
            if (recordType == "1") {
                retVal += " FileHeader Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }
            else if (recordType == "9") {
                retVal += " FileControl Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }
            else if (recordType == "5") {
                retVal += " BatchHeader Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }
            else if (recordType == "8") {
                retVal += " BatchControl Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }
            else if (recordType == "6") {
                retVal += " EntryDetail Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }
            else if (recordType == "7") {
                retVal += " Addenda Record";
                if (!String.IsNullOrEmpty(secCode)) {
                    retVal = "(" + secCode + ") " + retVal;
                }
            }

            // Both suffixes are added if both flags are set.
            if (IsReturn) {
                retVal += " (" + returnType + ")";
            }

            if (IsNoc) {
                retVal += " (" + nocType + ")";
            }

            return retVal;

        }
        /// <summary>
        /// Returns '&amp;' repeated fInfo.Length times. For example, a length of 3 gives
        /// "&amp;&amp;&amp;", which takes exactly 3 non-control characters.
        /// </summary>
        private string getMask(FieldInfo fInfo) {
            StringBuilder temp = new StringBuilder();
            for (int i = 0; i < fInfo.Length; i++) {
                temp.Append("&");
            }
            return temp.ToString();
        }
        /// <summary>
        /// Saves the batch: it checks the header, rebuilds the entries and addenda as records,
        /// works out the batch control, inserts everything before the file control row, builds the
        /// tree and pads the file.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {
            // The text boxes are copied into the record before validating, because the rules get
            // the record itself.
            record.RecordText = getRecordTextFromForm();
            bool successOnParse = true;
            // Ticking the suppress box skips validation completely, so a header with errors can
            // still be saved.
            if (!suppressCheckBox.Checked) {
                List<ValidationErrorInfo> errors = validateForm();
                if (errors.Count != 0) {
                    successOnParse = false;
                }
            }

            if (successOnParse) {
                // At least one entry is needed. Without one, the method returns and the dialog
                // stays open.
                if (record.children.Count < 1) {
                    System.Windows.Forms.MessageBox.Show("You must have at least 1 EntryDetail to save the Batch");
                    return;
                }

                // This local table shadows the field. It gathers the output rows in file order:
                // header, each entry followed by its addenda, then control.
                DataTable contentTable = new DataTable();
                contentTable.Columns.Add("Record Type");
                contentTable.Columns.Add("Record Contents");

                DataRow batchRow = contentTable.NewRow();
                batchRow["Record Type"] = "BatchHeader";
                batchRow["Record Contents"] = record.RecordText;
                contentTable.Rows.Add(batchRow);


                // The children are rebuilt from the EntryDetail table, so the saved entries are
                // exactly the rows in that table, in table order.
                record.children.Clear();

                foreach (DataRow dr in this.contentDataSet.Tables["EntryDetail"].Rows) {

                    RecordBase entryRecord = new RecordBase(dr);

                    DataRow entryDetailRow = contentTable.NewRow();
                    entryDetailRow["Record Type"] = "EntryDetail";
                    entryDetailRow["Record Contents"] = entryRecord.RecordText;
                    contentTable.Rows.Add(entryDetailRow);

                    // Each entry is wrapped again over its new output row, so the record's row is
                    // the one that goes into the file.
                    entryRecord = new RecordBase(entryDetailRow);
                    record.children.Add(entryRecord);
                    entryRecord.parent = record;

                    // Addenda are picked by the relation key EntryID, so each addendum follows the
                    // entry it belongs to.
                    foreach (DataRow addendaRow in this.contentDataSet.Tables["Addenda"].Select("EntryID=" + dr["ID"].ToString())) {
                        if (addendaRow["EntryID"].ToString() == dr["ID"].ToString()) {
                            RecordBase addendaRecord = new RecordBase(addendaRow);
                            DataRow addendaRecordRow = contentTable.NewRow();
                            addendaRecordRow["Record Type"] = "Addenda";
                            addendaRecordRow["Record Contents"] = addendaRecord.RecordText;
                            contentTable.Rows.Add(addendaRecordRow);


                            addendaRecord = new RecordBase(addendaRecordRow);
                            entryRecord.children.Add(addendaRecord);
                            addendaRecord.parent = entryRecord;
                        }
                    }

                }

                // The control record is built field by field in the control layout's order. Each
                // field has its exact schema length.
                StringBuilder controlText = new StringBuilder();

                foreach (FieldInfo fInfo in BatchControlInfo.recordFields) {
                    // Field names are matched exactly. Any control field not named below is filled
                    // with blanks of its length.
                    if (fInfo.name == "RecordTypeCode") {
                        controlText.Append("8");
                    }
                    else if (fInfo.name == "ServiceClassCode") {
                        // Copies the header's ServiceClassCode text, padded to that box's mask
                        // length.
                        foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                            if (holder.fInfo.name == "ServiceClassCode") {
                                controlText.Append(getTextFromMaskedTextbox(holder.TextBox));
                            }
                        }
                    }
                    else if (fInfo.name == "EntryAddendaCount") {
                        // The count is entries plus addenda. For example, 3 entries with 2 addenda
                        // in total give 5, which is then left-padded to the field length.
                        int addendaCount = 0;
                        int entryCount = this.record.children.Count;
                        int numErrors = 0;
                        foreach (RecordBase entry in this.record.children) {
                            addendaCount += entry.children.Count;
                        }

                        addendaCount = addendaCount + entryCount + numErrors;
                        controlText.Append(Util.LeftpadNumeric(fInfo, addendaCount));
                    }
                    else if (fInfo.name == "EntryHash") {
                        // The entry hash and the debit and credit totals are worked out from the
                        // rebuilt child records, not from the text boxes.
                        Int64 entryHash = Util.ComputeBatchEntryHash(this.record);
                        controlText.Append(Util.LeftpadNumeric(fInfo, entryHash));
                    }
                    else if (fInfo.name == "DebitTotalAmount") {
                        Int64 totalDebits = FileTotalDebitsValidator.getTotalDebitsForBatchEntries(this.record);
                        controlText.Append(Util.LeftpadNumeric(fInfo, totalDebits));
                    }
                    else if (fInfo.name == "CreditTotalAmount") {
                        Int64 totalCredits = FileTotalCreditsValidator.getTotalCreditsForBatchEntries(this.record);
                        controlText.Append(Util.LeftpadNumeric(fInfo, totalCredits));
                    }
                    else if (fInfo.name == "CompanyID") {
                        // The header field may be called either CompanyID or
                        // OriginatorIdentification, depending on the layout. Whichever one exists
                        // gives the control's CompanyID.
                        foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                            if (holder.fInfo.name == "CompanyID" || holder.fInfo.name == "OriginatorIdentification") {
                                controlText.Append(getTextFromMaskedTextbox(holder.TextBox));
                            }
                        }
                    }
                    else if (fInfo.name == "ODFI") {
                        // ODFI is taken from either the "ODFI" or the "GO-Identification/ODFI"
                        // header field.
                        foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                            if (holder.fInfo.name == "ODFI" || holder.fInfo.name == "GO-Identification/ODFI") {
                                controlText.Append(getTextFromMaskedTextbox(holder.TextBox));
                            }
                        }
                    }
                    else if (fInfo.name == "BatchNumber") {
                        foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                            if (holder.fInfo.name == "BatchNumber") {
                                controlText.Append(getTextFromMaskedTextbox(holder.TextBox));
                            }
                        }
                    }
                    else {
                        // A control field with no rule above becomes all blanks of its length.
                        controlText.Append(Util.getEmptyString(fInfo.Length));
                    }
                }

                DataRow batchControlRow = contentTable.NewRow();
                batchControlRow["Record Type"] = "BatchControl";
                batchControlRow["Record Contents"] = controlText.ToString();
                contentTable.Rows.Add(batchControlRow);


                //Try to add the row now. There may be errors with the save
                DataRow targetRow = mainForm.root.ACHRecord.controlRecord.recordRow;
                // These placeholder nodes get replaced when the header and entry rows are seen.
                // The batch node is always replaced, because the header row comes first.
                ACHParserTreeNode currentBatchNode = new ACHParserTreeNode("", 0, 0);
                ACHParserTreeNode currentEntryNode = new ACHParserTreeNode("", 0, 0);
                // Each output row is copied into the file table, which contains the file control
                // row.
                for (int i = 0; i < contentTable.Rows.Count; i++) {
                    DataRow sourceRow = targetRow.Table.NewRow();
                    sourceRow[0] = contentTable.Rows[i][0];
                    sourceRow[1] = contentTable.Rows[i][1];

                    // Inserting at the control row's current index pushes the control row down.
                    // The batch rows therefore land in order, just before it.
                    targetRow.Table.Rows.InsertAt(sourceRow, targetRow.Table.Rows.IndexOf(targetRow));

                    // This local shadows the record field. It wraps the new file-table row, so the
                    // tree and records point at the rows that are really in the file.
                    RecordBase record = new RecordBase(sourceRow);
                    // The rows arrive in header, entry, addenda, control order. Entries attach to
                    // the last header seen, and addenda attach to the last entry seen.
                    if (record.IsBatchHeader) {
                        currentBatchNode = new ACHParserTreeNode("Batch (" + record.SecCode + ")", (int)RecordDataType.Batch, 7);
                        currentBatchNode.ACHRecord = record;
                        record.treeViewNode = currentBatchNode;
                        record.parent = mainForm.root.ACHRecord;
                        record.parent.children.Add(record);
                    }
                    else if (record.IsBatchControl) {
                        // The control row does not get its own tree node. It is kept on the batch
                        // header record and shares the batch node.
                        currentBatchNode.ACHRecord.controlRecord = record;
                        record.treeViewNode = currentBatchNode;
                        record.headerRecord = currentBatchNode.ACHRecord;
                        currentBatchNode.ACHRecord.controlRecordRow = sourceRow;
                    }
                    else if (record.IsEntryDetail) {
                        // This adds a second set of entry records to the header's children. They
                        // wrap the file rows, on top of the ones made from contentTable.
                        record.parent = currentBatchNode.ACHRecord;
                        record.parent.children.Add(record);
                        currentEntryNode = new ACHParserTreeNode("EntryDetail (" + record.SecCode + ")", (int)RecordDataType.EntryDetail, 7);
                        currentEntryNode.ACHRecord = record;
                        record.treeViewNode = currentEntryNode;
                        currentBatchNode.Nodes.Add(currentEntryNode);

                    }
                    else if (record.IsAddenda) {
                        // Addenda nodes are nested under their entry's node.
                        record.parent = currentEntryNode.ACHRecord;
                        record.parent.children.Add(record);
                        ACHParserTreeNode currentAddendaNode = new ACHParserTreeNode("Addenda (" + record.SecCode + ")", (int)RecordDataType.Addendum, 6);
                        currentAddendaNode.ACHRecord = record;
                        record.treeViewNode = currentAddendaNode;
                        currentEntryNode.Nodes.Add(currentAddendaNode);
                    }
                }

                // The batch node is added to the tree only after all its entry and addenda nodes
                // are attached.
                this.mainForm.root.Nodes.Add(currentBatchNode);

                // Rows whose contents start with this run of 9s are collected first and removed
                // afterwards, because a collection can't be changed while it is being looped over.
                List<DataRow> dataRowsToDelete = new List<DataRow>();
                foreach (DataRow dr in this.mainForm.root.ACHRecord.recordRow.Table.Rows) {
                    if (dr[1].ToString().StartsWith("99999999999999999999999999999999999999")) {
                        dataRowsToDelete.Add(dr);
                    }
                }

                foreach (DataRow dr in dataRowsToDelete) {
                    this.mainForm.root.ACHRecord.recordRow.Table.Rows.Remove(dr);
                }


                // The count is taken after those rows are removed. It is then topped up to a
                // multiple of 10 with rows from Util.getPaddingString.
                int currentNumRecords = this.mainForm.root.ACHRecord.recordRow.Table.Rows.Count;



                int numPaddingRecordsNeeded = 0;
                // For example, 7 rows get 3 padding rows, 23 rows get 7, and 30 rows get none.
                if (currentNumRecords < 10) {
                    numPaddingRecordsNeeded = 10 - currentNumRecords;
                }
                else {
                    //need to compute the number of addtion padding records to pad the file so it has 
                    //a multiple of 10 total records (padding, batch, error and control).
                    if (currentNumRecords % 10 != 0) {
                        numPaddingRecordsNeeded = 10 - (currentNumRecords % 10);
                    }
                }

                // Padding rows are added at the end of the table, after the file control row.
                for (int i = 0; i < numPaddingRecordsNeeded; i++) {
                    DataRow padDataRow = this.mainForm.root.ACHRecord.recordRow.Table.NewRow();
                    padDataRow[0] = "Padding";
                    padDataRow[1] = Util.getPaddingString();
                    this.mainForm.root.ACHRecord.recordRow.Table.Rows.Add(padDataRow);
                }


                this.mainForm.ValidateContentBtn.Enabled = true;
                // The root caption shows the new number of batches under the file record.
                this.mainForm.root.Text = "File [ Batch Count: " + this.mainForm.root.ACHRecord.children.Count + " ]";

                // The audit log records the user, the action, the time and a summary of the new
                // batch before the dialog closes.
                AuditLogMgr.LogEntry(Form1._LoginUser, AuditLogAction.AddedBatch, DateTime.Now, "Added a batch to the file: " + AuditLogMgr.RenderSummary(currentBatchNode.ACHRecord));
                this.Close();
            }
        }
        /// <summary>
        /// Runs every rule of every header field except BatchNumber on the current box text. It
        /// shows failures next to the boxes and in errorGrid, and returns all the errors found.
        /// </summary>
        private List<ValidationErrorInfo> validateForm() {
            record.RecordText = getRecordTextFromForm();
            // Old error marks and the old grid are cleared first, so a valid form shows nothing.
            errorProvider1.Clear();
            errorGrid.DataSource = null;

            DataTable table = new DataTable();
            table.Columns.Add("Field");
            table.Columns.Add("Error Message");
            List<ValidationErrorInfo> validationErrors = new List<ValidationErrorInfo>();

            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                // BatchNumber is skipped because it is set from the batch count and its box is
                // disabled.
                if (holder.fInfo.name == "BatchNumber") {
                }
                else {
                    foreach (Rule r in holder.fInfo.rules) {
                        // A failing rule adds an entry to validationErrors, so the last entry is
                        // that rule's message. If several rules fail on one field, the box shows
                        // only the last message, but each failure gets its own grid row.
                        if (r.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), validationErrors) == false) {
                            errorProvider1.SetError(holder.TextBox, "Error: " + validationErrors[validationErrors.Count - 1].Message);
                            DataRow row = table.NewRow();
                            row[0] = holder.fInfo.name;
                            row[1] = validationErrors[validationErrors.Count - 1].Message;
                            table.Rows.Add(row);
                        }
                    }
                }
            }

            // The grid is bound only when there are errors. Otherwise it stays unbound after the
            // clear above.
            if (validationErrors.Count != 0) {
                errorGrid.DataSource = table;
                errorGrid.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                errorGrid.Columns[1].Width = 600;
            }

            return validationErrors;

        }
        /// <summary>
        /// Closing here saves nothing. Entries already added exist only in this form's DataSet.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Right-pads the box text with spaces to the mask length. For example, "12" in a
        /// "&amp;&amp;&amp;&amp;" mask gives "12  ", so every field adds exactly its schema length
        /// to the record text.
        /// </summary>
        private string getTextFromMaskedTextbox(MaskedTextBox tBox) {
            string textVal = tBox.Text;
            if (textVal.Length < tBox.Mask.Length) {
                StringBuilder sb = new StringBuilder(textVal);
                while (sb.Length < tBox.Mask.Length) {
                    sb.Append(' ');
                }
                textVal = sb.ToString();
            }
            return textVal;
        }

        private void undoButton_Click(object sender, EventArgs e) {
            if (record != null) {
                // buildForm makes a new header record; the entries still listed stay its children.
                List<RecordBase> entries = record.children;
                // The header text is put back and the fields are rebuilt. Rebuilding adds a new
                // Batch row and a new record object, which is why the entries are saved first and
                // put back afterwards.
                record.RecordText = OriginalRecordText;
                buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType);
                record.children = entries;
                // Validates again at once so the rebuilt form shows its current errors.
                this.validateForm();
            }
        }


        /// <summary>
        /// Joins every field's padded text in schema order to make the header record text. Its
        /// length is the sum of the field lengths.
        /// </summary>
        private string getRecordTextFromForm() {
            StringBuilder retVal = new StringBuilder();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                retVal.Append(getTextFromMaskedTextbox(holder.TextBox));
            }
            return new string(retVal.ToString().ToCharArray());
        }




        private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e) {

        }



        /// <summary>
        /// Fills a new header box. RecordTypeCode, BatchNumber and SECCode get fixed values and are
        /// disabled. Every other field takes its slice of the default header from settings.
        /// </summary>
        public void setFieldDefaultTextHeaderRecord(FieldInfo finfo, MaskedTextBox textBox) {
            if (finfo.name == "RecordTypeCode") {
                textBox.Text = "5";
                textBox.Enabled = false;
            }
            else if (finfo.name == "BatchNumber") {
                // The batch number is one more than the existing batch count. For example, 2
                // batches give 3, left-padded to the field length.
                textBox.Text = Util.LeftpadNumeric(finfo, this.mainForm.root.ACHRecord.children.Count + 1);
                textBox.Enabled = false;
            }
            else if (finfo.name == "SECCode") {
                textBox.Text = secCode;
                textBox.Enabled = false;
            }

            else {
                // The startIndex is 1-based, so 1 is subtracted before taking the substring.
                textBox.Text = ACHparser.Properties.Settings.Default.DefaultBatchHeader.Substring(finfo.startIndex - 1, finfo.Length);
            }
        }

        /// <summary>
        /// Returns lenght spaces.
        /// </summary>
        public string get94CharEmptyString(int lenght) {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < lenght; i++) {
                builder.Append(' ');
            }
            return builder.ToString();
        }

        /// <summary>
        /// Checks the header's ODFI, locks that field, and opens AddEntry on a new EntryDetail row.
        /// Afterwards, rows the dialog left in the Added state are thrown away.
        /// </summary>
        private void addEntryButton_Click(object sender, EventArgs e) {

            // The header text is refreshed so the entry dialog sees the current values.
            record.RecordText = getRecordTextFromForm();
            string odfi = this.getFieldValueFromForm("ODFI").Trim();
            bool addEntry = true;

            string odfiMessage = "";

            // ODFI checking is on by default. It is turned off only when the license can be read,
            // its AutoLevel is not "GGGXXX" and it is not a trial. Any exception while reading the
            // license keeps checking on.
            bool wantODFIValidation = true;
            try {
                var license = Program._license as Xheo.Licensing.ExtendedLicense;
                string autoLevel = license.Values["AutoLevel"];
                if (autoLevel != "GGGXXX" && !license.IsTrial) {
                    wantODFIValidation = false;
                }
            }
            catch (Exception) { }

            if (wantODFIValidation) {
                // The directory lookup is used only when RDFIMgr.RDFITable is loaded. Without the
                // table, only the length and digit checks apply.
                if (RDFIMgr.RDFITable != null && !RDFIMgr.RDFITable.ContainsValue(odfi)) {
                    odfiMessage = " and ODFI:" + odfi + " was not found in the ACH participant directory";
                }

                // The ODFI must be exactly 8 digits and found in the directory. If not, the user
                // can still add the entry by answering Yes.
                if (odfi.Length != 8 || !Rule.CheckIfNumeric(odfi) || odfiMessage.Length != 0) {
                    addEntry = false;

                    if (MessageBox.Show("You must enter a valid ODFI before adding transactions \n" + odfiMessage + "\n Click 'Yes' to add anyway, and no to cancel", "Confim Add EntryDetail", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                        addEntry = true;
                    }
                }
            }

            if (addEntry) {
                // Once an entry is being added, the ODFI box becomes read-only so it can't change
                // under existing entries.
                SetReadOnly("ODFI");

                // The row is added before the dialog opens, so it has its auto-increment ID that
                // addenda can use as EntryID.
                DataRow row = contentDataSet.Tables["EntryDetail"].NewRow();
                contentDataSet.Tables["EntryDetail"].Rows.Add(row);
                AddEntry addEntryForm = new AddEntry(secCode, IsOrigination, IsReturn, returnType, IsNoc, ISCrossBorder, nocType, this, true, row);
                addEntryForm.ShowDialog(this);

                // Rows still marked Added after the dialog closes have not had their changes
                // accepted, and deleting them removes them from the tables. Addenda go first, then
                // entries.
                DataRow[] addendaRows = contentDataSet.Tables["Addenda"].Select("", "", DataViewRowState.Added);

                DataRow[] entryRows = contentDataSet.Tables["EntryDetail"].Select("", "", DataViewRowState.Added);


                foreach (DataRow dr in addendaRows) {
                    dr.Delete();
                }
                foreach (DataRow dr in entryRows) {
                    dr.Delete();
                }
            }


        }

        /// <summary>
        /// Opens the entry under the clicked row for editing. The row index is used directly as a
        /// position in the EntryDetail table.
        /// </summary>
        private void batchContentGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index means the header row was clicked, so there is nothing to edit.
            if (e.RowIndex < 0) {
                return;
            }
            DataRow row = contentDataSet.Tables["EntryDetail"].Rows[e.RowIndex];


            AddEntry addEntryForm = new AddEntry(secCode, IsOrigination, IsReturn, returnType, IsNoc, ISCrossBorder, nocType, this, false, row);
            addEntryForm.ShowDialog(this);
            // If the dialog reports an add that did not succeed, the entry record, its addenda and
            // its row are removed.
            if (!addEntryForm.AddedSussessfully && addEntryForm.IsAdd) {
                this.record.children.Remove(addEntryForm.record);
                deleteAddenda(row);
                row.Delete();
                contentDataSet.Tables["EntryDetail"].Rows.Remove(row);
            }
        }

        /// <summary>
        /// Removes every addendum linked to the given entry row through EntryAddendaRel.
        /// </summary>
        private void deleteAddenda(DataRow EntryRow) {
            DataRow[] addendaRows = EntryRow.GetChildRows("EntryAddendaRel");

            foreach (DataRow dr in addendaRows) {
                dr.Delete();
                contentDataSet.Tables["Addenda"].Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Returns the padded text of the first box whose field name matches exactly, or "" when
        /// there is no such field.
        /// </summary>
        private string getFieldValueFromForm(string FieldName) {
            foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == FieldName) {
                    return getTextFromMaskedTextbox(holder.TextBox);
                }
            }

            return "";
        }

        /// <summary>
        /// Sets ReadOnly on every box whose field name matches. The text stays visible and
        /// selectable.
        /// </summary>
        private void SetReadOnly(string fieldName) {
            foreach (FieldInfoTextboxHolder holder in this.fieldTextBoxes) {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == fieldName) {
                    holder.TextBox.ReadOnly = true;
                }
            }
        }

        private void label1_Click(object sender, EventArgs e) {

        }


        #region Calendar Control implementation
        /// <summary>
        /// Wireup extended events based on field name
        /// </summary>
        /// <param name="finfo"></param>
        /// <param name="textBox"></param>
        private void WireUpEvents(FieldInfo finfo, MaskedTextBox textBox) {
            // Only EffectiveEntryDate gets the calendar handlers. Other fields are plain text
            // boxes.
            if (finfo.name == "EffectiveEntryDate") {
                textBox.Enter += new EventHandler(effectiveEntry_Enter);
                textBox.Leave += new EventHandler(effectiveEntry_Leave);
            }
        }

        /// <summary>
        /// Event Listener for Leave event of masked textbox. 
        /// Used to close the calendar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void effectiveEntry_Leave(object sender, EventArgs e) {
            // Hides the calendar on leave and refreshes the date shown on the label.
            if (cal != null) {
                cal.Visible = false;
            }
            //pas the textbox name to the setLabelText method
            foreach (var holder in this.fieldTextBoxes) {
                if (holder.fInfo.name == "EffectiveEntryDate") {
                    SetLabelText(holder.fInfo, holder.TextBox);
                    break;
                }
            }
        }

        /// <summary>
        /// Event Listener for Enter event of the masked textbox. 
        /// Used to open the calendar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void effectiveEntry_Enter(object sender, EventArgs e) {
            // The calendar is made once and placed 40 pixels below the text box, using form
            // coordinates taken from the box's location.
            MaskedTextBox textBox = sender as MaskedTextBox;
            if (textBox != null) {
                ClickedTextBox = textBox;
                if (cal == null) {
                    cal = new MonthCalendar();
                    cal.MaxSelectionCount = 1;
                    cal.Location = new Point(textBox.Location.X, textBox.Location.Y + 40);
                    this.Controls.Add(cal);
                    cal.DateSelected += new DateRangeEventHandler(effectiveEntryCalendar_DateSelected);
                    cal.DateChanged += new DateRangeEventHandler(cal_DateChanged);
                    cal.BringToFront();
                }
                string tag = textBox.Text;



                // The two-digit year is read as 20YY. For example, "250301" opens the calendar on
                // March 1, 2025.
                if (DateFormatYYMMDDValidator.IsYYMMDD(tag)) {
                    int Year = int.Parse(tag.Substring(0, 2)) + 2000;
                    int month = int.Parse(tag.Substring(2, 2));
                    int day = int.Parse(tag.Substring(4, 2));
                    DateTime date = new DateTime(Year, month, day);
                    cal.SelectionStart = date;
                }

                cal.Visible = true;
            }
        }

        /// <summary>
        /// Event Listener for when the clad selects another month.
        /// 
        /// Need to ensure the leave event of the textbox does not fire when user is clicking
        /// through the months.
        /// 
        /// So when the dateChange event fires (when the user clicks on another month)
        /// want to make sure the culendar is visibel and brought to from. NO need to
        /// reset the culendar graph control location since we are only changing the month.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cal_DateChanged(object sender, DateRangeEventArgs e) {
            if (cal != null) {
                cal.Visible = true;
                cal.BringToFront();
            }
        }

        /// <summary>
        /// used to capture the intentdate of a date is actually selected
        /// and not just changing the month
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void effectiveEntryCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e) {
            // The picked date is written back as yyMMdd, the same six-digit form that is read on
            // Enter.
            ClickedTextBox.Text = cal.SelectionStart.ToString("yyMMdd");
            Control[] effEntryDates = this.Controls.Find("EffectiveEntryDatelbl", true);
            if (effEntryDates.Length > 0) {
                effEntryDates[0].Text = "EffectiveEntryDate (" + cal.SelectionStart.ToShortDateString() + ")";
            }

            // Focus moves to the SettlementDate box if one exists, which fires Leave on the date
            // box.
            Control[] settlementDates = this.Controls.Find("SettlementDate", true);
            if (settlementDates.Length > 0) {
                settlementDates[0].Focus();
            }
            cal.Visible = false;
            // Setting this to null makes the next Enter build a new calendar.
            cal = null;
        }

        /// <summary>
        /// Method to set the label as needed when a valid effective date is set
        /// </summary>
        /// <param name="finfo"></param>
        /// <param name="textBox"></param>
        private void SetLabelText(FieldInfo finfo, MaskedTextBox textBox) {
            // Adds the parsed date to the EffectiveEntryDate label when the text is a valid YYMMDD
            // date. Otherwise the label goes back to the bare field name.
            if (finfo.name == "EffectiveEntryDate") {
                string tag = textBox.Text;
                if (DateFormatYYMMDDValidator.IsYYMMDD(tag)) {
                    int Year = int.Parse(tag.Substring(0, 2)) + 2000;
                    int month = int.Parse(tag.Substring(2, 2));
                    int day = int.Parse(tag.Substring(4, 2));
                    DateTime date = new DateTime(Year, month, day);
                    var foundControl = this.Controls.Find("EffectiveEntryDatelbl", true);
                    if (foundControl.Length > 0) {
                        foundControl[0].Text = "EffectiveEntryDate (" + date.ToShortDateString() + ")";
                    }
                }
                else {
                    var foundControl = this.Controls.Find("EffectiveEntryDatelbl", true);
                    if (foundControl.Length > 0) {
                        foundControl[0].Text = "EffectiveEntryDate";
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed layout. The generated header fields go into dynamicTableLayoutPanel,
        /// errors go into errorGrid, and entries go into batchContentGridView.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.headerLabel = new Label();
            this.dynamicTableLayoutPanel = new TableLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.errorGrid = new DataGridView();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.undoButton = new Button();
            this.cancelButton = new Button();
            this.saveButton = new Button();
            this.suppressCheckBox = new CheckBox();
            this.addEntryButton = new Button();
            this.label2 = new Label();
            this.batchContentGridView = new DataGridView();
            this.Title = new Label();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.menuStrip1 = new MenuStrip();
            this.sECCodesToolStripMenuItem = new ToolStripMenuItem();
            this.returnReasonCodesToolStripMenuItem = new ToolStripMenuItem();
            this.changeCodesToolStripMenuItem = new ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.errorGrid)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.batchContentGridView)).BeginInit();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.headerLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dynamicTableLayoutPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.batchContentGridView, 0, 4);
            this.tableLayoutPanel1.Location = new Point(0, 40);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 94.72096F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 150F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(867, 704);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.Paint += new PaintEventHandler(this.tableLayoutPanel1_Paint);
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Location = new Point(3, 0);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new Size(0, 13);
            this.headerLabel.TabIndex = 0;
            // 
            // dynamicTableLayoutPanel
            // 
            this.dynamicTableLayoutPanel.AutoScroll = true;
            this.dynamicTableLayoutPanel.BackColor = SystemColors.InactiveBorder;
            this.dynamicTableLayoutPanel.ColumnCount = 3;
            this.dynamicTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45.77007F));
            this.dynamicTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 54.22993F));
            this.dynamicTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 318F));
            this.dynamicTableLayoutPanel.Dock = DockStyle.Top;
            this.dynamicTableLayoutPanel.Location = new Point(3, 16);
            this.dynamicTableLayoutPanel.Name = "dynamicTableLayoutPanel";
            this.dynamicTableLayoutPanel.RowCount = 1;
            this.dynamicTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.dynamicTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.dynamicTableLayoutPanel.Size = new Size(861, 367);
            this.dynamicTableLayoutPanel.TabIndex = 1;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.errorGrid);
            this.flowLayoutPanel2.Location = new Point(3, 389);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(861, 106);
            this.flowLayoutPanel2.TabIndex = 6;
            // 
            // errorGrid
            // 
            this.errorGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.errorGrid.Location = new Point(3, 3);
            this.errorGrid.Name = "errorGrid";
            this.errorGrid.Size = new Size(849, 93);
            this.errorGrid.TabIndex = 0;
            this.errorGrid.CellContentClick += new DataGridViewCellEventHandler(this.errorGrid_CellContentClick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.undoButton);
            this.flowLayoutPanel1.Controls.Add(this.cancelButton);
            this.flowLayoutPanel1.Controls.Add(this.saveButton);
            this.flowLayoutPanel1.Controls.Add(this.suppressCheckBox);
            this.flowLayoutPanel1.Controls.Add(this.addEntryButton);
            this.flowLayoutPanel1.Location = new Point(3, 651);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(852, 29);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // undoButton
            // 
            this.undoButton.Location = new Point(3, 3);
            this.undoButton.Name = "undoButton";
            this.undoButton.Size = new Size(116, 23);
            this.undoButton.TabIndex = 5;
            this.undoButton.Text = "Undo All Changes";
            this.undoButton.UseVisualStyleBackColor = true;
            this.undoButton.Click += new EventHandler(this.undoButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(125, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new Point(206, 3);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new Size(75, 23);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // suppressCheckBox
            // 
            this.suppressCheckBox.Anchor = AnchorStyles.Left;
            this.suppressCheckBox.AutoSize = true;
            this.suppressCheckBox.Location = new Point(287, 6);
            this.suppressCheckBox.Name = "suppressCheckBox";
            this.suppressCheckBox.Size = new Size(119, 17);
            this.suppressCheckBox.TabIndex = 6;
            this.suppressCheckBox.Text = "Suppress Validation";
            this.suppressCheckBox.UseVisualStyleBackColor = true;
            // 
            // addEntryButton
            // 
            this.addEntryButton.BackColor = SystemColors.GrayText;
            this.addEntryButton.Location = new Point(412, 3);
            this.addEntryButton.Name = "addEntryButton";
            this.addEntryButton.Size = new Size(218, 23);
            this.addEntryButton.TabIndex = 7;
            this.addEntryButton.Text = "Add EntryDetail";
            this.addEntryButton.UseVisualStyleBackColor = false;
            this.addEntryButton.Click += new EventHandler(this.addEntryButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(661, 684);
            this.label2.Name = "label2";
            this.label2.Size = new Size(203, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "M - Mandatory, O - Optional, R - Required";
            // 
            // batchContentGridView
            // 
            this.batchContentGridView.AllowUserToAddRows = false;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.batchContentGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.batchContentGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.batchContentGridView.Location = new Point(3, 501);
            this.batchContentGridView.MultiSelect = false;
            this.batchContentGridView.Name = "batchContentGridView";
            this.batchContentGridView.ReadOnly = true;
            this.batchContentGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.batchContentGridView.Size = new Size(852, 136);
            this.batchContentGridView.TabIndex = 7;
            this.batchContentGridView.CellDoubleClick += new DataGridViewCellEventHandler(this.batchContentGridView_CellDoubleClick);
            // 
            // Title
            // 
            this.Title.Anchor = AnchorStyles.Left;
            this.Title.AutoSize = true;
            this.Title.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Title.Location = new Point(0, 24);
            this.Title.Name = "Title";
            this.Title.Size = new Size(19, 13);
            this.Title.TabIndex = 1;
            this.Title.Text = "...";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.sECCodesToolStripMenuItem,
            this.returnReasonCodesToolStripMenuItem,
            this.changeCodesToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(867, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // sECCodesToolStripMenuItem
            // 
            this.sECCodesToolStripMenuItem.Name = "sECCodesToolStripMenuItem";
            this.sECCodesToolStripMenuItem.Size = new Size(71, 20);
            this.sECCodesToolStripMenuItem.Text = "SEC Codes";
            // 
            // returnReasonCodesToolStripMenuItem
            // 
            this.returnReasonCodesToolStripMenuItem.Name = "returnReasonCodesToolStripMenuItem";
            this.returnReasonCodesToolStripMenuItem.Size = new Size(124, 20);
            this.returnReasonCodesToolStripMenuItem.Text = "Return Reason Codes";
            // 
            // changeCodesToolStripMenuItem
            // 
            this.changeCodesToolStripMenuItem.Name = "changeCodesToolStripMenuItem";
            this.changeCodesToolStripMenuItem.Size = new Size(89, 20);
            this.changeCodesToolStripMenuItem.Text = "Change Codes";
            // 
            // AddBatch
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.InactiveCaptionText;
            this.ClientSize = new Size(867, 740);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AddBatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Batch";
            this.Load += new EventHandler(this.AddBatch_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.errorGrid)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.batchContentGridView)).EndInit();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
