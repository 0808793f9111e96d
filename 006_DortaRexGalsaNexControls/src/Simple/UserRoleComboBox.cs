/*
 * Lists the roles for an organization scope under a "-- SELECT --" placeholder at index 0 and
 * exposes the chosen role id through the bindable SelectedRole. Changing OrgScope, or setting
 * CurrentALC to a facility, rebuilds the items through Reset, which gets its roles from GetRoles.
 * Until OrgScope is non-empty, only the placeholder is listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class UserRoleComboBox : ComboBox
    {
        private string _orgScope;
        private AssistedLivingCenter _selAlc;

        public UserRoleComboBox()
        {
            InitializeComponent();
            this.ValueMember = "Role";
            this.DisplayMember = "Title";
            // OrgScope is still null here, so this leaves just the placeholder.
            Reset();
        }
        public void Reset()
        {
            Items.Clear();
            Items.Add("-- SELECT --");
            if (!string.IsNullOrEmpty(OrgScope))
            {
                var roleList = GetRoles();
                if (roleList != null)
                {

                    foreach (RoleInfo item in roleList)
                        this.Items.Add(item);

                    // Leaves nothing selected after loading, not even the placeholder.
                    SelectedIndex = -1;
                }
            }
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }
        private List<RoleInfo> GetRoles()
        {
            // Scope "F" with a facility uses that facility's supported roles. Any other scope asks
            // for the current organization's visible roles, using organization id 0 when there is
            // no current organization.
            if ((CurrentALC != null) && OrgScope == "F")
                return CurrentALC.GetSupportedRoles();

            return RoleList.GetRolesForOrg(EnvironmentInfo.CurrentOrganization?.OrganizationId ?? 0, null, OrgScope, BuiltInFlag.IncludeOnlyVisible);
        }


        /// <summary>
        /// Reads fall back to the environment's current facility when none was set. Setting null
        /// stores null without rebuilding the list.
        /// </summary>
        public AssistedLivingCenter CurrentALC { set { _selAlc = value; if (_selAlc != null) Reset(); } get { return _selAlc ?? EnvironmentInfo.CurrentFacility; } }


        /// <summary>
        /// Hide the property
        /// </summary>
        [ReadOnly(true)]
        public override int SelectedIndex { get { return base.SelectedIndex; } set { base.SelectedIndex = value; } }
        /// <summary>
        /// The placeholder is a string, so it reads as null here.
        /// </summary>
        public RoleInfo SelectedItem { get { return base.SelectedItem as RoleInfo; } }
        public string SelectedText
        {
            get
            {
                if (base.SelectedItem as RoleInfo != null)
                    return SelectedItem.Title;
                else
                    return string.Empty;
            }
        }
        public string LookupRoleName(string roleId)
        {
            foreach (var item in Items)
            {
                if (item is RoleInfo && ((RoleInfo)item).Role == roleId)
                    return ((RoleInfo)item).Title;
            }
            return null;
        }
        [Browsable(true)]
        public string OrgScope
        {
            get { return _orgScope; }
            set
            {
                // Assigning the same scope again does not rebuild, and in the designer the list is
                // never loaded.
                if (_orgScope != value)
                {
                    _orgScope = value;
                    if (!this.DesignMode)
                        Reset();
                }
            }
        }

        [Bindable(true)]
        public string SelectedRole
        {
            get
            {
                if (SelectedItem == null)
                    return null;
                else
                    return SelectedItem.Role;
            }
            set
            {
                if (!this.DesignMode)
                {
                    // Index 0 is the placeholder, chosen when the value is empty or matches no
                    // role. The loop does not stop at a match, so the last item with that role
                    // wins. For example, "ADM" found at index 2 selects 2, while "XYZ" selects 0
                    // and the getter then returns null.
                    int idx = 0;
                    if (!string.IsNullOrEmpty(value))
                    {
                        for (int i = 0; i < Items.Count; i++)
                        {
                            if (Items[i] is RoleInfo && ((RoleInfo)Items[i]).Role == value)
                            {
                                idx = i;
                            }
                        }
                    }
                    SelectedIndex = idx;
                }
            }
        }
    }
}
