/*
 * Shows a dialog that edits the addenda records of one IAT entry, with one tab per addenda and
 * each record stored as a row in a shared DataTable. The constructor gathers nine rows, plus a
 * tenth when the entry is a return. In add mode it adds new rows to the table; in update mode it
 * reads the entry's existing rows through a DataView. It keeps them in AddendaRecords in tab
 * order. On every tab change, buildForm loads the schema for the mode and fills one shared
 * TableLayoutPanel with a label, a masked text box and an inclusion label for each field of the
 * selected tab's record. Before a tab is left, its boxes are joined back into that record's text.
 * Save validates each tab in turn unless suppressed, then links the records to the entry and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ACHparser.Dialogs;
using ACHparser;
using ACHparser.Interfaces;
namespace ACHparser.Dialogs
{
    /// <summary>
    /// Its public fields AddendaRecords and AddedSussessfully hold the result once Save has closed
    /// the form.
    /// </summary>
    public class AddAddendaIAT : Form
    {
        /// <summary>
        /// Container for designer components such as errorProvider1; it is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
        private System.Windows.Forms.Label InfoLabel;
        private System.Windows.Forms.PictureBox WaitpictureBox;
        private System.Windows.Forms.TabPage tabPage9;
        private System.Windows.Forms.TabPage tabPage10;

        /// <summary>
        /// Mode values kept from the constructor so buildForm can be rerun with the same arguments
        /// on every tab change and during validation.
        /// </summary>
        private string secCode = "";
        private string returnType = "";
        private string nocType = "";
        /// <summary>
        /// One record per tab, in tab order. Index 0 is the row passed in, 1 to 8 are the next
        /// eight rows, and 9 is the return addenda when present.
        /// </summary>
        public List<RecordBase> AddendaRecords = new List<RecordBase>();
        private string OriginalRecordText = "";
        /// <summary>
        /// EntryDetailInfo and AddendaInfo are loaded per mode in buildForm. IATAddendaInfo holds
        /// the schema for each tab and is indexed by the selected tab.
        /// </summary>
        RecordInfo EntryDetailInfo = new RecordInfo();
        RecordInfo AddendaInfo = new RecordInfo();
        List<RecordInfo> IATAddendaInfo = new List<RecordInfo>();
        /// <summary>
        /// Set to true only after Save passes or skips validation.
        /// </summary>
        public bool AddedSussessfully = false;
        public IRecordAccessor entryForm;
        /// <summary>
        /// Field/box pairs of the tab now shown, in schema order. getRecordTextFromForm
        /// concatenates them in this order, so the order must match the record layout.
        /// </summary>
        List<FieldInfoTextboxHolder> fieldTextBoxes = new List<FieldInfoTextboxHolder>();
        bool IsOrigination = false;
        bool IsReturn = false;
        bool IsNoc = false;
        bool ISCrossBorder = false;
        public bool IsAdd = false;

        /// <summary>
        /// Rows backing AddendaRecords. AddendaRow is the first addenda passed in; the constructor
        /// finds or creates the others.
        /// </summary>
        DataRow EntryRow = null;
        DataRow AddendaRow = null; 
        DataRow AddendaRow2 = null;
        DataRow AddendaRow3 = null;
        DataRow AddendaRow4 = null;
        DataRow AddendaRow5 = null;
        DataRow AddendaRow6 = null;
        DataRow AddendaRow7 = null;
        DataRow AddendaRow8 = null;
        DataRow AddendaRow9 = null;
        DataRow AddendaRow10 = null;
        /// <summary>
        /// Detached row from NewRow that is never added to the table here. It backs the fallback
        /// record for a tab with no entry in AddendaRecords.
        /// </summary>
        DataRow Stub = null;
        /// <summary>
        /// Record of the tab currently built, reset by every buildForm call. Validation, Save and
        /// Delete act on it.
        /// </summary>
        public RecordBase record;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: ten tabs share one dynamicTableLayoutPanel that starts on tabPage1 and
        /// is moved to the selected tab by SelectedIndexChanged. Its three columns take the field
        /// label, the text box and the inclusion label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAddendaIAT));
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
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.errorDataGridView = new System.Windows.Forms.DataGridView();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.suppressCheckBox = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.InfoLabel = new System.Windows.Forms.Label();
            this.WaitpictureBox = new System.Windows.Forms.PictureBox();
            this.addendaTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).BeginInit();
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
            this.addendaTabControl.Controls.Add(this.tabPage9);
            this.addendaTabControl.Controls.Add(this.tabPage10);
            this.addendaTabControl.Location = new System.Drawing.Point(2, 12);
            this.addendaTabControl.Name = "addendaTabControl";
            this.addendaTabControl.SelectedIndex = 0;
            this.addendaTabControl.Size = new System.Drawing.Size(1002, 457);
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
            this.tabPage1.Size = new System.Drawing.Size(994, 431);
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
            this.dynamicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 371F));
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
            this.tabPage2.Size = new System.Drawing.Size(994, 431);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Addenda #2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(994, 431);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Addenda #3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(994, 431);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Addenda #4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(994, 431);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Addenda #5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(994, 431);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Addenda #6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(994, 431);
            this.tabPage7.TabIndex = 6;
            this.tabPage7.Text = "Addenda #7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(994, 431);
            this.tabPage8.TabIndex = 7;
            this.tabPage8.Text = "Addenda #8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // tabPage9
            // 
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(994, 431);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Addenda #9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // tabPage10
            // 
            this.tabPage10.Location = new System.Drawing.Point(4, 22);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(994, 431);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "Return Information";
            this.tabPage10.UseVisualStyleBackColor = true;
            this.tabPage10.Click += new System.EventHandler(this.tabPage10_Click);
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
            this.cancelButton.Location = new System.Drawing.Point(701, 715);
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
            this.DeleteButton.Location = new System.Drawing.Point(600, 715);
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
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.InfoLabel.AutoSize = true;
            this.InfoLabel.ForeColor = System.Drawing.SystemColors.Desktop;
            this.InfoLabel.Location = new System.Drawing.Point(540, 472);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new System.Drawing.Size(16, 13);
            this.InfoLabel.TabIndex = 10;
            this.InfoLabel.Text = "...";
            this.InfoLabel.Visible = false;
            // 
            // WaitpictureBox
            // 
            this.WaitpictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WaitpictureBox.Image = ((System.Drawing.Image)(resources.GetObject("WaitpictureBox.Image")));
            this.WaitpictureBox.Location = new System.Drawing.Point(484, 475);
            this.WaitpictureBox.Name = "WaitpictureBox";
            this.WaitpictureBox.Size = new System.Drawing.Size(49, 11);
            this.WaitpictureBox.TabIndex = 9;
            this.WaitpictureBox.TabStop = false;
            this.WaitpictureBox.Visible = false;
            // 
            // AddAddendaIAT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 747);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.WaitpictureBox);
            this.Controls.Add(this.suppressCheckBox);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.errorDataGridView);
            this.Controls.Add(this.addendaTabControl);
            this.Name = "AddAddendaIAT";
            this.ShowInTaskbar = false;
            this.Text = "AddAddendaIAT";
            this.Load += new System.EventHandler(this.AddAddendaIAT_Load);
            this.addendaTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitpictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The rows gathered here fix the record behind each tab before the form is first built. In
        /// update mode, entryForm.record's ID selects the entry's rows through the table's EntryID
        /// column.
        /// </summary>
        public AddAddendaIAT(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, bool ISCrossborder, string nocType, IRecordAccessor entryForm ,bool IsAdd, DataRow AddendaRow)
        {
            InitializeComponent();
           
            this.AddendaRow = AddendaRow;
            // The passed row is always the first addenda, shown on tab 1.
            AddendaRecords.Add(new RecordBase(AddendaRow));

            // Add mode appends eight new rows to the same table at once, before Save is pressed.
            if (IsAdd)
            {
                AddendaRow2 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow2);
                AddendaRecords.Add(new RecordBase(AddendaRow2));

                AddendaRow3 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow3);
                AddendaRecords.Add(new RecordBase(AddendaRow3));

                AddendaRow4 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow4);
                AddendaRecords.Add(new RecordBase(AddendaRow4));

                AddendaRow5 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow5);
                AddendaRecords.Add(new RecordBase(AddendaRow5));

                AddendaRow6 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow6);
                AddendaRecords.Add(new RecordBase(AddendaRow6));

                AddendaRow7 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow7);
                AddendaRecords.Add(new RecordBase(AddendaRow7));

                AddendaRow8 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow8);
                AddendaRecords.Add(new RecordBase(AddendaRow8));

                AddendaRow9 = AddendaRow.Table.NewRow();
                AddendaRow.Table.Rows.Add(AddendaRow9);
                AddendaRecords.Add(new RecordBase(AddendaRow9));

                // Stub is created with NewRow but not added, so it stays detached.
                Stub = AddendaRow.Table.NewRow();
                // Each record gets a 94-character text: "7", a two-digit number from 10 through 18
                // for the nine records, then 91 spaces, so the first starts "710". Its last seven
                // characters are then replaced with the entry record's field text at 88, length 7.
                int index = 10;
                foreach (RecordBase rec in AddendaRecords)
                {
                    rec.RecordText = "7" + index.ToString() + Util.getEmptyString(91);
                    index++;
                    rec.RecordText = rec.RecordText.Substring(0, 87) + entryForm.record.getFieldText(88, 7);
                }
                if(IsReturn)
                {
                    AddendaRow10 = AddendaRow.Table.NewRow();
                    // The return addenda starts "799", as on the edit path. It is written straight
                    // into column 1 and gets no entry text appended.
                    AddendaRow10[1] = "799" + Util.getEmptyString(91);
                    AddendaRow.Table.Rows.Add(AddendaRow10);
                    AddendaRecords.Add(new RecordBase(AddendaRow10));
                }
                
            }
            else
            {
                // Update mode reads the entry's current rows filtered by EntryID, in the view's
                // default order. Positions 1 to 8 become tabs 2 to 9, so the entry needs at least
                // nine rows or the indexing throws.
                DataView view = new DataView(AddendaRecords[0].recordRow.Table, "EntryID=" + entryForm.record.recordRow["ID"].ToString(), "", DataViewRowState.CurrentRows);
                AddendaRow2 = view[1].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow2));

                AddendaRow3 = view[2].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow3));

                AddendaRow4 = view[3].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow4));

                AddendaRow5 = view[4].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow5));

                AddendaRow6 = view[5].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow6));

                AddendaRow7 = view[6].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow7));

                AddendaRow8 = view[7].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow8));

                AddendaRow9 = view[8].Row;
                AddendaRecords.Add(new RecordBase(AddendaRow9));
                if (IsReturn)
                {
                    // A return entry without a tenth row gets one built from tab 9's row in the
                    // catch.
                    try
                    {
                        AddendaRow10 = view[9].Row;
                        AddendaRecords.Add(new RecordBase(AddendaRow10));
                    }
                    catch (Exception)
                    {
                        AddendaRow10 = AddendaRow9.Table.NewRow();
                        string rRecord = "799" + Util.getEmptyString(91);
                        // The new return addenda is "799" plus spaces, with characters 87 to 93 of
                        // row 9's column-1 text as its last seven. It also takes row 9's column-2
                        // value.
                        rRecord = rRecord.Substring(0, 87) + AddendaRow9[1].ToString().Substring(87, 7);
                        AddendaRow10[1] = rRecord;
                        AddendaRow10[2] = AddendaRow9[2];
                        AddendaRow9.Table.Rows.Add(AddendaRow10);
                        AddendaRecords.Add(new RecordBase(AddendaRow10));
                    }
                }
                Stub = AddendaRow.Table.NewRow();
            }

            // Every record, including a created return addenda, is linked to the entry so
            // setEnabled can read the trace number through record.parent.
            foreach (RecordBase rec in AddendaRecords)
            {
                rec.parent = entryForm.record;
            }
            

            // These must be set before buildForm, which reads entryForm, IsAdd and ISCrossBorder
            // from the fields rather than from its parameters.
            this.entryForm = entryForm;
            this.IsAdd = IsAdd;
            this.secCode = secCode;
            this.IsOrigination = IsOrigination;
            this.IsReturn = IsReturn;
            this.IsNoc = IsNoc;
            this.ISCrossBorder = ISCrossborder;
            this.returnType = returnType;
            this.nocType = nocType;

            buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType, 1);
        }

        /// <summary>
        /// Rebuilds the editor for the selected tab: it loads schema info for the mode, picks the
        /// tab's record, clears the panel and adds three controls per field. Any exception is shown
        /// in the title bar, and the panel is left as far as it got.
        /// </summary>
        private void buildForm(string secCode, bool IsOrigination, bool IsReturn, string returnType, bool IsNoc, string nocType, int addendaNum)
        {
            if (!IsReturn){
                // The return page is taken out of TabPages, so it is neither shown nor walked by
                // validateForm.
                addendaTabControl.TabPages.Remove(tabPage10);
            }
            try
            {
                // Origination is checked first, so a call flagged as both origination and return
                // takes the origination schema.
                if (IsOrigination)
                {
                    EntryDetailInfo = SchemaMgr.getOriginationRecordInfo(secCode, "6", null);
                    AddendaInfo = SchemaMgr.getOriginationRecordInfo(secCode, "7", null);
                    IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    // An empty entry is added so that index 9 exists, though the tenth tab is removed.
                    IATAddendaInfo.Add(new RecordInfo());
                    if (AddendaInfo == null)
                        { }
                }
                else if (IsReturn)
                {
                    // Both the spaced and unspaced spellings are accepted. Any other return type
                    // loads nothing and leaves the earlier schema info in place.
                    if (returnType == "Regular Return" || returnType == "RegularReturn")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.RegularReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.RegularReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        // The return schema goes at index 9, the Return Information tab.
                        IATAddendaInfo.Add(SchemaMgr.getReturnRecordInfo("IAT", "7", ReturnType.RegularReturn));
                    }
                    else if (returnType == "Dishonored Return" || returnType == "DishonoredReturn")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.DishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.DishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        IATAddendaInfo.Add(SchemaMgr.getReturnRecordInfo("IAT", "7", ReturnType.DishonoredReturn));
                    }
                    else if (returnType == "Contested Dishonored Return" || returnType == "ContestedDishonoredReturn")
                    {
                        EntryDetailInfo = SchemaMgr.getReturnRecordInfo(secCode, "6", ReturnType.ContestedDishonoredReturn);
                        AddendaInfo = SchemaMgr.getReturnRecordInfo(secCode, "7", ReturnType.ContestedDishonoredReturn);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                        IATAddendaInfo.Add(SchemaMgr.getReturnRecordInfo("IAT", "7", ReturnType.ContestedDishonoredReturn));
                    }
                }
                else if (IsNoc)
                {

                    // NOC mode uses the COR schema and adds no tenth schema entry.
                    if (nocType == "Regular NOC" || nocType == "RegularNOC")
                    {
                        EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RegularNOC, ISCrossBorder);
                        AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RegularNOC, ISCrossBorder);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                    else if (nocType == "Refused NOC" || nocType == "RefusedNOC")
                    {
                        EntryDetailInfo = SchemaMgr.getNOCRecordInfo("COR", "6", NOCType.RefusedNOC, ISCrossBorder);
                        AddendaInfo = SchemaMgr.getNOCRecordInfo("COR", "7", NOCType.RefusedNOC, ISCrossBorder);
                        IATAddendaInfo = SchemaMgr.getIATAddendaRecordInfo();
                    }
                }

                // A blank first record in add mode gives every record "7" plus 93 spaces, 94
                // characters in all.
                if(IsAdd && AddendaRecords[0].RecordText.Trim() == "")
                {
                    foreach (RecordBase rec in AddendaRecords)
                    {
                        rec.RecordText = "7" + get94CharEmptyString(93);
                    }
                }

                // The record follows SelectedIndex, so a tab change must update the selection
                // before this runs.
                record = getRecordForCurrentTab();
                OriginalRecordText = record.RecordText;
                record.parent = entryForm.record;

                // The old boxes are disposed, not only removed: an error icon left on a removed box
                // keeps blinking and throws.
                while (dynamicTableLayoutPanel.Controls.Count > 0)
                {
                    dynamicTableLayoutPanel.Controls[0].Dispose();
                }
                fieldTextBoxes.Clear();
                if (IsAdd)
                {
                    // The title names the mode; Delete is hidden when adding.
                    this.Text = "Add (" + secCode + ") " + nocType + returnType + " Entry Detail";
                    DeleteButton.Visible = false;
                }
                else
                    this.Text = "Update (" + secCode + ") Entry Detail";
                {
                    // This block runs in both modes, since only the title line belongs to the
                    // else. Each field adds three controls that fill the panel's three columns in
                    // order: label, box, inclusion level.
                    foreach (FieldInfo fInfo in getRecordInfoForCurrentTab().recordFields)
                    {
                        Label recordLable = new System.Windows.Forms.Label();
                        recordLable.Width = 200;
                        recordLable.Text = fInfo.name;
                        // SetLabelText finds this label by the "lbl" suffix.
                        recordLable.Name = fInfo.name + "lbl";
                        recordLable.TextAlign = ContentAlignment.MiddleRight;
                        recordLable.Dock = DockStyle.Right;
                        recordLable.Anchor = AnchorStyles.Top;
                        this.dynamicTableLayoutPanel.Controls.Add(recordLable);

                        MaskedTextBox recordtextBox = new System.Windows.Forms.MaskedTextBox();
                        recordtextBox.BeepOnError = true;
                        recordtextBox.Name = fInfo.name;
                        recordtextBox.Width = 400;
                        recordtextBox.Mask = getMask(fInfo);
                        recordtextBox.Dock = DockStyle.Left;
                        recordtextBox.Anchor = AnchorStyles.Top;
                        // The box starts with the record's text for this field; setEnabled may
                        // then overwrite it.
                        recordtextBox.Text = record.getFieldText(fInfo);
                        setEnabled(fInfo, recordtextBox);

                        this.dynamicTableLayoutPanel.Controls.Add(recordtextBox);
                        SetLabelText(fInfo, recordtextBox);
                        WireUpEvents(fInfo, recordtextBox);
                        // Holder order follows recordFields, which fixes the field order
                        // getRecordTextFromForm writes.
                        fieldTextBoxes.Add(new FieldInfoTextboxHolder(fInfo, recordtextBox));
                        Label inclusionLevelLabel = new System.Windows.Forms.Label();
                        inclusionLevelLabel.TextAlign = ContentAlignment.MiddleLeft;
                        inclusionLevelLabel.Dock = DockStyle.Left;
                        inclusionLevelLabel.Anchor = AnchorStyles.Top;
                        inclusionLevelLabel.Text = fInfo.inclusionRequireMent;
                        // M and R inclusion levels are shown in dark red.
                        if (inclusionLevelLabel.Text == "M" || inclusionLevelLabel.Text == "R")
                            inclusionLevelLabel.ForeColor = Color.DarkRed;
                        this.dynamicTableLayoutPanel.Controls.Add(inclusionLevelLabel);

                    }
                    // Every row and column is switched to AutoSize, replacing the designer's
                    // percent and absolute sizes.
                    for (int rowIndex = 0; rowIndex < dynamicTableLayoutPanel.RowStyles.Count; rowIndex++)
                    {
                        this.dynamicTableLayoutPanel.RowStyles[rowIndex].SizeType = SizeType.AutoSize;
                    }
                    for (int colIndex = 0; colIndex < dynamicTableLayoutPanel.ColumnStyles.Count; colIndex++)
                    {
                        this.dynamicTableLayoutPanel.ColumnStyles[colIndex].SizeType = SizeType.AutoSize;
                    }
                }
            }
            catch (Exception ex)
            {
                this.Text = ex.Message;
            }
        }
        /// <summary>
        /// Builds one "&amp;" per character of the field; for example, length 3 gives
        /// "&amp;&amp;&amp;". MaskedTextBox reads each "&amp;" as a required non-control character.
        /// </summary>
        private string getMask(FieldInfo fInfo)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fInfo.Length; i++)
                sb.Append("&");
            return sb.ToString();
        }
        /// <summary>
        /// Fills or locks boxes by field name. Fields not named here keep the record's text and
        /// stay editable.
        /// </summary>
        public void setEnabled(FieldInfo finfo, MaskedTextBox textBox)
        {
            
            if (finfo.name == "RecordTypeCode")
            {
                textBox.Enabled = false;
                return;
            }
            if (finfo.name == "AddendaTypeCode")
            {
                textBox.Text = getRecordInfoForCurrentTab().AddendaTypeCode;
                textBox.Enabled = false;
                return;
            }
            if (finfo.name == "EntryDetailSequenceNumber")
            {
                // Takes the last seven of the parent's 15 characters at 80: Substring(8, 7) of the
                // 15-character value. The box stays editable.
                string entryTraceNumber = this.record.parent.getFieldText(80, 15);
                textBox.Text = entryTraceNumber.Substring(8, 7);
                return;
            }
            if (finfo.name == "AddendaSequenceNumber" && IsAdd)
            {
                // The sequence number is tab position plus one, so the third tab (index 2) gives
                // 3, left-padded to the field length by LeftpadNumeric.
                textBox.Text = Util.LeftpadNumeric(finfo, this.addendaTabControl.SelectedIndex + 1);
                return;
            }
            if (finfo.name == "AddendaSequenceNumber")
            {
                // In update mode the sequence number is the addenda's position too, which is its tab.
                textBox.Text = Util.LeftpadNumeric(finfo, this.addendaTabControl.SelectedIndex + 1);
                return;
            }
            if (finfo.name == "TraceNumber")
            {
                // The full 15 characters are shown and the box is locked.
                string entryTraceNumber = record.parent.getFieldText(80, 15);
                textBox.Text = entryTraceNumber;
                textBox.Enabled = false;
                return;
            }
        }
        public RecordInfo getRecordInfoForCurrentTab()
        {
            //Index 0 -> Addendum#1
            //Index 1 -> Addendum#2
            //Index 2 -> Addendum#3
            //Index 3 -> Addendum#4
            //Index 4 -> Addendum#5
            //Index 5 -> Addendum#6
            //Index 6 -> Addendum#7
            //Index 7 -> Addendum#8
            //Index 8 -> Addendum#9
            //Index 9 -> only in case of return
            int selectedIndex = addendaTabControl.SelectedIndex;
            // IATAddendaInfo must have an entry at every shown tab's index, or this throws.
            // buildForm catches the exception and puts its message in the title.
            return IATAddendaInfo[selectedIndex];
        }
        public RecordBase getRecordForCurrentTab()
        {
            RecordBase returnVal = new RecordBase(Stub);
            int selectedIndex = addendaTabControl.SelectedIndex;
            try
            {
                // An index beyond the record list falls back to the Stub-based record.
                returnVal = AddendaRecords[selectedIndex];
            }
            catch (Exception)
            { }
            return returnVal;
        }
        /// <summary>
        /// Returns lenght spaces, not always 94; buildForm asks for 93 and prefixes "7".
        /// </summary>
        public string get94CharEmptyString(int lenght)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lenght; i++)
            {
                sb.Append(' ');
            }
            return sb.ToString();
        }
        private void WireUpEvents(FieldInfo finfo, MaskedTextBox textBox)
        {
            // Amount fields refresh their label both on Leave and on every text change.
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
            {
                textBox.Leave += new EventHandler(AmtBox_Leave);
                textBox.TextChanged += new EventHandler(AmtBox_Leave);
            }

            if (finfo.name == "RDFI" || finfo.name == "GO-ID/RDFI")
            {
                // RDFI fields recompute the check digit as they change.
                textBox.TextChanged += new EventHandler(RDFI_TextChanged);
            }
        }
        void RDFI_TextChanged(object sender, EventArgs e)
        {
            MaskedTextBox textBox = sender as MaskedTextBox;
            if (textBox != null)
            {
                string text = textBox.Text;
                // Acts only once the box holds exactly eight digits. It then writes
                // EntryDetailCheckDigitValidator's digit into the first CheckDigit box of the
                // current tab.
                if (text.Length == 8 && Rule.CheckIfNumeric(text))
                {
                    //Set Check Digit
                    foreach (FieldInfoTextboxHolder fHolder in this.fieldTextBoxes)
                    {
                        if (fHolder.fInfo.name == "CheckDigit")
                        {
                            fHolder.TextBox.Text = EntryDetailCheckDigitValidator.CalculateCheckDigit(text).ToString();
                            break;
                        }
                    }
                }
            }
        }

        void AmtBox_Leave(object sender, EventArgs e)
        {
            MaskedTextBox textbox = sender as MaskedTextBox;
            if (textbox != null)
            {
                // Looks up the holder whose field name matches the box's Name, which buildForm set
                // to the field name, to get its FieldInfo.
                foreach (FieldInfoTextboxHolder fHolder in this.fieldTextBoxes)
                {
                    if (fHolder.fInfo.name == textbox.Name)
                    {
                        SetLabelText(fHolder.fInfo, fHolder.TextBox);
                        break;
                    }
                }
            }
        }

        private void SetLabelText(FieldInfo finfo, MaskedTextBox textBox)
        {
            if (finfo.name == "Amount" || finfo.name == "TotalAmount" || finfo.name == "DebitTotalAmount" || finfo.name == "CreditTotalAmount")
            {
                // Example: for a 10-character Amount of "0000012345", the point goes before the
                // last two digits. "00000123.45" parses to 123.45, and the label reads "Amount
                // ($123.45)" under a US culture, since "C" uses the current culture. A partial or
                // non-numeric value restores the plain name.
                if (Rule.CheckIfNumeric(textBox.Text) && textBox.Text.Length == finfo.Length)
                {
                    string value = textBox.Text;
                    string dollarAmt = value.Substring(0, value.Length - 2) + "." + value.Substring(value.Length - 2, 2);
                    double amtAsDouble = double.Parse(dollarAmt);

                    Control[] lbl = this.Controls.Find(finfo.name + "lbl", true);
                    if (lbl.Length > 0)
                        lbl[0].Text = finfo.name + " (" + amtAsDouble.ToString("C") + ")";
                }
                else
                {
                    Control[] lbl = this.Controls.Find(finfo.name + "lbl", true);
                    if (lbl.Length > 0)
                        lbl[0].Text = finfo.name;
                }
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Stores the shown tab first. Validation then covers every tab unless suppressed, and
            // on failure the form stays open with the errors listed.
            this.getRecordForCurrentTab().RecordText = this.getRecordTextFromForm();
            bool validationPassed = true;
            if (!suppressCheckBox.Checked)
            {
                WaitpictureBox.Visible = true;
                InfoLabel.Visible = true;
                this.dynamicTableLayoutPanel.Visible = false;
                // validateForm rebuilds each tab in turn, so afterwards the last tab is selected
                // and record points to it.
                List<ValidationErrorInfo> errors = validateForm();
                if (errors.Count != 0)
                    validationPassed = false;
                WaitpictureBox.Visible = false;
                InfoLabel.Visible = false;
                this.dynamicTableLayoutPanel.Visible = true;
            }
            if (validationPassed)
            {
                // Writes the boxes of the tab now shown into record; when validation ran, that is
                // the last tab validated.
                this.record.RecordText = getRecordTextFromForm();
                if (IsAdd)
                {
                    // In add mode every record, including any return addenda, becomes a child of
                    // the entry.
                    foreach (RecordBase rec in AddendaRecords)
                    {
                        entryForm.record.children.Add(rec);
                        rec.parent = entryForm.record;
                    }
                }
                foreach(RecordBase rec in AddendaRecords)
                {
                    // AcceptChanges commits each row's earlier edits before EntryID is written
                    // from its parent's ID.
                    rec.recordRow.AcceptChanges();
                    rec.recordRow["EntryID"] = rec.parent.recordRow["ID"];
                }
                    

                AddedSussessfully = true;
                this.Close();
            }
            
        }
        /// <summary>
        /// Visits every tab still in TabPages, rebuilds its boxes and runs each field's rules
        /// against record. Errors collect in one list, get tagged with their tab and are shown in
        /// the grid. An empty result means every tab passed.
        /// </summary>
        private List<ValidationErrorInfo> validateForm()
        {
            // Saves the shown tab first, since rebuilding other tabs discards its boxes.
            this.getRecordForCurrentTab().RecordText = this.getRecordTextFromForm();
            errorProvider1.Clear();
            errorDataGridView.DataSource = null;
            List<ValidationErrorInfo> errorList = new List<ValidationErrorInfo>();

            foreach (TabPage tb in addendaTabControl.TabPages)
            {
                // SelectTab raises Deselecting and SelectedIndexChanged when the tab changes. The
                // explicit buildForm makes the boxes match tb even if it was already selected.
                addendaTabControl.SelectTab(tb);
                buildForm(secCode,IsOrigination,IsReturn, returnType,IsNoc, nocType, 1);
                foreach (FieldInfoTextboxHolder fHolder in fieldTextBoxes)
                {
                    // AddendaSequenceNumber is skipped because setEnabled computes it from the
                    // tab.
                    if (fHolder.fInfo.name == "AddendaSequenceNumber")
                        continue;
                    foreach (Rule ruleItem in fHolder.fInfo.rules)
                    {
                        // A failing rule is expected to append to errorList, whose last entry
                        // supplies the icon message.
                        if (!ruleItem.Validate(this.record, fHolder.fInfo, getTextFromMaskedTextbox(fHolder.TextBox), errorList))
                            errorProvider1.SetError(fHolder.TextBox, "Error: " + errorList[errorList.Count - 1].Message);
                    }
                }
                foreach (ValidationErrorInfo errInfo in errorList)
                {
                    // Only errors with no tab yet take this one, so errors from earlier tabs keep
                    // their own index.
                    if (!errInfo.ExtraData.HasValue)
                        errInfo.ExtraData = this.addendaTabControl.TabPages.IndexOf(tb);
                }
            }

            if (errorList.Count != 0)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Line Number");
                dt.Columns.Add("Error Message");
                dt.Columns.Add("Tab");
                foreach (ValidationErrorInfo errInfo in errorList)
                {
                    DataRow newRow = dt.NewRow();
                    newRow[0] = errInfo.LineNumber.ToString();
                    newRow[1] = errInfo.Message;
                    newRow[2] = errInfo.ExtraData;

                    dt.Rows.Add(newRow);
                }
                errorDataGridView.DataSource = dt;
                errorDataGridView.Columns[0].DefaultCellStyle.BackColor = Color.Red;
                errorDataGridView.Columns[1].Width = 600;
                // The Tab column is hidden; the double-click handler reads its value.
                errorDataGridView.Columns[2].Visible = false;
            }
            return errorList;
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dynamicTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void AddAddendaIAT_Load(object sender, EventArgs e)
        {
            // Hides Delete in every mode, update included.
            DeleteButton.Visible = false;
        }

        /// <summary>
        /// Removes the shown record from the entry's children and deletes its row. The backward
        /// loop lets matches be removed without skipping items.
        /// </summary>
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            for (int rIndex = record.parent.children.Count - 1; rIndex >= 0; rIndex--)
            {
                if (record.parent.children[rIndex].recordRow == record.recordRow)
                {
                    record.parent.children.Remove(record.parent.children[rIndex]);
                }
            }
            this.record.parent.children.Remove(record);
            // DataRow.Delete marks the row Deleted, or removes it outright if it was Added and
            // never accepted.
            this.record.recordRow.Delete();
            RecordInfo rInfo;
            foreach (RecordBase rec in record.parent.children)
            {
                try
                {
                    rInfo = SchemaMgr.getRecordInfo(rec);
                    foreach (FieldInfo fInfo in rInfo.recordFields)
                    {
                        if (fInfo.name == "AddendaSequenceNumber")
                        {
                            // Renumbers by position among the remaining children. For example,
                            // with children A, B and C and B deleted, C becomes 2. A child whose
                            // schema lookup or write throws is left as it was.
                            rec.setFieldText(fInfo, Util.LeftpadNumeric(fInfo, record.parent.children.IndexOf(rec) + 1));
                        }
                    }
                }
                catch
                { }
            }
            this.Close();
        }
        private string getTextFromMaskedTextbox(MaskedTextBox tBox)
        {
            // Pads with spaces to the mask length so each field keeps its fixed width. For
            // example, mask length 10 and text "123" give "123" plus seven spaces; longer text is
            // returned unchanged.
            string maskedText = tBox.Text;
            if (maskedText.Length < tBox.Mask.Length)
            {
                StringBuilder sb = new StringBuilder(maskedText);
                while (sb.Length < tBox.Mask.Length)
                {
                    sb.Append(' ');
                }
                maskedText = sb.ToString();
            }
            return maskedText;
        }
        private void addendaTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves the one shared panel onto the newly selected page, then rebuilds it for that
            // tab.
            addendaTabControl.SelectedTab.Controls.Clear();
            addendaTabControl.SelectedTab.Controls.Add(this.dynamicTableLayoutPanel);
            buildForm(secCode, IsOrigination, IsReturn, returnType, IsNoc, nocType, 1);
            // If the grid holds errors from an earlier validation, the rules run again on this tab
            // only to restore its icons; the local list is discarded.
            if (this.errorDataGridView.Rows.Count > 0)
            {
                List<ValidationErrorInfo> errorList = new List<ValidationErrorInfo>();

                foreach (FieldInfoTextboxHolder fHolder in fieldTextBoxes)
                {
                    if (fHolder.fInfo.name == "AddendaSequenceNumber")
                        continue;
                    foreach (Rule ruleItem in fHolder.fInfo.rules)
                    {
                        if (!ruleItem.Validate(this.record, fHolder.fInfo, getTextFromMaskedTextbox(fHolder.TextBox), errorList))
                            errorProvider1.SetError(fHolder.TextBox, "Error: " + errorList[errorList.Count - 1].Message);
                    }
                }
            }
        }

        private void addendaTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        private string getRecordTextFromForm()
        {
            // Builds the record text from the current tab's padded boxes. The result is correct
            // only when recordFields cover the record in order.
            StringBuilder sb = new StringBuilder();
            foreach (FieldInfoTextboxHolder textBoxHolder in this.fieldTextBoxes)
            {
                sb.Append(getTextFromMaskedTextbox(textBoxHolder.TextBox));
            }
            return sb.ToString();
        }

        private void addendaTabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // This runs while SelectedIndex still names the tab being left, so its edits go into
            // its own record. Without it, a tab change would lose them.
            this.getRecordForCurrentTab().RecordText = this.getRecordTextFromForm();
        }

        private void errorDataGridView_DoubleClick(object sender, EventArgs e)
        {
            // Jumps to the tab stored in the hidden Tab column; setting SelectedIndex rebuilds the
            // boxes, and the rules then rerun to mark them.
            if (errorDataGridView.SelectedRows.Count > 0)
            {
                string tabIndex = errorDataGridView.SelectedRows[0].Cells[2].Value.ToString();
                addendaTabControl.SelectedIndex = int.Parse(tabIndex);
                List<ValidationErrorInfo> errorList = new List<ValidationErrorInfo>();

                foreach (FieldInfoTextboxHolder fHolder in fieldTextBoxes)
                {
                    if (fHolder.fInfo.name == "AddendaSequenceNumber")
                        continue;
                    foreach (Rule ruleItem in fHolder.fInfo.rules)
                    {
                        if (!ruleItem.Validate(this.record, fHolder.fInfo, getTextFromMaskedTextbox(fHolder.TextBox), errorList))
                            errorProvider1.SetError(fHolder.TextBox, "Error: " + errorList[errorList.Count - 1].Message);
                    }
                }
            }
        }

        private void tabPage10_Click(object sender, EventArgs e)
        {

        }

    }
}
