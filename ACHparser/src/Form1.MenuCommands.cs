using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;

namespace ACHparser
{
    public partial class Form1
    {
        /// <summary>
        /// The item's text is used as the path to open.
        /// </summary>
        private void recentFilesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ImportAchFile(e.ClickedItem.Text);
        }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            // The line-feed choice is made before the file name, and decides below whether records
            // are separated by line breaks or written back to back.
            LineFeedSelection lineFeedDialog = new LineFeedSelection();
            lineFeedDialog.ShowDialog(this);

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = "Save ACH file as.";
            // Suggests the open file's own name, so saving over it is one click.
            saveDialog.FileName = currentFile;
            if (saveDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            using (StreamWriter w = File.CreateText(saveDialog.FileName))
            {
                // Rows go out in table order; column 1 holds the record text.
                foreach (DataRow row in this.ACHGridDataSource.Rows)
                {
                    // Short rows are padded to the record length, as DeriveReturnsDetails writes them.
                    string record = row[1].ToString().PadRight(FileConstants.FILE_RECORD_LENGTH);
                    // Without line breaks, a reader can only split records by position, so each
                    // must be exactly FILE_RECORD_LENGTH long. PadRight lengthens short rows but
                    // never cuts long ones.
                    if (lineFeedDialog.AddNewLine)
                    {
                        w.WriteLine(record);
                    }
                    else
                    {
                        w.Write(record);
                    }
                }
            }
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.SavedFile, DateTime.Now, "Saved file as: [" + saveDialog.FileName + "] " + AuditLogMgr.RenderSummary(root.ACHRecord));
            Util.SaveRecentFile(saveDialog.FileName);
            // The old " [path]" is stripped with currentFile before it is replaced on the next
            // line; swapping these two lines would leave the old name in the title.
            this.Text = this.Text.Replace(" [" + currentFile + "]", "") + " [" + saveDialog.FileName + "]";
            currentFile = saveDialog.FileName;
        }

        private void closeFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = null;
            this.errorsDataGridView.DataSource = null;
            achTreeView.Nodes.Clear();
            this.ACHGridDataSource = null;
            Valid = false;
            // root becomes an empty placeholder node rather than null. Valid = false is what keeps
            // the menu commands from using it.
            root = new ACHParserTreeNode("null");
            // Must run before currentFile is cleared, or the old name stays in the title.
            this.Text = this.Text.Replace(" [" + currentFile + "]", "");
            currentFile = null;
        }

        private void achTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The node is selected first so the menu handlers, which all read SelectedNode, act on
            // the node that was clicked. Control records match no branch and get no menu.
            achTreeView.SelectedNode = e.Node;
            RecordBase record = ((ACHParserTreeNode)e.Node).ACHRecord;
            ContextMenuStrip menu = null;
            if (record.IsFileHeader)
            {
                menu = fileContextMenuStrip;
            }
            else if (record.IsBatchHeader)
            {
                menu = contextMenuStrip1;
            }
            else if (record.IsEntryDetail)
            {
                menu = entryContextMenuStrip;
            }
            else if (record.IsAddenda)
            {
                menu = AddendaContextMenuStrip2;
            }
            if (menu != null)
            {
                menu.Show(achTreeView, e.Location);
            }
        }

        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These menu items are reached only by right-clicking a node, which sets SelectedNode.
            achTreeView.SelectedNode.ExpandAll();
        }

        private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            achTreeView.SelectedNode.Collapse(false);
        }

        private void goToControlRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordBase batch = ((ACHParserTreeNode)achTreeView.SelectedNode).ACHRecord;
            dataGridView1.Select();
            // Finds the grid row by the control record's position in the table. This holds only
            // while the grid shows rows in table order.
            dataGridView1.CurrentCell = dataGridView1.Rows[this.ACHGridDataSource.Rows.IndexOf(batch.controlRecord.recordRow)].Cells[0];
        }

        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modeless; closing it disposes it, so a new one is made next time.
            if (searchFilterDialog == null || searchFilterDialog.IsDisposed)
            {
                searchFilterDialog = new SearchPanelDialog();
                searchFilterDialog.Show(this);
            }
            // Brings the dialog to the front whether it was just made or already open.
            searchFilterDialog.Activate();
        }

        private void fileToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "CSV files (*.csv)|*.csv";
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                File.WriteAllText(saveDialog.FileName, CSVExportMgr.Print(root.ACHRecord));
            }
        }

        private void aCHFileProToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            ACHParserTreeNode node = achTreeView.SelectedNode as ACHParserTreeNode;
            // Prints the selected record, or the whole file when no node is selected.
            RecordBase record = node != null ? node.ACHRecord : root.ACHRecord;
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "HTML files (*.html)|*.html";
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                File.WriteAllText(saveDialog.FileName, PrintMgr.Print(record));
                AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.Print, DateTime.Now, "Printed to: [" + saveDialog.FileName + "] " + AuditLogMgr.RenderSummary(record));
            }
        }

        private void emailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            EmailForm emailForm = new EmailForm(root.ACHRecord);
            emailForm.ShowDialog(this);
        }

        private void changeYourPasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputDialog dlg = new InputDialog("Change Password", "New password", "Confirm new password", true);
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // On a mismatch nothing is changed and the user must start over.
            if (dlg.FirstValue != dlg.SecondValue)
            {
                MessageBox.Show(this, "The passwords do not match.", "Error");
                return;
            }
            Membership.UpdatePassword(_LoginUser, dlg.FirstValue);
        }

        private void viewAuditLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A fixed name in the temp folder, overwritten on each view.
            string path = Path.Combine(Path.GetTempPath(), "AuditLog.html");
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.ViewedAuditLog, DateTime.Now, "Viewed Audit Log");
            File.WriteAllText(path, AuditLogMgr.GetAudlitLogHtml(AuditLogMgr.AuditData.Tables[0]));
            Util.ShellOpen(path);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Audit entries are written to storage here, when the form closes.
            AuditLogMgr.saveAuditData();
        }
    }
}
