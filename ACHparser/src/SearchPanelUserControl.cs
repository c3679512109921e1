/*
 * Lets the user look up records in the loaded ACH file and lists the hits in a result tree beside
 * two tabs, Filter and Search. The Filter and Search buttons copy the user's choice into static
 * flags and a search value. They then hand the file's root record to one of two background
 * workers, which walk the batch and entry records and build a fresh tree of ACHParserTreeNode hits
 * with a count in the root text. Both workers report to one completed handler, which swaps that
 * tree into treeView1 on the UI thread. Clicking a hit moves the main form's grid and tree to that
 * record and shows its summary popup. The Search tab's radio buttons unlock only their own
 * textbox, and leaving the amount or transaction code box checks its text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace ACHparser
{
	/// <summary>
	/// Search and filter panel for the loaded file.
	/// </summary>
	public class SearchPanelUserControl : System.Windows.Forms.UserControl
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components;

		
		#region Controls
		/// <summary>
		/// The Filter tab's radio buttons share tabPage1 and the Search tab's share tabPage2, so
		/// WinForms lets at most one per tab be checked, and the two groups are independent of each
		/// other.
		/// </summary>
		private System.Windows.Forms.RadioButton originationsradioButton;
		private System.Windows.Forms.RadioButton returnsradioButton;
		private System.Windows.Forms.RadioButton nocradioButton;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.RadioButton TraceNumberradioButton;
		/// <summary>
		/// Each search textbox starts read-only and is unlocked only by its own radio button's
		/// CheckedChanged handler; MaxLength caps typing at 8 for the two routing boxes, 15 for
		/// trace number and 17 for account number.
		/// </summary>
		private System.Windows.Forms.TextBox ODFItextBox;
		private System.Windows.Forms.RadioButton ODFIradioButton;
		private System.Windows.Forms.TextBox RDFItextBox;
		private System.Windows.Forms.RadioButton RDFIradioButton;
		private System.Windows.Forms.TextBox TraceNumbertextBox;
		private System.Windows.Forms.TextBox SECCodetextBox;
		private System.Windows.Forms.RadioButton SECCoderadioButton;
		private System.Windows.Forms.TextBox TransactionCodetextBox;
		private System.Windows.Forms.RadioButton TransactionCoderadioButton;
		private System.Windows.Forms.TextBox AmounttextBox;
		private System.Windows.Forms.RadioButton AmountradioButton;
		/// <summary>
		/// Shows the current results; its single top node is whatever the root field refers to, and
		/// that node is replaced after each worker run.
		/// </summary>
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TextBox AccountNumbertextBox;
		private System.Windows.Forms.RadioButton AccountNumberradioButton;
		private System.Windows.Forms.Button SearchButton;
        /// <summary>
        /// Marks bad amount or transaction code input next to the box; most Search branches clear
        /// it before starting a run.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button filterbutton;
        /// <summary>
        /// backgroundWorker1 runs the batch-type filters and backgroundWorker2 runs the field
        /// searches; both report through backgroundWorker1_RunWorkerCompleted.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
		/// <summary>
		/// Hidden by default, made visible when a search starts and hidden again when any worker
		/// completes.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton prenoteradioButton;
        private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.RadioButton TaxRadioButton;
        private RadioButton internationalIATRadioButton;

		#endregion


				
		#region Properties
		/// <summary>
		/// Static, so every instance of this control shares them; filterbutton_Click sets exactly
		/// one of these six to true before starting backgroundWorker1, and backgroundWorker1_DoWork
		/// reads them on the worker thread, taking the first true flag in its own test order.
		/// </summary>
		public static bool filterOriginations=false;
		public static bool filterReturns=false;
		public static bool filterNoc=false;
		public static bool filterPrenote=false;
		public static bool filterTax=false;
        public static bool filterInternationalPayments = false;

		/// <summary>
		/// Copied from the Search tab's radio buttons on every Search click, so at most one is
		/// true; backgroundWorker2_DoWork tests them in the order ODFI, RDFI, trace number,
		/// transaction code, SEC code, amount, account number.
		/// </summary>
		public static bool searchODFI=false;
		public static bool searchRDFI=false;
		public static bool searchSECcode=false;
		public static bool searchTransactionCode=false;
		public static bool searchAccountNum=false;
		public static bool searchAmount=false;
		public static bool searchTraceNum=false;
		/// <summary>
		/// Written on the UI thread just before RunWorkerAsync and read by the search worker; for
		/// amounts it holds digits only, for transaction codes a comma separated list that the
		/// worker splits.
		/// </summary>
		public static string searchVal="";
		#endregion

        /// <summary>
        /// Starts as a plain TreeNode, so clicking it does nothing in treeView1_NodeMouseClick;
        /// after a worker finishes it points at that worker's result root, and filterbutton_Click
        /// clears its children before each new filter.
        /// </summary>
        TreeNode root = new TreeNode("Results");

		/// <summary>
		/// Creates the search tool panel form
		/// </summary>
		public SearchPanelUserControl()
		{
		  
            // Must come first: treeView1 is created inside InitializeComponent, so adding root
            // before it would use a null field.
            InitializeComponent();

            treeView1.Nodes.Add(root);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the container's components (image list, error
			// provider, tool tip); the finalizer path skips managed cleanup.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPanelUserControl));
            this.originationsradioButton = new System.Windows.Forms.RadioButton();
            this.returnsradioButton = new System.Windows.Forms.RadioButton();
            this.nocradioButton = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
			this.internationalIATRadioButton = new System.Windows.Forms.RadioButton();
            this.TaxRadioButton = new System.Windows.Forms.RadioButton();
            this.prenoteradioButton = new System.Windows.Forms.RadioButton();
            this.filterbutton = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.AccountNumbertextBox = new System.Windows.Forms.TextBox();
            this.AccountNumberradioButton = new System.Windows.Forms.RadioButton();
            this.AmounttextBox = new System.Windows.Forms.TextBox();
            this.AmountradioButton = new System.Windows.Forms.RadioButton();
            this.SECCodetextBox = new System.Windows.Forms.TextBox();
            this.SECCoderadioButton = new System.Windows.Forms.RadioButton();
            this.TransactionCodetextBox = new System.Windows.Forms.TextBox();
            this.TransactionCoderadioButton = new System.Windows.Forms.RadioButton();
            this.ODFItextBox = new System.Windows.Forms.TextBox();
            this.ODFIradioButton = new System.Windows.Forms.RadioButton();
            this.RDFItextBox = new System.Windows.Forms.TextBox();
            this.RDFIradioButton = new System.Windows.Forms.RadioButton();
            this.TraceNumbertextBox = new System.Windows.Forms.TextBox();
            this.TraceNumberradioButton = new System.Windows.Forms.RadioButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // originationsradioButton
            // 
            this.originationsradioButton.AutoSize = true;
            this.originationsradioButton.Location = new System.Drawing.Point(16, 16);
            this.originationsradioButton.Name = "originationsradioButton";
            this.originationsradioButton.Size = new System.Drawing.Size(80, 17);
            this.originationsradioButton.TabIndex = 0;
            this.originationsradioButton.TabStop = true;
            this.originationsradioButton.Text = "Originations";
            this.originationsradioButton.UseVisualStyleBackColor = true;
            // 
            // returnsradioButton
            // 
            this.returnsradioButton.AutoSize = true;
            this.returnsradioButton.Location = new System.Drawing.Point(16, 39);
            this.returnsradioButton.Name = "returnsradioButton";
            this.returnsradioButton.Size = new System.Drawing.Size(62, 17);
            this.returnsradioButton.TabIndex = 1;
            this.returnsradioButton.TabStop = true;
            this.returnsradioButton.Text = "Returns";
            this.returnsradioButton.UseVisualStyleBackColor = true;
            // 
            // nocradioButton
            // 
            this.nocradioButton.AutoSize = true;
            this.nocradioButton.Location = new System.Drawing.Point(16, 62);
            this.nocradioButton.Name = "nocradioButton";
            this.nocradioButton.Size = new System.Drawing.Size(48, 17);
            this.nocradioButton.TabIndex = 2;
            this.nocradioButton.TabStop = true;
            this.nocradioButton.Text = "NOC";
            this.nocradioButton.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(161, 534);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
			this.tabPage1.Controls.Add(this.internationalIATRadioButton);
            this.tabPage1.Controls.Add(this.TaxRadioButton);
            this.tabPage1.Controls.Add(this.prenoteradioButton);
            this.tabPage1.Controls.Add(this.filterbutton);
            this.tabPage1.Controls.Add(this.returnsradioButton);
            this.tabPage1.Controls.Add(this.nocradioButton);
            this.tabPage1.Controls.Add(this.originationsradioButton);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(153, 508);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Filter";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // TaxRadioButton
            // 
            this.TaxRadioButton.AutoSize = true;
            this.TaxRadioButton.Location = new System.Drawing.Point(16, 108);
            this.TaxRadioButton.Name = "TaxRadioButton";
            this.TaxRadioButton.Size = new System.Drawing.Size(92, 17);
            this.TaxRadioButton.TabIndex = 5;
            this.TaxRadioButton.TabStop = true;
            this.TaxRadioButton.Text = "Tax Payments";
            this.TaxRadioButton.UseVisualStyleBackColor = true;
            // 
            // prenoteradioButton
            // 
            this.prenoteradioButton.AutoSize = true;
            this.prenoteradioButton.Location = new System.Drawing.Point(16, 85);
            this.prenoteradioButton.Name = "prenoteradioButton";
            this.prenoteradioButton.Size = new System.Drawing.Size(97, 17);
            this.prenoteradioButton.TabIndex = 4;
            this.prenoteradioButton.TabStop = true;
            this.prenoteradioButton.Text = "Prenotifications";
            this.prenoteradioButton.UseVisualStyleBackColor = true;
            // 
            // filterbutton
            // 
            this.filterbutton.Location = new System.Drawing.Point(76, 461);
            this.filterbutton.Name = "filterbutton";
            this.filterbutton.Size = new System.Drawing.Size(53, 23);
            this.filterbutton.TabIndex = 3;
            this.filterbutton.Text = "Filter";
            this.filterbutton.UseVisualStyleBackColor = true;
            this.filterbutton.Click += new System.EventHandler(this.filterbutton_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.SearchButton);
            this.tabPage2.Controls.Add(this.AccountNumbertextBox);
            this.tabPage2.Controls.Add(this.AccountNumberradioButton);
            this.tabPage2.Controls.Add(this.AmounttextBox);
            this.tabPage2.Controls.Add(this.AmountradioButton);
            this.tabPage2.Controls.Add(this.SECCodetextBox);
            this.tabPage2.Controls.Add(this.SECCoderadioButton);
            this.tabPage2.Controls.Add(this.TransactionCodetextBox);
            this.tabPage2.Controls.Add(this.TransactionCoderadioButton);
            this.tabPage2.Controls.Add(this.ODFItextBox);
            this.tabPage2.Controls.Add(this.ODFIradioButton);
            this.tabPage2.Controls.Add(this.RDFItextBox);
            this.tabPage2.Controls.Add(this.RDFIradioButton);
            this.tabPage2.Controls.Add(this.TraceNumbertextBox);
            this.tabPage2.Controls.Add(this.TraceNumberradioButton);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(153, 508);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Search";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            this.tabPage2.Leave += new System.EventHandler(this.tabPage2_Leave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ACHparser.Properties.Resources.fSEARCH_00;
            this.pictureBox1.Location = new System.Drawing.Point(12, 460);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 23);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(60, 460);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(75, 23);
            this.SearchButton.TabIndex = 14;
            this.SearchButton.Text = "Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // AccountNumbertextBox
            // 
            this.AccountNumbertextBox.Location = new System.Drawing.Point(6, 159);
            this.AccountNumbertextBox.MaxLength = 17;
            this.AccountNumbertextBox.Name = "AccountNumbertextBox";
            this.AccountNumbertextBox.ReadOnly = true;
            this.AccountNumbertextBox.Size = new System.Drawing.Size(132, 20);
            this.AccountNumbertextBox.TabIndex = 13;
            // 
            // AccountNumberradioButton
            // 
            this.AccountNumberradioButton.AutoSize = true;
            this.AccountNumberradioButton.Location = new System.Drawing.Point(10, 139);
            this.AccountNumberradioButton.Name = "AccountNumberradioButton";
            this.AccountNumberradioButton.Size = new System.Drawing.Size(105, 17);
            this.AccountNumberradioButton.TabIndex = 12;
            this.AccountNumberradioButton.Text = "Account Number";
            this.AccountNumberradioButton.UseVisualStyleBackColor = true;
            this.AccountNumberradioButton.CheckedChanged += new System.EventHandler(this.AccountNumberradioButton_CheckedChanged);
            // 
            // AmounttextBox
            // 
            this.AmounttextBox.Location = new System.Drawing.Point(3, 403);
            this.AmounttextBox.Name = "AmounttextBox";
            this.AmounttextBox.ReadOnly = true;
            this.AmounttextBox.Size = new System.Drawing.Size(132, 20);
            this.AmounttextBox.TabIndex = 11;
            this.AmounttextBox.TextChanged += new System.EventHandler(this.AmounttextBox_TextChanged);
            this.AmounttextBox.Leave += new System.EventHandler(this.AmounttextBox_Leave);
            this.AmounttextBox.Enter += new System.EventHandler(this.AmounttextBox_Enter);
            // 
            // AmountradioButton
            // 
            this.AmountradioButton.AutoSize = true;
            this.AmountradioButton.Location = new System.Drawing.Point(7, 383);
            this.AmountradioButton.Name = "AmountradioButton";
            this.AmountradioButton.Size = new System.Drawing.Size(61, 17);
            this.AmountradioButton.TabIndex = 10;
            this.AmountradioButton.Text = "Amount";
            this.AmountradioButton.UseVisualStyleBackColor = true;
            this.AmountradioButton.CheckedChanged += new System.EventHandler(this.AmountradioButton_CheckedChanged);
            // 
            // SECCodetextBox
            // 
            this.SECCodetextBox.AutoCompleteCustomSource.AddRange(new string[] {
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
            this.SECCodetextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.SECCodetextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.SECCodetextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SECCodetextBox.Location = new System.Drawing.Point(2, 342);
            this.SECCodetextBox.MaxLength = 3;
            this.SECCodetextBox.Name = "SECCodetextBox";
            this.SECCodetextBox.ReadOnly = true;
            this.SECCodetextBox.Size = new System.Drawing.Size(133, 20);
            this.SECCodetextBox.TabIndex = 9;
            // 
            // SECCoderadioButton
            // 
            this.SECCoderadioButton.AutoSize = true;
            this.SECCoderadioButton.Location = new System.Drawing.Point(6, 322);
            this.SECCoderadioButton.Name = "SECCoderadioButton";
            this.SECCoderadioButton.Size = new System.Drawing.Size(74, 17);
            this.SECCoderadioButton.TabIndex = 8;
            this.SECCoderadioButton.Text = "SEC Code";
            this.SECCoderadioButton.UseVisualStyleBackColor = true;
            this.SECCoderadioButton.CheckedChanged += new System.EventHandler(this.SECCoderadioButton_CheckedChanged);
            // 
            // TransactionCodetextBox
            // 
            this.TransactionCodetextBox.Location = new System.Drawing.Point(3, 281);
            this.TransactionCodetextBox.MaxLength = 50;
            this.TransactionCodetextBox.Name = "TransactionCodetextBox";
            this.TransactionCodetextBox.ReadOnly = true;
            this.TransactionCodetextBox.Size = new System.Drawing.Size(132, 20);
            this.TransactionCodetextBox.TabIndex = 7;
            this.toolTip1.SetToolTip(this.TransactionCodetextBox, "Enter a comma seperated list of transaction codes");
            this.TransactionCodetextBox.Leave += new System.EventHandler(this.TransactionCodetextBox_Leave);
            // 
            // TransactionCoderadioButton
            // 
            this.TransactionCoderadioButton.AutoSize = true;
            this.TransactionCoderadioButton.Location = new System.Drawing.Point(7, 261);
            this.TransactionCoderadioButton.Name = "TransactionCoderadioButton";
            this.TransactionCoderadioButton.Size = new System.Drawing.Size(109, 17);
            this.TransactionCoderadioButton.TabIndex = 6;
            this.TransactionCoderadioButton.Text = "Transaction Code";
            this.TransactionCoderadioButton.UseVisualStyleBackColor = true;
            this.TransactionCoderadioButton.CheckedChanged += new System.EventHandler(this.TransactionCoderadioButton_CheckedChanged);
            // 
            // ODFItextBox
            // 
            this.ODFItextBox.Location = new System.Drawing.Point(3, 220);
            this.ODFItextBox.MaxLength = 8;
            this.ODFItextBox.Name = "ODFItextBox";
            this.ODFItextBox.ReadOnly = true;
            this.ODFItextBox.Size = new System.Drawing.Size(132, 20);
            this.ODFItextBox.TabIndex = 5;
            // 
            // ODFIradioButton
            // 
            this.ODFIradioButton.AutoSize = true;
            this.ODFIradioButton.Location = new System.Drawing.Point(7, 200);
            this.ODFIradioButton.Name = "ODFIradioButton";
            this.ODFIradioButton.Size = new System.Drawing.Size(92, 17);
            this.ODFIradioButton.TabIndex = 4;
            this.ODFIradioButton.Text = "ODFI (8 digits)";
            this.ODFIradioButton.UseVisualStyleBackColor = true;
            this.ODFIradioButton.CheckedChanged += new System.EventHandler(this.ODFIradioButton_CheckedChanged);
            // 
            // RDFItextBox
            // 
            this.RDFItextBox.Location = new System.Drawing.Point(6, 98);
            this.RDFItextBox.MaxLength = 8;
            this.RDFItextBox.Name = "RDFItextBox";
            this.RDFItextBox.ReadOnly = true;
            this.RDFItextBox.Size = new System.Drawing.Size(129, 20);
            this.RDFItextBox.TabIndex = 3;
            // 
            // RDFIradioButton
            // 
            this.RDFIradioButton.AutoSize = true;
            this.RDFIradioButton.Location = new System.Drawing.Point(7, 78);
            this.RDFIradioButton.Name = "RDFIradioButton";
            this.RDFIradioButton.Size = new System.Drawing.Size(94, 17);
            this.RDFIradioButton.TabIndex = 2;
            this.RDFIradioButton.Text = "RDFI (8 digiits)";
            this.RDFIradioButton.UseVisualStyleBackColor = true;
            this.RDFIradioButton.CheckedChanged += new System.EventHandler(this.RDFIradioButton_CheckedChanged);
            // 
            // TraceNumbertextBox
            // 
            this.TraceNumbertextBox.Location = new System.Drawing.Point(7, 37);
            this.TraceNumbertextBox.MaxLength = 15;
            this.TraceNumbertextBox.Name = "TraceNumbertextBox";
            this.TraceNumbertextBox.ReadOnly = true;
            this.TraceNumbertextBox.Size = new System.Drawing.Size(128, 20);
            this.TraceNumbertextBox.TabIndex = 1;
            // 
            // TraceNumberradioButton
            // 
            this.TraceNumberradioButton.AutoSize = true;
            this.TraceNumberradioButton.Checked = true;
            this.TraceNumberradioButton.Location = new System.Drawing.Point(7, 17);
            this.TraceNumberradioButton.Name = "TraceNumberradioButton";
            this.TraceNumberradioButton.Size = new System.Drawing.Size(90, 17);
            this.TraceNumberradioButton.TabIndex = 0;
            this.TraceNumberradioButton.TabStop = true;
            this.TraceNumberradioButton.Text = "TraceNumber";
            this.TraceNumberradioButton.UseVisualStyleBackColor = true;
            this.TraceNumberradioButton.CheckedChanged += new System.EventHandler(this.TraceNumberradioButton_CheckedChanged);
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(171, 26);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(165, 535);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.Leave += new System.EventHandler(this.treeView1_Leave);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // internationalIATRadioButton
            // 
            this.internationalIATRadioButton.AutoSize = true;
            this.internationalIATRadioButton.Location = new System.Drawing.Point(16, 131);
            this.internationalIATRadioButton.Name = "internationalIATRadioButton";
            this.internationalIATRadioButton.Size = new System.Drawing.Size(132, 17);
            this.internationalIATRadioButton.TabIndex = 6;
            this.internationalIATRadioButton.TabStop = true;
            this.internationalIATRadioButton.Text = "International Payments";
            this.internationalIATRadioButton.UseVisualStyleBackColor = true;
            this.internationalIATRadioButton.CheckedChanged += new System.EventHandler(this.internationalIATRadioButton_CheckedChanged);
            // 
            // SearchPanelUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.tabControl1);
            this.Name = "SearchPanelUserControl";
            this.Size = new System.Drawing.Size(341, 586);
            this.Load += new System.EventHandler(this.SearchPanelUserControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empty, but still subscribed to Load in InitializeComponent, so deleting it means
		/// deleting that subscription too.
		/// </summary>
		private void SearchPanelUserControl_Load(object sender, System.EventArgs e)
		{
           
		}

        /// <summary>
        /// Disables all but the amount textbox 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void AmountradioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Clearing every box first means switching to Amount discards whatever was typed under
			// the previous option.
			ResetTextBoxes();
			AmounttextBox.ReadOnly = false;
		}

        // shuts off all the options
        private void ResetTextBoxes()
        {
            // Covers all seven search boxes; each radio button handler calls this and then makes
            // only its own box editable, so at most one box accepts input at a time.
            TraceNumbertextBox.Text = "";
            TraceNumbertextBox.ReadOnly = true;
            RDFItextBox.Text = "";
            RDFItextBox.ReadOnly = true;
            AccountNumbertextBox.Text = "";
            AccountNumbertextBox.ReadOnly = true;
            ODFItextBox.Text = "";
            ODFItextBox.ReadOnly = true;
			TransactionCodetextBox.Text = "";
			TransactionCodetextBox.ReadOnly = true ;
            SECCodetextBox.Text = "";
            SECCodetextBox.ReadOnly = true;
			AmounttextBox.Text = "";
			AmounttextBox.ReadOnly = true ;
        }

        // strips the dollar sign for editing
		private void AmounttextBox_Enter(object sender, System.EventArgs e)
		{
			// A locked box is left as is; in an editable one "$12.00" becomes "12.00", and any
			// thousands separator stays.
			if (AmounttextBox.ReadOnly==false )
				AmounttextBox.Text = AmounttextBox.Text.Replace("$","");
		}

		private void AmounttextBox_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void tabPage2_Leave(object sender, System.EventArgs e)
		{
			
		}

        private void AmounttextBox_Leave(object sender, System.EventArgs e)
        {
            // Empty text is left untouched and keeps whatever error was last set on the box.
            if (string.IsNullOrEmpty(AmounttextBox.Text) == false)
            {
                try
                {
                    // formats as currency
                    double amt = Convert.ToDouble(AmounttextBox.Text);
                    AmounttextBox.Text = amt.ToString("C");
                    errorProvider1.SetError(AmounttextBox, "");
                }
                catch (Exception)
                {
                    AmounttextBox.Text = "";
                    // Unparseable text such as "12a" is wiped, so a later Search click finds an
                    // empty box and starts nothing.
                    errorProvider1.SetError(AmounttextBox, "Invalid Amount");
                }
            }
        }

        // turns on the textbox to search for sec code
		private void SECCoderadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			SECCodetextBox.ReadOnly = false;

		}

        // turns on the textbox to search by transaction code
		private void TransactionCoderadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			TransactionCodetextBox.ReadOnly = false;
    
		}

        // turns on the textbox to search by ODFI
		private void ODFIradioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			ODFItextBox.ReadOnly = false;
		}
        // turns on the textbox to search for account number
		private void AccountNumberradioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			AccountNumbertextBox.ReadOnly = false;
		}

        // turns on the textbox to search for RDFI
		private void RDFIradioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			RDFItextBox.ReadOnly = false;
		
		}
        // turns on the textbox to search for trace number
		private void TraceNumberradioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			ResetTextBoxes();
			TraceNumbertextBox.ReadOnly = false;
		}

		private void tabPage2_Click(object sender, System.EventArgs e)
		{
		
		}


        /// <summary>
        /// Called when the filter button is clicked, covering searches by batch type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void filterbutton_Click(object sender, System.EventArgs e)
		{
			// Without a loaded file the click does nothing, and it also does nothing when no
			// filter radio button is checked.
			if (Form1.MainForm.ACHGridDataSource != null)
			{
				if (originationsradioButton.Checked==true)
				{
					// Disabling the button keeps a second click from calling RunWorkerAsync on the
					// busy worker, which would throw; the completed handler re-enables it.
					// Clearing root's children empties the visible results while the filter runs.
					filterbutton.Enabled = false;
                    root.Nodes.Clear();

					filterOriginations = true;
					filterReturns = false;
					filterNoc = false;
					filterPrenote = false ;
					filterTax = false;
                    filterInternationalPayments = false;
					// The file's root record is passed as the argument, but
					// backgroundWorker1_DoWork uses it only for temproot.ACHRecord and reads
					// Form1.MainForm.root.ACHRecord again for its loops.
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	

				}
				else if (returnsradioButton.Checked==true )
				{
					filterbutton.Enabled = false;	
                    root.Nodes.Clear();

					filterOriginations = false;
					filterReturns = true;
					filterNoc = false;
					filterPrenote = false ;
					filterTax = false;
                    filterInternationalPayments = false;
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }
				else if (nocradioButton.Checked==true )
				{
					filterbutton.Enabled = false;
                    root.Nodes.Clear();

					filterOriginations = false;
					filterReturns = false;
					filterNoc = true;
					filterPrenote = false ;
					filterTax = false;
                    filterInternationalPayments = false;
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }
				else if (prenoteradioButton.Checked==true )
				{
					filterbutton.Enabled = false;
                    root.Nodes.Clear();
					filterOriginations = false;
					filterReturns = false;
					filterNoc = false;
					filterPrenote = true;
					filterTax = false;
                    filterInternationalPayments = false;
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }
					
				else if (TaxRadioButton.Checked==true )
				{
					filterbutton.Enabled = false;
                    root.Nodes.Clear();
					filterOriginations = false;
					filterReturns = false;
					filterNoc = false;
					filterPrenote = false;
					filterTax = true;
                    filterInternationalPayments = false;
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }
				else if (internationalIATRadioButton.Checked==true )
				{
					filterbutton.Enabled = false;
                    root.Nodes.Clear();
					filterOriginations = false;
					filterReturns = false;
					filterNoc = false;
					filterPrenote = false ;
					filterTax = false;
					filterInternationalPayments = true;
					backgroundWorker1.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	

				}

			}
		}

        // Background worker to perform the filtering, passes the results to the completed handler
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (sender as BackgroundWorker);

            // root node
            ACHParserTreeNode temproot = new ACHParserTreeNode("Results");
            // first arguement is the data
            temproot.ACHRecord = (RecordBase)e.Argument;
            

			// Every branch walks the file record to its batches to their entries (the tax branch
			// goes one level further to addenda). Each branch adds an ACHParserTreeNode labelled
			// with the SEC code in brackets, e.g. "[PPD]", whose ACHRecord points back at the
			// matched record, and counts the hits for the root text.
			if (filterOriginations==true)
			{
                temproot.Nodes.Clear();
                // A null file record leaves temproot with no children and its text still
                // "Results".
                RecordBase record = Form1.MainForm.root.ACHRecord;

                if (record != null)
                {
                    int count = 0;
                    // The root text is rewritten after each batch with the running count, so it
                    // ends as the total: 3 hits in batch one and 2 in batch two give "Originations
                    // (5)". With no batches it stays "Results".
                    foreach (RecordBase batch in record.children)
                    {
                        foreach (RecordBase entryDetail in batch.children)
                        {
                            if (entryDetail.IsOrigination == true)
                            {
                                ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
                                node.ACHRecord = entryDetail;
                                temproot.Nodes.Add(node);
                                count++;
                            }
                        }

                        // set root text
                        temproot.Text = "Originations (" + count + ")";
                    } // end for

                }

                // pass to completed
                e.Result = temproot;

            } // end originations

			else if (filterReturns==true)
			{
                temproot.Nodes.Clear();
                RecordBase record = Form1.MainForm.root.ACHRecord;

                if (record != null)
                {
                    int count = 0;
                    foreach (RecordBase batch in record.children)
                    {
                        foreach (RecordBase entryDetail in batch.children)
                        {
                            // Regular, contested dishonored and dishonored returns all count as
                            // returns.
                            if (entryDetail.IsRegularReturn == true ||
                                entryDetail.IsContestedDishonoredReturn == true ||
                                entryDetail.IsDishonoredReturn == true)
                            {
                                ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
                                node.ACHRecord = entryDetail;
                                temproot.Nodes.Add(node);
                                count++;
                            }
                        }
                    } // end for

                    // set root text
                    temproot.Text = "Returns (" + count + ")";
                } // end returns

                // pass back
                e.Result = temproot;
                
            }
			else if (filterNoc==true)
			{
                temproot.Nodes.Clear();
                 RecordBase record = Form1.MainForm.root.ACHRecord;

               if (record != null)
                {
                    int count = 0;
                    foreach (RecordBase batch in record.children)
                    {
                        foreach (RecordBase entryDetail in batch.children)
                        {
                            // Both NOC and refused NOC entries match.
                            if (entryDetail.IsNOC == true ||
                                entryDetail.IsRefusedNOC == true)
                            {
                                ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
								node.ACHRecord = entryDetail ;
                                temproot.Nodes.Add(node);
                                count++;
                            }
                        }
                    } // end for


                    temproot.Text = "NOC's (" + count + ")";
                } // end NOC

                // pass back
                e.Result = temproot;
            }
            else if (filterPrenote==true)
            {
                temproot.Nodes.Clear();
                RecordBase record = Form1.MainForm.root.ACHRecord;

               if (record != null)
                {
                    int count = 0;
                    foreach (RecordBase batch in record.children)
                    {
                        foreach (RecordBase entryDetail in batch.children)
                        {
                            if (entryDetail.IsPrenotification == true)
                            {
                                ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
                                node.ACHRecord = entryDetail;
                                temproot.Nodes.Add(node);
                                count++;
                            }
                        }
                    } // end for

                    // set root text
                    temproot.Text = "Prenotes (" + count + ")";
                } // end prenotes

                // pass back
                e.Result = temproot;
            }
            else if (filterTax == true)
            {
                temproot.Nodes.Clear();
                RecordBase record = Form1.MainForm.root.ACHRecord;

                if (record != null)
                {
                    int count = 0;
                    foreach (RecordBase batch in record.children)
                    {
                        foreach (RecordBase entryDetail in batch.children)
                        {
                            // Each hit node here points at the addendum itself rather than its
                            // entry and uses image index 6, so clicking it jumps to the addendum's
                            // row.
                            foreach (RecordBase addendum in entryDetail.children)
                            {
								// Matches on the start of the raw record text rather than on a
								// parsed field; the whole prefix must match exactly, including the
								// asterisk.
								if (addendum.RecordText.StartsWith("705TXP*") )
								{
									ACHParserTreeNode node = new ACHParserTreeNode("[" + addendum.SecCode + "]", 6, 6);
									node.ACHRecord = addendum;
									temproot.Nodes.Add(node);
									count++;
								}
						
                            }
                        }
                    } // end for

                    // set root text
                    temproot.Text = "Tax Payment(" + count + ")";
                } // end tax payments

                // pass back
                e.Result = temproot;
            }

			else if (filterInternationalPayments == true)
			{
				temproot.Nodes.Clear();
				RecordBase record = Form1.MainForm.root.ACHRecord;

				if (record != null)
				{
					int count = 0;
					foreach (RecordBase batch in record.children)
					{
						foreach (RecordBase entryDetail in batch.children)
						{
							// Exact, case-sensitive comparison with the entry's SecCode.
							if (entryDetail.SecCode == "IAT")
							{
								ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
								node.ACHRecord = entryDetail;
								temproot.Nodes.Add(node);
								count++;
							}

						}
					} // end for

					// set root text
					temproot.Text = "International Payments (" + count + ")";
				} // end international payments

				// pass back
				e.Result = temproot;
			}
        }
        /// <summary>
        /// Reading e.Result after the worker threw would rethrow that error, so the error check has
        /// to return before the cast below.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pictureBox1.Visible = false;
            filterbutton.Enabled = backgroundWorker1.IsBusy == false;   
            // Both workers finish here, because backgroundWorker2 is wired to this handler too. A
            // search therefore also hides the busy picture, and re-enables the filter button
            // unless a filter run is still busy. A failed run shows its error and keeps the old
            // tree; otherwise the old root is dropped and replaced with the worker's tree.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Every branch of both workers stores a TreeNode in e.Result (an ACHParserTreeNode, or
            // the plain "No Results" node), and the cast relies on that.
            root = (TreeNode)e.Result;
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add(root);
            // Expanding shows the hit nodes without an extra click.
            root.Expand();
        }


        // Called when a result node is clicked on, scrolls the grid view to the correct row
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only ACHParserTreeNode nodes react; plain TreeNode roots such as the initial
            // "Results" and "No Results" give null here and are skipped.
            ACHParserTreeNode node = e.Node as ACHParserTreeNode;
            if (node!=null )
            {
                // scroll to Row in grid
                DataRow row = node.ACHRecord.recordRow;
                // The row's position in its DataTable is used as the grid row index, so the grid
                // must list rows in the table's order.
                int index = row.Table.Rows.IndexOf(row);
                Form1.MainForm.FileContentGrid.Select();
                Form1.MainForm.FileContentGrid.CurrentCell = Form1.MainForm.FileContentGrid.Rows[index].Cells[0] ;
			
                // node in tree
                Form1.MainForm.root.Collapse();
                Form1.MainForm.ACHTreeView.SelectedNode = node.ACHRecord.treeViewNode;

                // festoons
                Form1.MainForm.SummaryPopUp.Record = node.ACHRecord;
                // The popup gets the record, is raised above other controls and shown;
                // treeView1_Leave hides it again when focus leaves the result tree.
                Form1.MainForm.SummaryPopUp.BringToFront();
                Form1.MainForm.SummaryPopUp.Visible = true;
                Form1.MainForm.SummaryPopUp.Refresh();
            }
           
        }

        // Search background worker
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
			BackgroundWorker worker = (sender as BackgroundWorker);

            // root node
			ACHParserTreeNode temproot = new ACHParserTreeNode("Results");

            // first arguement is the data
			temproot.ACHRecord = (RecordBase)e.Argument;
            

            // ODFI is the one search that matches batches instead of entries: each record directly
            // under the file root is tested, and hits use image index 1 and point at the batch.
            if (searchODFI==true)
            {
                int count = 0;
                
                foreach (RecordBase batch in temproot.ACHRecord.children )
                {
                  
                        // Exact, untrimmed string comparison, so the typed value must equal the
                        // returned 8 characters exactly; the box's MaxLength of 8 keeps the input
                        // from being longer.
                        if ( batch.getFieldText (80,8)==searchVal )
                        {
                            ACHParserTreeNode node = new ACHParserTreeNode("[" + batch.SecCode + "]", 1, 1);
                            node.ACHRecord = batch;
                            temproot.Nodes.Add(node);
                            count++;
                        
                        } // end if
                   
                }

                temproot.Text = "Results (" + count + ")";
                
                // pass back the filtered results
                e.Result = temproot;

            } // end ODFI search
            else if (searchRDFI==true)
            {
                int count = 0;

                foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
                {
                    foreach (RecordBase entryDetail in batch.children )
                    {
                        // Same exact, untrimmed comparison as the ODFI search, here on each
                        // entry's field read with getFieldText(4, 8).
                        if (entryDetail.getFieldText (4,8)==searchVal )
                        {
                            ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
                            node.ACHRecord = entryDetail;
                            temproot.Nodes.Add(node);
                            count++;
                        
                        }
                    
                    } // end children

                }

                temproot.Text = "Results (" + count + ")";
                
                // pass back the filtered results
                e.Result = temproot;

            } // end RDFI search
            else if (searchTraceNum==true)
            {
                int count = 0;

                foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
                {
                    foreach (RecordBase entryDetail in batch.children) // children are entry detail records
                    {
                        // Reads 15 characters, matching the trace number box's MaxLength of 15,
                        // and compares them without trimming.
                        if (entryDetail.getFieldText(80, 15) == searchVal)
                        {
                            ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
                            node.ACHRecord = entryDetail;
                            temproot.Nodes.Add(node);
                            count++;
                        }

                    } // end children

                }

                temproot.Text = "Results (" + count + ")";

                // pass back the filtered results
                e.Result = temproot;

            } // end traceNum search
            else if (searchTransactionCode==true)
            {
				// create a list of objects to search on
				string[] words = searchVal.Split(',');
				// Each comma piece is trimmed, so "22, 27" becomes the items "22" and "27" and an
				// entry whose two-character code is "27" matches; a trailing comma adds an empty
				// item.
				List<string> list = new List<string>();
				foreach (string s in words)
				{
					list.Add(s.Trim());
				}

                int count = 0;
				foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
				{
					foreach (RecordBase entryDetail in batch.children) // children are entry detail records
					{
						
						if (list.Contains (entryDetail.getFieldText(2, 2)))
						{
							ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
							node.ACHRecord = entryDetail;
							temproot.Nodes.Add(node);
							count++;
						}

					} // end children

				}

                temproot.Text = "Results (" + count + ")";

                // pass back the filtered results
                e.Result = temproot;

            } // end transaction code search
            else if (searchSECcode==true)
            {
                int count = 0;
                foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
                {
                    foreach (RecordBase entryDetail in batch.children) // children are entry detail records
                    {
                        // The SEC code box forces upper case, so typed "ppd" arrives as "PPD" and
                        // this exact comparison can match.
                        if (entryDetail.SecCode == searchVal)
                        {
							ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
							node.ACHRecord = entryDetail;
                            temproot.Nodes.Add(node);
							count++;
                        }

                    } // end children

                }

                temproot.Text = "Results (" + count + ")";
                
                // pass back the filtered results
                e.Result = temproot;

            } // end sec code search
            else if (searchAmount==true)
            {
                       // searchVal holds the amount with $, dots and commas removed, e.g.
                       // "$1,234.50" becomes "123450"; text long.Parse cannot read throws here and
                       // reaches the completed handler as e.Error, which shows its message.
                       long amt = long.Parse(searchVal.Trim());
                    int count = 0;

                foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
                {
                  
                        foreach (RecordBase entryDetail in batch.children) // children are entry detail records
                        {
                            string amountText = "";
                            // ADV entries are read with getFieldText(28, 12), all other entries
                            // with getFieldText(30, 10).
                            if ( entryDetail.SecCode=="ADV"  )
                            {
                                amountText = entryDetail.getFieldText(28, 12);
				
                            }
                            else
                            {
                                amountText = entryDetail.getFieldText(30, 10);
                            }
					
                            // Non-numeric amount fields are skipped instead of parsed; long.Parse
                            // drops leading zeros, so "0000123450" equals the search value 123450.
                            if (Rule.CheckIfNumeric(amountText) == true )
                            {
                        
                                if (long.Parse(amountText) == amt)
                                {
									ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
									node.ACHRecord = entryDetail;
                                    temproot.Nodes.Add(node);
									count++;
                                }
                            }

                        } // end children

                }

                temproot.Text = "Results (" + count + ")";

                // pass back the filtered results
                e.Result = temproot;

            } // end amount search
            else if (searchAccountNum==true)
            {
                int count = 0;
                foreach (RecordBase batch in temproot.ACHRecord.children) // batch children are individual ACHRecords
                {
                    foreach (RecordBase entryDetail in batch.children) // children are entry detail records
                    {
                        // Both sides are trimmed, so padding in the 17-character field does not
                        // block a match; the comparison is still exact and case-sensitive.
                        if (entryDetail.getFieldText(13, 17).Trim () == searchVal.Trim() )
                        {
							ACHParserTreeNode node = new ACHParserTreeNode("[" + entryDetail.SecCode + "]", 2, 2);
							node.ACHRecord = entryDetail;
                            temproot.Nodes.Add(node);
							count++;
                        }

                    } // end children

                }

                temproot.Text = "Results (" + count + ")";

                // pass back the filtered results
                e.Result = temproot;

            } // end account number search
			
            else {
                // Reached only when no search flag is set; the plain TreeNode becomes the result
                // root and does not react to clicks.
                e.Result = new TreeNode("No Results");
                return;
            }
		}

        // kick off the search
        private void SearchButton_Click(object sender, EventArgs e)
        {
            // The flags are copied on every click, even when no search starts below.
            searchODFI = ODFIradioButton.Checked ;
            searchRDFI = RDFIradioButton.Checked;
            searchSECcode = SECCoderadioButton.Checked ;
            searchTransactionCode = TransactionCoderadioButton.Checked ;
            searchAccountNum = AccountNumberradioButton.Checked;
            searchAmount=AmountradioButton.Checked ;
            searchTraceNum=TraceNumberradioButton.Checked ;

            // A search runs only with a loaded file, no search still running and a non-empty box
            // for the checked radio button. Otherwise the click does nothing.
            if (Form1.MainForm.ACHGridDataSource != null && backgroundWorker2.IsBusy == false)
            {
                // Only the checked option's box is read; the other boxes were emptied by
                // ResetTextBoxes when the option changed.
                if (TraceNumberradioButton.Checked == true && string.IsNullOrEmpty(TraceNumbertextBox.Text) == false)
                {
                    pictureBox1.Visible = true;
                    errorProvider1.Clear();
                    searchVal = TraceNumbertextBox.Text;
                    // RunWorkerAsync returns at once; the results arrive later in
                    // backgroundWorker1_RunWorkerCompleted on the UI thread.
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	

                }
                else if (ODFIradioButton.Checked == true && string.IsNullOrEmpty (ODFItextBox .Text ) == false)
                {
                    pictureBox1.Visible = true;
                    errorProvider1.Clear();
                   
                    searchVal = ODFItextBox.Text;
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }
				else if (RDFIradioButton.Checked == true && string.IsNullOrEmpty(RDFItextBox.Text) == false)
                {
					pictureBox1.Visible = true;
					searchVal = RDFItextBox.Text;
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);	
                }

                else if (TransactionCoderadioButton.Checked == true && string.IsNullOrEmpty(TransactionCodetextBox.Text) == false)
				{
                    pictureBox1.Visible = true;
                    errorProvider1.Clear();
                    searchVal = TransactionCodetextBox.Text;
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);
				}

                else if (AccountNumberradioButton.Checked == true && string.IsNullOrEmpty(AccountNumbertextBox.Text) == false)
                {
                   
                    errorProvider1.Clear();
                    searchVal = AccountNumbertextBox.Text.Trim();
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);
                }

                else if (AmountradioButton.Checked == true && string.IsNullOrEmpty(AmounttextBox.Text) == false)
                {
                    pictureBox1.Visible = true;
                    errorProvider1.Clear();
                    string amt = AmounttextBox.Text;
					// Removing $, dots and commas turns the currency text written by
					// AmounttextBox_Leave into a plain integer string, e.g. "$12.50" becomes
					// "1250", which the worker compares as a long.
					amt = amt.Replace("$", "");
					amt = amt.Replace(".", "");
					amt = amt.Replace(",", "");

                    searchVal = amt;
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);
                }

                else if (SECCoderadioButton.Checked == true && string.IsNullOrEmpty(SECCodetextBox.Text) == false)
                {
                    pictureBox1.Visible = true;
                    errorProvider1.Clear();
                    searchVal = SECCodetextBox.Text;
                    backgroundWorker2.RunWorkerAsync(Form1.MainForm.root.ACHRecord);
                }

            }
        }

        // checks if the values are numeric
        private void TransactionCodetextBox_Leave(object sender, EventArgs e)
        {
            // After trimming, each comma piece must pass Rule.CheckIfNumeric; any failing piece
            // clears the whole box and sets the error, so "22,ab" empties it. A valid list leaves
            // an earlier error in place until a Search branch clears the provider.
            string transactionCodes = TransactionCodetextBox.Text;
			if (string.IsNullOrEmpty(transactionCodes) == false)
			{
				string[] words = transactionCodes.Split(',');
				foreach (string s in words)
				{
					if (Rule.CheckIfNumeric(s.Trim()) == false)
					{
						TransactionCodetextBox.Text = "";
						errorProvider1.SetError (TransactionCodetextBox, "Enter a comma seperated list of transaction codes to search on");
					}
				}
			}
        }


		/// <summary>
		/// Empty, but still wired to AfterSelect in InitializeComponent; hit selection is handled
		/// in treeView1_NodeMouseClick instead.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{

		}

        // hides the festoons
        private void treeView1_Leave(object sender, EventArgs e)
        {
            // Refresh repaints straight away so the popup disappears as focus leaves the result
            // tree.
            Form1.MainForm.SummaryPopUp.Visible = false;
            Form1.MainForm.SummaryPopUp.Refresh();
        }

		private void tabPage1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Empty; the International Payments option is read only through its Checked state in
		/// filterbutton_Click.
		/// </summary>
		private void internationalIATRadioButton_CheckedChanged(object sender, EventArgs e)
		{

		}
	}
}
