/*
 * Hosts a RoleAdminControl in a dialog. The ShowDialog overload titles it with the organization's
 * name and loads that organization's roles, then shows it modally.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// The role editor of one organization (a pharmacy's roles) in a dialog.
    /// </summary>
    public class RoleMaintenanceDialog : SkinnedFormBase
    {
        private RoleAdminControl roleAdminControl;

        public RoleMaintenanceDialog()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Form parentForm, OrganizationBase organization)
        {
            Caption = "Roles - " + organization.Name;
            // Loaded before the modal call so the roles are present when the dialog first appears.
            roleAdminControl.LoadRoles(organization);
            return ShowDialog(parentForm);
        }

        private void InitializeComponent()
        {
            this.roleAdminControl = new DortaRex.GalsaNex.Controls.RoleAdminControl();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // roleAdminControl
            // 
            this.roleAdminControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.roleAdminControl.Name = "roleAdminControl";
            this.roleAdminControl.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.roleAdminControl);
            // 
            // RoleMaintenanceDialog
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Name = "RoleMaintenanceDialog";
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
