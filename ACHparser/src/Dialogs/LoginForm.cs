/*
 * Checks a typed user name and password, logs every attempt to the audit log, and on success saves
 * the new last-login date and hands the user back through loginUser with DialogResult.OK. A failed
 * attempt keeps the dialog open with the password cleared.
 */
using System;
using System.Windows.Forms;
using ACHparser.Classes;

namespace ACHparser.Dialogs
{
    public partial class LoginForm : Form
    {
        /// <summary>
        /// The user who logged in; stays null when the dialog is cancelled.
        /// </summary>
        public user loginUser;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            // GetUser returns only an active user whose password matches.
            user u = Membership.GetUser(userNameTextBox.Text, passwordTextBox.Text, true);
            if (u == null)
            {
                // The typed name is logged because no user object exists for a failed attempt.
                AuditLogMgr.LogEntry(userNameTextBox.Text, AuditLogAction.LoginFail, DateTime.Now, "Login failed");
                messageLabel.Text = "Invalid user name or password.";
                passwordTextBox.Clear();
                passwordTextBox.Focus();
                return;
            }

            Membership.setLastLoginDate(u, DateTime.Now);
            // The last-login date is stamped first, so the save includes it.
            Membership.saveMembershipData();
            AuditLogMgr.LogEntry(u, AuditLogAction.LoginSuccess, DateTime.Now, "Logged in");
            // Set before closing, so the caller can read it once ShowDialog returns.
            loginUser = u;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
