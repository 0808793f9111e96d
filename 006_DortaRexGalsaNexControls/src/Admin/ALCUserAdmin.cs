/*
 * Lets a user pick an assisted living center's staff member from a list and edit that person's
 * details, password, inactive status and assigned roles and teams. Setting ALC loads the center's
 * user list; each list selection reloads a User into cMUserBindingSource and reads that user's
 * role links into ctlRolesTeams. Edits through bindings, checkboxes or the role control raise
 * HasPendingChanges, which locks the list and drives the Save and Cancel buttons. The IsLoading
 * flag is raised around every programmatic load, so binding events fired by those loads do not
 * count as user edits. Saving writes the role links first, then the user.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

namespace DortaRex.GalsaNex.Controls.Admin
{
    public partial class ALCUserAdmin: Base
    {
        [Obsolete( "Use GalsaNex.Controls.Admin.ManageUsers instead" )]
        public ALCUserAdmin( )
        {
            InitializeComponent();
            // Delete stays disabled; only New depends on the caller's rights.
            editorControl1.NewButtonEnable = CanCreate;
            editorControl1.DeleteButtonEnable = false;
            // Role edits count as pending changes only outside a load, so filling the control for
            // a selected user does not look like an edit.
            ctlRolesTeams.UserRolesChanged += (s,e) => { if ( !this.IsLoading ) { this.HasPendingChanges = true; } };
        }

        /// <summary>
        /// Starts true so binding events raised during construction and the first bind are ignored;
        /// BindAlc clears it.
        /// </summary>
        bool IsLoading { get; set; } = true;

        void ToggleButtons()
        {
            // Nothing changes while loading; the button state is recomputed when a setter or
            // handler calls this after the load.
            if (!IsLoading)
            {
                if (this.ALC != null && this.CurrentUserRecord != null)
                {
                    // Save needs both an unsaved change and edit rights, while Cancel needs only
                    // the change, so a user without rights can still discard edits.
                    this.editorControl1.SaveButtonEnable = ( this.CurrentUserRecord.IsDirty || _isPendingChanges) && this.CanEdit;
                    this.editorControl1.CancelButtonEnable = this.CurrentUserRecord.IsDirty || _isPendingChanges;
                }
                else
                {
                    this.editorControl1.SaveButtonEnable = false;
                    this.editorControl1.CancelButtonEnable = false;
                }
                // The permissions link is enabled only when at least one RoleInfo is selected.
                lblViewPermissions.Enabled = this.AssignedRoles?.Any() ?? false;
            }
        }

        User CurrentUserRecord
        {
            get
            {
                // Null when no center is set, nothing is bound, or the list has no selection;
                // otherwise the bound User, or null if the bound object is not a User.
                return this.ALC == null || cMUserBindingSource.DataSource == null || cMUserListListBox.SelectedItem == null ? null : cMUserBindingSource.DataSource as User;
            }
        }

        bool CanEdit
        {
            get
            {
                try
                {
                    // Design mode always allows editing so the designer can render the control;
                    // any failure reading the logged-in user's rights counts as no permission.
                    return this.DesignMode || UserIdentity.LoggedInUser.IsAllowed( SecurityRight.EditUsers );
                }
                catch
                {
                    return false;
                }
            }
        }

        bool CanCreate
        {
            get
            {
                try
                {
                    // Uses the same EditUsers right as CanEdit, so creating and editing are
                    // granted together.
                    return this.DesignMode || UserIdentity.LoggedInUser.IsAllowed( SecurityRight.EditUsers );
                }
                catch
                {
                    return false;
                }
            }
        }

        bool UserHasUniqueInitials( User user, Form parentForm, AssistedLivingCenter alc )
        {
            // Inactive users skip both checks, so they may keep blank or duplicate initials.
            if ( user.IsActive )
            {
                if ( string.IsNullOrEmpty(user.UserInitials) )
                {
                    MessageBoxOK.ShowMessageBox( "Invalid Initials",
                        "You must enter initials for this user.",
                        parentForm, MessageBoxIcon.Exclamation );
                    return false;
                }
                // Compares against the list that BindCmUserList also loads when inactive users are
                // hidden; skipping the user's own ContactId lets an existing user keep their
                // initials. The string comparison is exact.
                foreach ( UserInfo userInfo in alc.GetUserList( true ) )
                {
                    if ( userInfo.ContactId != user.ContactId && userInfo.UserInitials == user.UserInitials )
                    {
                        MessageBoxOK.ShowMessageBox( "Invalid User Initials",
                            string.Concat("User '", userInfo.FirstAndLastName, "' already has the initials '", userInfo.UserInitials,
                            "'.  To avoid confusion you must assign different initials to display on the MAR." ),
                            parentForm, MessageBoxIcon.Hand );
                        return false;
                    }
                }
            }
            return true;
        }

        void OnNewButton_Click( object sender, EventArgs e )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The new user is bound directly and is not added to the list box until it has
                // been saved.
                User newUser = User.Create( ALC );
                cMUserBindingSource.DataSource = newUser;
                this.usernameTextBox.Enabled = true;
                passwordTextBox.Text = string.Empty;
                // New users start with this role name before any role is picked in the control.
                newUser.SetRoleNameForBackwardCompatibility("Caregiver");
                // Reads the role links for the new user's ContactGUID, so _userRoleList exists
                // before Save writes to it.
                LoadRolesAndTeams( newUser );
                this.titleTextBox.Focus();
            }
            catch ( Exception ex )
            {
                ExceptionDialog.DisplayException( ex, this.ParentForm );
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        void OnSaveButton_Click( object sender, EventArgs e )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // This early return, like the others below, still passes through finally, so the
                // buttons are refreshed.
                if ( ALC == null || cMUserBindingSource.DataSource == null )
                {
                    return;
                }
                User user = this.CurrentUserRecord;
                bool isNewUser = user.IsNew;
                // ApplyEdit runs before any check, and the first assigned RoleInfo marked IsRole
                // is taken now for the role check and the saved role name.
                user.ApplyEdit();
                var role = this.AssignedRoles.FirstOrDefault(x => x.IsRole);
                if ( UserHasUniqueInitials( user, this.ParentForm, ALC ) )
                {
                    // A blank password box leaves the stored password unchanged, so existing users
                    // can be saved without retyping it.
                    if ( !string.IsNullOrEmpty( passwordTextBox.Text ) )
                    {
                        user.Password = passwordTextBox.Text;
                        user.ConfirmPassword = passwordTextBox.Text;
                    }

                    // The username box only writes back for new users, since SelectedUserChanged
                    // disables it for existing ones.
                    if ( user.IsNew && user.Username != usernameTextBox.Text )
                    {
                        user.Username = usernameTextBox.Text;
                    }
                    if ( user.IsNew && User.Exists( user.Username ) )
                    {
                        MessageBoxOK.ShowMessageBox( "Save User",
                        "The username (" + user.Username + ") is already in use, try another username", this.ParentForm );
                        return;
                    }
                    if ( role == null )
                    {
                        MessageBoxOK.ShowMessageBox( "Cannot Save",
                            "User should have at least one role selected.", this.ParentForm, MessageBoxIcon.Hand );
                        return;
                    }
                    user.ForcePasswordChange = chkForcePasswordChange.Checked;
                    if ( user.IsSavable )
                    {
                        // Every role in the control is checked: selected ones are added to the
                        // user's links and cleared ones removed, so the saved list matches the
                        // control.
                        foreach ( var roleSelector in ctlRolesTeams.AllRoles )
                        {
                            if ( roleSelector.Selected )
                            {
                                _userRoleList.AddRoleToUser( roleSelector.Guid );
                            }
                            else
                            {
                                _userRoleList.DeleteWhereRoleId( roleSelector.Guid );
                            }
                        }
                        _userRoleList.ApplyEdit();
                        // Role links are saved before the user, and the returned object replaces
                        // the field because Save hands back the saved instance.
                        _userRoleList = _userRoleList.Save();
                        user.SetRoleNameForBackwardCompatibility( role.Role );
                        // Binds the object returned by Save, so later edits go to the saved copy.
                        cMUserBindingSource.DataSource = user.Save();
                        if ( isNewUser )
                        {
                            // Only a new user changes the list; BindCmUserList then reselects it
                            // by the username still shown in the text box.
                            this.BindCmUserList();
                        }
                        this.HasPendingChanges = false;
                        MessageBoxOK.ShowMessageBox( "Save User",
                            "Successfully saved your changes", this.ParentForm );
                    }
                    else
                    {
                        // Shows the broken validation rules labelled with "Last, First", for
                        // example "Smith, Ann".
                        MessageBoxOK.ShowObjectCannotBeSaved( new BrokenRulesCollection[ ] { user.BrokenRulesCollection },
                            "User", user.LastName + ", " + user.FirstName, this.ParentForm );
                    }
                }
            }
            catch ( Exception ex )
            {
                // The cursor is reset before the dialog so it does not show a wait cursor while
                // the error is displayed.
                this.Cursor = Cursors.Default;
                ExceptionDialog.DisplayException( ex, this.ParentForm );
            }
            finally
            {
                ToggleButtons();
                this.Cursor = Cursors.Default;
            }
        }

        void OnCancelButton_Click( object sender, EventArgs e )
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if ( ALC != null && cMUserBindingSource.DataSource != null )
                {
                    ( (User)cMUserBindingSource.DataSource ).CancelEdit();
                    // Reloads the selected user from the store, which replaces the bound object
                    // and its role links with stored values.
                    SelectedUserChanged( sender, e );
                }
            }
            catch ( Exception ex )
            {
                ExceptionDialog.DisplayException( ex, this.ParentForm );
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Runs even after an exception, so the list box is unlocked again and New is
                // re-enabled.
                this.HasPendingChanges = false;
                editorControl1.SaveButtonEnable = false;
                editorControl1.NewButtonEnable = true;
            }
        }

        void BindAlc( )
        {
            try
            {
                // Raises IsLoading and disables the whole control while the list loads, so partial
                // binding events are not treated as edits.
                this.IsLoading = true;
                this.Cursor = Cursors.WaitCursor;
                this.Enabled = false;
                if ( ALC != null )
                {
                    BindCmUserList();
                }
            }
            finally
            {
                // After loading, the control stays disabled without a center or without edit
                // rights, and pending changes are cleared.
                this.Enabled = ALC != null && CanEdit;
                this.IsLoading = false;
                HasPendingChanges = false;
                this.Cursor = Cursors.Default;
            }
        }

        void BindCmUserList( )
        {
            try
            {
                this.IsLoading = true;
                // The current username is read before rebinding, so the same user can be
                // reselected afterward; for example, "jdoe" stays selected after toggling Display
                // Inactive if that user is still listed.
                var currentUserName = this.usernameTextBox.Text;
                this.Cursor = Cursors.WaitCursor;
                this.cMUserListBindingSource.SuspendBinding();
                // Passes true when the Display Inactive box is unchecked, and the same center list
                // is used by the initials check.
                cMUserListBindingSource.DataSource = ALC.GetUserList(!this.chkDisplayInactive.Checked);
                lblAlcName.Text = ALC.Name + " Users";
                this.cMUserListBindingSource.ResumeBinding();
                // ResetBindings refreshes the list box after binding resumes, so the new list is
                // shown.
                this.cMUserListBindingSource.ResetBindings(false);
                if ( cMUserListListBox.Items.Count > 0 )
                {
                    this.pnlEditor.Enabled = true;
                    var userInfo = cMUserListListBox.Items.Cast<UserInfo>().FirstOrDefault(u => u.UserName.Equals(currentUserName));
                    if ( userInfo != null )
                    {
                        cMUserListListBox.SelectedItem = userInfo;
                    }
                    else
                    {
                        // Falls back to the first user when the remembered username is not in the
                        // new list.
                        cMUserListListBox.SelectedIndex = 0;
                    }
                    // Called directly because selection changes made here may not raise the
                    // handler with a new value, and the editor must show the selected user.
                    SelectedUserChanged( null, EventArgs.Empty );
                }
                else
                {
                    this.cMUserListBindingSource.SuspendBinding();
                    cMUserListBindingSource.ResumeBinding();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                IsLoading = false;
            }
        }

        /// <summary>
        /// Raised from the HasPendingChanges setter with the new flag value.
        /// </summary>
        public event ALCUserAdmin.PendingChangeHandler OnPendingChange;

        private bool _isPendingChanges;
        private AssistedLivingCenter _alc;
        private UserRoleList _userRoleList;

        public AssistedLivingCenter ALC
        {
            get
            {
                return this._alc;
            }
            set
            {
                // Compares organization ids, treating two nulls as equal and a null against a
                // value as different. Old 5 and new 5 returns early; null to 5 goes on and
                // rebinds.
                int? nullable = this._alc?.OrganizationId;
                int? organizationId = value?.OrganizationId;
                if ( nullable.GetValueOrDefault() == organizationId.GetValueOrDefault() & nullable.HasValue == organizationId.HasValue ) return;

                this._alc = value;
                // Setting null stores the value but does not rebind or clear the list or editor.
                if ( this._alc != null )
                {
                    BindAlc();
                    // Role control is initialised after the list is bound, limited to roles and
                    // teams for this one center, with only the name column shown.
                    ctlRolesTeams.Init( FuncRoleType.Role | FuncRoleType.Team, Array.Empty<SecurityRight>(), new[] { new OrganizationInfoForRoles( _alc ) },
                        FuncRoleColumns.Name, false );
                }
            }
        }
        public bool HasPendingChanges
        {
            get
            {
                return _isPendingChanges;
            }
            // Private, so only this control's edits, loads and saves raise or clear the flag.
            private set
            {
                _isPendingChanges = value;
                OnPendingChange?.Invoke( this, value );
                // Disabling the list while changes are pending stops a new selection from
                // replacing the edited user without Save or Cancel.
                this.cMUserListListBox.Enabled = !value;
                ToggleButtons();
            }
        }

        public delegate void PendingChangeHandler( object sender, bool value );

        void LoadRolesAndTeams( User user )
        {
            // The link list is kept in _userRoleList because OnSaveButton_Click updates and saves
            // this same instance.
            this._userRoleList = UserRoleList.GetRolesLinkedToUser( user.ContactGUID );
            // Inactive links are left out of the preselection; for example, active role ids 3 and
            // 7 become "3,7".
            var userRoles = this._userRoleList.Where( x => x.IsLinkActive ).ToList();
            this.ctlRolesTeams.RestrictedRoleList = string.Join( ",", userRoles.Select(r => r.RoleId.ToString() ));
            lblViewPermissions.Enabled = AssignedRoles?.Any() ?? false;
        }

        void CMUserBindingSource_CurrentItemChanged( object sender, EventArgs e )
        {
            // Changes caused by loads are ignored; outside a load, a change with a center and a
            // bound object marks pending changes, and otherwise only refreshes the buttons.
            if ( !IsLoading )
            {
                if ( ALC != null && cMUserBindingSource.DataSource != null )
                {
                    HasPendingChanges = true;
                }
                else
                {
                    ToggleButtons();
                }
            }
        }

        void SelectedUserChanged( object sender, EventArgs e )
        {
            try
            {
                this.IsLoading = true;
                this.Cursor = Cursors.WaitCursor;
                // SelectedIndex is -1 when nothing is selected, which disables the editor.
                if ( cMUserListListBox.SelectedIndex >= 0 )
                {
                    // The list's ValueMember is ContactId, so the selected value is parsed as an
                    // int and the full User is fetched fresh.
                    cMUserBindingSource.DataSource = User.Get( int.Parse( cMUserListListBox.SelectedValue.ToString() ) );
                    LoadRolesAndTeams( this.CurrentUserRecord );
                    pnlEditor.Enabled = CanEdit;
                    // Usernames can only be typed for unsaved users; loaded users are never new
                    // here, so the box is disabled for them.
                    usernameTextBox.Enabled = CanEdit && this.CurrentUserRecord.IsNew;
                    passwordTextBox.Text = string.Empty;
                    // Setting the checkbox raises chkUserInactive_CheckedChanged, which shows the
                    // date controls and can change TerminationDate.
                    chkUserInactive.Checked = !this.CurrentUserRecord.IsActive;
                }
                else
                {
                    pnlEditor.Enabled = false;
                }
            }
            catch ( Exception ex )
            {
                DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException( ex, this.ParentForm );
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Cleared in finally so a failed load does not leave edits ignored.
                IsLoading = false;
            }
        }

        void chkDisplayInactive_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                this.BindCmUserList();
            }
            catch ( Exception ex )
            {
                ExceptionDialog.DisplayException( ex, this.ParentForm );
            }
        }

        void chkUserInactive_CheckedChanged( object sender, EventArgs e )
        {
            // The date picker and its label are shown only while the user is marked inactive.
            _lblAsOf.Visible = dtTermDate.Visible = chkUserInactive.Checked;
            User user = this.CurrentUserRecord;
            if ( user != null )
            {
                // Checking fills a missing termination date with today, while an existing date is
                // kept; unchecking removes the date.
                if ( chkUserInactive.Checked && !user.TerminationDate.HasValue )
                {
                    user.TerminationDate = dtTermDate.Value = DateTime.Today;
                }
                if ( !chkUserInactive.Checked && user.TerminationDate.HasValue )
                {
                    user.TerminationDate = null;
                }
            }
        }

        private void firstLastNameTextBox_Validating( object sender, CancelEventArgs e )
        {
            // Suggests initials only when the box is empty and both names are filled: "ada" and
            // "lovelace" give "AL". Existing initials are never overwritten.
            if ( txtInitials.Text == "" )
            {
                if (firstNameTextBox.Text != "" && lastNameTextBox.Text != "")
                {
                    txtInitials.Text = firstNameTextBox.Text.Substring(0,1).ToUpper() + lastNameTextBox.Text.Substring( 0, 1 ).ToUpper();
                }
            }
        }

        /// <summary>
        /// Selected entries whose Tag is not a RoleInfo are dropped; a null selection gives an
        /// empty array, so callers can use Any and FirstOrDefault directly.
        /// </summary>
        IEnumerable<RoleInfo> AssignedRoles => this.ctlRolesTeams.SelectedRoles?.Select( frs => frs.Tag as RoleInfo ).Where( ri => ri != null ).ToArray() ?? new RoleInfo[ 0 ];

        private void OnShowPermissions( object sender, EventArgs e )
        {
            // Opens only through the link, which is enabled only when roles are assigned, and
            // passes the user's name, the control's text and those roles.
            using ( var dlg = new PermissionsDlg( this.CurrentUserRecord.FullName, this.ctlRolesTeams.Text, this.AssignedRoles ) )
                dlg.ShowDialog( this );
        }

        private void ctlRolesTeams_UserRolesChanged( object sender, EventArgs e )
        {
            // Returns during loads, so reading a user's links does not change that user's role
            // name.
            if ( IsLoading ) return;
            var role = AssignedRoles.FirstOrDefault( x => x.IsRole );
            // When the record has no edits yet, a blank role name is written first, then the name
            // of the first assigned role, or null if none is a role.
            if ( !this.CurrentUserRecord.IsDirty )
            {
                this.CurrentUserRecord.SetRoleNameForBackwardCompatibility( string.Empty );
            }
            this.CurrentUserRecord.SetRoleNameForBackwardCompatibility( role?.Role );
            HasPendingChanges = true;
        }
    }
}
