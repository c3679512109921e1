using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ACHparser.Classes;
using MigraDocCore.Rendering;
using PdfSharpCore.Fonts;

namespace ACHparser
{
    public partial class Form1
    {
        private void manualOFACScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            // The menus stay disabled until RunWorkerCompleted. A second RunWorkerAsync while the
            // worker is busy throws InvalidOperationException.
            this.validatingMsgPanel.Visible = true;
            label2.Text = "Scanning....";
            this.validatingMsgPanel.BringToFront();
            // Disabling the strips keeps toolStripButton1's own state, which the licence sets.
            this.toolStrip1.Enabled = false;
            menuStrip1.Enabled = false;
            // The scan runs on a worker thread, so DoWork must not touch any control.
            this.OFACbackgroundWorker.RunWorkerAsync(this.root.ACHRecord);
            this.progressBar1.Visible = true;
            this.toolStripStatusLabel1.Text = "OFAC Scan....";

            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.OFACScan, DateTime.Now, "OFAC Scan");
        }

        private void OFACbackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Scan findings are collected here and handed back through e.Result. They are shown on
            // the UI thread.
            List<ValidationErrorInfo> errors = new List<ValidationErrorInfo>();
            ((RecordBase)e.Argument).OFACSCAN(errors);
            ((BackgroundWorker)sender).ReportProgress(100);
            e.Result = errors;
        }

        private void OFACbackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The UI is restored before checking for errors, so a failed scan does not leave the
            // menus disabled.
            this.validatingMsgPanel.Visible = false;
            this.toolStrip1.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.progressBar1.Visible = false;
            this.toolStripStatusLabel1.Text = "";
            // When DoWork threw, reading e.Result would throw too, so the message is shown and the
            // method returns first.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            ShowErrors((List<ValidationErrorInfo>)e.Result);
        }

        private void genaratePDFReportFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveIATReport(false);
        }

        private void generatePDFReportForSelectedIATTransactionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveIATReport(true);
        }

        /// <summary>
        /// Writes the PDF report of the file's IAT entries (only the checked ones when asked) where
        /// the user chooses, then opens it.
        /// </summary>
        private void SaveIATReport(bool checkedOnly)
        {
            if (!Valid)
            {
                return;
            }
            List<RecordBase> entries = new List<RecordBase>();
            // Only two levels are walked: batches under the root, then entries under each batch.
            // When checkedOnly is false, every IAT entry is taken, checked or not. An empty list
            // is still rendered.
            foreach (ACHParserTreeNode batchNode in this.root.Nodes)
            {
                foreach (ACHParserTreeNode entryNode in batchNode.Nodes)
                {
                    if (entryNode.ACHRecord.SecCode == "IAT" && (entryNode.Checked || !checkedOnly))
                    {
                        entries.Add(entryNode.ACHRecord);
                    }
                }
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = "Save PDF report as.";
            saveDialog.Filter = "PDF files (*.pdf)|*.pdf";
            if (saveDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The fonts the report names are missing on Unix; the same resolver every time, as
            // PdfSharpCore ignores setting it again.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                GlobalFontSettings.FontResolver = ReportFontResolver.Instance;
            }
            // true asks MigraDoc for Unicode text encoding.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = PdfReportMgr.CreateDocument(entries);
            renderer.RenderDocument();
            renderer.PdfDocument.Save(saveDialog.FileName);
            Util.ShellOpen(saveDialog.FileName);
        }
    }
}
