/*
 * Hosts the role and team administration screen: three lists on the left (teams, custom roles,
 * built-in roles) feed a tabbed editor for one Role at a time. LoadRoles fills the lists and, on
 * its first call only, builds the permission and report check lists; picking a list item reloads
 * the Role by id and runs EditRole, which clears _editedRole, refreshes every tab, then reinstates
 * it. Check handlers on the permission and report lists write into _editedRole only while it is
 * set and the matching "initialized" flag is true, and the ItemCheck handlers revert user clicks
 * when _canEdit is false. Save, delete, member and show/hide actions persist the change, clear
 * cached RoleInfo lists and reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using System.Drawing;
using Telerik.WinControls;
using ListViewGroup = System.Windows.Forms.ListViewGroup;

namespace DortaRex.GalsaNex.Controls;

public partial class RoleAdminControl : UserControl
{
    /// <summary>
    /// Both category flags come from the org type passed to LoadRoles and drive which permission
    /// groups the first LoadPermissions call includes and whether the Reports tab is shown.
    /// </summary>
    private bool _includeCorpCategories;
    private bool _includePharmCategories;
    /// <summary>
    /// The role shown in the editor; kept null while EditRole repopulates the lists so the
    /// ItemChecked handlers do not write the refresh back into a role.
    /// </summary>
    private Role _editedRole;
    /// <summary>
    /// Scope code, owning org id and optional division given to Role.Create and Role.CreateCopy;
    /// LoadRoles sets them and may redirect an assisted living center to its corporate org.
    /// </summary>
    private string _newRoleScope;
    private int _newRoleOrgId;
    private Guid? _newRoleDivisionGuid;
    private OrganizationBase _org;
    /// <summary>
    /// Set after the first LoadRoles so the permission and report lists are built only once for the
    /// control's lifetime.
    /// </summary>
    private bool _initComplete;
    private bool _canEdit;
    /// <summary>
    /// Whether the current role has any members; a role with members cannot be deleted.
    /// </summary>
    private bool _hasMembers = true;
    /// <summary>
    /// These two flags stay false until UpdateReports and UpdatePermissions have run on created
    /// lists; until then the item-check handlers ignore events and the tab-change handler refreshes
    /// lazily.
    /// </summary>
    private bool _reportsInitialized;
    private bool _permissionsInitialized;
    private GetUserPermissionSettings _userPermissionsConfig;
        
    public RoleAdminControl()
    {
        // The right check runs before InitializeComponent and is skipped in the designer, so an
        // unauthorized user fails before any child controls are built.
        if (!Base.InDesignMode(this))
        {
            UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.EditRoles);
        }

        InitializeComponent();

        // Both New/Delete editor strips are registered under the custom roles feature with the
        // feature helper.
        featureGUI1.AddControl(ctlEditRoles, FeatureItemEnum.CustomRoles);
        featureGUI1.AddControl(ctlEditTeams, FeatureItemEnum.CustomRoles);

        // Settings built from the enabled feature list; they supply the facility permission
        // groups, right titles and lookup info used throughout.
        _userPermissionsConfig = GetUserPermissionSettings.Get(EnvironmentInfo.FeatureList);
        lblTypeOfRole.Text = "";
        SetupGrid();
    }

    /// <summary>
    /// Defines four read-only text columns bound to member properties and sorts the grid by last
    /// name ascending.
    /// </summary>
    private void SetupGrid()
    {
        grdMembers.AddGridTextColumn(typeof(string), "FirstName", "First Name", 140, true);
        grdMembers.AddGridTextColumn(typeof(string), "LastName", "Last Name", 140, true);
        grdMembers.AddGridTextColumn(typeof(string), "EMail", "EMail", 120, true);
        grdMembers.AddGridTextColumn(typeof(string), "Title", "Title", 120, true);
        grdMembers.MasterTemplate.SortDescriptors.Add(new Telerik.WinControls.Data.SortDescriptor("LastName", System.ComponentModel.ListSortDirection.Ascending));
    }

    /// <summary>
    /// Rebuilds the three role lists for org; includeCorpRoles appends the corporate org's custom
    /// roles to the custom list for an assisted living center linked to a corporate org.
    /// </summary>
    public void LoadRoles(OrganizationBase org, bool includeCorpRoles = false)
    {
        _org = org;
        var pharm = org is Pharmacy;
        var corp = org is Corporate;

        _includePharmCategories = pharm;
        tpReports.Item.Visibility = pharm ? ElementVisibility.Collapsed : ElementVisibility.Visible;
        _includeCorpCategories = corp;
        _newRoleDivisionGuid = null;

        // New roles get scope "P" for a pharmacy, "C" for a corporate org and "F" otherwise.
        _newRoleScope = pharm ? "P" : corp ? "C" : "F";
        _newRoleOrgId = org.OrganizationId;
        var roles = DataCache.GetRolesAndTeamsForOrg(OrganizationInfoForRoles.TryToCreateFromRealType(org));
        // For an assisted living center, role scope "D" places new roles under the corporate org
        // and its division, and scope "C" under the corporate org without a division; any other
        // code keeps the center's own id.
        if (org is AssistedLivingCenter alc)
        {
            if (alc.RoleScopeCode == "D")
            {
                _newRoleDivisionGuid = alc.CorporateDivisionGuid;
                _newRoleOrgId = alc.CorporateOrganizationId.Value;
            }
            else if (alc.RoleScopeCode == "C")
            {
                _newRoleOrgId = alc.CorporateOrganizationId.Value;
            }
        }
        // Users who may edit built-in roles also see the vendor permission groups.
        var loadVendor = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditBuiltInRoles);
            
        // Permissions and reports are built with the category flags of the first org loaded; later
        // calls keep those lists and all tabs stay disabled until a role is edited.
        if (!_initComplete)
        {
            LoadPermissions(_includePharmCategories, _includeCorpCategories, loadVendor);
            AddReportsToList(ReportList.Get(true, (ReportList.ReportScope[])Enum.GetValues(typeof(ReportList.ReportScope))));
            tpGeneral.Enabled = false;
            tpPermissions.Enabled = false;
            tpReports.Enabled = false;

            _initComplete = true;
        }

        lvwRoles.Items.Clear();
        lvwTeams.Items.Clear();
        lvwBuilInRoles.Items.Clear();           

        // Teams, custom roles and built-in roles are split by their IsTeam, IsRole and IsBuiltIn
        // flags; lists sort themselves ascending.
        AddRolesToList(lvwTeams, roles.Where(x => x.IsTeam));
        AddRolesToList(lvwRoles, roles.Where(x => x.IsRole && !x.IsBuiltIn));
        AddRolesToList(lvwBuilInRoles, roles.Where(x => x.IsRole && x.IsBuiltIn));
        if (org is AssistedLivingCenter alc2)
        {
            // The Show Corporate box appears only when the center has a corporate org id above
            // zero and the user holds both the role-editing and corporate-security rights.
            if (alc2.CorporateOrganizationId.GetValueOrDefault() > 0)
            {
                chkShowCorp.Visible = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditRoles) && UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupCorporateSecurity);
                if (includeCorpRoles)
                {
                    var corpo = OrganizationBase.Get<Corporate>(alc2.CorporateOrganizationId.Value);
                    AddRolesToList(lvwRoles, DataCache.GetRolesAndTeamsForOrg(OrganizationInfoForRoles.TryToCreateFromRealType(corpo)).Where(x => x.IsRole && !x.IsBuiltIn));
                }
            }
        }
    }

    protected override void OnLeave(EventArgs e)
    {
        // Clears every cached entry so a later visit reloads roles from the store.
        DataCache.ClearAll();
        base.OnLeave(e);
    }
    /// <summary>
    /// Builds one ListView group per visible security group and one check item per visible right,
    /// tagged with the right; groups are added in the order pharmacy, corporate, vendor, then the
    /// facility groups, which are always included.
    /// </summary>
    private void LoadPermissions(bool loadPharmacy, bool loadCorp, bool loadVendor)
    {
        lvwPermissions.Items.Clear();
        // Clearing groups also drops the two groups set in the designer.
        lvwPermissions.Groups.Clear();

        var dictionaries = new List<Dictionary<global::GalsaNex.Security.SecurityGroup, string>>();
        if (loadPharmacy)
        {
            dictionaries.Add(global::GalsaNex.Security.SecurityHelper.GetPharmacyGroups());
        }
        if (loadCorp)
        {
            dictionaries.Add(global::GalsaNex.Security.SecurityHelper.GetCorporateGroups());
        }
        if (loadVendor)
        {
            dictionaries.Add(global::GalsaNex.Security.SecurityHelper.GetVendorGroups());
        }
        dictionaries.Add(_userPermissionsConfig.FacilityGroups);
        foreach (var groupDict in dictionaries)
        {
            foreach (var kvp in groupDict.Where(x => !EnvironmentInfo.FeatureList.IsSecurityGroupHidden(x.Key)))
            {
                var listViewGroup = new ListViewGroup(Glossary.ApplyGlossary(kvp.Value));
                lvwPermissions.Groups.Add(listViewGroup);
                foreach (var rightTitle in _userPermissionsConfig.GetSecurityRightTitles(kvp.Key)
                             .Where(x => !EnvironmentInfo.FeatureList.IsSecurityRightHidden(x.Key)))
                {
                    var item = new ListViewItem(Glossary.ApplyGlossary(rightTitle.Value)) { Tag = rightTitle.Key };
                    lvwPermissions.Items.Add(item);
                    // Each item is added to the list and to its group; group membership alone
                    // would not make it a list item.
                    listViewGroup.Items.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Shows role in the editor, or clears it when role is null; every input is disabled first and
    /// re-enabled only from _canEdit at the end.
    /// </summary>
    private void EditRole(Role role)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            btnSave.Enabled = btnCancel.Enabled = false;
            txtDescription.Enabled = chkAllowAllReports.Enabled = txtRoleName.Enabled 
                = ctlEditRoles.DeleteButtonEnable = ctlEditTeams.DeleteButtonEnable = false;
            // Kept null until the end so the check refreshes below fire ItemChecked without
            // changing the role.
            _editedRole = null;

            // A null role counts as new, so member selection and copying stay disabled.
            bool isNew = role?.IsNew ?? true;

            btnSelectMembers.Enabled = btnCreateCopy.Visible = btnCreateCopy.Enabled = !isNew;
            txtRoleName.Text = role?.Title;
            txtDescription.Text = role?.Description;

            tpGeneral.Enabled = role != null;
            tpPermissions.Enabled = role != null;
            tpReports.Enabled = role != null;

            UpdatePermissions(role);
            UpdateReports(role);
            UpdateMembers(role);
            // Copy is offered only for a loaded role that is not a team, replacing the visibility
            // set above.
            btnCreateCopy.Visible = role?.IsTeam == false;

            tpPermissions.Item.Visibility = (role == null || role.IsTeam) ? ElementVisibility.Collapsed : ElementVisibility.Visible;
            // The Reports tab is also hidden for pharmacies, matching LoadRoles.
            tpReports.Item.Visibility = (role == null || role.IsTeam || _includePharmCategories) ? ElementVisibility.Collapsed : ElementVisibility.Visible;

            if (role == null)
            {
                radTabStrip1.SelectedPage = tpGeneral;
                _canEdit = false;
            }
            else
            {
                if (role.IsTeam)
                {
                    radTabStrip1.SelectedPage = tpGeneral;
                }
                // Built-in roles need the built-in right; other roles need the pharmacy or general
                // role right by org type, and only those reach the delete button update.
                if (role.IsBuiltInRole)
                {
                    _canEdit = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditBuiltInRoles);
                    lblTypeOfRole.Text = "Built-in Role";
                }
                else
                {
                    var right = _org is Pharmacy ? global::GalsaNex.Security.SecurityRight.EditPharmRoles : global::GalsaNex.Security.SecurityRight.EditRoles;
                    _canEdit = UserIdentity.LoggedInUser.IsAllowed(right);
                    lblTypeOfRole.Text = role.IsRole ? "Custom Role" : "Team";

                    UpdateDeleteButtonState(role);
                }

                // For an editable role, every right the role grants only through an unmapped right
                // is set directly, so the refreshed check state is stored on the role.
                if (_canEdit && !role.IsTeam)
                {
                    foreach (var item in _userPermissionsConfig.AllItems.Where(x => role.GetIsAllowedByUnmappedRight(x)).ToArray())
                    {
                        //force allow unmapped rights  
                        role.SetIsAllowed(item.Right, true);
                    }
                }
            }

            txtRoleName.Enabled = _canEdit;
            chkAllowAllReports.Enabled = _canEdit;
            lvwPermissions.BackColor = _canEdit ? SystemColors.Window : SystemColors.Control;
            btnSave.Enabled = btnCancel.Enabled = txtDescription.Enabled = _canEdit;
            _editedRole = role;
        }
        catch (Exception es)
        {
            // On failure nothing is left in edit, so the check handlers stop writing.
            _editedRole = null;
            Forms.ExceptionDialog.DisplayException(es, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Sets each permission item from the role: checked when allowed directly, through an alternate
    /// right or through an unmapped right; grants that come through an alternate right show in dark
    /// gray.
    /// </summary>
    private void UpdatePermissions(Role role)
    {
        // Without a created handle the refresh is skipped and the flag stays false, so
        // radTabStrip1_TabSelected runs it when the tab opens.
        if (!lvwPermissions.Created) { return; }

        foreach (ListViewItem item in lvwPermissions.Items)
        {
            if (role == null)
            {
                item.Checked = false;
                item.ForeColor = Color.Black;
                item.Font = new Font(item.Font, FontStyle.Regular);
            }
            else
            {
                var secInfo = _userPermissionsConfig.LookupInfo((global::GalsaNex.Security.SecurityRight)item.Tag);
                item.Checked = role.GetIsAllowed((int)item.Tag) 
                              || role.GetIsAllowedByAlternateRight(secInfo)
                              || role.GetIsAllowedByUnmappedRight(secInfo);
                //reads as if disabled, but we dont disable the item to allow tooltips to show up
                item.ForeColor = role.GetIsAllowedByAlternateRight(secInfo) ? Color.DarkGray : Color.Black;
                item.Font = new Font(item.Font, item.Checked ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        _permissionsInitialized = true;
    }

    /// <summary>
    /// Sets report items from the role; ReportInfo items use the report's security index and the
    /// string-tagged "select all" items use the group key.
    /// </summary>
    private void UpdateReports(Role role)
    {
        if (!lvwReports.Created) { return; }

        foreach (ListViewItem item in lvwReports.Items)
        {
            if (role == null)
            {
                item.Checked = false;
                item.ForeColor = Color.Black;
                item.Font = new Font(item.Font, FontStyle.Regular);
            }
            else
            {
                if (item.Tag is ReportInfo info)
                {
                    item.Checked = role.GetReportAllowed(info.SecurityIndex);
                }
                else if (item.Tag is string && item.Group != null)
                {
                    item.Checked = role.GetReportAllowed((string)item.Tag);
                    foreach (ListViewItem groupItem in item.Group.Items)
                    {
                        if (groupItem != item)
                        {
                            groupItem.ForeColor = item.Checked ? Color.Gray : Color.Black;
                            groupItem.Font = new Font(item.Font, FontStyle.Regular);
                            // Index is negative for an item in the group but not in the list, and
                            // such an item is left alone.
                            if (groupItem.Index >= 0)
                            {
                                groupItem.Checked = item.Checked;
                            }
                        }
                    }
                }
                item.Font = new Font(item.Font, item.Checked ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        // Setting this fires chkAllowAllReports_CheckedChanged; during EditRole _editedRole is
        // null then, so only the font and list enabled state change.
        chkAllowAllReports.Checked = role?.AllowAllReports ?? false;
        _reportsInitialized = true;
    }

    /// <summary>
    /// Binds the role's users to the grid and records whether any exist; failures are shown in a
    /// dialog and leave _hasMembers unchanged.
    /// </summary>
    private void UpdateMembers(Role role)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            if (role == null)
            {
                _hasMembers = false;
                grdMembers.DataSource = null;
            }
            else
            {
                var infoList = GetUsersForRoleCommand.GetUsersInfo(role);
                _hasMembers = infoList.Any();
                grdMembers.DataSource = infoList;
            }
        }
        catch (Exception ts)
        {
            Forms.ExceptionDialog.DisplayException(ts, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Appends one item per role tagged with its RoleInfo; corporate-scope roles get a "[CORP] "
    /// prefix, e.g. title "Nurse" becomes "[CORP] Nurse".
    /// </summary>
    private void AddRolesToList(ListView list, IEnumerable<RoleInfo> roles)
    {
        foreach (var role in roles)
        {
            var item = new ListViewItem((role.RoleScope == "C" ? "[CORP] " : "") +  role.Title)
            {
                Tag = role
            };
            list.Items.Add(item);
        }
    }

    /// <summary>
    /// Groups reports by GroupName; a null or empty name goes into the "*" group titled "Basic
    /// Reports". A group is created on its first report, so its header item precedes its reports in
    /// the list.
    /// </summary>
    private void AddReportsToList(ReportList reports)
    {
        var groupDict = new Dictionary<string, ListViewGroup>();
        groupDict.Add("*", CreateReportGroupHeader("*", "Basic Reports",  lvwReports));
        foreach (var report in reports)
        {
            var groupName = string.IsNullOrEmpty(report.GroupName) ? "*" : report.GroupName;
            if (!groupDict.ContainsKey(groupName))
            {
                groupDict.Add(groupName, CreateReportGroupHeader(groupName, groupName, lvwReports));
            }

            var group = groupDict[groupName];
            var item = new ListViewItem(Glossary.ApplyGlossary(report.Title)) {Tag = report};
            group.Items.Add(item);
            lvwReports.Items.Add(item);
        }
    }

    /// <summary>
    /// Adds a group and its first item, a "select all" entry whose Tag is the group key string; the
    /// handlers tell it from reports by that string tag.
    /// </summary>
    private ListViewGroup CreateReportGroupHeader(string key, string title, ListView list)
    {
        var group = new ListViewGroup(title);
        list.Groups.Add(group);
        var item = new ListViewItem("( Select All/Unselect All )") {Tag = key};
        group.Items.Add(item);
        list.Items.Add(item);
        return group;
    }

    /// <summary>
    /// Shared by all three role lists; selection changes that leave nothing selected are ignored.
    /// </summary>
    private void lvwRoles_SelectedIndexChanged(object sender, EventArgs e)
    {
        var selectedRole = GetSelectedRole(sender as ListView);
        if (selectedRole != null)
        {
            // The full Role is fetched again by id, so the editor always works on a fresh copy
            // instead of the list's RoleInfo.
            ShowRoleById(selectedRole.Id);
        }
    }
    private RoleInfo GetSelectedRole(ListView list)
    {
        return list != null && list.SelectedItems.Count > 0 ? list.SelectedItems[0].Tag as RoleInfo : null;
    }

    private void ShowRoleById(Guid id)
    {
        var role = Role.Get(id);
        EditRole(role);
    }

    /// <summary>
    /// Writes the toggled right into the edited role, then re-evaluates every item because granting
    /// one right can change which others are implied through alternate or unmapped rights.
    /// </summary>
    private void lvwPermissions_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        if (!_permissionsInitialized) { return; }

        if (_editedRole != null)
        {
            var right = (global::GalsaNex.Security.SecurityRight)e.Item.Tag;
            _editedRole.SetIsAllowed(right, e.Item.Checked);

            foreach (ListViewItem item in lvwPermissions.Items)
            {
                var secInfo = _userPermissionsConfig.LookupInfo((global::GalsaNex.Security.SecurityRight)item.Tag);
                item.Checked = _editedRole.GetIsAllowed((global::GalsaNex.Security.SecurityRight)item.Tag) 
                               || _editedRole.GetIsAllowedByAlternateRight(secInfo)
                               || _editedRole.GetIsAllowedByUnmappedRight(secInfo);
                //reads as if disabled, but we dont disable the item to allow tooltips to show up
                item.ForeColor = _editedRole.GetIsAllowedByAlternateRight(secInfo) ? Color.DarkGray : Color.Black;
            }
        }
        // Only the toggled item's font follows its check state; the loop above does not restyle
        // fonts.
        e.Item.Font = new Font(e.Item.Font, e.Item.Checked ? FontStyle.Bold : FontStyle.Regular);
    }

    /// <summary>
    /// Requires a non-blank name, saves, clears cached role lists, reloads and reselects the saved
    /// role so the editor shows the stored copy.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            if (string.IsNullOrWhiteSpace(txtRoleName.Text))
            {
                Forms.MessageBoxOK.ShowMessageBox("Error", "Please, enter the 'Role Name' field before saving", ParentForm);
                txtRoleName.Focus();
                return;
            }
            if (_editedRole != null)
            {
                // Name and description are copied only when the name box is enabled, which
                // EditRole ties to _canEdit.
                if (txtRoleName.Enabled)
                {
                    _editedRole.Title = txtRoleName.Text;
                    _editedRole.Description = txtDescription.Text;
                }
                // Save returns the stored instance, which replaces the edited one.
                _editedRole = _editedRole.Save();
                DataCache.ClearType<List<RoleInfo>>();
                LoadRoles(_org, chkShowCorp.Checked);
                SelectRoleInList(_editedRole);
            }
        }
        catch (Exception ex)
        {
            Forms.ExceptionDialog.DisplayException(ex, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Looks in the team or custom list by id; selecting the item fires
    /// lvwRoles_SelectedIndexChanged, which reloads the role. Built-in roles appear in neither
    /// list, so nothing gets selected for them.
    /// </summary>
    private void SelectRoleInList(Role role)
    {
        var list = role.IsTeam ? lvwTeams : lvwRoles;
        lvwRoles.SelectedItems.Clear();
        foreach (ListViewItem item in list.Items)
        {
            if (((RoleInfo)item.Tag).Id == role.Id)
            {
                item.Selected = true;
                return;
            }
        }
    }

    private void editorControl1_NewButtonClicked(object sender, EventArgs e)
    {
        AddNewRoleTeam(sender == ctlEditRoles);
    }

    /// <summary>
    /// Creates an unsaved role or team and opens it with an empty name box, so the Save check makes
    /// the user type a name.
    /// </summary>
    private void AddNewRoleTeam(bool isRole)
    {
        var orgId = UserIdentity.LoggedInUser.OrganizationId;
        // Whole seconds since the start of 2000 in hex joined to the user's org id, e.g. org 42
        // and 760000000 seconds give "42-2D4CAE00".
        var timePts = (int)(DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalSeconds);
        var uniqueName = string.Format("{0}-{1:X}", orgId, timePts);
        _editedRole = Role.Create(uniqueName, _newRoleOrgId, _newRoleDivisionGuid, _newRoleScope, isRole);
        EditRole(_editedRole);
        txtRoleName.Text = "";
        txtRoleName.Focus();
    }
    /// <summary>
    /// Builds the same org-and-seconds value as AddNewRoleTeam and returns an unsaved copy of role
    /// under the current new-role scope, org and division.
    /// </summary>
    private Role CreateCopy(Role role)
    {
        var orgId = UserIdentity.LoggedInUser.OrganizationId;
        var timePts = (int)(DateTime.Now.Subtract(new DateTime(2000, 1, 1)).TotalSeconds);
        var uniqueName = string.Format("{0}-{1:X}", orgId, timePts);
        return Role.CreateCopy(uniqueName, _newRoleOrgId, _newRoleDivisionGuid, _newRoleScope, role);
    }

    /// <summary>
    /// Deletes the item selected in the list whose editor strip raised the event; with nothing
    /// selected DeleteRole gets null and does nothing.
    /// </summary>
    private void editorControl1_DeleteButtonClicked(object sender, EventArgs e)
    {
        var list = sender == ctlEditRoles ? lvwRoles : lvwTeams;
        var info = GetSelectedRole(list);
        DeleteRole(info);
    }
    /// <summary>
    /// Reloads the role by id, asks for confirmation, then marks it deleted, saves, reloads the
    /// lists and clears the editor.
    /// </summary>
    private void DeleteRole(RoleInfo roleInfo)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            Role role = null;
            if (roleInfo != null)
            {
                role = Role.Get(roleInfo.Id);
            }

            if (role != null)
            {
                var roleOrTeam = role.IsRole ? "role" : "team";
                var msg = "This will permanently delete this " + roleOrTeam + " : " + role.Title + ".\r\n\r\nContinue?";

                if (Forms.MessageBoxYesNo.ShowMessageBox("Confirm Delete", msg, ParentForm, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    role.MarkAsDeleted();
                    role.Save();
                    DataCache.ClearType<List<RoleInfo>>();
                    LoadRoles(_org, chkShowCorp.Checked);
                    EditRole(null);
                }
            }
        }
        catch (Exception ex)
        {
            Forms.ExceptionDialog.DisplayException(ex, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// Keeps group "select all" items and report flags in step with user checks; ignored until the
    /// reports list has been filled from a role.
    /// </summary>
    private void LvwReportsItemChecked(object sender, ItemCheckedEventArgs e)
    {
        if (!_reportsInitialized) { return; }
        // Gray items belong to a checked group header; an attempt to uncheck them is undone in the
        // else branch.
        if (e.Item.ForeColor != Color.Gray)
        {
            // A checked header grays and checks the rest of its group; unchecking it turns them
            // black and unchecks them, which routes each through this handler again.
            if (e.Item.Tag is string && e.Item.Group != null)
            {
                foreach (ListViewItem item in e.Item.Group.Items)
                {
                    if (item != e.Item)
                    {
                        item.ForeColor = e.Item.Checked ? Color.Gray : Color.Black;
                        item.Font = new Font(item.Font, FontStyle.Regular);
                        if (item.Index >= 0)
                        {
                            item.Checked = e.Item.Checked;
                        }
                    }
                }
            }
            e.Item.Font = new Font(e.Item.Font, e.Item.Checked ? FontStyle.Bold : FontStyle.Regular);
            if (_editedRole != null)
            {
                // Report items store their security index on the role and header items store the
                // group key.
                if (e.Item.Tag is ReportInfo reportInfo)
                {
                    _editedRole.SetReportAllowed(reportInfo.SecurityIndex, e.Item.Checked);
                }
                else
                {
                    _editedRole.SetReportAllowed((string)e.Item.Tag, e.Item.Checked);
                }
            }
        }
        else
        {
            //we dont want sub groups to be unchecked!
            e.Item.Checked = true;
        }
    }

    /// <summary>
    /// All Reports disables the report list and, when turned on for an edited role, checks every
    /// report item; turning it off leaves the item checks as they are.
    /// </summary>
    private void chkAllowAllReports_CheckedChanged(object sender, EventArgs e)
    {
        chkAllowAllReports.Font = new Font(chkAllowAllReports.Font, chkAllowAllReports.Checked ? FontStyle.Bold : FontStyle.Regular);
        lvwReports.Enabled = !chkAllowAllReports.Checked;
        if (_editedRole != null)
        {
            _editedRole.AllowAllReports = chkAllowAllReports.Checked;
            if (_editedRole.AllowAllReports)
            {
                foreach (ListViewItem item in lvwReports.Items)
                {
                    item.Checked = true;
                }
            }
        }
    }

    /// <summary>
    /// For a role the user may not edit, a click keeps the current value; before initialization
    /// changes pass so programmatic filling works.
    /// </summary>
    private void lvwReports_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (_editedRole != null && !_canEdit)
        {
            if (_reportsInitialized)
            {
                e.NewValue = e.CurrentValue;
            }
        }
    }

    /// <summary>
    /// Same guard as the report list: non-editable roles keep their permission checks once the list
    /// is initialized.
    /// </summary>
    private void lvwPermissions_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (_editedRole != null && !_canEdit)
        {
            if (_permissionsInitialized)
            {
                e.NewValue = e.CurrentValue;
            }
        }
    }

    /// <summary>
    /// An existing role is reloaded from the store, dropping unsaved edits; a new or absent role
    /// clears the editor.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        if (_editedRole != null && !_editedRole.IsNew)
        {
            ShowRoleById(_editedRole.Id);
        }
        else
        {
            EditRole(null);
        }
    }

    /// <summary>
    /// Fills the permission or report list on first showing when EditRole skipped it because the
    /// list handle did not exist yet.
    /// </summary>
    private void radTabStrip1_TabSelected(object sender, EventArgs args)
    {
        if (radTabStrip1.SelectedPage == tpPermissions)
        {
            if (!_permissionsInitialized)
            {
                UpdatePermissions(_editedRole);
            }
        }
        else if (radTabStrip1.SelectedPage == tpReports)
        {
            if (!_reportsInitialized)
            {
                UpdateReports(_editedRole);
            }
        }
    }

    /// <summary>
    /// Lets the user choose which built-in roles of the new-role scope are shown for the org; roles
    /// in use by the org cannot be moved out of the selected side.
    /// </summary>
    private void btnShowHide_Click(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.Default;

            var twd = new Forms.TwoWaySelectionDialog();
            var builIn = RoleList.GetBuiltIn(_newRoleScope).OrderBy(x => x.DisplayTitle);
            var rolesWithUser = GetOrganizationRolesInUseCommand.GetList(_org.OrganizationId);
            var hiden = OrganizationHideRoleList.GetHiddenRolesAndTeams(_newRoleOrgId);

            var kvpList = new List<Forms.KeyValueItems>();
            kvpList.AddRange(builIn.Select(x => new Forms.KeyValueItems
            {
                Key = x.Id,
                Display = x.DisplayTitle,
                Selected = hiden.FirstOrDefault(y => y.RoleId == x.Id) == null,
                CantBeDeselected = rolesWithUser.Any(y => y == x.Id)
            }));
            var initData = new Forms.InitData()
            {
                Title = "Show/Hide Built-in Roles",
                Header = @"To activate a Built-in Role for your facility, select the role in the Available Roles field and move it to the Selected Roles field using the center arrows.",
                AvailableCaption = "Available Roles",
                SelectedCaption = "Selected Roles",
                Items = kvpList
            };

            if (twd.ShowDialog(initData, ParentForm) == DialogResult.OK)
            {
                // Each role is shown or hidden by its final selection, then the list is saved and
                // the roles reloaded.
                foreach (var kvp in kvpList)
                {
                    if (kvp.Selected)
                    {
                        hiden.ShowRoleOrTeam(kvp.Key);
                    }
                    else
                    {
                        hiden.HideRoleOrTeam(kvp.Key);
                    }
                }
                hiden.ApplyEdit();
                hiden.Save();
                DataCache.ClearType<List<RoleInfo>>();
                LoadRoles(_org, chkShowCorp.Checked);
                EditRole(null);
            }
        }
        catch (Exception es)
        {
            Forms.ExceptionDialog.DisplayException(es, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Lets the user choose members of the edited role from the org's users, listed as "LastName,
    /// FirstName"; a user starts selected only with an active link to the role.
    /// </summary>
    private void btnSelectMembers_Click(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.Default;

            var twd = new Forms.TwoWaySelectionDialog();
            var users = _org.GetUserList(true);
            var usersByRole = UserRoleList.GetUsersLinkedToRole(_editedRole.Id);
                    
            var kvpList = new List<Forms.KeyValueItems>();
            kvpList.AddRange(users.Select( x => 
            {
                var item = new Forms.KeyValueItems();
                item.Key = x.ContactGuid;
                item.Display = string.Join(", ", x.LastName, x.FirstName);
                item.Selected = usersByRole.FirstOrDefault(y => y.UserId == x.ContactGuid && y.IsLinkActive) != null;
                return item;
            } ));
            var initData = new Forms.InitData()
            {
                Title = "Select Members",
                Header = @"To add users to this role or team, select the user in the User field and move them to the Members field using the center arrows.",
                AvailableCaption = "Users",
                SelectedCaption = "Members",
                Items = kvpList
            };

            if (twd.ShowDialog(initData, ParentForm) == DialogResult.OK)
            {
                // Every user is either added to or removed from the role by the final selection,
                // then the links are saved and the grid and delete button refreshed.
                foreach (var kvp in kvpList)
                {
                    if (kvp.Selected)
                    {
                        usersByRole.AddUserToRole(kvp.Key);
                    }
                    else
                    {
                        usersByRole.DeleteWhereUserId(kvp.Key);
                    }
                }
                usersByRole.ApplyEdit();
                usersByRole.Save();
                DataCache.ClearType<List<RoleInfo>>();
                UpdateMembers(_editedRole);
                UpdateDeleteButtonState(_editedRole);
            }
        }
        catch (Exception es)
        {
            Forms.ExceptionDialog.DisplayException(es, ParentForm);
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Delete is enabled only for an editable, already saved role with no members, on the strip
    /// above the list that holds it.
    /// </summary>
    private void UpdateDeleteButtonState(Role role)
    {
        var state = _canEdit && !role.IsNew && !_hasMembers;
        if (role.IsRole)
        {
            ctlEditRoles.DeleteButtonEnable = state;
        }
        else
        {
            ctlEditTeams.DeleteButtonEnable = state;
        }            
    }

    /// <summary>
    /// Opens an unsaved copy of the edited role; it is stored only when Save is pressed.
    /// </summary>
    private void btnCreateCopy_Click(object sender, EventArgs e)
    {
        if (_editedRole == null) { return;}
        var newRole = CreateCopy(_editedRole);
        EditRole(newRole);
        txtRoleName.Focus();
    }
    /// <summary>
    /// Reloads the lists so corporate custom roles are added or dropped with the box.
    /// </summary>
    private void chkShowCorp_CheckedChanged(object sender, EventArgs e)
    {
        LoadRoles(_org, chkShowCorp.Checked);
    }
}
