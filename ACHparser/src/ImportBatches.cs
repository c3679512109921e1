/*
 * Imports batches from a fixed-width NACHA file chosen by the user and appends them to the file
 * open in the main form. The click handler reads and normalises the text, then passes it to a
 * background worker. The worker slices it into records, tags each record by type in a table, and
 * writes an XML outline that SchemaMgr validates. The completion handler runs on the UI thread. If
 * any validation error exists it lists the errors and changes nothing. Otherwise it splices the
 * rows and tree nodes into the main form's root record, then rebuilds padding, totals and
 * numbering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace ACHparser
{
    public partial class ImportBatches : Form
    {
         /// <summary>
         /// Holds the path of the last chosen file; it is only assigned here.
         /// </summary>
         private string currentFile ;
         private Form1 mainForm ;
         /// <summary>
         /// Counts batch headers merged during the completion handler; it is never reset, so
         /// repeated imports on one form accumulate.
         /// </summary>
         public Int32 totalBatchesAdded ;
         /// <summary>
         /// Becomes true only after a full merge, just before the form closes.
         /// </summary>
         public Boolean addBatchSuccessful ;
         /// <summary>
         /// The main form is kept because the completion handler edits its root record, tree and
         /// grid directly.
         /// </summary>
         public ImportBatches(Form1 mainForm)
         {
             this.mainForm = mainForm;
             InitializeComponent();
         }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string targetFile = openFileDialog.FileName;
                if (!File.Exists(targetFile))
                {
                    MessageBox.Show(this, "File does not exist.", "Error");
                    return;
                }

                currentFile = targetFile;

                // The true argument lets a byte order mark override Encoding.Default when the
                // stream starts with one.
                StreamReader sr = new StreamReader(File.Open(targetFile, FileMode.Open, FileAccess.Read), Encoding.Default, true);
                string text = sr.ReadToEnd();
                sr.Close();

                // Line breaks are removed only when at least one \n exists, so records may arrive
                // one per line or as one unbroken stream.
                if (text.IndexOf("\n") >= 0)
                {
                    text = text.Replace("\n", "");
                    text = text.Replace("\r", "");
                }
                    

                // Every record must be exactly FILE_RECORD_LENGTH characters with no separator, so
                // the stripped length must divide evenly.
                if (text.Length % FileConstants.FILE_RECORD_LENGTH != 0)
                {
                    MessageBox.Show(this, "File length is not a multiple of 94.", "Error");
                    return;
                }

                // The button stays disabled while the worker runs so a second import cannot start;
                // it is re-enabled only on an error or on validation failures.
                WaitpictureBox.Visible = true;
                InfoLabel.Text = "Importing and Validating Batches..";
                InfoLabel.Visible = true;
                button1.Enabled = false;
                backgroundWorker1.RunWorkerAsync(text);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            String content = e.Argument.ToString();
            Int64 lineCount = 0;
            // This is exact division, because the click handler rejected any length that was not a
            // multiple of the record length.
            Int64 numberOfLines = content.Length / FileConstants.FILE_RECORD_LENGTH;
            String[] lines = new String[numberOfLines];
            Int32 stride = FileConstants.FILE_RECORD_LENGTH;
            Int32 position = 0;
            

            Int64 lastIndex = content.Length - 1;
            StringBuilder sb = new StringBuilder();


            // The XML goes to an in-memory stream that is handed to SchemaMgr.validate once the
            // root element is closed.
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.ConformanceLevel = ConformanceLevel.Auto;
            XmlWriter xmlWriter = XmlWriter.Create(ms, settings);
            XmlDocument doc = new XmlDocument();
            DataTable dtContent = new DataTable();
            dtContent.Columns.Add("Record Type");
            dtContent.Columns.Add("Record Contents");
            xmlWriter.WriteStartElement("File");
            // The position advances one record at a time. For example, a 188-character content
            // with stride 94 reads at 0 and 94, then stops at 188.
            while (position < lastIndex)
            {
                lines[lineCount] = content.Substring(position, stride);
                // A record that begins with this long run of nines counts as padding and is tagged
                // "Padding" instead of by its first character.
                if (!lines[lineCount].StartsWith("99999999999999999999999999999999999999999999999999999999999999999999999999999999999999999999"))
                {
                    // The first character of a record is its record type code.
                    String recordType = lines[lineCount][0].ToString();
                    try
                    {
                         // Each record becomes an empty element, so the XML carries only the order
                         // of record kinds, not field contents.
                         xmlWriter.WriteStartElement(SchemaMgr.getXMLTranslationTag(recordType));
                         xmlWriter.WriteEndElement();

                         DataRow dtContentRow = dtContent.NewRow();
                         dtContentRow[0] = SchemaMgr.getXMLTranslationTag(recordType);
                         dtContentRow[1] = lines[lineCount];
                         dtContent.Rows.Add(dtContentRow);
                   
                    }
                    catch (RecordTypeNotVaildException)
                    {
                        // An unknown type code is kept as an InvalidRecordIdentifier element and
                        // row, so it still takes part in validation and stays in the table.
                        xmlWriter.WriteStartElement("InvalidRecordIdentifier");
                        xmlWriter.WriteEndElement();

                        DataRow dtContentRow = dtContent.NewRow();
                        dtContentRow[0] = "InvalidRecordIdentifier";
                        dtContentRow[1] = lines[lineCount];
                        dtContent.Rows.Add(dtContentRow);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure shows a message, and that record is left out of both
                        // the XML and the table.
                        MessageBox.Show(ex.Message + " ----- " + ex.StackTrace);
                    }
                }
                else
                {
                    xmlWriter.WriteStartElement("Padding");
                    xmlWriter.WriteEndElement();

                    DataRow dtContentRow = dtContent.NewRow();
                    dtContentRow[0] = "Padding";
                    dtContentRow[1] = lines[lineCount];
                    dtContent.Rows.Add(dtContentRow);
                }
                position += stride;
                lineCount += 1;
            }
            // The root element is closed and the writer flushed so the stream holds the whole
            // document before validation reads it.
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();

            Object[] finalResult = new Object[3];
            List<ValidationErrorInfo> errorLines = SchemaMgr.validate(ms);

            finalResult[0] = dtContent;
            finalResult[1] = errorLines;
            e.Result = finalResult;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker exception hides the wait image and allows another attempt without touching
            // the main form.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                WaitpictureBox.Visible = false;
                button1.Enabled = true;
            }
            else if (e.Cancelled)
                ;
            else
            {
                Object[] result = (Object[])e.Result;
                DataTable importDT = (result[0]) as DataTable;
                DataTable dtErrorLines = new DataTable();
                dtErrorLines.Columns.Add("Line Number");
                dtErrorLines.Columns.Add("Error Message");

                List<ValidationErrorInfo> errorLines = (result[1]) as List<ValidationErrorInfo>;
                // A single validation error aborts the merge. The errors are shown in the grid by
                // line number and the form stays open.
                if (errorLines.Count > 0)
                {
                    foreach (ValidationErrorInfo vei in errorLines)
                    {
                        DataRow dr = dtErrorLines.NewRow();
                        dr[0] = vei.LineNumber.ToString();
                        dr[1] = vei.Message;
                        dtErrorLines.Rows.Add(dr);
                    }
                    
                    button1.Enabled = true;
                    errorsDataGridView.DataSource = dtErrorLines;
                    errorsDataGridView.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                    errorsDataGridView.Columns[1].Width = 600;
                    return;
                }

           

                //now remove Padding, File Control and File Header Records
                RemovePaddingFileHeaderControl(importDT);

                DataRow fileControlRowOriginal = mainForm.root.ACHRecord.controlRecord.recordRow; // this is the insertion point

                // These placeholder nodes carry the current batch and the current entry across
                // loop iterations. Records must arrive in header, detail, addenda, control order
                // for the links to be correct.
                ACHParserTreeNode HeaderNode = new ACHParserTreeNode("", 0, 0);
                ACHParserTreeNode DetailNode = new ACHParserTreeNode("", 0, 0);
                for (var i = 0; i < importDT.Rows.Count; i++)
                {
                    DataRow drFileRecordRow = fileControlRowOriginal.Table.NewRow();
                    drFileRecordRow[0] = importDT.Rows[i][0];
                    drFileRecordRow[1] = importDT.Rows[i][1];

                    // Each row is inserted at the file control row's current index, so it lands
                    // just before that row and after the rows inserted earlier, which keeps the
                    // imported order.
                    fileControlRowOriginal.Table.Rows.InsertAt(drFileRecordRow, fileControlRowOriginal.Table.Rows.IndexOf(fileControlRowOriginal));
                    RecordBase newRecord = new RecordBase(drFileRecordRow);

                    // A batch header is attached to the file root record right away. Its tree node
                    // joins the tree only when the matching batch control arrives.
                    if (newRecord.IsBatchHeader)
                    {
                        totalBatchesAdded += 1;
                        HeaderNode = new ACHParserTreeNode("Batch (" + newRecord.SecCode + ")", (int)RecordDataType.Batch, 7);
                        HeaderNode.ACHRecord = newRecord;
                        newRecord.treeViewNode = HeaderNode;
                        newRecord.parent = mainForm.root.ACHRecord;
                        newRecord.parent.children.Add(newRecord);
                    }
                    else if (newRecord.IsBatchControl)
                    {
                        // A batch control gets no node of its own; it shares the header's node and
                        // is linked back to the header record.
                        HeaderNode.ACHRecord.controlRecord = newRecord;
                        newRecord.treeViewNode = HeaderNode;
                        newRecord.headerRecord = HeaderNode.ACHRecord;
                        HeaderNode.ACHRecord.controlRecordRow = drFileRecordRow;
                        mainForm.root.Nodes.Add(HeaderNode);
                    }
                    else if (newRecord.IsEntryDetail)
                    {
                        // An entry detail is attached to the batch opened by the most recent
                        // header.
                        newRecord.parent = HeaderNode.ACHRecord;
                        newRecord.parent.children.Add(newRecord);
                        DetailNode = new ACHParserTreeNode("EntryDetail (" + newRecord.SecCode + ")", (int)RecordDataType.EntryDetail, 7);
                        DetailNode.ACHRecord = newRecord;
                        newRecord.treeViewNode = DetailNode;
                        HeaderNode.Nodes.Add(DetailNode);
                    }
                    else if (newRecord.IsAddenda)
                    {
                        // An addenda is attached to the most recent entry detail.
                        newRecord.parent = DetailNode.ACHRecord;
                        newRecord.parent.children.Add(newRecord);
                        ACHParserTreeNode AddendaNode = new ACHParserTreeNode("Addenda (" + newRecord.SecCode + ")", (int)RecordDataType.Addendum, 6);
                        AddendaNode.ACHRecord = newRecord;
                        newRecord.treeViewNode = AddendaNode;
                        DetailNode.Nodes.Add(AddendaNode);
                    }

                }

                // Rebuild the Padding - Always the last rows of the File
                List<DataRow> rowsToRemove = new List<DataRow>();
                // Existing padding rows are collected first and removed afterwards, so they can be
                // re-added after the newly inserted records.
                foreach (DataRow dr in mainForm.root.ACHRecord.recordRow.Table.Rows)
                {
                    if (dr[1].ToString().StartsWith("99999999999999999999999999999999999999"))
                        rowsToRemove.Add(dr);
                }
                foreach (DataRow removeRow in rowsToRemove)
                    mainForm.root.ACHRecord.recordRow.Table.Rows.Remove(removeRow);


                Int32 lineCount = mainForm.root.ACHRecord.recordRow.Table.Rows.Count;
                Int32 numberOfLinesToAdd = 0;
                // Pads the row count up to a multiple of 10. For example, 7 rows get 3 padding
                // rows, 23 rows get 7 to reach 30, and 40 rows get none.
                if (lineCount < 10)
                {
                    numberOfLinesToAdd = 10 - lineCount;
                }
                else if (lineCount % 10 != 0)
                {
                    numberOfLinesToAdd = 10 - (lineCount % 10);
                }

                for (var x = 0; x < numberOfLinesToAdd; x++)
                {
                    DataRow drFileRecordRow = mainForm.root.ACHRecord.recordRow.Table.NewRow();
                    drFileRecordRow[0] = "Padding";
                    drFileRecordRow[1] = Util.getPaddingString();
                    mainForm.root.ACHRecord.recordRow.Table.Rows.Add(drFileRecordRow);
                }



                // Once the rows are merged, the batch count label, the file control record, the
                // batch sequence numbers and the grid row numbers are refreshed through the main
                // form's helpers.
                mainForm.ValidateContentBtn.Enabled = true;
                mainForm.root.Text = "File [ Batch Count: " + mainForm.root.ACHRecord.children.Count + " ]";
                Util.FixFileControl(mainForm.root.ACHRecord);
                mainForm.updateBatchSequenceNumbers();
                mainForm.SetDataGridRowNumbers();

                this.addBatchSuccessful = true;
                this.Close();
            }
        }

        /// <summary>
        /// Drops rows whose contents begin with 1 or 9 (file header, file control and padding in
        /// NACHA), because the target file keeps its own. Rows are gathered first because removing
        /// them inside the foreach would break the enumeration.
        /// </summary>
        private void RemovePaddingFileHeaderControl(DataTable dt)
        {
            List<DataRow> rowsToRemove = new List<DataRow>();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[1].ToString().StartsWith("1") || dr[1].ToString().StartsWith("9"))
                    rowsToRemove.Add(dr);
            }
            for (var i = 0; i < rowsToRemove.Count; i++)
            {
                dt.Rows.Remove(rowsToRemove[i]);
            }
        }

        private void ImportBatches_Load(object sender, EventArgs e)
        {

        }
    }
}
