/*
 * Lets an operator list a facility's users, pick one, and edit its details, password or PIN, roles
 * and teams, and resident or cart restrictions. OnLoad reads the migration mode and fills the list
 * through UpdateUsers and FillUsersList. Selecting an item runs OnUserChanged, which reads the
 * user fresh and hands it to BindCMUser to fill the edit panel. OnSaveButtonClick validates, moves
 * the user between corporate and facility organizations or updates its role links, saves, then
 * clears User and reloads the list. The shared _loading flag keeps handlers from treating
 * programmatic control changes as edits. A user whose workspace entry has a non-empty
 * WorkspaceUserId counts as migrated and gets a PIN instead of a password.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using Telerik.WinControls.Data;
using DataCache = DortaRex.GalsaNex.Controls.Util.DataCache;

namespace DortaRex.GalsaNex.UserControls
{
	public class ManageUsers : BaseControl
	{
		/// <summary>
		/// Active residents by GUID and display name, filled together with _inactivePatients the
		/// first time FillRestrictionList shows residents, then reused for the control's lifetime.
		/// </summary>
		private IDictionary<Guid, string> _activePatients;
		private IDictionary<Guid, string> _inactivePatients;
		/// <summary>
		/// Medication carts by GUID and name, filled together with _treatCarts the first time the
		/// restriction list is shown by cart, then reused.
		/// </summary>
		private IDictionary<Guid, string> _medCarts;
		private IDictionary<Guid, string> _treatCarts;
		/// <summary>
		/// Role links of the shown user, loaded by LoadRolesAndTeams. UpdateUserRoles edits it, and
		/// OnSaveButtonClick saves it when dirty or re-keys it to a new user's ContactGUID after
		/// that user's first save.
		/// </summary>
		private UserRoleList _userRoleList;
		/// <summary>
		/// Set by SecurityCheck when the logged-in user may reset passwords but not edit users;
		/// Save then only changes the password or PIN.
		/// </summary>
		private bool _passwordResetOnly;
		/// <summary>
		/// True while code fills controls. Selection, check and text handlers return early on it,
		/// so programmatic changes neither count as edits nor trigger reloads.
		/// </summary>
		private bool _loading;
		/// <summary>
		/// Read in OnLoad from the organization's workspace-migration attribute. It decides whether
		/// the Migrated users group exists and whether corporate users are merged into the list.
		/// </summary>
		private bool migrationEnabled = false;

		#region Public Properties

		/// <summary>
		/// The user being edited, bound to cMUserBindingSource by BindCMUser. Null means nothing is
		/// shown, and ToggleFields then disables the edit panel.
		/// </summary>
		public User User { get; set; }

		/// <summary>
		/// Set by LoadRolesAndTeams only when a role named CorpAdmin is found.
		/// </summary>
		public Role CorpAdminRole { get; set; }
		/// <summary>
		/// Facility users from the last UpdateUsers call; inactive ones are included only when
		/// Display Inactive was checked at that time.
		/// </summary>
		public UserRoleDetailsList Users { get; set; }

		/// <summary>
		/// Corporate users with no role entry that also have a workspace entry for this facility;
		/// both list builders add them to the migrated rows.
		/// </summary>
		public List<UserRoleDetails> CorporateUsers { get; set; }

		/// <summary>
		/// Workspace entries for the facility, read in OnLoad. A user counts as migrated when its
		/// entry has a non-empty WorkspaceUserId.
		/// </summary>
		public List<WorkspaceUserItem> WorkspaceUsers { get; set; } = new List<WorkspaceUserItem>();

		public AssistedLivingCenter ALC { get; set; }

		/// <summary>
		/// Record bound to the first selected list item, or null when nothing is selected.
		/// </summary>
		protected UserRoleDetails SelectedUser
		{
			get { return lvUsers.SelectedItems.Count <= 0 ? null : lvUsers.SelectedItems[0].Value as UserRoleDetails; }
		}
		#endregion

		/// <summary>
		/// Chooses the layout by right. With EditUsers, the password table goes inside the edit
		/// panel. With only ResetPasswords, the edit panel is hidden, the table takes its place in
		/// radPanel1 and New is hidden. With neither right, CheckAllowed for EditUsers is called.
		/// </summary>
		private void SecurityCheck()
		{
			if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditUsers))
			{
				pnlControls.Controls.Add(pnlUserPassword);
			}
			else if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ResetPasswords))
			{
				pnlControls.Visible = false;
				radPanel1.Controls.Add(pnlUserPassword);
				pnlUserPassword.Location = pnlControls.Location;
				editorControl1.NewButtonVisible = false;
				_passwordResetOnly = true;
			}
			else
			{
				UserIdentity.LoggedInUser.CheckAllowed(SecurityRight.EditUsers);
			}
			// The panel joins its parent after the designer bound its boxes; Mono passes it no
			// binding context then (a new user's typed name never reached the user).
			pnlUserPassword.BindingContext = BindingContext;
		}

		/// <summary>
		/// Cleared by LoadRolesAndTeams when no CorpAdmin role exists.
		/// </summary>
		private bool _corpAdminRoleExists = true;

		#region Contructors

		/// <summary>
		/// Takes the facility whose users are managed. SecurityCheck runs right after the designer
		/// setup because it moves the password table to another parent.
		/// </summary>
		public ManageUsers(AssistedLivingCenter alc)
		{
			InitializeComponent();

			SecurityCheck();

			ALC = alc;
			CorporateUsers = new List<UserRoleDetails>();

			// The scan ID box is shown and bound to PhysicalID only when the facility requires a
			// physical ID; otherwise it stays hidden and unbound.
			ScanIDLabel.Visible = ScanIDTextbox.Visible = ALC.RequirePhysicalID;
			if (ALC.RequirePhysicalID)
			{
				ScanIDTextbox.DataBindings.Add("Text", cMUserBindingSource, "PhysicalID", true);
			}

			ToggleFields();
			ToggleButtons();

			featureGUI1.AddControl(chkRestrictUser, FeatureItemEnum.RestrictUserAccess);
			// The picker offers roles and teams of this facility's organization and shows only the
			// name column.
			ctlRolesTeams.Init(FuncRoleType.Role | FuncRoleType.Team, new SecurityRight[] { }, new[] { new OrganizationInfoForRoles(ALC) }, FuncRoleColumns.Name);
			// A change in the picked roles enables Save and Cancel unless it comes from loading.
			// The permissions link is enabled only while at least one role is assigned.
			ctlRolesTeams.UserRolesChanged += (s, e) =>
			{
				if (!_loading)
					editorControl1.SaveButtonEnable = editorControl1.CancelButtonEnable = true;

				lblViewPermissions.Enabled = AssignedRoles?.Any() == true;
			};
		}

		#endregion

		#region event handlers
		/// <summary>
		/// Migration mode is read first because UpdateUsers and FillUsersList use migrationEnabled
		/// to decide on corporate users and the Migrated group.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetMigrationMode();
			ToggleButtons();
			FillUsersList(updateUsers: true, updateWorkspaceUsers: true);
		}

		/// <summary>
		/// Clears the shared data cache when focus leaves the control, so cached data is fetched
		/// again on the next visit.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			DataCache.ClearAll();
			base.OnLeave(e);
		}

		#endregion

		#region helper methods

		/// <summary>
		/// Fills the edit panel from User, or only refreshes the buttons when User is null. The
		/// previous _loading value is restored in finally rather than cleared, so a caller that
		/// already set it keeps it.
		/// </summary>
		private void BindCMUser()
		{
			var initialLoadingState = _loading;

			try
			{
				Cursor = Cursors.WaitCursor;

				_loading = true;

				if (User != null)
				{
					// The bound boxes write to User as they change, because their bindings use
					// OnPropertyChanged.
					cMUserBindingSource.DataSource = User;
					// .NET's binding begins an edit on each user the binding source is given, Mono's only on the first:
					// Cancel (CancelEdit) undid nothing on a new user made after another user was shown.
					User.BeginEdit();
					errorProvider1.DataSource = cMUserBindingSource;

					if (User.IsNew)
					{
						txtUsername.Enabled = true;
					}
					else
					{
						// Cannot change because that would affect FK's, ID doesn't persist after login, etc.
						txtUsername.ReadOnly = true;
					}

					// NOTE: password can never be reloaded on EDIT from the database! Only used to set password on NEW!
					txtPassword.Text = "";
					txtReenterPassword.Text = "";

					// prepare for resetting PIN
					chkPinResetNextLogin.Checked = false;

					chkUserInactive.Checked = !User.IsActive;
					dtTermDate.Value = (User.TerminationDate == null) ? DateTime.Today : User.TerminationDate.Value;

					// RestrictionCode "P" means by resident and "C" means by cart; an empty code
					// leaves the user unrestricted. Checking items here fires ItemCheck, but
					// _loading makes that handler skip.
					if (!string.IsNullOrEmpty(User.RestrictionCode))
					{
						optRestrictByPatient.Checked = User.RestrictionCode == "P";
						optRestrictByCart.Checked = User.RestrictionCode == "C";
						chkRestrictUser.Checked = true;
						FillRestrictionList();
						foreach (ListViewItem item in lvRestrictions.Items)
						{
							KeyValuePair<Guid, string> itemExt = (KeyValuePair<Guid, string>)item.Tag;
							// A row is checked when its GUID, as a string, appears in
							// User.RestrictionList.
							item.Checked = (Array.IndexOf<string>(User.RestrictionList, itemExt.Key.ToString()) >= 0);
						}
					}
					else
					{
						chkRestrictUser.Checked = false;
					}


					UpdateUserInfoControlsState(User);
					LoadRolesAndTeams(User);
					MakeFieldsReadOnlyForMigratedUser(User);
					// The assign-to-facility box shows only for a user with a workspace entry in a
					// facility that has a corporate organization, and it always starts checked.
					ToggleUserAssignedToFacilityCheckbox(WorkspaceUsers.Exists(x => x.UserContactGUID == User.ContactGUID) && ALC.CorporateOrganizationId != null, cbCheckStatus: true);
				}
				else
					ToggleButtons();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				_loading = initialLoadingState;
				Cursor = Cursors.Default;
			}

			// Runs after finally, so the panel's enabled state follows User even when binding
			// threw.
			ToggleFields();
		}

		private void ToggleUserAssignedToFacilityCheckbox(bool visible, bool cbCheckStatus)
		{
			cbAssignUserToFacility.Visible = visible;
			cbAssignUserToFacility.Checked = cbCheckStatus;
		}

		/// <summary>
		/// Restricts the role picker to the user's active links, passed as a comma-joined list of
		/// role ids; for example, two active links with ids 4 and 9 give "4,9".
		/// </summary>
		private void LoadRolesAndTeams(User user)
		{
			_userRoleList = UserRoleList.GetRolesLinkedToUser(user.ContactGUID);
			var activeUserRoles = _userRoleList.Where(x => x.IsLinkActive).ToList();
			ctlRolesTeams.RestrictedRoleList = string.Join(",", activeUserRoles.Select(r => r.RoleId.ToString()));

			var corpAdmin = RoleList.GetByRoleName("CorpAdmin");
			if (corpAdmin != null)
				CorpAdminRole = Role.Get(corpAdmin.Id);
			else
				_corpAdminRoleExists = false;
		}

		/// <summary>
		/// Locks title, names, e-mail, the inactive box and the username for a user whose workspace
		/// entry has a non-empty WorkspaceUserId.
		/// </summary>
		private void MakeFieldsReadOnlyForMigratedUser(User user)
		{
			var workspaceUser = WorkspaceUsers?.FirstOrDefault(x => x.UserContactGUID == user.ContactGUID);
			// Title and e-mail are unlocked here for each user: UpdateUserInfoControlsState puts back only the other boxes.
			titleTextBox.Enabled = true;
			eMailAddressTextBox.ReadOnly = false;
			if (workspaceUser != null && workspaceUser.WorkspaceUserId != Guid.Empty)
			{
				titleTextBox.Enabled = false;
				firstNameTextBox.Enabled = false;
				lastNameTextBox.Enabled = false;
				eMailAddressTextBox.ReadOnly = true;
				chkUserInactive.Enabled = false;
				txtUsername.ReadOnly = true;
			}
		}

		/// <summary>
		/// Role infos behind the picker's selected entries; entries whose Tag is not a RoleInfo are
		/// dropped, and an empty array is returned when the picker has no selection.
		/// </summary>
		private IEnumerable<RoleInfo> AssignedRoles => ctlRolesTeams.SelectedRoles?.Select(frs => frs.Tag as RoleInfo)
				.Where(ri => ri != null)
				.ToArray()
			?? new RoleInfo[0];

		#endregion

		#region populate controls
		/// <summary>
		/// Reloads Users, then reads the selected item's user fresh and binds it. FillUsersList
		/// reselects the row matching User, so a shown user stays selected across the reload; with
		/// no selection, User is left as it was.
		/// </summary>
		private void BindCMUserList()
		{
			FillUsersList(updateUsers: true);
			var selected = SelectedUser;
			if (selected != null) User = User.Get(selected.UserId);
			BindCMUser();
		}

		private void SetMigrationMode()
		{
			migrationEnabled = OrganizationAttributeList.IsInWorkspaceMigrationMode(ALC.OrganizationGUID);
		}

		/// <summary>
		/// Inactive users are fetched only when Display Inactive is checked. Workspace entries are
		/// re-read only when asked, as in OnLoad; otherwise the earlier list is kept.
		/// </summary>
		private void UpdateUsers(bool updateWorkspaceUsers)
		{
			Users = UserRoleDetailsList.GetForAlc(ALC.OrganizationId, !chkDisplayInactive.Checked);
			if (updateWorkspaceUsers)
			{
				WorkspaceUsers = GetAllWorkspaceUsersByAlcCommand.ExecuteRequest(ALC.OrganizationId).ToList();
			}
			if (ALC.CorporateOrganizationId != null && migrationEnabled)
			{
				FilterCorporationUsersThatAreNotInUsersListButAreMigrated();
			}
		}

		/// <summary>
		/// Keeps corporate users that hold no role entry and do have a workspace entry. With
		/// Display Inactive unchecked, only active corporate users are read.
		/// </summary>
		private void FilterCorporationUsersThatAreNotInUsersListButAreMigrated()
		{
			var corporationUserList = UserRoleDetailsList.GetForAlc(ALC.CorporateOrganizationId.Value, !chkDisplayInactive.Checked);

			CorporateUsers = corporationUserList
					.Where(x => !x.RolesDetails.Exists(y => y.IsRole)).ToList();

			CorporateUsers.RemoveAll(item => !WorkspaceUsers.Exists(x => x.UserContactGUID == item.UserId));
		}

		/// <summary>
		/// Rebuilds the list from Users. The Active group always exists; the Migrated group exists
		/// only in migration mode, and the Inactive group only when Display Inactive is checked.
		/// Users with a workspace id are collected and shown only if active, while the rest go
		/// straight to Active or Inactive.
		/// </summary>
		private void FillUsersList(bool updateUsers, bool updateWorkspaceUsers = false)
		{
			if (updateUsers)
				UpdateUsers(updateWorkspaceUsers);

			try
			{
				lvUsers.BeginUpdate();
				lvUsers.Items.Clear();
				if (lvUsers.Groups.Count > 0)
					lvUsers.Groups.Clear();

				// Set so that selecting the current user's row during the fill does not run
				// OnUserChanged.
				_loading = true;

				ListViewDataItemGroup groupActive = null;
				ListViewDataItemGroup groupInactive = null;
				ListViewDataItemGroup groupMigrated = null;

				groupActive = new ListViewDataItemGroup("Active users");
				lvUsers.Groups.Add(groupActive);

				if (migrationEnabled)
				{
					groupMigrated = new ListViewDataItemGroup("Migrated users");
					lvUsers.Groups.Add(groupMigrated);
				}

				if (chkDisplayInactive.Checked)
				{
					groupInactive = new ListViewDataItemGroup("Inactive users");
					lvUsers.Groups.Add(groupInactive);
				}

				var filteredUsers = new List<UserRoleDetails>();
				foreach (UserRoleDetails user in Users)
				{
					var workspaceUser = WorkspaceUsers.FirstOrDefault(x => x.UserContactGUID == user.UserId);
					if (workspaceUser != null && workspaceUser.WorkspaceUserId != Guid.Empty)
					{
						if (user.IsActive)
							filteredUsers.Add(user);
					}
					else
					{
						AppendUserToListView(user, user.IsActive ? groupActive : groupInactive);
					}
				}

				foreach (var corpUser in CorporateUsers)
					filteredUsers.Add(corpUser);

				// False sorts before true, so role-less users come first, then by last and first
				// name; for example, a role-less user lands above a user with a role and is drawn
				// red.
				filteredUsers = filteredUsers
					.OrderBy(x => x.RolesDetails.Any(y => y.IsRole))
					.ThenBy(x => x.LastNameAndFirst)
					.ToList();

				foreach (var user in filteredUsers)
				{
					var isUserWithoutRoles = !user.RolesDetails.Any(y => y.IsRole);
					AppendUserToListView(user, groupMigrated, isUserWithoutRoles);
				}
			}
			finally
			{
				lvUsers.EndUpdate();
				_loading = false;
			}
		}

		/// <summary>
		/// Re-filters the loaded users on each keystroke without reading them again.
		/// </summary>
		private void OnSearchUserBoxTextChanged(object sender, EventArgs e)
		{
			SearchTextBox changingTextbox = sender as SearchTextBox;
			FillUsersBySearchItem(changingTextbox.Text);
		}

		/// <summary>
		/// Same grouping and ordering as FillUsersList, but over the already loaded Users. It keeps
		/// those whose first or last name contains the text, ignoring case. For example, "an"
		/// matches Anna and Morgan, and empty text matches everyone. Corporate users are added
		/// whatever the text.
		/// </summary>
		private void FillUsersBySearchItem(string searchItem)
		{
			searchItem = searchItem?.ToLower();

			try
			{
				lvUsers.BeginUpdate();
				lvUsers.Items.Clear();
				if (lvUsers.Groups.Count > 0)
					lvUsers.Groups.Clear();

				_loading = true;

				ListViewDataItemGroup groupActive = null;
				ListViewDataItemGroup groupInactive = null;
				ListViewDataItemGroup groupMigrated = null;

				groupActive = new ListViewDataItemGroup("Active users");
				lvUsers.Groups.Add(groupActive);

				if (migrationEnabled)
				{
					groupMigrated = new ListViewDataItemGroup("Migrated users");
					lvUsers.Groups.Add(groupMigrated);
				}

				if (chkDisplayInactive.Checked)
				{
					groupInactive = new ListViewDataItemGroup("Inactive users");
					lvUsers.Groups.Add(groupInactive);
				}

				var filteredUsers = new List<UserRoleDetails>();
				foreach (UserRoleDetails user in Users)
				{
					string firstName = user.FirstName.ToLower();
					string lastName = user.LastName.ToLower();

					if((firstName.IndexOf(searchItem) != - 1) || (lastName.IndexOf(searchItem) != -1))
					{
						var workspaceUser = WorkspaceUsers.FirstOrDefault(x => x.UserContactGUID == user.UserId);
						if (workspaceUser != null && workspaceUser.WorkspaceUserId != Guid.Empty)
						{
							if (user.IsActive)
								filteredUsers.Add(user);
						}
						else
						{
							AppendUserToListView(user, user.IsActive ? groupActive : groupInactive);
						}
					}
				}
				foreach (var corpUser in CorporateUsers)
					filteredUsers.Add(corpUser);

				filteredUsers = filteredUsers
					.OrderBy(x => x.RolesDetails.Any(y => y.IsRole))
					.ThenBy(x => x.LastNameAndFirst)
					.ToList();

				foreach (var user in filteredUsers)
				{
					var isUserWithoutRoles = !user.RolesDetails.Any(y => y.IsRole);
					AppendUserToListView(user, groupMigrated, isUserWithoutRoles);
				}
			}
			finally
			{
				lvUsers.EndUpdate();
				_loading = false;
			}
		}

		/// <summary>
		/// Adds a row with the name column, then the role titles of entries flagged as roles,
		/// joined with commas. The row is selected when it belongs to the shown user, which is how
		/// a reload keeps the selection.
		/// </summary>
		private void AppendUserToListView(UserRoleDetails userInfo, ListViewDataItemGroup group, bool colorItToRed = false)
		{
			ListViewDataItem item = new ListViewDataItem(userInfo) { Group = group };
			if (colorItToRed)
				item.ForeColor = Color.Red;

			item.SubItems.Add(userInfo.LastNameAndFirst);

			string roleText = string.Join(", ", userInfo.RolesDetails.Where(x => x.IsRole).Select(x => x.RoleTitle));
			if (roleText != null)
				item.SubItems.Add(roleText);

			lvUsers.Items.Add(item);

			if (userInfo.UserId == User?.ContactGUID)
				lvUsers.SelectedItem = item;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Ignored while the list is being filled. Otherwise it reads the selected user fresh from
		/// the data source, binds it and shows any error in the exception dialog.
		/// </summary>
		private void OnUserChanged(object sender, EventArgs e)
		{
			if (_loading) return;

			try
			{
				Cursor = Cursors.WaitCursor;

				var selected = SelectedUser;
				if (selected != null) User = User.Get(selected.UserId);
				BindCMUser();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Only a change coming from a CheckBox sender, made outside loading, enables Save and
		/// Cancel. BindCMUser's own setting of the box therefore does not count as an edit.
		/// </summary>
		private void CbAssignUserToFacility_CheckedChanged(object sender, EventArgs e)
		{
			if (_loading) return;
			var controlType = sender.GetType();

			if (controlType != typeof(CheckBox))
				return;

			editorControl1.SaveButtonEnable = editorControl1.CancelButtonEnable = true;
		}

		private void OnChkPinReset_Change(object sender, EventArgs e)
		{
			// allow Cancel/Save button to both be visible (in case user makes changes)...
			editorControl1.SaveButtonEnable = editorControl1.CancelButtonEnable = chkPinResetNextLogin.Checked;
		}

		/// <summary>
		/// Creates a user for this facility and binds it; ToggleButtons then keeps New disabled
		/// until that user is saved or dropped.
		/// </summary>
		private void OnNewButtonClick(object sender, EventArgs e)
		{
			User = User.Create(ALC);
			BindCMUser();
		}

		/// <summary>
		/// Users are never deleted here; the button only shows a refusal.
		/// </summary>
		private void OnDeleteButtonClick(object sender, EventArgs e)
		{
			MessageBoxOK.ShowMessageBox("Cannot Delete", "Users cannot be deleted.", ParentForm, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Order of steps: check the username and initials, set the password or PIN hash, require a
		/// role, require a restriction when restricted, move the user between organizations or
		/// update its role links, commit the edit, then save the user and role list, apply the
		/// reset flags, clear and reload. An InformationalException ends the save silently; other
		/// exceptions show the dialog.
		/// </summary>
		private void OnSaveButtonClick(object sender, EventArgs e)
		{
			bool wasNew = false;
			bool shouldClearUserObjectFromMemory = false;
			try
			{
				Cursor = Cursors.WaitCursor;
				// The reset-only path changes a password, or a PIN for a migrated user, and never
				// touches roles or other fields.
				if (_passwordResetOnly)
				{
					if (!IsMigratedUser(User))
						ChangePasswordCommand.ChangePassword(User, null, txtPassword.Text, txtReenterPassword.Text);
					else
						ChangePinCommand.ChangePin(User, txtPassword.Text, txtReenterPassword.Text);

					// Erase pass/pins for safety...
					txtPassword.Text = txtReenterPassword.Text = "";
				}
				else if (User != null
					&& UserHasUniqueUsername(User, ParentForm)
					&& UserHasUniqueInitials(User, ParentForm, ALC))
				{
					// A password or PIN is set only for a new user or when something was typed; an
					// existing user with empty boxes keeps its current one.
					if (User.IsNew || !string.IsNullOrEmpty(txtPassword.Text))
					{
						if (!IsMigratedUser(User))
						{
							User.Password = txtPassword.Text;
							User.ConfirmPassword = txtReenterPassword.Text;
						}
						else
						{
							if (txtPassword.Text != txtReenterPassword.Text)
							{
								MessageBoxOK.ShowMessageBox("Cannot Save", "Pins do not match.", ParentForm, MessageBoxIcon.Stop);
								return;
							}

							// check if pin pass the validation
							string reason;
							if (!User.ValidatePin(txtPassword.Text, out reason))
							{
								MessageBoxOK.ShowMessageBox("Cannot Save", reason, this.ParentForm, MessageBoxIcon.Stop);
								return;
							}
							// Only a salted hash of the PIN, computed from the username and the
							// PIN, is kept on the user.
							User.PinHash = User.GetPinHashStringWithSalt(User.Username, txtPassword.Text);
						}
					}

					// The first assigned entry flagged as a role is used for moves and for the
					// backward-compatible role name.
					var selectedRoleInfo = AssignedRoles.FirstOrDefault(x => x.IsRole);
					if (selectedRoleInfo == null)
					{
						MessageBoxOK.ShowMessageBox("Cannot Save", "User should have at least one role selected.", ParentForm, MessageBoxIcon.Stop);
						return;
					}

					if ( chkRestrictUser.Checked && lvRestrictions.CheckedItems.Count == 0)
					{
						MessageBoxOK.ShowMessageBox("Cannot Save", "Restricted user should have at least one restriction selected.", ParentForm, MessageBoxIcon.Stop);
						return;
					}

					// The box is visible only when the facility has a corporate organization, and
					// BindCMUser always checks it. So this branch runs only after the operator
					// unchecks it, and CorporateOrganizationId then has a value for the int cast.
					if (!cbAssignUserToFacility.Checked)
					{
						MoveToCorporateCommand.ExecuteRequest(ALC.OrganizationGUID, User.Username, selectedRoleInfo.Id);
						User.SetOrganizationIdForUser((int)ALC.CorporateOrganizationId);
						shouldClearUserObjectFromMemory = true;
					}
					else
					{
						// A user now in the corporate organization is moved back by command and
						// given the facility organization type. Otherwise its role links are
						// rebuilt from the picker.
						if (User.OrganizationId == ALC.CorporateOrganizationId)
						{
							MoveUserToOrganizationCommand.ExecuteRequest(ALC.OrganizationId, User.Username, selectedRoleInfo.Role);
							User.SetOrganizationIdForUser(ALC.OrganizationId);
							User.SetOrganizationTypeForUser("AssistedLivingCenter");
							shouldClearUserObjectFromMemory = true;
						}
						else
						{
							User.SetOrganizationIdForUser(ALC.OrganizationId);
							UpdateUserRoles();
						}
						User.SetRoleNameForBackwardCompatibility(selectedRoleInfo.Role);
					}
					// Commits the edit that BindCMUser opened with BeginEdit.
					User.ApplyEdit();
					// Saves only when the user or its role list has changes. A move done by
					// command alone can leave both clean; the else branch handles that by
					// refreshing the cache and the list. A PIN reset ticked alone changes neither and is saved too.
					if (User.IsValid
						&& (User.IsDirty
							|| _userRoleList.IsDirty
							|| chkPinResetNextLogin.Checked))
					{
						// save the user?
						if (User.IsSavable)
						{
							// is this a new user?
							wasNew = User.IsNew;

							// Save returns a new object, so User is reassigned to it.
							User = User.Save();

							if (wasNew)
							{
								// The role links were built for the unsaved user, so they are
								// copied onto the saved user's ContactGUID before the role list is
								// saved below.
								_userRoleList = _userRoleList.CloneForUserId(User.ContactGUID);
							}
							else
							{
								// An existing user's cache entry is refreshed with the saved
								// object.
								User.UpdateUserInCache(User);
							}
						}

						// save the UserRoleList?
						if (_userRoleList.IsDirty)
						{
							_userRoleList = _userRoleList.Save();
						}

						// set a flag requiring the user to change his password at next login?
						if (chckbxRequirePasswordResetAtNextLogin.Checked)
						{
							LogPasswordResetCommand.Log(User);
						}

						if (chkPinResetNextLogin.Checked)
						{
							PinResetAtNextLoginCommand.ResetPinAtNextLogin(User.ContactGUID);
						}
						// Clearing User and rebinding empties the panel; BindCMUserList then
						// reloads the list with the saved values.
						User = null;
						BindCMUser();
						BindCMUserList();
					}
					else
					{
						// After a move done only by command there may be nothing dirty to save, so
						// the cache is updated and the list reloaded here instead.
						if (shouldClearUserObjectFromMemory)
						{
							User.UpdateUserInCache(User);
							User = null;
							BindCMUser();
							BindCMUserList();
						}
						else if (!wasNew)
							MessageBoxOK.ShowObjectCannotBeSaved(User, "User", ParentForm);
					}
				}
			}
			catch (InformationalException) { }
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Syncs the links with every role the picker offers: selected roles are added, unselected
		/// ones removed, and the changes are then committed.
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
		/// CancelEdit undoes changes since BindCMUser. When a list item is selected, that user is
		/// then read fresh, so an unsaved new user gives way to the selected one.
		/// </summary>
		private void OnUndoButtonClick(object sender, EventArgs e)
		{
			if (User != null)
			{
				User.CancelEdit();
				var selected = SelectedUser;
				if (selected != null) User = User.Get(selected.UserId);
				BindCMUser();
			}
		}
		#endregion

		#region other event handlers
		/// <summary>
		/// With a user shown, Save and Cancel follow IsDirty and stay off while the _offline flag
		/// is set, and New stays off while a new user is unsaved. Delete is always off.
		/// </summary>
		private void ToggleButtons()
		{
			if (User != null)
			{
				editorControl1.SaveButtonEnable = User.IsDirty && !_offline;
				editorControl1.NewButtonEnable = CanAddUsers();
				editorControl1.DeleteButtonEnable = false;
				editorControl1.CancelButtonEnable = User.IsDirty && !_offline;

				if (User.IsNew)
				{
					// Disallow Adding a new User if it is the Editing one. 
					// Because the newly created and Edited User is not saved yet, but used to Create another user (and modify the first one) 
					editorControl1.NewButtonEnable = false;
				}
			}
			else
			{
				editorControl1.NewButtonEnable = CanAddUsers();
				editorControl1.DeleteButtonEnable = false;
				editorControl1.CancelButtonEnable = false;
				editorControl1.SaveButtonEnable = false;
			}
		}

		private bool CanAddUsers()
		{
			return !_offline;
		}

		/// <summary>
		/// The username box stays enabled in both cases so its text remains readable, but it is
		/// editable only for a new user.
		/// </summary>
		private void ToggleFields()
		{
			pnlControls.Enabled = User != null;

			if (User != null && User.IsNew)
			{
				txtUsername.Enabled = true;
				txtUsername.ReadOnly = false;
			}
			else
			{
				txtUsername.Enabled = true;
				txtUsername.ReadOnly = true;
			}
		}

		/// <summary>
		/// Each change in the bound user refreshes the buttons, so typing in a bound box enables
		/// Save.
		/// </summary>
		private void CMUserBindingSourceCurrentItemChanged(object sender, EventArgs e)
		{
			if(User != null)
				ToggleButtons();
		}

		/// <summary>
		/// Reloads the list with or without inactive users and rebinds the selected one.
		/// </summary>
		private void ChkDisplayInactiveCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				BindCMUserList();
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Checking Inactive sets the termination date to today unless the user already has one;
		/// unchecking clears it. The date picker and its label are shown only while the box is
		/// checked.
		/// </summary>
		private void ChkUserInactiveCheckedChanged(object sender, EventArgs e)
		{
			lblAsOf.Visible = dtTermDate.Visible = chkUserInactive.Checked;

			if (User != null)
			{
				// editing existing user?
				if (chkUserInactive.Checked)
				{
					// does this user have a termination date yet?
					if (User.TerminationDate == null)
					{
						User.TerminationDate = dtTermDate.Value = DateTime.Today;
					}
				}

				if (!chkUserInactive.Checked)
				{
					// does this user have a termination date set?
					if (User.TerminationDate != null)
					{
						User.TerminationDate = null;
					}
				}
			}
		}

		/// <summary>
		/// The picked date reaches the user only while Inactive is checked.
		/// </summary>
		private void DtTermDateValueChanged(object sender, EventArgs e)
		{
			if (chkUserInactive.Checked)
			{
				// editing existing user?
				if (User != null)
				{
					User.TerminationDate = dtTermDate.Value;
				}
			}
		}

		/// <summary>
		/// Only a new user is checked, since an existing username is read-only and cannot change.
		/// </summary>
		private static bool UserHasUniqueUsername(User user, Form parentForm)
		{
			if (user.IsNew && LookupUsernameExistsCommand.UsernameExists(user.Username))
			{
				MessageBoxOK.ShowMessageBox("Invalid Username", "Username already in use.  Please enter another username.", parentForm, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Only active users are checked. Initials must be 1 to 3 characters, digits need the
		/// operator's consent, and no other active facility user may have the same initials. For
		/// example, "JD" already held by another active user blocks the save. Users are told apart
		/// by ContactId, and initials are compared as exact strings.
		/// </summary>
		private static bool UserHasUniqueInitials(User user, Form parentForm, AssistedLivingCenter alc)
		{
			if (user.IsActive)
			{
				if (string.IsNullOrEmpty(user.UserInitials))
				{
					MessageBoxOK.ShowMessageBox("Invalid Initials", "You must enter initials for this user.", parentForm, MessageBoxIcon.Warning);
					return false;
				}
				else if (user.UserInitials.Length > 3)
				{
					MessageBoxOK.ShowMessageBox("Invalid Initials", "Count of chars in the user's initials can not be more than 3.", parentForm, MessageBoxIcon.Warning);
					return false;
				}
				else if(user.UserInitials.IndexOfAny(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' }) >= 0)
				{
					if (MessageBoxYesNo.ShowMessageBox("Invalid Initials", "It is recommended that initials not contain any numbers.\r\nContinue Anyway?", parentForm, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return false;
					}
				}

				// does any other user already have the same initials?
				foreach (var u in alc.GetUserList(activeOnly: true))
				{
					if (u.ContactId != user.ContactId
						&& u.UserInitials == user.UserInitials)
					{
						MessageBoxOK.ShowMessageBox("Invalid User Initials",
								 $"User '{u.FirstAndLastName}' already has the initials '{u.UserInitials}'.  To avoid confusion you must assign different initials to display on the MAR.",
								 parentForm, MessageBoxIcon.Stop);
						return false;
					}
				}
			}

			return true;
		}

		private void FirstLastNameTextBoxValidating(object sender, CancelEventArgs e)
		{
			// only auto-populate initials if there is none currently being provided by the user
			if (txtInitials.Text == "" && firstNameTextBox.Text != "" && lastNameTextBox.Text != "")
			{
				// synchronizing the User class' FirstName/LastName ahead of time because it won't get set
				// again until the Contact's BindingList gets populated during the Save() operation... and
				// the user may not decide to click in his own the initials textbox before clicking "Save"
				User.FirstName = firstNameTextBox.Text;
				User.LastName = lastNameTextBox.Text;
				// For example, first name "anna" and last name "smith" give "AS".
				User.UserInitials = txtInitials.Text = firstNameTextBox.Text.Substring(0, 1).ToUpper() + lastNameTextBox.Text.Substring(0, 1).ToUpper();
			}
		}

		/// <summary>
		/// The restriction panel's visibility follows the box even while loading. Outside loading,
		/// checking defaults to by resident with code "P", and unchecking stores a null code.
		/// </summary>
		private void chkRestrictUser_CheckedChanged(object sender, EventArgs e)
		{
			pnlRestriction.Visible = chkRestrictUser.Checked;

			if (!_loading)
			{
				if (User != null)
				{
					optRestrictByPatient.Checked = chkRestrictUser.Checked;
					FillRestrictionList();
					User.SetRestrictionCodeWithReadableInfo(chkRestrictUser.Checked ? "P" : null, GetRestrictionsData(optRestrictByCart.Checked));
				}
			}
		}

		/// <summary>
		/// Both radio buttons use this handler, so switching fires it twice, once per button. Each
		/// call reloads the list and stores "C" for by cart, "P" otherwise, or null when the user
		/// is unrestricted.
		/// </summary>
		private void optRestrictType_CheckedChanged(object sender, EventArgs e)
		{
			if (!_loading)
			{
				if (User != null)
				{
					FillRestrictionList();
					string restrictionCode = chkRestrictUser.Checked ? (optRestrictByCart.Checked ? "C" : "P") : null;
					User.SetRestrictionCodeWithReadableInfo(restrictionCode, GetRestrictionsData(optRestrictByCart.Checked));
				}
			}
		}

		/// <summary>
		/// Builds the checklist from the cached carts when by cart, otherwise from the cached
		/// residents. A group is created only when its dictionary has entries, so an empty side
		/// adds neither group nor rows.
		/// </summary>
		private void FillRestrictionList()
		{
			lvRestrictions.Items.Clear();
			lvRestrictions.Groups.Clear();

			ListViewGroup groupFirst = null;
			ListViewGroup groupSecond = null;
			IDictionary<Guid, string> firstItems = null;
			IDictionary<Guid, string> secondItems = null;
			string firstLabel;
			string secondLabel;

			if (optRestrictByCart.Checked)
			{
				// prepare Med/Treat carts lists
				if (_medCarts == null)
				{
					_medCarts = new Dictionary<Guid, string>();
					foreach (var info in ALC.GetCartList(CartGroup.Med))
					{
						_medCarts.Add(info.CartGuid, info.CartName);
					}
					_treatCarts = new Dictionary<Guid, string>();
					foreach (var info in ALC.GetCartList(CartGroup.Treatment))
					{
						_treatCarts.Add(info.CartGuid, info.CartName);
					}
				}
				firstLabel = "Medication Carts";
				firstItems = _medCarts;
				secondLabel = "Treatment Carts";
				secondItems = _treatCarts;
			}
			else
			{
				// prepare Active/Inactive patients lists
				if (_activePatients == null)
				{
					_activePatients = new Dictionary<Guid, string>();
					_inactivePatients = new Dictionary<Guid, string>();
					foreach (var info in ALC.GetPatientList(PatientList.Filter.All))
					{
						if (info.IsActive)
							_activePatients.Add(info.PatientGUID, info.PatientFullName);
						else
							_inactivePatients.Add(info.PatientGUID, info.PatientFullName);
					}
				}

				firstLabel = "Active Residents";
				firstItems = _activePatients;
				secondLabel = "Inactive Residents";
				secondItems = _inactivePatients;
			}

			if (firstItems.Count > 0)
				groupFirst = lvRestrictions.Groups.Add("lvFirstGroup", firstLabel);

			if (secondItems.Count > 0)
				groupSecond = lvRestrictions.Groups.Add("lvSecondGroup", secondLabel);

			//Fill Restriction list
			lvRestrictions.Items.Clear();

			AddItemToRestrictionView(groupFirst, firstItems);
			AddItemToRestrictionView(groupSecond, secondItems);
		}

		/// <summary>
		/// Each row's Tag holds its GUID and name pair so checks can be mapped back to GUIDs; the
		/// row is added both to its group and to the list.
		/// </summary>
		private void AddItemToRestrictionView(ListViewGroup groupToShow, IDictionary<Guid, string> listToShow)
		{
			foreach (var item in listToShow)
			{
				ListViewItem lvi = new ListViewItem { Text = item.Value, Tag = item };
				groupToShow.Items.Add(lvi);
				lvRestrictions.Items.Add(lvi);
			}
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so CheckedItems still shows the old
		/// state and the pending change in e is applied on top. For example, with A checked and B
		/// being checked the result is A and B; with A being unchecked, A is dropped.
		/// </summary>
		private string[] GetSelectedRestrictions(ItemCheckEventArgs e)
		{
			var values = new List<string>();
			foreach (var item in lvRestrictions.CheckedItems)
			{
				var itemExt = (KeyValuePair<Guid, string>)((ListViewItem)item).Tag;
				values.Add(itemExt.Key.ToString());
			}

			if (e != null)
			{
				var itemExt = (KeyValuePair<Guid, string>)lvRestrictions.Items[e.Index].Tag;
				var stringGuid = itemExt.Key.ToString();

				if (e.NewValue == CheckState.Checked && !values.Contains(stringGuid))
				{
					values.Add(stringGuid);
				}
				else if (values.Contains(stringGuid))
				{
					values.Remove(stringGuid);
				}
			}

			return values.ToArray();
		}

		/// <summary>
		/// Maps each GUID string to its name for all carts or all residents, so the user gets
		/// readable names along with the code or list.
		/// </summary>
		private Dictionary<string, string> GetRestrictionsData(bool forCarts)
		{
			var restrictionData = new Dictionary<string, string>();
			if (forCarts)
			{
				foreach (var item in _medCarts.Union(_treatCarts))
				{
					restrictionData.Add(item.Key.ToString(), item.Value);
				};
			}
			else
			{
				foreach (var item in _activePatients.Union(_inactivePatients))
				{
					restrictionData.Add(item.Key.ToString(), item.Value);
				};
			}
			return restrictionData;
		}

		/// <summary>
		/// Stores the new restriction list on the user, including the pending check, and refreshes
		/// the buttons; skipped while loading.
		/// </summary>
		private void lvRestrictions_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!_loading)
			{
				if (User != null)
				{
					string[] restrictionList = GetSelectedRestrictions(e);
					User.SetRestrictionListWithReadableInfo(restrictionList, GetRestrictionsData(optRestrictByCart.Checked));
					ToggleButtons();
				}
			}
		}

		/// <summary>
		/// The password boxes are not bound, so typing does not dirty User; this enables Save
		/// directly.
		/// </summary>
		private void tbPassword_TextChanged(object sender, EventArgs e)
		{
			if (!_loading)
			{
				// Enable the Save button, so the password can be set
				editorControl1.SaveButtonEnable = true;
			}
		}

		/// <summary>
		/// A user with a non-empty ExternalId is managed externally: its login and identity fields
		/// are disabled and the external system panel is shown. Migrated users get PIN captions and
		/// the PIN-reset box; others get password captions and the password-reset box.
		/// </summary>
		private void UpdateUserInfoControlsState(User user)
		{
			var isManagedExternally = user != null && !string.IsNullOrEmpty(user.ExternalId);

			if (isManagedExternally)
			{
				// Display the external system data
				lblExternalSystemName.Text = user.ExternalSystemName;
				lblExternalRealm.Text = user.ExternalRealm;
				lblExternalUsername.Text = user.ExternalUsername;
			}

			chkUserInactive.Enabled =
			btnChangeLog.Enabled =
			ScanIDTextbox.Enabled =
			chckbxRequirePasswordResetAtNextLogin.Enabled =
			txtReenterPassword.Enabled =
			txtPassword.Enabled =
			txtUsername.Enabled =
			eMailAddressTextBox.Enabled =
			lastNameTextBox.Enabled =
			firstNameTextBox.Enabled =
			chkRestrictUser.Enabled =
			dtTermDate.Enabled =
			!isManagedExternally;

			// An operator who may reset passwords but not edit users always forces a reset at next
			// login and cannot untick it.
			if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ResetPasswords) && !UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditUsers))
			{
				chckbxRequirePasswordResetAtNextLogin.Checked = true;
				chckbxRequirePasswordResetAtNextLogin.Enabled = false;
			}

			if (IsMigratedUser(user))
			{
				lblPassword.Text = "Pin:";
				lblReenterPassword.Text = "Confirm Pin:";
				chckbxRequirePasswordResetAtNextLogin.Visible = false;
				chkPinResetNextLogin.Visible = true;
				txtUsername.Enabled = true;
				txtUsername.ReadOnly = true;
			}
			else
			{
				lblPassword.Text = "Password:";
				lblReenterPassword.Text = "Re-enter password:";
				chckbxRequirePasswordResetAtNextLogin.Visible = true;
				chkPinResetNextLogin.Visible = false;
				txtUsername.Enabled = true;
				txtUsername.ReadOnly = true;
			}
			// The designer puts both reset boxes in one cell; Mono's table layout gives the hidden one a cell too,
			// so the one shown takes that cell and the hidden one the free cell beside it.
			pnlUserPassword.SetCellPosition(chkPinResetNextLogin, new TableLayoutPanelCellPosition(IsMigratedUser(user) ? 1 : 0, 3));
			pnlUserPassword.SetCellPosition(chckbxRequirePasswordResetAtNextLogin, new TableLayoutPanelCellPosition(IsMigratedUser(user) ? 0 : 1, 3));

			pnlExternalUserInfo.Visible = isManagedExternally;
		}

		/// <summary>
		/// True only when the user's workspace entry exists and has a non-empty WorkspaceUserId; a
		/// null WorkspaceUsers counts as not migrated.
		/// </summary>
		private bool IsMigratedUser(User user)
		{
			return (WorkspaceUsers?.FirstOrDefault(x => x.UserContactGUID == user.ContactGUID)?.WorkspaceUserId ?? Guid.Empty) != Guid.Empty;
		}

		/// <summary>
		/// Opens the change history for the shown user, keyed by its ContactGUID.
		/// </summary>
		private void BtnChangeLogClick(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				ChangeHistoryDialog.ShowHistory(ParentForm, User.FullName, "User", User.ContactGUID, false);
			}
			catch (Exception ex)
			{
				ExceptionDialog.DisplayException(ex, this.ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Shows the permissions granted by the currently picked roles, including picks not yet
		/// saved.
		/// </summary>
		private void OnShowPermissions(object sender, EventArgs e)
		{
			using (PermissionsDlg dlg = new PermissionsDlg(User.FullName, ctlRolesTeams.Text, AssignedRoles))
			{
				dlg.ShowDialog(this);
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Disposes the designer's component container, which holds the binding source, error
		/// provider, tooltip and feature helper.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and event wiring: list selection goes to OnUserChanged, the editor
		/// buttons to Save, Cancel, Delete and New, and the name boxes' Validating to the initials
		/// filler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label _lblInitials;
			System.Windows.Forms.Label lblInitialsOnMAR;
			System.Windows.Forms.Label titleLabel;
			System.Windows.Forms.Label firstNameLabel;
			System.Windows.Forms.Label lastNameLabel;
			System.Windows.Forms.Label eMailAddressLabel;
			Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn1 = new Telerik.WinControls.UI.ListViewDetailColumn("colName", "Name");
			Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn2 = new Telerik.WinControls.UI.ListViewDetailColumn("colRole", "Role");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageUsers));
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.cMUserBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.chkDisplayInactive = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.lvUsers = new Telerik.WinControls.UI.RadListView();
			this.editorControl1 = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
			this.ttMain = new System.Windows.Forms.ToolTip(this.components);
			this.lblViewPermissions = new System.Windows.Forms.LinkLabel();
			this.btnChangeLog = new Telerik.WinControls.UI.RadButton();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.cbAssignUserToFacility = new System.Windows.Forms.CheckBox();
			this.pnlExternalUserInfo = new System.Windows.Forms.Panel();
			this.lblExternalUsername = new System.Windows.Forms.Label();
			this.lblExternalSystemName = new System.Windows.Forms.Label();
			this.lblExternalRealm = new System.Windows.Forms.Label();
			this.lblUsernameCaption = new System.Windows.Forms.Label();
			this.lblInstanceCaption = new System.Windows.Forms.Label();
			this.lblUserManagedBy = new System.Windows.Forms.Label();
			this.chkRestrictUser = new System.Windows.Forms.CheckBox();
			this.pnlRestriction = new System.Windows.Forms.Panel();
			this.lblRestrictNote = new System.Windows.Forms.Label();
			this.lvRestrictions = new System.Windows.Forms.ListView();
			this.chRestrictionName = new System.Windows.Forms.ColumnHeader();
			this.optRestrictByCart = new System.Windows.Forms.RadioButton();
			this.optRestrictByPatient = new System.Windows.Forms.RadioButton();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.lblAsOf = new System.Windows.Forms.Label();
			this.txtInitials = new System.Windows.Forms.TextBox();
			this.chkUserInactive = new System.Windows.Forms.CheckBox();
			this.ScanIDTextbox = new System.Windows.Forms.TextBox();
			this.ScanIDLabel = new System.Windows.Forms.Label();
			this.lblRolesTeams = new System.Windows.Forms.Label();
			this.ctlRolesTeams = new DortaRex.GalsaNex.Controls.Simple.PerformedByControl();
			this.dtTermDate = new System.Windows.Forms.DateTimePicker();
			this.firstNameTextBox = new System.Windows.Forms.TextBox();
			this.lastNameTextBox = new System.Windows.Forms.TextBox();
			this.eMailAddressTextBox = new System.Windows.Forms.TextBox();
			this.chkPinResetNextLogin = new System.Windows.Forms.CheckBox();
			this.pnlUserPassword = new System.Windows.Forms.TableLayoutPanel();
			this.lblReenterPassword = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtReenterPassword = new System.Windows.Forms.TextBox();
			this.chckbxRequirePasswordResetAtNextLogin = new System.Windows.Forms.CheckBox();
			this.searchUserBox = new DortaRex.GalsaNex.Controls.Simple.SearchTextBox();
			_lblInitials = new System.Windows.Forms.Label();
			lblInitialsOnMAR = new System.Windows.Forms.Label();
			titleLabel = new System.Windows.Forms.Label();
			firstNameLabel = new System.Windows.Forms.Label();
			lastNameLabel = new System.Windows.Forms.Label();
			eMailAddressLabel = new System.Windows.Forms.Label();
			this.radPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lvUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).BeginInit();
			this.pnlControls.SuspendLayout();
			this.pnlExternalUserInfo.SuspendLayout();
			this.pnlRestriction.SuspendLayout();
			this.pnlUserPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.searchUserBox)).BeginInit();
			this.SuspendLayout();
			// 
			// radPanel1
			// 
			this.radPanel1.Controls.Add(this.pnlControls);
			this.radPanel1.Controls.Add(this.searchUserBox);
			this.radPanel1.Controls.Add(this.lvUsers);
			this.radPanel1.Controls.Add(this.chkDisplayInactive);
			this.radPanel1.Controls.Add(this.editorControl1);
			this.radPanel1.Size = new System.Drawing.Size(893, 619);
			// 
			// _lblInitials
			// 
			_lblInitials.AutoSize = true;
			_lblInitials.Location = new System.Drawing.Point(65, 110);
			_lblInitials.Name = "_lblInitials";
			_lblInitials.Size = new System.Drawing.Size(39, 13);
			_lblInitials.TabIndex = 0;
			_lblInitials.Text = "Initials:";
			// 
			// lblInitialsOnMAR
			// 
			lblInitialsOnMAR.AutoSize = true;
			lblInitialsOnMAR.Location = new System.Drawing.Point(159, 110);
			lblInitialsOnMAR.Name = "lblInitialsOnMAR";
			lblInitialsOnMAR.Size = new System.Drawing.Size(74, 13);
			lblInitialsOnMAR.TabIndex = 0;
			lblInitialsOnMAR.Text = "Used on MAR";
			// 
			// titleLabel
			// 
			titleLabel.AutoSize = true;
			titleLabel.Location = new System.Drawing.Point(74, 6);
			titleLabel.Name = "titleLabel";
			titleLabel.Size = new System.Drawing.Size(30, 13);
			titleLabel.TabIndex = 0;
			titleLabel.Text = "Title:";
			// 
			// firstNameLabel
			// 
			firstNameLabel.AutoSize = true;
			firstNameLabel.Location = new System.Drawing.Point(44, 58);
			firstNameLabel.Name = "firstNameLabel";
			firstNameLabel.Size = new System.Drawing.Size(60, 13);
			firstNameLabel.TabIndex = 0;
			firstNameLabel.Text = "First Name:";
			// 
			// lastNameLabel
			// 
			lastNameLabel.AutoSize = true;
			lastNameLabel.Location = new System.Drawing.Point(43, 84);
			lastNameLabel.Name = "lastNameLabel";
			lastNameLabel.Size = new System.Drawing.Size(61, 13);
			lastNameLabel.TabIndex = 0;
			lastNameLabel.Text = "Last Name:";
			// 
			// eMailAddressLabel
			// 
			eMailAddressLabel.AutoSize = true;
			eMailAddressLabel.Location = new System.Drawing.Point(27, 136);
			eMailAddressLabel.Name = "eMailAddressLabel";
			eMailAddressLabel.Size = new System.Drawing.Size(77, 13);
			eMailAddressLabel.TabIndex = 0;
			eMailAddressLabel.Text = "EMail Address:";
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPassword.Location = new System.Drawing.Point(3, 26);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(99, 26);
			this.lblPassword.TabIndex = 0;
			this.lblPassword.Text = "Password:";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUserName
			// 
			this.lblUserName.AutoSize = true;
			this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblUserName.Location = new System.Drawing.Point(3, 0);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(99, 26);
			this.lblUserName.TabIndex = 0;
			this.lblUserName.Text = "Username:";
			this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cMUserBindingSource
			// 
			this.cMUserBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.Security.User);
			this.cMUserBindingSource.CurrentItemChanged += new System.EventHandler(this.CMUserBindingSourceCurrentItemChanged);
			// 
			// chkDisplayInactive
			// 
			this.chkDisplayInactive.AutoSize = true;
			this.chkDisplayInactive.Location = new System.Drawing.Point(12, 491);
			this.chkDisplayInactive.Name = "chkDisplayInactive";
			this.chkDisplayInactive.Size = new System.Drawing.Size(101, 17);
			this.chkDisplayInactive.TabIndex = 2;
			this.chkDisplayInactive.Text = "Display Inactive";
			this.chkDisplayInactive.UseVisualStyleBackColor = true;
			this.chkDisplayInactive.CheckedChanged += new System.EventHandler(this.ChkDisplayInactiveCheckedChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// lvUsers
			// 
			this.lvUsers.AllowColumnReorder = false;
			this.lvUsers.AllowEdit = false;
			this.lvUsers.AllowRemove = false;
			listViewDetailColumn1.HeaderText = "Name";
			listViewDetailColumn1.Width = 145F;
			listViewDetailColumn2.HeaderText = "Role";
			listViewDetailColumn2.Width = 98F;
			this.lvUsers.Columns.AddRange(new Telerik.WinControls.UI.ListViewDetailColumn[] {
			listViewDetailColumn1,
			listViewDetailColumn2});
			this.lvUsers.EnableColumnSort = true;
			this.lvUsers.EnableCustomGrouping = true;
			this.lvUsers.EnableSorting = true;
			this.lvUsers.HeaderHeight = 24F;
			this.lvUsers.ItemSpacing = -1;
			this.lvUsers.Location = new System.Drawing.Point(12, 45);
			this.lvUsers.Name = "lvUsers";
			this.lvUsers.ShowGroups = true;
			this.lvUsers.Size = new System.Drawing.Size(269, 435);
			this.lvUsers.TabIndex = 1;
			this.lvUsers.ViewType = Telerik.WinControls.UI.ListViewType.DetailsView;
			this.lvUsers.SelectedIndexChanged += new System.EventHandler(this.OnUserChanged);
			// 
			// editorControl1
			// 
			this.editorControl1.AutoScroll = true;
			this.editorControl1.AutoSize = true;
			this.editorControl1.DeleteButtonVisible = false;
			this.editorControl1.EditButtonVisible = false;
			this.editorControl1.Location = new System.Drawing.Point(381, 500);
			this.editorControl1.Name = "editorControl1";
			this.editorControl1.RaiseDataChangedEvents = false;
			this.editorControl1.Size = new System.Drawing.Size(150, 56);
			this.editorControl1.TabIndex = 2;
			this.editorControl1.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
			this.editorControl1.CancelButtonClicked += new System.EventHandler(this.OnUndoButtonClick);
			this.editorControl1.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
			this.editorControl1.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
			// 
			// lblViewPermissions
			// 
			this.lblViewPermissions.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblViewPermissions.Image = ((System.Drawing.Image)(resources.GetObject("lblViewPermissions.Image")));
			this.lblViewPermissions.Location = new System.Drawing.Point(324, 28);
			this.lblViewPermissions.Name = "lblViewPermissions";
			this.lblViewPermissions.Size = new System.Drawing.Size(24, 24);
			this.lblViewPermissions.TabIndex = 0;
			this.lblViewPermissions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ttMain.SetToolTip(this.lblViewPermissions, "Click to view permissions...");
			this.lblViewPermissions.Click += new System.EventHandler(this.OnShowPermissions);
			// 
			// btnChangeLog
			// 
			this.btnChangeLog.ForeColor = System.Drawing.Color.Black;
			this.btnChangeLog.Location = new System.Drawing.Point(94, 307);
			this.btnChangeLog.Name = "btnChangeLog";
			this.btnChangeLog.Size = new System.Drawing.Size(90, 23);
			this.btnChangeLog.TabIndex = 11;
			this.btnChangeLog.Text = "ChangeLog...";
			this.ttMain.SetToolTip(this.btnChangeLog, "Change Log...");
			this.btnChangeLog.Click += new System.EventHandler(this.BtnChangeLogClick);
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.cbAssignUserToFacility);
			this.pnlControls.Controls.Add(this.btnChangeLog);
			this.pnlControls.Controls.Add(this.pnlExternalUserInfo);
			this.pnlControls.Controls.Add(this.chkRestrictUser);
			this.pnlControls.Controls.Add(this.pnlRestriction);
			this.pnlControls.Controls.Add(this.titleTextBox);
			this.pnlControls.Controls.Add(this.lblAsOf);
			this.pnlControls.Controls.Add(this.txtInitials);
			this.pnlControls.Controls.Add(this.chkUserInactive);
			this.pnlControls.Controls.Add(this.ScanIDTextbox);
			this.pnlControls.Controls.Add(_lblInitials);
			this.pnlControls.Controls.Add(this.ScanIDLabel);
			this.pnlControls.Controls.Add(lblInitialsOnMAR);
			this.pnlControls.Controls.Add(titleLabel);
			this.pnlControls.Controls.Add(this.lblRolesTeams);
			this.pnlControls.Controls.Add(this.ctlRolesTeams);
			this.pnlControls.Controls.Add(this.lblViewPermissions);
			this.pnlControls.Controls.Add(this.dtTermDate);
			this.pnlControls.Controls.Add(this.firstNameTextBox);
			this.pnlControls.Controls.Add(firstNameLabel);
			this.pnlControls.Controls.Add(this.lastNameTextBox);
			this.pnlControls.Controls.Add(lastNameLabel);
			this.pnlControls.Controls.Add(this.eMailAddressTextBox);
			this.pnlControls.Controls.Add(eMailAddressLabel);
			this.pnlControls.Location = new System.Drawing.Point(296, 20);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(580, 458);
			this.pnlControls.TabIndex = 2;
			this.pnlControls.TabStop = true;
			// 
			// cbAssignUserToFacility
			// 
			this.cbAssignUserToFacility.AutoSize = true;
			this.cbAssignUserToFacility.Checked = true;
			this.cbAssignUserToFacility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAssignUserToFacility.Location = new System.Drawing.Point(56, 410);
			this.cbAssignUserToFacility.Name = "cbAssignUserToFacility";
			this.cbAssignUserToFacility.Size = new System.Drawing.Size(160, 17);
			this.cbAssignUserToFacility.TabIndex = 26;
			this.cbAssignUserToFacility.Text = "Assign user to current facility";
			this.cbAssignUserToFacility.UseVisualStyleBackColor = true;
			this.cbAssignUserToFacility.Visible = false;
			this.cbAssignUserToFacility.CheckedChanged += new System.EventHandler(this.CbAssignUserToFacility_CheckedChanged);
			// 
			// pnlExternalUserInfo
			// 
			this.pnlExternalUserInfo.Controls.Add(this.lblExternalUsername);
			this.pnlExternalUserInfo.Controls.Add(this.lblExternalSystemName);
			this.pnlExternalUserInfo.Controls.Add(this.lblExternalRealm);
			this.pnlExternalUserInfo.Controls.Add(this.lblUsernameCaption);
			this.pnlExternalUserInfo.Controls.Add(this.lblInstanceCaption);
			this.pnlExternalUserInfo.Controls.Add(this.lblUserManagedBy);
			this.pnlExternalUserInfo.Location = new System.Drawing.Point(8, 175);
			this.pnlExternalUserInfo.Name = "pnlExternalUserInfo";
			this.pnlExternalUserInfo.Size = new System.Drawing.Size(318, 77);
			this.pnlExternalUserInfo.TabIndex = 25;
			this.pnlExternalUserInfo.Visible = false;
			// 
			// lblExternalUsername
			// 
			this.lblExternalUsername.AutoSize = true;
			this.lblExternalUsername.Location = new System.Drawing.Point(105, 54);
			this.lblExternalUsername.Name = "lblExternalUsername";
			this.lblExternalUsername.Size = new System.Drawing.Size(105, 13);
			this.lblExternalUsername.TabIndex = 5;
			this.lblExternalUsername.Text = "<ExternalUsername>";
			// 
			// lblExternalSystemName
			// 
			this.lblExternalSystemName.AutoSize = true;
			this.lblExternalSystemName.Location = new System.Drawing.Point(105, 8);
			this.lblExternalSystemName.Name = "lblExternalSystemName";
			this.lblExternalSystemName.Size = new System.Drawing.Size(119, 13);
			this.lblExternalSystemName.TabIndex = 4;
			this.lblExternalSystemName.Text = "<ExternalSystemName>";
			// 
			// lblExternalRealm
			// 
			this.lblExternalRealm.AutoSize = true;
			this.lblExternalRealm.Location = new System.Drawing.Point(105, 31);
			this.lblExternalRealm.Name = "lblExternalRealm";
			this.lblExternalRealm.Size = new System.Drawing.Size(87, 13);
			this.lblExternalRealm.TabIndex = 3;
			this.lblExternalRealm.Text = "<ExternalRealm>";
			// 
			// lblUsernameCaption
			// 
			this.lblUsernameCaption.AutoSize = true;
			this.lblUsernameCaption.Location = new System.Drawing.Point(38, 54);
			this.lblUsernameCaption.Name = "lblUsernameCaption";
			this.lblUsernameCaption.Size = new System.Drawing.Size(58, 13);
			this.lblUsernameCaption.TabIndex = 2;
			this.lblUsernameCaption.Text = "Username:";
			// 
			// lblInstanceCaption
			// 
			this.lblInstanceCaption.AutoSize = true;
			this.lblInstanceCaption.Location = new System.Drawing.Point(45, 31);
			this.lblInstanceCaption.Name = "lblInstanceCaption";
			this.lblInstanceCaption.Size = new System.Drawing.Size(51, 13);
			this.lblInstanceCaption.TabIndex = 1;
			this.lblInstanceCaption.Text = "Instance:";
			// 
			// lblUserManagedBy
			// 
			this.lblUserManagedBy.AutoSize = true;
			this.lblUserManagedBy.Location = new System.Drawing.Point(3, 8);
			this.lblUserManagedBy.Name = "lblUserManagedBy";
			this.lblUserManagedBy.Size = new System.Drawing.Size(93, 13);
			this.lblUserManagedBy.TabIndex = 0;
			this.lblUserManagedBy.Text = "User managed by:";
			// 
			// chkRestrictUser
			// 
			this.chkRestrictUser.Location = new System.Drawing.Point(350, 3);
			this.chkRestrictUser.Name = "chkRestrictUser";
			this.chkRestrictUser.Size = new System.Drawing.Size(130, 17);
			this.chkRestrictUser.TabIndex = 20;
			this.chkRestrictUser.Text = "Restricted User:";
			this.chkRestrictUser.UseVisualStyleBackColor = true;
			this.chkRestrictUser.CheckedChanged += new System.EventHandler(this.chkRestrictUser_CheckedChanged);
			// 
			// pnlRestriction
			// 
			this.pnlRestriction.Controls.Add(this.lblRestrictNote);
			this.pnlRestriction.Controls.Add(this.lvRestrictions);
			this.pnlRestriction.Controls.Add(this.optRestrictByCart);
			this.pnlRestriction.Controls.Add(this.optRestrictByPatient);
			this.pnlRestriction.Location = new System.Drawing.Point(350, 22);
			this.pnlRestriction.Name = "pnlRestriction";
			this.pnlRestriction.Size = new System.Drawing.Size(200, 433);
			this.pnlRestriction.TabIndex = 21;
			this.pnlRestriction.Visible = false;
			// 
			// lblRestrictNote
			// 
			this.lblRestrictNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblRestrictNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRestrictNote.ForeColor = System.Drawing.Color.DarkRed;
			this.lblRestrictNote.Location = new System.Drawing.Point(4, 334);
			this.lblRestrictNote.Name = "lblRestrictNote";
			this.lblRestrictNote.Size = new System.Drawing.Size(193, 95);
			this.lblRestrictNote.TabIndex = 3;
			this.lblRestrictNote.Text = "Restricted users may still be able to view ALL residents on some reports.\r\n\r\nRestricted Users can NOT use the Dashboard, regardless of security role.";
			// 
			// lvRestrictions
			// 
			this.lvRestrictions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvRestrictions.CheckBoxes = true;
			this.lvRestrictions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chRestrictionName});
			this.lvRestrictions.FullRowSelect = true;
			this.lvRestrictions.HideSelection = false;
			this.lvRestrictions.Location = new System.Drawing.Point(4, 27);
			this.lvRestrictions.Name = "lvRestrictions";
			this.lvRestrictions.Size = new System.Drawing.Size(193, 304);
			this.lvRestrictions.TabIndex = 2;
			this.lvRestrictions.UseCompatibleStateImageBehavior = false;
			this.lvRestrictions.View = System.Windows.Forms.View.Details;
			this.lvRestrictions.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvRestrictions_ItemCheck);
			// 
			// chRestrictionName
			// 
			this.chRestrictionName.Text = "Name";
			this.chRestrictionName.Width = 165;
			// 
			// optRestrictByCart
			// 
			this.optRestrictByCart.AutoSize = true;
			this.optRestrictByCart.Location = new System.Drawing.Point(110, 4);
			this.optRestrictByCart.Name = "optRestrictByCart";
			this.optRestrictByCart.Size = new System.Drawing.Size(74, 17);
			this.optRestrictByCart.TabIndex = 1;
			this.optRestrictByCart.Text = "By $(Cart):";
			this.optRestrictByCart.UseVisualStyleBackColor = true;
			this.optRestrictByCart.CheckedChanged += new System.EventHandler(this.optRestrictType_CheckedChanged);
			// 
			// optRestrictByPatient
			// 
			this.optRestrictByPatient.AutoSize = true;
			this.optRestrictByPatient.Checked = true;
			this.optRestrictByPatient.Location = new System.Drawing.Point(3, 3);
			this.optRestrictByPatient.Name = "optRestrictByPatient";
			this.optRestrictByPatient.Size = new System.Drawing.Size(85, 17);
			this.optRestrictByPatient.TabIndex = 0;
			this.optRestrictByPatient.TabStop = true;
			this.optRestrictByPatient.Text = "By Resident:";
			this.optRestrictByPatient.UseVisualStyleBackColor = true;
			this.optRestrictByPatient.CheckedChanged += new System.EventHandler(this.optRestrictType_CheckedChanged);
			// 
			// titleTextBox
			// 
			this.titleTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.titleTextBox.Location = new System.Drawing.Point(110, 3);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(216, 20);
			this.titleTextBox.TabIndex = 0;
			// 
			// lblAsOf
			// 
			this.lblAsOf.AutoSize = true;
			this.lblAsOf.Location = new System.Drawing.Point(138, 434);
			this.lblAsOf.Name = "lblAsOf";
			this.lblAsOf.Size = new System.Drawing.Size(30, 13);
			this.lblAsOf.TabIndex = 0;
			this.lblAsOf.Text = "as of";
			this.lblAsOf.Visible = false;
			// 
			// txtInitials
			// 
			this.txtInitials.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtInitials.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "UserInitials", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtInitials.Location = new System.Drawing.Point(110, 107);
			this.txtInitials.MaxLength = 3;
			this.txtInitials.Name = "txtInitials";
			this.txtInitials.Size = new System.Drawing.Size(43, 20);
			this.txtInitials.TabIndex = 4;
			// 
			// chkUserInactive
			// 
			this.chkUserInactive.AutoSize = true;
			this.chkUserInactive.Location = new System.Drawing.Point(56, 433);
			this.chkUserInactive.Name = "chkUserInactive";
			this.chkUserInactive.Size = new System.Drawing.Size(89, 17);
			this.chkUserInactive.TabIndex = 13;
			this.chkUserInactive.Text = "User Inactive";
			this.chkUserInactive.UseVisualStyleBackColor = true;
			this.chkUserInactive.CheckedChanged += new System.EventHandler(this.ChkUserInactiveCheckedChanged);
			// 
			// ScanIDTextbox
			// 
			this.ScanIDTextbox.Location = new System.Drawing.Point(110, 281);
			this.ScanIDTextbox.Name = "ScanIDTextbox";
			this.ScanIDTextbox.Size = new System.Drawing.Size(216, 20);
			this.ScanIDTextbox.TabIndex = 10;
			this.ScanIDTextbox.Visible = false;
			// 
			// ScanIDLabel
			// 
			this.ScanIDLabel.AutoSize = true;
			this.ScanIDLabel.Location = new System.Drawing.Point(58, 284);
			this.ScanIDLabel.Name = "ScanIDLabel";
			this.ScanIDLabel.Size = new System.Drawing.Size(46, 13);
			this.ScanIDLabel.TabIndex = 0;
			this.ScanIDLabel.Text = "ScanID:";
			this.ScanIDLabel.Visible = false;
			// 
			// lblRolesTeams
			// 
			this.lblRolesTeams.AutoSize = true;
			this.lblRolesTeams.Location = new System.Drawing.Point(30, 32);
			this.lblRolesTeams.Name = "lblRolesTeams";
			this.lblRolesTeams.Size = new System.Drawing.Size(74, 13);
			this.lblRolesTeams.TabIndex = 0;
			this.lblRolesTeams.Text = "Roles/Teams:";
			// 
			// ctlRolesTeams
			// 
			this.ctlRolesTeams.AutoSize = true;
			this.ctlRolesTeams.CheckboxText = "Restrict To Role(s):";
			this.ctlRolesTeams.Checked = false;
			this.ctlRolesTeams.EmptyListText = "(none)";
			this.ctlRolesTeams.Location = new System.Drawing.Point(110, 29);
			this.ctlRolesTeams.Name = "ctlRolesTeams";
			this.ctlRolesTeams.PreferedControls = default(DortaRex.GalsaNex.Controls.Simple.Base.MultiSelectEntry.ControlsType);
			this.ctlRolesTeams.PreferencesKey = null;
			this.ctlRolesTeams.RestrictedRoleList = "";
			this.ctlRolesTeams.ShowGroups = false;
			this.ctlRolesTeams.ShowSelection = false;
			this.ctlRolesTeams.Size = new System.Drawing.Size(216, 21);
			this.ctlRolesTeams.TabIndex = 1;
			this.ctlRolesTeams.Title = "Select Roles";
			this.ctlRolesTeams.VisibleColumns = DortaRex.GalsaNex.Controls.Simple.FuncRoles.FuncRoleColumns.Name;
			// 
			// dtTermDate
			// 
			this.dtTermDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtTermDate.Location = new System.Drawing.Point(172, 431);
			this.dtTermDate.Name = "dtTermDate";
			this.dtTermDate.Size = new System.Drawing.Size(101, 20);
			this.dtTermDate.TabIndex = 14;
			this.dtTermDate.Visible = false;
			this.dtTermDate.ValueChanged += new System.EventHandler(this.DtTermDateValueChanged);
			// 
			// firstNameTextBox
			// 
			this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "FirstName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.firstNameTextBox.Location = new System.Drawing.Point(110, 55);
			this.firstNameTextBox.Name = "firstNameTextBox";
			this.firstNameTextBox.Size = new System.Drawing.Size(216, 20);
			this.firstNameTextBox.TabIndex = 2;
			this.firstNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FirstLastNameTextBoxValidating);
			// 
			// lastNameTextBox
			// 
			this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "LastName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.lastNameTextBox.Location = new System.Drawing.Point(110, 81);
			this.lastNameTextBox.Name = "lastNameTextBox";
			this.lastNameTextBox.Size = new System.Drawing.Size(216, 20);
			this.lastNameTextBox.TabIndex = 3;
			this.lastNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.FirstLastNameTextBoxValidating);
			// 
			// eMailAddressTextBox
			// 
			this.eMailAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "EMailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.eMailAddressTextBox.Location = new System.Drawing.Point(110, 133);
			this.eMailAddressTextBox.Multiline = true;
			this.eMailAddressTextBox.Name = "eMailAddressTextBox";
			this.eMailAddressTextBox.Size = new System.Drawing.Size(216, 20);
			this.eMailAddressTextBox.TabIndex = 5;
			this.eMailAddressTextBox.WordWrap = true;
			// 
			// chkPinResetNextLogin
			// 
			this.chkPinResetNextLogin.AutoSize = true;
			this.chkPinResetNextLogin.Visible = false;
			this.chkPinResetNextLogin.Location = new System.Drawing.Point(108, 81);
			this.chkPinResetNextLogin.Name = "chkPinResetNextLogin";
			this.chkPinResetNextLogin.Size = new System.Drawing.Size(229, 17);
			this.chkPinResetNextLogin.TabIndex = 1;
			this.chkPinResetNextLogin.Text = "Require Offline PIN reset at next login";
			this.chkPinResetNextLogin.UseVisualStyleBackColor = true;
			this.chkPinResetNextLogin.CheckedChanged += new System.EventHandler(this.OnChkPinReset_Change);
			// 
			// pnlUserPassword
			// 
			this.pnlUserPassword.ColumnCount = 2;
			this.pnlUserPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
			this.pnlUserPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 132F));
			this.pnlUserPassword.Controls.Add(this.lblUserName, 0, 0);
			this.pnlUserPassword.Controls.Add(this.lblPassword, 0, 1);
			this.pnlUserPassword.Controls.Add(this.lblReenterPassword, 0, 2);
			this.pnlUserPassword.Controls.Add(this.txtUsername, 1, 0);
			this.pnlUserPassword.Controls.Add(this.txtPassword, 1, 1);
			this.pnlUserPassword.Controls.Add(this.txtReenterPassword, 1, 2);
			this.pnlUserPassword.Controls.Add(this.chckbxRequirePasswordResetAtNextLogin, 1, 3);
			this.pnlUserPassword.Controls.Add(this.chkPinResetNextLogin, 1, 3);
			this.pnlUserPassword.Location = new System.Drawing.Point(0, 175);
			this.pnlUserPassword.Name = "pnlUserPassword";
			this.pnlUserPassword.RowCount = 4;
			this.pnlUserPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlUserPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlUserPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlUserPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlUserPassword.Size = new System.Drawing.Size(340, 102);
			this.pnlUserPassword.TabIndex = 25;
			// 
			// lblReenterPassword
			// 
			this.lblReenterPassword.AutoSize = true;
			this.lblReenterPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblReenterPassword.Location = new System.Drawing.Point(3, 52);
			this.lblReenterPassword.Name = "lblReenterPassword";
			this.lblReenterPassword.Size = new System.Drawing.Size(99, 26);
			this.lblReenterPassword.TabIndex = 0;
			this.lblReenterPassword.Text = "Re-enter password:";
			this.lblReenterPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUsername
			// 
			// FormattingEnabled again: Mono's Binding constructor drops it (an existing user's name written back then threw).
			this.txtUsername.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.cMUserBindingSource, "Username", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged) { FormattingEnabled = true });
			this.txtUsername.Location = new System.Drawing.Point(108, 3);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(218, 20);
			this.txtUsername.TabIndex = 6;
			this.txtUsername.WordWrap = true;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(108, 29);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(218, 20);
			this.txtPassword.TabIndex = 7;
			this.txtPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
			// 
			// txtReenterPassword
			// 
			this.txtReenterPassword.Location = new System.Drawing.Point(108, 55);
			this.txtReenterPassword.Name = "txtReenterPassword";
			this.txtReenterPassword.PasswordChar = '*';
			this.txtReenterPassword.Size = new System.Drawing.Size(218, 20);
			this.txtReenterPassword.TabIndex = 8;
			// 
			// chckbxRequirePasswordResetAtNextLogin
			// 
			this.chckbxRequirePasswordResetAtNextLogin.AutoSize = true;
			this.chckbxRequirePasswordResetAtNextLogin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.cMUserBindingSource, "ForcePasswordChange", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chckbxRequirePasswordResetAtNextLogin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chckbxRequirePasswordResetAtNextLogin.Location = new System.Drawing.Point(108, 81);
			this.chckbxRequirePasswordResetAtNextLogin.Name = "chckbxRequirePasswordResetAtNextLogin";
			this.chckbxRequirePasswordResetAtNextLogin.Size = new System.Drawing.Size(229, 17);
			this.chckbxRequirePasswordResetAtNextLogin.TabIndex = 9;
			this.chckbxRequirePasswordResetAtNextLogin.Text = "Require password reset at next login";
			this.chckbxRequirePasswordResetAtNextLogin.UseVisualStyleBackColor = true;
			// 
			// searchUserBox
			// 
			this.searchUserBox.Location = new System.Drawing.Point(12, 18);
			this.searchUserBox.Name = "searchUserBox";
			this.searchUserBox.NullText = " search";
			this.searchUserBox.Size = new System.Drawing.Size(269, 25);
			this.searchUserBox.TabIndex = 0;
			this.searchUserBox.TextChanged += new System.EventHandler(this.OnSearchUserBoxTextChanged);
			// 
			// ManageUsers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ManageUsers";
			this.Size = new System.Drawing.Size(893, 619);
			this.radPanel1.ResumeLayout(false);
			this.radPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cMUserBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lvUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnChangeLog)).EndInit();
			this.pnlControls.ResumeLayout(false);
			this.pnlControls.PerformLayout();
			this.pnlExternalUserInfo.ResumeLayout(false);
			this.pnlExternalUserInfo.PerformLayout();
			this.pnlRestriction.ResumeLayout(false);
			this.pnlRestriction.PerformLayout();
			this.pnlUserPassword.ResumeLayout(false);
			this.pnlUserPassword.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.searchUserBox)).EndInit();
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Source for User. Title, names, e-mail, initials, username and the force-password box
		/// bind to it with OnPropertyChanged, so each edit reaches User at once.
		/// </summary>
		private System.Windows.Forms.BindingSource cMUserBindingSource;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl1;
		private System.Windows.Forms.CheckBox chkDisplayInactive;
		/// <summary>
		/// Grouped user list; each item's Value is a UserRoleDetails read back by SelectedUser.
		/// </summary>
		private Telerik.WinControls.UI.RadListView lvUsers;
		private Telerik.WinControls.UI.ListViewDetailColumn colName;
		private Telerik.WinControls.UI.ListViewDetailColumn colRole;
		private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
		private System.Windows.Forms.ToolTip ttMain;
		private System.Windows.Forms.Panel pnlControls;
		private Telerik.WinControls.UI.RadButton btnChangeLog;
		private System.Windows.Forms.Panel pnlExternalUserInfo;
		private System.Windows.Forms.Label lblExternalUsername;
		private System.Windows.Forms.Label lblExternalSystemName;
		private System.Windows.Forms.Label lblExternalRealm;
		private System.Windows.Forms.Label lblUsernameCaption;
		private System.Windows.Forms.Label lblInstanceCaption;
		private System.Windows.Forms.Label lblUserManagedBy;
		private System.Windows.Forms.CheckBox chkRestrictUser;
		private System.Windows.Forms.Panel pnlRestriction;
		private System.Windows.Forms.Label lblRestrictNote;
		/// <summary>
		/// Checklist of residents or carts for restricted users; each row's Tag is a GUID and name
		/// pair.
		/// </summary>
		private System.Windows.Forms.ListView lvRestrictions;
		private System.Windows.Forms.ColumnHeader chRestrictionName;
		private System.Windows.Forms.RadioButton optRestrictByCart;
		private System.Windows.Forms.RadioButton optRestrictByPatient;
		private System.Windows.Forms.CheckBox chckbxRequirePasswordResetAtNextLogin;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Label lblAsOf;
		private System.Windows.Forms.TextBox txtReenterPassword;
		private System.Windows.Forms.TextBox txtInitials;
		private System.Windows.Forms.Label lblReenterPassword;
		private System.Windows.Forms.CheckBox chkUserInactive;
		private System.Windows.Forms.TextBox ScanIDTextbox;
		private System.Windows.Forms.Label ScanIDLabel;
		private System.Windows.Forms.DateTimePicker dtTermDate;
		private System.Windows.Forms.TextBox firstNameTextBox;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox lastNameTextBox;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox eMailAddressTextBox;
		private System.Windows.Forms.Label lblRolesTeams;
		/// <summary>
		/// Role and team picker set up in the constructor; its selection feeds AssignedRoles and
		/// UpdateUserRoles.
		/// </summary>
		private DortaRex.GalsaNex.Controls.Simple.PerformedByControl ctlRolesTeams;
		private System.Windows.Forms.LinkLabel lblViewPermissions;
		private DortaRex.GalsaNex.Controls.Simple.SearchTextBox searchUserBox;
		/// <summary>
		/// Table with the username, the password or PIN boxes and the two reset boxes;
		/// SecurityCheck places it in pnlControls or radPanel1 depending on rights.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel pnlUserPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.CheckBox chkPinResetNextLogin;
		/// <summary>
		/// Hidden unless the user has a workspace entry and the facility has a corporate
		/// organization; unchecking it makes Save move the user to corporate.
		/// </summary>
		private System.Windows.Forms.CheckBox cbAssignUserToFacility;

		#endregion
	}
}
