namespace ACHparser
{
    partial class ImportBatches
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.errorsDataGridView = new System.Windows.Forms.DataGridView();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.WaitpictureBox = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(212, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Import batches from a NACHA formatted file";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(232, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "The batches will be appended to the current file";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(516, 217);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Browse";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // errorsDataGridView
            // 
            this.errorsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.errorsDataGridView.Location = new System.Drawing.Point(13, 51);
            this.errorsDataGridView.Name = "errorsDataGridView";
            this.errorsDataGridView.Size = new System.Drawing.Size(578, 150);
            this.errorsDataGridView.TabIndex = 3;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.ForeColor = System.Drawing.SystemColors.Desktop;
            this.InfoLabel.Location = new System.Drawing.Point(72, 226);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(16, 13);
            this.InfoLabel.TabIndex = 8;
            this.InfoLabel.Text = "...";
            this.InfoLabel.Visible = false;
            // 
            // WaitpictureBox
            // 
            this.WaitpictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WaitpictureBox.Image = global::ACHparser.Properties.Resources.status_anim;
            this.WaitpictureBox.Location = new System.Drawing.Point(16, 229);
            this.WaitpictureBox.Name = "WaitpictureBox";
            this.WaitpictureBox.Size = new System.Drawing.Size(49, 11);
            this.WaitpictureBox.TabIndex = 7;
            this.WaitpictureBox.TabStop = false;
            this.WaitpictureBox.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Maroon;
            this.label3.Location = new System.Drawing.Point(251, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(343, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "NOTE - The batches will be re-numbered and the file will be rebalanced";
            // 
            // ImportBatches
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(603, 252);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.WaitpictureBox);
            this.Controls.Add(this.errorsDataGridView);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ImportBatches";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ImportBatches";
            this.Load += new System.EventHandler(this.ImportBatches_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridView errorsDataGridView;
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.PictureBox WaitpictureBox;
        private System.Windows.Forms.Label label3;
    }
}
