/*
 * Tests downloading, loading and using the ACH participants directory against an HttpListener on a
 * free loopback port, which serves whatever text the test last set. UpdateDirectory points the
 * download link at that server, presses the download button when the download form opens and
 * starts the update from the menu. The tests then check RDFIMgr's tables, the settings, the audit
 * log, or the directory errors raised when a sample is opened. The constructor saves three
 * directory settings and Dispose restores them. Dispose also deletes the ACHDirectory file and
 * clears the static tables in RDFIMgr and ParticipantMgr, so no test sees another's directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Properties;
using Xunit;

namespace ACHparser.Tests
{
    /// <summary>
    /// The participants directory served from 127.0.0.1 by a listener inside each test.
    /// </summary>
    public class ParticipantsDirectoryTests : IDisposable
    {
        private readonly HttpListener server = new HttpListener();
        private readonly string link;
        private string directory;
        /// <summary>
        /// When true, Serve sends the body chunked, with no Content-Length.
        /// </summary>
        private bool chunked;
        private readonly string savedLink = Settings.Default.ACHParticipantsDownloadLink;
        private readonly DateTime savedDate = Settings.Default.DateParticipantsDatabaseLastUpdated;
        private readonly bool savedInitialized = Settings.Default.IsParticipantsDatabaseInitialized;

        public ParticipantsDirectoryTests()
        {
            // Binding to port 0 lets the system pick a free port. The probe is then stopped so
            // that the HttpListener can take the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            link = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            server.Prefixes.Add(link);
            server.Start();
            server.BeginGetContext(Serve, null);
            // Saved as false so each test starts with the directory not marked as initialised;
            // Dispose puts the saved value back.
            Settings.Default.IsParticipantsDatabaseInitialized = false;
            Settings.Default.Save();
        }

        public void Dispose()
        {
            server.Close();
            File.Delete("ACHDirectory");
            RDFIMgr.directoryUpdated = false;
            RDFIMgr.RDFITable = null;
            RDFIMgr.RDFIWithNewRTNumTable = null;
            ParticipantMgr._participants = null;
            Settings.Default.ACHParticipantsDownloadLink = savedLink;
            Settings.Default.DateParticipantsDatabaseLastUpdated = savedDate;
            Settings.Default.IsParticipantsDatabaseInitialized = savedInitialized;
            Settings.Default.Save();
        }

        /// <summary>
        /// Re-arms BeginGetContext before answering, so the next request is accepted. After Close
        /// in Dispose, EndGetContext throws and the empty catch ends the chain.
        /// </summary>
        private void Serve(IAsyncResult ar)
        {
            try
            {
                HttpListenerContext context = server.EndGetContext(ar);
                server.BeginGetContext(Serve, null);
                byte[] body = Encoding.ASCII.GetBytes(directory);
                if (chunked)
                {
                    context.Response.SendChunked = true;
                }
                else
                {
                    context.Response.ContentLength64 = body.Length;
                }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One 155-character directory record; type "2" records name the new routing number.
        /// </summary>
        private static string Line(string routing, string type, string newRouting)
        {
            return routing + "O011000015" + type + "010125" + newRouting + ("BANK " + routing).PadRight(36)
                + "1 SAMPLE PLAZA".PadRight(36) + "SPRINGFIELD".PadRight(20) + "IL62701000021755501001      ";
        }

        private static string Sample(string name)
        {
            return Path.Combine(Ui.Samples, name);
        }

        private void UpdateDirectory(Form1 main, params string[] lines)
        {
            // Lines are joined and ended with CRLF. Serve reads the body at request time, so a
            // later call serves the new directory.
            directory = string.Join("\r\n", lines) + "\r\n";
            Settings.Default.ACHParticipantsDownloadLink = link;
            // The handler is registered before the click, so the download form has its download
            // button pressed once it is shown.
            Ui.OnOpen<DownLoadACHParticipants>(delegate(DownLoadACHParticipants f)
            {
                Ui.Field<Button>(f, "downloadButton").PerformClick();
            });
            Ui.Click(main, "updateACHRDFIDirectoryToolStripMenuItem");
        }

        private static List<string> DirectoryErrors(Form1 main)
        {
            List<string> errors = new List<string>();
            foreach (DataRow row in ((DataTable)Ui.Field<DataGridView>(main, "errorsDataGridView").DataSource).Rows)
            {
                // Keeps only rows that name the participants database, so the samples' other
                // validation errors do not count.
                if (row[1].ToString().Contains("ACH Participants database"))
                {
                    errors.Add(row[1].ToString());
                }
            }
            return errors;
        }

        [Fact]
        public void UpdateFromTheMenuThenOnlyTheReplacedRdfiIsReportedWithItsNewNumber()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                // Of the five records, only 061000049 is type 2 with a new number, so it is the
                // single directory error after ppd_ccd.ach opens.
                UpdateDirectory(main, Line("076401251", "1", "000000000"), Line("091000019", "1", "000000000"),
                    Line("021000021", "0", "000000000"), Line("044000037", "1", "000000000"), Line("061000049", "2", "061000052"));

                Assert.True(DateTime.Now - Settings.Default.DateParticipantsDatabaseLastUpdated < TimeSpan.FromMinutes(1));
                DataTable log = AuditLogMgr.AuditData.Tables[0];
                Assert.Equal("UpdatedAchDirectory", log.Rows[log.Rows.Count - 1]["AuditAction"]);
                Ui.Open(main, Sample("ppd_ccd.ach"));
                string error = Assert.Single(DirectoryErrors(main));
                Assert.Contains("new routing number (061000052)", error);
                Assert.Contains("(061000049)", error);
            });
        }

        [Fact]
        public void ADirectoryServedWithoutItsLengthIsSavedAndLoaded()
        {
            chunked = true;
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                // The chunked reply carries no length, yet the type 2 record must still be loaded
                // with its new number.
                UpdateDirectory(main, Line("076401251", "1", "000000000"), Line("091000019", "2", "091000022"));

                Assert.True(RDFIMgr.directoryUpdated);
                Assert.Equal("091000022", RDFIMgr.RDFIWithNewRTNumTable["091000019"]);
            });
        }

        [Fact]
        public void ADirectoryChangedAndUpdatedAgainInTheSameSessionIsSeen()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                UpdateDirectory(main, Line("076401251", "1", "000000000"), Line("091000019", "1", "000000000"));
                // The second directory drops 076401251. The ODFI error for its first eight digits,
                // 07640125, must therefore appear, while 09100001 is still found.
                UpdateDirectory(main, Line("091000019", "1", "000000000"));

                Ui.Open(main, Sample("returns.ach"));
                List<string> errors = DirectoryErrors(main);
                Assert.Contains("The [ODFI](07640125) was not found in the ACH Participants database.", errors);
                Assert.DoesNotContain("The [ODFI](09100001) was not found in the ACH Participants database.", errors);
            });
        }

        [Fact]
        public void AfterARestartTheStartUpLoadFillsTheTables()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                UpdateDirectory(main, Line("076401251", "1", "000000000"), Line("091000019", "2", "091000022"));
                // Disposing the window and clearing the static tables, while keeping the saved
                // file, acts as a restart. The new window must fill the tables again from disk,
                // which is checked once the File menu is enabled and the info label is hidden.
                main.Dispose();
                RDFIMgr.directoryUpdated = false;
                RDFIMgr.RDFITable = null;
                ParticipantMgr._participants = null;

                main = Ui.StartMainWindow(true);
                Ui.Pump(delegate { return Ui.Field<ToolStripMenuItem>(main, "fileToolStripMenuItem").Enabled; });
                Assert.False(Ui.Field<Label>(main, "InfoLabel").Visible);
                Assert.True(RDFIMgr.RDFITable.ContainsKey("091000022"));
                Assert.Equal("091000022", RDFIMgr.RDFIWithNewRTNumTable["091000019"]);
            });
        }

        [Fact]
        public void AMissingDirectoryAtStartUpLeavesTheWindowUsableWithoutChecks()
        {
            // No directory is downloaded in this test, although the setting says it is
            // initialised. Start-up must still enable the File menu and leave directoryUpdated
            // false.
            Settings.Default.IsParticipantsDatabaseInitialized = true;
            Settings.Default.Save();
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Ui.Pump(delegate { return Ui.Field<ToolStripMenuItem>(main, "fileToolStripMenuItem").Enabled; });
                Assert.False(RDFIMgr.directoryUpdated);
            });
        }

        [Fact]
        public void TheLineLinkOfAnEntryShowsItsParticipantsNameAndAddress()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                UpdateDirectory(main, Line("091000019", "1", "000000000"));
                Ui.Open(main, Sample("ppd_ccd.ach"));
                string html = null;
                Ui.OnOpen<ParticipantInfo>(delegate(ParticipantInfo f)
                {
                    html = f.PageHtml;
                    f.Close();
                });

                // OnCellContentClick is protected, so reflection is used to click column 0 of row
                // 2. The ParticipantInfo form this opens is read for its HTML and then closed.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(main.FileContentGrid, new object[] { new DataGridViewCellEventArgs(0, 2) });
                Assert.Contains("BANK 091000019", html);
                Assert.Contains("1 SAMPLE PLAZA, SPRINGFIELD IL", html);
            });
        }
    }
}
