/*
 * A dialog for changing a wound's status. The constructor fills the read-only labels, binds the
 * status and resolution-reason combo boxes to their enums, loads the treatments linked to the
 * wound into the grid, and then sets the layout. Each status change re-checks whether Save may be
 * enabled and shows the reason, grid and select-all controls only for Resolved. On Save, Resolved
 * builds a ResolveData from the checked treatments and sends it through ResolveWoundCommand. Any
 * other status only copies the date, notes and status onto the PatientWound passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement
{
    public partial class ChangeStatusWoundDialog : SkinnedFormBase
    {
        private readonly PatientWound _wound;
        /// <summary>
        /// Filled by LoadLinkedOrders and bound to grdOrders. ResolveWound later reads the checked
        /// rows back from this list.
        /// </summary>
        private TreatmentInfoForWoundList _treatForWoundList;
        private Guid _patientGuid;

        public ChangeStatusWoundDialog(PatientWound wound, string patientName, Guid patientGuid) : base()
        {
            InitializeComponent();
            _wound = wound;
            _patientGuid = patientGuid;
            dtDateTime.CustomFormat = DateFormat.ShortDateFormat + " " + DateFormat.ShortTimeFormat;
            lblResident.Text = patientName;
            lblWoundLocation.Text = _wound.FullLocation;
            lblWoundType.Text = _wound.Type.Description();
            // Order matters here: the combos must be bound before UpdateControlsVisibility casts
            // their SelectedValue, and _wound must already be set because binding starts from its
            // current status.
            this.PrepareComboboxes();
            this.LoadLinkedOrders();
            this.UpdateControlsVisibility();
        }

        private void PrepareComboboxes()
        {
            // Undefined is left out of the status choices, while the reason combo starts on
            // Undefined so that a reason must be picked explicitly.
            var blackListForStatusCbs = new List<Enum>() { WoundStatus.Undefined };
            ComboBoxHelper.BindEnum(cbWoundStatus, _wound.Status, blackListForStatusCbs);
            cbWoundStatus.SelectedValueChanged += CbWoundStatus_SelectedValueChanged;
            ComboBoxHelper.BindEnum(cbResolutionReason, WoundResolutionReason.Undefined, "--SELECT--");
            cbResolutionReason.SelectedValueChanged += (s, e) => this.UpdateSaveButtonAvailability();
        }

        public WoundResolutionReason WoundResolutionReason
        {
            get => (WoundResolutionReason)cbResolutionReason.SelectedValue;
        }

        public WoundStatus WoundStatus
        {
            get => (WoundStatus)cbWoundStatus.SelectedValue;
        }

        private void UpdateSaveButtonAvailability()
        {
            bool? updateEnable;
            // Save is enabled only when the status differs from the wound's current one and is not
            // Undefined, and, for Resolved, a reason other than Undefined is chosen. For example,
            // choosing Resolved while the reason is still Undefined keeps Save disabled.
            updateEnable = this.WoundStatus != _wound.Status && this.WoundStatus != WoundStatus.Undefined &&
                    (this.WoundStatus != WoundStatus.Resolved || (this.WoundStatus == WoundStatus.Resolved && this.WoundResolutionReason != WoundResolutionReason.Undefined));
            this.btnSave.Enabled = updateEnable.Value;
        }

        private void UpdateControlsVisibility()
        {
            bool isResolved = this.WoundStatus == WoundStatus.Resolved;
            this.lblResolutionReason.Visible = isResolved;
            this.cbResolutionReason.Visible = isResolved;
            this.grdOrders.Visible = isResolved;
            this.lblGridDescription.Visible = isResolved;
            this.chkSelectAll.Visible = isResolved;

            // When resolved, the top panel gets a fixed 230 px and the grid row takes the rest.
            // Otherwise the top panel takes everything and the grid row drops to 0%. Setting
            // ClientSize and MinimumSize together lets the window shrink to 560x300 or grow to
            // 560x500.
            tlpBaseLayout.RowStyles[0] = new RowStyle(isResolved ? (SizeType.Absolute) : (SizeType.Percent), isResolved ? (230F) : (100F));
            tlpBaseLayout.RowStyles[2] = new RowStyle(SizeType.Percent, isResolved ? (100F) : (0F));
            this.ClientSize = this.MinimumSize = new System.Drawing.Size(560, isResolved ? 500 : 300);
        }

        private void CbWoundStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            this.UpdateSaveButtonAvailability();
            this.UpdateControlsVisibility();
        }


        private void LoadLinkedOrders()
        {
            this.ExecuteLongOperation(() =>
            {
                // The grid's check-box column is bound to IsSelected, so ticks made in the grid
                // are what ResolveWound filters on.
                _treatForWoundList = TreatmentInfoForWoundList.GetLinkedToWound(_wound.Id);
                grdOrders.DataSource = _treatForWoundList;
            });
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool value = chkSelectAll.Checked;
            var col = grdOrders.Columns["clmSelected"];
            if (col != null)
            {
                // Sets the clmSelected cell in every row to the check box's state, which flows
                // into each item's IsSelected.
                foreach (var row in grdOrders.Rows)
                    row.Cells[col.Index].Value = value;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Resolved goes through the command together with the chosen treatments. Any other
            // status is only written onto _wound for the caller.
            if (this.WoundStatus == WoundStatus.Resolved)
                this.ExecuteLongOperation(ResolveWound);
            else
                SaveChanges();
            this.DialogResult = DialogResult.OK;
        }

        private void SaveChanges()
        {
            _wound.AquiredDateTime = dtDateTime.Value;
            _wound.Notes = edtNotes.Text;
            _wound.Status = this.WoundStatus;
        }

        private void ResolveWound()
        {
            // If no rows are checked, TreatmentsToDC is sent as an empty list.
            var selectedTreatmentsToResolve = _treatForWoundList.Where(x => x.IsSelected)
                .Select(x => x.TreatmentGuid).ToList();

            var resolveData = new ResolveData
            {
                Date = dtDateTime.Value,
                Notes = edtNotes.Text,
                ResolutionReason = WoundResolutionReason,
                Status = WoundStatus,
                TreatmentsToDC = new MobileList<Guid>(selectedTreatmentsToResolve),
                WoundGuid = _wound.Id,
                OldStatus = _wound.Status,
                PatientGuid = _patientGuid
            };
            resolveData.ObjectVersion = _wound.Version;
            ResolveWoundCommand.Resolve(resolveData, UserIdentity.LoggedInUser.ContactGUID);
        }
    }
}
