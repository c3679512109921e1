/*
 * Edits one entry detail record of a batch whose rows live in the batch form's contentDataSet.
 * buildForm picks the entry and addenda layouts from SchemaMgr according to the origination,
 * return or NOC mode. It wraps EntryRow in a RecordBase, attaches that entry's addenda as
 * children, and builds a label, masked textbox and inclusion label for every field. The textboxes
 * in fieldTextBoxes are the shared state: getRecordTextFromForm joins them, in layout order, into
 * the record text and copies key values into EntryRow's display columns, and validateForm runs
 * each field's rules on them. Save, Delete and the addenda dialogs all work from that state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ACHparser.Dialogs;

namespace ACHparser
{
    public partial class AddEntry : Form, ACHparser.Interfaces.IRecordAccessor 
    {
        public RecordBase _record;
        /// <summary>
        /// Both this property and the public _record field read and write the same RecordBase,
        /// which buildForm replaces each time it runs.
        /// </summary>
        public RecordBase record 
        { 
            get
            {
                return _record;
            }
            set
            {
                _record = value;
            }
        }
        /// <summary>
        /// The constructor copies the mode settings into these fields so that undoButton_Click can
        /// call buildForm again with the same arguments.
        /// </summary>
        private string secCode = "";
        private bool IsOrigination = false;
        private bool IsReturn = false;
        private bool IsNoc = false;
        private string returnType = "";
        private string nocType = "";

        /// <summary>
        /// buildForm sets this to the record text right after it wraps EntryRow, and sets it again
        /// on every rebuild. undoButton_Click writes it back into the record before rebuilding.
        /// </summary>
        private string OriginalRecordText = "";

        /// <summary>
        /// SchemaMgr replaces these three in buildForm. If no mode branch matches, for example a
        /// returnType that is none of the three expected strings, they keep whatever value they
        /// already had.
        /// </summary>
        private RecordInfo EntryDetailInfo = new RecordInfo();
        private RecordInfo AddendaInfo = new RecordInfo();
        private List<RecordInfo> IATAddendaInfo = new List<RecordInfo>();
        private bool ISCrossBorder = false;
        /// <summary>
        /// Holds one entry per field of EntryDetailInfo.recordFields, in layout order. The order
        /// matters because getRecordTextFromForm joins the boxes in list order to make the record
        /// text. buildForm clears the list before refilling it.
        /// </summary>
        private List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();
        /// <summary>
        /// IsAdd picks add mode (blank record, generated trace number, Delete hidden).
        /// AddedSussessfully becomes true only when Save succeeds in add mode.
        /// </summary>
        public bool IsAdd = false;
        public bool AddedSussessfully = false;
        /// <summary>
        /// The owning batch form supplies contentDataSet, with its Addenda and EntryDetail tables,
        /// and the batch record that becomes this record's parent.
        /// </summary>
        public AddBatch batchForm;

        /// <summary>
        /// The EntryDetail row being edited. Column 1 holds the record text, and named columns such
        /// as "Amount" hold display values written by getRecordTextFromForm.
        /// </summary>
        private DataRow EntryRow;

        /// <summary>
        /// EntryRow, batchForm and IsAdd are set before buildForm runs, because buildForm reads all
        /// three. InitializeComponent must run first so that the controls buildForm fills already
        /// exist.
        /// </summary>
        public AddEntry(string secCode, bool IsOrigination, 
                                              bool IsReturn, string returnType, bool IsNoc, bool IsCrossBorder, string nocType,
                                              AddBatch batchForm, bool IsAdd,DataRow EntryRow)
        {
            this.EntryRow = EntryRow;
            this.batchForm = batchForm;
            this.IsAdd = IsAdd;
            InitializeComponent();
            this.secCode = secCode;
            this.IsOrigination = IsOrigination;
            this.IsReturn = IsReturn;
            this.IsNoc = IsNoc;
            this.ISCrossBorder = IsCrossBorder;
            this.returnType = returnType;
            this.nocType = nocType;
            buildForm(secCode,IsOrigination, IsReturn, returnType, IsNoc,nocType);
            // Shows only this entry's addenda.
            entryContentGridView.DataSource = new DataView(batchForm.contentDataSet.Tables["Addenda"], "EntryID=" + EntryRow["ID"].ToString(), "", DataViewRowState.CurrentRows);
            // Column 1 is shown under the heading ADDENDA and columns 0 and 2 are hidden. This
            // requires the Addenda table to have at least three columns and an ID column, which
            // the double-click handler reads.
            entryContentGridView.Columns[1].MinimumWidth = 500;
            entryContentGridView.Columns[0].Visible = false;
            entryContentGridView.Columns[1].HeaderText = "ADDENDA";
            entryContentGridView.Columns[2].Visible = false;

            // Sorting is turned off so the rows stay in the view's order.
            for (int i = 0; i < entryContentGridView.Columns.Count; i++)
            {
                entryContentGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Record type "6" selects the entry detail layout and "7" the addenda layout. returnType
        /// and nocType must match the literal strings exactly. For NOCs both layouts come from COR,
        /// except a Regular NOC on an IAT entry, which takes its entry layout from IAT. After the
        /// layouts are chosen, the record is wrapped and the field controls are built.
        /// </summary>
        private void buildForm(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, string nocType)
        {
            try
            {
                
                if (IsOrigination)
                {
                    EntryDetailInfo = SchemaMgr.getOriginationRecordInfo(secCode, "6", null);
                    AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    // For a non-IAT origination with no addenda layout, the Add Addenda button is
                    // disabled. IAT keeps the button because its addenda use IATAddendaInfo.
                    if (AddendaInfo == null && secCode != "IAT")
                    {
                        addAddendaButton.Enabled = false;
                    }
                }
                else if (IsReturn)
                {
                    if (returnType == "Regular Return")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.RegularReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.RegularReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    else if (returnType == "Dishonored Return")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.DishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.DishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    else if (returnType == "Contested Dishonored Return")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.ContestedDishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.ContestedDishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    
                }
                else if (IsNoc)
                {
                    if (nocType == "Regular NOC")
                    {
                        if (secCode == "IAT")
                        {
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("IAT", "6", NOCType.RegularNOC,ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC,ISCrossBorder);
                            IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        }
                        else
                        {
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RegularNOC, ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                            IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        }
                    }
                    else if (nocType == "Refused NOC")
                    {
                        EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RefusedNOC, ISCrossBorder);
                        AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RefusedNOC, ISCrossBorder);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    
                }
                // In add mode the row gets a blank record: "6" plus 93 spaces, which makes 94
                // characters. Every field other than the record type then reads as blank.
                if (IsAdd)
                {
                    EntryRow[1] = "6" + get94CharEmptyString(93);
                }
                this.record = new RecordBase(EntryRow);
                OriginalRecordText = this.record.RecordText;
                // The parent must be set before the field loop, because setEnabled reads the ODFI
                // for the trace number from record.parent.
                this.record.parent = this.batchForm.record;
                // Loads this entry's addenda rows as child records of the new RecordBase.
                addChildRecords();

                // Clearing both prevents a rebuild from undo from adding a second set of controls
                // and holders.
                dynamicTableLayoutPanel.Controls.Clear();
                fieldTextBoxes.Clear();
                if (IsAdd)
                {
                    // Only one of nocType and returnType is normally set. For example, PPD with
                    // "Regular Return" gives "Add (PPD) Regular Return Entry Detail".
                    Title.Text = "Add (" + secCode + ") " + nocType + returnType + " Entry Detail";
                    deleteButton.Visible = false;
                }
                else
                {
                    Title.Text = "Update (" + secCode + ") Entry Detail";
                }

                
                // Each field adds three controls: its name, its textbox and its inclusion code.
                // With three columns, each field fills one table row.
                foreach (FieldInfo fInfo in EntryDetailInfo.recordFields)
                {
                    Label label = new Label();
                    label.Width = 200;
                    label.Text = fInfo.name;
                    // The name plus "lbl" is how SetLabelText finds this label again.
                    label.Name = fInfo.name + "lbl";
                    label.TextAlign = ContentAlignment.MiddleRight;
                    label.Dock = DockStyle.Right;
                    label.Anchor = AnchorStyles.Top;
                    dynamicTableLayoutPanel.Controls.Add(label);

                    MaskedTextBox textBox = new MaskedTextBox();
                    textBox.BeepOnError = true;
                    // The textbox Name is the field name, which AmtBox_Leave uses to match the box
                    // back to its holder.
                    textBox.Name = fInfo.name;

                    textBox.Width = 400;
                    // The mask has one required position per character of the field, so the box
                    // cannot hold more than the field width.
                    textBox.Mask = getMask(fInfo);
                    textBox.Dock = DockStyle.Left;
                    textBox.Anchor = AnchorStyles.Top;
                    textBox.Text = record.getFieldText(fInfo);
                  
                    // setEnabled runs after the text is loaded because, in add mode, it overwrites
                    // the trace number. WireUpEvents runs last, so loading values does not fire
                    // the amount and check digit handlers.
                    setEnabled(fInfo, textBox); 
                    dynamicTableLayoutPanel.Controls.Add(textBox);
                    // The label and text must already be in place, because SetLabelText finds the
                    // label by name and reads the box text.
                    SetLabelText(fInfo, textBox);
                    WireUpEvents(fInfo, textBox);
                    fieldTextBoxes.Add(new FieldInfoTextboxHolder(fInfo, textBox));

                    Label inclusionLabel = new Label();
                    inclusionLabel.TextAlign = ContentAlignment.MiddleLeft;
                    inclusionLabel.Dock = DockStyle.Left;
                    inclusionLabel.Anchor = AnchorStyles.Top;
                    inclusionLabel.Text = fInfo.inclusionRequireMent;
                    // M and R inclusion codes are shown in dark red.
                    if (inclusionLabel.Text == "M" || inclusionLabel.Text == "R")
                    {
                        inclusionLabel.ForeColor = Color.DarkRed;
                    }
                    dynamicTableLayoutPanel.Controls.Add(inclusionLabel);
                }
                
            // Every row and column style in the collections is switched to AutoSize. This replaces
            // the designer's percent and absolute sizes so that the panel sizes to the generated
            // controls.
            for (int i = 0; i < dynamicTableLayoutPanel.RowStyles.Count; i++)
            {
                dynamicTableLayoutPanel.RowStyles[i].SizeType = SizeType.AutoSize;
                
            }

           
            for (int i = 0; i < dynamicTableLayoutPanel.ColumnStyles.Count; i++)
            {
                dynamicTableLayoutPanel.ColumnStyles[i].SizeType = SizeType.AutoSize;
            }

           
            }
            catch (Exception ex)
            {
                // Any failure while building is reported in headerLabel instead of being thrown,
                // and the form cannot then be saved or given addenda.
                headerLabel.Text = ex.Message;
                // With the layouts or record unavailable, saving and adding addenda are blocked.
                saveButton.Enabled = false;
                addAddendaButton.Enabled = false;
            }
        }

        private void AddEntry_Load(object sender, EventArgs e)
        {
            // headerLabel is shown only when buildForm's catch block has put an error message in
            // it.
            headerLabel.Visible = headerLabel.Text != "";
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void errorGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds a display name from the record identifier. Identifiers outside 1, 5, 6, 7, 8 and
        /// 9 give "". For example, "6" with SecCode "PPD" gives "(PPD)  EntryDetail Record", with
        /// two spaces because each name starts with a space.
        /// </summary>
        private string getHeaderLabel(RecordBase record)
        {
            string label = "";
            string recordId = record.RecordIdentifier;
            string secCode = record.SecCode;
            if (recordId == "1")
            {
                label += " FileHeader Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }
            }
            else if (recordId == "9")
            {
                label += " FileControl Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }
            }
            else if (recordId == "5")
            {
                label += " BatchHeader Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }
            }
            else if (recordId == "8")
            {
                label += " BatchControl Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }
            }
            else if (recordId == "6")
            {
                label += " EntryDetail Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }

            }
            else if (recordId == "7")
            {
                label += " Addenda Record";
                if (!String.IsNullOrEmpty(secCode))
                {
                    label = "(" + secCode + ") " + label;
                }

            }

            return label;
        }

        /// <summary>
        /// For a field of Length 4 this returns "&amp;&amp;&amp;&amp;".
        /// </summary>
        private string getMask(FieldInfo fInfo)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fInfo.Length; i++)
            {
                sb.Append("&");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Validation is skipped when Suppress Validation is checked. If any error remains, the
        /// form stays open with the errors that validateForm displayed.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            bool success = true;
            if (!suppressCheckBox.Checked)
            {
                List<ValidationErrorInfo> errors = validateForm();
                if (errors.Count != 0)
                {
                    success = false;
                }
            }
          
            if (success)
            {
                this.record.RecordText = getRecordTextFromForm();
                // The record is added to the batch record's children every time Save succeeds.
                batchForm.record.children.Add(this.record);

                // AcceptChanges commits the display columns that getRecordTextFromForm wrote into
                // EntryRow, so the row is no longer marked modified.
                EntryRow.AcceptChanges();
                if (IsAdd)
                {
                    AddedSussessfully = true;
                }
                this.Close();
            }
           
        }

        /// <summary>
        /// First refreshes the record text so that rules which read the record see what is on
        /// screen. Then it clears the previous markers and grid and builds a fresh error table.
        /// </summary>
        private List<ValidationErrorInfo> validateForm()
        {
            this.record.RecordText = getRecordTextFromForm();
          
            errorProvider1.Clear();
            errorGrid.DataSource = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("Field");
            dt.Columns.Add("Error Message");
            List<ValidationErrorInfo> errors = new List<ValidationErrorInfo>();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                // TraceNumber is exempt from the field rules. The transaction code checks below
                // still run for every holder.
                if (holder.fInfo.name != "TraceNumber")
                {
                    foreach (Rule rule in holder.fInfo.rules)
                    {
                        // Each failing rule must have appended its ValidationErrorInfo to errors,
                        // because the newest entry supplies the message. When several rules fail
                        // on one field, each gets a grid row but the textbox marker shows only the
                        // last one.
                        if (!rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), errors))
                        {
                            errorProvider1.SetError(holder.TextBox, "Error: " + errors[errors.Count - 1].Message);
                            DataRow errorRow = dt.NewRow();
                            errorRow[0] = holder.fInfo.name;
                            errorRow[1] = errors[errors.Count - 1].Message;
                            dt.Rows.Add(errorRow);
                        }
                    }
                }

                // Returns accept only transaction codes 21, 26, 31, 36, 41, 46, 51 and 56, so "22"
                // is rejected. The code is read from the raw box text, without padding.
                if (holder.fInfo.name == "TransactionCode" && IsReturn)
                {
                    string code = holder.TextBox.Text;
                    if (code != "21" && code != "26" && code != "31" && code != "36" && code != "41" &&
                        code != "46" && code != "51" && code != "56")
                    {
                        errorProvider1.SetError(holder.TextBox, "Error: Returns must use transaction codes (21,26,31,36,41,46,51,56)");
                        DataRow errorRow = dt.NewRow();
                        errorRow[0] = holder.fInfo.name;
                        errorRow[1] = "Error: Returns must use transaction codes (21,26,31,36,41,46,51,56)";
                        dt.Rows.Add(errorRow);
                        ValidationErrorInfo err = new ValidationErrorInfo();
                        err.LineNumber = 0;
                        err.Message = "Error: Returns must use transaction codes (21,26,31,36,41,46,51,56)";
                        errors.Add(err);

                    }
                }

                // NOCs are checked against the same eight transaction codes, with their own
                // message.
                if (holder.fInfo.name == "TransactionCode" && IsNoc)
                {
                    string code = holder.TextBox.Text;
                    if (code != "21" && code != "26" && code != "31" && code != "36" && code != "41" &&
                        code != "46" && code != "51" && code != "56")
                    {
                        errorProvider1.SetError(holder.TextBox, "Error: [Notification of Change] must use transaction codes (21,26,31,36,41,46,51,56)");
                        DataRow errorRow = dt.NewRow();
                        errorRow[0] = holder.fInfo.name;
                        errorRow[1] = "Error: [Notification of Change] must use transaction codes (21,26,31,36,41,46,51,56)";
                        dt.Rows.Add(errorRow);
                        ValidationErrorInfo err = new ValidationErrorInfo();
                        err.LineNumber = 0;
                        err.Message = "Error: [Notification of Change] must use transaction codes (21,26,31,36,41,46,51,56)";
                        errors.Add(err);

                    }
                }
            }
            // The grid is bound only when something failed, so a clean pass leaves it empty.
            if (errors.Count != 0)
            {
               
                 errorGrid.DataSource = dt;
                errorGrid.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                errorGrid.Columns[1].Width = 600;
            }

            return errors;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Right-pads the text with spaces to the mask length so that every field adds exactly its
        /// width to the record. For example, with an 8-character mask, "1234" becomes "1234"
        /// followed by four spaces.
        /// </summary>
        private string getTextFromMaskedTextbox(MaskedTextBox tBox)
        {
            string text = tBox.Text;
            if (text.Length < tBox.Mask.Length)
            {
                StringBuilder sb = new StringBuilder(text);
                while (sb.Length < tBox.Mask.Length)
                {
                    sb.Append(' ');
                }
                text = sb.ToString();
            }

            return text;
        }

        /// <summary>
        /// Restores the text saved by buildForm, rebuilds all controls and shows validation at
        /// once. In add mode the rebuild also blanks EntryRow again and setEnabled draws a new
        /// trace number.
        /// </summary>
        private void undoButton_Click(object sender, EventArgs e)
        {
            if (record != null)
            {
                this.record.RecordText = OriginalRecordText;
                buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType);
                validateForm();
            }
           
        }

        /// <summary>
        /// Joins the padded box texts in layout order to form the record text. Along the way it
        /// copies the transaction code with its description, the RDFI, the account number and the
        /// amount into EntryRow's display columns.
        /// </summary>
        private string getRecordTextFromForm()
        {
            StringBuilder sb = new StringBuilder();
            foreach(FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                sb.Append(getTextFromMaskedTextbox(holder.TextBox));
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == "TransactionCode")
                {
                    
                    string code = getTextFromMaskedTextbox(holder.TextBox);
                    EntryRow["Transaction Code"] = code + " - " + Util.getDescriptionForTransactionCode(code);
                }
                else if (fInfo.name == "RDFI")
                {
                    EntryRow["Receiving ABA"] = getTextFromMaskedTextbox(holder.TextBox);
                }
                else if (fInfo.name == "AccountNumber")
                {
                    EntryRow["DFI AccountNumber"] = getTextFromMaskedTextbox(holder.TextBox);
                }
                else if (fInfo.name == "TotalAmount" || fInfo.name == "Amount")
                {
                    string amtStr = getTextFromMaskedTextbox(holder.TextBox);
                    if (Rule.CheckIfNumeric(amtStr))
                    {
                        if (amtStr.Length > 2)
                        {
                            string dollarAmt = amtStr.Substring(0, amtStr.Length - 2) + "." + amtStr.Substring(amtStr.Length - 2, 2);
                            amtStr = double.Parse(dollarAmt, CultureInfo.InvariantCulture).ToString("C");
                        }
                    }
                    EntryRow["Amount"] = amtStr;
                }
            }

            return sb.ToString();
        }

        private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }


        /// <summary>
        /// Locks the record type, the SEC code and the trace number. In add mode the trace number
        /// is built from the batch record's ODFI text, read with getFieldText(80, 8), followed by a
        /// daily counter kept in the application settings.
        /// </summary>
        public void setEnabled(FieldInfo finfo,MaskedTextBox textBox)
        {
            if (finfo.name == "RecordTypeCode")
            {
                textBox.Enabled = false;
            }
            else if (finfo.name == "SECCode")
            {
                textBox.Enabled = false;
            }
            else if (finfo.name == "TraceNumber")
            {
                string odfi = record.parent.getFieldText(80,8);
                // counterField exists only to tell Util.LeftpadNumeric how to pad the counter.
                FieldInfo counterField = new FieldInfo();
                counterField.startIndex = 1;
                counterField.endIndex = 7;
                if (IsAdd)
                {
                    int traceNum = 1;
                    DateTime lastTraceDate = Properties.Settings.Default.LastTraceNumberReadDate;
                    // The dates are compared as short date strings. On the first add of a day the
                    // counter resets to 1. Otherwise it is the stored value plus one, so after 4
                    // it becomes 5. The new value is saved right away, so each add uses up a
                    // number even if it is then cancelled.
                    if (lastTraceDate.ToShortDateString() != DateTime.Now.Date.ToShortDateString())
                    {
                        Properties.Settings.Default.LastTraceNumberReadDate = DateTime.Now;
                        Properties.Settings.Default.LastTraceNumberUsed = 1;
                        traceNum = 1;
                        Properties.Settings.Default.Save();
                    }
                    else
                    {
                        traceNum = Properties.Settings.Default.LastTraceNumberUsed + 1;
                        Properties.Settings.Default.LastTraceNumberUsed = traceNum;
                        Properties.Settings.Default.Save();
                    }
                    string leftpad = Util.LeftpadNumeric(counterField, traceNum);
                    textBox.Text = odfi + leftpad;
                }
                textBox.Enabled = false;
            }
        }

        /// <summary>
        /// Returns lenght spaces. buildForm passes 93, so with the leading "6" the row holds 94
        /// characters.
        /// </summary>
        public string get94CharEmptyString(int lenght)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lenght; i++)
            {
                sb.Append(' ');
            }

            return sb.ToString();
        }

        /// <summary>
        /// The form must hold a 15-digit numeric trace number before any addenda is created, so the
        /// record text is refreshed first and the trace number checked.
        /// </summary>
        private void addAddendaButton_Click(object sender, EventArgs e)
        {
            this.record.RecordText = getRecordTextFromForm();
            string traceNum = getTraceNumber().Trim();
            if(String.IsNullOrEmpty(traceNum.Trim()) || traceNum.Length != 15 || !Rule.CheckIfNumeric(traceNum))
            {
                MessageBox.Show("You must enter a valid 'Trace Number' before you add an addenda");
                return;
            }
            
            // An IAT entry gets a single addenda set: if this entry already has any Addenda rows,
            // the button is disabled and nothing opens.
            if (secCode == "IAT" && IsOrigination)
            {
                DataRow[] addendaRows = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("EntryID=" + record.recordRow["ID"].ToString());
                if (addendaRows.Length > 0)
                {
                    addAddendaButton.Enabled = false;
                    return;
                }
                addAddendaButton.Enabled = true;
                DataRow newRow = this.batchForm.contentDataSet.Tables["Addenda"].NewRow();
                this.batchForm.contentDataSet.Tables["Addenda"].Rows.Add(newRow);
                // The dialog gets this form and the new row, with true for its add mode.
                AddAddendaIAT dlg = new AddAddendaIAT(this.secCode, this.IsOrigination, this.IsReturn, this.returnType, this.IsNoc,
                                                                                                 this.ISCrossBorder, this.nocType, this, true, newRow);
                dlg.ShowDialog(this);

                // After the dialog closes, every Addenda row still in the Added state is deleted,
                // which drops it from the table. Only rows the dialog committed, for example by
                // AcceptChanges, remain.
                DataRow[] newAddendas = this.batchForm.contentDataSet.Tables["Addenda"].Select("", "", DataViewRowState.Added);
                foreach (DataRow row in newAddendas)
                {
                    row.Delete();
                }
            }
            else if (secCode == "IAT" && !IsNoc)
            {
                DataRow[] addendaRows = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("EntryID=" + record.recordRow["ID"].ToString());
                if (addendaRows.Length > 0)
                {
                    addAddendaButton.Enabled = false;
                    return;
                }
                addAddendaButton.Enabled = true;
                DataRow newRow = this.batchForm.contentDataSet.Tables["Addenda"].NewRow();
                this.batchForm.contentDataSet.Tables["Addenda"].Rows.Add(newRow);
                AddAddendaIAT dlg = new AddAddendaIAT(this.secCode, this.IsOrigination, this.IsReturn, this.returnType, this.IsNoc,
                                                                                                 this.ISCrossBorder, this.nocType, this, true, newRow);
                dlg.ShowDialog(this);

                DataRow[] newAddendas = this.batchForm.contentDataSet.Tables["Addenda"].Select("", "", DataViewRowState.Added);
                foreach (DataRow row in newAddendas)
                {
                    row.Delete();
                }
            }
            else
            {
                // Non-IAT entries and IAT NOCs can add any number of addenda through AddAddenda.
                // Uncommitted rows are discarded in the same way afterwards.
                DataRow newRow = this.batchForm.contentDataSet.Tables["Addenda"].NewRow();
                this.batchForm.contentDataSet.Tables["Addenda"].Rows.Add(newRow);
                AddAddenda adlg = new AddAddenda(this.secCode, this.IsOrigination, this.IsReturn, this.returnType, this.IsNoc,
                                                                                                 this.ISCrossBorder, this.nocType, this, true,newRow);
                adlg.ShowDialog(this);

                DataRow[] newAddendas = this.batchForm.contentDataSet.Tables["Addenda"].Select("", "", DataViewRowState.Added);
                foreach (DataRow row in newAddendas)
                {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Returns the padded TraceNumber box text, or "" when the layout has no TraceNumber field.
        /// </summary>
        private string getTraceNumber()
        {
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == "TraceNumber")
                {
                    return getTextFromMaskedTextbox(holder.TextBox);
                   
                }
            }

            return "";
        }

        /// <summary>
        /// Writes 15 random digits into the TraceNumber box and refreshes the record text to match.
        /// </summary>
        private void setRandomTraceNumber()
        {
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == "TraceNumber")
                {
                   
                    holder.TextBox.Text = Util.getRandomNumeric(15);
                    this.record.RecordText = getRecordTextFromForm();

                }
            }
        }

        /// <summary>
        /// Finds the Addenda rows whose EntryID equals this entry's ID. Each matching row becomes a
        /// RecordBase child whose parent is this record.
        /// </summary>
        private void addChildRecords()
        {
            
            DataRow[] addendas = batchForm.contentDataSet.Tables["Addenda"].Select("EntryID=" + record.recordRow["ID"].ToString());
            foreach (DataRow row in addendas)
            {
                if (row["EntryID"].ToString() == record.recordRow["ID"].ToString())
                {
                    RecordBase addendaRecord = new RecordBase(row);
                    addendaRecord.parent = record;
                    record.children.Add(addendaRecord);
                }
                
            }
        }

        /// <summary>
        /// Header clicks arrive with RowIndex -1 and are ignored.
        /// </summary>
        private void entryContentGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
                if (e.RowIndex < 0)
                {
                    return;
                }
            
                // Finds the clicked addenda through the hidden ID cell of the grid row.
                DataRow[] rows = batchForm.contentDataSet.Tables["Addenda"].Select("ID=" + entryContentGridView.Rows[e.RowIndex].Cells["ID"].Value,"",DataViewRowState.CurrentRows);
                DataRow dataRow = batchForm.contentDataSet.Tables["Addenda"].Rows[e.RowIndex];
                // For IAT entries other than NOCs, the dialog always edits this entry's first
                // addenda row. The single-addenda rule in addAddendaButton_Click makes that the
                // only one.
                if (this.record.SecCode == "IAT" && !IsNoc)
                {
                    dataRow = batchForm.contentDataSet.Tables["Addenda"].Select("EntryID=" + record.recordRow["ID"].ToString())[0];
                    AddAddendaIAT dlg1 = new AddAddendaIAT(this.secCode, this.IsOrigination, this.IsReturn, this.returnType, this.IsNoc,
                                                                                                     this.ISCrossBorder, this.nocType, this, false, dataRow);
                    dlg1.ShowDialog(this);
                    return;
                }
                // false opens the dialog in edit mode on the addenda row with the clicked ID.
                AddAddenda dlg = new AddAddenda(this.secCode, this.IsOrigination, this.IsReturn, this.returnType, this.IsNoc,
                                                                                                     this.ISCrossBorder, this.nocType, this,false,rows[0]);
                dlg.ShowDialog(this);
            
        }

        private void AddEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
       
        }

        /// <summary>
        /// Removes the record from its parent's children, then also removes any other child that
        /// wraps the same DataRow, such as one added by an earlier Save.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            
            record.parent.children.Remove(record);
           
            for (int i = record.parent.children.Count - 1; i >= 0; i--)
            {
                if (record.parent.children[i].recordRow == record.recordRow)
                {
                    record.parent.children.Remove(record.parent.children[i]);
                }
            }
            // Addenda are removed first because deleteAddenda finds them through the entry row's
            // EntryAddendaRel relation.
            deleteAddenda(record.recordRow);
            record.recordRow.Delete();
            batchForm.contentDataSet.Tables["EntryDetail"].Rows.Remove(record.recordRow);
            
            this.Close();
        }

        /// <summary>
        /// The parameter, not the EntryRow field, is the row whose related addenda are deleted and
        /// removed from the Addenda table.
        /// </summary>
        private void deleteAddenda(DataRow EntryRow)
        {
           
            DataRow[] addendaRows = EntryRow.GetChildRows("EntryAddendaRel");
            foreach (DataRow addendaRow in addendaRows)
            {
                addendaRow.Delete();
                batchForm.contentDataSet.Tables["Addenda"].Rows.Remove(addendaRow);
            }
        }

        /// <summary>
        /// Applies to the four amount fields. When the text is all digits and exactly the field
        /// width, the last two digits are taken as cents: with Length 10, "0000012345" gives
        /// "Amount ($123.45)". Any other text shows just the field name.
        /// </summary>
        private void SetLabelText(FieldInfo finfo, MaskedTextBox textBox)
        {
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
            {

                if (Rule.CheckIfNumeric(textBox.Text) && textBox.Text.Length == finfo.Length)
                {
                    string currentValue = textBox.Text;
                    string dollarAmt = currentValue.Substring(0, currentValue.Length - 2) + "." +
                        currentValue.Substring(currentValue.Length - 2, 2);
                    double amount = double.Parse(dollarAmt, CultureInfo.InvariantCulture);
                    // Controls.Find searches the whole form recursively, so it reaches the label
                    // inside the nested table panels.
                    Control[] controls = Controls.Find(finfo.name + "lbl", true);
                    if (controls.Length > 0)
                    {
                        controls[0].Text = finfo.name + " (" + amount.ToString("C") + ")";
                    }
                }
                else
                {
                    Control[] controls = Controls.Find(finfo.name + "lbl", true);
                    if (controls.Length>0)
                    {
                        controls[0].Text = finfo.name;
                    }
                 
                }

            }
        }

        /// <summary>
        /// Amount boxes refresh their label both on Leave and on every text change. RDFI boxes
        /// recompute the check digit as the user types.
        /// </summary>
        private void WireUpEvents(FieldInfo finfo, MaskedTextBox textBox)
        {
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
            {
                textBox.Leave += new EventHandler(AmtBox_Leave);
                textBox.TextChanged += new EventHandler(AmtBox_Leave);
            }
            if (finfo.name == "RDFI" || finfo.name == "GO-ID/RDFI")
            {
                textBox.TextChanged += new EventHandler(RDFI_TextChanged); 
            }
        }

        private void RDFI_TextChanged(object sender, EventArgs e)
        {
            MaskedTextBox textBox = sender as MaskedTextBox;
            if (textBox != null)
            {
                string aba = textBox.Text;
                // Only a complete 8-digit routing prefix triggers the calculation. The result goes
                // into the first CheckDigit box found.
                if (aba.Length == 8 && Rule.CheckIfNumeric(aba))
                {
                    foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
                    {
                        if (holder.fInfo.name == "CheckDigit")
                        {
                            holder.TextBox.Text = EntryDetailCheckDigitValidator.CalculateCheckDigit(aba).ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the holder whose field name equals the box Name, which buildForm set from the same
        /// field, and refreshes that box's label.
        /// </summary>
        private void AmtBox_Leave(object sender, EventArgs e)
        {
            MaskedTextBox textBox = sender as MaskedTextBox;
            if (textBox != null)
            {
                foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
                {
                    if (holder.fInfo.name == textBox.Name)
                    {
                        SetLabelText(holder.fInfo, holder.TextBox);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a field layout with its textbox so that the rules and the record text builder can
        /// read both together.
        /// </summary>
        private class FieldInfoTextboxHolder
        {
            public FieldInfo fInfo;
            public MaskedTextBox TextBox;

            public FieldInfoTextboxHolder(FieldInfo fInfo, MaskedTextBox TextBox)
            {
                this.fInfo = fInfo;
                this.TextBox = TextBox;
            }
        }
    }
}
