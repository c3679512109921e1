/*
 * Collects a sender, recipient, subject and message, checks both addresses with a regular
 * expression, and writes every record of the linked table to achfile.txt. Each record is padded to
 * record length and optionally encrypted. It then opens the default mail client through a mailto
 * URI so the user can attach that file. Load restores the encrypt choice and sender address from
 * application settings, and FormClosing writes them back while Save Settings is checked. Both
 * stream builders read root, so the form needs a non-null record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ACHparser.Classes;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using ACHparser.Properties;
using System.Text.RegularExpressions;

namespace ACHparser.Dialogs
{
    public class EmailForm : Form
    {
        private IContainer components;
        private CheckBox EncryptCheckBox;
        private CheckBox SaveSettingsCheckBox;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel4;
        private ToolStripLabel connectionStatusLabel;
        private Button uploadButton;
        private Label label2;
        private ProgressBar progressBar1;
        private Label progresslabel;
        private TextBox fromEmailtextBox;
        private TextBox ToEmailtextBox;
        private TextBox subjectTextBox;
        private TextBox MsgTextBox;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private ErrorProvider errorProvider1;

        private RecordBase root;//RecordBase to which the form is linked.
        private bool connectionOpened;
        private MemoryStream fileStream = new MemoryStream();

        public EmailForm(RecordBase file)
        {
            // root must not be null; both stream builders read root.recordRow.Table.
            this.root = file;
            InitializeComponent();
        }

        /// <summary>
        /// components holds the ErrorProvider created with it in InitializeComponent, so disposing
        /// the container also releases the provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires uploadButton to uploadButton_Click and hooks Load and FormClosing. The progress
        /// bar and its label start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.EncryptCheckBox = new CheckBox();
            this.SaveSettingsCheckBox = new CheckBox();
            this.toolStrip2 = new ToolStrip();
            this.toolStripLabel4 = new ToolStripLabel();
            this.connectionStatusLabel = new ToolStripLabel();
            this.uploadButton = new Button();
            this.label2 = new Label();
            this.progressBar1 = new ProgressBar();
            this.progresslabel = new Label();
            this.fromEmailtextBox = new TextBox();
            this.ToEmailtextBox = new TextBox();
            this.subjectTextBox = new TextBox();
            this.MsgTextBox = new TextBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.toolStrip2.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // EncryptCheckBox
            // 
            this.EncryptCheckBox.AutoSize = true;
            this.EncryptCheckBox.BackColor = SystemColors.GradientActiveCaption;
            this.EncryptCheckBox.Location = new Point(584, 280);
            this.EncryptCheckBox.Name = "EncryptCheckBox";
            this.EncryptCheckBox.Size = new Size(99, 17);
            this.EncryptCheckBox.TabIndex = 1;
            this.EncryptCheckBox.Text = "Encrypt the File";
            this.EncryptCheckBox.UseVisualStyleBackColor = false;
            // 
            // SaveSettingsCheckBox
            // 
            this.SaveSettingsCheckBox.AutoSize = true;
            this.SaveSettingsCheckBox.BackColor = SystemColors.GradientActiveCaption;
            this.SaveSettingsCheckBox.Location = new Point(689, 280);
            this.SaveSettingsCheckBox.Name = "SaveSettingsCheckBox";
            this.SaveSettingsCheckBox.Size = new Size(92, 17);
            this.SaveSettingsCheckBox.TabIndex = 2;
            this.SaveSettingsCheckBox.Text = "Save Settings";
            this.SaveSettingsCheckBox.UseVisualStyleBackColor = false;
            this.SaveSettingsCheckBox.CheckedChanged += new EventHandler(this.SaveSettingsCheckBox_CheckedChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = SystemColors.ControlLight;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel4,
                this.connectionStatusLabel});
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new Size(793, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new Size(104, 22);
            this.toolStripLabel4.Text = "Connection Status";
            // 
            // connectionStatusLabel
            // 
            this.connectionStatusLabel.ForeColor = SystemColors.Highlight;
            this.connectionStatusLabel.Name = "connectionStatusLabel";
            this.connectionStatusLabel.Size = new Size(79, 22);
            this.connectionStatusLabel.Text = "Disconnected";
            // 
            // uploadButton
            // 
            this.uploadButton.Location = new Point(503, 274);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new Size(75, 23);
            this.uploadButton.TabIndex = 7;
            this.uploadButton.Text = "Next >>";
            this.uploadButton.UseVisualStyleBackColor = true;
            this.uploadButton.Click += new EventHandler(this.uploadButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new Size(248, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "This form enables you to Email the file to a recipient";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(3, 435);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(65, 15);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 9;
            this.progressBar1.Visible = false;
            // 
            // progresslabel
            // 
            this.progresslabel.AutoSize = true;
            this.progresslabel.Location = new Point(75, 435);
            this.progresslabel.Name = "progresslabel";
            this.progresslabel.Size = new Size(19, 13);
            this.progresslabel.TabIndex = 10;
            this.progresslabel.Text = "....";
            this.progresslabel.Visible = false;
            // 
            // fromEmailtextBox
            // 
            this.fromEmailtextBox.Location = new Point(183, 69);
            this.fromEmailtextBox.Name = "fromEmailtextBox";
            this.fromEmailtextBox.Size = new Size(312, 20);
            this.fromEmailtextBox.TabIndex = 11;
            // 
            // ToEmailtextBox
            // 
            this.ToEmailtextBox.Location = new Point(183, 95);
            this.ToEmailtextBox.Name = "ToEmailtextBox";
            this.ToEmailtextBox.Size = new Size(312, 20);
            this.ToEmailtextBox.TabIndex = 12;
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Location = new Point(183, 121);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new Size(490, 20);
            this.subjectTextBox.TabIndex = 13;
            // 
            // MsgTextBox
            // 
            this.MsgTextBox.Location = new Point(183, 163);
            this.MsgTextBox.Multiline = true;
            this.MsgTextBox.Name = "MsgTextBox";
            this.MsgTextBox.Size = new Size(529, 88);
            this.MsgTextBox.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(113, 69);
            this.label1.Name = "label1";
            this.label1.Size = new Size(61, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "From Email:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(113, 98);
            this.label3.Name = "label3";
            this.label3.Size = new Size(51, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "To Email:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(113, 124);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Subject:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(113, 163);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Message:";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // EmailForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(793, 356);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.MsgTextBox);
            this.Controls.Add(this.subjectTextBox);
            this.Controls.Add(this.ToEmailtextBox);
            this.Controls.Add(this.fromEmailtextBox);
            this.Controls.Add(this.progresslabel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uploadButton);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.SaveSettingsCheckBox);
            this.Controls.Add(this.EncryptCheckBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Email Upload";
            this.Load += new EventHandler(this.EmailForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.EmailForm_FormClosing);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public bool isEmail(string inputEmail)
        {
            if (string.IsNullOrEmpty(inputEmail))
            return false;

            // Local part: letters, digits, underscore, hyphen and dot. Domain: either a bracket
            // followed by three dotted groups of 1-3 digits, or dotted labels; then a final part
            // of 2-4 letters or 1-3 digits and an optional closing bracket. A five-letter final
            // label fails.
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                  @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            // The pattern is anchored with ^ and $, so the whole string must match and a leading
            // or trailing space fails; callers pass trimmed text for that reason.
            if (new Regex(strRegex).IsMatch(inputEmail))
                return true;
            else
                return false;
        }

        private void SaveSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void EmailForm_Load(object sender, EventArgs e)
        {
            // Saved values are restored only when an earlier close stored SaveSetting as true.
            if (Properties.Settings.Default.SaveSetting == true)
            {
                // EnableSSL holds the Encrypt the File choice that FormClosing stored, not a
                // connection setting.
                EncryptCheckBox.Checked = Properties.Settings.Default.EnableSSL;
                fromEmailtextBox.Text = Properties.Settings.Default.FromEmail;

                // Ticking the box here keeps saving active, since FormClosing writes settings only
                // while it is checked.
                SaveSettingsCheckBox.Checked = true;
               
            }
        }
 
        private void connectStripButton_Click(object sender, EventArgs e)
        {
            this.OpenConnection();
        }

       /// <summary>
        /// Dumps the file to a byteStream and returns the Memory Stream.
       /// </summary>
       /// <param name="encrypt">boolean, Encrypt or not.</param>
       /// <returns></returns>
        public MemoryStream getMemoryStream(bool encrypt)
        {
            // i is reset for each record and walks that record's bytes one at a time into stream.
            int i = 0;

            UnicodeEncoding uniEncoding = new UnicodeEncoding();
            MemoryStream stream = new MemoryStream();
            // Walks every row of the table that holds root's row, so the whole file is written,
            // not only the records under root.
            foreach (DataRow row in  root.recordRow.Table.Rows)
            {
                // create a 94 width row.
                StringBuilder sb = new StringBuilder(row[1].ToString());
                // Rows longer than FILE_RECORD_LENGTH are written whole, not cut to length.
                while (sb.Length < FileConstants.FILE_RECORD_LENGTH)
                    sb.Append(' ');
                string toWrite = sb.ToString();

                // encrypt
                if (encrypt)
                {
                    // Encryption runs once per padded record, so the stream holds one ciphertext
                    // per record rather than a single ciphertext for the file.
                    toWrite = ACHparser.Classes.Membership.Encrypt(toWrite, Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize);
                }

                // write the content of the Byte array; returned from GetBytes();
                byte[] allBytes = uniEncoding.GetBytes(toWrite);
                i = 0;

                // UnicodeEncoding is UTF-16 little-endian and GetBytes adds no byte order mark, so
                // a 94-character record becomes 188 bytes; records follow each other with no line
                // break.
                while (i < allBytes.Length)
                {
                    stream.WriteByte(allBytes[i++]);
                }



            }

            // The stream is returned positioned at its end; a reader must set Position to 0 first.
            return stream;
        }

        /// <summary>
        /// Builds the same UTF-16 record bytes as getMemoryStream and adds the marker when
        /// encrypting. It then saves the text to disk and returns the saved file's absolute path.
        /// </summary>
        public string getTempAttachmentPath(bool encrypt)
        {
            int i = 0;
            UnicodeEncoding uniEncoding = new UnicodeEncoding();
            MemoryStream stream = new MemoryStream();
            foreach (DataRow row in root.recordRow.Table.Rows)
            {
                // create a 94 width row.
                StringBuilder sb = new StringBuilder(row[1].ToString());
                while (sb.Length < FileConstants.FILE_RECORD_LENGTH)
                    sb.Append(' ');
                string toWrite = sb.ToString();

                // encrypt
                if (encrypt)
                {
                    toWrite = ACHparser.Classes.Membership.Encrypt(toWrite, Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize);
                }

                // write the content of the Byte array; returned from GetBytes();
                byte[] allBytes = uniEncoding.GetBytes(toWrite);
                i = 0;

                while (i < allBytes.Length)
                {
                    stream.WriteByte(allBytes[i++]);
                }

            }
            // The marker the program looks for at the end of an encrypted file.
            if (encrypt)
            {
                // The marker is encoded with the same UnicodeEncoding as the records, so it
                // decodes back as plain text at the end of the file.
                byte[] marker = uniEncoding.GetBytes("EncryptedFile");
                stream.Write(marker, 0, marker.Length);
            }
            //Write it
            using (StreamWriter sw = new StreamWriter(stream))
            {
                //write stream back to file
                stream.Position = 0;
                // Decoding with the same UnicodeEncoding restores the text; WriteAllText then
                // stores it as UTF-8 in achfile.txt under the current working directory, replacing
                // any earlier copy. Disposing the writer also closes stream.
                File.WriteAllText("achfile.txt", new StreamReader(stream, uniEncoding).ReadToEnd());
                // FileInfo resolves the relative name against the current working directory,
                // giving the full path that is shown to the user and logged.
                FileInfo fi = new FileInfo("achfile.txt");
                return fi.FullName;
            }
            
        }

       
        /// <summary>
        /// Clears earlier error marks, then checks the recipient first and the sender second.
        /// Either failure shows a message, flags that box and returns before any file is written.
        /// </summary>
        private void uploadButton_Click(object sender, EventArgs e)
        {
            errorProvider1.Clear();
            //Validate e-mail address
            if (string.IsNullOrEmpty(ToEmailtextBox.Text.Trim()) || !isEmail(ToEmailtextBox.Text.Trim()))
            {
                MessageBox.Show("Please enter a valid E-mail address");
                errorProvider1.SetError(ToEmailtextBox, "Please enter a valid E-mail address");
				return;
			}

            //Validate From Email
            if (string.IsNullOrEmpty(fromEmailtextBox.Text.Trim()) || !isEmail(fromEmailtextBox.Text.Trim()))
            {
                MessageBox.Show("Please enter a valid E-mail address");
                errorProvider1.SetError(fromEmailtextBox, "Please enter a valid E-mail address");
				return;
			}

                // The try covers writing the file, opening the mail client and the audit entry, so
                // a failure in any of them ends in the catch.
                try {
                // The file is written before the mail client opens, so the path named in the final
                // message already exists.
                string attachment = getTempAttachmentPath(EncryptCheckBox.Checked);
                {
                    // Only subject and body are percent-escaped; the recipient goes in as typed,
                    // relying on isEmail having limited it to letters, digits and the characters
                    // the pattern allows.
                    string mailTo = "mailto:" + ToEmailtextBox.Text.Trim() + "?subject=" + Uri.EscapeDataString(subjectTextBox.Text) + "&body=" + Uri.EscapeDataString(MsgTextBox.Text.Trim());
                    // The mailto URI goes to the shell, which opens the default mail client; it
                    // returns once the client is launched. A mailto link cannot carry the file, so the
                    // copy saved above is named for the user to attach.
                    Util.ShellOpen(mailTo);
                }
                // The progress bar and label are hidden on both the success and the failure path.
                progressBar1.Visible = false;
                progresslabel.Visible = false;
                // The audit entry is written only when the client was launched; any exception
                // skips it and lands in the catch below.
                ACHparser.Classes.AuditLogMgr.LogEntry(Form1._LoginUser, AuditLogAction.EmailedFile, DateTime.Now, "E-mail opened to attach " + (EncryptCheckBox.Checked ? "ENCRYPTED " : "") + "[" + attachment + "] : Recepient -" + ToEmailtextBox.Text + " File Details -" + AuditLogMgr.RenderSummary(this.root));
                MessageBox.Show("Your mail program was opened: attach the file " + attachment + " to the message there and send it.");
            }
            catch (Exception ex)
            {
                progressBar1.Visible = false;
                progresslabel.Visible = false;
                // The box text is the exception message, and the caption adds the inner
                // exception's message when there is one, otherwise the same message again.
                MessageBox.Show(ex.Message,"Send Error - "+(ex.InnerException != null ? ex.InnerException.Message : ex.Message));
                
            }
            }

         
        

        public bool OpenConnection()
        {
            return false;
        }
    
        /// <summary>
        /// Only the encrypt choice, the sender address and the save flag are stored; the recipient,
        /// subject and message are not kept between runs.
        /// </summary>
        private void EmailForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (SaveSettingsCheckBox.Checked)
            {
                // The encrypt choice is stored under EnableSSL, matching the setting that Load
                // reads back into EncryptCheckBox.
                ACHparser.Properties.Settings.Default.EnableSSL = EncryptCheckBox.Checked;
                ACHparser.Properties.Settings.Default.FromEmail = fromEmailtextBox.Text;
                ACHparser.Properties.Settings.Default.SaveSetting = SaveSettingsCheckBox.Checked;

                // Save the setting
                Properties.Settings.Default.Save();
            }
            else
            {
                // The cleared flag is not saved here, so it lasts only for this run unless
                // something else calls Save.
                ACHparser.Properties.Settings.Default.SaveSetting = false;
            }
        }
}
}
