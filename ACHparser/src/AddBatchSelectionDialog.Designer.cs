namespace ACHparser
{
    partial class AddBatchSelectionDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this.originationRadioButton = new System.Windows.Forms.RadioButton();
            this.returnRadioButton = new System.Windows.Forms.RadioButton();
            this.nocRadioButton = new System.Windows.Forms.RadioButton();
            this.returnComboBox = new System.Windows.Forms.ComboBox();
            this.nocComboBox = new System.Windows.Forms.ComboBox();
            this.secComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nocCheckBox = new System.Windows.Forms.CheckBox();
            this.nextButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select a transaction to create";
            // 
            // originationRadioButton
            // 
            this.originationRadioButton.AutoSize = true;
            this.originationRadioButton.Location = new System.Drawing.Point(16, 72);
            this.originationRadioButton.Name = "originationRadioButton";
            this.originationRadioButton.Size = new System.Drawing.Size(75, 17);
            this.originationRadioButton.TabIndex = 1;
            this.originationRadioButton.TabStop = true;
            this.originationRadioButton.Text = "Origination";
            this.originationRadioButton.UseVisualStyleBackColor = true;
            this.originationRadioButton.CheckedChanged += new System.EventHandler(this.originationRadioButton_CheckedChanged);
            // 
            // returnRadioButton
            // 
            this.returnRadioButton.AutoSize = true;
            this.returnRadioButton.Location = new System.Drawing.Point(16, 107);
            this.returnRadioButton.Name = "returnRadioButton";
            this.returnRadioButton.Size = new System.Drawing.Size(57, 17);
            this.returnRadioButton.TabIndex = 2;
            this.returnRadioButton.TabStop = true;
            this.returnRadioButton.Text = "Return";
            this.returnRadioButton.UseVisualStyleBackColor = true;
            this.returnRadioButton.CheckedChanged += new System.EventHandler(this.returnRadioButton_CheckedChanged);
            // 
            // nocRadioButton
            // 
            this.nocRadioButton.AutoSize = true;
            this.nocRadioButton.Location = new System.Drawing.Point(16, 146);
            this.nocRadioButton.Name = "nocRadioButton";
            this.nocRadioButton.Size = new System.Drawing.Size(48, 17);
            this.nocRadioButton.TabIndex = 3;
            this.nocRadioButton.TabStop = true;
            this.nocRadioButton.Text = "NOC";
            this.nocRadioButton.UseVisualStyleBackColor = true;
            this.nocRadioButton.CheckedChanged += new System.EventHandler(this.nocRadioButton_CheckedChanged);
            // 
            // returnComboBox
            // 
            this.returnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.returnComboBox.Enabled = false;
            this.returnComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.returnComboBox.FormattingEnabled = true;
            this.returnComboBox.Items.AddRange(new object[] {
            "Regular Return",
            "Dishonored Return",
            "Contested Dishonored Return"});
            this.returnComboBox.Location = new System.Drawing.Point(112, 103);
            this.returnComboBox.Name = "returnComboBox";
            this.returnComboBox.Size = new System.Drawing.Size(165, 21);
            this.returnComboBox.TabIndex = 4;
            // 
            // nocComboBox
            // 
            this.nocComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nocComboBox.Enabled = false;
            this.nocComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.nocComboBox.FormattingEnabled = true;
            this.nocComboBox.Items.AddRange(new object[] {
            "Regular NOC",
            "Refused NOC"});
            this.nocComboBox.Location = new System.Drawing.Point(112, 142);
            this.nocComboBox.Name = "nocComboBox";
            this.nocComboBox.Size = new System.Drawing.Size(165, 21);
            this.nocComboBox.TabIndex = 5;
            // 
            // secComboBox
            // 
            this.secComboBox.DropDownHeight = 150;
            this.secComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.secComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.secComboBox.FormattingEnabled = true;
            this.secComboBox.IntegralHeight = false;
            this.secComboBox.Items.AddRange(new object[] {
            "ACK",
            "ADV",
            "ARC",
            "ATX",
            "BOC",
            "CBR",
            "CCD",
            "CIE",
            "COR",
            "CTX",
            "DNE",
            "ENR",
            "IAT",
            "MTE",
            "PBR",
            "POP",
            "POS",
            "PPD",
            "RCK",
            "SHR",
            "TEL",
            "TRC",
            "TRX",
            "WEB",
            "XCK"});
            this.secComboBox.Location = new System.Drawing.Point(16, 38);
            this.secComboBox.Name = "secComboBox";
            this.secComboBox.Size = new System.Drawing.Size(75, 21);
            this.secComboBox.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(97, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "SEC code";
            // 
            // nocCheckBox
            // 
            this.nocCheckBox.AutoSize = true;
            this.nocCheckBox.Location = new System.Drawing.Point(295, 146);
            this.nocCheckBox.Name = "nocCheckBox";
            this.nocCheckBox.Size = new System.Drawing.Size(123, 17);
            this.nocCheckBox.TabIndex = 8;
            this.nocCheckBox.Text = "Is Cross-Border NOC";
            this.nocCheckBox.UseVisualStyleBackColor = true;
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(336, 212);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 9;
            this.nextButton.Text = "Next >>";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // AddBatchSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.ClientSize = new System.Drawing.Size(423, 247);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.nocCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.secComboBox);
            this.Controls.Add(this.nocComboBox);
            this.Controls.Add(this.returnComboBox);
            this.Controls.Add(this.nocRadioButton);
            this.Controls.Add(this.returnRadioButton);
            this.Controls.Add(this.originationRadioButton);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddBatchSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Batch";
            this.Load += new System.EventHandler(this.AddBatchSelectionDialog_Load);
            this.Shown += new System.EventHandler(this.AddBatchSelectionDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton originationRadioButton;
        private System.Windows.Forms.RadioButton returnRadioButton;
        private System.Windows.Forms.RadioButton nocRadioButton;
        private System.Windows.Forms.ComboBox returnComboBox;
        private System.Windows.Forms.ComboBox nocComboBox;
        private System.Windows.Forms.ComboBox secComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox nocCheckBox;
        private System.Windows.Forms.Button nextButton;
    }
}
