/*
 * Collects two trimmed text values in a modal dialog titled and captioned by its constructor; OK
 * and Cancel close it through their DialogResult, after which the caller reads FirstValue and
 * SecondValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// Asks for two short values, such as a template's name and description, the routing
    /// numbers of an ACH On-Us split, or a new password twice (hidden). OK stays disabled until
    /// the first value is given.
    /// </summary>
    public class InputDialog : Form
    {
        private Label firstLabel;
        private TextBox firstTextBox;
        private Label secondLabel;
        private TextBox secondTextBox;
        private Button okButton;
        private Button cancelButton;

        public InputDialog(string title, string firstCaption, string secondCaption, bool hideValues = false)
        {
            InitializeComponent();
            this.Text = title;
            firstLabel.Text = firstCaption;
            secondLabel.Text = secondCaption;
            // Masking covers both boxes at once.
            firstTextBox.UseSystemPasswordChar = hideValues;
            secondTextBox.UseSystemPasswordChar = hideValues;
        }

        public string FirstValue
        {
            // Trimmed, so input of only spaces reads as empty.
            get { return firstTextBox.Text.Trim(); }
        }

        public string SecondValue
        {
            get { return secondTextBox.Text.Trim(); }
        }

        private void firstTextBox_TextChanged(object sender, EventArgs e)
        {
            // Only the first box gates OK: "  " trims to length 0 and keeps OK disabled, while the
            // second value may stay empty.
            okButton.Enabled = FirstValue.Length > 0;
        }

        private void InitializeComponent()
        {
            this.firstLabel = new Label();
            this.firstTextBox = new TextBox();
            this.secondLabel = new Label();
            this.secondTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // firstLabel
            // 
            this.firstLabel.AutoSize = true;
            this.firstLabel.Location = new Point(12, 15);
            this.firstLabel.Name = "firstLabel";
            this.firstLabel.Size = new Size(0, 13);
            this.firstLabel.TabIndex = 0;
            // 
            // firstTextBox
            // 
            this.firstTextBox.Location = new Point(180, 12);
            this.firstTextBox.Name = "firstTextBox";
            this.firstTextBox.Size = new Size(200, 20);
            this.firstTextBox.TabIndex = 1;
            this.firstTextBox.TextChanged += new EventHandler(this.firstTextBox_TextChanged);
            // 
            // secondLabel
            // 
            this.secondLabel.AutoSize = true;
            this.secondLabel.Location = new Point(12, 41);
            this.secondLabel.Name = "secondLabel";
            this.secondLabel.Size = new Size(0, 13);
            this.secondLabel.TabIndex = 2;
            // 
            // secondTextBox
            // 
            this.secondTextBox.Location = new Point(180, 38);
            this.secondTextBox.Name = "secondTextBox";
            this.secondTextBox.Size = new Size(200, 20);
            this.secondTextBox.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new Point(224, 72);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(305, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // InputDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(392, 107);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.secondTextBox);
            this.Controls.Add(this.secondLabel);
            this.Controls.Add(this.firstTextBox);
            this.Controls.Add(this.firstLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
