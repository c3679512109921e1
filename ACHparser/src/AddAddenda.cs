using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ACHparser.Interfaces;

namespace ACHparser
{
    /// <summary>
    /// Edits the one addenda record of a non-IAT entry or of an IAT NOC. The fields come from the
    /// addenda layout of the entry's kind, one box per field, and the record text is the boxes
    /// joined in schema order.
    /// </summary>
    public partial class AddAddenda : Form
    {
        private IRecordAccessor entryForm;
        private RecordBase record;
        private RecordInfo AddendaInfo = new RecordInfo();
        private List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();
        protected bool IsAdd = false;

        /// <summary>
        /// returnType and nocType may be spelled with or without spaces ("Regular Return" or
        /// "RegularReturn"), as AddAddendaIAT accepts them.
        /// </summary>
        public AddAddenda(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc,
                          bool ISCrossBorder, string nocType, IRecordAccessor entryForm, bool IsAdd, DataRow addendaRow)
        {
            InitializeComponent();
            this.entryForm = entryForm;
            this.IsAdd = IsAdd;
            // The parent gives the record its SEC code and the boxes their entry-derived values.
            record = new RecordBase(addendaRow);
            record.parent = entryForm.record;
            try
            {
                if (IsOrigination)
                {
                    AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                }
                else if (IsReturn)
                {
                    AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", (ReturnType)Enum.Parse(typeof(ReturnType), returnType.Replace(" ", "")));
                }
                else if (IsNoc)
                {
                    AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", (NOCType)Enum.Parse(typeof(NOCType), nocType.Replace(" ", "")), ISCrossBorder);
                }

                if (IsAdd)
                {
                    record.RecordText = "7" + Util.get94CharEmptyString(93);
                    this.Text = "Add (" + secCode + ") Addenda";
                    deleteButton.Visible = false;
                }
                else
                {
                    this.Text = "Update (" + secCode + ") Addenda";
                }
                buildForm();
            }
            catch (Exception ex)
            {
                // As in AddAddendaIAT, a failure while building is shown in the title bar.
                this.Text = ex.Message;
            }
        }

        private void buildForm()
        {
            // Each field adds a name label, a box and its inclusion code, filling one row of the
            // three-column panel.
            foreach (FieldInfo fInfo in AddendaInfo.recordFields)
            {
                Label label = new Label();
                label.Width = 200;
                label.Text = fInfo.name;
                label.TextAlign = ContentAlignment.MiddleRight;
                label.Dock = DockStyle.Right;
                label.Anchor = AnchorStyles.Top;
                dynamicTableLayoutPanel.Controls.Add(label);

                MaskedTextBox textBox = new MaskedTextBox();
                textBox.BeepOnError = true;
                textBox.Name = fInfo.name;
                textBox.Width = 400;
                textBox.Mask = new string('&', fInfo.Length);
                textBox.Dock = DockStyle.Left;
                textBox.Anchor = AnchorStyles.Top;
                textBox.Text = record.getFieldText(fInfo);
                setEnabled(fInfo, textBox);
                dynamicTableLayoutPanel.Controls.Add(textBox);
                fieldTextBoxes.Add(new FieldInfoTextboxHolder(fInfo, textBox));

                Label inclusionLabel = new Label();
                inclusionLabel.TextAlign = ContentAlignment.MiddleLeft;
                inclusionLabel.Dock = DockStyle.Left;
                inclusionLabel.Anchor = AnchorStyles.Top;
                inclusionLabel.Text = fInfo.inclusionRequireMent;
                if (inclusionLabel.Text == "M" || inclusionLabel.Text == "R")
                {
                    inclusionLabel.ForeColor = Color.DarkRed;
                }
                dynamicTableLayoutPanel.Controls.Add(inclusionLabel);
            }

            for (int i = 0; i < dynamicTableLayoutPanel.RowStyles.Count; i++)
            {
                dynamicTableLayoutPanel.RowStyles[i].SizeType = SizeType.AutoSize;
            }
            for (int i = 0; i < dynamicTableLayoutPanel.ColumnStyles.Count; i++)
            {
                dynamicTableLayoutPanel.ColumnStyles[i].SizeType = SizeType.AutoSize;
            }
        }

        /// <summary>
        /// Fields that follow from the layout or the entry are filled in and locked.
        /// </summary>
        private void setEnabled(FieldInfo finfo, MaskedTextBox textBox)
        {
            RecordBase entry = entryForm.record;
            if (finfo.name == "RecordTypeCode")
            {
                textBox.Enabled = false;
            }
            else if (finfo.name == "AddendaTypeCode")
            {
                textBox.Text = AddendaInfo.AddendaTypeCode;
                textBox.Enabled = false;
            }
            else if (finfo.name == "AddendaSequenceNumber")
            {
                // A new addenda goes after the entry's current ones.
                if (IsAdd)
                {
                    textBox.Text = Util.LeftpadNumeric(finfo, entry.children.Count + 1);
                }
                textBox.Enabled = false;
            }
            else if (finfo.name == "EntryDetailSequenceNumber")
            {
                // The last 7 digits of the entry's trace number (positions 88 to 94).
                textBox.Text = entry.getFieldText(88, 7);
                textBox.Enabled = false;
            }
            else if (finfo.name == "TraceNumber")
            {
                textBox.Text = entry.getFieldText(80, 15);
                textBox.Enabled = false;
            }
        }

        /// <summary>
        /// The boxes are joined in schema order, each padded with spaces to its field width.
        /// </summary>
        private string getRecordTextFromForm()
        {
            StringBuilder sb = new StringBuilder();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                sb.Append(Util.RightPadSpace(holder.fInfo, holder.TextBox.Text));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The rules run against a detached copy of the record, so a cancel after a failed save
        /// leaves the row as it was.
        /// </summary>
        private List<ValidationErrorInfo> validateForm()
        {
            RecordBase check = new RecordBase(null);
            check.parent = record.parent;
            check.RecordText = getRecordTextFromForm();

            errorProvider1.Clear();
            errorGrid.DataSource = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("Field");
            dt.Columns.Add("Error Message");
            List<ValidationErrorInfo> errors = new List<ValidationErrorInfo>();
            foreach (FieldInfoTextboxHolder holder in fieldTextBoxes)
            {
                // Both are copied from the entry, not typed, and their rules judge the record's
                // place in a file: the trace number rule accepts entries only, and the sequence
                // rule needs the record among the entry's children.
                if (holder.fInfo.name == "TraceNumber" || holder.fInfo.name == "AddendaSequenceNumber")
                {
                    continue;
                }
                foreach (Rule rule in holder.fInfo.rules)
                {
                    if (!rule.Validate(check, holder.fInfo, Util.RightPadSpace(holder.fInfo, holder.TextBox.Text), errors))
                    {
                        errorProvider1.SetError(holder.TextBox, "Error: " + errors[errors.Count - 1].Message);
                        DataRow row = dt.NewRow();
                        row[0] = holder.fInfo.name;
                        row[1] = errors[errors.Count - 1].Message;
                        dt.Rows.Add(row);
                    }
                }
            }
            if (errors.Count != 0)
            {
                errorGrid.DataSource = dt;
                errorGrid.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                errorGrid.Columns[1].Width = 600;
            }
            return errors;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // With Suppress Validation checked, the boxes are saved without running any rule.
            if (!suppressCheckBox.Checked && validateForm().Count != 0)
            {
                return;
            }
            record.RecordText = getRecordTextFromForm();
            // In update mode the entry already holds this row among its children.
            if (IsAdd)
            {
                entryForm.record.children.Add(record);
            }
            // Accepted, the row is no longer in the Added state that the callers discard after
            // the dialog; EntryID links it to the entry.
            record.recordRow.AcceptChanges();
            record.recordRow["EntryID"] = entryForm.record.recordRow["ID"];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            List<RecordBase> children = entryForm.record.children;
            // The entry may hold another wrapper of the same row, so children are matched by row.
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (children[i].recordRow == record.recordRow)
                {
                    children.RemoveAt(i);
                }
            }
            record.recordRow.Delete();
            // The remaining addenda are renumbered from 1 by position, as AddAddendaIAT does;
            // those whose layout cannot be resolved are skipped.
            foreach (RecordBase rec in children)
            {
                try
                {
                    foreach (FieldInfo fInfo in SchemaMgr.getRecordInfo(rec).recordFields)
                    {
                        if (fInfo.name == "AddendaSequenceNumber")
                        {
                            rec.setFieldText(fInfo, Util.LeftpadNumeric(fInfo, children.IndexOf(rec) + 1));
                        }
                    }
                }
                catch
                { }
            }
            this.Close();
        }
    }
}
