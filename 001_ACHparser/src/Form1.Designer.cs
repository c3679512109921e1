using ACHparser.Classes;
using ACHparser.Dialogs;
using ACHparser.Dialogs.Settings;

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
