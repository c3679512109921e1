using System;
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// Asks for a new password twice; OK stays disabled until both entries match and are not
    /// empty.
    /// </summary>
    public class PasswordDialog : Form
    {
        private Label label1;
        private TextBox passwordTextBox;
        private Label label2;
        private TextBox confirmTextBox;
        private Button okButton;
        private Button cancelButton;

        public PasswordDialog()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return passwordTextBox.Text; }
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            okButton.Enabled = passwordTextBox.Text.Length > 0 && passwordTextBox.Text == confirmTextBox.Text;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.passwordTextBox = new TextBox();
            this.label2 = new Label();
            this.confirmTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "New password";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new Point(110, 12);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new Size(170, 20);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new EventHandler(this.passwordTextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Confirm";
            // 
            // confirmTextBox
            // 
            this.confirmTextBox.Location = new Point(110, 38);
            this.confirmTextBox.Name = "confirmTextBox";
            this.confirmTextBox.Size = new Size(170, 20);
            this.confirmTextBox.TabIndex = 3;
            this.confirmTextBox.UseSystemPasswordChar = true;
            this.confirmTextBox.TextChanged += new EventHandler(this.passwordTextBox_TextChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new Point(124, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(205, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PasswordDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(292, 107);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.confirmTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
