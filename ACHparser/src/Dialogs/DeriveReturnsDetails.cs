/*
 * Builds a new ACH file of return entries from a list of original entry records and lets the user
 * edit and save it. On load it makes a file header, then for each original entry a batch header,
 * an entry, an addenda and a batch control, then a file control. Each record's text goes into a
 * row of the content table, and the RecordBase objects are linked into a parent/child tree under
 * the file header. Each transaction gets an editing control in the panel. Saving asks every
 * control to save, fixes padding and the file control, then writes the table rows to a file the
 * user picks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ACHparser.Classes;

namespace ACHparser.Dialogs
{
    public class DeriveReturnsDetails : Form
    {
        /// <summary>
        /// Root of the record tree. Its controlRecord is set at the end of loading and is read by
        /// button3_Click; saveFile uses it for the audit summary.
        /// </summary>
        RecordBase file;
        private IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button button3;
        private CheckBox reloadcheckBox;
        /// <summary>
        /// Column 1 holds each record's text, and the row order here is the order in which saveFile
        /// writes the records.
        /// </summary>
        DataTable content = new DataTable();
        /// <summary>
        /// Each entry must have a parent batch. Loading reads element 0, so an empty list throws
        /// there.
        /// </summary>
        List<RecordBase> originalEntries = new List<RecordBase>();

        /// <summary>
        /// Both counters start at 1 and grow by one per processed entry or batch, so numbering runs
        /// on across all transactions in this dialog.
        /// </summary>
        int traceSequence = 1;
        int batchSequence = 1;
        List<RecordBase> batches = new List<RecordBase>();

        public DeriveReturnsDetails(List<RecordBase> args)
        {
            InitializeComponent();
            // Keeps a reference to the caller's list, not a copy.
            originalEntries = args;
        }

        /// <summary>
        /// Adds rows in a fixed order: the header, then four records per transaction (5, 6, 7, 8),
        /// then the file control. Two original entries give 1 + 4*2 + 1 = 10 rows.
        /// </summary>
        private void DeriveReturnsDetails_Load(object sender, EventArgs e)
        {
            content.Columns.Add("Record Type");
            content.Columns.Add("Record Contents");

            // The row is made with NewRow but added to content only after its fields are set.
            DataRow row = content.NewRow();
            row[1] = "101                    1107060303A094101                                                      ";
            file = new RecordBase(row);
            file.setFieldText("FileCreationDate", DateTime.Now.ToString("yyMMdd"));
            file.setFieldText("FileCreationTime", DateTime.Now.ToString("HHmm"));
            // The returns go back to the ODFI of the first original entry's batch.
            string destination = originalEntries[0].parent.getFieldText("ODFI");
            // The field is a space, the destination text, then the check digit that
            // Util.CalcCheckDigit computes from that same text.
            file.setFieldText("ImmediateDestination", " " + destination + Util.CalcCheckDigit(destination));
            content.Rows.Add(row);

            

            for (int i = 0; i < originalEntries.Count; i++)
            {
                //Batch Header
                DataRow batchHeaderRow = content.NewRow();
                // Starts from type digit 5 plus filler text one character shorter than the record
                // length, so the fields can then be set by name.
                batchHeaderRow[1] = "5"+Util.get94CharEmptyString(FileConstants.FILE_RECORD_LENGTH - 1);
                RecordBase batch = new RecordBase(batchHeaderRow);
                // originalEntries[i].parent must be the original batch; processBatch reads it directly.
                // It copies that batch's ODFI, so the next line must follow it to make the new
                // ODFI the original entry's RDFI.
                processBatch(originalEntries[i].parent, batch);
                batch.setFieldText("ODFI", originalEntries[i].getFieldText("RDFI"));
                // The batch is linked both ways with the file header so the tree can be walked
                // from either end.
                batch.parent = file;
                file.children.Add(batch);
                content.Rows.Add(batchHeaderRow);

                //Entry
                DataRow entryRow = content.NewRow();
                entryRow[1] = "6" + Util.get94CharEmptyString(FileConstants.FILE_RECORD_LENGTH - 1);
                RecordBase entry = new RecordBase(entryRow);
                // The entry is linked to its batch before processEntry runs, because processEntry
                // builds the trace number from toReturnEntry.parent.
                batch.children.Add(entry);
                entry.parent = batch;
                processEntry(originalEntries[i], entry);
                content.Rows.Add(entryRow);

                //Addenda
                DataRow addendaRow = content.NewRow();
                addendaRow[1] = "799" + Util.get94CharEmptyString(FileConstants.FILE_RECORD_LENGTH - 3);
                RecordBase addenda = new RecordBase(addendaRow);
                entry.children.Add(addenda);
                addenda.parent = entry;
                // The addenda points back to the original entry through its trace number and RDFI.
                addenda.setFieldText("OriginalEntryTraceNumber", originalEntries[i].getFieldText("TraceNumber"));
                addenda.setFieldText("OriginalReceivingDFIIdentification",originalEntries[i].getFieldText("RDFI"));
                content.Rows.Add(addendaRow);

                //Control
                DataRow batchControlRow = content.NewRow();
                batchControlRow[1] = "820000000200061020190000000000000000000001001111111111                         061020190000002";
                RecordBase control = new RecordBase(batchControlRow);
                control.headerRecord = batch;
                // The batch control starts from a fixed template. CompanyID is copied after
                // processBatch so it matches the new batch header.
                control.setFieldText("CompanyID", batch.getFieldText("CompanyID"));
                batch.controlRecord = control;
                content.Rows.Add(batchControlRow);

                //draw the section
                Label titleLabel = new  Label();
                Label spacerLabel = new Label();
                titleLabel.Text = "Transaction " + (i + 1);
                titleLabel.BackColor = System.Drawing.Color.Black;
                titleLabel.ForeColor = Color.White;
                // spacerLabel has no text and goes before the title label, leaving a gap above each
                // transaction section.
                flowLayoutPanel1.Controls.Add(spacerLabel);
                flowLayoutPanel1.Controls.Add(titleLabel);
                // The control gets the original entry and the new batch, entry and addenda
                // records; button3_Click later calls its save().
                flowLayoutPanel1.Controls.Add(new deriveReturnControl(originalEntries[i], batch, entry, addenda));

            }//end for argument

            DataRow fileControlRow = content.NewRow();
            fileControlRow[1] = "9000000000001000000000000000000000000000000000000000000                                       ";
            RecordBase fileControl = new RecordBase(fileControlRow);
            // Linking the file control to the header lets button3_Click reach it through
            // file.controlRecord.
            fileControl.headerRecord = file;
            file.controlRecord = fileControl;
            content.Rows.Add(fileControlRow);
        }

        /// <summary>
        /// Copies the header fields from the original batch and gives each new batch the next
        /// sequence number; the third call sets BatchNumber to LeftpadNumeric(7, 3).
        /// </summary>
        private void processBatch(RecordBase originalBatch, RecordBase newBatch)
        {
            newBatch.setFieldText("RecordTypeCode", originalBatch.getFieldText("RecordTypeCode"));
            newBatch.setFieldText("BatchNumber", Util.LeftpadNumeric(7,batchSequence));
            batchSequence++;
            copy(originalBatch, newBatch, "SECCode");
            copy(originalBatch, newBatch, "ServiceClassCode");
            copy(originalBatch, newBatch, "CompanyName");
            copy(originalBatch, newBatch, "CompanyDiscretionayData");
            copy(originalBatch, newBatch, "CompanyID");
            copy(originalBatch, newBatch, "CompanyEntryDesc");
            copy(originalBatch, newBatch, "CompanyDescDate");
            copy(originalBatch, newBatch, "EffectiveEntryDate");
            copy(originalBatch, newBatch, "OrigStatusCode");
            newBatch.setFieldText("ODFI", originalBatch.getFieldText("ODFI"));
        }

        //take a return entry detail record and create a new one of the correct code
        private void processEntry(RecordBase from, RecordBase toReturnEntry)
        {
            // The return goes to the original originator: the new RDFI and its check digit both
            // come from the original batch's ODFI.
            toReturnEntry.setFieldText("RDFI", from.parent.getFieldText("ODFI"));
            toReturnEntry.setFieldText("CheckDigit", Util.CalcCheckDigit(from.parent.getFieldText("ODFI")).ToString());
            toReturnEntry.setFieldText("TransactionCode", GetReturnNOCTranCode(from.getFieldText("TransactionCode")));
            copy(from, toReturnEntry, "RecordTypeCode");
            copy(from, toReturnEntry, "AccountNumber");
            copy(from, toReturnEntry, "Amount");
            copy(from, toReturnEntry, "IndividualIdentificationNumber");
            copy(from, toReturnEntry, "IdentificationNumber");
            copy(from, toReturnEntry, "IndividualName");
            copy(from, toReturnEntry, "DiscretionaryData");

            // Copies every field in the original record's specification except the three set
            // above, so those three keep their derived values.
            foreach (FieldInfo f in from.RecordSpecification.recordFields)
            {
                if ((f.name != "RDFI") && (f.name != "CheckDigit") && (f.name != "TransactionCode"))
                {
                    copy(from, toReturnEntry, f.name);
                }
            }
            // Set after the loop so it overrides the copied value: the parent batch text from
            // getFieldText(80, 8), then traceSequence left-padded to seven digits; the third entry gets
            // 0000003 as its suffix.
            toReturnEntry.setFieldText("TraceNumber", toReturnEntry.parent.getFieldText(80, 8) + Util.LeftpadNumeric(7, traceSequence));
            // Always 1, because Load gives each return entry exactly one addenda.
            toReturnEntry.setFieldText("AddendaRecordIndicator", "1");
            traceSequence++;
        }

        private void copy(RecordBase from, RecordBase to, string fieldName)
        {
            to.setFieldText(fieldName, from.getFieldText(fieldName));
        }

        /// <summary>
        /// Keeps the first character and replaces the second digit with 1 if it is below 5, else
        /// with 6. For example, "27" becomes "26" and "22" becomes "21". The input needs at least
        /// two characters and a digit in second place; otherwise Substring or byte.Parse throws.
        /// </summary>
        public string GetReturnNOCTranCode(string deriveFromTranCode)
        {
            string depositType = deriveFromTranCode.Substring(0,1);
            byte tranType = byte.Parse(deriveFromTranCode.Substring(1,1));
            if(tranType<5)
            {
                return (deriveFromTranCode.Substring(0,1)+"1");
            }
            else
            {
                return (deriveFromTranCode.Substring(0,1)+"6");
            }
        }

        private void flowLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Every edit control's save() is called even after one fails, because the loop never
        /// breaks. The file is fixed and written only if all of them succeed, and the dialog closes
        /// only when a file was written.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            //get all controls and validate/set
            bool error = false;
            foreach (Control c in flowLayoutPanel1.Controls)
            {
                deriveReturnControl drc = c as deriveReturnControl;
                // The spacer and title labels fail the cast to null and are skipped.
                if ((drc != null) && !drc.save())
                {
                    error = true;
                }
            }

            if (error == false)
            {
                Util.FixPadding(content);
                Util.FixFileControl(file.controlRecord);
                if (saveFile())
                {
                    this.Close();
                }
            }
        }


        private bool saveFile()
        {

            if (content != null)
            {
                bool addNewLine = false, encrypt = false;
                // The user's line-feed choice decides below whether each record is written with
                // WriteLine or Write.
                LineFeedSelection lfs = new LineFeedSelection();
                lfs.ShowDialog(this);
                addNewLine = lfs.AddNewLine;


                // now write the file.
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Title = "Save ACH file as.";
                // If the user cancels, FileName stays empty, saveFile returns false and the dialog
                // stays open.
                saveDialog.ShowDialog(this);

                //Fetch each item from the DataTable and write to file
                if (!string.IsNullOrEmpty(saveDialog.FileName))
                {
                    using (StreamWriter w = File.CreateText(saveDialog.FileName))
                    {
                    foreach (DataRow row in content.Rows)
                    {
                        // create a 94 width row before encrypting.
                        StringBuilder sb = new StringBuilder(row[1].ToString());
                        while (sb.Length < FileConstants.FILE_RECORD_LENGTH)
                            sb.Append(' ');

                        // encrypt
                        if (encrypt)
                        {
                            sb = new StringBuilder(ACHparser.Classes.Membership.Encrypt(sb.ToString(), Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize));
                        }

                        // With line feeds each record ends a line; without them, the records run
                        // together in one stream.
                        if (addNewLine)
                        {
                            w.WriteLine(sb);
                        }
                        else
                        {
                            w.Write(sb);
                        }
                    }

                    
                    if (encrypt)
                    {
                        w.WriteLine("EncryptedFile");
                        
                    }
                    String Enc = (encrypt) ? "ENCRYPTED" : "";
                    // The audit entry is written inside the using block, after all rows, and
                    // includes the file name and a summary of the record tree.
                    ACHparser.Classes.AuditLogMgr.LogEntry(Form1._LoginUser, AuditLogAction.SavedFile, DateTime.Now, "Saved file as: " + Enc + " [" + saveDialog.FileName + "] " + AuditLogMgr.RenderSummary(this.file));
                    }

                    // A failure to record the recent file is ignored, so a file that was written
                    // still counts as saved.
                    try
                    {
                        Util.SaveRecentFile(saveDialog.FileName);
                    }
                    catch (Exception)
                    {

                        //can't save to recent document settings;. must not exist;
                    }
                    
                    // The saved file is re-imported into the main form, and the tree's check boxes
                    // are turned off.
                    if(reloadcheckBox.Checked)
                    {
                        Form1.MainForm.ImportAchFile(saveDialog.FileName);
                        Form1.MainForm.ACHTreeView.CheckBoxes = false;
                    }
                    return true;
                }
            }

           return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel flows top-down with no wrapping and scrolls itself, so the transaction
        /// sections stack vertically in one column.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.button3 = new Button();
            this.reloadcheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(12, 39);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(802, 545);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.Paint += new PaintEventHandler(this.flowLayoutPanel1_Paint);
            // 
            // button3
            // 
            this.button3.Location = new Point(674, 595);
            this.button3.Name = "button3";
            this.button3.Size = new Size(140, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Save as new file";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // reloadcheckBox
            // 
            this.reloadcheckBox.AutoSize = true;
            this.reloadcheckBox.Location = new Point(491, 601);
            this.reloadcheckBox.Name = "reloadcheckBox";
            this.reloadcheckBox.Size = new Size(118, 17);
            this.reloadcheckBox.TabIndex = 4;
            this.reloadcheckBox.Text = "Reload after saving";
            this.reloadcheckBox.UseVisualStyleBackColor = true;
            // 
            // DeriveReturnsDetails
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonFace;
            this.ClientSize = new Size(826, 630);
            this.Controls.Add(this.reloadcheckBox);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DeriveReturnsDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "DeriveReturnsDetails";
            this.TopMost = true;
            this.Load += new EventHandler(this.DeriveReturnsDetails_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
