namespace ACHparser {
partial class AddEntry2 {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label headerLabel;
    private System.Windows.Forms.TableLayoutPanel dynamicTableLayoutPanel;
    private System.Windows.Forms.Label Title;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button saveButton;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private System.Windows.Forms.DataGridView errorGrid;
    private System.Windows.Forms.Button undoButton;
    private System.Windows.Forms.CheckBox suppressCheckBox;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.DataGridView entryContentGridView;
    private System.Windows.Forms.Button addAddendaButton;
    private System.Windows.Forms.Button deleteButton;

    /// <summary>
    ///Clean up any resources being used.
    ///</summary>
    ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (this.components != null)) {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.headerLabel = new System.Windows.Forms.Label();
        this.dynamicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
        this.errorGrid = new System.Windows.Forms.DataGridView();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        this.undoButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.saveButton = new System.Windows.Forms.Button();
        this.suppressCheckBox = new System.Windows.Forms.CheckBox();
        this.addAddendaButton = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.entryContentGridView = new System.Windows.Forms.DataGridView();
        this.Title = new System.Windows.Forms.Label();
        this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
        this.tableLayoutPanel1.SuspendLayout();
        this.flowLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.errorGrid)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.flowLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.entryContentGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel1.Controls.Add(this.headerLabel, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.dynamicTableLayoutPanel, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.label2, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.entryContentGridView, 0, 4);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 7;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 94.72096F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 213F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 756);
        this.tableLayoutPanel1.TabIndex = 0;
        this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
        // 
        // headerLabel
        // 
        this.headerLabel.AutoSize = true;
        this.headerLabel.Location = new System.Drawing.Point(3, 0);
        this.headerLabel.Name = "headerLabel";
        this.headerLabel.Size = new System.Drawing.Size(0, 13);
        this.headerLabel.TabIndex = 0;
        // 
        // dynamicTableLayoutPanel
        // 
        this.dynamicTableLayoutPanel.AutoScroll = true;
        this.dynamicTableLayoutPanel.BackColor = System.Drawing.SystemColors.InactiveBorder;
        this.dynamicTableLayoutPanel.ColumnCount = 3;
        this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.77007F));
        this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.22993F));
        this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 394F));
        this.dynamicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.dynamicTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
        this.dynamicTableLayoutPanel.Name = "dynamicTableLayoutPanel";
        this.dynamicTableLayoutPanel.RowCount = 1;
        this.dynamicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.dynamicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.dynamicTableLayoutPanel.Size = new System.Drawing.Size(736, 363);
        this.dynamicTableLayoutPanel.TabIndex = 1;
        // 
        // flowLayoutPanel2
        // 
        this.flowLayoutPanel2.Controls.Add(this.errorGrid);
        this.flowLayoutPanel2.Controls.Add(this.dataGridView1);
        this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 385);
        this.flowLayoutPanel2.Name = "flowLayoutPanel2";
        this.flowLayoutPanel2.Size = new System.Drawing.Size(736, 100);
        this.flowLayoutPanel2.TabIndex = 6;
        // 
        // errorGrid
        // 
        this.errorGrid.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        this.errorGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.errorGrid.Location = new System.Drawing.Point(3, 3);
        this.errorGrid.Name = "errorGrid";
        this.errorGrid.Size = new System.Drawing.Size(724, 94);
        this.errorGrid.TabIndex = 0;
        this.errorGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.errorGrid_CellContentClick);
        // 
        // dataGridView1
        // 
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Location = new System.Drawing.Point(3, 103);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.Size = new System.Drawing.Size(696, 100);
        this.dataGridView1.TabIndex = 8;
        // 
        // flowLayoutPanel1
        // 
        this.flowLayoutPanel1.Controls.Add(this.undoButton);
        this.flowLayoutPanel1.Controls.Add(this.cancelButton);
        this.flowLayoutPanel1.Controls.Add(this.deleteButton);
        this.flowLayoutPanel1.Controls.Add(this.saveButton);
        this.flowLayoutPanel1.Controls.Add(this.suppressCheckBox);
        this.flowLayoutPanel1.Controls.Add(this.addAddendaButton);
        this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 704);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel1.Size = new System.Drawing.Size(736, 29);
        this.flowLayoutPanel1.TabIndex = 5;
        // 
        // undoButton
        // 
        this.undoButton.Location = new System.Drawing.Point(3, 3);
        this.undoButton.Name = "undoButton";
        this.undoButton.Size = new System.Drawing.Size(116, 23);
        this.undoButton.TabIndex = 5;
        this.undoButton.Text = "Undo All Changes";
        this.undoButton.UseVisualStyleBackColor = true;
        this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(125, 3);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
        // 
        // deleteButton
        // 
        this.deleteButton.Location = new System.Drawing.Point(206, 3);
        this.deleteButton.Name = "deleteButton";
        this.deleteButton.Size = new System.Drawing.Size(75, 23);
        this.deleteButton.TabIndex = 8;
        this.deleteButton.Text = "Delete";
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
        // 
        // saveButton
        // 
        this.saveButton.Location = new System.Drawing.Point(287, 3);
        this.saveButton.Name = "saveButton";
        this.saveButton.Size = new System.Drawing.Size(75, 23);
        this.saveButton.TabIndex = 4;
        this.saveButton.Text = "Save";
        this.saveButton.UseVisualStyleBackColor = true;
        this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
        // 
        // suppressCheckBox
        // 
        this.suppressCheckBox.AutoSize = true;
        this.suppressCheckBox.Location = new System.Drawing.Point(368, 3);
        this.suppressCheckBox.Name = "suppressCheckBox";
        this.suppressCheckBox.Size = new System.Drawing.Size(119, 17);
        this.suppressCheckBox.TabIndex = 6;
        this.suppressCheckBox.Text = "Suppress Validation";
        this.suppressCheckBox.UseVisualStyleBackColor = true;
        // 
        // addAddendaButton
        // 
        this.addAddendaButton.BackColor = System.Drawing.SystemColors.GrayText;
        this.addAddendaButton.Location = new System.Drawing.Point(493, 3);
        this.addAddendaButton.Name = "addAddendaButton";
        this.addAddendaButton.Size = new System.Drawing.Size(218, 23);
        this.addAddendaButton.TabIndex = 7;
        this.addAddendaButton.Text = "Add Addenda";
        this.addAddendaButton.UseVisualStyleBackColor = false;
        this.addAddendaButton.Click += new System.EventHandler(this.addAddendaButton_Click);
        // 
        // label2
        // 
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(536, 736);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(203, 13);
        this.label2.TabIndex = 2;
        this.label2.Text = "M - Mandatory, O - Optional, R - Required";
        // 
        // entryContentGridView
        // 
        this.entryContentGridView.AllowUserToAddRows = false;
        this.entryContentGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
        this.entryContentGridView.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
        dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.entryContentGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
        this.entryContentGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.entryContentGridView.Location = new System.Drawing.Point(3, 491);
        this.entryContentGridView.MultiSelect = false;
        this.entryContentGridView.Name = "entryContentGridView";
        this.entryContentGridView.ReadOnly = true;
        this.entryContentGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.entryContentGridView.Size = new System.Drawing.Size(727, 180);
        this.entryContentGridView.TabIndex = 7;
        this.entryContentGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.entryContentGridView_CellDoubleClick);
        // 
        // Title
        // 
        this.Title.AutoSize = true;
        this.Title.Dock = System.Windows.Forms.DockStyle.Left;
        this.Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Title.Location = new System.Drawing.Point(0, 0);
        this.Title.Name = "Title";
        this.Title.Size = new System.Drawing.Size(0, 13);
        this.Title.TabIndex = 1;
        // 
        // errorProvider1
        // 
        this.errorProvider1.ContainerControl = this;
        // 
        // AddEntry2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        this.ClientSize = new System.Drawing.Size(742, 756);
        this.Controls.Add(this.Title);
        this.Controls.Add(this.tableLayoutPanel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "AddEntry2";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Add Entry Detail";
        this.Load += new System.EventHandler(this.AddEntry2_Load);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddEntry_FormClosing);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.flowLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.errorGrid)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.flowLayoutPanel1.ResumeLayout(false);
        this.flowLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.entryContentGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private string[] RecordTextParam;
    private string additionalTitleInfo;
    public string TraceNumber = null;
    public bool AddedSussessfully;
    public RecordBase batch;
    private ReturnType returnType;
    private NOCType nocType;
    private bool IsOrigination;
    private bool IsReturn;
    private bool IsNoc;
    private bool ISCrossBorder;
    public bool IsAdd;
    private System.Data.DataRow EntryRow;
    public RecordBase _record;

}
}
