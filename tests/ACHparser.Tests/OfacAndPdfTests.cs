/*
 * Drives the main window through the Ui helpers to test OFAC scanning and PDF reporting against
 * the iat.ach sample. Each OFAC test first writes its own sanctions list XML with WriteList, which
 * also clears OFACMgr._SDNList. It then opens the sample and reads the hits back from the errors
 * grid once the validating panel hides. Dispose copies the list shipped in the test output folder
 * back over the written one after every test, so one test's list never reaches the next. The PDF
 * tests save a report through an answered file dialog and check its text as extracted by
 * pdftotext.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Properties;
using Xunit;

namespace ACHparser.Tests
{
    public class OfacAndPdfTests : IDisposable
    {
        /// <summary>
        /// Path the tests overwrite with their own list; Dispose restores it from the copy in the
        /// test output folder.
        /// </summary>
        private static readonly string ListPath = Path.Combine(Application.StartupPath, "OFACList.xml");
        private static readonly string IatFile = Path.Combine(Ui.Samples, "iat.ach");

        public void Dispose()
        {
            // xUnit disposes the class after each test, so this runs once per test. Copying with
            // overwrite true replaces whatever list the test wrote, and clearing _SDNList leaves
            // no list from the test in OFACMgr.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OFACList.xml"), ListPath, true);
            OFACMgr._SDNList = null;
        }

        private static void WriteList(string entries)
        {
            // Record_Count is always written as 1, whatever number of entries is passed; the first
            // test, for example, passes two.
            File.WriteAllText(ListPath, "<sdnList><publshInformation><Record_Count>1</Record_Count></publshInformation>" + entries + "</sdnList>");
            OFACMgr._SDNList = null;
        }

        /// <summary>
        /// Builds one Entity entry under program SDGT. The more argument is raw XML placed inside
        /// the entry, such as an addressList or an idList.
        /// </summary>
        private static string Entry(string uid, string lastName, string more)
        {
            return "<sdnEntry><uid>" + uid + "</uid><lastName>" + lastName + "</lastName><sdnType>Entity</sdnType><programList><program>SDGT</program></programList>" + more + "</sdnEntry>";
        }

        private static Form1 StartWithIatFile(bool fullLicense)
        {
            Form1 main = Ui.StartMainWindow(fullLicense);
            Ui.Open(main, IatFile);
            return main;
        }

        /// <summary>
        /// Returns the errors grid rows once the validating panel hides, which marks the end of the
        /// scan started by the click. Column 0 holds a line number or an SDN uid, and column 1
        /// holds the message.
        /// </summary>
        private static DataRowCollection Scan(Form1 main, string item)
        {
            Ui.Click(main, item);
            Ui.Pump(delegate { return !Ui.Field<Panel>(main, "validatingMsgPanel").Visible; });
            return ((DataTable)Ui.Field<DataGridView>(main, "errorsDataGridView").DataSource).Rows;
        }

        [Fact]
        public void ManualScanListsTheListedReceiverNameWithItsLineAndLogsIt()
        {
            WriteList(Entry("7", "MAPLE SUPPLY LTD", "") + Entry("8", "JOHN DOE", ""));
            Ui.Run(delegate
            {
                DataRowCollection hits = Scan(StartWithIatFile(true), "manualOFACScanToolStripMenuItem");

                Assert.Single(hits);
                Assert.Equal("4", hits[0][0]);
                Assert.Contains("Matched Name [MAPLE SUPPLY LTD]", (string)hits[0][1]);
                Assert.Contains("[SDN #7: MAPLE SUPPLY LTD", (string)hits[0][1]);
                Assert.Single(AuditLogMgr.AuditData.Tables[0].Select("AuditAction = 'OFACScan'"));
            });
        }

        [Fact]
        public void ToolbarScanOfAFileWithNoListedNameFindsNothing()
        {
            WriteList(Entry("8", "JOHN DOE", ""));
            Ui.Run(delegate
            {
                Assert.Empty(Scan(StartWithIatFile(true), "toolStripButton1"));
            });
        }

        [Fact]
        public void NameScoringBelowTheThresholdSettingIsNoHit()
        {
            // The listed name differs from the sample's MAPLE SUPPLY LTD. It scores below the
            // current threshold and hits only once the threshold is lowered to 80.
            WriteList(Entry("7", "MAPLE SUPPLY LIMITED", ""));
            // Settings.Default is shared by every test, so the threshold is saved here and
            // restored in the finally block even when an assertion fails.
            decimal threshold = Settings.Default.OfacScoreThreashold;
            Ui.Run(delegate
            {
                Form1 main = StartWithIatFile(true);
                try
                {
                    Assert.Empty(Scan(main, "manualOFACScanToolStripMenuItem"));
                    Settings.Default.OfacScoreThreashold = 80;
                    Assert.Single(Scan(main, "manualOFACScanToolStripMenuItem"));
                }
                finally
                {
                    Settings.Default.OfacScoreThreashold = threshold;
                }
            });
        }

        [Fact]
        public void ListedAddressAndIdAreHitsOfTheirOwnEntry()
        {
            // The entry's name matches nothing, so both hits come from its address and its ID.
            // Those rows carry the SDN uid 9 in column 0 instead of a line number, with the ID hit
            // first.
            WriteList(Entry("9", "NOBODY IN PARTICULAR",
                "<addressList><address><uid>1234</uid><address1>200 KING STREET W</address1><city>TORONTO</city></address></addressList>" +
                "<idList><id><uid>91</uid><idType>Passport</idType><idNumber>C-7788</idNumber></id></idList>"));
            Ui.Run(delegate
            {
                DataRowCollection hits = Scan(StartWithIatFile(true), "manualOFACScanToolStripMenuItem");

                Assert.Equal(2, hits.Count);
                Assert.Equal("9", hits[0][0]);
                Assert.Equal("9", hits[1][0]);
                Assert.Contains("Matched ID [C-7788]", (string)hits[0][1]);
                // The matched address is address1 and city joined by two spaces.
                Assert.Contains("Matched address [200 KING STREET W  TORONTO]", (string)hits[1][1]);
                Assert.Contains("[SDN #9: NOBODY IN PARTICULAR", (string)hits[1][1]);
            });
        }

        [Fact]
        public void ScanWithoutTheFullLicenceFindsNothingAndKeepsTheButtonOff()
        {
            WriteList(Entry("7", "MAPLE SUPPLY LTD", ""));
            Ui.Run(delegate
            {
                // Passing false starts without the full licence. The scan then returns no rows and
                // the toolbar scan button stays disabled.
                Form1 main = StartWithIatFile(false);

                Assert.Empty(Scan(main, "manualOFACScanToolStripMenuItem"));
                Assert.False(Ui.Field<ToolStripButton>(main, "toolStripButton1").Enabled);
            });
        }

        private static string Report(Form1 main, string item)
        {
            // A new Guid per call keeps report files apart, and the finally block deletes the file
            // even when an assertion throws.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            string text = null;
            // WithOpener passes the path of a file that records what the window asked to open.
            // Waiting for that file and comparing its text with pdf checks that the saved report
            // is the one that was opened.
            Ui.WithOpener(delegate(string opened)
            {
                try
                {
                    Ui.AnswerFileDialog(pdf);
                    Ui.Click(main, item);
                    Ui.Pump(delegate { return File.Exists(opened); });
                    Assert.Equal(pdf, File.ReadAllText(opened).Trim());
                    // With '-' as the output argument, pdftotext writes the extracted text to
                    // standard output, which is read to the end as the report text.
                    ProcessStartInfo info = new ProcessStartInfo("pdftotext", "'" + pdf + "' -");
                    info.UseShellExecute = false;
                    info.RedirectStandardOutput = true;
                    text = Process.Start(info).StandardOutput.ReadToEnd();
                }
                finally
                {
                    File.Delete(pdf);
                }
            });
            return text;
        }

        [Fact]
        public void PdfReportOfEveryIatEntryHoldsTheirNamesAndAmounts()
        {
            Ui.Run(delegate
            {
                Form1 main = StartWithIatFile(true);

                string text = Report(main, "genaratePDFReportFToolStripMenuItem");

                Assert.Contains("Transaction Report 1", text);
                Assert.Contains("MAPLE SUPPLY LTD", text);
                Assert.Contains("ACME EXPORTS INC", text);
                Assert.Contains("2,500.00", text);
            });
        }

        [Fact]
        public void PdfReportUnderAGermanCultureHoldsTheAmountAndDate()
        {
            // Under de-DE the same amount is expected as 2.500,00 rather than 2,500.00, and the
            // date in that culture's long form.
            Ui.RunInCulture("de-DE", delegate
            {
                string text = Report(StartWithIatFile(true), "genaratePDFReportFToolStripMenuItem");

                Assert.Contains("2.500,00", text);
                Assert.Contains(new DateTime(2026, 4, 28).ToLongDateString(), text);
            });
        }

        [Fact]
        public void PdfReportOfSelectedIatEntriesHoldsOnlyTheCheckedOnes()
        {
            Ui.Run(delegate
            {
                Form1 main = StartWithIatFile(true);
                // The first child of the root's first node, which is the first entry under the IAT
                // batch. Its check box alone decides whether its name appears in the
                // selected-entries report.
                TreeNode entry = main.root.Nodes[0].Nodes[0];

                entry.Checked = true;
                Assert.Contains("MAPLE SUPPLY LTD", Report(main, "generatePDFReportForSelectedIATTransactionsToolStripMenuItem"));
                entry.Checked = false;
                Assert.DoesNotContain("MAPLE SUPPLY LTD", Report(main, "generatePDFReportForSelectedIATTransactionsToolStripMenuItem"));
            });
        }
    }
}
