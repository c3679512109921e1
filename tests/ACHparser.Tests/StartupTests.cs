using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ACHparser.Classes;
using ACHparser.Dialogs;
using Xunit;

namespace ACHparser.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartRefusesTheLicence()
        {
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(ACHFilePro), new ACHFilePro()));
        }

        [Fact]
        public void MainWindowOpensBehindTheLicenceCheckWithTheUserInItsTitle()
        {
            Ui.Run(delegate
            {
                Form1 main = Ui.StartMainWindow(true);
                Assert.Contains("User: [sa]", main.Text);
                Assert.True(Ui.Field<ToolStripMenuItem>(main, "viewAuditLogToolStripMenuItem").Available);
                Assert.True(Ui.Field<ToolStripButton>(main, "toolStripButton1").Enabled);
            });
        }

        [Fact]
        public void LoginRefusesAWrongPasswordThenAcceptsSaOnAFirstRun()
        {
            Ui.Run(delegate
            {
                File.Delete(Path.Combine(Application.StartupPath, "memData"));
                File.Delete(Path.Combine(Application.StartupPath, "aData"));
                // Clearing the cached statics forces both stores to reload from the deleted files,
                // so state left by earlier tests cannot leak in.
                Membership._memData = null;
                AuditLogMgr._auditData = null;
                LoginForm login = new LoginForm();
                bool stillOpen = false;
                // ShowDialog blocks until the form closes, so the clicks have to run from this
                // handler once the dialog opens.
                Ui.OnOpen<LoginForm>(delegate(LoginForm f)
                {
                    Ui.Field<TextBox>(f, "userNameTextBox").Text = "sa";
                    Ui.Field<TextBox>(f, "passwordTextBox").Text = "wrong";
                    Ui.Field<Button>(f, "loginButton").PerformClick();
                    // Read between the two clicks, because the second, accepted login closes the
                    // form and it is no longer visible.
                    stillOpen = f.Visible && f.loginUser == null;
                    Ui.Field<TextBox>(f, "passwordTextBox").Text = "sa";
                    Ui.Field<Button>(f, "loginButton").PerformClick();
                });

                Assert.Equal(DialogResult.OK, login.ShowDialog());
                Assert.True(stillOpen);
                Assert.Equal("sa", login.loginUser.UserName);
                // Row order follows the order of the attempts, and holds only because the audit
                // log started empty.
                Assert.Equal("LoginFail", AuditLogMgr.AuditData.Tables[0].Rows[0]["AuditAction"]);
                Assert.Equal("LoginSuccess", AuditLogMgr.AuditData.Tables[0].Rows[1]["AuditAction"]);
            });
        }

        [Fact]
        public void MatchScoresSameWordsInAnyOrderAsOneAndUnrelatedWordsLow()
        {
            // Word order and case are ignored, so the same three words score exactly 1.
            Assert.Equal(1m, new MatchsMaker("Osama Bin Laden", "LADEN, bin osama").Score);
            Assert.True(new MatchsMaker("Jane Q Sample", "Northern Trading Company").Score < 0.5m);
            Assert.True(new MatchsMaker("Jon Smith", "John Smith").Score > 0.85m);
        }

        [Fact]
        public void ParticipantsDirectorySurvivesTheBinaryRoundTrip()
        {
            DataDataSet ds = new DataDataSet();
            DataDataSet.ACHDirectoryStagingRow row = ds.ACHDirectoryStaging.NewACHDirectoryStagingRow();
            row.RoutingNumber = "091000019";
            row.CustomerName = "SAMPLE BANK";
            ds.ACHDirectoryStaging.AddACHDirectoryStagingRow(row);
            ds.RemotingFormat = System.Data.SerializationFormat.Binary;
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, ds);
            // Rewind the stream before deserializing, or the read starts at the end of the written
            // data.
            stream.Position = 0;

            DataDataSet copy = (DataDataSet)new BinaryFormatter().Deserialize(stream);
            Assert.Equal("SAMPLE BANK", copy.ACHDirectoryStaging.Select("RoutingNumber = '091000019'")[0]["CustomerName"]);
            Assert.Equal("091000019", ((DataDataSet.ACHDirectoryStagingRow)copy.ACHDirectoryStaging.Rows[0]).RoutingNumber);
        }
    }
}
