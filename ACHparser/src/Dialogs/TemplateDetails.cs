/*
 * Shows a dialog that reads one template file through TemplateMgr and displays its batch in two
 * grids. The upper grid is a Field/Value summary built from the batch header and its control
 * record. The lower grid has one row per child entry record. The constructor defines the table
 * columns, builds the controls and then fills both tables through LoadData, so all data is in
 * place before the form is shown. Amounts are digit strings with two implied decimal places,
 * turned into currency text. Any exception while loading is swallowed, so the grids may stay empty
 * or partly filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using ACHparser.Classes;

namespace ACHparser.Dialogs {
	/// <summary>
	/// Shows the batch summary and transactions of a template file.
	/// </summary>
	public class TemplateDetails:Form {
		/// <summary>
		/// Path of the template file, handed to TemplateMgr.GetBatchFromTemplateFile in LoadData.
		/// </summary>
		private String fileName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DataGridView BatchGridView2;
		/// <summary>
		/// Column order set in the constructor matters: LoadData styles the grid columns by index,
		/// not by name.
		/// </summary>
		private System.Data.DataTable batchTable = new DataTable();
		private System.Data.DataTable entryTable = new DataTable();
		private DataGridView TransactionDataGridView;

		/// <summary>
		/// The Field/Value columns feed the summary grid. The five entry columns fix positions 1
		/// and 2 as Account Number and Name.
		/// </summary>
		public TemplateDetails(String filename) {
			fileName = filename;
			batchTable.Columns.Add("Field");
			batchTable.Columns.Add("Value");
			entryTable.Columns.Add("RDFI");
			entryTable.Columns.Add("Account Number");
			entryTable.Columns.Add("Name");
			entryTable.Columns.Add("Amount");
			entryTable.Columns.Add("Type");

			// InitializeComponent must run first because LoadData sets DataSource on the grids it
			// creates; reversed, the null reference would be silently caught and nothing would
			// show.
			InitializeComponent();
			LoadData();
		}

		/// <summary>
		/// Wired to Load but empty; all loading happens in the constructor.
		/// </summary>
		private void TemplateDetails_Load(object sender,EventArgs e) {

		}


		private void LoadData() {
			try {
				RecordBase batchRec = TemplateMgr.GetBatchFromTemplateFile(fileName);
				//First Add BatchHeader Stuff
				System.Collections.Specialized.OrderedDictionary hash
					= new System.Collections.Specialized.OrderedDictionary();

				// ADV batches read the control totals as 20-character fields at 21 and 41; other
				// SEC codes use 12-character fields at 21 and 33. If the record is not a batch
				// header, no summary rows are added, but the entries below are still listed.
				if (batchRec.IsBatchHeader && batchRec.SecCode == "ADV") {
					string companyName = batchRec.getFieldText(5,16);
					hash.Add("Company Name",companyName);

					string companyID = batchRec.getFieldText(41,10);
					hash.Add("Company ID",companyID);

					string ODFI = batchRec.getFieldText(80,8);
					hash.Add("ODFI",ODFI);

					string totalDebits="";
					string td = batchRec.controlRecord.getFieldText(21,20);
					Int64 lonVal;
					// Example: "000000012345" splits into dollars "0000000123" and cents "45",
					// giving 123.45. Text that fails TryParse, such as blanks, simply omits the
					// Total Debits row.
					if (Int64.TryParse(td,out lonVal)) {
						string dollars = td.Substring(0,td.Length-2);
						string cents = td.Substring(td.Length-2,2);
						string amountText = dollars+"."+cents;
						Double dValue = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
						// Parsing uses the invariant culture so the inserted "." is always the
						// decimal point; "C" formatting then uses the current culture's currency
						// symbol.
						totalDebits = string.Format("{0:C}",dValue);
						hash.Add("Total Debits",totalDebits);
					}

					string totalCredits = "";
					string tc = batchRec.controlRecord.getFieldText(41,20);
					if (Int64.TryParse(tc,out lonVal)) {
						string dollars = tc.Substring(0,tc.Length-2);
						string cents = tc.Substring(tc.Length-2,2);
						string amountText = dollars+"."+cents;
						Double dValue = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
						totalCredits = string.Format("{0:C}",dValue);
						hash.Add("Total Credits",totalCredits);
					}
					
				} else if (batchRec.IsBatchHeader && batchRec.SecCode != "ADV") {
					string companyName = batchRec.getFieldText(5,16);
					hash.Add("Company Name",companyName);

					string companyID = batchRec.getFieldText(41,10);
					hash.Add("Company ID",companyID);

					string ODFI = batchRec.getFieldText(80,8);
					hash.Add("ODFI",ODFI);

					string totalDebits="";
					string td = batchRec.controlRecord.getFieldText(21,12);
					Int64 lonVal;
					if (Int64.TryParse(td,out lonVal)) {
						string dollars = td.Substring(0,td.Length-2);
						string cents = td.Substring(td.Length-2,2);
						string amountText = dollars+"."+cents;
						Double dValue = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
						totalDebits = string.Format("{0:C}",dValue);
						hash.Add("Total Debits",totalDebits);
					}

					string totalCredits = "";
					string tc = batchRec.controlRecord.getFieldText(33,12);
					if (Int64.TryParse(tc,out lonVal)) {
						string dollars = tc.Substring(0,tc.Length-2);
						string cents = tc.Substring(tc.Length-2,2);
						string amountText = dollars+"."+cents;
						Double dValue = Convert.ToDouble(amountText, CultureInfo.InvariantCulture);
						totalCredits = string.Format("{0:C}",dValue);
						hash.Add("Total Credits",totalCredits);
					}
				}
				//Now Load The Hash into the Datagridview
				foreach (System.Collections.DictionaryEntry de in hash) {
					DataRow row = batchTable.NewRow();
					row["Field"]=de.Key.ToString();
					row["Value"]=de.Value.ToString();
					batchTable.Rows.Add(row);
				}
				this.BatchGridView2.DataSource=batchTable;
				this.BatchGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				this.BatchGridView2.Columns[0].DefaultCellStyle.BackColor = Color.Cornsilk; 
				this.BatchGridView2.Columns[0].ReadOnly = true;
				this.BatchGridView2.Columns[1].ReadOnly = true;
				for(int i =0;i < this.BatchGridView2.Columns.Count;i++) 
					this.BatchGridView2.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;

				// Each child of the batch record becomes one transaction row.
				foreach (RecordBase rec in batchRec.children) {
					DataRow row = entryTable.NewRow();
					string transactionCode = rec.getFieldText(2,2);
					// The two-character transaction code at position 2 decides between Credit and
					// Debit.
					row["Type"]=Util.IsCreditTransactionCode(transactionCode) ? "Credit":"Debit";
					row["RDFI"]=rec.getFieldText(4,8);
					//Get The Name from one of two places;
					//The Individual Name or the Receiving Company Name
					//Search for the pattern *NAME*
					try {
						RecordInfo ri = SchemaMgr.getRecordInfo(rec);
						foreach (FieldInfo fi in ri.recordFields) {
							// IndexOf > 0 only matches "Name" after the first character. When
							// several fields match, the last one wins. If the schema lookup
							// throws, Name stays empty and the row is still added.
							if (fi.name.IndexOf("Name")>0) {
								row["Name"]=rec.getFieldText(fi);
							}
						}
					} catch (Exception)  {
					}

					//Account Number
					//ADV entries use a shorter account number
					if (rec.SecCode == "ADV")
						row["Account Number"]=rec.getFieldText(13,15);
					else
						row["Account Number"]=rec.getFieldText(13,17);

					//Amount
					//For ADV amounts start at 29
					if (rec.SecCode == "ADV") {
						// ADV amounts are 12 digits at 28, others 10 digits at 30. An unparsable
						// amount leaves the Amount cell empty.
						string amountText = rec.getFieldText(28,12);
						Int64 lonVal;
						if (Int64.TryParse(amountText,out lonVal)) {
							string dollars = amountText.Substring(0,amountText.Length-2);
							string cents = amountText.Substring(amountText.Length-2,2);
							string decimalAmountText = dollars+"."+cents;
							Double dValue = Convert.ToDouble(decimalAmountText, CultureInfo.InvariantCulture);
							row["Amount"]=string.Format("{0:C}",dValue);
						}
					} else {
						string amountText = rec.getFieldText(30,10);
						Int64 lonVal;
						if (Int64.TryParse(amountText,out lonVal)) {
							string dollars = amountText.Substring(0,amountText.Length-2);
							string cents = amountText.Substring(amountText.Length-2,2);
							string decimalAmountText = dollars+"."+cents;
							Double dValue = Convert.ToDouble(decimalAmountText, CultureInfo.InvariantCulture);
							row["Amount"]=string.Format("{0:C}",dValue);
						}
					}
					entryTable.Rows.Add(row);
				}
				this.TransactionDataGridView.DataSource=entryTable;
				// Columns 1 and 2 are Account Number and Name, following the entryTable column
				// order.
				this.TransactionDataGridView.Columns[1].Width=150;
				this.TransactionDataGridView.Columns[2].Width=150;
			} catch (Exception) {
				// Just return since we dont know how to parse this file yet.
			}
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is never assigned in InitializeComponent, so it is null here and only
			// base.Dispose releases the controls.
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.BatchGridView2 = new System.Windows.Forms.DataGridView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.TransactionDataGridView = new System.Windows.Forms.DataGridView();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BatchGridView2)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TransactionDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.BatchGridView2);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 192);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Originator/Summary";
			// 
			// BatchGridView2
			// 
			this.BatchGridView2.AllowUserToAddRows = false;
			this.BatchGridView2.AllowUserToDeleteRows = false;
			this.BatchGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.BatchGridView2.Location = new System.Drawing.Point(6, 19);
			this.BatchGridView2.Name = "BatchGridView2";
			this.BatchGridView2.Size = new System.Drawing.Size(286, 155);
			this.BatchGridView2.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.TransactionDataGridView);
			this.groupBox2.Location = new System.Drawing.Point(12, 223);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(644, 335);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Transactions";
			// 
			// TransactionDataGridView
			// 
			this.TransactionDataGridView.AllowUserToAddRows = false;
			this.TransactionDataGridView.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.OldLace;
			this.TransactionDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.TransactionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.TransactionDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.TransactionDataGridView.Location = new System.Drawing.Point(11, 19);
			this.TransactionDataGridView.Name = "TransactionDataGridView";
			this.TransactionDataGridView.Size = new System.Drawing.Size(619, 287);
			this.TransactionDataGridView.TabIndex = 1;
			// 
			// TemplateDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.ClientSize = new System.Drawing.Size(668, 557);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TemplateDetails";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Template Details";
			this.Load += new System.EventHandler(this.TemplateDetails_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BatchGridView2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TransactionDataGridView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
