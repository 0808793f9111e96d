/*
 * Lets the user pick organizations from a static list, either in code by id or through a
 * MultiSelectPopup. SetSelection replaces the selection, rebuilds the comma-joined text and marks
 * a change. OnOrganizationChanged raises OrganizationChanged only when a change is marked and then
 * clears the mark. As a result, edits made in the popup are reported once, when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Base;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class OrganizationEntry : MultiSelectEntry {
        public class SelectedOrganizationEventArgs : EventArgs {
            public IEnumerable<OrganizationInfoForRoles> Items { get; set; }
        }

        /// <summary>
        /// Loaded once for the type and shared by every instance.
        /// </summary>
        private static readonly OrganizationInfoForRoles[] _organizations = OrganizationInfoForRoles.GetOrganizations();
        private readonly List<OrganizationInfoForRoles> _selectedOrganization = new List<OrganizationInfoForRoles>();
        private bool _selectionWasChanged;
        private IContainer components;

        public event EventHandler<SelectedOrganizationEventArgs> OrganizationChanged;

        public OrganizationEntry() {
            InitializeComponent();
        }

        public void SelectOrganizations(IEnumerable<int> orgs) {
#pragma warning disable CS8604
            // Null clears the selection. Ids with no match in _organizations are dropped. The
            // order follows _organizations, so duplicate ids add nothing.
            SetSelection(orgs != null
                ? _organizations.Where(org => orgs.Contains(org.OrganizationId))
                : new OrganizationInfoForRoles[0]);
#pragma warning restore CS8604
            // Always raises the event, since SetSelection marks a change even when the same
            // organizations are chosen again.
            OnOrganizationChanged();
        }

        /// <summary>
        /// Exposes the live list, whose contents change with later selections.
        /// </summary>
        public IEnumerable<OrganizationInfoForRoles> SelectedOrganizations => _selectedOrganization;

        public void ShowPopup() {
            var popup = new MultiSelectPopup {
                ParentControl = this,
                Title = "Select Organizations",
                AllItems = _organizations,
                SelectedKeys = _selectedOrganization.Select(o => o.Key).ToArray(),
                Width = Width
            };
            popup.SelectionWasChanged += (s, e) =>
                SetSelection(e.Items.Select(kv => (OrganizationInfoForRoles) kv));
            // One event on close covers every toggle made in the popup, and none is raised if
            // nothing changed.
            popup.FormClosing += (s, e ) => OnOrganizationChanged();
            popup.Show();
        }

        protected override void OnPopup() {
            ShowPopup();
        }

        private void SetSelection(IEnumerable<OrganizationInfoForRoles> selection) {
            _selectedOrganization.Clear();
            _selectedOrganization.AddRange(selection);
            // Example: organizations titled A and B give "A, B"; an empty selection gives an empty
            // string.
            Text = string.Join(", ", _selectedOrganization.Select(org => org.DisplayTitle));
            _selectionWasChanged = true;
        }

        private void OnOrganizationChanged() {
            if (_selectionWasChanged) {
                OrganizationChanged?.Invoke(this, new SelectedOrganizationEventArgs {
                    Items = _selectedOrganization
                });
                _selectionWasChanged = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
        }
    }
}
