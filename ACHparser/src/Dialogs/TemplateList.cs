/*
 * Shows a DataTable of templates in a read-only, single-row grid and adapts to its kind: a
 * FileName column marks batch templates, which also get Preview. The current grid row is mapped
 * back to its DataRow, and its key column feeds preview, delete and SelectedTemplate. Delete calls
 * TemplateMgr, then writes an audit entry and removes the row from the bound table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ACHparser.Classes;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// Lists saved templates, a table from TemplateMgr.GetBatchTemplates or GetEntryTemplates:
    /// batch templates can be previewed, both kinds deleted. As a picker, Add closes it with OK
    /// and SelectedTemplate names the chosen one.
    /// </summary>
    public class TemplateList : Form
    {
        private DataGridView templatesGridView;
        private Button previewButton;
        private Button deleteButton;
        private Button addButton;
        private Button closeButton;
        DataTable templates;
        bool batches;

        /// <summary>
        /// pick decides whether Add is shown; Add's DialogResult of OK closes a modal list.
        /// </summary>
        public TemplateList(DataTable templates, bool pick)
        {
            InitializeComponent();
            this.templates = templates;
            // Batch template rows carry their file name, transaction template rows an identifier.
            batches = templates.Columns.Contains("FileName");
            this.Text = batches ? "Batch Templates" : "Transaction Templates";
            previewButton.Visible = batches;
            addButton.Visible = pick;
            templatesGridView.DataSource = templates;
        }

        /// <summary>
        /// The FileName of the current batch template or the Identifier of the current
        /// transaction template; null when the list is empty.
        /// </summary>
        public string SelectedTemplate
        {
            get { return currentRow == null ? null : currentRow[batches ? "FileName" : "Identifier"].ToString(); }
        }

        /// <summary>
        /// Resolves the grid's current row through its DataRowView to the row of the bound table;
        /// null when the grid has no current row.
        /// </summary>
        private DataRow currentRow
        {
            get { return templatesGridView.CurrentRow == null ? null : ((DataRowView)templatesGridView.CurrentRow.DataBoundItem).Row; }
        }

        private void TemplateList_Load(object sender, EventArgs e)
        {
            // Key columns are hidden from view but stay in the table for SelectedTemplate; the
            // Contains check skips those a given table lacks.
            foreach (string hidden in new string[] { "FileName", "Identifier", "HasChanged" })
            {
                if (templatesGridView.Columns.Contains(hidden))
                {
                    templatesGridView.Columns[hidden].Visible = false;
                }
            }
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            if (SelectedTemplate != null)
            {
                new TemplateDetails(SelectedTemplate).ShowDialog(this);
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            DataRow row = currentRow;
            if (row == null)
            {
                return;
            }
            // The row is removed and audited only when TemplateMgr reports success, so a failed
            // delete leaves the list unchanged; the grid follows the table through its binding.
            bool deleted = batches ? TemplateMgr.DeleteTemplate(SelectedTemplate) : TemplateMgr.DeleteEntryTemplate(SelectedTemplate);
            if (deleted)
            {
                AuditLogMgr.LogEntry(Form1._LoginUser, batches ? AuditLogAction.DeletedBatchTemplate : AuditLogAction.DeletedTransactionTemplate, DateTime.Now, "Deleted template: " + row["TemplateName"]);
                templates.Rows.Remove(row);
            }
        }

        private void InitializeComponent()
        {
            this.templatesGridView = new DataGridView();
            this.previewButton = new Button();
            this.deleteButton = new Button();
            this.addButton = new Button();
            this.closeButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.templatesGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // templatesGridView
            // 
            this.templatesGridView.AllowUserToAddRows = false;
            this.templatesGridView.AllowUserToDeleteRows = false;
            this.templatesGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.templatesGridView.Location = new Point(12, 12);
            this.templatesGridView.MultiSelect = false;
            this.templatesGridView.Name = "templatesGridView";
            this.templatesGridView.ReadOnly = true;
            this.templatesGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.templatesGridView.Size = new Size(460, 220);
            this.templatesGridView.TabIndex = 0;
            // 
            // previewButton
            // 
            this.previewButton.Location = new Point(12, 242);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new Size(75, 23);
            this.previewButton.TabIndex = 1;
            this.previewButton.Text = "Preview";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new EventHandler(this.previewButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new Point(93, 242);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(75, 23);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // addButton
            // 
            this.addButton.DialogResult = DialogResult.OK;
            this.addButton.Location = new Point(316, 242);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add";
            this.addButton.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(397, 242);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // TemplateList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(484, 277);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.templatesGridView);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.TemplateList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.templatesGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
