/*
 * Edits one return: the original record is only displayed, while save writes the typed values into
 * the addenda of the derived entry and then validates them. The control keeps the batch, entry and
 * addenda records passed in and changes them in place when save runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// One derived return in DeriveReturnsDetails: shows the original entry and takes the values
    /// of the return's 799 addenda that cannot be derived from it.
    /// </summary>
    public class deriveReturnControl : UserControl
    {
        private IContainer components = null;
        private Label originalLabel;
        private Label reasonCodeLabel;
        private TextBox reasonCodeTextBox;
        private Label dateOfDeathLabel;
        private TextBox dateOfDeathTextBox;
        private Label addendaInfoLabel;
        private TextBox addendaInfoTextBox;
        private ErrorProvider errorProvider1;

        RecordBase batch;
        RecordBase entry;
        RecordBase addenda;

        public deriveReturnControl(RecordBase original, RecordBase batch, RecordBase entry, RecordBase addenda)
        {
            InitializeComponent();
            this.batch = batch;
            this.entry = entry;
            this.addenda = addenda;
            originalLabel.Text = original.RecordText;
        }

        /// <summary>
        /// Writes the return reason code (positions 4 to 6), date of death (22 to 27) and addenda
        /// information (36 to 79) into the addenda, and the entry's trace number into its
        /// positions 80 to 94, then rebalances the batch control. Returns false, marking the box,
        /// when the code is not a regular return reason code or the date is neither blank nor
        /// YYMMDD.
        /// </summary>
        public bool save()
        {
            // Clears marks left by an earlier failed save, so only the current problems show.
            errorProvider1.Clear();
            string dateOfDeath = dateOfDeathTextBox.Text.Trim();
            // Fields are written before any check, so a failed save still leaves the typed values
            // in the addenda; only the batch control fix waits for valid input.
            addenda.setFieldText(4, 3, Util.RightPadSpace(3, reasonCodeTextBox.Text.Trim()));
            addenda.setFieldText(22, 6, Util.RightPadSpace(6, dateOfDeath));
            // Unlike the other two, this value is not trimmed, so leading spaces the user typed
            // are kept.
            addenda.setFieldText(36, 44, Util.RightPadSpace(44, addendaInfoTextBox.Text));
            // Copies the entry's own trace number so the addenda carries the same value.
            addenda.setFieldText(80, 15, entry.getFieldText(80, 15));

            bool valid = true;
            // The addenda is the entry's only child, so this checks the code just written.
            if (!entry.IsRegularReturn)
            {
                errorProvider1.SetError(reasonCodeTextBox, "Enter a return reason code, for example R01");
                valid = false;
            }
            // Blank passes; "250101" passes the length check and is then parsed, while "2501"
            // fails at once; a six-character value is rejected when Util.getDateObject gives
            // DateTime.MinValue.
            if (dateOfDeath.Length != 0 && (dateOfDeath.Length != 6 || Util.getDateObject(dateOfDeath) == DateTime.MinValue))
            {
                errorProvider1.SetError(dateOfDeathTextBox, "Enter the date of death as YYMMDD, or leave it blank");
                valid = false;
            }
            if (valid)
            {
                Util.FixBatchControl(batch);
            }
            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.originalLabel = new Label();
            this.reasonCodeLabel = new Label();
            this.reasonCodeTextBox = new TextBox();
            this.dateOfDeathLabel = new Label();
            this.dateOfDeathTextBox = new TextBox();
            this.addendaInfoLabel = new Label();
            this.addendaInfoTextBox = new TextBox();
            this.errorProvider1 = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // originalLabel
            // 
            this.originalLabel.AutoSize = true;
            this.originalLabel.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.originalLabel.Location = new Point(3, 6);
            this.originalLabel.Name = "originalLabel";
            this.originalLabel.Size = new Size(0, 14);
            this.originalLabel.TabIndex = 0;
            // 
            // reasonCodeLabel
            // 
            this.reasonCodeLabel.AutoSize = true;
            this.reasonCodeLabel.Location = new Point(3, 33);
            this.reasonCodeLabel.Name = "reasonCodeLabel";
            this.reasonCodeLabel.Size = new Size(105, 13);
            this.reasonCodeLabel.TabIndex = 1;
            this.reasonCodeLabel.Text = "Return Reason Code";
            // 
            // reasonCodeTextBox
            // 
            this.reasonCodeTextBox.CharacterCasing = CharacterCasing.Upper;
            this.reasonCodeTextBox.Location = new Point(130, 30);
            this.reasonCodeTextBox.MaxLength = 3;
            this.reasonCodeTextBox.Name = "reasonCodeTextBox";
            this.reasonCodeTextBox.Size = new Size(50, 20);
            this.reasonCodeTextBox.TabIndex = 2;
            // 
            // dateOfDeathLabel
            // 
            this.dateOfDeathLabel.AutoSize = true;
            this.dateOfDeathLabel.Location = new Point(210, 33);
            this.dateOfDeathLabel.Name = "dateOfDeathLabel";
            this.dateOfDeathLabel.Size = new Size(125, 13);
            this.dateOfDeathLabel.TabIndex = 3;
            this.dateOfDeathLabel.Text = "Date of Death (YYMMDD)";
            // 
            // dateOfDeathTextBox
            // 
            this.dateOfDeathTextBox.Location = new Point(345, 30);
            this.dateOfDeathTextBox.MaxLength = 6;
            this.dateOfDeathTextBox.Name = "dateOfDeathTextBox";
            this.dateOfDeathTextBox.Size = new Size(60, 20);
            this.dateOfDeathTextBox.TabIndex = 4;
            // 
            // addendaInfoLabel
            // 
            this.addendaInfoLabel.AutoSize = true;
            this.addendaInfoLabel.Location = new Point(3, 59);
            this.addendaInfoLabel.Name = "addendaInfoLabel";
            this.addendaInfoLabel.Size = new Size(103, 13);
            this.addendaInfoLabel.TabIndex = 5;
            this.addendaInfoLabel.Text = "Addenda Information";
            // 
            // addendaInfoTextBox
            // 
            this.addendaInfoTextBox.Location = new Point(130, 56);
            this.addendaInfoTextBox.MaxLength = 44;
            this.addendaInfoTextBox.Name = "addendaInfoTextBox";
            this.addendaInfoTextBox.Size = new Size(330, 20);
            this.addendaInfoTextBox.TabIndex = 6;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // deriveReturnControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.addendaInfoTextBox);
            this.Controls.Add(this.addendaInfoLabel);
            this.Controls.Add(this.dateOfDeathTextBox);
            this.Controls.Add(this.dateOfDeathLabel);
            this.Controls.Add(this.reasonCodeTextBox);
            this.Controls.Add(this.reasonCodeLabel);
            this.Controls.Add(this.originalLabel);
            this.Name = "deriveReturnControl";
            this.Size = new Size(770, 84);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
