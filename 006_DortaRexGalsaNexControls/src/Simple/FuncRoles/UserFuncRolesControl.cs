/*
 * Keeps three things in step: a comma-separated list of role GUIDs, the Selected flags on a role
 * collection, and the names shown as the control's text. Assigning either AllRoles or
 * RestrictedRoleList re-applies the list to the roles through UpdateSelectedItems. Opening the
 * popup hands it the same role objects. The popup's selection event then rewrites the text and the
 * GUID list and raises UserRolesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.FuncRoles;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
    public partial class UserFuncRolesControl : MultiSelectEntry
    {
        private string _restrictedRoleList = string.Empty;
        private IEnumerable<IFuncRoleSelector> _allRoles = new List<IFuncRoleSelector>();

        public event EventHandler UserRolesChanged;

        public FuncRoleColumns VisibleColumns { get; set; } = FuncRoleColumns.Name;
        public string Title { get; set; } = "Select Roles";

        public UserFuncRolesControl()
        {
            InitializeComponent();
        }

        public bool UserIconsVisible { get; set; }

        public bool ColumnHeadersVisible { get; set; }

        public bool GridLinesVisible { get; set; }

        [System.ComponentModel.Bindable(true)]
        public string RestrictedRoleList
        {
            get { return _restrictedRoleList; }
            set
            {
                _restrictedRoleList = value;
                // The list can be set before AllRoles. The default empty collection selects
                // nothing, and the AllRoles setter re-applies the stored list later.
                UpdateSelectedItems(_allRoles, _restrictedRoleList);
            }
        }

        public FuncRoleType? RoleTypes { get; set; }

        /// <summary>
        /// Yields null when AllRoles was set to null. The Where filter is re-evaluated each time it
        /// is enumerated, so it reflects the current flags.
        /// </summary>
        public IEnumerable<IFuncRoleSelector> SelectedRoles => _allRoles?.Where(ir => ir.Selected);

        public IEnumerable<IFuncRoleSelector> AllRoles
        {
            get { return _allRoles; }
            set
            {
                _allRoles = value;
                UpdateSelectedItems(_allRoles, _restrictedRoleList);
            }
        }

        public bool ShowGroups { get; set; }

        public bool ShowSelection { get; set; }

        public string PreferencesKey { get; set; }

        protected override void OnPopup()
        {
            ShowPopup();
        }

        public void ShowPopup()
        {
            // With no roles no popup opens and nothing changes.
            if (_allRoles is null || !_allRoles.Any())
            {
                return;
            }

            // A null RoleTypes falls back to All. The requested width starts at this control's
            // width, but the popup's Width setter may raise it.
            var popup = new UserFuncRolesPopup(RoleTypes.GetValueOrDefault(FuncRoleType.All), VisibleColumns, _allRoles, FuncRoleColumns.Name, ShowGroups, ShowSelection, PreferencesKey)
            {
                ParentControl = this,
                Title = Title,
                Width = this.Width
            };

            // This handler is the only path by which choices made in the popup reach Text and the
            // GUID list.
            popup.SelectedItemsChanged += OnSelectedItemsChanged;

            popup.Show();
        }

        private void UpdateSelectedItems(IEnumerable<IFuncRoleSelector> roles, string restrictedRoleList)
        {
            // A null collection clears the text but leaves the stored GUID list untouched.
            if (roles == null)
            {
                Text = string.Empty;
                return;
            }

            foreach (var iRole in roles)
            {
                // Clearing every flag first makes roles that are absent from the list end up
                // unselected.
                iRole.Selected = false;
            }

            List<string> names = new List<string>();
            // Names follow the order of the list. For "A,B" where B matches no role, only A is
            // selected and Text shows A's name alone.
            foreach (var roleGuid in restrictedRoleList.ParseGuids(','))
            {
                var role = roles.FirstOrDefault(r => r.Guid.Equals(roleGuid));
                if (role != null)
                {
                    role.Selected = true;
                    names.Add(role.Name);
                }
            }

            Text = string.Join(", ", names);
        }

        private void OnSelectedItemsChanged(object sender, FuncRoleSelectedItemsEventArgs selectedItems)
        {
            List<string> names = new List<string>();
            List<string> guids = new List<string>();
            foreach (var roleSelector in selectedItems.Items)
            {
                names.Add(roleSelector.Name);
                guids.Add(roleSelector.Guid.ToString());
            }

            Text = string.Join(", ", names);
            // Assigning the field instead of the property skips UpdateSelectedItems, so the flags
            // are not recomputed here.
            _restrictedRoleList = string.Join(",", guids);

            UserRolesChanged?.Invoke(this, new EventArgs());
        }
    }
}
