/*
 * Yes/No dialog whose answer the caller reads through AddNewLine after it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// Asks whether each written record ends with a line break. Closing the window without an
    /// answer keeps the usual layout of one record per line.
    /// </summary>
    public class LineFeedSelection : Form
    {
        private Label label1;
        private Button yesButton;
        private Button noButton;

        public LineFeedSelection()
        {
            InitializeComponent();
        }

        public bool AddNewLine
        {
            // Anything but No, including Cancel from closing the window, yields true.
            get { return DialogResult != DialogResult.No; }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.yesButton = new Button();
            this.noButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(236, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "End each record with a line break (one per line)?";
            // 
            // yesButton
            // 
            this.yesButton.DialogResult = DialogResult.Yes;
            this.yesButton.Location = new Point(92, 44);
            this.yesButton.Name = "yesButton";
            this.yesButton.Size = new Size(75, 23);
            this.yesButton.TabIndex = 1;
            this.yesButton.Text = "Yes";
            this.yesButton.UseVisualStyleBackColor = true;
            // 
            // noButton
            // 
            this.noButton.DialogResult = DialogResult.No;
            this.noButton.Location = new Point(173, 44);
            this.noButton.Name = "noButton";
            this.noButton.Size = new Size(75, 23);
            this.noButton.TabIndex = 2;
            this.noButton.Text = "No";
            this.noButton.UseVisualStyleBackColor = true;
            // 
            // LineFeedSelection
            // 
            this.AcceptButton = this.yesButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(264, 79);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LineFeedSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Line Breaks";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
