/*
 * Handles the main form's participant-directory commands. A modal download dialog runs, and a
 * saved result updates the last-updated setting and the audit log. The RDFI table can be refreshed
 * in the background. Clicking an entry detail line shows its directory entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ACHparser.Classes;

namespace ACHparser
{
    public partial class Form1 : Form
    {
        private void updateACHRDFIDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DownLoadACHParticipants downloadForm = new DownLoadACHParticipants();
            downloadForm.ShowDialog(this);
            // Paticipants keeps the downloaded text only when the directory was saved.
            if (!string.IsNullOrEmpty(downloadForm.Paticipants) && downloadForm.Paticipants != "Cancelled")
            {
                Properties.Settings.Default.DateParticipantsDatabaseLastUpdated = DateTime.Now;
                Properties.Settings.Default.Save();
                AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.UpdatedAchDirectory, DateTime.Now, "Updated ACH Directory");
            }
        }

        private void StartRDFITableUpdate()
        {
            // The File menu stays disabled and the wait picture and label stay shown from here on.
            // BeginInvoke runs UpdateRDFITable on a thread-pool thread and hands it
            // UpdateRDFIComplete as the callback, with this form as its state.
            this.fileToolStripMenuItem.Enabled = false;
            this.WaitpictureBox.Visible = true;
            this.InfoLabel.Visible = true;
            asyncDelegete = new CallMethodAsyncNoArgs(RDFIMgr.UpdateRDFITable);
            asyncDelegete.BeginInvoke(new AsyncCallback(UpdateRDFIComplete), this);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so only clicks on a real row's line-number column go
            // on.
            if (e.RowIndex < 0 || e.ColumnIndex != Column1.Index)
            {
                return;
            }
            string recordText = dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
            // Only entry detail records are looked up, and only once the directory has been
            // updated.
            if (recordText.StartsWith("6") && RDFIMgr.directoryUpdated)
            {
                // RDFI and check digit, as EntryRDFIValidator reads them.
                DataRow[] rows = RDFIMgr.Query(recordText.Substring(3, 9));
                // With no match nothing is shown; with several, only the first row's routing
                // numbers are shown.
                if (rows.Length > 0)
                {
                    ParticipantInfo info = new ParticipantInfo(rows[0]["RoutingNumber"].ToString(), rows[0]["NewRoutingNumber"].ToString());
                    info.ShowDialog(this);
                }
            }
        }
    }
}
