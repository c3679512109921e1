using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ACHparser.Dialogs
{
    /// <summary>
    /// First step of deriving returns: the user ticks original entry details in the main window's
    /// tree while this window is open, then DeriveReturnsDetails builds the return file.
    /// </summary>
    public partial class DeriveReturn : Form
    {
        bool detailsOpened = false;

        public DeriveReturn()
        {
            InitializeComponent();
        }

        private void DeriveReturn_Load(object sender, EventArgs e)
        {
            Form1.MainForm.ACHTreeView.CheckBoxes = true;
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // The tree is file, batch, entry detail, addenda; each entry keeps its batch as parent.
            List<RecordBase> entries = new List<RecordBase>();
            foreach (TreeNode fileNode in Form1.MainForm.ACHTreeView.Nodes)
            {
                foreach (TreeNode batchNode in fileNode.Nodes)
                {
                    foreach (ACHParserTreeNode entryNode in batchNode.Nodes)
                    {
                        if (entryNode.Checked && entryNode.ACHRecord.IsEntryDetail)
                        {
                            entries.Add(entryNode.ACHRecord);
                        }
                    }
                }
            }

            if (entries.Count == 0)
            {
                MessageBox.Show(this, "Tick at least one entry detail in the tree.", "Derive Returns");
                return;
            }

            detailsOpened = true;
            Form1.MainForm.deriveReturnsDetailsDialog = new DeriveReturnsDetails(entries);
            Form1.MainForm.deriveReturnsDetailsDialog.Show(Form1.MainForm);
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DeriveReturn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Once the details window is open it turns the check boxes off itself.
            if (!detailsOpened)
            {
                Form1.MainForm.ACHTreeView.CheckBoxes = false;
            }
        }
    }
}
