namespace ACHparser.Dialogs
{
    partial class AddAddendaToEntrySelectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.regularReturnradioButton = new System.Windows.Forms.RadioButton();
            this.DisReturnradioButton = new System.Windows.Forms.RadioButton();
            this.contestedDisReturnradioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.regNocradioButton = new System.Windows.Forms.RadioButton();
            this.refusedNOCradioButton = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // regularReturnradioButton
            // 
            this.regularReturnradioButton.AutoSize = true;
            this.regularReturnradioButton.Location = new System.Drawing.Point(29, 42);
            this.regularReturnradioButton.Name = "regularReturnradioButton";
            this.regularReturnradioButton.Size = new System.Drawing.Size(97, 17);
            this.regularReturnradioButton.TabIndex = 0;
            this.regularReturnradioButton.TabStop = true;
            this.regularReturnradioButton.Text = "Regular Return";
            this.regularReturnradioButton.UseVisualStyleBackColor = true;
            // 
            // DisReturnradioButton
            // 
            this.DisReturnradioButton.AutoSize = true;
            this.DisReturnradioButton.Location = new System.Drawing.Point(29, 66);
            this.DisReturnradioButton.Name = "DisReturnradioButton";
            this.DisReturnradioButton.Size = new System.Drawing.Size(114, 17);
            this.DisReturnradioButton.TabIndex = 1;
            this.DisReturnradioButton.TabStop = true;
            this.DisReturnradioButton.Text = "Dishonored Return";
            this.DisReturnradioButton.UseVisualStyleBackColor = true;
            // 
            // contestedDisReturnradioButton
            // 
            this.contestedDisReturnradioButton.AutoSize = true;
            this.contestedDisReturnradioButton.Location = new System.Drawing.Point(29, 89);
            this.contestedDisReturnradioButton.Name = "contestedDisReturnradioButton";
            this.contestedDisReturnradioButton.Size = new System.Drawing.Size(165, 17);
            this.contestedDisReturnradioButton.TabIndex = 2;
            this.contestedDisReturnradioButton.TabStop = true;
            this.contestedDisReturnradioButton.Text = "Contested Dishonored Return";
            this.contestedDisReturnradioButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select the addenda type.";
            // 
            // regNocradioButton
            // 
            this.regNocradioButton.AutoSize = true;
            this.regNocradioButton.Location = new System.Drawing.Point(29, 122);
            this.regNocradioButton.Name = "regNocradioButton";
            this.regNocradioButton.Size = new System.Drawing.Size(88, 17);
            this.regNocradioButton.TabIndex = 4;
            this.regNocradioButton.TabStop = true;
            this.regNocradioButton.Text = "Regular NOC";
            this.regNocradioButton.UseVisualStyleBackColor = true;
            // 
            // refusedNOCradioButton
            // 
            this.refusedNOCradioButton.AutoSize = true;
            this.refusedNOCradioButton.Location = new System.Drawing.Point(29, 145);
            this.refusedNOCradioButton.Name = "refusedNOCradioButton";
            this.refusedNOCradioButton.Size = new System.Drawing.Size(91, 17);
            this.refusedNOCradioButton.TabIndex = 5;
            this.refusedNOCradioButton.TabStop = true;
            this.refusedNOCradioButton.Text = "Refused NOC";
            this.refusedNOCradioButton.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(148, 199);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Next >>";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cancelbutton
            // 
            this.cancelbutton.Location = new System.Drawing.Point(16, 199);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(75, 23);
            this.cancelbutton.TabIndex = 8;
            this.cancelbutton.Text = "Cancel";
            this.cancelbutton.UseVisualStyleBackColor = true;
            this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // AddAddendaToEntrySelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(237, 235);
            this.ControlBox = false;
            this.Controls.Add(this.cancelbutton);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.refusedNOCradioButton);
            this.Controls.Add(this.regNocradioButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.contestedDisReturnradioButton);
            this.Controls.Add(this.DisReturnradioButton);
            this.Controls.Add(this.regularReturnradioButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAddendaToEntrySelectionDialog";
            this.ShowIcon = false;
            this.Text = "AddAddendaToEntrySelectionDialog";
            this.Load += new System.EventHandler(this.AddAddendaToEntrySelectionDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton regularReturnradioButton;
        private System.Windows.Forms.RadioButton DisReturnradioButton;
        private System.Windows.Forms.RadioButton contestedDisReturnradioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton regNocradioButton;
        private System.Windows.Forms.RadioButton refusedNOCradioButton;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button cancelbutton;

    }
}
