/*
 * Drives a user-administration screen for one organization, a facility or a pharmacy. It lists the
 * organization's users, binds the selected one to edit boxes through cMUserBindingSource, and
 * saves that user together with its role and team links. Setting Alc or Pharmacy stores the
 * organization, reloads the list and sets up the role picker; BindCmUserList refills the list,
 * picks a row and leads to BindCmUser, which binds _user. The _loading flag is shared by all of
 * these: while it is true, change handlers ignore events raised by filling controls from code.
 * Edits made by the user set HasPendingChanges, which locks the user list until Save or Undo
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Util;
using Telerik.WinControls;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Admin
{
    public partial class ManageUsers : BaseControls.Base
    {
        /// <summary>
        /// Resident lists (split by IsActive) and cart lists (medication and treatment), built on
        /// first use by FillRestrictionList and read again by GetRestrictionsData.
        /// ApplyOrganizationChange sets _activePatients and _medCarts back to null, and each is the
        /// test for rebuilding its pair.
        /// </summary>
        private List<KeyVal> _activePatients;
        private List<KeyVal> _inactivePatients;
        private List<KeyVal> _medCarts;
        private List<KeyVal> _treatCarts;
        /// <summary>
        /// Role and team links of the user being edited. LoadRolesAndTeams loads them and
        /// UpdateUserRoles changes them; Save treats a dirty list as a change even when the user
        /// object itself is unchanged.
        /// </summary>
        private UserRoleList _userRoleList;
        private bool _isPendingChanges;
        /// <summary>
        /// The user bound to the edit boxes. Null means no user is shown, and ToggleFields then
        /// disables pnlControls.
        /// </summary>
        private User _user;
        private UserRoleDetailsList _users;
        /// <summary>
        /// Holds either a facility or a pharmacy. Alc and Pharmacy both read this one field through
        /// an 'as' cast, so the getter that does not match its runtime type returns null.
        /// </summary>
        private OrganizationBase _orgBase;
        /// <summary>
        /// Starts true so that events raised while the constructor builds and first binds the
        /// controls are ignored. FillUsersList sets it to false when it ends, and BindCmUser puts
        /// back the value it found on entry.
        /// </summary>
        private bool _loading = true;

        public event PendingChangeHandler OnPendingChange;

        /// <summary>
        /// Takes the Tag of each selected entry in ctlRolesTeams as a RoleInfo and drops entries
        /// whose Tag is not one. A null SelectedRoles gives an empty array, so callers can use
        /// Any() and FirstOrDefault() without a null check.
        /// </summary>
        private IEnumerable<RoleInfo> AssignedRoles => ctlRolesTeams.SelectedRoles?.Select(frs => frs.Tag as RoleInfo).Where(ri => ri != null).ToArray()
            ?? new RoleInfo[0];

        /// <summary>
        /// lvUsers has MultiSelect off, so the first selected item is the only one; the result is
        /// null when no row is selected.
        /// </summary>
        protected UserRoleDetails SelectedUser
        {
            get
            {
                if (lvUsers.SelectedItems.Count > 0)
                    return lvUsers.SelectedItems[0].Tag as UserRoleDetails;
                return null;
            }
        }

        public User User
        {
            get
            {
                return this._user;
            }
            set
            {
                this._user = value;
            }
        }

        /// <summary>
        /// Assigning this runs BindCmUserList, whose FillUsersList queries the organization's users
        /// again and stores that result in _users, so the assigned instance is then replaced.
        /// </summary>
        public UserRoleDetailsList CmUsers
        {
            get
            {
                return this._users;
            }
            set
            {
                this._users = value;
                this.BindCmUserList();
            }
        }

        /// <summary>
        /// Both setters store the organization in _orgBase and call ApplyOrganizationChange, so
        /// assigning either one reloads the users, the restriction lists and the role picker.
        /// </summary>
        public AssistedLivingCenter Alc
        {
            get
            {
                return this._orgBase as AssistedLivingCenter;
            }
            set
            {
                this._orgBase = value;
                this.ApplyOrganizationChange(value);
            }
        }

        public Pharmacy Pharmacy
        {
            get
            {
                return this._orgBase as Pharmacy;
            }
            set
            {
                this._orgBase = value;
                this.ApplyOrganizationChange(value);
            }
        }

        /// <summary>
        /// While true, lvUsers is disabled so the user cannot switch rows in the middle of an edit.
        /// Each assignment raises OnPendingChange with the new value and refreshes the editor
        /// buttons.
        /// </summary>
        public bool HasPendingChanges
        {
            get
            {
                return this._isPendingChanges;
            }
            private set
            {
                this._isPendingChanges = value;
                if (OnPendingChange != null)
                    OnPendingChange(this, value);
                this.lvUsers.Enabled = !value;
                this.ToggleButtons();
            }
        }

        /// <summary>
        /// The permission check runs before any control is built. The organization is then assigned
        /// by its runtime type, and that assignment triggers the first load of users and roles.
        /// </summary>
        public ManageUsers(OrganizationBase alc)
        {
            // The facilities' administration (the first commit's OrgManagement), not Edit Users (its UserMaintenance): 038's
            // Facilities (ALCAdmin) hosts this screen and greys it for a user without Edit Users.
            UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.SetupFacilities);
            InitializeComponent();
            if (alc is Pharmacy)
                this.Pharmacy = (Pharmacy)alc;
            else
                this.Alc = alc as AssistedLivingCenter;

            featureGUI1.AddControl(this.chkRestrictUser, FeatureItemEnum.RestrictUserAccess);

            // Role picks are not properties of the bound User, so no binding event reports them;
            // Save and Cancel are enabled here instead. The permissions link works only while at
            // least one role or team is assigned.
            ctlRolesTeams.UserRolesChanged += (s, e) => 
            {
                if (!_loading)
                    editorControl1.SaveButtonEnable = editorControl1.CancelButtonEnable = true;

                lblViewPermissions.Enabled = this.AssignedRoles?.Any() == true;
            };
            // Mono's CurrencyManager raises CurrentItemChanged for a changed value only inside the edit it begins on the first user
            // bound, which Cancel (CancelCurrentEdit) ends for good: the binding source's ItemChanged marks a change on every user.
            cMUserBindingSource.ListChanged += (s, e) =>
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                    CmUserBindingSourceCurrentItemChanged(s, e);
            };
        }

        /// <summary>
        /// Clears DataCache whenever focus leaves this control, so data cached while it was in use
        /// is not reused afterwards.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            DataCache.ClearAll();
            base.OnLeave(e);
        }

        /// <summary>
        /// Loads a fresh copy of the selected row's user by UserId, then binds it. It does nothing
        /// while _loading, so refilling the list does not fetch users. With no row selected, _user
        /// keeps its previous value.
        /// </summary>
        private void OnUserChanged(object sender, EventArgs e)
        {
            if (this._loading)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                UserRoleDetails selectedItem = SelectedUser;
                if (selectedItem != null)
                    _user = Objects.Business.Security.User.Get(selectedItem.UserId);
                this.BindCmUser();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The new user belongs to the current organization. BindCmUser enables the username box
        /// because the user IsNew, and ToggleButtons disables New while that user is being edited.
        /// </summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            _user = Objects.Business.Security.User.Create(this._orgBase);
            this.BindCmUser();
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            MessageBoxOK.ShowMessageBox("Cannot Delete", "Users cannot be deleted.", this.ParentForm, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Saves the bound user. Validation runs first: the username must be unique (checked for
        /// new users only), the initials must pass their checks, and a role selection must hold at
        /// least one real role. Any failure shows a dialog and returns without saving. The user is
        /// then saved before its role list, and the screen is rebuilt afterwards.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (_user != null && UserHasUniqueUsername(_user, this.ParentForm) && UserHasUniqueInitials(_user, this.ParentForm, _orgBase))
                {
                    //Only assign password if there's something to assign
                    if (_user.IsNew || !string.IsNullOrEmpty(tbPassword.Text))
                    {
                        // A new user always takes the box text, even when it is empty. An existing
                        // user with an empty box keeps its stored password.
                        _user.Password = tbPassword.Text;
                        _user.ConfirmPassword = tbReenterPassword.Text;
                    }
                    // A selection made only of teams, with no entry whose IsRole is true, is
                    // refused. When nothing is selected at all, this block is skipped and the
                    // loaded role links stay as they were.
                    if (AssignedRoles.Any())
                    {
                        var legacyRole = AssignedRoles.FirstOrDefault(x => x.IsRole);
                        if (legacyRole == null)
                        {
                            MessageBoxOK.ShowMessageBox("Cannot Save", "User should have at least one role selected.", this.ParentForm, MessageBoxIcon.Hand);
                            return;
                        }
                        this.UpdateUserRoles();
                        // For compatibility with older GalsaNex clients we need to set also old Role property.
                        // Use first role in list, cause new client will override them with roles assigned in edit form
                        _user.SetRoleNameForBackwardCompatibility(legacyRole.Role);
                    }

                    // IsNew is read before Save because the object that Save returns is stored in
                    // _user; the captured flag decides whether the role list must be rebuilt for
                    // the saved user.
                    var wasUserNew = _user.IsNew;
                    this._user.ApplyEdit();
                    // A change to the roles alone is enough to get past this test. IsSavable then
                    // decides only whether the user object itself is written, and the role list is
                    // still saved below when it is dirty.
                    if (_user.IsValid && (_user.IsDirty || _userRoleList.IsDirty))
                    {
                        if (_user.IsSavable)
                        {
                            this._user = this._user.Save();
                            if (wasUserNew)
                            {
                                // The role list is rebuilt for the ContactGUID of the user that
                                // Save returned, so the links saved next belong to that user.
                                _userRoleList = _userRoleList.CloneForUserId(_user.ContactGUID);
                            }
                            else
                            {
                                Objects.Business.Security.User.UpdateUserInCache(_user);
                            }
                        }
                        // The role list is saved after the user, so a new user record exists
                        // first. A failure here is written to the trace and then reported to the
                        // user.
                        if (_userRoleList.IsDirty)
                        {
                            try
                            {
                                _userRoleList.Save();
                            }
                            catch (Exception exp)
                            {
                                Trace.WriteLine("Error in ManageUsers Save: " + exp.Message);
                                throw;
                            }
                        }

                        //Log the password reset request
                        if (chckbxRequirePasswordResetAtNextLogin.Checked)
                        {
                            // A log entry is written whenever the box is checked at save time, not
                            // only when it was checked during this edit.
                            LogPasswordResetCommand.Log(_user);
                        }

                        // The user is unbound first. BindCmUserList then refills the list and
                        // selects a row, and that selection loads a fresh copy of the user from
                        // storage.
                        this._user = null;
                        this.BindCmUser();
                        this.BindCmUserList();
                        this.HasPendingChanges = false;
                    }
                    else
                    {
                        // Shown both when the user is invalid and when neither the user nor its
                        // roles changed.
                        MessageBoxOK.ShowObjectCannotBeSaved(this._user, "User", this.ParentForm);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Walks every role and team the picker offers: checked ones get a link added and unchecked
        /// ones have their link deleted, so the list ends up matching the picker. ApplyEdit then
        /// commits these edits on the list.
        /// </summary>
        private void UpdateUserRoles()
        {
            foreach (var role in ctlRolesTeams.AllRoles)
            {
                if (role.Selected)
                    _userRoleList.AddRoleToUser(role.Guid);
                else
                    _userRoleList.DeleteWhereRoleId(role.Guid);
            }
            _userRoleList.ApplyEdit();
        }

        /// <summary>
        /// Discards the edits on both the object and the binding's current edit, then reloads the
        /// selected row's user from storage, so the roles and restrictions shown match the stored
        /// user. A new user that was never saved is replaced by the selected row's user when a row
        /// is selected.
        /// </summary>
        private void OnUndoButtonClick(object sender, EventArgs e)
        {
            if (_user != null)
            {
                this._user.CancelEdit();
                this.cMUserBindingSource.CurrencyManager.CancelCurrentEdit();
                UserRoleDetails selectedItem = SelectedUser;
                if (selectedItem != null)
                    _user = Objects.Business.Security.User.Get(selectedItem.UserId);
                this.BindCmUser();
                this.HasPendingChanges = false;
            }
        }

        /// <summary>
        /// Only a facility (Alc) marks pending changes and locks the list. For a pharmacy the
        /// buttons are only refreshed from the user's IsDirty.
        /// </summary>
        private void CmUserBindingSourceCurrentItemChanged(object sender, EventArgs e)
        {
            if (_loading)
                return;

            if (this.Alc != null && cMUserBindingSource.DataSource != null)
            {
                this.HasPendingChanges = true;
            }
            else
            {
                this.ToggleButtons();
            }
        }

        /// <summary>
        /// FillUsersList passes the negated checkbox to its query, so checking Display Inactive
        /// brings inactive users into the list.
        /// </summary>
        private void ChkDisplayInactiveCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.BindCmUserList();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The date picker and the "as of" label show only while the box is checked. Checking sets
        /// the termination date to today only when none is stored, so an existing date is kept;
        /// unchecking clears the date.
        /// </summary>
        private void ChkUserInactiveCheckedChanged(object sender, EventArgs e)
        {
            lblAsOf.Visible = dtTermDate.Visible = chkUserInactive.Checked;
            if (_user != null)
            {
                if (chkUserInactive.Checked && _user.TerminationDate == null)
                    this._user.TerminationDate = dtTermDate.Value = DateTime.Today;
                if (!chkUserInactive.Checked && _user.TerminationDate != null)
                    this._user.TerminationDate = null;
            }
        }

        /// <summary>
        /// The picker writes the termination date only while the user is marked inactive.
        /// </summary>
        private void DtTermDateValueChanged(object sender, EventArgs e)
        {
            if (chkUserInactive.Checked && _user != null)
                _user.TerminationDate = dtTermDate.Value;
        }

        /// <summary>
        /// Fills empty initials from the first letters of the two names, for example "anna" and
        /// "smith" give "AS". The names are copied to _user first, and the rule applies only when
        /// both names are non-empty, so Substring(0, 1) always has a character to take.
        /// </summary>
        private void FirstLastNameTextBoxValidating(object sender, CancelEventArgs e)
        {
            if (txtInitials.Text == "" && firstNameTextBox.Text != "" && lastNameTextBox.Text != "")
            {
                this._user.FirstName = this.firstNameTextBox.Text;
                this._user.LastName = this.lastNameTextBox.Text;
                this._user.UserInitials = txtInitials.Text = firstNameTextBox.Text.Substring(0, 1).ToUpper() + lastNameTextBox.Text.Substring(0, 1).ToUpper();
            }
        }

        /// <summary>
        /// The restriction panel is shown only for a facility. When the user toggles the box,
        /// turning it on selects "by resident" and stores code "P"; turning it off stores a null
        /// code. In both cases the restriction list is refilled for the chosen type.
        /// </summary>
        private void chkRestrictUser_CheckedChanged(object sender, EventArgs e)
        {
            pnlRestriction.Visible = Alc != null && chkRestrictUser.Checked;
            if (!_loading && _user != null)
            {
                optRestrictByPatient.Checked = chkRestrictUser.Checked;

                this.FillRestrictionList();
                this._user.SetRestrictionCodeWithReadableInfo(chkRestrictUser.Checked ? "P" : null,
                                                              this.GetRestrictionsData(optRestrictByCart.Checked));
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch runs it twice: once for the button
        /// cleared and once for the button set. The code is "C" for carts, "P" for residents and
        /// null while restriction is off.
        /// </summary>
        private void optRestrictType_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loading && _user != null)
            {
                this.FillRestrictionList();

                var restrictionCode = !chkRestrictUser.Checked ? null :
                    optRestrictByCart.Checked ? "C" : "P";
                this._user.SetRestrictionCodeWithReadableInfo(restrictionCode, GetRestrictionsData(optRestrictByCart.Checked));
            }
        }

        /// <summary>
        /// ItemCheck fires before the item's Checked value changes, so GetSelectedRestrictions
        /// merges e.NewValue into the current CheckedItems to get the list as it will be after the
        /// click.
        /// </summary>
        private void lvRestrictions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_loading && _user != null)
            {
                var restrictions = this.GetSelectedRestrictions(e);
                this._user.SetRestrictionListWithReadableInfo(restrictions, GetRestrictionsData(optRestrictByCart.Checked));
                ToggleButtons();
            }
        }

        /// <summary>
        /// The password box has no binding, so no binding event records a change; Save is enabled
        /// directly instead.
        /// </summary>
        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            if (!_loading)
                editorControl1.SaveButtonEnable = true;
        }

        /// <summary>
        /// Shows the change history for the bound user's ContactGUID, with the changes of its child
        /// records left out.
        /// </summary>
        private void BtnChangeLogClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                ChangeHistoryDialog.ShowHistory(
                    this.ParentForm,
                    this._user.FullName,
                    "User",
                    this._user.ContactGUID,
                    includeChildChanges: false);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void OnShowPermissions(object sender, EventArgs e)
        {
            using (var form = new PermissionsDlg(_user.FullName, ctlRolesTeams.Text, AssignedRoles))
                form.ShowDialog(this);
        }

        /// <summary>
        /// Only new users are checked, because the username box is editable only for a new user.
        /// </summary>
        private static bool UserHasUniqueUsername(User user, Form parentForm)
        {
            if (user.IsNew && LookupUsernameExistsCommand.UsernameExists(user.Username))
            {
                MessageBoxOK.ShowMessageBox("Invalid Username", "Username already in use.  Please enter another username.", parentForm, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the initials of active users whose OrganizationType does not contain "Pharmacy".
        /// The initials must be present and at most three characters long. Digits are allowed only
        /// after a Yes in the dialog, so "J2" asks first. The initials must also differ from those
        /// of every other contact in the facility's user list, so "JS" already held by another
        /// contact fails. The comparison uses ==, which is case-sensitive.
        /// </summary>
        private static bool UserHasUniqueInitials(User user, Form parentForm, OrganizationBase org)
        {
            if (user.IsActive && !user.OrganizationType.Contains("Pharmacy"))
            {
                if (String.IsNullOrEmpty(user.UserInitials))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Initials", "You must enter initials for this user.", parentForm, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (user.UserInitials.Length > 3)
                {
                    MessageBoxOK.ShowMessageBox("Invalid Initials", "Count of chars in the user's initials can not be more than 3.", parentForm, MessageBoxIcon.Exclamation);
                    return false;
                }
                if ((user.UserInitials.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }) >= 0)
                    && (MessageBoxYesNo.ShowMessageBox("Invalid Initials", "It is recommended that initials not contain any numbers.\r\nContinue Anyway?", parentForm, MessageBoxIcon.Exclamation) == DialogResult.No))
                    return false;

                AssistedLivingCenter alc = org as AssistedLivingCenter;
                if (alc != null)
                {
                    foreach (UserInfo aUser in alc.GetUserList(true))
                    {
                        if (aUser.ContactId != user.ContactId && aUser.UserInitials == user.UserInitials)
                        {
                            MessageBoxOK.ShowMessageBox("Invalid User Initials", "User '" + aUser.FirstAndLastName + "' already has the initials '" + aUser.UserInitials + "'.  To avoid confusion you must assign different initials to display on the MAR.",
                                    parentForm, MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Remembers the selected row and the username typed in the box, then refills the list.
        /// _user is fetched again only if the old row is still in the new list. The row is then
        /// chosen by exact username, or else the first row is used. OnUserChanged loads the user of
        /// that row (FillUsersList has already cleared _loading), and BindCmUser binds it.
        /// </summary>
        private void BindCmUserList()
        {
            UserRoleDetails selectedItem = this.SelectedUser;
            string currentUserName = usernameTextBox.Text;
            this.FillUsersList();
            // Kept only while the refilled list holds her: another facility's list (or an empty one) left her bound and editable.
            _user = selectedItem != null && _users.Any(u => u.UserId == selectedItem.UserId) ? Objects.Business.Security.User.Get(selectedItem.UserId) : null;
            if (!string.IsNullOrEmpty(currentUserName))
            {
                // The cast relies on every item's Tag being a UserRoleDetails, which
                // AppendUserToListView ensures. Equals makes the match exact and case-sensitive.
                var itemFind = lvUsers.Items.Cast<ListViewItem>().
                                   FirstOrDefault(lvi => ((UserRoleDetails)lvi.Tag).UserName.Equals(currentUserName));
                if (itemFind != null)
                    itemFind.Selected = true;
            }
            if (lvUsers.Items.Count > 0 && lvUsers.SelectedItems.Count == 0)
                this.lvUsers.Items[0].Selected = true;
            this.OnUserChanged(null, EventArgs.Empty);
            this.BindCmUser();
        }

        /// <summary>
        /// _loading is saved and restored rather than reset to false, so a caller that is already
        /// loading stays in that mode. Setting the checkboxes and radio buttons here fires their
        /// handlers, which return early while _loading is true.
        /// </summary>
        private void BindCmUser()
        {
            bool loadingSnapshot = _loading;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this._loading = true;
                if (_user != null)
                {
                    cMUserBindingSource.DataSource = _user;
                    errorProvider1.DataSource = cMUserBindingSource;
                    usernameTextBox.Enabled = _user.IsNew;
                    tbPassword.Text = "";
                    tbReenterPassword.Text = "";
                    this.chkUserInactive.Checked = !_user.IsActive;
                    this.dtTermDate.Value = _user.TerminationDate ?? DateTime.Today;

                    // Sets the restriction controls from the stored code, "P" for residents and
                    // "C" for carts. After the list is filled, each item is checked when its key
                    // appears in RestrictionList. Because _loading is true, none of these changes
                    // are written back to the user.
                    if (Alc != null && !String.IsNullOrEmpty(this._user.RestrictionCode))
                    {
                        optRestrictByPatient.Checked = this._user.RestrictionCode == "P";
                        optRestrictByCart.Checked = this._user.RestrictionCode == "C";
                        chkRestrictUser.Checked = true;

                        this.FillRestrictionList();

                        foreach (ListViewItem aLVI in lvRestrictions.Items)
                        {
                            var key = aLVI.Tag as KeyVal;
                            if (key != null)
                            {
                                aLVI.Checked = Array.IndexOf(this._user.RestrictionList, key.Key.ToString()) >= 0;
                            }
                        }
                    }
                    else
                    {
                        this.chkRestrictUser.Checked = false;
                    }
                    this.UpdateUserInfoControlsState(this._user);
                    this.LoadRolesAndTeams(_user);
                }
                else
                {
                    // No user: her boxes show none (the last one shown, another facility's or the pharmacy's, stayed in them;
                    // Mono's binding leaves a box as it was when its source has no item).
                    cMUserBindingSource.DataSource = typeof(Objects.Business.Security.User);
                    foreach (Binding binding in cMUserBindingSource.CurrencyManager.Bindings.Cast<Binding>().Where(b => b.PropertyName == "Text")) binding.Control.ResetText();
                    this.ToggleButtons();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                this._loading = loadingSnapshot;
                this.Cursor = Cursors.Default;
            }

            // Runs after finally, so pnlControls and the username box follow whatever _user is at
            // the end, including null.
            this.ToggleFields();
        }

        /// <summary>
        /// The second argument is the negated Display Inactive box, so the query returns only
        /// active users while the box is unchecked. Groups are made only when inactive users are
        /// shown; otherwise each item gets a null group and stays ungrouped.
        /// </summary>
        private void FillUsersList()
        {
            _users = UserRoleDetailsList.GetForAlc(_orgBase.OrganizationId, !this.chkDisplayInactive.Checked);

            try
            {
                this.lvUsers.BeginUpdate();
                lvUsers.Items.Clear();
                lvUsers.Groups.Clear();

                // Prevent the edit fields from sending over-zealous Data Changed events
                this._loading = true;
                ListViewGroup activeGroup = null, inactiveGroup = null;


                if (this.chkDisplayInactive.Checked)
                {
                    activeGroup = lvUsers.Groups.Add("lvActive", "Active users");
                    inactiveGroup = lvUsers.Groups.Add("lvDiscontinued", "Inactive users");
                }

                foreach (var userRoles in _users)
                {
                    // A user whose termination date has passed goes into the inactive group (as 005's twin groups them).
                    AppendUserToListView(userRoles, userRoles.IsActive ? activeGroup : inactiveGroup);
                }

                if (lvUsers.SelectedItems.Count > 0)
                    lvUsers.SelectedItems[0].EnsureVisible();

            }
            finally
            {
                this.lvUsers.EndUpdate();
                // _loading is always left false here, whatever its value was before the list was
                // filled.
                this._loading = false;
            }
        }

        /// <summary>
        /// Clears the cached resident and cart lists, loads the users of a non-null organization,
        /// shows and binds ScanID only when the facility has RequirePhysicalID set, shows the
        /// restriction box only for a facility, and resets the role picker to the roles and teams
        /// of this organization.
        /// </summary>
        private void ApplyOrganizationChange(OrganizationBase alc)
        {
            // The restriction lists kept (residents, carts) are the last facility's: fetched again for this one.
            _activePatients = null;
            _medCarts = null;
            if (alc != null)
                this.CmUsers = UserRoleDetailsList.GetForAlc(_orgBase.OrganizationId, !chkDisplayInactive.Checked);

            ScanIDLabel.Visible = ScanIDTextbox.Visible = this.Alc != null && this.Alc.RequirePhysicalID;
            if (ScanIDLabel.Visible)
            {
                // PhysicalID is bound only when the center requires a physical ID, and the binding
                // is removed otherwise (and before it is made again for another center).
                ScanIDTextbox.DataBindings.ClearBindings();
                ScanIDTextbox.DataBindings.Add(new Binding("Text", cMUserBindingSource, "PhysicalID", true));
            }
            else
            {
                ScanIDTextbox.DataBindings.ClearBindings();
            }
            this.chkRestrictUser.Visible = alc is AssistedLivingCenter;
            this.ToggleFields();
            this.ToggleButtons();

            // Offers both roles and teams, scoped to this one organization, and passes an empty
            // list of security rights.
            ctlRolesTeams.Init(FuncRoleType.Role | FuncRoleType.Team, new global::GalsaNex.Security.SecurityRight[0], new[] 
            {
                new OrganizationInfoForRoles(_orgBase)
            }, FuncRoleColumns.Name, false);
        }

        /// <summary>
        /// Use this method to show roles assigned to user, and all available roles
        /// </summary>
        private void LoadRolesAndTeams(User user)
        {
            // Every link is kept in _userRoleList so UpdateUserRoles can add or delete against it.
            // Only links with IsLinkActive go to the picker, as a comma-joined list of RoleIds;
            // for example, two active links give "id1,id2".
            _userRoleList = UserRoleList.GetRolesLinkedToUser(user.ContactGUID);

            // Exclude inactive rows
            var current = _userRoleList.Where(x => x.IsLinkActive == true).ToList();

            // Populate roles
            this.ctlRolesTeams.RestrictedRoleList = string.Join(",", current.Select(r => r.RoleId.ToString()));
        }

        /// <summary>
        /// The Role column joins the titles of the entries marked IsRole, so teams are left out.
        /// When no role is found no subitem is added and the column stays blank. A null group
        /// leaves the item ungrouped.
        /// </summary>
        private void AppendUserToListView(UserRoleDetails userInfo, ListViewGroup grp)
        {
            ListViewItem item = new ListViewItem
            {
                Text = userInfo.LastNameAndFirst,
                Tag = userInfo
            };

            String rolesStr = String.Join(",", userInfo.RolesDetails.Where(x => x.IsRole).Select(x => x.RoleTitle));
            if (!string.IsNullOrEmpty(rolesStr))
                item.SubItems.Add(rolesStr);

            if (grp != null)
                grp.Items.Add(item);

            lvUsers.Items.Add(item);
        }

        /// <summary>
        /// With a user bound: Save needs IsDirty, Cancel needs pending changes or IsDirty, and New
        /// is off while a new user is being edited. _offline blocks all three. Delete is always off
        /// because users cannot be deleted.
        /// </summary>
        private void ToggleButtons()
        {
            if (_user != null)
            {
                this.editorControl1.SaveButtonEnable = _user.IsDirty && !this._offline;
                this.editorControl1.NewButtonEnable = !this._offline;
                this.editorControl1.DeleteButtonEnable = false;
                this.editorControl1.CancelButtonEnable = (this._isPendingChanges || _user.IsDirty) && !this._offline;
                if (_user.IsNew)
                    this.editorControl1.NewButtonEnable = false;
            }
            else
            {
                this.editorControl1.NewButtonEnable = !this._offline;
                this.editorControl1.DeleteButtonEnable = false;
                this.editorControl1.CancelButtonEnable = false;
                this.editorControl1.SaveButtonEnable = false;
            }
        }

        private void ToggleFields()
        {
            this.pnlControls.Enabled = _user != null;
            this.usernameTextBox.Enabled = _user != null && _user.IsNew;
        }

        /// <summary>
        /// Fills two groups, either medication and treatment carts or active and inactive
        /// residents, depending on the radio button. The cart and resident lists are read from the
        /// cache fields and are fetched only when those fields are null.
        /// </summary>
        private void FillRestrictionList()
        {
            lvRestrictions.Items.Clear();
            lvRestrictions.Groups.Clear();

            ListViewGroup grpFirst = null, grpSecond = null;
            List<KeyVal> firstList, secondList;
            string firstDesc, secondDesc;

            if (optRestrictByCart.Checked)
            {
                // Cart and resident lists are loaded once for the facility and kept.
                // Switching the restriction type or the user reuses them.
                if (_medCarts == null)
                {
                    _medCarts = new List<KeyVal>();
                    foreach (var cart in Alc.GetCartList(CartGroup.Med))
                    {
                        _medCarts.Add(new KeyVal(cart.CartGuid, cart.CartName));
                    }

                    _treatCarts = new List<KeyVal>();
                    foreach (var cart in Alc.GetCartList(CartGroup.Treatment))
                    {
                        _treatCarts.Add(new KeyVal(cart.CartGuid, cart.CartName));
                    }
                }
                firstDesc = "Medication Carts";
                firstList = this._medCarts;
                secondDesc = "Treatment Carts";
                secondList = this._treatCarts;
            }
            else
            {
                if (_activePatients == null)
                {
                    _activePatients = new List<KeyVal>();
                    _inactivePatients = new List<KeyVal>();
                    if (Alc != null)
                    {
                        // Active and inactive residents are fetched together, and
                        // IsActive splits them into the two groups.
                        foreach (var pi in Alc.GetPatientList(PatientList.Filter.All))
                        {
                            var kv = new KeyVal(pi.PatientGUID, pi.PatientFullName);
                            if (pi.IsActive)
                            {
                                _activePatients.Add(kv);
                            }
                            else
                            {
                                _inactivePatients.Add(kv);
                            }
                        }
                    }
                }
                firstDesc = "Active Residents";
                firstList = _activePatients;
                secondDesc = "Inactive Residents";
                secondList = _inactivePatients;
            }


            // A group is made only for a non-empty list. An empty list leaves its group null, but
            // then AddItemToRestrictionView has nothing to loop over, so the null group is never
            // used.
            if (firstList.Count > 0)
                grpFirst = lvRestrictions.Groups.Add("lvFirstGroup", firstDesc);
            if (secondList.Count > 0)
                grpSecond = lvRestrictions.Groups.Add("lvSecondGroup", secondDesc);

            lvRestrictions.Items.Clear();
            AddItemToRestrictionView(grpFirst, firstList);
            AddItemToRestrictionView(grpSecond, secondList);
        }

        /// <summary>
        /// Each item keeps its KeyVal in Tag, which GetSelectedRestrictions and BindCmUser read
        /// back as the key.
        /// </summary>
        void AddItemToRestrictionView(ListViewGroup groupToShow, List<KeyVal> listToShow)
        {
            foreach (var kv in listToShow)
            {
                ListViewItem lvi = new ListViewItem()
                {
                    Text = kv.Title,
                    Tag = kv
                };
                groupToShow.Items.Add(lvi);
                this.lvRestrictions.Items.Add(lvi);
            }
        }

        /// <summary>
        /// With e null, the keys of the checked items are returned unchanged. Otherwise the clicked
        /// item's new state is merged in, for example: A and B are checked and B is being
        /// unchecked; CheckedItems still holds A and B, and NewValue Unchecked removes B, giving A.
        /// </summary>
        private String[] GetSelectedRestrictions(ItemCheckEventArgs e)
        {
            var restrictions = lvRestrictions.CheckedItems.Cast<ListViewItem>().Select(item => item.Tag).OfType<KeyVal>()
                .Select(value => value.Key.ToString()).ToList();

            if (e != null)
            {
                ListViewItem updatedRestrictionItem = lvRestrictions.Items[e.Index];

                var restrictionKey = updatedRestrictionItem.Tag as KeyVal;
                if (restrictionKey != null)
                {
                    string restrictionValue = restrictionKey.Key.ToString();
                    if (e.NewValue == CheckState.Checked && !restrictions.Contains(restrictionValue))
                    {
                        restrictions.Add(restrictionValue);
                    }
                    else if (restrictions.Contains(restrictionValue))
                    {
                        restrictions.Remove(restrictionValue);
                    }
                }
            }
            return restrictions.ToArray();
        }

        /// <summary>
        /// Maps each key string to its title across both groups of the chosen kind. The map is
        /// passed with the code or the list to the user's restriction setters. Dictionary.Add
        /// throws if two entries share a key.
        /// </summary>
        private Dictionary<string, string> GetRestrictionsData(bool forCarts)
        {
            var dict = new Dictionary<string, string>();
            if (forCarts)
            {
                foreach (var kv in _medCarts.Union(this._treatCarts))
                    dict.Add(kv.Key.ToString(), kv.Title);
            }
            else
            {
                foreach (var kv in _activePatients.Union(_inactivePatients))
                    dict.Add(kv.Key.ToString(), kv.Title);
            }
            return dict;
        }

        /// <summary>
        /// An external user is one with a non-empty ExternalId. Its external system, realm and
        /// username are shown in the info panel, and the identity, password, restriction, inactive
        /// and change-log controls are disabled. For other users the labels are left unchanged and
        /// the panel is hidden.
        /// </summary>
        private void UpdateUserInfoControlsState(User user)
        {
            bool isExternalUser = !String.IsNullOrEmpty(user?.ExternalId);
            if (isExternalUser)
            {
                lblExternalSystemName.Text = user.ExternalSystemName;
                lblExternalRealm.Text = user.ExternalRealm;
                lblExternalUsername.Text = user.ExternalUsername;
            }

            chkRestrictUser.Enabled = firstNameTextBox.Enabled = lastNameTextBox.Enabled = eMailAddressTextBox.Enabled = usernameTextBox.Enabled 
                = tbPassword.Enabled = tbReenterPassword.Enabled = chckbxRequirePasswordResetAtNextLogin.Enabled = ScanIDTextbox.Enabled 
                = chkUserInactive.Enabled = dtTermDate.Enabled = btnChangeLog.Enabled = !isExternalUser;

            pnlExternalUserInfo.Visible = isExternalUser;
        }

        /// <summary>
        /// Key and title of one resident or cart in the restriction list. ToString returns Title,
        /// so the title is what appears wherever the item is shown as text.
        /// </summary>
        internal class KeyVal
        {
            public readonly Guid Key;
            public readonly string Title;

            internal KeyVal(Guid key, string title)
            {
                Key = key;
                Title = title;
            }

            public override string ToString()
            {
                return Title;
            }
        }

        /// <summary>
        /// Signature of OnPendingChange; value carries the new HasPendingChanges.
        /// </summary>
        public delegate void PendingChangeHandler(object sender, bool value);
    }
}
