/*
 * Lets the user choose an addenda type for one record. The constructor hides the radio buttons
 * that do not apply, based on the record's SEC code, NOC status and child count. The Next button
 * copies each button's checked state into the public flags and closes the form, and callers read
 * those flags afterwards. Cancel closes without setting the flags, so they stay false.
 */
using System;
using System.Windows.Forms;

namespace ACHparser.Dialogs {
    public partial class AddAddendaToEntrySelectionDialog : Form {
        public AddAddendaToEntrySelectionDialog(ACHparser.RecordBase record) {
            InitializeComponent();
            // Any SEC code other than COR loses both NOC options at first, although for IAT the
            // branches below may show regular NOC again.
            if (record.SecCode != "COR") {
                regNocradioButton.Visible = false;
                refusedNOCradioButton.Visible = false;
            }
            if (record.SecCode == "IAT") {
                // Later branches can override this: an IAT regular return with no children ends
                // with both regular NOC and regular return visible.
                if (record.IsRegularReturn) {
                    regNocradioButton.Visible = false;
                    refusedNOCradioButton.Visible = false;
                    DisReturnradioButton.Visible = false;
                    contestedDisReturnradioButton.Visible = false;
                }
                if (record.IsNOC) {
                    regNocradioButton.Visible = true;
                    refusedNOCradioButton.Visible = false;
                    DisReturnradioButton.Visible = false;
                    contestedDisReturnradioButton.Visible = false;
                    regularReturnradioButton.Visible = false;
                    return;
                }
                // Reached only when the IAT record is not a NOC.
                if (record.children.Count == 0) {
                    regNocradioButton.Visible = true;
                    refusedNOCradioButton.Visible = false;
                    DisReturnradioButton.Visible = false;
                    contestedDisReturnradioButton.Visible = false;
                    regularReturnradioButton.Visible = true;
                    return;
                }
                if (record.children.Count > 0) {
                    regNocradioButton.Visible = false;
                    refusedNOCradioButton.Visible = false;
                    DisReturnradioButton.Visible = false;
                    contestedDisReturnradioButton.Visible = false;
                    regularReturnradioButton.Visible = true;
                }
            }
        }

        public bool IsRegReturn, IsDisReturn, IsContestedDisReturn,
            IsRegNOC, IsRefusedNOC;

        private void AddAddendaToEntrySelectionDialog_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// No radio button starts checked, so every flag is false if the user clicks Next without
        /// picking one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            IsRegReturn = regularReturnradioButton.Checked;
            IsDisReturn = DisReturnradioButton.Checked;
            IsContestedDisReturn = contestedDisReturnradioButton.Checked;
            IsRegNOC = regNocradioButton.Checked;
            IsRefusedNOC = refusedNOCradioButton.Checked;
            this.Close();
        }

        private void cancelbutton_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
