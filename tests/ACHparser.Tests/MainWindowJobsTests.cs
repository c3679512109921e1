/*
 * Drives the main window through its everyday jobs and checks what each one leaves behind: login
 * refusal, directory reminders, recent files, saving, closing, tree menus, hover summaries, the
 * search and filter panel, CSV and HTML export, email, password change and the audit log. Most
 * tests open a sample ACH file or start the main window, reach private controls by their field
 * names, click or type into them, and then assert on window state, files written to the temp
 * folder, or the newest row of the audit log. Temporary files and changed settings are deleted or
 * put back, mostly in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;
using Xunit;

namespace ACHparser.Tests
{
    public class MainWindowJobsTests
    {
        private static string Sample(string name)
        {
            // The full path matters: later tests compare it with Form1.currentFile and with the
            // text of recent-file menu items, and both hold full paths.
            return Path.Combine(Ui.Samples, name);
        }

        private static string LastAuditAction()
        {
            // The last row of the first table is taken as the latest logged action. On an empty
            // table the index would be -1 and the lookup would throw.
            DataRowCollection rows = AuditLogMgr.AuditData.Tables[0].Rows;
            return (string)rows[rows.Count - 1]["AuditAction"];
        }

        /// <summary>
        /// Raises a control's protected On... method, as the mouse would.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The lookup asks for a non-public instance method whose one parameter has exactly e's
            // runtime type. A wrong name or a mismatched argument type makes GetMethod return
            // null, and the Invoke call then throws NullReferenceException.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void LoginRefusesAnInactiveUser()
        {
            Ui.Run(delegate
            {
                // The stored user file is deleted and both cached sets are cleared, so the
                // inactive flag set below lands in the store this login reads, not in one left
                // behind by an earlier test.
                File.Delete(Path.Combine(Application.StartupPath, "memData"));
                Membership._memData = null;
                AuditLogMgr._auditData = null;
                // The test relies on the first user row being the sa account it logs in with.
                Membership.MembershipData.Tables[0].Rows[0]["is active"] = false;
                bool refused = false;
                // The handler is registered before ShowDialog because the dialog is modal: the
                // test's own code does not run again until the dialog closes.
                Ui.OnOpen<LoginForm>(delegate(LoginForm f)
                {
                    Ui.Field<TextBox>(f, "userNameTextBox").Text = "sa";
                    Ui.Field<TextBox>(f, "passwordTextBox").Text = "sa";
                    Ui.Field<Button>(f, "loginButton").PerformClick();
                    // A refused login must leave the form open and loginUser unset. Both are read
                    // before Cancel closes the form, which is why ShowDialog returns
                    // DialogResult.Cancel.
                    refused = f.Visible && f.loginUser == null;
                    Ui.Field<Button>(f, "cancelButton").PerformClick();
                });

                Assert.Equal(DialogResult.Cancel, new LoginForm().ShowDialog());
                Assert.True(refused);
                // The refusal must still be written to the audit log.
                Assert.Equal("LoginFail", LastAuditAction());
            });
        }

        /// <summary>
        /// Traced through the rows: an uninitialised directory expects 'has not been updated'; a
        /// daily interval with the last update two days back expects 'In the last 24 hrs'; a weekly
        /// interval three days back, and Never even after 400 days, expect no message; a monthly
        /// interval 31 days back expects 'over a month'.
        /// </summary>
        [Theory]
        [InlineData(false, "Once a day", 0, "has not been updated")]
        [InlineData(true, "Once a day", 2, "In the last 24 hrs")]
        [InlineData(true, "Once a week", 3, null)]
        [InlineData(true, "Once a month", 31, "over a month")]
        [InlineData(true, "Never", 400, null)]
        public void StartRemindsOfTheParticipantsDirectoryPerInterval(bool initialized, string interval, int daysAgo, string reminder)
        {
            Properties.Settings settings = Properties.Settings.Default;
            // The user's current values are kept so the finally block can put them back.
            bool oldInitialized = settings.IsParticipantsDatabaseInitialized;
            string oldInterval = settings.ParticipantsUpdateReminderInterval;
            DateTime oldDate = settings.DateParticipantsDatabaseLastUpdated;
            // Form1_Load reloads the settings, so the values are saved before the start.
            settings.IsParticipantsDatabaseInitialized = initialized;
            settings.ParticipantsUpdateReminderInterval = interval;
            // The date is set relative to now, so the day counts in the data rows hold whenever
            // the test runs.
            settings.DateParticipantsDatabaseLastUpdated = DateTime.Now.AddDays(-daysAgo);
            settings.Save();
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.StartMainWindow(true);
                    // The directory load begun at the start has ended before the window goes.
                    Ui.Pump(delegate { return !Ui.Field<PictureBox>(main, "WaitpictureBox").Visible; });
                    // A null reminder means no message of any kind was shown, not just none
                    // containing a given phrase.
                    if (reminder == null)
                    {
                        Assert.Empty(Ui.Messages);
                    }
                    else
                    {
                        Assert.Contains(Ui.Messages, m => m.Contains(reminder));
                    }
                });
            }
            finally
            {
                // Restoring and saving in finally puts the real settings back even when an
                // assertion fails, so later tests start from the user's own values.
                settings.IsParticipantsDatabaseInitialized = oldInitialized;
                settings.ParticipantsUpdateReminderInterval = oldInterval;
                settings.DateParticipantsDatabaseLastUpdated = oldDate;
                settings.Save();
            }
        }

        [Fact]
        public void ARecentFileReopensOnClick()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // Opening a second file makes the first one a recent entry rather than the current
                // file.
                Ui.Open(main, Sample("adv.ach"));
                // Recent items are matched by their text, which is the full path of the file.
                main.RecentFilesToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == Sample("ppd_ccd.ach")).PerformClick();
                // The wait lasts until the validating panel hides, which happens once the reopened
                // file has loaded.
                Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });

                Assert.Equal(Sample("ppd_ccd.ach"), Form1.currentFile);
                // A reopened sample has two batch nodes under its root, so this count shows the
                // first file's tree is loaded again rather than the second's.
                Assert.Equal(2, main.rootNode.Nodes.Count);
            });
        }

        [Fact]
        public void SaveWritesTheRecordsWithTheChosenLineBreaksAndLogsIt()
        {
            // A Guid in the name keeps repeated or parallel runs from writing to the same file.
            string path = Path.Combine(Path.GetTempPath(), "saved_" + Guid.NewGuid() + ".ach");
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    // Choosing no line breaks makes the saved file equal to the sample with every
                    // CR and LF removed, so the records are written back to back.
                    Ui.OnOpen<LineFeedSelection>(delegate(LineFeedSelection f) { Ui.Field<Button>(f, "noButton").PerformClick(); });
                    Ui.AnswerFileDialog(path);
                    Ui.Click(main, "saveFileToolStripMenuItem");

                    Assert.Equal(File.ReadAllText(Sample("ppd_ccd.ach")).Replace("\r", "").Replace("\n", ""), File.ReadAllText(path));
                    Assert.Equal("SavedFile", LastAuditAction());
                    // A save also adds the path to the recent files and puts it in brackets at the
                    // end of the window title.
                    Assert.Contains(path, Util.GetRecentFiles());
                    Assert.EndsWith("[" + path + "]", main.Text);
                });
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void CloseClearsTheWindow()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                Ui.Click(main, "closeFileToolStripMenuItem");

                // Closing must empty both grids, the tree and the grid data source, and clear the
                // current file and the title.
                Assert.Null(main.FileContentGrid.DataSource);
                Assert.Null(Ui.Field<DataGridView>(main, "errorsDataGridView").DataSource);
                Assert.Empty(main.ACHTreeView.Nodes);
                Assert.Null(main.ACHGridDataSource);
                Assert.Null(Form1.currentFile);
                Assert.DoesNotContain("ppd_ccd.ach", main.Text);
            });
        }

        [Fact]
        public void RightClickSelectsTheNodeAndShowsTheMenuForItsRecord()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                TreeNode batch = main.rootNode.Nodes[0];
                TreeNode entry = batch.Nodes[1];
                // The two arrays are paired by index. The root maps to fileContextMenuStrip, the
                // first batch to contextMenuStrip1, that batch's second child to
                // entryContextMenuStrip, and that child's first child to AddendaContextMenuStrip2.
                TreeNode[] nodes = { main.rootNode, batch, entry, entry.Nodes[0] };
                string[] menus = { "fileContextMenuStrip", "contextMenuStrip1", "entryContextMenuStrip", "AddendaContextMenuStrip2" };
                for (int i = 0; i < nodes.Length; i++)
                {
                    // A right click must first select the node and then show the menu that belongs
                    // to its record type.
                    Raise(main.ACHTreeView, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(nodes[i], MouseButtons.Right, 1, 5, 5));
                    ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(main, menus[i]);
                    Assert.Same(nodes[i], main.ACHTreeView.SelectedNode);
                    // The menu name is passed as the failure message, so a failing pass names the
                    // menu that did not open.
                    Assert.True(menu.Visible, menus[i]);
                    // Each menu is closed so the next pass starts with no menu open.
                    menu.Close();
                }
            });
        }

        [Fact]
        public void FileNodeMenuExpandsAndCollapsesTheWholeTree()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                TreeNode batch = main.rootNode.Nodes[0];
                main.ACHTreeView.SelectedNode = main.rootNode;
                // Expanding from the root must reach grandchildren, so a node two levels down is
                // checked.
                Ui.Click(main, "expandAllToolStripMenuItem");
                Assert.True(batch.Nodes[1].IsExpanded);

                // Collapsing must fold both the root and the batch beneath it, not only the
                // selected node.
                Ui.Click(main, "collapseAllToolStripMenuItem");
                Assert.False(main.rootNode.IsExpanded);
                Assert.False(batch.IsExpanded);
            });
        }

        [Fact]
        public void BatchNodeMenuGoesToTheBatchControlRow()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // With the second batch selected, its control record is expected at grid row 11.
                main.ACHTreeView.SelectedNode = main.rootNode.Nodes[1];
                Ui.Click(main, "goToControlRecordToolStripMenuItem");

                Assert.Equal(11, main.FileContentGrid.CurrentCell.RowIndex);
            });
        }

        [Fact]
        public void HoverShowsTheRecordSummaryOnlyWhenTheLicenceAllows()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                ACHParserTreeNode batch = (ACHParserTreeNode)main.rootNode.Nodes[0];
                // The point lies two pixels inside the batch node's bounds, so a hit test at the
                // mouse position finds that node.
                MouseEventArgs over = new MouseEventArgs(MouseButtons.None, 0, batch.Bounds.X + 2, batch.Bounds.Y + 2, 0);
                Raise(main.ACHTreeView, "OnMouseMove", over);
                Assert.True(main.SummaryPopUp.Visible);
                // The popup must show the hovered node's own record object, not a copy.
                Assert.Same(batch.ACHRecord, main.SummaryPopUp.Record);

                // Leaving hides the popup first, so the next check shows that the move itself does
                // not open it once the licence is switched off.
                Raise(main.ACHTreeView, "OnMouseLeave", EventArgs.Empty);
                Ui.License(false);
                Raise(main.ACHTreeView, "OnMouseMove", over);
                Assert.False(main.SummaryPopUp.Visible);
            });
        }

        [Fact]
        public void SearchDialogFindsATraceNumberAndSelectsItsRecordInGridAndTree()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                // The entry is the third child of the first batch, and its trace number is read
                // from the record itself, so the search has exactly one match.
                ACHParserTreeNode entry = (ACHParserTreeNode)main.rootNode.Nodes[0].Nodes[2];
                Ui.Click(main, "filterToolStripMenuItem");
                SearchPanelDialog dialog = Ui.Field<SearchPanelDialog>(main, "searchFilterDialog");
                Assert.True(dialog.Visible);
                // A second click on the menu item must reuse the same dialog instance rather than
                // create another one.
                Ui.Click(main, "filterToolStripMenuItem");
                Assert.Same(dialog, Ui.Field<SearchPanelDialog>(main, "searchFilterDialog"));

                SearchPanelUserControl panel = Ui.Field<SearchPanelUserControl>(dialog, "searchPanelUserControl1");
                TreeView results = Ui.Field<TreeView>(panel, "treeView1");
                Ui.Field<TabControl>(panel, "tabControl1").SelectedIndex = 1;
                Ui.Field<TextBox>(panel, "TraceNumbertextBox").Text = entry.ACHRecord.getFieldText(80, 15);
                Ui.Field<Button>(panel, "SearchButton").PerformClick();
                // Results arrive from background work, so the test waits until the root node
                // reports exactly one result.
                Ui.Pump(delegate { return results.Nodes[0].Text == "Results (1)"; });
                // Clicking a result must select the matching entry in the main tree and move the
                // grid's current cell to that record's row, 5 here.
                Raise(results, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(results.Nodes[0].Nodes[0], MouseButtons.Left, 1, 5, 5));

                Assert.Same(entry, main.ACHTreeView.SelectedNode);
                Assert.Equal(5, main.FileContentGrid.CurrentCell.RowIndex);
            });
        }

        private static SearchPanelUserControl OpenSearchPanel(Form1 main)
        {
            Ui.Click(main, "filterToolStripMenuItem");
            // Opening the dialog and digging out its panel is shared by the search tests that
            // follow.
            return Ui.Field<SearchPanelUserControl>(Ui.Field<SearchPanelDialog>(main, "searchFilterDialog"), "searchPanelUserControl1");
        }

        /// <summary>
        /// Types the text into the box key by key, as the keyboard does.
        /// </summary>
        private static void Type(TextBox box, string text)
        {
            foreach (char c in text)
            {
                // Each character is sent as a window message carrying the character and is passed
                // to Control.WndProc through reflection, because WndProc is protected. Unlike
                // assigning Text, input that arrives this way goes through the box's typing path,
                // so limits such as MaxLength, which apply only to typed text, are tested.
                Message m = Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { m });
            }
        }

        [Fact]
        public void SearchDialogShowsAFailedAmountSearchAndIgnoresClicksOnNodesWithoutARecord()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                SearchPanelUserControl panel = OpenSearchPanel(main);
                TreeView results = Ui.Field<TreeView>(panel, "treeView1");
                // Clicking the results root, which carries no record, must not throw or change the
                // main window.
                Raise(results, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(results.Nodes[0], MouseButtons.Left, 1, 5, 5));

                Ui.Field<TabControl>(panel, "tabControl1").SelectedIndex = 1;
                Ui.Field<RadioButton>(panel, "AmountradioButton").Checked = true;
                TextBox amount = Ui.Field<TextBox>(panel, "AmounttextBox");
                amount.Text = "-5";
                // OnLeave is raised by hand because setting Text does not move the focus, and the
                // amount box's leave handling has to run before the search.
                Raise(amount, "OnLeave", EventArgs.Empty);
                // Messages are counted before the search so the wait below ends on the message
                // this search produces.
                int shown = Ui.Messages.Count;
                Ui.Field<Button>(panel, "SearchButton").PerformClick();
                Ui.Pump(delegate { return Ui.Messages.Count > shown; });

                // Once the failed search has been reported, the busy picture must be hidden again.
                Assert.False(Ui.Field<PictureBox>(panel, "pictureBox1").Visible);
            });
        }

        [Fact]
        public void SearchAndFilterClickedWhileTheirWorkersRunDoNotStartThemAgain()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.OpenSample("ppd_ccd.ach");
                SearchPanelUserControl panel = OpenSearchPanel(main);
                TreeView results = Ui.Field<TreeView>(panel, "treeView1");
                TabControl tabs = Ui.Field<TabControl>(panel, "tabControl1");
                Button filter = Ui.Field<Button>(panel, "filterbutton");
                // The filter's worker is held until the search has finished.
                ManualResetEvent hold = new ManualResetEvent(false);
                // A handler added to DoWork makes the worker wait on hold, so the worker cannot
                // report that it is done until hold is set.
                Ui.Field<BackgroundWorker>(panel, "backgroundWorker1").DoWork += delegate { hold.WaitOne(); };
                try
                {
                    Ui.Field<RadioButton>(panel, "originationsradioButton").Checked = true;
                    filter.PerformClick();
                    tabs.SelectedIndex = 1;
                    Ui.Field<TextBox>(panel, "TraceNumbertextBox").Text = "076401250000001";
                    Ui.Field<Button>(panel, "SearchButton").PerformClick();
                    // The second click arrives while the first search is still running and must
                    // not start another search.
                    Ui.Field<Button>(panel, "SearchButton").PerformClick();
                    Ui.Pump(delegate { return results.Nodes[0].Text.StartsWith("Results ("); });
                    tabs.SelectedIndex = 0;
                    // The filter is clicked again while its worker is still held, which must not
                    // start a second run.
                    filter.PerformClick();
                }
                finally
                {
                    // Setting hold in finally releases the worker thread even when a step above
                    // throws, so the test cannot hang.
                    hold.Set();
                }
                Ui.Pump(delegate { return results.Nodes[0].Text.StartsWith("Originations"); });
                // Once the filter's result shows, the filter button must be usable again.
                Assert.True(filter.Enabled);
            });
        }

        [Fact]
        public void SearchFindsASeventeenCharacterAccountNumber()
        {
            string ach = Path.Combine(Path.GetTempPath(), "account_" + Guid.NewGuid() + ".ach");
            // Nine digits and eight spaces become seventeen digits, so 9 + 8 + 10 = 27 characters
            // become 17 + 10 = 27. The record keeps its fixed width, and the account field is
            // filled to its last character.
            File.WriteAllText(ach, File.ReadAllText(Sample("ppd_ccd.ach")).Replace("123456789        0000125000", "123456789012345670000125000"));
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.StartMainWindow(true);
                    Ui.Open(main, ach);
                    SearchPanelUserControl panel = OpenSearchPanel(main);
                    TreeView results = Ui.Field<TreeView>(panel, "treeView1");
                    Ui.Field<TabControl>(panel, "tabControl1").SelectedIndex = 1;
                    Ui.Field<RadioButton>(panel, "AccountNumberradioButton").Checked = true;
                    // Typing key by key, rather than setting Text, checks that the box accepts all
                    // seventeen characters.
                    Type(Ui.Field<TextBox>(panel, "AccountNumbertextBox"), "12345678901234567");
                    Ui.Field<Button>(panel, "SearchButton").PerformClick();
                    Ui.Pump(delegate { return results.Nodes[0].Text.StartsWith("Results ("); });

                    Assert.Equal("Results (1)", results.Nodes[0].Text);
                });
            }
            finally
            {
                File.Delete(ach);
            }
        }

        [Fact]
        public void CsvExportKeepsTheColumnsOfA1234_56Entry()
        {
            string ach = Path.Combine(Path.GetTempPath(), "amount_" + Guid.NewGuid() + ".ach");
            string csv = Path.ChangeExtension(ach, ".csv");
            // The amount becomes 1234.56 and commas go into both names. Each replacement keeps its
            // length ('JANE Q SAMPLE' and 'SAMPLE, JANE ' both have 13 characters), so the
            // fixed-width records stay valid while the CSV gets commas to quote.
            File.WriteAllText(ach, File.ReadAllText(Sample("ppd_ccd.ach")).Replace("0000125000EMP001", "0000123456EMP001").Replace("JANE Q SAMPLE", "SAMPLE, JANE ").Replace("ACME PAYROLL", "ACME, PAYROL"));
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.StartMainWindow(true);
                    Ui.Open(main, ach);
                    Ui.AnswerFileDialog(csv);
                    Ui.Click(main, "fileToolStripMenuItem1");

                    string row = File.ReadAllLines(csv).First(l => l.Contains("SAMPLE, JANE")).Trim();
                    // The pattern splits only on commas followed by an even number of double
                    // quotes, which means commas outside quoted cells.
                    string[] cells = Regex.Split(row, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                    Assert.Equal(6, cells.Length);
                    // The currency text is quoted because it can contain the culture's group
                    // separator, which is a comma in many cultures.
                    Assert.Equal("\"" + 1234.56.ToString("C") + "\"", cells[3]);
                    Assert.Equal("076401250000001", cells[5]);
                    string batch = File.ReadAllLines(csv).First(l => l.Contains("ACME, PAYROL")).Trim();
                    // Batch rows have seven columns and entry rows six. A comma inside the quoted
                    // company name must not add a column.
                    Assert.Equal(7, Regex.Split(batch, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)").Length);
                });
            }
            finally
            {
                File.Delete(ach);
                File.Delete(csv);
            }
        }

        [Fact]
        public void CsvExportUnderAGermanCultureKeepsTheAmountsAndDates()
        {
            string csv = Path.Combine(Path.GetTempPath(), "german_" + Guid.NewGuid() + ".csv");
            try
            {
                Ui.RunInCulture("de-DE", delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    Ui.AnswerFileDialog(csv);
                    Ui.Click(main, "fileToolStripMenuItem1");

                    string text = File.ReadAllText(csv);
                    // The expected strings are built inside the delegate, so they use the same
                    // currency and short-date formats as the export they are compared with.
                    Assert.Contains(",\"" + 1250.ToString("C") + "\",\"JANE Q SAMPLE", text);
                    Assert.Contains("," + new DateTime(2026, 4, 28).ToShortDateString() + ",000004,\"" + 45.ToString("C") + "\",\"" + 2125.50.ToString("C") + "\"", text);
                });
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void HtmlExportPrintsTheSelectedRecord()
        {
            string html = Path.Combine(Path.GetTempPath(), "print_" + Guid.NewGuid() + ".html");
            try
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    // With the second batch selected, only that batch is printed: its company name
                    // appears and a name from the first batch does not.
                    main.ACHTreeView.SelectedNode = main.rootNode.Nodes[1];
                    Ui.AnswerFileDialog(html);
                    Ui.Click(main, "aCHFileProToolStripMenuItem");

                    string text = File.ReadAllText(html);
                    Assert.Contains("WIDGET PARTS INC", text);
                    Assert.DoesNotContain("JANE Q SAMPLE", text);
                });
            }
            finally
            {
                File.Delete(html);
            }
        }

        [Fact]
        public void HtmlExportUnderAGermanCulturePrintsTheAmountsAndDates()
        {
            string html = Path.Combine(Path.GetTempPath(), "print_" + Guid.NewGuid() + ".html");
            try
            {
                Ui.RunInCulture("de-DE", delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    main.ACHTreeView.SelectedNode = main.rootNode.Nodes[0];
                    Ui.AnswerFileDialog(html);
                    Ui.Click(main, "aCHFileProToolStripMenuItem");

                    string text = File.ReadAllText(html);
                    // The expected amounts are HTML-encoded, so any character the encoder
                    // rewrites, such as a non-breaking space in the culture's currency format, is
                    // compared in its written form.
                    Assert.Contains(WebUtility.HtmlEncode(1250.ToString("C")), text);
                    Assert.Contains(WebUtility.HtmlEncode(2125.50.ToString("C")), text);
                    Assert.Contains(new DateTime(2026, 4, 28).ToShortDateString(), text);
                });
            }
            finally
            {
                File.Delete(html);
            }
        }

        [Fact]
        public void EmailHandsAMailtoLinkToTheDesktop()
        {
            // The subject's space is expected percent-encoded in the link.
            string link = "mailto:ops@example.com?subject=ACH%20file&body=Attached";
            Ui.WithOpener(delegate(string handed)
            {
                Ui.Run(delegate
                {
                    Form1 main = Ui.OpenSample("ppd_ccd.ach");
                    RecordBase emailed = null;
                    Ui.OnOpen<EmailForm>(delegate(EmailForm f)
                    {
                        // The form's private root field shows which record is sent. The check
                        // below expects the file's root record.
                        emailed = Ui.Field<RecordBase>(f, "root");
                        Ui.Field<TextBox>(f, "ToEmailtextBox").Text = "ops@example.com";
                        Ui.Field<TextBox>(f, "fromEmailtextBox").Text = "me@example.com";
                        Ui.Field<TextBox>(f, "subjectTextBox").Text = "ACH file";
                        Ui.Field<TextBox>(f, "MsgTextBox").Text = "Attached";
                        Ui.Field<CheckBox>(f, "EncryptCheckBox").Checked = true;
                        // Clicked after this answer returns, so its message box gets answered too.
                        f.BeginInvoke((MethodInvoker)delegate
                        {
                            Ui.Field<Button>(f, "uploadButton").PerformClick();
                            f.Close();
                        });
                    });
                    Ui.Click(main, "emailToolStripMenuItem");
                    Ui.Pump(delegate { return File.Exists(handed); });

                    Assert.Same(main.rootNode.ACHRecord, emailed);
                    Assert.Equal(link, File.ReadAllText(handed).Trim());
                    // A mailto link carries no attachment: the encrypted copy is saved for the user to attach.
                    string attachment = Path.GetFullPath("achfile.txt");
                    Assert.Contains(Ui.Messages, m => m.Contains("attach the file " + attachment));
                    Assert.Equal("EmailedFile", LastAuditAction());
                    string tree = Ui.Tree(main);
                    // Reopening the saved attachment with no errors and the same tree shows that
                    // the saved copy reads back to the same records.
                    Ui.Open(main, attachment);
                    File.Delete(attachment);
                    Assert.Empty(Ui.Errors(main));
                    Assert.Equal(tree, Ui.Tree(main));
                });
            });
        }

        [Fact]
        public void ChangePasswordStoresTheNewPassword()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.OnOpen<InputDialog>(delegate(InputDialog f)
                {
                    Ui.Field<TextBox>(f, "firstTextBox").Text = "n3w";
                    Ui.Field<TextBox>(f, "secondTextBox").Text = "n3w";
                    Ui.Field<Button>(f, "okButton").PerformClick();
                });
                Ui.Click(main, "changeYourPasswordToolStripMenuItem");

                // The new password must now log the user in.
                Assert.NotNull(Membership.GetUser("sa", "n3w", true));
                Assert.Equal("ChangedPassword", LastAuditAction());

                // A user store that cannot be written keeps the old password and logs no change.
                string memData = Path.Combine(Application.StartupPath, "memData");
                File.Delete(memData);
                // A directory with the store file's name makes writing that file fail.
                Directory.CreateDirectory(memData);
                try
                {
                    int logged = AuditLogMgr.AuditData.Tables[0].Rows.Count;
                    Ui.OnOpen<InputDialog>(delegate(InputDialog f)
                    {
                        Ui.Field<TextBox>(f, "firstTextBox").Text = "n4w";
                        Ui.Field<TextBox>(f, "secondTextBox").Text = "n4w";
                        Ui.Field<Button>(f, "okButton").PerformClick();
                    });
                    Ui.Click(main, "changeYourPasswordToolStripMenuItem");

                    // After the failed write the previous password still works, and the audit row
                    // count is unchanged.
                    Assert.NotNull(Membership.GetUser("sa", "n3w", true));
                    Assert.Equal(logged, AuditLogMgr.AuditData.Tables[0].Rows.Count);
                }
                finally
                {
                    // The directory is removed in finally so later tests can write the user store
                    // again.
                    Directory.Delete(memData);
                }
            });
        }

        [Fact]
        public void AuditBackupsAreReadOnlyAsDataSets()
        {
            Ui.Run(delegate
            {
                // Starting and closing the window writes the audit backup that is loaded next.
                Ui.StartMainWindow(true).Close();
                string path = Path.Combine(Application.StartupPath, "aData");
                Assert.True(AuditLogMgr.LoadBackUpAuditData(path));
                Assert.Equal("LoginSuccess", LastAuditAction());

                string other = Path.GetTempFileName();
                try
                {
                    using (FileStream stream = File.Create(other))
                    {
                        // A file holding anything other than a DataSet must be refused with
                        // SerializationException.
                        new BinaryFormatter().Serialize(stream, new List<string>());
                    }
                    Assert.Throws<SerializationException>(delegate { AuditLogMgr.LoadBackUpAuditData(other); });

                    // A table's own bytes are read by DataSet itself, and are checked too.
                    DataSet backup = new DataSet();
                    backup.Tables.Add("Log").ExtendedProperties["Kept"] = new List<string>();
                    backup.RemotingFormat = SerializationFormat.Binary;
                    using (FileStream stream = File.Create(other))
                    {
                        new BinaryFormatter().Serialize(stream, backup);
                    }
                    // Record.Exception returns null when nothing is thrown, and the
                    // null-conditional call then hands null to IsType, so the test fails if the
                    // load succeeds.
                    Exception refused = Record.Exception(delegate { AuditLogMgr.LoadBackUpAuditData(other); });
                    Assert.IsType<SerializationException>(refused?.GetBaseException());
                }
                finally
                {
                    File.Delete(other);
                }
            });
        }

        [Fact]
        public void ViewAuditLogWritesTheLogAsHtmlAndOpensIt()
        {
            // The expected report path is fixed, so it is deleted in finally.
            string path = Path.Combine(Path.GetTempPath(), "AuditLog.html");
            Ui.WithOpener(delegate(string handed)
            {
                try
                {
                    Ui.Run(delegate
                    {
                        Form1 main = Ui.StartMainWindow(true);
                        Ui.Click(main, "viewAuditLogToolStripMenuItem");
                        Ui.Pump(delegate { return File.Exists(handed); });

                        Assert.Contains("LoginSuccess", File.ReadAllText(path));
                        // The report path is passed on to be opened, and it must be exactly the
                        // file just written.
                        Assert.Equal(path, File.ReadAllText(handed).Trim());
                        Assert.Equal("ViewedAuditLog", LastAuditAction());
                    });
                }
                finally
                {
                    File.Delete(path);
                }
            });
        }

        [Fact]
        public void ClosingTheWindowSavesTheAuditLog()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                main.Close();
                // Clearing the cached set means the next read of AuditData must come from what
                // closing the window saved.
                AuditLogMgr._auditData = null;

                Assert.Equal("LoginSuccess", LastAuditAction());
            });
        }
    }
}
