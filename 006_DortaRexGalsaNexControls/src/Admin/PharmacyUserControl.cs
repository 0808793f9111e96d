using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;

namespace DortaRex.GalsaNex.Controls.Admin
{
    /// <summary>Control used for user management (users and roles) in an organization.</summary>
    public partial class PharmacyUserControl : BaseControls.Base
    {
        /// <summary>
        /// While true, role-selector and inactive-checkbox events are treated as screen loading,
        /// not as user edits.
        /// </summary>
        private bool _loading;

        // role names
        private const string ROLE_ADMIN = "Administrator";
        private const string ROLE_DATAENTRY = "PharmacyDataEntry";
        private const string ROLE_VIEWONLY = "PharmacyViewOnly";
        private const string ROLE_MARKETING = "PharmacyMarketing";

        private Pharmacy _pharmacy;
        private User _user;
        /// <summary>
        /// This records role changes, which User.IsDirty does not reflect. It drives Save and
        /// Cancel together with IsDirty.
        /// </summary>
        private bool _isPendingChanges;

        private UserRoleList _userRoleList;



        /// <summary>Gets or sets the Pharmacy object being managed</summary>
        public Pharmacy Pharmacy
        {
            get => _pharmacy;
            set
            {
                _pharmacy = value;
                if (_pharmacy != null)
                {
                    // this will set up for facility/pharmacy roles
                    ctlRolesTeams.Init(FuncRoleType.Role | FuncRoleType.Team, Enumerable.Empty<SecurityRight>(), new[] { new OrganizationInfoForRoles(value) }, FuncRoleColumns.Name, false);
                    // With no pharmacy the whole control is disabled, see the else branch.
                    Enabled = true;

                    // only enable user details if a user is selected
                    pnlDataEntry.Enabled = _user != null;

                    bindUserList();
                }
                else
                {
                    Enabled = false;
                }
            }
        }


        /// <summary>Gets or sets the User data being managed.</summary>
        public User User
        {
            get => _user;
            set
            {
                try
                {
                    _loading = true;

                    _user = value;
                    // only enable user details if a user is selected
                    pnlDataEntry.Enabled = _user != null;
                    if (_user == null)
                        clearFields();
                }
                finally
                {
                    _loading = false;
                }
            }
        }


        /// <summary>
        /// Selector entries whose Tag is not a RoleInfo are dropped. A null selection yields an
        /// empty array, never null.
        /// </summary>
        System.Collections.Generic.IEnumerable<RoleInfo> AssignedRoles =>
            ctlRolesTeams.SelectedRoles?.Select(frs => frs.Tag as RoleInfo).Where(ri => ri != null).ToArray()
            ?? new RoleInfo[0];


        /// <summary>Standard contructor</summary>
        [Obsolete("Use GalsaNex.Controls.Admin.ManageUsers")]
        public PharmacyUserControl()
        {
            InitializeComponent();

            bindPharmacyList();

            ToggleButtons();

            // Role changes raised during binding do not count as pending edits.
            ctlRolesTeams.UserRolesChanged += (s, e) => { if (!_loading) _isPendingChanges = true; };

        }


        /// <summary>Used by the 'New' button event handler. Creates a new user object and clears the screen.</summary>
        private void OnNewButton_Click(object sender, EventArgs e)
        {
            // The new user is attached to a freshly loaded copy of the current pharmacy.
            _user = User.Create(OrganizationBase.Get<Pharmacy>(_pharmacy.OrganizationId));

            clearFields();
            bindUser();

            ToggleButtons();
        }


        /// <summary>Used by the 'Save' button event handler. Saves the current object, if valid, and reloads the list.</summary>
        private void OnSaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (_user != null)
                {
                    // --- ensure at least one role is assigned (match old single-role enforcement) ---
                    var selectedRoles = AssignedRoles; // IEnumerable<RoleInfo> from selector
                    // The first selected entry that is a role becomes the single legacy role name.
                    // If none is a role, the save stops here before anything is written.
                    var chosenRole = selectedRoles.FirstOrDefault(x => x.IsRole);
                    if (chosenRole is null)
                    {
                        MessageBoxOK.ShowMessageBox("Cannot Save", "User should have at least one role selected.", ParentForm, MessageBoxIcon.Hand);
                        return;
                    }

                    // password capture
                    if (!string.IsNullOrEmpty(passwordTextBox.Text))
                    {
                        _user.Password = passwordTextBox.Text;
                        _user.ConfirmPassword = passwordTextBox.Text;
                    }

                    // --- save user first ---
                    _user.ApplyEdit();
                    if (_user.IsSavable)
                    {
                        // Update user's many-to-many role links to match selection; they are
                        // saved after the user below
                        foreach (var roleSel in ctlRolesTeams.AllRoles) // IFuncRoleSelector
                        {
                            if (roleSel.Selected)
                                // treat selected as 'assign'
                                _userRoleList.AddRoleToUser(roleSel.Guid);
                            else
                                // unselected -> ensure delete
                                _userRoleList.DeleteWhereRoleId(roleSel.Guid);
                        }

                        // Maintain backward-compat: keep a single legacy primary role on User
                        _user.SetRoleNameForBackwardCompatibility(chosenRole.Role);

                        var wasNew = _user.IsNew;
                        var contactGuid = _user.Save().ContactGUID;
                        // A new user's links were made before it had an id, so they are moved to the saved one.
                        if (wasNew)
                            _userRoleList = _userRoleList.CloneForUserId(contactGuid);

                        _userRoleList.ApplyEdit();
                        // Save returns a new instance, so the field is replaced to keep later
                        // edits working on the saved copy.
                        _userRoleList = _userRoleList.Save();

                        // If no assigned builtin role remains, default to DataEntry (per old logic)
                        // This runs after the user is saved and uses the ContactGUID returned by
                        // that save. It adds the built-in data-entry role only when the user is
                        // left with no role assigned.
                        UserRoleList.AddBuiltInIfNoRoleAssigned(contactGuid, ROLE_DATAENTRY);

                        bindUserList();
                    }
                    else if (_user.BrokenRulesCollection.Count == 0 && !_user.IsDirty && _user.IsValid)
                    {
                        MessageBoxOK.ShowMessageBox(
                            "Save Changes",
                            "Did not find any changes when compared to the existing data.\r\n\n" +
                            "If you changed the password, you may try changing it to something else, and then back to what you desire.",
                            ParentForm, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(_user.BrokenRulesCollection, "User", ParentForm);
                    }
                }

                // This empties the password box, so a password typed for this save does not
                // keep Save enabled afterwards.
                passwordTextBox.Text = string.Empty;
                ToggleButtons();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }


        /// <summary>Used by the 'Cancel' button event handler. Cancels any data changes, and rebinds all data.</summary>
        private void OnCancelButton_Click(object sender, EventArgs e)
        {
            if (_user != null)
            {
                // CancelEdit reverts the object, and rebinding pushes the restored values back
                // onto the screen.
                _user.CancelEdit();
                bindUser();
            }

            ToggleButtons();
        }



        private void bindUserList()
        {
            if (!DesignMode)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // GetUserList receives true when "Show All" is unchecked, limiting the list to
                    // active users.
                    cMUserListBindingSource.DataSource = Pharmacy.GetUserList(!chkDisplayInactive.Checked);
                    _isPendingChanges = false;

                    // Going through the property clears the fields and disables the detail panel
                    // until a user is picked.
                    User = null;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void bindUser()
        {
            try
            {
                _isPendingChanges = false;
                _loading = true;


                if (_user != null)
                {
                    _isPendingChanges = false;
                    cMUserBindingSource.DataSource = _user;
                    pnlDataEntry.Enabled = _user != null;

                    if (_user != null)
                    {
                        // This is set while _loading is true, so the CheckedChanged handler does
                        // not overwrite TerminationDate during binding.
                        chkUserInactive.Checked = (_user.TerminationDate != null);
                        // This overrides the plain null check above. Editing is allowed only with
                        // the user-editing right.
                        pnlDataEntry.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditUsers);

                        LoadRolesAndTeams(_user);
                    }
                }
            }
            finally
            {
                _loading = false;
            }
        }


        private void bindPharmacyList()
        {
            // Only site administrators can switch pharmacies. For everyone else the combo box is
            // hidden.
            if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditAllPharmacies))
            {
                var pharmacyList = PharmacyList.Get();

                pharmacyListBindingSource.DataSource = pharmacyList;

                if (_pharmacy != null)
                {
                    pharmacyComboBox.SelectedValue = _pharmacy.OrganizationId;
                }
            }
            else
            {
                pharmacyComboBox.Visible = false;
            }

            ToggleButtons();
        }



        void LoadRolesAndTeams(User user)
        {
            // load the user's roles and restricted to roles onto screen
            _userRoleList = UserRoleList.GetRolesLinkedToUser(user.ContactGUID);
            var roleIdsLinkedToUser = _userRoleList.Where(x => x.IsLinkActive).ToList();
            // Only active links are listed, as a comma-separated string of role ids, for example
            // "3,7".
            ctlRolesTeams.RestrictedRoleList = string.Join(",", roleIdsLinkedToUser.Select(r => r.RoleId.ToString())); // need to know all possible options for 'Restrict To Role'

            // Permissions can be viewed only when at least one RoleInfo is selected.
            lblViewPermissions.Enabled = AssignedRoles?.Any() == true;
        }

        /// <summary>Exposure of method, needed for RoleMaintenanceDlg</summary>
        public void ReloadPharmacyList()
        {
            bindPharmacyList();
        }

        private void cMUserListListBox_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (cMUserListListBox.Items.Count > 0)
                {
                    // SelectedValue holds the list's ContactId, as set by the list box's
                    // ValueMember.
                    _user = User.Get(int.Parse(cMUserListListBox.SelectedValue.ToString()));
                    bindUser();
                }

                ToggleButtons();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void pharmacyComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (pharmacyComboBox.SelectedValue != null)
                {
                    // SelectedValue holds the pharmacy list's Id, as set by the combo box's
                    // ValueMember.
                    Pharmacy = OrganizationBase.Get<Pharmacy>(int.Parse(pharmacyComboBox.SelectedValue.ToString()));
                    bindUserList();
                    ToggleButtons();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>Enables or disables the 'New, Save and Cancel' buttons for data entry.</summary>
        private void ToggleButtons()
        {
            if (_user != null)
            {
                editorControl1.NewButtonEnable = true;
                // The password box is not data-bound, so typing a password does not make the user
                // dirty. It still enables Save, but not Cancel.
                editorControl1.SaveButtonEnable = _isPendingChanges || _user.IsDirty || !string.IsNullOrEmpty(passwordTextBox.Text);
                editorControl1.CancelButtonEnable = _isPendingChanges || _user.IsDirty;
                editorControl1.DeleteButtonEnable = false;
            }
            else
            {
                editorControl1.NewButtonEnable = true;
                editorControl1.SaveButtonEnable = false;
                editorControl1.CancelButtonEnable = false;
                editorControl1.DeleteButtonEnable = false;
            }
        }


        /// <summary>Clears all data labels.</summary>
        private void clearFields()
        {
            titleTextBox.Text = string.Empty;
            firstNameTextBox.Text = string.Empty;
            lastNameTextBox.Text = string.Empty;
            usernameTextBox.Text = string.Empty;
            passwordTextBox.Text = string.Empty;
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            ToggleButtons();
        }

        private void chkUserInactive_CheckedChanged(object sender, EventArgs e)
        {
            _lblAsOf.Visible = dtTermDate.Visible = chkUserInactive.Checked;
            if (!_loading)
            {
                // Checking the box stamps today's date as the termination date, and unchecking
                // clears it. Visibility above follows the box even while loading.
                _user.TerminationDate = chkUserInactive.Checked ? DateTime.Today : (DateTime?)null;
                ToggleButtons();
            }
        }

        private void chkDisplayInactive_CheckedChanged(object sender, EventArgs e)
        {
            bindUserList();
        }

        private void lblEditRoles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RoleMaintenanceDialog dlg = new RoleMaintenanceDialog();
            dlg.ShowDialog(ParentForm, _pharmacy);

            // seems like we always default to first option (admin), so clear when we return
            clearFields();
        }

        private void userRoleComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isPendingChanges = true;
            ToggleButtons();
        }

        private void userRoleComboBox1_Validated(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void OnShowPermissions(object sender, EventArgs e)
        {
            using (var dlg = new PermissionsDlg(_user.FullName, ctlRolesTeams.Text, AssignedRoles))
            {
                dlg.ShowDialog(this);
            }
        }


        private void ctlRolesTeams_UserRolesChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                var chosenRole = AssignedRoles.FirstOrDefault(x => x.IsRole);
                if (!_user.IsDirty)
                    _user.SetRoleNameForBackwardCompatibility(string.Empty);
                _user.SetRoleNameForBackwardCompatibility(chosenRole?.Role);

                _isPendingChanges = true;
                ToggleButtons();
            }
        }
    }
}
