using ACHparser.Classes;
using ACHparser.Dialogs;

namespace ACHparser
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (_license != null)
                {
                    _license.Dispose();
                    _license = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openACHFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importBatchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.emailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aCHFileProToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateACHRDFIDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateOFACListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualOFACScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBatchFromTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reNumberBatchesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reNumberEntriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderByEffectiveEntryDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixPaddingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rebalanceFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeODFIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeEffectiveEntryDatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aCHOnUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deriveReturnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleCheckBoxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMultipleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMultipleBatchesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMultipleEntriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedEntriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectMultipleIATTransactiopnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.genaratePDFReportFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savedBatchTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savedTransactionTemplatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeYourPasswordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAuditLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sECCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnReasonCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nOCChangeCodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.about = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.validateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.achTreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.helpPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.errorsDataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddEntryToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEntryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToControlRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeODFIToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rawBatchTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBatchToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addBatchFromTemplateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rawFileTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entryContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.rawTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddendaContextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteAddendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rawTextToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.validatorBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.OFACbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.DownloadACHDirectorybackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.AddBatchBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ReNumberBatchesBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.UpdatePaddingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new ACHparser.SummaryPanel();
            this.validatingMsgPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.WaitpictureBox = new System.Windows.Forms.PictureBox();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.helpPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorsDataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.fileContextMenuStrip.SuspendLayout();
            this.entryContextMenuStrip.SuspendLayout();
            this.AddendaContextMenuStrip2.SuspendLayout();
            this.validatingMsgPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.filterToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.repToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.uToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.about});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openACHFileToolStripMenuItem,
            this.recentFilesToolStripMenuItem,
            this.createFileToolStripMenuItem,
            this.closeFileToolStripMenuItem,
            this.saveFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.importBatchesToolStripMenuItem,
            this.importCsvToolStripMenuItem,
            this.toolStripSeparator2,
            this.emailToolStripMenuItem,
            this.eToolStripMenuItem,
            this.fTPToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openACHFileToolStripMenuItem
            // 
            this.openACHFileToolStripMenuItem.Name = "openACHFileToolStripMenuItem";
            this.openACHFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openACHFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openACHFileToolStripMenuItem.Text = "&Open...";
            this.openACHFileToolStripMenuItem.Click += new System.EventHandler(this.openACHFileToolStripMenuItem_Click);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.recentFilesToolStripMenuItem.Text = "Recent Files";
            this.recentFilesToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.recentFilesToolStripMenuItem_DropDownItemClicked);
            // 
            // createFileToolStripMenuItem
            // 
            this.createFileToolStripMenuItem.Name = "createFileToolStripMenuItem";
            this.createFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.createFileToolStripMenuItem.Text = "&New File";
            // 
            // closeFileToolStripMenuItem
            // 
            this.closeFileToolStripMenuItem.Name = "closeFileToolStripMenuItem";
            this.closeFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeFileToolStripMenuItem.Text = "&Close";
            this.closeFileToolStripMenuItem.Click += new System.EventHandler(this.closeFileToolStripMenuItem_Click);
            // 
            // saveFileToolStripMenuItem
            // 
            this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
            this.saveFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveFileToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveFileToolStripMenuItem.Text = "&Save";
            this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // importBatchesToolStripMenuItem
            // 
            this.importBatchesToolStripMenuItem.Name = "importBatchesToolStripMenuItem";
            this.importBatchesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importBatchesToolStripMenuItem.Text = "Import Batches...";
            this.importBatchesToolStripMenuItem.Click += new System.EventHandler(this.importBatchesToolStripMenuItem_Click);
            // 
            // importCsvToolStripMenuItem
            // 
            this.importCsvToolStripMenuItem.Name = "importCsvToolStripMenuItem";
            this.importCsvToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importCsvToolStripMenuItem.Text = "Import CSV...";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // emailToolStripMenuItem
            // 
            this.emailToolStripMenuItem.Name = "emailToolStripMenuItem";
            this.emailToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.emailToolStripMenuItem.Text = "Email...";
            this.emailToolStripMenuItem.Click += new System.EventHandler(this.emailToolStripMenuItem_Click);
            // 
            // eToolStripMenuItem
            // 
            this.eToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.aCHFileProToolStripMenuItem});
            this.eToolStripMenuItem.Name = "eToolStripMenuItem";
            this.eToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.eToolStripMenuItem.Text = "Export";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.fileToolStripMenuItem1.Text = "CSV File...";
            this.fileToolStripMenuItem1.Click += new System.EventHandler(this.fileToolStripMenuItem1_Click);
            // 
            // aCHFileProToolStripMenuItem
            // 
            this.aCHFileProToolStripMenuItem.Name = "aCHFileProToolStripMenuItem";
            this.aCHFileProToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.aCHFileProToolStripMenuItem.Text = "HTML Report...";
            this.aCHFileProToolStripMenuItem.Click += new System.EventHandler(this.aCHFileProToolStripMenuItem_Click);
            // 
            // fTPToolStripMenuItem
            // 
            this.fTPToolStripMenuItem.Name = "fTPToolStripMenuItem";
            this.fTPToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fTPToolStripMenuItem.Text = "FTP Upload...";
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.filterToolStripMenuItem.Text = "&Search";
            this.filterToolStripMenuItem.Click += new System.EventHandler(this.filterToolStripMenuItem_Click);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateACHRDFIDirectoryToolStripMenuItem,
            this.updateOFACListToolStripMenuItem,
            this.manualOFACScanToolStripMenuItem,
            this.addBatchToolStripMenuItem,
            this.addBatchFromTemplateToolStripMenuItem,
            this.reNumberBatchesToolStripMenuItem1,
            this.reNumberEntriesToolStripMenuItem,
            this.orderByEffectiveEntryDateToolStripMenuItem,
            this.fixPaddingToolStripMenuItem1,
            this.rebalanceFileToolStripMenuItem,
            this.changeODFIToolStripMenuItem,
            this.changeEffectiveEntryDatesToolStripMenuItem,
            this.aCHOnUsToolStripMenuItem,
            this.deriveReturnsToolStripMenuItem,
            this.toggleCheckBoxesToolStripMenuItem,
            this.selectMultipleToolStripMenuItem,
            this.deleteMultipleBatchesToolStripMenuItem,
            this.selectMultipleEntriesToolStripMenuItem,
            this.deleteSelectedEntriesToolStripMenuItem,
            this.selectMultipleIATTransactiopnsToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.actionsToolStripMenuItem.Text = "&Actions";
            // 
            // updateACHRDFIDirectoryToolStripMenuItem
            // 
            this.updateACHRDFIDirectoryToolStripMenuItem.Name = "updateACHRDFIDirectoryToolStripMenuItem";
            this.updateACHRDFIDirectoryToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.updateACHRDFIDirectoryToolStripMenuItem.Text = "Update ACH Directory";
            this.updateACHRDFIDirectoryToolStripMenuItem.Click += new System.EventHandler(this.updateACHRDFIDirectoryToolStripMenuItem_Click);
            // 
            // updateOFACListToolStripMenuItem
            // 
            this.updateOFACListToolStripMenuItem.Name = "updateOFACListToolStripMenuItem";
            this.updateOFACListToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.updateOFACListToolStripMenuItem.Text = "Update OFAC List";
            // 
            // manualOFACScanToolStripMenuItem
            // 
            this.manualOFACScanToolStripMenuItem.Name = "manualOFACScanToolStripMenuItem";
            this.manualOFACScanToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.manualOFACScanToolStripMenuItem.Text = "Manual OFAC Scan";
            this.manualOFACScanToolStripMenuItem.Click += new System.EventHandler(this.manualOFACScanToolStripMenuItem_Click);
            // 
            // addBatchToolStripMenuItem
            // 
            this.addBatchToolStripMenuItem.Name = "addBatchToolStripMenuItem";
            this.addBatchToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.addBatchToolStripMenuItem.Text = "Add Batch...";
            this.addBatchToolStripMenuItem.Click += new System.EventHandler(this.addBatchToolStripMenuItem_Click);
            // 
            // addBatchFromTemplateToolStripMenuItem
            // 
            this.addBatchFromTemplateToolStripMenuItem.Name = "addBatchFromTemplateToolStripMenuItem";
            this.addBatchFromTemplateToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.addBatchFromTemplateToolStripMenuItem.Text = "Add Batch from Template...";
            this.addBatchFromTemplateToolStripMenuItem.Click += new System.EventHandler(this.addBatchFromTemplateToolStripMenuItem_Click);
            // 
            // reNumberBatchesToolStripMenuItem1
            // 
            this.reNumberBatchesToolStripMenuItem1.Name = "reNumberBatchesToolStripMenuItem1";
            this.reNumberBatchesToolStripMenuItem1.Size = new System.Drawing.Size(240, 22);
            this.reNumberBatchesToolStripMenuItem1.Text = "Renumber Batches";
            this.reNumberBatchesToolStripMenuItem1.Click += new System.EventHandler(this.reNumberBatchesToolStripMenuItem1_Click);
            // 
            // reNumberEntriesToolStripMenuItem
            // 
            this.reNumberEntriesToolStripMenuItem.Name = "reNumberEntriesToolStripMenuItem";
            this.reNumberEntriesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.reNumberEntriesToolStripMenuItem.Text = "Renumber Entries";
            // 
            // orderByEffectiveEntryDateToolStripMenuItem
            // 
            this.orderByEffectiveEntryDateToolStripMenuItem.Name = "orderByEffectiveEntryDateToolStripMenuItem";
            this.orderByEffectiveEntryDateToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.orderByEffectiveEntryDateToolStripMenuItem.Text = "Order by Effective Entry Date";
            // 
            // fixPaddingToolStripMenuItem1
            // 
            this.fixPaddingToolStripMenuItem1.Name = "fixPaddingToolStripMenuItem1";
            this.fixPaddingToolStripMenuItem1.Size = new System.Drawing.Size(240, 22);
            this.fixPaddingToolStripMenuItem1.Text = "Fix Padding";
            this.fixPaddingToolStripMenuItem1.Click += new System.EventHandler(this.fixPaddingToolStripMenuItem1_Click);
            // 
            // rebalanceFileToolStripMenuItem
            // 
            this.rebalanceFileToolStripMenuItem.Name = "rebalanceFileToolStripMenuItem";
            this.rebalanceFileToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.rebalanceFileToolStripMenuItem.Text = "Rebalance File";
            this.rebalanceFileToolStripMenuItem.Click += new System.EventHandler(this.rebalanceFileToolStripMenuItem_Click);
            // 
            // changeODFIToolStripMenuItem
            // 
            this.changeODFIToolStripMenuItem.Name = "changeODFIToolStripMenuItem";
            this.changeODFIToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.changeODFIToolStripMenuItem.Text = "Change ODFI...";
            // 
            // changeEffectiveEntryDatesToolStripMenuItem
            // 
            this.changeEffectiveEntryDatesToolStripMenuItem.Name = "changeEffectiveEntryDatesToolStripMenuItem";
            this.changeEffectiveEntryDatesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.changeEffectiveEntryDatesToolStripMenuItem.Text = "Change Effective Entry Dates...";
            // 
            // aCHOnUsToolStripMenuItem
            // 
            this.aCHOnUsToolStripMenuItem.Name = "aCHOnUsToolStripMenuItem";
            this.aCHOnUsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.aCHOnUsToolStripMenuItem.Text = "ACH On-Us...";
            this.aCHOnUsToolStripMenuItem.Click += new System.EventHandler(this.aCHOnUsToolStripMenuItem_Click);
            // 
            // deriveReturnsToolStripMenuItem
            // 
            this.deriveReturnsToolStripMenuItem.Name = "deriveReturnsToolStripMenuItem";
            this.deriveReturnsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deriveReturnsToolStripMenuItem.Text = "Derive Returns...";
            this.deriveReturnsToolStripMenuItem.Click += new System.EventHandler(this.deriveReturnsToolStripMenuItem_Click);
            // 
            // toggleCheckBoxesToolStripMenuItem
            // 
            this.toggleCheckBoxesToolStripMenuItem.Name = "toggleCheckBoxesToolStripMenuItem";
            this.toggleCheckBoxesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.toggleCheckBoxesToolStripMenuItem.Text = "Toggle Check Boxes";
            this.toggleCheckBoxesToolStripMenuItem.Click += new System.EventHandler(this.toggleCheckBoxesToolStripMenuItem_Click);
            // 
            // selectMultipleToolStripMenuItem
            // 
            this.selectMultipleToolStripMenuItem.Name = "selectMultipleToolStripMenuItem";
            this.selectMultipleToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.selectMultipleToolStripMenuItem.Text = "Select Batches";
            this.selectMultipleToolStripMenuItem.Click += new System.EventHandler(this.selectMultipleToolStripMenuItem_Click);
            // 
            // deleteMultipleBatchesToolStripMenuItem
            // 
            this.deleteMultipleBatchesToolStripMenuItem.Name = "deleteMultipleBatchesToolStripMenuItem";
            this.deleteMultipleBatchesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deleteMultipleBatchesToolStripMenuItem.Text = "Delete Selected Batches";
            this.deleteMultipleBatchesToolStripMenuItem.Click += new System.EventHandler(this.deleteMultipleBatchesToolStripMenuItem_Click);
            // 
            // selectMultipleEntriesToolStripMenuItem
            // 
            this.selectMultipleEntriesToolStripMenuItem.Name = "selectMultipleEntriesToolStripMenuItem";
            this.selectMultipleEntriesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.selectMultipleEntriesToolStripMenuItem.Text = "Select Entries";
            this.selectMultipleEntriesToolStripMenuItem.Click += new System.EventHandler(this.selectMultipleToolStripMenuItem_Click);
            // 
            // deleteSelectedEntriesToolStripMenuItem
            // 
            this.deleteSelectedEntriesToolStripMenuItem.Name = "deleteSelectedEntriesToolStripMenuItem";
            this.deleteSelectedEntriesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deleteSelectedEntriesToolStripMenuItem.Text = "Delete Selected Entries";
            this.deleteSelectedEntriesToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedEntriesToolStripMenuItem_Click);
            // 
            // selectMultipleIATTransactiopnsToolStripMenuItem
            // 
            this.selectMultipleIATTransactiopnsToolStripMenuItem.Name = "selectMultipleIATTransactiopnsToolStripMenuItem";
            this.selectMultipleIATTransactiopnsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.selectMultipleIATTransactiopnsToolStripMenuItem.Text = "Select IAT Transactions";
            this.selectMultipleIATTransactiopnsToolStripMenuItem.Click += new System.EventHandler(this.selectMultipleToolStripMenuItem_Click);
            // 
            // repToolStripMenuItem
            // 
            this.repToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.genaratePDFReportFToolStripMenuItem,
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem});
            this.repToolStripMenuItem.Name = "repToolStripMenuItem";
            this.repToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.repToolStripMenuItem.Text = "&Reports";
            // 
            // genaratePDFReportFToolStripMenuItem
            // 
            this.genaratePDFReportFToolStripMenuItem.Name = "genaratePDFReportFToolStripMenuItem";
            this.genaratePDFReportFToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.genaratePDFReportFToolStripMenuItem.Text = "PDF Report: All IAT Transactions";
            this.genaratePDFReportFToolStripMenuItem.Click += new System.EventHandler(this.genaratePDFReportFToolStripMenuItem_Click);
            // 
            // generatePDFReportForSelectedIATTransactionsToolStripMenuItem
            // 
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem.Name = "generatePDFReportForSelectedIATTransactionsToolStripMenuItem";
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem.Text = "PDF Report: Selected IAT Transactions";
            this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem.Click += new System.EventHandler(this.generatePDFReportForSelectedIATTransactionsToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appSettingsToolStripMenuItem,
            this.defaultsToolStripMenuItem,
            this.savedBatchTemplatesToolStripMenuItem,
            this.savedTransactionTemplatesToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Se&ttings";
            // 
            // appSettingsToolStripMenuItem
            // 
            this.appSettingsToolStripMenuItem.Name = "appSettingsToolStripMenuItem";
            this.appSettingsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.appSettingsToolStripMenuItem.Text = "Application Settings...";
            // 
            // defaultsToolStripMenuItem
            // 
            this.defaultsToolStripMenuItem.Name = "defaultsToolStripMenuItem";
            this.defaultsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.defaultsToolStripMenuItem.Text = "Defaults...";
            // 
            // savedBatchTemplatesToolStripMenuItem
            // 
            this.savedBatchTemplatesToolStripMenuItem.Name = "savedBatchTemplatesToolStripMenuItem";
            this.savedBatchTemplatesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.savedBatchTemplatesToolStripMenuItem.Text = "Batch Templates...";
            this.savedBatchTemplatesToolStripMenuItem.Click += new System.EventHandler(this.savedBatchTemplatesToolStripMenuItem_Click);
            // 
            // savedTransactionTemplatesToolStripMenuItem
            // 
            this.savedTransactionTemplatesToolStripMenuItem.Name = "savedTransactionTemplatesToolStripMenuItem";
            this.savedTransactionTemplatesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.savedTransactionTemplatesToolStripMenuItem.Text = "Transaction Templates...";
            this.savedTransactionTemplatesToolStripMenuItem.Click += new System.EventHandler(this.savedTransactionTemplatesToolStripMenuItem_Click);
            // 
            // uToolStripMenuItem
            // 
            this.uToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeYourPasswordToolStripMenuItem,
            this.viewAuditLogToolStripMenuItem,
            this.manageUsersToolStripMenuItem});
            this.uToolStripMenuItem.Name = "uToolStripMenuItem";
            this.uToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.uToolStripMenuItem.Text = "&Users";
            // 
            // changeYourPasswordToolStripMenuItem
            // 
            this.changeYourPasswordToolStripMenuItem.Name = "changeYourPasswordToolStripMenuItem";
            this.changeYourPasswordToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.changeYourPasswordToolStripMenuItem.Text = "Change Password...";
            this.changeYourPasswordToolStripMenuItem.Click += new System.EventHandler(this.changeYourPasswordToolStripMenuItem_Click);
            // 
            // viewAuditLogToolStripMenuItem
            // 
            this.viewAuditLogToolStripMenuItem.Name = "viewAuditLogToolStripMenuItem";
            this.viewAuditLogToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.viewAuditLogToolStripMenuItem.Text = "View Audit Log";
            this.viewAuditLogToolStripMenuItem.Visible = false;
            this.viewAuditLogToolStripMenuItem.Click += new System.EventHandler(this.viewAuditLogToolStripMenuItem_Click);
            // 
            // manageUsersToolStripMenuItem
            // 
            this.manageUsersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripMenuItem,
            this.editUserToolStripMenuItem});
            this.manageUsersToolStripMenuItem.Name = "manageUsersToolStripMenuItem";
            this.manageUsersToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.manageUsersToolStripMenuItem.Text = "Manage Users";
            this.manageUsersToolStripMenuItem.Visible = false;
            // 
            // addUserToolStripMenuItem
            // 
            this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
            this.addUserToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.addUserToolStripMenuItem.Text = "Add User...";
            // 
            // editUserToolStripMenuItem
            // 
            this.editUserToolStripMenuItem.Name = "editUserToolStripMenuItem";
            this.editUserToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.editUserToolStripMenuItem.Text = "Edit User...";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.sECCodesToolStripMenuItem,
            this.returnReasonCodesToolStripMenuItem,
            this.nOCChangeCodesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.helpToolStripMenuItem1.Text = "Help Topics";
            // 
            // sECCodesToolStripMenuItem
            // 
            this.sECCodesToolStripMenuItem.Name = "sECCodesToolStripMenuItem";
            this.sECCodesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sECCodesToolStripMenuItem.Text = "SEC Codes";
            // 
            // returnReasonCodesToolStripMenuItem
            // 
            this.returnReasonCodesToolStripMenuItem.Name = "returnReasonCodesToolStripMenuItem";
            this.returnReasonCodesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.returnReasonCodesToolStripMenuItem.Text = "Return Reason Codes";
            // 
            // nOCChangeCodesToolStripMenuItem
            // 
            this.nOCChangeCodesToolStripMenuItem.Name = "nOCChangeCodesToolStripMenuItem";
            this.nOCChangeCodesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.nOCChangeCodesToolStripMenuItem.Text = "NOC Change Codes";
            // 
            // about
            // 
            this.about.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.about.Name = "about";
            this.about.Size = new System.Drawing.Size(52, 20);
            this.about.Text = "A&bout";
            this.about.Click += new System.EventHandler(this.about_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.aboutToolStripMenuItem.Text = "About ACH Parser";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageList = this.ToolbarImageList;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.validateToolStripButton,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // validateToolStripButton
            // 
            this.validateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.validateToolStripButton.Name = "validateToolStripButton";
            this.validateToolStripButton.Size = new System.Drawing.Size(55, 22);
            this.validateToolStripButton.Text = "Validate";
            this.validateToolStripButton.ToolTipText = "Validate the file";
            this.validateToolStripButton.Click += new System.EventHandler(this.validateToolStripButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(66, 22);
            this.toolStripButton1.Text = "OFAC Scan";
            this.toolStripButton1.ToolTipText = "Scan the file against the OFAC list";
            this.toolStripButton1.Click += new System.EventHandler(this.manualOFACScanToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 628);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 616);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1000, 12);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.achTreeView);
            this.splitContainer1.Panel1.Controls.Add(this.helpPanel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.errorsDataGridView);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 567);
            this.splitContainer1.SplitterDistance = 280;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // achTreeView
            // 
            this.achTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.achTreeView.HideSelection = false;
            this.achTreeView.ImageIndex = 0;
            this.achTreeView.ImageList = this.imageList1;
            this.achTreeView.Location = new System.Drawing.Point(0, 0);
            this.achTreeView.Name = "achTreeView";
            this.achTreeView.SelectedImageIndex = 0;
            this.achTreeView.Size = new System.Drawing.Size(280, 567);
            this.achTreeView.TabIndex = 0;
            this.achTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.achTreeView_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.AddRange(new System.Drawing.Image[] {
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16),
            new System.Drawing.Bitmap(16, 16)});
            // 
            // helpPanel
            // 
            this.helpPanel.Controls.Add(this.linkLabel2);
            this.helpPanel.Controls.Add(this.linkLabel1);
            this.helpPanel.Controls.Add(this.label3);
            this.helpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.helpPanel.Location = new System.Drawing.Point(0, 497);
            this.helpPanel.Name = "helpPanel";
            this.helpPanel.Size = new System.Drawing.Size(280, 70);
            this.helpPanel.TabIndex = 1;
            this.helpPanel.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Help";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 26);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(58, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "SEC Codes";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(6, 46);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(109, 13);
            this.linkLabel2.TabIndex = 2;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Return Reason Codes";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(716, 389);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Line";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 50;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 389);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(716, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Errors";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorsDataGridView
            // 
            this.errorsDataGridView.AllowUserToAddRows = false;
            this.errorsDataGridView.AllowUserToDeleteRows = false;
            this.errorsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.errorsDataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.errorsDataGridView.Location = new System.Drawing.Point(0, 407);
            this.errorsDataGridView.Name = "errorsDataGridView";
            this.errorsDataGridView.ReadOnly = true;
            this.errorsDataGridView.Size = new System.Drawing.Size(716, 160);
            this.errorsDataGridView.TabIndex = 2;
            this.errorsDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.errorsDataGridView_CellMouseClick);
            this.errorsDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.errorsDataGridView_RowEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddEntryToToolStripMenuItem,
            this.addEntryToolStripMenuItem,
            this.saveAsTemplateToolStripMenuItem,
            this.goToControlRecordToolStripMenuItem,
            this.changeODFIToolStripMenuItem1,
            this.rawBatchTextToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(190, 136);
            // 
            // AddEntryToToolStripMenuItem
            // 
            this.AddEntryToToolStripMenuItem.Name = "AddEntryToToolStripMenuItem";
            this.AddEntryToToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.AddEntryToToolStripMenuItem.Text = "Add Entry to Batch...";
            this.AddEntryToToolStripMenuItem.Click += new System.EventHandler(this.AddEntryToToolStripMenuItem_Click);
            // 
            // addEntryToolStripMenuItem
            // 
            this.addEntryToolStripMenuItem.Name = "addEntryToolStripMenuItem";
            this.addEntryToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.addEntryToolStripMenuItem.Text = "Add Entry from Template...";
            this.addEntryToolStripMenuItem.Click += new System.EventHandler(this.addEntryToolStripMenuItem_Click);
            // 
            // saveAsTemplateToolStripMenuItem
            // 
            this.saveAsTemplateToolStripMenuItem.Name = "saveAsTemplateToolStripMenuItem";
            this.saveAsTemplateToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.saveAsTemplateToolStripMenuItem.Text = "Save as Template...";
            this.saveAsTemplateToolStripMenuItem.Click += new System.EventHandler(this.saveAsTemplateToolStripMenuItem_Click);
            // 
            // goToControlRecordToolStripMenuItem
            // 
            this.goToControlRecordToolStripMenuItem.Name = "goToControlRecordToolStripMenuItem";
            this.goToControlRecordToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.goToControlRecordToolStripMenuItem.Text = "Go to Control Record";
            this.goToControlRecordToolStripMenuItem.Click += new System.EventHandler(this.goToControlRecordToolStripMenuItem_Click);
            // 
            // changeODFIToolStripMenuItem1
            // 
            this.changeODFIToolStripMenuItem1.Name = "changeODFIToolStripMenuItem1";
            this.changeODFIToolStripMenuItem1.Size = new System.Drawing.Size(189, 22);
            this.changeODFIToolStripMenuItem1.Text = "Change ODFI...";
            // 
            // rawBatchTextToolStripMenuItem
            // 
            this.rawBatchTextToolStripMenuItem.Name = "rawBatchTextToolStripMenuItem";
            this.rawBatchTextToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.rawBatchTextToolStripMenuItem.Text = "Raw Batch Text";
            // 
            // fileContextMenuStrip
            // 
            this.fileContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.expandAllToolStripMenuItem,
            this.collapseAllToolStripMenuItem,
            this.addBatchToolStripMenuItem1,
            this.addBatchFromTemplateToolStripMenuItem1,
            this.rawFileTextToolStripMenuItem});
            this.fileContextMenuStrip.Name = "fileContextMenuStrip";
            this.fileContextMenuStrip.Size = new System.Drawing.Size(220, 114);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.expandAllToolStripMenuItem.Text = "Expand All";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.collapseAllToolStripMenuItem.Text = "Collapse All";
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseAllToolStripMenuItem_Click);
            // 
            // addBatchToolStripMenuItem1
            // 
            this.addBatchToolStripMenuItem1.Name = "addBatchToolStripMenuItem1";
            this.addBatchToolStripMenuItem1.Size = new System.Drawing.Size(219, 22);
            this.addBatchToolStripMenuItem1.Text = "Add Batch...";
            this.addBatchToolStripMenuItem1.Click += new System.EventHandler(this.addBatchToolStripMenuItem_Click);
            // 
            // addBatchFromTemplateToolStripMenuItem1
            // 
            this.addBatchFromTemplateToolStripMenuItem1.Name = "addBatchFromTemplateToolStripMenuItem1";
            this.addBatchFromTemplateToolStripMenuItem1.Size = new System.Drawing.Size(219, 22);
            this.addBatchFromTemplateToolStripMenuItem1.Text = "Add Batch from Template...";
            this.addBatchFromTemplateToolStripMenuItem1.Click += new System.EventHandler(this.addBatchFromTemplateToolStripMenuItem_Click);
            // 
            // rawFileTextToolStripMenuItem
            // 
            this.rawFileTextToolStripMenuItem.Name = "rawFileTextToolStripMenuItem";
            this.rawFileTextToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.rawFileTextToolStripMenuItem.Text = "Raw File Text";
            // 
            // entryContextMenuStrip
            // 
            this.entryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.rawTextToolStripMenuItem});
            this.entryContextMenuStrip.Name = "entryContextMenuStrip";
            this.entryContextMenuStrip.Size = new System.Drawing.Size(170, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem1.Text = "Add Addenda...";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem2.Text = "Save as Template...";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.saveAsTemplateToolStripMenuItem_Click);
            // 
            // rawTextToolStripMenuItem
            // 
            this.rawTextToolStripMenuItem.Name = "rawTextToolStripMenuItem";
            this.rawTextToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.rawTextToolStripMenuItem.Text = "Raw Text";
            // 
            // AddendaContextMenuStrip2
            // 
            this.AddendaContextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteAddendaToolStripMenuItem,
            this.rawTextToolStripMenuItem1});
            this.AddendaContextMenuStrip2.Name = "AddendaContextMenuStrip2";
            this.AddendaContextMenuStrip2.Size = new System.Drawing.Size(160, 48);
            // 
            // deleteAddendaToolStripMenuItem
            // 
            this.deleteAddendaToolStripMenuItem.Name = "deleteAddendaToolStripMenuItem";
            this.deleteAddendaToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.deleteAddendaToolStripMenuItem.Text = "Delete Addenda";
            this.deleteAddendaToolStripMenuItem.Click += new System.EventHandler(this.deleteAddendaToolStripMenuItem_Click);
            // 
            // rawTextToolStripMenuItem1
            // 
            this.rawTextToolStripMenuItem1.Name = "rawTextToolStripMenuItem1";
            this.rawTextToolStripMenuItem1.Size = new System.Drawing.Size(159, 22);
            this.rawTextToolStripMenuItem1.Text = "Raw Text";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            // 
            // validatorBackgroundWorker
            // 
            this.validatorBackgroundWorker.WorkerReportsProgress = true;
            this.validatorBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.validatorBackgroundWorker_DoWork);
            this.validatorBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.validatorBackgroundWorker_RunWorkerCompleted);
            this.validatorBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // OFACbackgroundWorker
            // 
            this.OFACbackgroundWorker.WorkerReportsProgress = true;
            this.OFACbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OFACbackgroundWorker_DoWork);
            this.OFACbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OFACbackgroundWorker_RunWorkerCompleted);
            this.OFACbackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(300, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(380, 260);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // validatingMsgPanel
            // 
            this.validatingMsgPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.validatingMsgPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.validatingMsgPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatingMsgPanel.Controls.Add(this.label2);
            this.validatingMsgPanel.Controls.Add(this.pictureBox1);
            this.validatingMsgPanel.Location = new System.Drawing.Point(350, 280);
            this.validatingMsgPanel.Name = "validatingMsgPanel";
            this.validatingMsgPanel.Size = new System.Drawing.Size(300, 70);
            this.validatingMsgPanel.TabIndex = 6;
            this.validatingMsgPanel.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(16, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(64, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Loading....";
            // 
            // ToolbarImageList
            // 
            this.ToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ToolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // WaitpictureBox
            // 
            this.WaitpictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WaitpictureBox.Location = new System.Drawing.Point(8, 597);
            this.WaitpictureBox.Name = "WaitpictureBox";
            this.WaitpictureBox.Size = new System.Drawing.Size(49, 11);
            this.WaitpictureBox.TabIndex = 7;
            this.WaitpictureBox.TabStop = false;
            this.WaitpictureBox.Visible = false;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Location = new System.Drawing.Point(64, 595);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(205, 13);
            this.InfoLabel.TabIndex = 8;
            this.InfoLabel.Text = "Initializing ACH Participants database ...";
            this.InfoLabel.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "ACH Parser";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.validatingMsgPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.WaitpictureBox);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ACH Parser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.helpPanel.ResumeLayout(false);
            this.helpPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorsDataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.fileContextMenuStrip.ResumeLayout(false);
            this.entryContextMenuStrip.ResumeLayout(false);
            this.AddendaContextMenuStrip2.ResumeLayout(false);
            this.validatingMsgPanel.ResumeLayout(false);
            this.validatingMsgPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openACHFileToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolStripMenuItem about;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridView errorsDataGridView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton validateToolStripButton;
        private System.ComponentModel.BackgroundWorker validatorBackgroundWorker;
        private System.Windows.Forms.TreeView achTreeView;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AddEntryToToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private SummaryPanel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel validatingMsgPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem createFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBatchToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker DownloadACHDirectorybackgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appSettingsToolStripMenuItem;
        private System.Windows.Forms.ImageList ToolbarImageList;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker AddBatchBackgroundWorker;
        private System.ComponentModel.BackgroundWorker ReNumberBatchesBackgroundWorker;
        private System.Windows.Forms.PictureBox WaitpictureBox;
        private System.Windows.Forms.Label InfoLabel;
        private System.ComponentModel.BackgroundWorker UpdatePaddingBackgroundWorker;
        private System.Windows.Forms.ContextMenuStrip fileContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sECCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem returnReasonCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nOCChangeCodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateACHRDFIDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reNumberBatchesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem reNumberEntriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixPaddingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem importBatchesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeODFIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goToControlRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeODFIToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem rebalanceFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeEffectiveEntryDatesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip entryContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip AddendaContextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem deleteAddendaToolStripMenuItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem deleteMultipleBatchesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMultipleToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importCsvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawBatchTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawFileTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rawTextToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toggleCheckBoxesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeFileToolStripMenuItem;
        private System.Windows.Forms.DataGridViewLinkColumn Column1;
        private System.Windows.Forms.ToolStripMenuItem addBatchFromTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBatchToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addBatchFromTemplateToolStripMenuItem1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ToolStripMenuItem saveAsTemplateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savedBatchTemplatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savedTransactionTemplatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEntryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMultipleEntriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedEntriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aCHOnUsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateOFACListToolStripMenuItem;
        private System.Windows.Forms.Panel helpPanel;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.ToolStripMenuItem fTPToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem uToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeYourPasswordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAuditLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem orderByEffectiveEntryDateToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem manualOFACScanToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker OFACbackgroundWorker;
        private System.Windows.Forms.ToolStripMenuItem emailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aCHFileProToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem genaratePDFReportFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generatePDFReportForSelectedIATTransactionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMultipleIATTransactiopnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deriveReturnsToolStripMenuItem;
    }
}
