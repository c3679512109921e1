namespace ACHparser
{
    partial class SearchPanelDialog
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
            this.searchPanelUserControl1 = new ACHparser.SearchPanelUserControl();
            this.SuspendLayout();
            // 
            // searchPanelUserControl1
            // 
            this.searchPanelUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchPanelUserControl1.Location = new System.Drawing.Point(0, 0);
            this.searchPanelUserControl1.Name = "searchPanelUserControl1";
            this.searchPanelUserControl1.Size = new System.Drawing.Size(341, 586);
            this.searchPanelUserControl1.TabIndex = 0;
            // 
            // SearchPanelDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(341, 586);
            this.Controls.Add(this.searchPanelUserControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SearchPanelDialog";
            this.ShowInTaskbar = false;
            this.Text = "Search";
            this.ResumeLayout(false);

        }

        #endregion

        private SearchPanelUserControl searchPanelUserControl1;
    }
}
