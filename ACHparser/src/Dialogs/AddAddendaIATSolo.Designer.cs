namespace ACHparser.Dialogs
{
  partial class AddAddendaIATSolo
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.addendaTabControl = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.dynamicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.tabPage5 = new System.Windows.Forms.TabPage();
      this.tabPage6 = new System.Windows.Forms.TabPage();
      this.tabPage7 = new System.Windows.Forms.TabPage();
      this.tabPage8 = new System.Windows.Forms.TabPage();
      this.errorDataGridView = new System.Windows.Forms.DataGridView();
      this.cancelButton = new System.Windows.Forms.Button();
      this.SaveButton = new System.Windows.Forms.Button();
      this.DeleteButton = new System.Windows.Forms.Button();
      this.suppressCheckBox = new System.Windows.Forms.CheckBox();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.addendaTabControl.SuspendLayout();
      this.tabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // addendaTabControl
      // 
      this.addendaTabControl.Controls.Add(this.tabPage1);
      this.addendaTabControl.Controls.Add(this.tabPage2);
      this.addendaTabControl.Controls.Add(this.tabPage3);
      this.addendaTabControl.Controls.Add(this.tabPage4);
      this.addendaTabControl.Controls.Add(this.tabPage5);
      this.addendaTabControl.Controls.Add(this.tabPage6);
      this.addendaTabControl.Controls.Add(this.tabPage7);
      this.addendaTabControl.Controls.Add(this.tabPage8);
      this.addendaTabControl.Location = new System.Drawing.Point(2, 12);
      this.addendaTabControl.Name = "addendaTabControl";
      this.addendaTabControl.SelectedIndex = 0;
      this.addendaTabControl.Size = new System.Drawing.Size(1002, 485);
      this.addendaTabControl.TabIndex = 0;
      this.addendaTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.addendaTabControl_Selecting);
      this.addendaTabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.addendaTabControl_Deselecting);
      this.addendaTabControl.SelectedIndexChanged += new System.EventHandler(this.addendaTabControl_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.dynamicTableLayoutPanel);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(994, 459);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Addenda #1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // dynamicTableLayoutPanel
      // 
      this.dynamicTableLayoutPanel.AutoScroll = true;
      this.dynamicTableLayoutPanel.BackColor = System.Drawing.SystemColors.InactiveBorder;
      this.dynamicTableLayoutPanel.ColumnCount = 3;
      this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.77007F));
      this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.22993F));
      this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 366F));
      this.dynamicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.dynamicTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
      this.dynamicTableLayoutPanel.Name = "dynamicTableLayoutPanel";
      this.dynamicTableLayoutPanel.RowCount = 1;
      this.dynamicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.dynamicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.dynamicTableLayoutPanel.Size = new System.Drawing.Size(988, 363);
      this.dynamicTableLayoutPanel.TabIndex = 2;
      this.dynamicTableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.dynamicTableLayoutPanel_Paint);
      // 
      // tabPage2
      // 
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(994, 459);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Addenda #2";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // tabPage3
      // 
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage3.Size = new System.Drawing.Size(994, 459);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Addenda #3";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // tabPage4
      // 
      this.tabPage4.Location = new System.Drawing.Point(4, 22);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage4.Size = new System.Drawing.Size(994, 459);
      this.tabPage4.TabIndex = 3;
      this.tabPage4.Text = "Addenda #4";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // tabPage5
      // 
      this.tabPage5.Location = new System.Drawing.Point(4, 22);
      this.tabPage5.Name = "tabPage5";
      this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage5.Size = new System.Drawing.Size(994, 459);
      this.tabPage5.TabIndex = 4;
      this.tabPage5.Text = "Addenda #5";
      this.tabPage5.UseVisualStyleBackColor = true;
      // 
      // tabPage6
      // 
      this.tabPage6.Location = new System.Drawing.Point(4, 22);
      this.tabPage6.Name = "tabPage6";
      this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage6.Size = new System.Drawing.Size(994, 459);
      this.tabPage6.TabIndex = 5;
      this.tabPage6.Text = "Addenda #6";
      this.tabPage6.UseVisualStyleBackColor = true;
      // 
      // tabPage7
      // 
      this.tabPage7.Location = new System.Drawing.Point(4, 22);
      this.tabPage7.Name = "tabPage7";
      this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage7.Size = new System.Drawing.Size(994, 459);
      this.tabPage7.TabIndex = 6;
      this.tabPage7.Text = "Addenda #7";
      this.tabPage7.UseVisualStyleBackColor = true;
      // 
      // tabPage8
      // 
      this.tabPage8.Location = new System.Drawing.Point(4, 22);
      this.tabPage8.Name = "tabPage8";
      this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage8.Size = new System.Drawing.Size(994, 459);
      this.tabPage8.TabIndex = 7;
      this.tabPage8.Text = "Addenda #8";
      this.tabPage8.UseVisualStyleBackColor = true;
      // 
      // errorDataGridView
      // 
      this.errorDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.errorDataGridView.Location = new System.Drawing.Point(30, 499);
      this.errorDataGridView.Name = "errorDataGridView";
      this.errorDataGridView.ReadOnly = true;
      this.errorDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.errorDataGridView.Size = new System.Drawing.Size(998, 201);
      this.errorDataGridView.TabIndex = 1;
      this.errorDataGridView.DoubleClick += new System.EventHandler(this.errorDataGridView_DoubleClick);
      // 
      // cancelButton
      // 
      this.cancelButton.Location = new System.Drawing.Point(587, 715);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      // 
      // SaveButton
      // 
      this.SaveButton.Location = new System.Drawing.Point(782, 715);
      this.SaveButton.Name = "SaveButton";
      this.SaveButton.Size = new System.Drawing.Size(75, 23);
      this.SaveButton.TabIndex = 3;
      this.SaveButton.Text = "Save";
      this.SaveButton.UseVisualStyleBackColor = true;
      this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
      // 
      // DeleteButton
      // 
      this.DeleteButton.Location = new System.Drawing.Point(678, 715);
      this.DeleteButton.Name = "DeleteButton";
      this.DeleteButton.Size = new System.Drawing.Size(75, 23);
      this.DeleteButton.TabIndex = 4;
      this.DeleteButton.Text = "Delete";
      this.DeleteButton.UseVisualStyleBackColor = true;
      this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
      // 
      // suppressCheckBox
      // 
      this.suppressCheckBox.AutoSize = true;
      this.suppressCheckBox.Location = new System.Drawing.Point(863, 715);
      this.suppressCheckBox.Name = "suppressCheckBox";
      this.suppressCheckBox.Size = new System.Drawing.Size(119, 17);
      this.suppressCheckBox.TabIndex = 7;
      this.suppressCheckBox.Text = "Suppress Validation";
      this.suppressCheckBox.UseVisualStyleBackColor = true;
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // AddAddendaIATSolo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1040, 747);
      this.Controls.Add(this.suppressCheckBox);
      this.Controls.Add(this.DeleteButton);
      this.Controls.Add(this.SaveButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.errorDataGridView);
      this.Controls.Add(this.addendaTabControl);
      this.Name = "AddAddendaIAT";
      this.Text = "AddAddendaIAT";
      this.Load += new System.EventHandler(this.AddAddendaIATSolo_Load);
      this.addendaTabControl.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TabControl addendaTabControl;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.TabPage tabPage6;
    private System.Windows.Forms.TabPage tabPage7;
    private System.Windows.Forms.TabPage tabPage8;
    private System.Windows.Forms.DataGridView errorDataGridView;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button SaveButton;
    private System.Windows.Forms.TableLayoutPanel dynamicTableLayoutPanel;
    private System.Windows.Forms.Button DeleteButton;
    private System.Windows.Forms.CheckBox suppressCheckBox;
    private System.Windows.Forms.ErrorProvider errorProvider1;
  }
}
