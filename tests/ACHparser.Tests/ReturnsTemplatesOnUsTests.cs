using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;
using Xunit;

namespace ACHparser.Tests
{
    public class ReturnsTemplatesOnUsTests
    {
        private static void DeleteTemplates(string folder)
        {
            // Templates are stored under the application folder and outlive the process. Tests
            // that assert on the first or only template delete the folder afterwards.
            string path = Path.Combine(Application.StartupPath, folder);
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        private static bool Logged(string action)
        {
            return AuditLogMgr.AuditData.Tables[0].Select("AuditAction = '" + action + "'").Length > 0;
        }

        private static void Answer(string firstValue, string secondValue)
        {
            // This must be registered before the click that opens the dialog. It fills both boxes
            // and presses OK.
            Ui.OnOpen<InputDialog>(delegate(InputDialog d)
            {
                Ui.Field<TextBox>(d, "firstTextBox").Text = firstValue;
                Ui.Field<TextBox>(d, "secondTextBox").Text = secondValue;
                Ui.Field<Button>(d, "okButton").PerformClick();
            });
        }

        private static DeriveReturnsDetails TickAndNext(Form1 main, TreeNode entry)
        {
            // Deriving returns turns on tree check boxes. The ticked entry is what the Next button
            // passes on.
            Ui.Click(main, "deriveReturnsToolStripMenuItem");
            Assert.True(main.ACHTreeView.CheckBoxes);
            entry.Checked = true;
            Ui.Field<Button>(Ui.Field<DeriveReturn>(main, "deriveReturnDialog"), "nextButton").PerformClick();
            // The details dialog may not be shown yet when the click returns, so the UI is pumped
            // until it is visible.
            Ui.Pump(delegate { return main.deriveReturnsDetailsDialog != null && main.deriveReturnsDetailsDialog.Visible; });
            return main.deriveReturnsDetailsDialog;
        }

        private static deriveReturnControl ReturnControl(DeriveReturnsDetails details, string code, string dateOfDeath)
        {
            // Only the first return control is filled and returned; callers tick a single entry,
            // so there is just one. The result is null when no such control exists.
            foreach (Control c in Ui.Field<FlowLayoutPanel>(details, "flowLayoutPanel1").Controls)
            {
                if (c is deriveReturnControl)
                {
                    Ui.Field<TextBox>(c, "reasonCodeTextBox").Text = code;
                    Ui.Field<TextBox>(c, "dateOfDeathTextBox").Text = dateOfDeath;
                    return (deriveReturnControl)c;
                }
            }
            return null;
        }

        [Fact]
        public void DerivedReturnIsSavedLoggedAndReopensWithNoError()
        {
            string path = Path.Combine(Path.GetTempPath(), "derived_return.ach");
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("two_rdfi.ach");
                    // This is the second entry of the first batch.
                    RecordBase original = main.rootNode.ACHRecord.children[0].children[1];
                    DeriveReturnsDetails details = TickAndNext(main, original.treeViewNode);
                    ReturnControl(details, "R01", "");
                    // With reload ticked, the saved return file replaces the open file, so the
                    // checks below read the return instead of two_rdfi.ach.
                    Ui.Field<CheckBox>(details, "reloadcheckBox").Checked = true;
                    // Answering no writes the records without line breaks. The file length is then
                    // a whole number of 940-character blocks, each made of ten 94-character ACH
                    // records.
                    Ui.OnOpen<LineFeedSelection>(delegate(LineFeedSelection f) { Ui.Field<Button>(f, "noButton").PerformClick(); });
                    Ui.AnswerFileDialog(path);
                    Ui.Field<Button>(details, "button3").PerformClick();
                    // Saving reloads and revalidates the file. Errors are read only after the
                    // dialog is gone and validation has finished.
                    Ui.Pump(delegate { return details.IsDisposed && !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });

                    Assert.Empty(Ui.Errors(main));
                    Assert.Equal(0, File.ReadAllText(path).Length % 940);
                    RecordBase batch = main.rootNode.ACHRecord.children[0];
                    RecordBase entry = batch.children[0];
                    Assert.Single(main.rootNode.ACHRecord.children);
                    Assert.Equal("1234567890", batch.controlRecord.getFieldText("CompanyID"));
                    Assert.Equal("26", entry.getFieldText("TransactionCode"));
                    Assert.Equal("07640125", entry.getFieldText("RDFI"));
                    Assert.Equal(original.getFieldText("AccountNumber"), entry.getFieldText("AccountNumber"));
                    Assert.True(entry.IsRegularReturn);
                    // The return's addenda carries the original entry's trace number.
                    Assert.Equal(original.getFieldText("TraceNumber"), entry.children[0].getFieldText("OriginalEntryTraceNumber"));
                    Assert.True(Logged("SavedFile"));
                });
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ReturnControlRefusesANonReturnCodeOrABadDateOfDeath()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("two_rdfi.ach");
                DeriveReturnsDetails details = TickAndNext(main, main.rootNode.Nodes[1].Nodes[0]);
                // The same control is refilled on each call. C01 is not a return code, 261399 is
                // not a real date, and 260131 is.
                Assert.False(ReturnControl(details, "C01", "").save());
                Assert.False(ReturnControl(details, "R14", "261399").save());
                Assert.True(ReturnControl(details, "R14", "260131").save());
            });
        }

        [Fact]
        public void BatchSavedAsTemplateIsAddedBackAndTheFileStillValidates()
        {
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("two_rdfi.ach");
                    // This is the second batch, the one saved as a template below; tree node 1 is
                    // the same batch.
                    string ccd = main.rootNode.ACHRecord.children[1].RecordText;
                    main.ACHTreeView.SelectedNode = main.rootNode.Nodes[1];
                    Answer("Vendors", "CCD vendor payments");
                    Ui.Click(main, "saveAsTemplateToolStripMenuItem");
                    DataTable templates = TemplateMgr.GetBatchTemplates();
                    Assert.Equal("Vendors", templates.Rows[0]["TemplateName"]);

                    Ui.OnOpen<TemplateList>(delegate(TemplateList list) { Ui.Field<Button>(list, "addButton").PerformClick(); });
                    Ui.Click(main, "addBatchFromTemplateToolStripMenuItem");
                    Assert.Equal(3, main.rootNode.Nodes.Count);
                    // The added batch becomes the third. Its header matches the saved one up to
                    // column 87 and ends in batch number 0000003, and the file control counts
                    // three batches.
                    Assert.Equal(ccd.Substring(0, 87) + "0000003", main.rootNode.ACHRecord.children[2].RecordText);
                    Assert.Equal("9000003", main.rootNode.ACHRecord.controlRecord.RecordText.Substring(0, 7));

                    Ui.Click(main, "validateToolStripButton");
                    Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });
                    Assert.Empty(Ui.Errors(main));
                    Assert.Equal(3, main.rootNode.Nodes.Count);
                    Assert.Equal(20, main.ACHGridDataSource.Rows.Count);
                    Assert.True(Logged("AddedBatchTemplate"));
                    Assert.True(Logged("AddedBatchFromTemplate"));

                    int previewed = -1;
                    Ui.OnOpen<TemplateList>(delegate(TemplateList list)
                    {
                        // The preview is modal: it opens once this answer has returned.
                        list.BeginInvoke((MethodInvoker)delegate
                        {
                            Ui.Field<Button>(list, "previewButton").PerformClick();
                            Ui.Field<Button>(list, "deleteButton").PerformClick();
                            list.Close();
                        });
                    });
                    Ui.OnOpen<TemplateDetails>(delegate(TemplateDetails d)
                    {
                        previewed = Ui.Field<DataGridView>(d, "TransactionDataGridView").Rows.Count;
                        d.Close();
                    });
                    Ui.Click(main, "savedBatchTemplatesToolStripMenuItem");
                    // The saved batch holds two entries, so the preview lists two rows.
                    Assert.Equal(2, previewed);
                    // Deleting from the list removes the only template.
                    Assert.Equal(0, TemplateMgr.GetBatchTemplates().Rows.Count);
                    Assert.True(Logged("DeletedBatchTemplate"));
                });
            }
            finally
            {
                DeleteTemplates("BatchTemplates");
            }
        }

        [Fact]
        public void TemplatePreviewUnderAGermanCultureShowsTheAmounts()
        {
            try
            {
                Ui.RunInCulture("de-DE", delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    TemplateDetails details = new TemplateDetails(TemplateMgr.SaveBatchAsTemplate(main.rootNode.ACHRecord.children[0], "Payroll", ""));

                    // The expected strings are formatted inside the de-DE run, so they carry that
                    // culture's decimal comma and currency symbol.
                    Assert.Equal(2125.50.ToString("C"), Ui.Field<DataTable>(details, "batchTable").Select("Field = 'Total Credits'")[0]["Value"]);
                    Assert.Equal(1250.ToString("C"), Ui.Field<DataTable>(details, "entryTable").Rows[0]["Amount"]);
                });
            }
            finally
            {
                DeleteTemplates("BatchTemplates");
            }
        }

        [Fact]
        public void EntrySavedAsTemplateIsAddedToABatchThenDeletedFromTheList()
        {
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("two_rdfi.ach");
                    // The first entry of the first batch is saved as the template named "Jane".
                    main.ACHTreeView.SelectedNode = main.rootNode.Nodes[0].Nodes[0];
                    Answer("Jane", "");
                    Ui.Click(main, "toolStripMenuItem2");

                    main.ACHTreeView.SelectedNode = main.rootNode.Nodes[0];
                    Ui.OnOpen<TemplateList>(delegate(TemplateList list) { Ui.Field<Button>(list, "addButton").PerformClick(); });
                    Ui.OnOpen<AddEntry2>(delegate(AddEntry2 d) { Ui.Field<Button>(d, "saveButton").PerformClick(); });
                    Ui.Click(main, "addEntryToolStripMenuItem");
                    // The added entry is the fourth in the batch. Its first 79 columns match the
                    // template entry, and its trace number is rebuilt as 07640125 followed by
                    // sequence 0000004.
                    RecordBase added = main.rootNode.ACHRecord.children[0].children[3];
                    Assert.Equal(main.rootNode.ACHRecord.children[0].children[0].RecordText.Substring(0, 79) + "076401250000004", added.RecordText);
                    Ui.Click(main, "validateToolStripButton");
                    Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });
                    Assert.Empty(Ui.Errors(main));

                    int listed = -1;
                    Ui.OnOpen<TemplateList>(delegate(TemplateList list)
                    {
                        listed = Ui.Field<DataGridView>(list, "templatesGridView").Rows.Count;
                        Ui.Field<Button>(list, "deleteButton").PerformClick();
                        list.Close();
                    });
                    Ui.Click(main, "savedTransactionTemplatesToolStripMenuItem");
                    Assert.Equal(1, listed);
                    Assert.Equal(0, TemplateMgr.GetEntryTemplates().Rows.Count);
                    Assert.True(Logged("AddedTransactionTemplate"));
                    Assert.True(Logged("AddedEntryTransactionFromTemplate"));
                    Assert.True(Logged("DeletedTransactionTemplate"));
                });
            }
            finally
            {
                DeleteTemplates("EntryTemplates");
            }
        }

        [Fact]
        public void OnUsSplitWritesTwoFilesThatOpenWithTheRightEntries()
        {
            string onUs = Path.Combine(Path.GetTempPath(), "onus.ach");
            string other = Path.Combine(Path.GetTempPath(), "other.ach");
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("two_rdfi.ach");
                    // 061000049 is the on-us routing number. Entries whose RDFI is its first eight
                    // digits, 06100004, go to the on-us file and the rest go to the other file.
                    Answer("061000049", "");
                    // File dialogs are answered in the order they open: the on-us file first, then
                    // the other.
                    Ui.AnswerFileDialog(onUs);
                    Ui.AnswerFileDialog(other);
                    Ui.Click(main, "aCHOnUsToolStripMenuItem");
                    Assert.True(Logged("ExtractedAchOnUs"));

                    Ui.Open(main, onUs);
                    Assert.Empty(Ui.Errors(main));
                    Assert.Equal(new[] { "06100004", "06100004", "06100004" }, Rdfis(main));
                    Ui.Open(main, other);
                    Assert.Empty(Ui.Errors(main));
                    Assert.Equal(new[] { "04400003", "04400003" }, Rdfis(main));
                });
            }
            finally
            {
                File.Delete(onUs);
                File.Delete(other);
            }
        }

        [Fact]
        public void OnUsWithAnotherOdfiHasNoOnUsPartAndKeepsEveryEntryInTheOther()
        {
            string other = Path.Combine(Path.GetTempPath(), "other.ach");
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("two_rdfi.ach");
                    // A second value naming another ODFI leaves no on-us part. Only one save
                    // dialog opens, and every entry lands in the other file.
                    Answer("061000049", "011000015");
                    Ui.AnswerFileDialog(other);
                    Ui.Click(main, "aCHOnUsToolStripMenuItem");
                    Assert.Contains("There are no on-us transactions to save.", Ui.Messages);

                    Ui.Open(main, other);
                    Assert.Empty(Ui.Errors(main));
                    // two_rdfi.ach holds five entries in all.
                    Assert.Equal(5, Rdfis(main).Count);
                });
            }
            finally
            {
                File.Delete(other);
            }
        }

        private static List<string> Rdfis(Form1 main)
        {
            // This lists the RDFI of every entry, batch by batch, in file order.
            List<string> rdfis = new List<string>();
            foreach (RecordBase batch in main.rootNode.ACHRecord.children)
            {
                foreach (RecordBase entry in batch.children)
                {
                    rdfis.Add(entry.getFieldText("RDFI"));
                }
            }
            return rdfis;
        }
    }
}
