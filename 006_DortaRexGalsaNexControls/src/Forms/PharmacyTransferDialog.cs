/*
 * Lets the user add or edit the pharmacy transfer of the current facility by choosing a
 * destination pharmacy and a scheduled date. OnLoad fetches the facility's existing transfer or
 * creates a new one, caches every organization by guid, and, when the transfer has no staging
 * facility id, builds an unsaved staging facility from the current facility. InitializeControls
 * then binds the transfer and fills the labels from that cache, so it has to run after both are
 * set. Save and delete report their outcome to the caller through DialogResult: Yes means saved
 * and No means deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Transfer;
using DortaRex.GalsaNex.Objects.Commands.Transfer;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class PharmacyTransferDialog : SkinnedFormBase
    {
        #region Fields

        /// <summary>
        /// Organizations keyed by guid, filled in OnLoad from DataCache and read by the lookup
        /// helpers and by save.
        /// </summary>
        IDictionary<Guid, OrganizationInfo> _organizations;
        PharmacyTransfer _pharmacyTransfer;
        /// <summary>
        /// Non-null only when the transfer had no staging facility id at load; that is what makes
        /// save create a staging facility instead of updating the transfer.
        /// </summary>
        AssistedLivingCenter _transferFacility;

        #endregion

        #region Methods

        private static AssistedLivingCenter CreateTransferFacility(AssistedLivingCenter alc)
        {
            if (alc == null)
            {
                throw new ArgumentNullException("alc");
            }

            // The name is capped: "TRANSFER - " is 11 characters, so a 45-character facility name
            // gives 56, and anything over 50 is cut to its first 49.
            string name = "TRANSFER - " + alc.Name;
            if (name.Length > 50)
            {
                name = name.Substring(0, 49);
            }

            // Server group, address lines, city and zip come from the source facility; PharmacyId
            // is filled in later by save.
            var transferFacility = new AssistedLivingCenter
            {
                ServerGroup = alc.ServerGroup
            };

            transferFacility.Name = name;
            transferFacility.Address1 = alc.Address1;
            transferFacility.Address2 = alc.Address2;
            transferFacility.City = alc.City;
            transferFacility.ZipCode = alc.ZipCode;
            transferFacility.Status = OrganizationStatus.Active;

            return transferFacility;
        }

        public PharmacyTransferDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the <see cref="OrganizationInfo"/> objects from the cached data store by organization type.
        /// </summary>
        /// <param name="organizationType">The type of organization to retrieve.</param>
        /// <param name="excludeOrganizationId">An organization id to exclude from the list.</param>
        private IList<OrganizationInfo> GetOrganizationByType(string organizationType, Guid excludeOrganizationId)
        {
            // OrganizationType is matched by substring, the excluded guid is dropped, and the
            // result is sorted by name; InitializeControls uses this to list pharmacies without
            // the source one.
            return
            (from o in
             (from f in _organizations select f.Value)
             where o.OrganizationType.Contains(organizationType) && o.OrganizationGuid != excludeOrganizationId
             orderby o.OrganizationName
             select o
            ).ToList();
        }

        /// <summary>
        /// Gets the name of the organization with the specified id.
        /// </summary>
        private string GetOrganizationName(Guid organizationId)
        {
            var info = (from f in _organizations
                        where f.Key == organizationId
                        select f.Value).FirstOrDefault();

            // An unknown id yields null, which the label shows as empty text.
            return info != null ? info.OrganizationName : null;
        }

        private void InitializeControls()
        {
            // The combo gets its list before the transfer is bound, so the bound ToPharmacyId has
            // items to match against.
            cbPharmacyTo.DataSource = GetOrganizationByType("Pharmacy", _pharmacyTransfer.FromPharmacyId);
            bsData.DataSource = _pharmacyTransfer;

            Caption = _pharmacyTransfer.IsNew ? "Add Pharmacy Transfer" : "Edit Pharmacy Transfer";

            if (_pharmacyTransfer.IsNew)
            {
                // A new transfer defaults to midnight fourteen days from today; the binding
                // carries this into TransferDateTime.
                dtpScheduled.Value = DateTime.Today.AddDays(14);
            }
            else
            {
                // An existing transfer keeps its destination; only the date can change, and delete
                // and the change log become available.
                cbPharmacyTo.Enabled = false;

                btnChangeLog.Visible =
                btnDelete.Visible = true;
            }

            lblFacilityName.Text = GetOrganizationName(_pharmacyTransfer.FacilityId);
            lblPharmacyName.Text = GetOrganizationName(_pharmacyTransfer.FromPharmacyId);
            // Shows the saved staging facility or, when there is none, the name the new one will
            // be given.
            lblStagingFacilityName.Text = _pharmacyTransfer.StagingFacilityId != null
                ? GetOrganizationName(_pharmacyTransfer.StagingFacilityId.Value)
                : _transferFacility.Name;
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            // 1. Mark the transfer to be delete and save it.
            _pharmacyTransfer.IsPharmacyTransferDeleted = true;
            // The command carries the facility and staging ids, and ApplyEdit must come before
            // Save so the pending edit is committed.
            _pharmacyTransfer.CommandToExecute = UpdateAlcShowPharmacyTransferCommand.Delete(_pharmacyTransfer.FacilityId, _pharmacyTransfer.StagingFacilityId);

            _pharmacyTransfer.ApplyEdit();
            _pharmacyTransfer.Save();

            DialogResult = DialogResult.No; // Used to tell calling code that the transfer was deleted.
        }

        [UsedImplicitly]
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // Nothing is loaded or bound unless a current facility is set.
            if (EnvironmentInfo.CurrentFacility != null)
            {
                Guid facilityGuid = EnvironmentInfo.CurrentFacility.OrganizationGUID;
                // The current pharmacy becomes the source pharmacy when a new transfer is created.
                Guid currentPharmacyGuid = EnvironmentInfo.CurrentPharmacy.OrganizationGUID;

                _pharmacyTransfer = PharmacyTransfer.Get(facilityGuid) ??
                                    PharmacyTransfer.Create(facilityGuid, currentPharmacyGuid);

                _organizations = DataCache.GetOrganizations().ToDictionary(o => o.OrganizationGuid);
                _transferFacility = _pharmacyTransfer.StagingFacilityId == null
                    ? CreateTransferFacility(EnvironmentInfo.CurrentFacility)
                    : null;

                InitializeControls();
            }
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // ToPharmacyId is set through the combo binding; with nothing chosen it has no value
            // and saving stops.
            if (!_pharmacyTransfer.ToPharmacyId.HasValue)
            {
                MessageBoxOK.ShowMessageBox("Error", "Select the new Pharmacy before saving.", this, MessageBoxIcon.Stop);

                return;
            }

            // Compared with today's midnight, so any time today passes, e.g. 9 AM today is
            // accepted but yesterday is not.
            if (dtpScheduled.Value < DateTime.Today)
            {
                MessageBoxOK.ShowMessageBox("Error", "The scheduled date can not be in the past.", this, MessageBoxIcon.Stop);

                return;
            }

            if (_transferFacility != null)
            {
                // The staging facility stores the chosen pharmacy's OrganizationId, looked up from
                // its guid in the cache.
                _transferFacility.PharmacyId = (from o in _organizations
                                                where o.Key == _pharmacyTransfer.ToPharmacyId
                                                select o.Value).First().OrganizationId;

                // Create the staging facility & link the staging & main facility.
                CreateTransferFacilityCommand.Create(EnvironmentInfo.CurrentFacility, _transferFacility, _pharmacyTransfer);

                // Clear the organization list cache so the list of organizations is updated (and the
                // transfer facility is not selectable).
                DataCache.ClearType<OrganizationList>(false);
            }
            else
            {
                // Make sure the pharmacy transfer is shown - this can only happen if the transfer
                // was deleted (flagged to be deleted) and then the transfer details are resaved.
                _pharmacyTransfer.CommandToExecute = UpdateAlcShowPharmacyTransferCommand.Update(_pharmacyTransfer.FacilityId, true);

                _pharmacyTransfer.ApplyEdit();
                // The object returned by Save replaces the field, so later actions such as the
                // change log use the saved transfer.
                _pharmacyTransfer = _pharmacyTransfer.Save();
            }

            DialogResult = DialogResult.Yes; // Used to tell calling code that the transfer was saved.
        }

        private void OnShowChangeLogClick(object sender, EventArgs e)
        {
            // The history lookup runs inside the long-operation wrapper and is keyed by the
            // transfer's Id.
            this.ExecuteLongOperation(
                () => ChangeHistoryDialog.ShowHistory(ParentForm, "Pharmacy Transfer", "PharmacyTransfer", _pharmacyTransfer.Id, false, null));
        }

        #endregion
    }
}
