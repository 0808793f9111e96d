/*
 * Lists the current facility's active users sorted by full name and lets one be picked. The
 * constructor loads the list and preselects the given user. OK is enabled only while a row is
 * selected, and SelectedUserId reads the choice back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Picks one active user of the facility (and its corporation), the given user preselected.
    /// </summary>
    public class UserSelectionDialog : SkinnedFormBase
    {
        private ListBox lstUsers;
        private RadButton btnOK;
        private RadButton btnCancel;

        public UserSelectionDialog(Guid? selectedUserId)
        {
            InitializeComponent();
            var facility = EnvironmentInfo.CurrentFacility;
            // Entries that share a UserId collapse to the first one, so each user appears once.
            var users = Util.DataCache.GetOrganizationUsers(facility.OrganizationId, facility.CorporateOrganizationId, true)
                .GroupBy(u => u.UserId).Select(g => g.First()).OrderBy(u => u.FullName).ToList();
            lstUsers.DisplayMember = "FullName";
            lstUsers.DataSource = users;
            // When no user matches, including when selectedUserId is null, this assigns null and
            // no row is selected.
            lstUsers.SelectedItem = users.FirstOrDefault(u => u.UserId == selectedUserId);
        }

        public Guid SelectedUserId
        {
            // Returns Guid.Empty when no row is selected.
            get { return (lstUsers.SelectedItem as UserInfo_Name)?.UserId ?? Guid.Empty; }
        }

        private void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = lstUsers.SelectedItem != null;
        }

        private void InitializeComponent()
        {
            this.lstUsers = new System.Windows.Forms.ListBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstUsers
            // 
            this.lstUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUsers.Location = new System.Drawing.Point(8, 8);
            this.lstUsers.Name = "lstUsers";
            this.lstUsers.Size = new System.Drawing.Size(302, 290);
            this.lstUsers.TabIndex = 0;
            this.lstUsers.SelectedIndexChanged += new System.EventHandler(this.lstUsers_SelectedIndexChanged);
            this.lstUsers.DoubleClick += (sender, e) => this.btnOK.PerformClick();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(154, 306);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 306);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(318, 344);
            this.contentPanel.Controls.Add(this.lstUsers);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // UserSelectionDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Select User";
            this.ClientSize = new System.Drawing.Size(330, 390);
            this.Name = "UserSelectionDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
