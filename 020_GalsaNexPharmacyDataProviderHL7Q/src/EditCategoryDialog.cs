/*
 * A modal dialog edits one CategoryCode in place: ShowDialog loads the category into the controls,
 * shows the form, and copies the values back only when the user confirms with OK. The order-type
 * radio buttons decide which option checkboxes are visible and enabled, and only enabled ones are
 * saved.
 */
using System;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    internal partial class EditCategoryDialog : Form
    {
        public EditCategoryDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the dialog result; on Cancel the category is left untouched.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, CategoryCode category)
        {
            txtCode.Text = category.Code;
            txtTitle.Text = category.Title;
            // At most one option ends up checked; if OrderType matches none of the four, all are
            // cleared.
            optVital.Checked = category.OrderType == CategoryCode.ImportType.Vital;
            optMed.Checked = category.OrderType == CategoryCode.ImportType.Medication;
            optTreat.Checked = category.OrderType == CategoryCode.ImportType.Treatment;
            optInfoOrder.Checked = category.OrderType == CategoryCode.ImportType.Informational;
            // An option already checked raises no CheckedChanged, so the checkboxes are set here.
            radioButton_CheckedChanged(this, EventArgs.Empty);
            chkShowOnMAR.Checked = category.PrintOnMAR;
            chkShowMedPass.Checked = category.ShowInMedPass;
            chkImportAsOne.Checked = category.GroupAsOne;
            chkTitleFromInst.Checked = category.TitleFromInstructions;
            
            DialogResult ret = ShowDialog(parentForm);
            if (ret == DialogResult.OK)
            {
                category.Code = txtCode.Text;
                category.Title = txtTitle.Text;
                // Vital is tested first and Medication is the fallback when nothing is checked.
                category.OrderType = optVital.Checked ? CategoryCode.ImportType.Vital :
                    optTreat.Checked ? CategoryCode.ImportType.Treatment :
                    optInfoOrder.Checked ? CategoryCode.ImportType.Informational :
                    CategoryCode.ImportType.Medication;
                // A disabled checkbox is saved as false even if it still shows a tick, so a
                // Medication category always stores PrintOnMAR false.
                category.PrintOnMAR = chkShowOnMAR.Enabled && chkShowOnMAR.Checked;
                category.ShowInMedPass = chkShowMedPass.Enabled && chkShowMedPass.Checked;
                category.GroupAsOne = chkImportAsOne.Enabled && chkImportAsOne.Checked;
                // This checkbox is only hidden, never disabled, so its value is saved even for
                // Informational orders.
                category.TitleFromInstructions = chkTitleFromInst.Checked;
            }
            return ret;
        }

        /// <summary>
        /// Informational shows all three order options and hides the title checkbox; Treatment
        /// shows only Show on MAR; Medication and Vital show none.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            chkImportAsOne.Visible = chkImportAsOne.Enabled = optInfoOrder.Checked;
            chkShowMedPass.Visible = chkShowMedPass.Enabled = optInfoOrder.Checked;

            chkShowOnMAR.Visible = chkShowOnMAR.Enabled = optInfoOrder.Checked || optTreat.Checked;
            chkTitleFromInst.Visible = !optInfoOrder.Checked;
        }
    }
}
