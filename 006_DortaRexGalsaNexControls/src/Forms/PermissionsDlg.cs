/*
 * Shows, read-only, which permissions a user gets through their roles. The constructor puts the
 * user and role names into labels, stores the roles and builds the list once. Settings are loaded
 * from the current feature list, and only their facility groups are walked. Each right in a group
 * is listed only when at least one role allows it, and a group is shown only if it has at least
 * one listed right.
 */
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class PermissionsDlg
        : SkinnedFormBase
    {
        #region fields

        private System.Collections.Generic.List<Dictionary<SecurityGroup, string>> _securityGroupDicts;
        private GetUserPermissionSettings _userPermissionsConfig;
        private IEnumerable<RoleInfo> _roles;

        #endregion fields

        #region constructors

        public PermissionsDlg(string userName, string roleNames, IEnumerable<RoleInfo> roles)
        {
            InitializeComponent();
            // Stops before any data is loaded when DesignMode reports true, leaving the labels and
            // list empty.
            if (DesignMode) return;
            this.txtUser.Text = userName;
            this.txtRoles.Text = roleNames;
            _roles = roles;
            CreatePermissionsList();
        }

        #endregion constructors

        #region Methods

        private void CreatePermissionsList()
        {
            // A list of group dictionaries, so more sources can be walked by the same loops; here
            // it holds exactly one entry.
            _securityGroupDicts = new System.Collections.Generic.List<Dictionary<SecurityGroup, string>>();
            _userPermissionsConfig = GetUserPermissionSettings.Get(EnvironmentInfo.FeatureList);

            _securityGroupDicts.Add(_userPermissionsConfig.FacilityGroups);

            FillPermissionsList();
        }

        private bool IsPermissionAllowed( SecurityRight tag )
        {
            // Looked up once per right, because two of the three role checks take this info rather
            // than the raw right.
            var info = _userPermissionsConfig.LookupInfo(tag);

            // With no roles, FirstOrDefault yields null, so every right is denied and the dialog
            // shows no groups.
            var role = _roles.FirstOrDefault(
                x => x.GetIsAllowed(tag)
                    || x.GetIsAllowedByAlternateRight(info)
                    || x.GetIsAllowedByUnmappedRight(info)
                );

            return role != null;
        }

        private void FillPermissionsList()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // Pairs with EndUpdate in the finally block, so the list redraws once and the
                // cursor is restored even when an exception is rethrown.
                this.lvwPermissions.BeginUpdate();
                this.lvwPermissions.Items.Clear();
                this.lvwPermissions.Groups.Clear();

                foreach (var securityGroupDict in this._securityGroupDicts)
                {
                    foreach (var securityGroup in securityGroupDict)
                    {
                        var group = new ListViewDataItemGroup(
                            Glossary.ApplyGlossary(securityGroup.Value)
                        );
                        // Starts true and becomes false once any item lands in this group.
                        var hasRights = true;

                        foreach (var securityRightTitle in _userPermissionsConfig.GetSecurityRightTitles(securityGroup.Key))
                        {
                            if (IsPermissionAllowed(securityRightTitle.Key))
                            {
                                var item = new ListViewDataItem(Glossary.ApplyGlossary(securityRightTitle.Value))
                                {
                                    Tag = securityRightTitle.Key
                                };
                                this.lvwPermissions.Items.Add(item);
                                item.Group = group;
                                hasRights = false;
                            }
                        }

                        if (!hasRights)
                        {
                            // Groups whose rights all failed the role check are never added.
                            this.lvwPermissions.Groups.Add(group);
                        }
                    }
                }
            }
            catch ( Exception ex)
            {
                // Logs and rethrows, so a failure here also fails the constructor.
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                this.lvwPermissions.EndUpdate();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion Methods
    }
}
