/*
 * A dialog that adds or edits one ACH entry detail record (record type "6") held in a DataRow, and
 * lets the user add or open that entry's addenda. The constructor stores the mode flags and rows,
 * then buildForm picks a field schema by origination, return or NOC mode and builds a label, a
 * masked text box and a requirement label for each field. Edits become record text again through
 * getRecordTextFromForm, which joins the boxes in schema order, so fieldTextBoxes must match the
 * schema's field order. Save validates each field's rules, writes the text back and commits the
 * row. Addenda are listed from the DataSet's "Addenda" table and edited in child dialogs that
 * receive this form.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using ACHparser.Interfaces;

namespace ACHparser {
    public partial class AddEntry2 : System.Windows.Forms.Form, ACHparser.Interfaces.IRecordAccessor {
        /// <summary>
        /// Fields that buildForm reads (RecordTextParam, EntryRow, batch, IsAdd, TraceNumber) are
        /// set before it runs. InitializeComponent must run first because buildForm fills designer
        /// controls. recordTextParam[0], when present, is the entry's current record text.
        /// </summary>
        public AddEntry2(string secCode, bool IsOrigination, bool IsReturn, ReturnType returnType, bool IsNoc, NOCType nocType, bool IsCrossBorder, RecordBase Batch, bool IsAdd, DataRow EntryRow, string tracenum, params string[] recordTextParam) {
            RecordTextParam = recordTextParam;
            this.TraceNumber = tracenum;
            this.EntryRow = EntryRow;
            this.batch = Batch;
            this.IsAdd = IsAdd;
            InitializeComponent();
            this.secCode = secCode;
            this.IsOrigination = IsOrigination;
            this.IsReturn = IsReturn;
            this.IsNoc = IsNoc;
            this.returnType = returnType;
            this.nocType = nocType;
            this.ISCrossBorder = IsCrossBorder;
            buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType);
            // Binds the grid to every current row of the DataSet's "Addenda" table, with an empty
            // filter and an empty sort.
            entryContentGridView.DataSource = new DataView(EntryRow.Table.DataSet.Tables["Addenda"], "", "", DataViewRowState.CurrentRows);
            // Column 1 holds the addenda text and is widened; columns 0 and 2 are hidden. Turning
            // off sorting keeps grid rows in the view's order, which matters because the
            // double-click handler reads rows by grid row index.
            entryContentGridView.Columns[1].MinimumWidth = 500;
            entryContentGridView.Columns[0].Visible = false;
            entryContentGridView.Columns[1].HeaderText = "ADDENDA";
            entryContentGridView.Columns[2].Visible = false;
            for (int i=0;i<entryContentGridView.Columns.Count;i++) {
                entryContentGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            
        }
        /// <summary>
        /// Exposes _record through the IRecordAccessor interface so the addenda dialogs, which are
        /// given this form, can reach the entry being edited.
        /// </summary>
        public RecordBase record {
            get { return _record; }
            set { _record = value; }
        }

        private string secCode = "";
        /// <summary>
        /// Set in buildForm from the freshly built record. The undo button restores this text.
        /// </summary>
        private string OriginalRecordText = "";
        /// <summary>
        /// Field schema for the entry row. If no mode flag is set in buildForm, it stays an empty
        /// RecordInfo and no field boxes are built.
        /// </summary>
        private RecordInfo EntryDetailInfo = new RecordInfo();
        /// <summary>
        /// Only decides whether the Add Addenda button starts enabled in origination mode.
        /// </summary>
        private RecordInfo AddendaInfo = new RecordInfo();
        List<RecordInfo> IATAddendaInfo = new List<RecordInfo>();
        /// <summary>
        /// One holder per schema field, in schema order. Record text, validation and the event
        /// handlers all walk this list, so its order sets each field's position in the rebuilt
        /// record.
        /// </summary>
        private List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();
        /// <summary>
        /// Pairs a schema field with the box that edits it, so handlers can go from a box back to
        /// its field's name, length and rules.
        /// </summary>
        private class FieldInfoTextboxHolder {
            public FieldInfo fInfo;
            public MaskedTextBox TextBox;
            public FieldInfoTextboxHolder(FieldInfo fInfo, MaskedTextBox TextBox) {
                this.fInfo = fInfo;
                this.TextBox = TextBox;
            }
        }

        /// <summary>
        /// Runs from the constructor and again on undo. It rebuilds the record object, its addenda
        /// children and every field control, so anything done to the previous controls is lost.
        /// </summary>
        private void buildForm(string secCode, bool IsOrigination, bool IsReturn, ReturnType returnType, bool IsNoc, NOCType nocType) {
            try {
                // In origination mode, the add button is disabled only when no addenda schema
                // exists for the SEC code. IAT keeps the button because its addenda use a separate
                // dialog.
                if (IsOrigination) {
                    EntryDetailInfo = SchemaMgr.getOriginationRecordInfo(secCode, "6", null);
                    AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                    if (AddendaInfo == null && secCode != "IAT")
                        addAddendaButton.Enabled=false;
                } else if (IsReturn) {
                    if (returnType == ReturnType.RegularReturn) {
                         EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.RegularReturn);
                         AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.RegularReturn);
                         additionalTitleInfo = " Regular Return";
                    } else if (returnType == ReturnType.DishonoredReturn) {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.DishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.DishonoredReturn);
                        additionalTitleInfo = " Dishonored Return";
                    } else if (returnType == ReturnType.ContestedDishonoredReturn) {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.ContestedDishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.ContestedDishonoredReturn);
                        additionalTitleInfo = "Contested Dishonored Return";
                    }
                } else if (IsNoc) {
                    // A regular NOC on an IAT entry uses the IAT entry layout with COR addenda.
                    // Every other NOC uses the COR layout for both record types.
                    if (nocType == NOCType.RegularNOC) {
                        if (secCode == "IAT") {
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("IAT", "6", NOCType.RegularNOC,ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                            additionalTitleInfo = "Regular NOC";
                        } else {
                            EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RegularNOC, ISCrossBorder);
                            AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                            additionalTitleInfo = "Regular NOC";
                        }
                    } else if (nocType == NOCType.RefusedNOC) {
                        EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RefusedNOC, ISCrossBorder); 
                        AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RefusedNOC, ISCrossBorder);
                        additionalTitleInfo = "Refused NOC";
                    }
                }
                // A new entry with no text starts as "6" followed by 93 spaces, a 94-character
                // blank entry line. Otherwise the row is reset to the passed text, which also
                // discards unsaved edits when undo rebuilds the form.
                if (IsAdd && RecordTextParam.Length==0)
                    EntryRow[1] = "6" + get94CharEmptyString(93);
                else
                    EntryRow[1] = RecordTextParam[0];
                // A new RecordBase is created on every build. Its children are collected from the
                // Addenda table, and it is given the batch as parent.
                this._record = new RecordBase(EntryRow);
                OriginalRecordText = record.RecordText;
                record.parent = batch;
                addChildRecords();
                // The controls and holders from any earlier build are removed first. Without this,
                // undo would duplicate every field and double the rebuilt record text.
                dynamicTableLayoutPanel.Controls.Clear();
                fieldTextBoxes.Clear();
                if (IsAdd) {
                    Title.Text = "Add (" + secCode + ") Entry Detail" + additionalTitleInfo;
                    deleteButton.Visible = false;
                } else {
                    Title.Text = "Update (" + secCode + ") Entry Detail" + additionalTitleInfo;
                }
                // Each field adds three controls in turn: label, box and requirement label. This
                // fills the panel's three columns row by row.
                foreach (FieldInfo f in EntryDetailInfo.recordFields) {
                    Label fieldLabel = new Label();
                    fieldLabel.Width = 200;
                    fieldLabel.Text = f.name;
                    // The "lbl" suffix is how SetLabelText finds this label again by field name.
                    fieldLabel.Name = f.name+"lbl";
                    fieldLabel.TextAlign = ContentAlignment.MiddleRight;
                    fieldLabel.Dock = DockStyle.Right;
                    fieldLabel.Anchor = AnchorStyles.Top;
                    dynamicTableLayoutPanel.Controls.Add(fieldLabel);
                    MaskedTextBox tBox = new MaskedTextBox();
                    tBox.BeepOnError = true;
                    // The box is named after the field; AmtBox_Leave matches holders by this name.
                    tBox.Name = f.name;
                    tBox.Width = 400;
                    tBox.Mask = getMask(f);
                    tBox.Dock = DockStyle.Left;
                    tBox.Anchor = AnchorStyles.Top;
                    // The box gets its text from the record before setEnabled runs, so on add the
                    // trace number set there replaces the parsed value.
                    tBox.Text = record.getFieldText(f);
                    setEnabled(f,tBox);
                    dynamicTableLayoutPanel.Controls.Add(tBox);
                    SetLabelText(f, tBox);
                    // Events are wired after the text is set, so loading the field does not
                    // recompute the check digit or fire amount handlers.
                    WireUpEvents(f, tBox);
                    fieldTextBoxes.Add(new FieldInfoTextboxHolder(f, tBox));
                    Label helpLabel = new Label();
                    helpLabel.TextAlign = ContentAlignment.MiddleLeft;
                    helpLabel.Dock = DockStyle.Left;
                    helpLabel.Anchor = AnchorStyles.Top;
                    helpLabel.Text = f.inclusionRequireMent;
                    // "M" and "R" fields are shown in dark red, matching the legend label.
                    if (helpLabel.Text == "M" || helpLabel.Text=="R")
                        helpLabel.ForeColor = Color.DarkRed;
                    dynamicTableLayoutPanel.Controls.Add(helpLabel);
                }
                // Only the row and column styles already in the collection are switched to
                // AutoSize.
                for (int i = 0; i < dynamicTableLayoutPanel.RowStyles.Count; i++) {
                    dynamicTableLayoutPanel.RowStyles[i].SizeType = SizeType.AutoSize;
                }
                for (int i = 0; i < dynamicTableLayoutPanel.ColumnStyles.Count; i++) {
                    dynamicTableLayoutPanel.ColumnStyles[i].SizeType = SizeType.AutoSize;
                }
            }
            catch (Exception exc) {
                // Any failure while building leaves the form partly built, with the message shown
                // in headerLabel; it cannot then be saved or given addenda.
                headerLabel.Text = exc.Message;
                saveButton.Enabled = false;
                addAddendaButton.Enabled = false;
            }
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e) {

        }

        private void errorGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) {

        }

        /// <summary>
        /// Names a record by its identifier character and puts "(SEC) " in front when the SEC code
        /// is not empty. For example, "6" with "PPD" gives "(PPD)  EntryDetail Record", with two
        /// spaces. An unknown identifier gives an empty string.
        /// </summary>
        private string getHeaderLabel(RecordBase record) {
            string returnLabel = "";
            string recordIdentifier = record.RecordIdentifier;
            string secCode = record.SecCode;
            if (recordIdentifier == "1") {
                returnLabel += " FileHeader Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            else if (recordIdentifier == "9") {
                returnLabel += " FileControl Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            else if (recordIdentifier == "5") {
                returnLabel += " BatchHeader Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            else if (recordIdentifier == "8") {
                returnLabel += " BatchControl Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            else if (recordIdentifier == "6") {
                returnLabel += " EntryDetail Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            else if (recordIdentifier == "7") {
                returnLabel += " Addenda Record";
                if (string.IsNullOrEmpty(secCode) == false) returnLabel = "(" + secCode + ") " + returnLabel;
            }
            return returnLabel;
        }

        /// <summary>
        /// Builds one '&amp;' per field character, so a field of length 3 gets the mask
        /// "&amp;&amp;&amp;". The box then accepts exactly that many characters of any kind.
        /// </summary>
        private string getMask(FieldInfo fInfo) {
            StringBuilder sb = new StringBuilder();
            for (int i=0;i<fInfo.Length;i++) {
                sb.Append("&");
            }
            return sb.ToString();
        }

        /// <summary>
        /// When suppress is unchecked, any validation error blocks saving; validateForm has already
        /// shown the errors. With suppress checked, the form text is saved without any checks.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {
            bool SaveChanges = true;
            if (!suppressCheckBox.Checked) {
                List<ValidationErrorInfo> vInfo = validateForm();
                if (vInfo.Count !=0) {
                    SaveChanges = false;
                }
            }
            if (SaveChanges) {
                record.RecordText = getRecordTextFromForm();
                // Commits the row's pending changes, so the row counts as unchanged from here on.
                EntryRow.AcceptChanges();
                if (IsAdd) {
                    AddedSussessfully = true;
                    // The audit entry names the batch by the tree-node index of the record's
                    // grandparent, record.parent.parent.
                    ACHparser.Classes.AuditLogMgr.LogEntry(Form1._LoginUser, ACHparser.Classes.AuditLogAction.AddedEntryTransaction, System.DateTime.Now, "Added Entry To Batch #" + record.parent.parent.treeViewNode.Index + " - " + ACHparser.Classes.AuditLogMgr.RenderSummary(record));
                }
                Close();
            } 
        }

        /// <summary>
        /// Rebuilds the record text first, so rules that read other fields of the record see the
        /// current box values. It also clears the previous error icons and error grid.
        /// </summary>
        private List<ValidationErrorInfo> validateForm() {
            record.RecordText = getRecordTextFromForm();
            errorProvider1.Clear();
            errorGrid.DataSource = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("Field");
            dt.Columns.Add("Error Message");
            List<ValidationErrorInfo> vInfos = new List<ValidationErrorInfo>();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                // TraceNumber enters this branch, but only TransactionCode is checked inside it,
                // so no rules run for the trace number.
                if (holder.fInfo.name == "TraceNumber" || holder.fInfo.name=="TransactionCode") {
                    if (holder.fInfo.name == "TransactionCode") {
                        List<string> returnCodes = new List<string>() { "21", "26", "31", "36", "41", "46", "51", "56" };
                        string transactionCode = holder.TextBox.Text;
                        // Returns and NOCs must use a transaction code from the list. A failure
                        // adds one error and skips that field's ordinary rules. The raw box text
                        // is compared here, not the padded text.
                        if (IsNoc || IsReturn) {
                            if (!returnCodes.Contains(transactionCode)) {
                                ValidationErrorInfo vInfo = new ValidationErrorInfo();
                                vInfo.Message = "Returns and NOC must use one of the following transaction codes - 21,26,31,36,41,46,51,56";
                                errorProvider1.SetError(holder.TextBox, "Error: " + vInfo.Message);
                                DataRow newRow1 = dt.NewRow();
                                newRow1[0] = holder.fInfo.name;
                                newRow1[1] = vInfo.Message;
                                vInfos.Add(vInfo);
                                dt.Rows.Add(newRow1);
                                continue;
                            }
                        }
                        foreach (Rule rule in holder.fInfo.rules) {
                            // A rule that fails appends its own ValidationErrorInfo to vInfos, so
                            // the message is read from the last entry. With several failures, the
                            // field's error icon keeps only the last message, while the grid gets
                            // one row per failure.
                            if (rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), vInfos) == false) {
                                //error found                        
                                errorProvider1.SetError(holder.TextBox, "Error: " + vInfos[vInfos.Count - 1].Message);
                                DataRow newRow = dt.NewRow();
                                newRow[0] = holder.fInfo.name;
                                newRow[1] = vInfos[vInfos.Count - 1].Message;
                                dt.Rows.Add(newRow);
                            }
                        }
                    }
                } else {
                    foreach (Rule rule in holder.fInfo.rules) {
                        if (rule.Validate(record, holder.fInfo, getTextFromMaskedTextbox(holder.TextBox), vInfos) == false) {
                            //error found                        
                            errorProvider1.SetError(holder.TextBox, "Error: " + vInfos[vInfos.Count - 1].Message);
                            DataRow newRow = dt.NewRow();
                            newRow[0] = holder.fInfo.name;
                            newRow[1] = vInfos[vInfos.Count - 1].Message;
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }
            // The grid is filled only when there are errors. Otherwise it stays cleared.
            if (vInfos.Count != 0) {
                errorGrid.DataSource = dt;
                errorGrid.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                errorGrid.Columns[1].Width = 600;
            }
            return vInfos;
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Pads the box text with trailing spaces up to the mask length and never shortens it. For
        /// example, "1234" under a 10-character mask becomes "1234" plus six spaces, which keeps
        /// every field at its fixed width in the record.
        /// </summary>
        private string getTextFromMaskedTextbox(MaskedTextBox tBox) {
            string tBoxText = tBox.Text;
            if (tBoxText.Length < tBox.Mask.Length) {
                //mask not fully used, fill with transparent values;
                StringBuilder sb = new StringBuilder(tBoxText);
                while (sb.Length < tBox.Mask.Length) {
                    sb.Append(' ');
                }
                tBoxText = sb.ToString();
            }
            return tBoxText;
        }

        private void undoButton_Click(object sender, EventArgs e) {
            if (record != null) {
                // The old record gets its original text back. buildForm then builds a new record
                // from the entry row, and validation runs again to refresh the error display.
                record.RecordText = OriginalRecordText;
                buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType);
                validateForm();
            }
        }

        /// <summary>
        /// The returned text is every field's padded value joined in schema order. As a side
        /// effect, it copies the transaction code, receiving ABA, account number and amount into
        /// the entry row's display columns, even when the later validation fails.
        /// </summary>
        private string getRecordTextFromForm() {
            StringBuilder sb = new StringBuilder();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                sb.Append(getTextFromMaskedTextbox(holder.TextBox));
                FieldInfo fInfo = holder.fInfo;
                //update the datatable
                if (fInfo.name == "TransactionCode") {
                    string transcode = getTextFromMaskedTextbox(holder.TextBox);
                    EntryRow["Transaction Code"] = transcode + " - " + ACHparser.Util.getDescriptionForTransactionCode(transcode);
                } else if (fInfo.name == "RDFI") {
                    EntryRow["Receiving ABA"] = getTextFromMaskedTextbox(holder.TextBox);
                } else if (fInfo.name == "AccountNumber") {
                    EntryRow["DFI AccountNumber"] = getTextFromMaskedTextbox(holder.TextBox);
                } else if (fInfo.name == "TotalAmount" || fInfo.name=="Amount") {
                    string amt = getTextFromMaskedTextbox(holder.TextBox);
                    // A numeric amount longer than two characters is read as cents. For example,
                    // "0000012345" becomes "00000123.45", is parsed with the invariant culture and
                    // is shown as currency in the current culture. Other values are stored as
                    // typed.
                    if (Rule.CheckIfNumeric(amt) && amt.Length > 2) {
                        string strAmt = amt.Substring(0, amt.Length - 2) + "." + amt.Substring(amt.Length - 2, 2);
                        amt = double.Parse(strAmt, CultureInfo.InvariantCulture).ToString("C");
                    }
                    EntryRow["Amount"] = amt;
                }
            }

            return sb.ToString(); ;
        }
        private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e) {

        }

        /// <summary>
        /// The record type and SEC code boxes are always locked. The trace number is locked too,
        /// and on add it is filled with the number passed to the constructor.
        /// </summary>
        public void setEnabled(FieldInfo finfo, MaskedTextBox textBox) {
            if (finfo.name == "RecordTypeCode") {
                textBox.Enabled = false;
                return;
            }
            if (finfo.name == "SECCode") {
                textBox.Enabled = false;
                return;
            }
            if (finfo.name == "TraceNumber") {
                if (IsAdd)
                    textBox.Text = this.TraceNumber;
                textBox.Enabled = false;
            }
        }
        /// <summary>
        /// Returns the given number of spaces; buildForm asks for 93 to follow the "6".
        /// </summary>
        public string get94CharEmptyString(int lenght) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lenght; i++) {
                sb.Append(' ');
            }
            return sb.ToString();
        }

        /// <summary>
        /// The record text is synced first, so the child dialog sees the current values. A trace
        /// number must be exactly 15 digits after trimming; for example, "12345" is rejected with a
        /// message.
        /// </summary>
        private void addAddendaButton_Click(object sender, EventArgs e) {
            record.RecordText = getRecordTextFromForm();
            string traceNumb = getTraceNumber().Trim();
            if (string.IsNullOrEmpty(traceNumb.Trim()) || traceNumb.Length != 15 || !Rule.CheckIfNumeric(traceNumb)) {
                MessageBox.Show("You must enter a valid 'Trace Number' before you add an addenda");
                return;
            }
            // For non-NOC IAT entries, if any addenda row already has this entry's ID, the button
            // is disabled and nothing opens. Otherwise a blank row is added and given to the IAT
            // dialog.
            if (this.secCode == "IAT" && !this.IsNoc) {
               
                DataRow[] rows = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("EntryID=" + this.record.recordRow["ID"].ToString());
                if (rows.Length > 0) {
                    addAddendaButton.Enabled = false;
                    return;
                }
                addAddendaButton.Enabled = true;
                DataRow row = this.record.recordRow.Table.DataSet.Tables["Addenda"].NewRow();
                this.record.recordRow.Table.DataSet.Tables["Addenda"].Rows.Add(row);
                ACHparser.Dialogs.AddAddendaIAT addDialog = new ACHparser.Dialogs.AddAddendaIAT(this.secCode, IsOrigination, IsReturn,returnType.ToString(),IsNoc,ISCrossBorder, (nocType.ToString()),this, true,row);
                addDialog.ShowDialog(this);
                // After the dialog closes, every Addenda row still in the Added state is deleted.
                // Calling Delete on an Added row removes it from the table, so only rows the
                // dialog committed remain.
                DataRow[] newRows= this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("", "",DataViewRowState.Added);
                foreach (DataRow row1 in newRows) {
                    row1.Delete();
                }
               
                return;
            }
                // Other entries get a blank addenda row for the dialog. That row is removed again
                // unless the dialog reports a successful add.
                DataRow rowNoc = this.record.recordRow.Table.DataSet.Tables["Addenda"].NewRow();
                this.record.recordRow.Table.DataSet.Tables["Addenda"].Rows.Add(rowNoc);
                AddAddenda2 addAddendaNoc = new AddAddenda2(this.secCode, IsOrigination, IsReturn, returnType, IsNoc,ISCrossBorder, nocType, this, true, rowNoc);
                addAddendaNoc.ShowDialog(this);
                if (addAddendaNoc.AddSuccessFull == false) {
                    this.record.recordRow.Table.DataSet.Tables["Addenda"].Rows.Remove(rowNoc);
                }
                return;
        }
        /// <summary>
        /// Returns the trace number box's padded text, or an empty string when the schema has no
        /// TraceNumber field.
        /// </summary>
        private string getTraceNumber() {
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == "TraceNumber") {
                    return getTextFromMaskedTextbox(holder.TextBox);
                }
            }
            return "";
        }

        /// <summary>
        /// Sets the trace number to random numeric characters.
        /// </summary>
        private void setRandomTraceNumber() {
            // Writes 15 random digits into the trace number box and syncs the record text right
            // away.
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                FieldInfo fInfo = holder.fInfo;
                if (fInfo.name == "TraceNumber") {
                    holder.TextBox.Text = Util.getRandomNumeric(15);
                    record.RecordText = getRecordTextFromForm();
                }
            }
        }

        /// <summary>
        /// Collects this entry's addenda by matching EntryID to the entry row's ID. The ID is
        /// placed into the filter expression without quotes. Each match becomes a child RecordBase
        /// whose parent is this record.
        /// </summary>
        private void addChildRecords() { 
            DataRow[] rows = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("EntryID=" + this.record.recordRow["ID"].ToString());
            foreach (DataRow row in rows) {
                if (row["EntryID"].ToString() == this.record.recordRow["ID"].ToString()) {
                    RecordBase childRecord= new RecordBase(row);
                    childRecord.parent = this.record;
                    this.record.children.Add(childRecord);
                }
            }
        }

        private void entryContentGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // A double-click on the header row has a row index of -1 and is ignored.
            if (e.RowIndex < 0)
                return;
            // Looks up the clicked addenda by the hidden ID cell. The non-IAT path below edits the
            // first match.
            DataRow[] rows = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("ID=" + entryContentGridView.Rows[e.RowIndex].Cells["ID"].Value, "", DataViewRowState.CurrentRows);
            DataRow row = this.record.recordRow.Table.DataSet.Tables["Addenda"].Rows[e.RowIndex];
            // IAT entries other than NOCs edit all their addenda from this entry's first one; the
            // rest edit the first row matched by the clicked ID.
            if (this.record.SecCode == "IAT" && !IsNoc) {
                 row = this.record.recordRow.Table.DataSet.Tables["Addenda"].Select("EntryID=" + this.record.recordRow["ID"].ToString())[0];
                ACHparser.Dialogs.AddAddendaIAT addDialog = new ACHparser.Dialogs.AddAddendaIAT(this.secCode, IsOrigination, IsReturn, returnType.ToString(), IsNoc, ISCrossBorder, (nocType.ToString()), this, false, row);
                addDialog.ShowDialog(this);
                return;

            }
            // Opens the addenda dialog in edit mode (false) on the matched row.
            AddAddenda2 addAddendaNoc = new AddAddenda2(this.secCode, IsOrigination, IsReturn, returnType, IsNoc,ISCrossBorder, nocType, this, false, rows[0]);
            addAddendaNoc.ShowDialog(this);
        }

        private void AddEntry_FormClosing(object sender, FormClosingEventArgs e) {
            
        }

        private void deleteButton_Click(object sender, EventArgs e) {
            Close();
        }

        private void deleteAddenda(DataRow EntryRow) {
        }

        /// <summary>
        /// For amount fields, a numeric value that fills the whole field is shown in the label as
        /// currency; otherwise the label falls back to the plain field name. For example, a
        /// 10-character Amount of "0000012345" gives "Amount ($123.45)" under a US-dollar culture.
        /// The label is found by searching all nested controls for the field name plus "lbl".
        /// </summary>
        private void SetLabelText(FieldInfo finfo, MaskedTextBox textBox) {
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount" ) {
                if (Rule.CheckIfNumeric(textBox.Text) && textBox.Text.Length == finfo.Length) {
                    string strAmt = textBox.Text;
                    string decimalAmount = strAmt.Substring(0, strAmt.Length - 2) + "." + strAmt.Substring(strAmt.Length - 2, 2);
                    double rAmt = double.Parse(decimalAmount, CultureInfo.InvariantCulture);
                    Control[] labels = this.Controls.Find(finfo.name + "lbl", true);
                    if (labels.Length > 0) {
                        labels[0].Text = finfo.name + " (" + rAmt.ToString("C") + ")";
                    }
                } else {
                    Control[] labels = this.Controls.Find(finfo.name + "lbl", true);
                    if (labels.Length > 0) {
                        labels[0].Text = finfo.name;
                    }
                }
            }
        }
        /// <summary>
        /// Amount boxes refresh their label both on leaving the box and on each text change.
        /// RDFI-type boxes recompute the check digit as they change.
        /// </summary>
        private void WireUpEvents(FieldInfo finfo, MaskedTextBox textBox) {
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount") {
                textBox.Leave += AmtBox_Leave;
                textBox.TextChanged += AmtBox_Leave;
            } if (finfo.name == "RDFI" || finfo.name == "GO-ID/RDFI") {
                textBox.TextChanged += RDFI_TextChanged;
            }
        }

        private void RDFI_TextChanged(object sender, EventArgs e) {
            MaskedTextBox tBox = sender as MaskedTextBox;
            if (tBox != null) {
                string rfdiVal = tBox.Text;
                // The check digit is written only when the box holds exactly 8 digits. It goes
                // into the first holder named "CheckDigit", if the schema has one.
                if (rfdiVal.Length == 8 && Rule.CheckIfNumeric(rfdiVal)) {
                    ///need to calculate and set the checkdigit
                    foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                        if (holder.fInfo.name == "CheckDigit") {
                            holder.TextBox.Text = EntryDetailCheckDigitValidator.CalculateCheckDigit(rfdiVal).ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the holder by the box's name, which buildForm set to the field name, and refreshes
        /// that field's label.
        /// </summary>
        private void AmtBox_Leave(object sender, EventArgs e) {
            MaskedTextBox tBox = sender as MaskedTextBox;
            if (tBox != null) {
                foreach (FieldInfoTextboxHolder holder in fieldTextBoxes) {
                    if (holder.fInfo.name == tBox.Name) {
                        SetLabelText(holder.fInfo, holder.TextBox);
                        break;
                    }
                }
            }
        }

        private void AddEntry2_Load(object sender, EventArgs e) {

        }
    }
}
