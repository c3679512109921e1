/*
 * Lets the user pick an SEC code and whether to create an origination, return or NOC batch, then
 * opens an AddBatch dialog with those choices and the main form. On load the SEC list starts at
 * its first code, and unless the license check passes, the return and NOC controls are hidden,
 * leaving only origination. Each radio button's CheckedChanged handler rebinds the SEC list and
 * enables only the sub-type list for that choice, clearing the other. The Next button rejects some
 * IAT combinations, builds the arguments, shows AddBatch modally and then closes this dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ACHparser
{
    public partial class AddBatchSelectionDialog : Form
    {
        /// <summary>
        /// Kept so its icon can be copied on load and so it can be passed on to AddBatch.
        /// </summary>
        Form1 mainForm;
        public AddBatchSelectionDialog(Form1 mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();

        }

        private void AddBatchSelectionDialog_Load(object sender, EventArgs e)
        {

            // Selecting the first code (ACK) means SelectedItem is not null when Next is pressed
            // before any radio button changes the list.
            this.secComboBox.SelectedIndex = 0;

            this.Icon = mainForm.Icon;

            Xheo.Licensing.ExtendedLicense xheoLicense = (Xheo.Licensing.ExtendedLicense)Program._license;
            string featureLevel = xheoLicense.Values["AutoLevel"];

            // When the AutoLevel license value differs from this string and the license is not a
            // trial, the return and NOC choices are unchecked and hidden, so only origination can
            // be chosen.
            if (featureLevel != "GGGXXX" && !xheoLicense.IsTrial)
            {
                this.nocRadioButton.Checked = false;
                this.returnRadioButton.Checked = false;

                this.returnComboBox.Visible = false;
                this.nocComboBox.Visible = false;

                this.nocRadioButton.Visible = false;
                this.returnRadioButton.Visible = false;

                this.nocCheckBox.Visible = false;

            }

        }

        private void nocRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (nocRadioButton.Checked)
            {
                string[] availableSECs = { "COR", "IAT" };
                this.bindSecComboBox(availableSECs);


                // NOC batches are limited to COR and IAT, and COR is preselected; Regular NOC is
                // preselected, while the return list is cleared and disabled.
                this.secComboBox.SelectedIndex = this.secComboBox.Items.IndexOf("COR");
                this.returnComboBox.SelectedIndex = -1;
                this.returnComboBox.Enabled = false;
                this.nocComboBox.SelectedIndex = 0;
                this.nocComboBox.Enabled = true;

            }

        }

        private void returnRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (returnRadioButton.Checked)
            {
                // Rebinding clears the selection, so the previous code is saved and selected again
                // in the full list.
                object tempItem = this.secComboBox.SelectedItem;
                this.bindSecComboBox();
                this.secComboBox.SelectedItem = tempItem;
                this.secComboBox.Enabled = true;

                // Regular Return is preselected, so Next can always read a return sub-type.
                this.returnComboBox.Enabled = true;
                this.returnComboBox.SelectedIndex = 0;
                this.nocComboBox.SelectedIndex = -1;
                this.nocComboBox.Enabled = false;
            }


        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // Radio buttons in the same container exclude each other; if none is checked, all
            // three flags are false and transactionType stays empty.
            bool isOrigination = originationRadioButton.Checked;
            bool isReturn = returnRadioButton.Checked;
            bool isNoc = nocRadioButton.Checked;

            bool isCrossBorderNoc = nocCheckBox.Checked;

            string transactionType = "";

            // IAT returns must be Regular Returns; for example, IAT with Dishonored Return shows a
            // message and returns without creating anything or closing this dialog.
            if (secComboBox.SelectedItem.ToString() == "IAT")
            {
                if (isReturn)
                {
                    if (returnComboBox.SelectedItem.ToString() != "Regular Return")
                    {
                        MessageBox.Show("Only 'Regular Returns' are permitted for 'IAT' transactions");
                        return;
                    }
                }
            }

            if (secComboBox.SelectedItem.ToString() == "IAT")
            {
                if (isNoc)
                {
                    // The same rule applies to NOC: IAT with Refused NOC is rejected and the
                    // dialog stays open.
                    if (nocComboBox.SelectedItem.ToString() != "Regular NOC")
                    {
                        MessageBox.Show("'Refused NOC' is not permitted for use with 'IAT' transactions");
                        return;
                    }
                }
            }

            // Origination and return batches take the SEC code as their transaction type; a NOC
            // batch sets it below, together with its sub-type.
            if (isOrigination || isReturn)
            {
                transactionType = secComboBox.SelectedItem.ToString();
            }

            string returnType = "";
            if(isReturn)
            {
                returnType = returnComboBox.SelectedItem.ToString();
            }

            string nocType = "";
            if(isNoc)
            {
                transactionType = secComboBox.SelectedItem.ToString();
                nocType = nocComboBox.SelectedItem.ToString();
            }


            // ShowDialog blocks until AddBatch closes; the dialog is then disposed and this one
            // closes, so each selection opens at most one AddBatch.
            AddBatch addBatchDialog = new AddBatch(transactionType,
                isOrigination,
                isReturn,
                returnType,
                isNoc,
                nocType,
                isCrossBorderNoc,
                mainForm);
            addBatchDialog.ShowDialog(this);
            addBatchDialog.Dispose();
            this.Close();
        }

        private void originationRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (originationRadioButton.Checked)
            {
                // Restores the full SEC list that a NOC choice may have narrowed to two codes, and
                // resets the selection to its first entry.
                this.bindSecComboBox();
                this.secComboBox.SelectedIndex = 0;
                this.secComboBox.Enabled = true;
                this.returnComboBox.SelectedIndex = -1;
                this.returnComboBox.Enabled = false;

                this.nocComboBox.SelectedIndex = -1;
                this.nocComboBox.Enabled = false;
            }
        }

        private void AddBatchSelectionDialog_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the same 25 codes the designer adds. Clearing the items drops the current
        /// selection, so callers must set it again.
        /// </summary>
        private void bindSecComboBox()
        {
            secComboBox.Items.Clear();
            secComboBox.Items.AddRange(
                    new object[] { 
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
            "XCK"} );
        }

        /// <summary>
        /// Used by the NOC handler to narrow the list; the selection is lost and must be set again
        /// afterwards.
        /// </summary>
        private void bindSecComboBox(string[] items)
        {
            secComboBox.Items.Clear();
            secComboBox.Items.AddRange(items);
        }
    }
}
