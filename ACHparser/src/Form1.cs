/*
 * Loads an ACH file into a grid and a tree and validates it. Opening from the menu or through
 * ImportAchFile reads the text, strips line breaks, and decrypts a file that ends in the
 * EncryptedFile marker. It then checks that the length is a whole number of records and hands the
 * text to backgroundWorker1. That worker splits the records, fills a two-column table and writes
 * the record types as an XML element sequence for SchemaMgr; it builds the record tree only when
 * that check finds no errors. The completed handler binds the table, errors and tree on the UI
 * thread, and the Validate button reruns the check and tree build on the current table through
 * validatorBackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xheo.Licensing;
using ACHparser.Classes;
using ACHparser.Dialogs;

namespace ACHparser
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// MainForm is set before InitializeComponent, so it already refers to this form while the
        /// designer code runs. The license is validated during construction, and the load worker's
        /// handlers are attached once here, so every later load reuses the same handlers.
        /// </summary>
        public Form1()
        {
            MainForm = this;

            InitializeComponent();
            _license = LicenseManager.Validate(typeof(Form1), this);
            initializeLoadAchFileBackgroundWorker();
        }


        void Form1_testeven()
        {
            MessageBox.Show("eventraised");
        }


        /// <summary>
        /// Exposes the record grid to other classes; after a load it shows the table built by
        /// backgroundWorker1_DoWork.
        /// </summary>
        public System.Windows.Forms.DataGridView FileContentGrid { get { return dataGridView1; } }

        /// <summary>
        /// Only a user whose isActive is true is stored; any other value leaves the previous user
        /// in place. An admin user makes the audit-log and manage-users menu items visible, and any
        /// other active user hides them.
        /// </summary>
        public user LoginUser { get { return _LoginUser; } set { if (value.isActive.HasValue && value.isActive.Value) { _LoginUser = value; if (_LoginUser.isAdmin.HasValue && _LoginUser.isAdmin.Value) { viewAuditLogToolStripMenuItem.Visible = true; manageUsersToolStripMenuItem.Visible = true; } else { viewAuditLogToolStripMenuItem.Visible = false; manageUsersToolStripMenuItem.Visible = false; } } } }
        /// <summary>
        /// Any open search filter dialog is closed and its reference cleared before the view is
        /// reset, so the next one is created fresh.
        /// </summary>
        private void openACHFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (searchFilterDialog != null)
            {
                searchFilterDialog.Close();
                searchFilterDialog = null;
            }
            OpenFileDialog openFileDlg = new OpenFileDialog();
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The grid, error list and tree are emptied, and Valid is cleared, before the file
                // is read. A file rejected below therefore leaves an empty view rather than the
                // previous file's contents.
                dataGridView1.DataSource = null;
                this.errorsDataGridView.DataSource = null;
                achTreeView.Nodes.Clear();
                this.ACHGridDataSource = null;
                Valid = false;
                root = new ACHParserTreeNode("File", 0, 0);
                this.progressBar1.Value = 0;
                string path = openFileDlg.FileName;
                if (!File.Exists(path))
                {
                    MessageBox.Show(this, "File does not exist.", "Error");
                    return;
                }
                // Only the bracketed path of the previous file is removed from the title. For
                // example, "Title [a.ach]" becomes "Title [b.ach]", and any other text in the
                // title stays.
                this.Text = this.Text.Replace(" [" + currentFile + "]", "") + " [" + path + "]";
                currentFile = path;

                // The third argument turns on byte-order-mark detection, with Encoding.Default
                // used when there is none. Closing the reader also closes the FileStream under it.
                StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open), System.Text.Encoding.Default, true);
                string achFile = reader.ReadToEnd();
                reader.Close();

                // Remove line break characters
                if (achFile.IndexOf("\n") >= 0)
                {
                    // Carriage returns are stripped only when a line feed is present. Records
                    // separated by LF or CR+LF become one continuous string whose length must be a
                    // multiple of the record length.
                    achFile = achFile.Replace("\n", "");
                    achFile = achFile.Replace("\r", "");
                }

                // Decrypt the string
                
                if (achFile.EndsWith("EncryptedFile"))
                {
                    // Remove the EncryptedFile text
                    achFile = achFile.Substring(0, achFile.Length - 12);

                    // Chunks of the text are decrypted one at a time with the Membership key
                    // settings, and their plaintexts are appended in order to form the file text.
                    var Plaintext = new StringBuilder();

                    // Decrypt 128 bytes at a time
                    for (int i = 0, j = achFile.Length - 1; i < j; i += 128)
                    {
                        int blockSize = 128;
                        if (i + blockSize > j)
                        {
                            blockSize = j - i;
                        }

                        Plaintext.Append(Membership.Decrypt(achFile.Substring(i, blockSize), Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize));
                    }
                    achFile = Plaintext.ToString();
                }

                // An ACH file is a flat file with fixed length (94 byte) lines
                if (achFile.Length % FileConstants.FILE_RECORD_LENGTH != 0)
                {
                    // Reached when, for example, 941 characters remain: 941 % 94 = 5. With 940
                    // characters the check passes and the file gives ten records.
                    MessageBox.Show(this, "File length is not a multiple of 94.", "Error");
                    return;
                }

                // A failure to save the path to the recent-files list is ignored, so the load
                // still goes ahead.
                try
                {
                    // Add file to recent files lists
                    Util.SaveRecentFile(path);
                }
                catch (Exception) { }
                

                // The menu is cleared and refilled, so the path just saved appears without leaving
                // the older items duplicated. The entries are shown in the reverse of the order
                // GetRecentFiles returns them.
                recentFilesToolStripMenuItem.DropDownItems.Clear();
                        List<String> recentFilesList = Util.GetRecentFiles();
                        recentFilesList.Reverse();
                        foreach (var recentFile in recentFilesList)
                        {
                            recentFilesToolStripMenuItem.DropDownItems.Add(recentFile);
                        }


                // The menu is disabled right after the worker starts so the user cannot start a
                // second load. RunWorkerAsync would throw InvalidOperationException on a worker
                // that is still busy.
                this.backgroundWorker1.RunWorkerAsync(achFile);
                menuStrip1.Enabled = false;
                validatingMsgPanel.Visible = true;
                this.progressBar1.Visible = true;

                this.toolStripStatusLabel1.Text = "Loading and Validating (" + System.IO.Path.GetFileName(path) + ")......";
                // filePath is read by the completed handler for its audit-log entry.
                this.filePath = path;
            }
        }

        //Import Ach File
        public void ImportAchFile(string path)
        {
            // Performs the same steps as the Open menu item, but for a path the caller supplies,
            // with no file dialog. The waiting panel reads "Importing..." instead of keeping its
            // previous text.
            if (searchFilterDialog != null)
            {
                searchFilterDialog.Close();
                searchFilterDialog = null;
            }
            dataGridView1.DataSource = null;
            this.errorsDataGridView.DataSource = null;
            achTreeView.Nodes.Clear();
            this.ACHGridDataSource = null;
            Valid = false;
            root = new ACHParserTreeNode("File", 0, 0);
            this.progressBar1.Value = 0;

            if (!File.Exists(path))
            {
                MessageBox.Show(this, "File does not exist.", "Error");
                return;
            }
            this.Text = this.Text.Replace(" [" + currentFile + "]", "") + " [" + path + "]";
            currentFile = path;

            StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open), System.Text.Encoding.Default, true);
            string achFile = reader.ReadToEnd();
            reader.Close();

            // Remove line break characters
            if (achFile.IndexOf("\n") >= 0)
            {
                achFile = achFile.Replace("\n", "");
                achFile = achFile.Replace("\r", "");
            }

            // Decrypt the string

            if (achFile.EndsWith("EncryptedFile"))
            {
                // Remove the EncryptedFile text
                achFile = achFile.Substring(0, achFile.Length - 12);

                var Plaintext = new StringBuilder();

                // Decrypt 128 bytes at a time
                for (int i = 0, j = achFile.Length - 1; i < j; i += 128)
                {
                    int blockSize = 128;
                    if (i + blockSize > j)
                    {
                        blockSize = j - i;
                    }

                    Plaintext.Append(Membership.Decrypt(achFile.Substring(i, blockSize), Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize));
                }
                achFile = Plaintext.ToString();
            }

            // An ACH file is a flat file with fixed length (94 byte) lines
            if (achFile.Length % FileConstants.FILE_RECORD_LENGTH != 0)
            {
                MessageBox.Show(this, "File length is not a multiple of 94.", "Error");
                return;
            }

            try
            {
                // Add file to recent files lists
                Util.SaveRecentFile(path);
            }
            catch (Exception) { }


            recentFilesToolStripMenuItem.DropDownItems.Clear();
            List<String> recentFilesList = Util.GetRecentFiles();
            recentFilesList.Reverse();
            foreach (var recentFile in recentFilesList)
            {
                recentFilesToolStripMenuItem.DropDownItems.Add(recentFile);
            }


            this.backgroundWorker1.RunWorkerAsync(achFile);
            menuStrip1.Enabled = false;
            validatingMsgPanel.Visible = true;
            // label2 keeps this text after the import ends; validateToolStripButton_Click sets its
            // own text when it reuses the panel.
            label2.Text = "Importing...";
            this.progressBar1.Visible = true;

            this.toolStripStatusLabel1.Text = "Loading and Validating (" + System.IO.Path.GetFileName(path) + ")......";
            this.filePath = path;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. Progress goes out through
        /// ReportProgress, and the table, error list and tree go back as e.Result.
        /// AchRecordsInCurrentFile is also written from this thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string achFile = e.Argument.ToString();
            long count = 0;
            // For 940 characters, totalcount is 10 and lastIndex is 939. The loop runs with i = 0,
            // 94, ..., 846 and stops at 940, which gives one pass per record.
            long totalcount = (achFile.Length / FileConstants.FILE_RECORD_LENGTH);
            AchRecordsInCurrentFile = new string[totalcount];
            long lastIndex = achFile.Length - 1;
            int i = 0;
            
            MemoryStream mems = new MemoryStream();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.ConformanceLevel = ConformanceLevel.Auto;

            // Each record becomes one empty element named after its record type. The stream
            // therefore holds the order and kinds of records, not their field contents, and that
            // is what SchemaMgr.validate receives.
            XmlWriter xmlWriter = XmlWriter.Create(mems, settings);

            DataTable dttable = new DataTable();
            dttable.Columns.Add("Record Type");
            dttable.Columns.Add("Record Contents");

            int ProgCount = 1;

            xmlWriter.WriteStartElement("File");
            while (i < lastIndex)
            {

                AchRecordsInCurrentFile[count] = achFile.Substring(i, FileConstants.FILE_RECORD_LENGTH);

                // A record that starts with this run of nines is labelled Padding without any
                // record-type lookup.
                if (AchRecordsInCurrentFile[count].StartsWith("99999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999"))
                {

                    xmlWriter.WriteStartElement("Padding");
                    xmlWriter.WriteEndElement();
                    DataRow pdrow = dttable.NewRow();
                    pdrow[0] = "Padding";
                    pdrow[1] = AchRecordsInCurrentFile[count];
                    dttable.Rows.Add(pdrow);
                }
                else
                {
                    // The record's first character selects the element name. The same name goes
                    // into the table's first column, which the validator worker later reuses as
                    // the element name.
                    string recordType = AchRecordsInCurrentFile[count][0].ToString();
                    try
                    {
                        xmlWriter.WriteStartElement(SchemaMgr.getXMLTranslationTag(recordType));
                        xmlWriter.WriteEndElement();
                        DataRow row = dttable.NewRow();
                        row[0] = SchemaMgr.getXMLTranslationTag(recordType);
                        row[1] = AchRecordsInCurrentFile[count];
                        dttable.Rows.Add(row);
                    }
                    catch (RecordTypeNotVaildException)
                    {
                        // An unknown type character still produces a row and an element, both
                        // named InvalidRecordIdentifier, so the record keeps its place in the
                        // table and in the element sequence.
                        xmlWriter.WriteStartElement("InvalidRecordIdentifier");
                        xmlWriter.WriteEndElement();
                        DataRow row = dttable.NewRow();
                        row[0] = "InvalidRecordIdentifier";
                        row[1] = AchRecordsInCurrentFile[count];
                        dttable.Rows.Add(row);
                    }
                    catch (Exception)
                    {
                        // This runs on the worker thread: the error ends the load, and the
                        // completed handler shows it instead of a table missing this record.
                        throw;
                    }
                }
                i = i + FileConstants.FILE_RECORD_LENGTH;
                count++;

                // With 250 records, totalcount / 10 is 25, so progress 10 is reported at record
                // 25, 20 at record 50, and so on up to 100 at record 250. With fewer than ten
                // records the threshold is 0, so each record reports the next step: three records
                // end at 30.
                if (count >= ((totalcount / 10) * ProgCount))
                {
                    if (ProgCount < 11)
                    {
                        worker.ReportProgress(10 * ProgCount);
                        ProgCount++;
                    }
                }
            }
            
            // Closing the root element and flushing places the complete sequence in the memory
            // stream before it is validated.
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();

            object[] result = new object[3];
            List<ValidationErrorInfo> errors = SchemaMgr.validate(mems);
            ACHParserTreeNode myroot = null;
            

            // The tree is built only when the schema check finds no errors. buildACHObjectModel
            // receives the same list for its record validation, so result[1] carries whatever both
            // steps leave in it.
            if (errors.Count == 0)
            {
                myroot = buildACHObjectModel(dttable, worker, errors);
                
            }

            // backgroundWorker1_RunWorkerCompleted unpacks this layout by index: the table, then
            // the errors, then the root or null.
            result[0] = dttable;
            result[1] = errors;
            result[2] = myroot;
            e.Result = result;
        }



        /// <summary>
        /// Runs on the UI thread. The panel and menu are restored before any other step, so the
        /// form recovers even when the work failed. e.Error is checked before e.Result because
        /// reading Result throws when the work raised an exception.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.validatingMsgPanel.Visible = false;
            this.menuStrip1.Enabled = true;
            
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }
            object[] result = (object[])e.Result;
            DataTable dt = result[0] as DataTable;
            // The table is bound to the grid and also kept as ACHGridDataSource, which validation
            // and DeleteAddenda later work on.
            this.dataGridView1.DataSource = dt;
            SetDataGridRowNumbers();
            this.ACHGridDataSource = dt;
            this.dataGridView1.Columns[2].Width = 800;
            ShowErrors(result[1] as List<ValidationErrorInfo>);
            this.progressBar1.Visible = false;
            this.toolStripStatusLabel1.Text = "";

            // Sorting is turned off so the grid's row order stays the file's line order.
            // errorsDataGridView_CellMouseClick relies on that order when it maps a line number to
            // a row index.
            for (int x = 0; x < dataGridView1.Columns.Count; x++)
            {
                dataGridView1.Columns[x].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // bind to tree view
            this.root = result[2] as ACHParserTreeNode;
            // A null root means the schema check found errors. The grid and error list still show,
            // but the tree stays empty and Valid stays false.
            if (this.root != null)
            {
                achTreeView.Nodes.Clear();
                achTreeView.Nodes.Add(root);
                achTreeView.Nodes[0].Expand();
                Valid = true;
                this.validateToolStripButton.Enabled = true;
                // The handlers are detached first, so each is attached once however many files load.
                root.TreeView.MouseMove -= new MouseEventHandler(TreeView_MouseMove);
                root.TreeView.LostFocus -= new EventHandler(TreeView_Leave);
                root.TreeView.MouseLeave -= new EventHandler(TreeView_MouseLeave);
                root.TreeView.MouseMove += new MouseEventHandler(TreeView_MouseMove);
                root.TreeView.LostFocus += new EventHandler(TreeView_Leave);
                root.TreeView.MouseLeave += new EventHandler(TreeView_MouseLeave);
                // The import is written to the audit log only when a tree was built, with a
                // summary taken from the file header record.
                AuditLogMgr.LogEntry(LoginUser, AuditLogAction.ImportedFile, DateTime.Now, "Imported File: [" + filePath + "]" + AuditLogMgr.RenderSummary(this.root.ACHRecord));
            }
            else
            {
                Valid = false;
                achTreeView.Nodes.Clear();
            }

        }

        /// <summary>
        /// Fills the error list: line number, message and the hidden ValidationErrorInfo.
        /// </summary>
        private void ShowErrors(List<ValidationErrorInfo> errors)
        {
            // A new table is built on every call, so the list shows only this run's errors. An
            // empty list gives an empty table that still has the three columns.
            DataTable errorsDataTable = new DataTable();
            errorsDataTable.Columns.Add("Line Number");
            errorsDataTable.Columns.Add("Error Message");
            errorsDataTable.Columns.Add("Error Info", typeof(ValidationErrorInfo));

            foreach (ValidationErrorInfo error in errors)
            {
                DataRow row = errorsDataTable.NewRow();
                row[0] = error.LineNumber.ToString();
                row[1] = error.Message;
                row[2] = error;
                errorsDataTable.Rows.Add(row);
            }
            this.errorsDataGridView.DataSource = errorsDataTable;
            this.errorsDataGridView.Columns[0].DefaultCellStyle.BackColor = Color.Red;
            this.errorsDataGridView.Refresh();
            // Column 2 carries the ValidationErrorInfo object itself. It is hidden after binding
            // because setting DataSource creates the grid columns from the table.
            this.errorsDataGridView.Columns[2].Visible = false;
            this.errorsDataGridView.Columns[1].Width = 600;
        }

        /// <summary>
        /// Clears the highlight on the root and on three levels below it (batches, entries and
        /// addenda) and hides the summary panel. Returns early when no tree exists.
        /// </summary>
        private void TreeView_MouseLeave(object sender, EventArgs e)
        {
            if (this.root == null)
            {
                return;
            }
            this.root.BackColor = Color.Empty;
            foreach (ACHParserTreeNode node in this.root.Nodes)
            {
                node.BackColor = Color.Empty;
                foreach (ACHParserTreeNode bNode in node.Nodes)
                {
                    bNode.BackColor = Color.Empty;
                    foreach (ACHParserTreeNode eNode in bNode.Nodes)
                    {
                        eNode.BackColor = Color.Empty;
                    }
                }
            }
            panel1.Visible = false;

        }

        private void TreeView_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Highlights the tree node under the mouse in LightSteelBlue, and over empty space it
        /// clears every highlight and hides the summary panel.
        /// </summary>
        private void TreeView_MouseMove(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            ACHParserTreeNode node = achTreeView.GetNodeAt(pt) as ACHParserTreeNode;
            if (node != null)
            {
                // The summary popup shows the hovered record only for a trial license or when the
                // license's AutoLevel value equals this literal. The highlight works for every
                // license.
                ExtendedLicense l = (ExtendedLicense)Program._license;
                string autoLevel = ((System.Collections.Specialized.NameValueCollection)l.Values)["AutoLevel"];
                if (autoLevel == "GGGXXX" || l.IsTrial)
                {
                    this.panel1.BringToFront();
                    panel1.Record = node.ACHRecord;
                    this.panel1.Visible = true;
                }

                // Lastnode limits the repaint and the clearing to the first move over a node;
                // further moves over the same node skip them.
                if (node != this.Lastnode)
                {
                    this.panel1.Invalidate();
                    this.panel1.Refresh();
                    this.Lastnode = node;
                    this.root.BackColor = Color.Empty;
                    foreach (ACHParserTreeNode treeNode in this.root.Nodes)
                    {
                        treeNode.BackColor = Color.Empty;
                        foreach (ACHParserTreeNode bNode in treeNode.Nodes)
                        {
                            bNode.BackColor = Color.Empty;
                            foreach (ACHParserTreeNode eNode in bNode.Nodes)
                            {
                                eNode.BackColor = Color.Empty;
                            }
                        }
                    }

                    node.BackColor = Color.LightSteelBlue;
                }
            }
            else // not on a node nothing to highlight
            {
                // root can be null here, so this guard stops the clearing loop from reading it.
                if (this.root == null)
                {
                    return;
                }
                this.root.BackColor = Color.Empty;
                foreach (ACHParserTreeNode treeNode in this.root.Nodes)
                {
                    treeNode.BackColor = Color.Empty;
                    foreach (ACHParserTreeNode bNode in treeNode.Nodes)
                    {
                        bNode.BackColor = Color.Empty;
                        foreach (ACHParserTreeNode eNode in bNode.Nodes)
                        {
                            eNode.BackColor = Color.Empty;
                        }
                    }
                }
                panel1.Visible = false;
            }
        }

        /// <summary>
        /// Receives the step values 10, 20, ... up to 100 from whichever worker is running and
        /// shows them on the shared progress bar.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar1.Value = e.ProgressPercentage;
            this.progressBar1.Update();
        }

        /// <summary>
        /// Called once from the constructor, so each handler is attached a single time for the life
        /// of the form.
        /// </summary>
        private void initializeLoadAchFileBackgroundWorker()
        {
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
        }

        private void about_Click(object sender, EventArgs e)
        {

        }

        private void AchFileEditTextBox_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void richTextBox1_VScroll(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A login is required before anything else: no user means the application exits. The
        /// license then gates toolStripButton1, settings decide the participants-directory prompt,
        /// and the recent-files menu and the title are filled in.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            ACHparser.Dialogs.LoginForm frm = new ACHparser.Dialogs.LoginForm();
            frm.ShowDialog(this);
            // A null loginUser means the dialog closed without a login. The application is told to
            // exit and the method returns before reading the license or settings.
            if (frm.loginUser != null)
            {
                this.LoginUser = frm.loginUser;
            }
            else
            {
                Application.Exit();
                return;
            }

            ExtendedLicense l = (ExtendedLicense)Program._license;
            string autoLevel = ((System.Collections.Specialized.NameValueCollection)l.Values)["AutoLevel"];
            if (autoLevel != "GGGXXX" && !l.IsTrial)
            {
                // Uses the same AutoLevel and trial rule as the summary popup and
                // validatorBackgroundWorker_RunWorkerCompleted.
                toolStripButton1.Enabled = false;
            }

            Properties.Settings.Default.Upgrade();
            if (!Properties.Settings.Default.IsParticipantsDatabaseInitialized)
            {
                // When the database has never been set up, only this prompt is shown and no table
                // update is started.
                MessageBox.Show("The ACH Participants database has not been updated. \n Click the 'Update ACH Directory' menu-item under the 'Actions' menu.");
            }
            else
            {
                StartRDFITableUpdate();
                // For example, with "Once a week" and a last update eight days ago, now minus
                // seven days is later than that date, so the reminder shows. Any interval text not
                // matched below shows nothing.
                string reminderIntervalString = Properties.Settings.Default.ParticipantsUpdateReminderInterval;
                DateTime lastTimeUpdated = Properties.Settings.Default.DateParticipantsDatabaseLastUpdated;
                if (reminderIntervalString == "Once a day")
                {
                    if (DateTime.Now.AddDays(-1) > lastTimeUpdated)
                    {
                        MessageBox.Show("You have not updated the ACH participants directory\n In the last 24 hrs");
                    }
                }
                else if (reminderIntervalString == "Once a week")
                {
                    if (DateTime.Now.AddDays(-7) > lastTimeUpdated)
                    {
                        MessageBox.Show("Its been over a week since you updated the ACH participant directory");

                    }
                }
                else if (reminderIntervalString == "Once a month")
                {
                    if (DateTime.Now.AddDays(-30) > lastTimeUpdated)
                    {
                        MessageBox.Show("Its been over a month since you updated the ACH participant directory");

                    }
                }
                else if (reminderIntervalString == "Never")
                {
                    //do nothing

                }

            }



            List<String> recentFilesList = Util.GetRecentFiles();
            recentFilesList.Reverse();
            foreach (var recentFile in recentFilesList)
            {
                recentFilesToolStripMenuItem.DropDownItems.Add(recentFile);
            }

            // The file handlers remove only the bracketed path from the title, so this user suffix
            // stays. A later load gives a title like "... || User: [name] - AdminUser  [path]".
            this.Text += " || User: [" + this.LoginUser.UserName + "] ";
            if (this.LoginUser.isAdmin.HasValue && this.LoginUser.isAdmin.Value)
            {
                this.Text += "- AdminUser ";    
            }
        }

        public void DeleteAddenda(RecordBase addenda)
        {
            // An addenda is removed from its parent's children, its tree node and the grid table
            // so that all three views stay consistent; the entry's addenda indicator and count then
            // follow the addenda left.
            RecordBase entry = addenda.parent;
            // entry was read from the addenda's parent link before the removal. The tree node is
            // removed through its own parent node, and the table row through the grid's table, so
            // this must be the table bound to the grid.
            entry.children.Remove(addenda);
            addenda.treeViewNode.Parent.Nodes.Remove(addenda.treeViewNode);
            this.ACHGridDataSource.Rows.Remove(addenda.recordRow);
            // Removing the last addenda sets the indicator to "0" and the count to zero; with two
            // left, the indicator is "1" and 2 is passed to LeftpadNumeric with width 4.
            entry.setFieldText("AddendaRecordIndicator", entry.children.Count > 0 ? "1" : "0");
            entry.setFieldText("NumberOfAddendaRecords", Util.LeftpadNumeric(4, entry.children.Count));
        }

        /// <summary>
        /// Completion callback for an asynchronous call whose AsyncState is this form. Invoke moves
        /// the UI work onto the form's thread, because this callback can run on another thread.
        /// </summary>
        public void UpdateRDFIComplete(IAsyncResult result)
        {
            Form1 f = (Form1)result.AsyncState;
            f.Invoke(new CallMethodAsyncNoArgs(f.UpdateRDFICompletedCrossThreadCallback));
        }

        #region CrossThreadCallBacks

        /// <summary>
        /// Re-enables the File menu and hides the wait indicator. InfoLabel gets its initializing
        /// text back while hidden, ready for the next time it is shown.
        /// </summary>
        public void UpdateRDFICompletedCrossThreadCallback()
        {
            this.fileToolStripMenuItem.Enabled = true;
            this.WaitpictureBox.Visible = false;
            this.InfoLabel.Text = "Initializing ACH Participants database ...";
            this.InfoLabel.Visible = false;

        }

        #endregion

        private void errorsDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {



        }

        private void errorsDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                int RecordLineNumber;
                if (Int32.TryParse(errorsDataGridView.Rows[e.RowIndex].Cells[0].Value.ToString(), out RecordLineNumber))
                {
                    dataGridView1.Select();
                    dataGridView1.CurrentCell = dataGridView1.Rows[RecordLineNumber - 1].Cells[0];
                }
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Reruns the check on the current grid table. The buttons and menu are disabled so no
        /// second validation or load starts while the worker runs.
        /// </summary>
        private void validateToolStripButton_Click(object sender, EventArgs e)
        {
            if (this.ACHGridDataSource != null)
            {
                this.validatingMsgPanel.Visible = true;
                validatingMsgPanel.BackColor = Color.LightSteelBlue;
                label2.Text = "Validating....";
                this.validatingMsgPanel.BringToFront();
                this.validateToolStripButton.Enabled = false;
                this.toolStripButton1.Enabled = false;
                menuStrip1.Enabled = false;
                // The table passed is the one bound to the grid, so edits made in the grid or
                // through DeleteAddenda are included.
                this.validatorBackgroundWorker.RunWorkerAsync(this.ACHGridDataSource);
                this.progressBar1.Visible = true;
                this.toolStripStatusLabel1.Text = "Validating....";

                // The audit entry is written when validation starts, before any result is known.
                AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.ValidatedFile, DateTime.Now, "Validated File");
            }
        }


        /// <summary>
        /// Rebuilds the element sequence from the table's first column, so names chosen during
        /// loading, including Padding and InvalidRecordIdentifier, are reused without a new lookup.
        /// Its result is [errors, root or null], a different layout from the load worker's.
        /// </summary>
        private void validatorBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DataTable dt = e.Argument as DataTable;
            MemoryStream mems = new MemoryStream();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.ConformanceLevel = ConformanceLevel.Auto;

            XmlWriter xmlWriter = XmlWriter.Create(mems, settings);
            int progressStep = 1;
            long count = 0;
            long total = dt.Rows.Count;
            xmlWriter.WriteStartElement("File");

            foreach (DataRow row in dt.Rows)
            {
                String rType = row[0].ToString();
                xmlWriter.WriteStartElement(rType);
                xmlWriter.WriteEndElement();

                count++;
                if (count >= ((total / 10) * progressStep))
                {
                    if (progressStep < 11)
                    {
                        worker.ReportProgress(10 * progressStep);
                        progressStep++;
                    }
                }
            }
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            object[] result = new object[2];
            List<ValidationErrorInfo> errors = SchemaMgr.validate(mems);

            result[0] = errors;

            ACHParserTreeNode myroot = null;
            if (errors.Count == 0)
            {
                myroot = buildACHObjectModel(dt, worker, errors);
            }

            result[1] = myroot;
            e.Result = result;

        }
        /// <summary>
        /// Restores the controls before checking for failure. It differs from the load handler in
        /// not rebinding the grid, which still shows the same table.
        /// </summary>
        private void validatorBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            this.validatingMsgPanel.Visible = false;
            this.validateToolStripButton.Enabled = true;
            ExtendedLicense l = (ExtendedLicense)Program._license;
            string autoLevel = ((System.Collections.Specialized.NameValueCollection)l.Values)["AutoLevel"];
            // toolStripButton1 is re-enabled under the same license rule as in Form1_Load.
            this.toolStripButton1.Enabled = autoLevel == "GGGXXX" || l.IsTrial;
            this.menuStrip1.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (e.Cancelled)
            {
                return;
            }
            object[] result = (object[])e.Result;
            ShowErrors(result[0] as List<ValidationErrorInfo>);
            this.progressBar1.Visible = false;
            this.toolStripStatusLabel1.Text = "";
            this.root = result[1] as ACHParserTreeNode;
            if (this.root != null)
            {
                achTreeView.Nodes.Clear();
                achTreeView.Nodes.Add(root);
                achTreeView.Nodes[0].Expand();
                Valid = true;
                this.validateToolStripButton.Enabled = true;
                System.Media.SystemSounds.Beep.Play();

                if (this.selectThis != null)
                {
                    // selectThis holds a record from the tree that has just been replaced. Its
                    // line number finds the matching record in the rebuilt tree, that record's
                    // node is selected, and the request is then cleared.
                    RecordBase actualRecord = this.root.ACHRecord.FindAt(this.selectThis.LineNumber);
                    this.ACHTreeView.SelectedNode = actualRecord.treeViewNode;
                    this.selectThis = null;
                }
            }
            else
            {
                Valid = false;
                achTreeView.Nodes.Clear();
            }
        }

        /// <summary>
        /// Walks the rows once, in file order, attaching each record to the most recent header of
        /// the level above. Returns the file node, whose ACHRecord heads the record model, and
        /// reports progress with the same ten-step rule as the load worker.
        /// </summary>
        private ACHParserTreeNode buildACHObjectModel(DataTable ACHGridDataSource, BackgroundWorker worker, List<ValidationErrorInfo> errors)
        {
            ACHParserTreeNode root = new ACHParserTreeNode("File", 0, 0);
            // These empty placeholder nodes are replaced by the first batch header and the first
            // entry; until then, records that need a parent have none.
            ACHParserTreeNode batchNode = new ACHParserTreeNode("", 0, 0);
            ACHParserTreeNode entryNode = new ACHParserTreeNode("", 0, 0);

            try
            {
                int progressStep = 1;
                long count = 0;

                long total = ACHGridDataSource.Rows.Count;

                for (int i = 0; i < ACHGridDataSource.Rows.Count; i++)
                {
                    RecordBase record = new RecordBase(ACHGridDataSource.Rows[i]);

                    if (record.IsFileHeader)
                    {
                        // A file header starts a new root. The control records get no node of
                        // their own: each points back to its header's node, and the header keeps
                        // both the control record and its table row.
                        root = new ACHParserTreeNode("File", 0, 0);
                        root.ACHRecord = record;
                        record.treeViewNode = root;
                    }
                    else if (record.IsFileControl)
                    {
                        root.ACHRecord.controlRecord = record;
                        record.headerRecord = root.ACHRecord;
                        root.ACHRecord.controlRecordRow = ACHGridDataSource.Rows[i];
                        record.treeViewNode = root;
                    }
                    else if (record.IsBatchHeader)
                    {

                        // A batch header becomes a child of the file header record and a child
                        // node of the root; later controls, entries and addenda attach to this
                        // batch.
                        batchNode = new ACHParserTreeNode("Batch (" + record.SecCode + ")", (int)RecordDataType.Batch, 7);
                        batchNode.ACHRecord = record;
                        record.treeViewNode = batchNode;
                        record.parent = root.ACHRecord;
                        record.parent.children.Add(record);
                        root.Nodes.Add(batchNode);
                    }
                    else if (record.IsBatchControl)
                    {
                        batchNode.ACHRecord.controlRecord = record;
                        record.treeViewNode = batchNode;
                        record.headerRecord = batchNode.ACHRecord;

                        batchNode.ACHRecord.controlRecordRow = ACHGridDataSource.Rows[i];
                    }
                    else if (record.IsEntryDetail)
                    {
                        // An entry joins the latest batch and becomes the node that the following
                        // addenda attach to.
                        record.parent = batchNode.ACHRecord;
                        record.parent.children.Add(record);
                        entryNode = new ACHParserTreeNode("EntryDetail (" + record.SecCode + ")", (int)RecordDataType.EntryDetail, 7);
                        entryNode.ACHRecord = record;
                        record.treeViewNode = entryNode;
                        batchNode.Nodes.Add(entryNode);
                    }
                    else if (record.IsAddenda)
                    {
                        record.parent = entryNode.ACHRecord;
                        record.parent.children.Add(record);
                        // An addenda belongs to the most recent entry, both in the record model
                        // and in the tree.
                        ACHParserTreeNode addendaNode = new ACHParserTreeNode("Addenda (" + record.SecCode + ")", (int)RecordDataType.Addendum, 6);
                        addendaNode.ACHRecord = record;
                        record.treeViewNode = addendaNode;
                        entryNode.Nodes.Add(addendaNode);
                    }

                    // Rows that match no case, such as Padding and InvalidRecordIdentifier rows,
                    // add nothing to the tree but still count toward progress.
                    count++;
                    if (count >= ((total / 10) * progressStep))
                    {
                        if (progressStep < 11)
                        {
                            worker.ReportProgress(10 * progressStep);
                            progressStep++;
                        }
                    }
                }
                // The root label gets the batch count, and each batch label gets its number of
                // entry nodes; for example, a batch with three entries has " 3" appended.
                root.Text = root.Text + "  [Batch Count: " + root.Nodes.Count + " ]";
                for (int i = 0; i < root.Nodes.Count; i++)
                {
                    root.Nodes[i].Text = root.Nodes[i].Text + " " + root.Nodes[i].Nodes.Count;
                }

            }
            catch (Exception)
            {
                // A half-built tree is not returned: the completed handler shows the error.
                throw;
            }
            // Record-level validation runs on the complete model and is handed the same list that
            // the schema check filled.
            root.ACHRecord.validate(errors);
            return root;
        }


        public ACHParserTreeNode rootNode { get { return root; } }
        #region Global Variables
        /// <summary>
        /// Shared by the load and validate handlers, the mouse handlers and rootNode. It holds a
        /// placeholder node until a load or validation replaces it.
        /// </summary>
        public ACHParserTreeNode root = new ACHParserTreeNode("null");

        /// <summary>
        /// These accessors expose form controls to other classes so they can work on them directly.
        /// </summary>
        public ToolStripButton ValidateContentBtn { get { return this.validateToolStripButton; } }
        public SummaryPanel SummaryPopUp { get { return this.panel1; } }
        public TreeView ACHTreeView { get { return this.achTreeView; } }
        public ToolStripMenuItem RecentFilesToolStripMenuItem { get { return this.recentFilesToolStripMenuItem; } }
        public Icon IconMain { get { return this.Icon; } }
        #endregion
    }
}
