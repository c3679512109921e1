using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;
using ACHparser.Interfaces;

namespace ACHparser
{
    public partial class Form1
    {
        /// <summary>
        /// The entry the addenda editors attach their new records to.
        /// </summary>
        private class ScratchEntry : IRecordAccessor
        {
            public RecordBase record { get; set; }
        }

        private void addBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            int batchCount = root.ACHRecord.children.Count;
            new AddBatchSelectionDialog(this).ShowDialog(this);
            // AddBatch inserts the batch, its control, tree nodes and padding; the file control and
            // the line numbers are left to the window.
            if (root.ACHRecord.children.Count > batchCount)
            {
                Util.FixFileControl(root.ACHRecord);
                SetDataGridRowNumbers();
                updateTreeText();
            }
        }

        private void AddEntryToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ACHParserTreeNode node = achTreeView.SelectedNode as ACHParserTreeNode;
            if (node == null || !node.ACHRecord.IsBatchHeader)
            {
                return;
            }
            addEntryToBatch(node.ACHRecord);
        }

        /// <summary>
        /// Opens AddEntry2 for the batch, filled from a template's text when one is given, and puts
        /// the saved entry with its addenda just before the batch control. AddEntry2 logs the
        /// addition. Returns the new entry, or null when nothing was added.
        /// </summary>
        private RecordBase addEntryToBatch(RecordBase batch, params string[] template)
        {
            bool isReturn = Util.BatchHasRegularReturns(batch) || Util.BatchHasDishonoredReturns(batch) || Util.BatchHasContestedDishonoredReturns(batch);
            ReturnType returnType = Util.BatchHasDishonoredReturns(batch) ? ReturnType.DishonoredReturn : Util.BatchHasContestedDishonoredReturns(batch) ? ReturnType.ContestedDishonoredReturn : ReturnType.RegularReturn;
            bool isNoc = Util.BatchHasRegularNOCEntries(batch) || Util.BatchHasRefusedNOCEntries(batch);
            NOCType nocType = Util.BatchHasRefusedNOCEntries(batch) ? NOCType.RefusedNOC : NOCType.RegularNOC;

            AddEntry2 dlg = new AddEntry2(batch.SecCode, Util.BatchHasOriginationEntries(batch), isReturn, returnType, isNoc, nocType, Util.BatchIsCrossBorder(batch), batch, true, newScratchEntryRow(""), Util.GetValidTraceNumber(batch), template);
            dlg.ShowDialog(this);
            if (!dlg.AddedSussessfully)
            {
                return null;
            }
            RecordBase entry = spliceRecord(batch, dlg.record, ACHGridDataSource.Rows.IndexOf(batch.controlRecord.recordRow));
            foreach (RecordBase addenda in dlg.record.children)
            {
                spliceRecord(entry, addenda, ACHGridDataSource.Rows.IndexOf(batch.controlRecord.recordRow));
            }
            updateEditedFile(batch);
            return entry;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ACHParserTreeNode node = achTreeView.SelectedNode as ACHParserTreeNode;
            if (node == null || !node.ACHRecord.IsEntryDetail)
            {
                return;
            }
            RecordBase entry = node.ACHRecord;
            AddAddendaToEntrySelectionDialog choice = new AddAddendaToEntrySelectionDialog(entry);
            choice.ShowDialog(this);
            bool isReturn = choice.IsRegReturn || choice.IsDisReturn || choice.IsContestedDisReturn;
            bool isNoc = choice.IsRegNOC || choice.IsRefusedNOC;
            if (!isReturn && !isNoc)
            {
                return;
            }
            ReturnType returnType = choice.IsDisReturn ? ReturnType.DishonoredReturn : choice.IsContestedDisReturn ? ReturnType.ContestedDishonoredReturn : ReturnType.RegularReturn;
            NOCType nocType = choice.IsRefusedNOC ? NOCType.RefusedNOC : NOCType.RegularNOC;
            bool crossBorder = Util.BatchIsCrossBorder(entry.parent);

            // The editors save into tables with ID and EntryID columns, so they get a scratch copy
            // of the entry; the records they add to it are then spliced into the file.
            ScratchEntry scratch = new ScratchEntry();
            scratch.record = new RecordBase(newScratchEntryRow(entry.RecordText));
            scratch.record.parent = entry.parent;
            DataTable addendaTable = scratch.record.recordRow.Table.DataSet.Tables["Addenda"];
            DataRow addendaRow = addendaTable.NewRow();
            addendaTable.Rows.Add(addendaRow);
            if (entry.SecCode == "IAT")
            {
                // IAT entries are offered regular returns and regular NOCs only.
                AddAddendaIATSolo dlg = new AddAddendaIATSolo("IAT", false, isReturn, isReturn ? "Regular Return" : "", isNoc, crossBorder, isNoc ? "Regular NOC" : "", scratch.record, true, addendaRow);
                dlg.ShowDialog(this);
                if (!dlg.AddedSussessfully)
                {
                    return;
                }
            }
            else
            {
                AddAddenda2 dlg = new AddAddenda2(entry.SecCode, false, isReturn, returnType, isNoc, crossBorder, nocType, scratch, true, addendaRow);
                dlg.ShowDialog(this);
                if (!dlg.AddSuccessFull)
                {
                    return;
                }
            }

            RecordBase last = entry.children.Count > 0 ? entry.children[entry.children.Count - 1] : entry;
            int index = ACHGridDataSource.Rows.IndexOf(last.recordRow) + 1;
            foreach (RecordBase addenda in scratch.record.children)
            {
                spliceRecord(entry, addenda, index++);
            }
            updateEditedFile(entry.parent);
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.AddedAddenda, DateTime.Now, "Added Addenda To Entry: " + AuditLogMgr.RenderSummary(entry));
        }

        private void importBatchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            ImportBatches dlg = new ImportBatches(this);
            dlg.ShowDialog(this);
            if (dlg.addBatchSuccessful)
            {
                updateTreeText();
                AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.ImportedBatches, DateTime.Now, "Imported " + dlg.totalBatchesAdded + " Batches " + AuditLogMgr.RenderSummary(root.ACHRecord));
            }
        }

        private void deleteAddendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ACHParserTreeNode node = achTreeView.SelectedNode as ACHParserTreeNode;
            if (node == null || !node.ACHRecord.IsAddenda)
            {
                return;
            }
            RecordBase addenda = node.ACHRecord;
            RecordBase batch = addenda.parent.parent;
            string summary = AuditLogMgr.RenderSummary(addenda.parent);
            DeleteAddenda(addenda);
            updateEditedFile(batch);
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.DeletedAddenda, DateTime.Now, "Deleted Addenda From Entry: " + summary);
        }

        private void deleteSelectedEntriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            List<RecordBase> batches = new List<RecordBase>();
            foreach (ACHParserTreeNode batchNode in root.Nodes)
            {
                foreach (ACHParserTreeNode entryNode in batchNode.Nodes)
                {
                    if (entryNode.Checked)
                    {
                        AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.DeletedEntryTransaction, DateTime.Now, "Deleted Entry: " + AuditLogMgr.RenderSummary(entryNode.ACHRecord));
                        // Deleting the last entry of a batch deletes the batch.
                        ACHOnUsMgr.DeleteEntry(entryNode.ACHRecord);
                        if (!batches.Contains(batchNode.ACHRecord))
                        {
                            batches.Add(batchNode.ACHRecord);
                        }
                    }
                }
            }
            updateAfterDelete(batches);
        }

        private void deleteMultipleBatchesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            foreach (ACHParserTreeNode batchNode in root.Nodes)
            {
                if (batchNode.Checked)
                {
                    AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.DeletedBatch, DateTime.Now, "Deleted Batch: " + AuditLogMgr.RenderSummary(batchNode.ACHRecord));
                    // Deleting the last batch empties the file.
                    ACHOnUsMgr.DeleteBatch(batchNode.ACHRecord);
                }
            }
            updateAfterDelete(new List<RecordBase>());
        }

        private void selectMultipleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            achTreeView.CheckBoxes = true;
        }

        private void toggleCheckBoxesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            achTreeView.CheckBoxes = !achTreeView.CheckBoxes;
        }

        private void reNumberBatchesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            updateBatchSequenceNumbers();
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.RenumberedBatches, DateTime.Now, "Renumbered Batches");
        }

        private void fixPaddingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            Util.FixPadding(ACHGridDataSource);
            Util.FixFileControl(root.ACHRecord);
            SetDataGridRowNumbers();
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.FixedPadding, DateTime.Now, "Fixed Padding");
        }

        private void rebalanceFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Valid)
            {
                return;
            }
            foreach (RecordBase batch in root.ACHRecord.children)
            {
                Util.FixBatchControl(batch);
            }
            Util.FixFileControl(root.ACHRecord);
            AuditLogMgr.LogEntry(_LoginUser, AuditLogAction.RebalancedFile, DateTime.Now, "Rebalanced File");
        }

        /// <summary>
        /// A new entry row of a scratch DataSet laid out like AddBatch's contentDataSet: the entry
        /// and addenda editors write their display columns and link addenda to the entry's ID.
        /// </summary>
        private static DataRow newScratchEntryRow(string recordText)
        {
            DataSet scratch = new DataSet();
            DataTable entries = scratch.Tables.Add("EntryDetail");
            entries.Columns.Add("ID", typeof(int)).AutoIncrement = true;
            entries.Columns.Add("Contents");
            entries.Columns.Add("Transaction Code");
            entries.Columns.Add("DFI AccountNumber");
            entries.Columns.Add("Receiving ABA");
            entries.Columns.Add("Amount");
            DataTable addenda = scratch.Tables.Add("Addenda");
            addenda.Columns.Add("ID", typeof(int)).AutoIncrement = true;
            addenda.Columns.Add("Contents");
            addenda.Columns.Add("EntryID", typeof(int));
            return entries.Rows.Add(null, recordText);
        }

        /// <summary>
        /// Inserts a copy of an entry or addenda at the grid index and links it under parent and
        /// its tree node, as buildACHObjectModel does.
        /// </summary>
        private RecordBase spliceRecord(RecordBase parent, RecordBase source, int index)
        {
            DataRow row = ACHGridDataSource.NewRow();
            row[0] = SchemaMgr.getXMLTranslationTag(source.RecordText.Substring(0, 1));
            row[1] = source.RecordText;
            ACHGridDataSource.Rows.InsertAt(row, index);
            RecordBase record = new RecordBase(row);
            record.parent = parent;
            parent.children.Add(record);
            if (record.IsEntryDetail)
            {
                record.treeViewNode = new ACHParserTreeNode("EntryDetail (" + record.SecCode + ")", (int)RecordDataType.EntryDetail, 7);
            }
            else
            {
                record.treeViewNode = new ACHParserTreeNode("Addenda (" + record.SecCode + ")", (int)RecordDataType.Addendum, 6);
            }
            record.treeViewNode.ACHRecord = record;
            parent.treeViewNode.Nodes.Add(record.treeViewNode);
            return record;
        }

        /// <summary>
        /// After checked entries or batches were deleted: drops their tree nodes, renumbers the
        /// remaining batches and rebalances the ones that lost entries. An emptied file leaves an
        /// empty window.
        /// </summary>
        private void updateAfterDelete(List<RecordBase> batches)
        {
            if (root.ACHRecord.recordRow == null)
            {
                achTreeView.Nodes.Clear();
                Valid = false;
                return;
            }
            for (int i = root.Nodes.Count - 1; i >= 0; i--)
            {
                ACHParserTreeNode batchNode = (ACHParserTreeNode)root.Nodes[i];
                if (!root.ACHRecord.children.Contains(batchNode.ACHRecord))
                {
                    batchNode.Remove();
                    continue;
                }
                for (int j = batchNode.Nodes.Count - 1; j >= 0; j--)
                {
                    if (!batchNode.ACHRecord.children.Contains(((ACHParserTreeNode)batchNode.Nodes[j]).ACHRecord))
                    {
                        batchNode.Nodes.RemoveAt(j);
                    }
                }
            }
            updateBatchSequenceNumbers();
            foreach (RecordBase batch in batches)
            {
                if (root.ACHRecord.children.Contains(batch))
                {
                    Util.FixBatchControl(batch);
                }
            }
            updateEditedFile(null);
        }

        /// <summary>
        /// Brings the window up to date after records were added or removed: the batch's control,
        /// padding, the file control, line numbers and the tree's counts.
        /// </summary>
        private void updateEditedFile(RecordBase batch)
        {
            if (batch != null)
            {
                Util.FixBatchControl(batch);
            }
            Util.FixPadding(ACHGridDataSource);
            Util.FixFileControl(root.ACHRecord);
            SetDataGridRowNumbers();
            updateTreeText();
        }

        private void updateTreeText()
        {
            root.Text = "File  [Batch Count: " + root.Nodes.Count + " ]";
            foreach (ACHParserTreeNode batchNode in root.Nodes)
            {
                batchNode.Text = "Batch (" + batchNode.ACHRecord.SecCode + ") " + batchNode.Nodes.Count;
            }
        }
    }
}
