/*
 * Main-form commands that build on the loaded ACH file. They open the returns derivation window,
 * save and list batch and entry templates, add a batch or an entry from a template, and split the
 * file into on-us and other transactions saved as two files. Commands that need a loaded file
 * return silently unless Valid holds. A template batch is spliced into both the grid table
 * ACHGridDataSource and the tree under root, with each record bound to its new grid row and tree
 * node. The commands that save, add or extract write an audit entry for _LoginUser.
 */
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
        private void deriveReturnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            // One modeless DeriveReturn window is kept. Once the user closes it, it is disposed
            // and a new one is made; otherwise the open one is brought forward.
            if (deriveReturnDialog == null || deriveReturnDialog.IsDisposed)
            {
                deriveReturnDialog = new DeriveReturn();
                deriveReturnDialog.Show(this);
            }
            else
            {
                deriveReturnDialog.Activate();
            }
        }

        private void saveAsTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected tree node must be an ACHParserTreeNode; its record decides which kind
            // of template is saved.
            saveAsTemplate(((ACHParserTreeNode)achTreeView.SelectedNode).ACHRecord);
        }

        /// <summary>
        /// Saves a batch header (with its entries, addenda and control) or an entry detail as a
        /// template under the name and description the user gives.
        /// </summary>
        private void saveAsTemplate(RecordBase record)
        {
            InputDialog dlg = new InputDialog("Save as Template", "Template name", "Description");
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // A batch header saves the batch with its records, and any other record saves as an
            // entry template. FirstValue is the template name and SecondValue the description.
            bool isBatch = record.IsBatchHeader;
            string saved = isBatch ? TemplateMgr.SaveBatchAsTemplate(record, dlg.FirstValue, dlg.SecondValue) : TemplateMgr.SaveEntryDetailAsTemplate(record, dlg.FirstValue, dlg.SecondValue);
            // An empty returned string means the save failed, and nothing is audited.
            if (saved.Length == 0)
            {
                MessageBox.Show(this, "The template could not be saved.", "Error");
                return;
            }
            AuditLogMgr.LogEntry(_LoginUser, isBatch ? AuditLogAction.AddedBatchTemplate : AuditLogAction.AddedTransactionTemplate, DateTime.Now, "Saved template [" + dlg.FirstValue + "] " + AuditLogMgr.RenderSummary(record));
        }

        private void savedBatchTemplatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing false opens the list for viewing only; the add commands pass true and then
            // read SelectedTemplate.
            new TemplateList(TemplateMgr.GetBatchTemplates(), false).ShowDialog(this);
        }

        private void savedTransactionTemplatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new TemplateList(TemplateMgr.GetEntryTemplates(), false).ShowDialog(this);
        }

        private void addBatchFromTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            TemplateList picker = new TemplateList(TemplateMgr.GetBatchTemplates(), true);
            if (picker.ShowDialog(this) != DialogResult.OK || picker.SelectedTemplate == null)
            {
                return;
            }
            RecordBase batch = TemplateMgr.GetBatchFromTemplateFile(picker.SelectedTemplate);
            // A null batch means the template file could not be read, and nothing is added to the
            // grid or tree.
            if (batch == null)
            {
                MessageBox.Show(this, "The template could not be read.", "Error");
                return;
            }

            // The template's records move into the grid before the file control, in file order,
            // keeping the links GetBatchFromTemplateFile made between them.
            ACHParserTreeNode batchNode = new ACHParserTreeNode("Batch (" + batch.SecCode + ")", (int)RecordDataType.Batch, 7);
            // Each insert lands just above the file control, which moves down one row. With the
            // file control at row 10, the header takes row 10, the first entry row 11, its first
            // addenda row 12, and so on, keeping file order.
            insertBeforeFileControl(batch, batchNode);
            foreach (RecordBase entry in batch.children)
            {
                ACHParserTreeNode entryNode = new ACHParserTreeNode("EntryDetail (" + entry.SecCode + ")", (int)RecordDataType.EntryDetail, 7);
                insertBeforeFileControl(entry, entryNode);
                batchNode.Nodes.Add(entryNode);
                foreach (RecordBase addenda in entry.children)
                {
                    ACHParserTreeNode addendaNode = new ACHParserTreeNode("Addenda (" + addenda.SecCode + ")", (int)RecordDataType.Addendum, 6);
                    insertBeforeFileControl(addenda, addendaNode);
                    entryNode.Nodes.Add(addendaNode);
                }
            }
            // The batch control goes in last, after every entry and addenda, and shares the
            // batch's tree node.
            insertBeforeFileControl(batch.controlRecord, batchNode);
            // insertBeforeFileControl replaced controlRecord.recordRow with the new grid row, so
            // controlRecordRow must be pointed at that same row.
            batch.controlRecordRow = batch.controlRecord.recordRow;
            // The batch is linked to the file record, and its node to the root, only after all its
            // rows are in the grid.
            batch.parent = root.ACHRecord;
            root.ACHRecord.children.Add(batch);
            root.Nodes.Add(batchNode);
            updateBatchSequenceNumbers();
            updateEditedFile(null);
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.AddedBatchFromTemplate, DateTime.Now, "Added batch from template: " + AuditLogMgr.RenderSummary(batch));
        }

        private void addEntryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordBase batch = ((ACHParserTreeNode)achTreeView.SelectedNode).ACHRecord;
            // The selected node's record is the batch the entry goes into; its entry templates are
            // offered for picking.
            TemplateList picker = new TemplateList(TemplateMgr.GetEntryTemplates(batch), true);
            if (picker.ShowDialog(this) != DialogResult.OK || picker.SelectedTemplate == null)
            {
                return;
            }
            RecordBase entry = addEntryToBatch(batch, TemplateMgr.GetEntryData(picker.SelectedTemplate));
            // A null result means addEntryToBatch added nothing, so nothing is audited.
            if (entry == null)
            {
                return;
            }
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.AddedEntryTransactionFromTemplate, DateTime.Now, "Added entry from template: " + AuditLogMgr.RenderSummary(entry));
        }

        /// <summary>
        /// Copies the record's two grid columns into a new ACHGridDataSource row. The row goes at
        /// the file control's current index, pushing the file control down one. The record is then
        /// bound to the new row, and record and tree node are linked both ways. The file control
        /// row must already be in ACHGridDataSource for the index lookup to find it.
        /// </summary>
        private void insertBeforeFileControl(RecordBase record, ACHParserTreeNode node)
        {
            DataRow row = ACHGridDataSource.NewRow();
            row[0] = record.recordRow[0];
            row[1] = record.recordRow[1];
            ACHGridDataSource.Rows.InsertAt(row, ACHGridDataSource.Rows.IndexOf(root.ACHRecord.controlRecord.recordRow));
            record.recordRow = row;
            record.treeViewNode = node;
            node.ACHRecord = record;
        }

        private void aCHOnUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            InputDialog dlg = new InputDialog("ACH On-Us", "RDFI routing number", "ODFI routing number (optional)");
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            ACHOnUsResults onUs, other;
            // GetAchOnUs fills onUs and other from the whole file record and the two routing
            // numbers the user entered; the ODFI may be left blank.
            ACHOnUsMgr.GetAchOnUs(root.ACHRecord, dlg.FirstValue, dlg.SecondValue, out onUs, out other);
            // Each part gets its own save prompt. A part with no data, or a cancelled prompt, puts
            // an empty path into the audit text.
            string onUsFile = saveAchText(onUs.FileData, "on-us transactions");
            string otherFile = saveAchText(other.FileData, "other transactions");
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.ExtractedAchOnUs, DateTime.Now, "Extracted ACH On-Us for RDFI " + dlg.FirstValue + ": [" + onUsFile + "] [" + otherFile + "]");
        }

        /// <summary>
        /// Writes a whole ACH file's text where the user chooses; returns the path, or "" when there
        /// is nothing to write or the user cancels.
        /// </summary>
        private string saveAchText(string fileData, string what)
        {
            // Null file data means that part has no transactions, so the user is told and no
            // dialog opens.
            if (fileData == null)
            {
                MessageBox.Show(this, "There are no " + what + " to save.", "ACH On-Us");
                return "";
            }
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Title = "Save the " + what + " as";
            if (saveDialog.ShowDialog(this) != DialogResult.OK)
            {
                return "";
            }
            // WriteAllText replaces any file already at the chosen path.
            File.WriteAllText(saveDialog.FileName, fileData);
            return saveDialog.FileName;
        }
    }
}
