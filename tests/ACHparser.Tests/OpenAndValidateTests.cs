/*
 * Opens ACH sample files through the main window and checks what parsing and validation report.
 * Each test builds or alters a file, starts the window and opens the file. It then reads the error
 * list, the tree summary and the content grid through the Ui helpers. Altered copies are written
 * to fixed names in the output folder and replaced on each run. The cases cover clean samples,
 * single-field faults, reversal batches, encrypted input, a bad line length, and validation after
 * a cell is edited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ACHparser.Classes;
using Xunit;

namespace ACHparser.Tests
{
    public class OpenAndValidateTests
    {
        private static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// The expected tree strings follow Ui.Tree's format, with the file node first and then one
        /// part per batch in file order, separated by " | ".
        /// </summary>
        [Theory]
        [InlineData("ppd_ccd.ach", "File  [Batch Count: 2 ] | Batch (PPD) 3: 0 1 0 | Batch (CCD) 2: 1 0")]
        [InlineData("iat.ach", "File  [Batch Count: 1 ] | Batch (IAT) 1: 7")]
        [InlineData("returns.ach", "File  [Batch Count: 2 ] | Batch (PPD) 2: 1 1 | Batch (PPD) 1: 1")]
        [InlineData("noc.ach", "File  [Batch Count: 2 ] | Batch (COR) 1: 1 | Batch (COR) 1: 1")]
        [InlineData("adv.ach", "File  [Batch Count: 1 ] | Batch (ADV) 3: 0 0 0")]
        [InlineData("other_sec.ach", "File  [Batch Count: 4 ] | Batch (CBR) 1: 1 | Batch (POS) 1: 1 | Batch (MTE) 1: 1 | Batch (CTX) 1: 2")]
        public void SampleFileOpensWithItsTreeAndNoError(string sample, string tree)
        {
            string path = Path.Combine(Output, "Samples", sample);
            string[] lines = File.ReadAllLines(path);
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Open(main, path);

                // A clean sample must raise no error and give one grid row per file line. Each row
                // holds the 1-based line number in Column1 and the raw text in cell 2, and an
                // import row must be the last audit entry.
                Assert.Empty(Ui.Errors(main));
                Assert.Equal(tree, Ui.Tree(main));
                Assert.Equal(lines.Length, main.FileContentGrid.Rows.Count);
                for (int i = 0; i < lines.Length; i++)
                {
                    Assert.Equal((i + 1).ToString(), main.FileContentGrid.Rows[i].Cells["Column1"].Value);
                    Assert.Equal(lines[i], main.FileContentGrid.Rows[i].Cells[2].Value);
                }
                DataTable audit = AuditLogMgr.AuditData.Tables[0];
                Assert.StartsWith("Imported File: [" + path + "]", (string)audit.Rows[audit.Rows.Count - 1]["Description"]);
            });
        }

        [Theory]
        [InlineData(3, 12, "8", 3, "Entry Detail's [CheckDigit](8) does not match the computed check digit(9)")]
        [InlineData(7, 11, "0015600061", 7, "BatchControl's [EntryHash](0015600061) does not match the computed EntryHash(0015600006)")]
        [InlineData(7, 5, "000005", 7, "Batch Control's [EntryAddendaCount](000005) does not match the actual count of Entries/Addenda (000004)")]
        [InlineData(7, 21, "000000004501", 7, "Batch Control's [DebitTotalAmount](000000004501) does not match the total for the debit entries(000000004500)")]
        [InlineData(7, 33, "000000212551", 7, "Batch Control's [CreditTotalAmount](000000212551) does not match the total for the credit entries(000000212550)")]
        [InlineData(13, 2, "000003", 13, "File Control's [BatchCount](000003) does not match the actual number of batches in the file (000002)")]
        [InlineData(13, 8, "000003", 13, "File Control's [BlockCount](000003) does not match the actual BlockCount for the file (000002)")]
        [InlineData(13, 14, "00000008", 13, "File Control's [EntryAddendaCount](00000008) does not match the actual number of entries/addenda in the file (00000007)")]
        [InlineData(13, 22, "0030800012", 13, "FileControl's [EntryHash](0030800012) does not match the computed EntryHash(0030800011)")]
        [InlineData(13, 32, "000000004501", 13, "File Control's [DebitTotalAmount](000000004501) does not match the total for the debit entries(000000004500)")]
        [InlineData(13, 44, "000000385051", 13, "File Control's [CreditTotalAmount](000000385051) does not match the total for the credit entries(000000385050)")]
        [InlineData(3, 2, "25", 3, "[TransactionCode](25) Must be one of the following values (21,22,23,24,26,")]
        [InlineData(8, 1, "6", 8, "invalid child element 'EntryDetail'")]
        [InlineData(5, 1, "4", 5, "invalid child element 'InvalidRecordIdentifier'")]
        [InlineData(5, 1, "'", 5, "invalid child element 'InvalidRecordIdentifier'")]
        [InlineData(1, 24, "261327", 1, "The [FileCreationDate](261327) is not the correct date format(YYMMDD)")]
        [InlineData(3, 4, "+", 3, "[RDFI](+9100001) Should be numeric")]
        public void RuleFaultIsReportedOnItsLine(int line, int column, string text, int errorLine, string message)
        {
            string[] lines = File.ReadAllLines(Path.Combine(Output, "Samples", "ppd_ccd.ach"));
            lines[line - 1] = lines[line - 1].Remove(column - 1, text.Length).Insert(column - 1, text);
            string path = Path.Combine(Output, "altered.ach");
            File.WriteAllLines(path, lines);
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Open(main, path);

                // Errors are listed as "line: text", so the prefix check ties the message to the
                // altered line.
                Assert.Contains(Ui.Errors(main), delegate(string e) { return e.StartsWith(errorLine + ": ") && e.Contains(message); });
            });
        }

        [Fact]
        public void ReversalBatchesPassTheReversalRules()
        {
            // Writes reversal text over columns 51 to 63 of the second line and columns 54 to 63
            // of the eighth, and sets columns 2 and 3 of the ninth to 55. No error may then
            // mention REVERSAL or credit TransactionCodes.
            string[] lines = File.ReadAllLines(Path.Combine(Output, "Samples", "ppd_ccd.ach"));
            lines[1] = lines[1].Remove(50, 13).Insert(50, "WEBREVERSAL  ");
            lines[7] = lines[7].Remove(53, 10).Insert(53, "B REVERSAL");
            lines[8] = lines[8].Remove(1, 2).Insert(1, "55");
            string path = Path.Combine(Output, "reversal.ach");
            File.WriteAllLines(path, lines);
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Open(main, path);

                Assert.DoesNotContain(Ui.Errors(main), delegate(string e) { return e.Contains("REVERSAL") || e.Contains("credit TransactionCodes"); });
            });
        }

        [Fact]
        public void EncryptedFileIsDecryptedFirst()
        {
            // Each line is encrypted with Membership's settings and appended with no separator,
            // and the text EncryptedFile is added at the end. The open must decrypt before
            // parsing, since the expected tree is the plain sample's.
            StringBuilder file = new StringBuilder();
            foreach (string line in File.ReadAllLines(Path.Combine(Output, "Samples", "ppd_ccd.ach")))
            {
                file.Append(Membership.Encrypt(line, Membership.passPhrase, Membership.saltValue, Membership.hashAlgorithm, Membership.passwordIterations, Membership.initVector, Membership.keySize));
            }
            string path = Path.Combine(Output, "encrypted.ach");
            File.WriteAllText(path, file + "EncryptedFile");
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Open(main, path);

                Assert.Empty(Ui.Errors(main));
                Assert.Equal("File  [Batch Count: 2 ] | Batch (PPD) 3: 0 1 0 | Batch (CCD) 2: 1 0", Ui.Tree(main));
            });
        }

        [Fact]
        public void LineOf93CharactersIsRefused()
        {
            string[] lines = File.ReadAllLines(Path.Combine(Output, "Samples", "adv.ach"));
            // Cutting the first line to 93 characters makes the file length no longer a multiple
            // of 94. The open then shows that message and loads neither the grid nor the tree.
            lines[0] = lines[0].Substring(0, 93);
            string path = Path.Combine(Output, "short.ach");
            File.WriteAllLines(path, lines);
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Open(main, path);

                Assert.Contains("File length is not a multiple of 94.", Ui.Messages);
                Assert.Null(main.FileContentGrid.DataSource);
                Assert.Empty(main.ACHTreeView.Nodes);
            });
        }

        [Fact]
        public void ValidateAfterAnEditReportsTheFaultAndClickingItSelectsTheRecord()
        {
            string path = Path.Combine(Output, "Samples", "ppd_ccd.ach");
            Ui.Run(delegate
            {
                // Starts without the full licence, which keeps the toolbar scan button disabled
                // after validation.
                Form1 main = Ui.StartMainWindow(false);
                string title = main.Text;
                // Opening a second file must replace the first in the window title, which shows
                // only the last path.
                Ui.Open(main, Path.Combine(Output, "Samples", "noc.ach"));
                Ui.Open(main, path);
                Assert.Equal(title + " [" + path + "]", main.Text);

                string entry = (string)main.ACHGridDataSource.Rows[2][1];
                // Row 2 is the third line. Setting its 12th character to 8 is the check digit
                // fault from the theory above, raised here by the validate button instead of the
                // open.
                main.ACHGridDataSource.Rows[2][1] = entry.Remove(11, 1).Insert(11, "8");
                Ui.Click(main, "validateToolStripButton");
                Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });
                Assert.Equal(new[] { "3: Entry Detail's [CheckDigit](8) does not match the computed check digit(9)" }, Ui.Errors(main));
                Assert.False(Ui.Field<ToolStripButton>(main, "toolStripButton1").Enabled);

                DataGridView errors = Ui.Field<DataGridView>(main, "errorsDataGridView");
                // OnCellMouseClick is protected, so reflection is used to click column 1 of the
                // first error row. The content grid must then move to row index 2, the line the
                // error names.
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(errors, new object[] { new DataGridViewCellMouseEventArgs(1, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                Assert.Equal(2, main.FileContentGrid.CurrentCell.RowIndex);
            });
        }

    }
}
