/*
 * Hosts the role editor for a single pharmacy; the caller must open it through the ShowDialog
 * overload taking a pharmacy so roles are loaded before the modal loop starts.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business;
using System;
using System.Windows.Forms;



namespace GalsaNexPharmacyAdmin.Forms
{
    public partial class RoleMaintenance : SkinnedFormBase
    {
        private bool _edited = false;
        public RoleMaintenance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the caption from the pharmacy name and loads its roles, then shows the form
        /// modally.
        /// </summary>
        public DialogResult ShowDialog(Form parentForm, Pharmacy pharm)
        {
            Caption = "Edit Roles for " + pharm.Name;
            this.roleAdminControl1.LoadRoles(pharm, false);
            return this.ShowDialog(parentForm);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close always reports OK, whatever was changed in the role editor.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
