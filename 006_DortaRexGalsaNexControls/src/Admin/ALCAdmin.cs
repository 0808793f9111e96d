/*
 * Admin screen for a pharmacy's assisted living facilities. A list on the left is bound to the
 * pharmacy's facilities, and the Profile, Users and Residents tabs show the selected one. Picking
 * an entry loads the full AssistedLivingCenter into _alc, and DisplaySelectedTabData passes it to
 * the visible tab's control. Pending edits in the profile or users control lock the list. Setting
 * Pharmacy rebinds the list, and so does a facility change or addition reported by the profile
 * control.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System.Linq;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Admin
{
    public partial class ALCAdmin : BaseControls.Base
    {
        #region Pharmacy
        private Pharmacy _pharmacy;
        private ManageUsers alcUserAdmin1;
        /// <summary>
        /// Facility currently shown, fetched in full on selection; null until the first selection.
        /// FacilityAdded also sets it so the rebind can select the new facility.
        /// </summary>
        private AssistedLivingCenter _alc;
        public Pharmacy Pharmacy
        {
            get { return _pharmacy; }
            set
            {
                _pharmacy = value;
                // A null pharmacy is stored but leaves the list as it was, since the rebind reads
                // _pharmacy.OrganizationId.
                if (_pharmacy != null)
                {
                    BindFacilityList();
                }
            }
        }
        #endregion
        public ALCAdmin(Pharmacy pharmacy)
        {
            InitializeComponent();
            alcManagementControl1.Enabled = (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.SetupFacilities));
            alcManagementControl1.Pharmacy = pharmacy;
            alcManagementControl1.FacilityChanged += OnFacilityChanged;
            alcManagementControl1.OnPendingChange += AlcManagementControl1_OnPendingChange;
            alcManagementControl1.FacilityAdded += AlcManagementControl1_FacilityAdded;

            alcUserAdmin1 = new ManageUsers(pharmacy);
            tpUsers.Controls.Add(alcUserAdmin1);
            // Needs the EditUsers right and also an enabled profile control, which in turn needs
            // SetupFacilities.
            alcUserAdmin1.Enabled = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditUsers) && alcManagementControl1.Enabled;
            alcUserAdmin1.OnPendingChange += _alcUserAdmin1_OnPendingChange;
            // Assigned last, after both child controls exist and their handlers are wired, so the
            // binding and any selection it raises run with alcUserAdmin1 already in place.
            Pharmacy = pharmacy;
        }

        private void AlcManagementControl1_FacilityAdded(object sender, AssistedLivingCenter e)
        {
            _alc = e;
            BindFacilityList();
        }

        private void _alcUserAdmin1_OnPendingChange(object sender, bool value)
        {
            // The list is enabled only when neither editor has pending changes: each handler joins
            // its own flag with the other control's. For example, users report false while the
            // profile still has pending changes, so the list stays disabled.
            organizationListListBox.Enabled = !value && !alcManagementControl1.HasPendingChanges;
        }

        private void AlcManagementControl1_OnPendingChange(object sender, bool value)
        {
            organizationListListBox.Enabled = !value && !alcUserAdmin1.HasPendingChanges;
        }

        private void OnFacilityChanged(object sender, EventArgs e)
        {
            BindFacilityList();
        }

        private void BindFacilityList()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The rebind selects the first facility, whose handler replaces _alc, so the
                // remembered facility is read first.
                var alc = _alc;
                // Checked passes true and keeps every status; unchecked passes false and then also
                // drops Archive and InActive entries.
                if (chkIncludeInactiveFacilities.Checked)
                {
                    organizationListBindingSource.DataSource =
                        OrganizationList.GetACLListForPharmacy(_pharmacy.OrganizationId, true);
                }
                else
                {
                    organizationListBindingSource.DataSource =
                       OrganizationList.GetACLListForPharmacy(_pharmacy.OrganizationId, chkIncludeInactiveFacilities.Checked)
                           .ExceptStatus(OrganizationStatus.Archive, OrganizationStatus.InActive);
                }
                // Matched by GUID, not by reference, because the rebind fills the list with new
                // OrganizationInfo items.
                if (alc != null && organizationListListBox.Items.Cast<OrganizationInfo>().FirstOrDefault(o => o.OrganizationGuid.Equals(alc.OrganizationGUID)) is
                    OrganizationInfo found)
                {
                    organizationListListBox.BeginUpdate();
                    // Clearing first makes the next assignment a real change, so the selection
                    // handler runs for the found item even if it is the first entry, which the
                    // rebind already selected.
                    organizationListListBox.SelectedIndex = -1;
                    organizationListListBox.SelectedItem = found;
                    organizationListListBox.EndUpdate();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void organizationListListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // With an empty list or no selection, _alc and the tabs keep their last facility.
                if (organizationListListBox.Items.Count > 0 && organizationListListBox.SelectedValue != null)
                {
                    // SelectedValue holds OrganizationId because ValueMember is OrganizationId,
                    // and a fresh AssistedLivingCenter is fetched on each change.
                    _alc = OrganizationBase.Get<AssistedLivingCenter>(int.Parse(organizationListListBox.SelectedValue.ToString()));
                    DisplaySelectedTabData();
                }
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

        private void DisplaySelectedTabData()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Only the visible tab is loaded, and only when it shows a different facility.
                // Other tabs catch up when they are selected. With no facility selected yet, none is shown.
                if (_alc == null)
                    return;
                if (tabControl1.SelectedTab == tpProfile && alcManagementControl1.ALC?.OrganizationId != _alc.OrganizationId)
                    alcManagementControl1.ALC = _alc;
                else if (tabControl1.SelectedTab == tpUsers && alcUserAdmin1.Alc?.OrganizationId != _alc.OrganizationId)
                    alcUserAdmin1.Alc = _alc;
                else if (tabControl1.SelectedTab == tpResidents && alcResidentManagementControl1.ALC?.OrganizationId != _alc.OrganizationId)
                    Objects.Utils.MultiServerUtils.ExecuteOnServer(_alc.ServerGroup, delegate { alcResidentManagementControl1.ALC = _alc; });
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                DisplaySelectedTabData();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the dialog opens, so the dialog is not shown under
                // the wait cursor.
                Cursor = Cursors.Default;
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void chkIncludeInactiveFacilities_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // BindFacilityList has no catch of its own. Here its exceptions are shown in a
                // dialog, while callers such as the Pharmacy setter let them propagate.
                BindFacilityList();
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
    }
}
