/*
 * Drives the main form through its editing commands and checks the result in the grid, the tree
 * and the audit log. It also checks Util.FixPadding and Util.GetValidTraceNumber directly. Each UI
 * test runs inside Ui.Run, opens a sample file, and registers Ui.OnOpen handlers for the dialogs a
 * command will open before clicking the menu item; the assertions come last. Validate waits for
 * validation to finish before reading errors. Line and SetLine read and write records by 1-based
 * grid line, and Audit lists the logged action names in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;
using Xunit;

namespace ACHparser.Tests
{
    public class EditingJobsTests
    {

        [Fact]
        public void AddBatchAppendsTheEnteredBatchAndTheFileStillValidates()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // The handlers answer the selection dialog, the batch editor and the entry editor
                // that the add batch command opens. The batch editor's buttons go through Later,
                // so the entry editor opens only after its handler has returned.
                Ui.OnOpen<AddBatchSelectionDialog>(delegate(AddBatchSelectionDialog d)
                {
                    Find<RadioButton>(d, "originationRadioButton").Checked = true;
                    Find<ComboBox>(d, "secComboBox").SelectedItem = "PPD";
                    Later(d, "nextButton");
                });
                Ui.OnOpen<AddBatch>(delegate(AddBatch b)
                {
                    Fill(b, "CompanyName", "ACME BONUS", "CompanyID", "1234567890", "CompanyEntryDesc", "BONUS", "EffectiveEntryDate", "260430", "ODFI", "07640125");
                    Later(b, "addEntryButton", "saveButton");
                });
                Ui.OnOpen<AddEntry>(delegate(AddEntry en)
                {
                    Fill(en, "TransactionCode", "22", "RDFI", "09100001", "AccountNumber", "55500", "Amount", "0000050000", "IndividualName", "PAT BONUS", "AddendaRecordIndicator", "0");
                    Find<Button>(en, "saveButton").PerformClick();
                });

                Ui.Click(main, "addBatchToolStripMenuItem");

                Assert.Empty(Validate(main));
                // The new PPD batch is appended as the third batch, after the sample's PPD and CCD
                // batches.
                Assert.Equal("File  [Batch Count: 3 ] | Batch (PPD) 3: 0 1 0 | Batch (CCD) 2: 1 0 | Batch (PPD) 1: 0", Ui.Tree(main));
                Assert.StartsWith("5200ACME BONUS", Line(main, 13));
                // RDFI 09100001 gets check digit 9. The weights 3,7,1,3,7,1,3,7 give
                // 0+63+1+0+0+0+0+7 = 71, and 80 - 71 = 9, so the record holds 091000019 followed
                // by account 55500.
                Assert.StartsWith("62209100001955500", Line(main, 14));
                Assert.StartsWith("9000003000002", Line(main, 16));
                Assert.Contains("AddedBatch", Audit());
            });
        }

        [Fact]
        public void AddEntryPutsTheEntryBeforeTheBatchControlWithTheNextTraceNumber()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // Selects the first batch, the PPD one, as the batch the entry is added to.
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0];
                Ui.OnOpen<AddEntry2>(delegate(AddEntry2 d)
                {
                    Fill(d, "TransactionCode", "22", "RDFI", "09100001", "AccountNumber", "55500", "Amount", "0000050000", "IndividualName", "PAT BONUS", "AddendaRecordIndicator", "0");
                    Find<Button>(d, "saveButton").PerformClick();
                });

                Ui.Click(main, "AddEntryToToolStripMenuItem");

                Assert.Empty(Validate(main));
                // The PPD batch grows from three entries to four, and the new one has no addenda.
                Assert.Equal("File  [Batch Count: 2 ] | Batch (PPD) 4: 0 1 0 0 | Batch (CCD) 2: 1 0", Ui.Tree(main));
                Assert.StartsWith("62209100001955500", Line(main, 7));
                // The trace number is ODFI 07640125 followed by 0000004, one more than the highest
                // suffix already in the batch, as GetValidTraceNumber computes.
                Assert.EndsWith("076401250000004", Line(main, 7));
                // The batch control now counts 5 records: four entries plus the one addenda.
                Assert.StartsWith("8200000005", Line(main, 8));
                // Exactly one AddedEntryTransaction action is logged, so the add is audited once.
                Assert.Single(Audit().FindAll(delegate(string a) { return a == "AddedEntryTransaction"; }));
            });
        }

        [Fact]
        public void AddEntryToABatchOfAnUnknownSecCodeShowsWhyAndCannotSave()
        {
            string ach = Path.Combine(Path.GetTempPath(), "unknown_sec_" + Guid.NewGuid() + ".ach");
            // The temporary copy is the sample with the PPD batch's SEC code replaced by the
            // unknown code ZZZ.
            File.WriteAllText(ach, File.ReadAllText(Path.Combine(Ui.Samples, "ppd_ccd.ach")).Replace("1234567890PPDPAYROLL", "1234567890ZZZPAYROLL"));
            Ui.Run(delegate
            {
                // The sample is opened first to get a main form, and the altered copy is then
                // opened into it.
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                Ui.Open(main, ach);
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0];
                // The tree is captured before the command so the final assertion can show that
                // cancelling left the file unchanged.
                string tree = Ui.Tree(main);
                bool saveEnabled = true;
                string header = "";
                Ui.OnOpen<AddEntry2>(delegate(AddEntry2 d)
                {
                    // Both values are read inside the handler, before the cancel click closes the
                    // dialog.
                    saveEnabled = Find<Button>(d, "saveButton").Enabled;
                    header = Find<Label>(d, "headerLabel").Text;
                    Find<Button>(d, "cancelButton").PerformClick();
                });

                Ui.Click(main, "AddEntryToToolStripMenuItem");

                Assert.False(saveEnabled);
                Assert.Contains("ZZZ", header);
                Assert.Equal(tree, Ui.Tree(main));
            });
        }

        [Fact]
        public void AddEntryKeepsIatAddendaSequenceNumbersWhenItsAddendaAreEdited()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("iat.ach");
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0];
                // The two addenda-editor handlers are registered in the order the addenda dialogs
                // are expected to open. The first answers the addenda added by addAddendaButton.
                // The second answers the one reopened by double-clicking the first row, and
                // selects tab 7 before saving.
                Ui.OnOpen<AddAddendaIAT>(delegate(AddAddendaIAT a) { SaveUnchecked(a); });
                Ui.OnOpen<AddAddendaIAT>(delegate(AddAddendaIAT a)
                {
                    Ui.Field<TabControl>(a, "addendaTabControl").SelectedIndex = 7;
                    SaveUnchecked(a);
                });
                Ui.OnOpen<AddEntry2>(delegate(AddEntry2 d)
                {
                    // BeginInvoke defers the clicks until this handler has returned and the entry
                    // editor runs its own message loop, so the addenda dialogs they open can be
                    // answered.
                    d.BeginInvoke((MethodInvoker)delegate
                    {
                        Find<Button>(d, "addAddendaButton").PerformClick();
                        DoubleClickFirstRow(Find<DataGridView>(d, "entryContentGridView"));
                        SaveUnchecked(d);
                    });
                });

                Ui.Click(main, "AddEntryToToolStripMenuItem");

                // The new IAT entry ends up with nine addenda, beside the existing entry's seven.
                Assert.Equal("File  [Batch Count: 1 ] | Batch (IAT) 2: 7 9", Ui.Tree(main));
                Assert.StartsWith("717", Line(main, 19));
                // Characters 83-86 of the edited 717 addenda still hold sequence number 0008.
                Assert.Equal("0008", Line(main, 19).Substring(83, 4));
            });
        }

        [Fact]
        public void AddEntryToAnIatDishonoredReturnBatchWritesItsReturnAddenda()
        {
            string ach = Path.Combine(Path.GetTempPath(), "iat_dishonored_" + Guid.NewGuid() + ".ach");
            List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(Ui.Samples, "iat.ach")));
            // The third line's entry gets transaction code 21, and a 799 R61 return addenda is
            // inserted at index 10. That addenda is padded to 79 characters before its trace
            // number.
            lines[2] = "621" + lines[2].Substring(3);
            lines.Insert(10, "799R61076401250000001".PadRight(79) + "076401250000001");
            File.WriteAllLines(ach, lines.ToArray());
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                Ui.Open(main, ach);
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0];
                Ui.OnOpen<AddAddendaIAT>(delegate(AddAddendaIAT a)
                {
                    // Tab 9 of the addenda editor is chosen, and every DishonoredReturnReasonCode
                    // box found is set to R61.
                    Ui.Field<TabControl>(a, "addendaTabControl").SelectedIndex = 9;
                    foreach (Control box in a.Controls.Find("DishonoredReturnReasonCode", true))
                    {
                        box.Text = "R61";
                    }
                    SaveUnchecked(a);
                });
                Ui.OnOpen<AddEntry2>(delegate(AddEntry2 d)
                {
                    d.BeginInvoke((MethodInvoker)delegate
                    {
                        Find<Button>(d, "addAddendaButton").PerformClick();
                        SaveUnchecked(d);
                    });
                });

                Ui.Click(main, "AddEntryToToolStripMenuItem");

                Assert.Equal("File  [Batch Count: 1 ] | Batch (IAT) 2: 8 10", Ui.Tree(main));
                Assert.StartsWith("799R61", Line(main, 22));
            });
        }

        [Fact]
        public void AddAddendaGivesAReturnEntryItsMissingReturnAddenda()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("return_missing_addenda.ach");
                // The sample opens with validation errors because its return entry lacks its
                // return addenda.
                Assert.NotEmpty(Ui.Errors(main));
                // Selects the first entry of the only batch.
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0].Nodes[0];
                Ui.OnOpen<AddAddendaToEntrySelectionDialog>(delegate(AddAddendaToEntrySelectionDialog d)
                {
                    Find<RadioButton>(d, "regularReturnradioButton").Checked = true;
                    Find<Button>(d, "button1").PerformClick();
                });
                Ui.OnOpen<AddAddenda2>(delegate(AddAddenda2 d)
                {
                    Fill(d, "ReturnReasonCode", "R01", "OriginalEntryTraceNumber", "076401250000001", "OriginalReceivingDFIIdentification", "09100001");
                    Find<Button>(d, "saveButton").PerformClick();
                });

                Ui.Click(main, "toolStripMenuItem1");

                Assert.Empty(Validate(main));
                Assert.Equal("File  [Batch Count: 1 ] | Batch (PPD) 1: 1", Ui.Tree(main));
                // The added 799 record carries reason R01 and the original trace number, and it
                // ends with the original RDFI 09100001 followed by 0000001.
                Assert.StartsWith("799R01076401250000001", Line(main, 4));
                Assert.EndsWith("091000010000001", Line(main, 4));
                Assert.Contains("AddedAddenda", Audit());
            });
        }

        [Fact]
        public void ImportBatchesAppendsTheOtherFilesBatches()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // The file dialog that the import command opens is answered with returns.ach.
                Ui.AnswerFileDialog(Path.Combine(Ui.Samples, "returns.ach"));
                Ui.OnOpen<ImportBatches>(delegate(ImportBatches d) { Later(d, "button1"); });

                Ui.Click(main, "importBatchesToolStripMenuItem");

                // The last imported batch must have its control row in the main grid's table, not
                // in a table belonging to the other file.
                Assert.Same(main.ACHGridDataSource, main.root.ACHRecord.children[3].controlRecordRow.Table);
                Assert.Empty(Validate(main));
                // The two batches of returns.ach follow the sample's two, so the batch count
                // becomes 4.
                Assert.Equal("File  [Batch Count: 4 ] | Batch (PPD) 3: 0 1 0 | Batch (CCD) 2: 1 0 | Batch (PPD) 2: 1 1 | Batch (PPD) 1: 1", Ui.Tree(main));
                Assert.Contains("ImportedBatches", Audit());
            });
        }

        [Fact]
        public void DeleteAddendaRemovesAStrayAddendaFromGridAndTree()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("stray_addenda.ach");
                Assert.NotEmpty(Ui.Errors(main));
                // Selects the addenda under the first entry of the first batch.
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0].Nodes[0].Nodes[0];

                Ui.Click(main, "deleteAddendaToolStripMenuItem");

                Assert.Empty(Validate(main));
                Assert.Equal("File  [Batch Count: 1 ] | Batch (PPD) 1: 0", Ui.Tree(main));
                Assert.StartsWith("8200000001", Line(main, 4));
                // The five records left (file header, batch header, entry, batch control, file
                // control) are padded with five rows to a block of ten.
                Assert.Equal(10, main.FileContentGrid.Rows.Count);
                Assert.Contains("DeletedAddenda", Audit());

                Ui.Open(main, Path.Combine(Ui.Samples, "ppd_ccd.ach"));
                // Deletes the addenda of the first batch's second entry, leaving that batch's
                // three entries without addenda.
                main.ACHTreeView.SelectedNode = main.ACHTreeView.Nodes[0].Nodes[0].Nodes[1].Nodes[0];
                Ui.Click(main, "deleteAddendaToolStripMenuItem");
                Assert.Empty(Validate(main));
                Assert.Equal("File  [Batch Count: 2 ] | Batch (PPD) 3: 0 0 0 | Batch (CCD) 2: 1 0", Ui.Tree(main));
            });
        }

        [Fact]
        public void DeleteSelectedEntriesRemovesTheCheckedEntryWithItsAddenda()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // Turns on tree checkboxes so entries can be marked for deletion.
                Ui.Click(main, "selectMultipleEntriesToolStripMenuItem");
                Assert.True(main.ACHTreeView.CheckBoxes);
                // Marks the first batch's second entry, the one that has an addenda.
                main.ACHTreeView.Nodes[0].Nodes[0].Nodes[1].Checked = true;

                Ui.Click(main, "deleteSelectedEntriesToolStripMenuItem");

                Assert.Empty(Validate(main));
                Assert.Equal("File  [Batch Count: 2 ] | Batch (PPD) 2: 0 0 | Batch (CCD) 2: 1 0", Ui.Tree(main));
                Assert.StartsWith("62704400003", Line(main, 4));
                Assert.Contains("DeletedEntryTransaction", Audit());
            });
        }

        [Fact]
        public void DeleteSelectedBatchesRenumbersTheBatchesLeft()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                Ui.Click(main, "selectMultipleToolStripMenuItem");
                // Marks the whole PPD batch.
                main.ACHTreeView.Nodes[0].Nodes[0].Checked = true;

                Ui.Click(main, "deleteMultipleBatchesToolStripMenuItem");

                Assert.Empty(Validate(main));
                Assert.Equal("File  [Batch Count: 1 ] | Batch (CCD) 2: 1 0", Ui.Tree(main));
                Assert.EndsWith("CCDVENDOR PAYAPR 26260428   1076401250000001", Line(main, 2));
                Assert.Contains("DeletedBatch", Audit());
                // The toggle command turns the checkboxes back off.
                Ui.Click(main, "toggleCheckBoxesToolStripMenuItem");
                Assert.False(main.ACHTreeView.CheckBoxes);
            });
        }

        [Fact]
        public void RenumberBatchesNumbersHeaderAndControlByPosition()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                SetLine(main, 8, Line(main, 8).Substring(0, 87) + "0000009");
                SetLine(main, 12, Line(main, 12).Substring(0, 87) + "0000009");

                Ui.Click(main, "reNumberBatchesToolStripMenuItem1");

                // Renumbered by position, the second batch gets 0000002 in both its header and its
                // control.
                Assert.EndsWith("0000002", Line(main, 8));
                Assert.EndsWith("0000002", Line(main, 12));
                Assert.Empty(Validate(main));
            });
        }

        [Fact]
        public void FixPaddingRefillsTheLastBlockAndTheBlockCount()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                string control = Line(main, 13);
                SetLine(main, 13, control.Substring(0, 7) + "000009" + control.Substring(13));
                // The file's 13 records come with 7 padding rows. The last five are removed and
                // one padding row is put after the file header, so the padding is both short and
                // misplaced.
                for (int i = 0; i < 5; i++)
                {
                    main.ACHGridDataSource.Rows.RemoveAt(main.ACHGridDataSource.Rows.Count - 1);
                }
                DataRow pad = main.ACHGridDataSource.NewRow();
                pad[0] = "Padding";
                pad[1] = new string('9', 94);
                main.ACHGridDataSource.Rows.InsertAt(pad, 1);

                Ui.Click(main, "fixPaddingToolStripMenuItem1");

                Assert.Equal(20, main.FileContentGrid.Rows.Count);
                Assert.StartsWith("5200ACME PAYROLL", Line(main, 2));
                Assert.Equal(control, Line(main, 13));
                Assert.Equal("20", main.FileContentGrid.Rows[19].Cells["Column1"].Value);
                Assert.Empty(Validate(main));
            });
        }

        [Fact]
        public void FixPaddingMakesWholeBlocksOfTenWithThePaddingLast()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Record Type");
            table.Columns.Add("Record Contents");
            // Rows 4 and 9 are padding, which leaves 11 records.
            for (int i = 0; i < 13; i++)
            {
                table.Rows.Add(i % 5 == 4 ? "Padding" : "Record", i % 5 == 4 ? new string('9', 94) : "record " + i);
            }

            Util.FixPadding(table);

            // Eleven records round up to two blocks: records in rows 0-10, then nine padding rows.
            Assert.Equal(20, table.Rows.Count);
            Assert.Equal("record 12", table.Rows[10][1]);
            Assert.Equal(new string('9', 94), table.Rows[11][1]);
            table.Rows.Clear();
            // An empty table still gets one block of ten rows.
            Util.FixPadding(table);
            Assert.Equal(10, table.Rows.Count);
        }

        [Theory]
        [InlineData("ppd_ccd.ach")]
        [InlineData("iat.ach")]
        public void RebalanceRecomputesBatchAndFileControls(string sample)
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample(sample);
                Dictionary<int, string> controls = new Dictionary<int, string>();
                // Each batch control keeps only characters 44-78 and each file control only its
                // tail from 55; the rest is zeroed. Every original line is remembered by its line
                // number.
                for (int line = 1; line <= main.FileContentGrid.Rows.Count; line++)
                {
                    string text = Line(main, line);
                    if (text.StartsWith("8"))
                    {
                        controls[line] = text;
                        SetLine(main, line, "8" + new string('0', 43) + text.Substring(44, 35) + new string('0', 15));
                    }
                    else if (text.StartsWith("9") && !text.StartsWith("99"))
                    {
                        controls[line] = text;
                        SetLine(main, line, "9" + new string('0', 54) + text.Substring(55));
                    }
                }

                Ui.Click(main, "rebalanceFileToolStripMenuItem");

                // Rebalancing must rebuild each control line exactly as it was.
                foreach (KeyValuePair<int, string> control in controls)
                {
                    Assert.Equal(control.Value, Line(main, control.Key));
                }
            });
        }

        [Fact]
        public void ValidTraceNumberIsTheOdfiAndOneMoreThanTheHighestSuffix()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Record Type");
            table.Columns.Add("Record Contents");
            // The batch header's ODFI, 07640125, becomes the prefix of the expected trace number.
            RecordBase batch = new RecordBase(table.Rows.Add("BatchHeader", "5200ACME PAYROLL                        1234567890PPDPAYROLL   APR 26260428   1076401250000001"));
            // Each entry puts the ODFI and one of these suffixes at position 79. The highest
            // numeric suffix is 7 and 00000AB does not raise it, so the next trace ends 0000008.
            foreach (string suffix in new string[] { "0000003", "0000007", "00000AB" })
            {
                RecordBase entry = new RecordBase(table.Rows.Add("EntryDetail", "6".PadRight(79) + "07640125" + suffix));
                entry.parent = batch;
                batch.children.Add(entry);
            }

            Assert.Equal("076401250000008", Util.GetValidTraceNumber(batch));
        }

        /// <summary>
        /// Saves an editor with its validation suppressed.
        /// </summary>
        private static void SaveUnchecked(Form form)
        {
            Find<CheckBox>(form, "suppressCheckBox").Checked = true;
            // AddAddendaIAT names its save button SaveButton; the other editors use saveButton.
            Find<Button>(form, form is AddAddendaIAT ? "SaveButton" : "saveButton").PerformClick();
        }

        private static void DoubleClickFirstRow(DataGridView grid)
        {
            // OnCellDoubleClick is protected, so reflection raises it for column 1 of row 0,
            // reaching the grid's handlers as a user double-click would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 0) });
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls and takes the first match; when nothing matches, indexing
            // the empty result throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Sets the named boxes of a record editor: name, value, name, value...
        /// </summary>
        private static void Fill(Form form, params string[] namesAndValues)
        {
            // Steps by two: namesAndValues[i] is a control name and namesAndValues[i + 1] its
            // text.
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                Find<Control>(form, namesAndValues[i]).Text = namesAndValues[i + 1];
            }
        }

        /// <summary>
        /// Clicks the buttons once the dialog handler has returned, so the dialogs they open are
        /// answered from the window's own message loop.
        /// </summary>
        private static void Later(Form form, params string[] buttons)
        {
            form.BeginInvoke((MethodInvoker)delegate
            {
                foreach (string button in buttons)
                {
                    Find<Button>(form, button).PerformClick();
                }
            });
        }

        private static List<string> Validate(Form1 main)
        {
            Ui.Click(main, "validateToolStripButton");
            // Messages are pumped until validatingMsgPanel hides, so the errors read come from the
            // finished validation run.
            Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });
            return Ui.Errors(main);
        }

        /// <summary>
        /// The record text on a 1-based line of the grid, checking the line number shown with it.
        /// </summary>
        private static string Line(Form1 main, int line)
        {
            // Column1 shows each row's line number, so a mismatch means grid rows and line numbers
            // disagree.
            Assert.Equal(line.ToString(), main.FileContentGrid.Rows[line - 1].Cells["Column1"].Value);
            // Cells[2] holds the record text.
            return (string)main.FileContentGrid.Rows[line - 1].Cells[2].Value;
        }

        private static void SetLine(Form1 main, int line, string text)
        {
            // Writes column 1 of the bound table row, which the grid shows as that line's record
            // text.
            main.ACHGridDataSource.Rows[line - 1][1] = text;
        }

        private static List<string> Audit()
        {
            List<string> actions = new List<string>();
            // Collects the AuditAction of every row of the audit table, in table order.
            foreach (DataRow row in AuditLogMgr.AuditData.Tables[0].Rows)
            {
                actions.Add((string)row["AuditAction"]);
            }
            return actions;
        }
    }
}
