/*
 * Dashboard panel listing lab administrations from a chosen past period, filtered by the "Show
 * Only Result Required" checkbox, and letting a permitted user enter results. A period change
 * stores the interval and reloads, and toggling the checkbox also reloads. GetData passes the date
 * range and the checkbox state to LabAdminList.Get. Selecting a row stores it and toggles the
 * Enter Result button. A click copies the selection into a LabResultInfoForUpdate, opens
 * LabResultsUpdateFrm, and reloads when that form returns OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class LabsResultsControl : BaseDashboardControl
    {
        /// <summary>
        /// Starts at Last15Days to match GetDefaultPeriodValue, so the first GetData uses the
        /// default range.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Last15Days;
        /// <summary>
        /// Read once at construction; BtnEnterResult_Click checks RecordLabResults again before
        /// doing anything.
        /// </summary>
        private readonly bool _securityCheck = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordLabResults);
        private LabAdminInfo _selectedLabAdminInfo;

        public LabsResultsControl()
        {
            InitializeComponent();
            this.lstResults.OnEntitySelected += LstResults_OnEntitySelected;
            // pnlFiltration holds the checkbox added in the designer, so it has to be visible for
            // the filter to be usable.
            pnlFiltration.Visible = true;
            btnEnterResult.Enabled = false;
        }

        public override object Grid
        {
            get { return this.lstResults.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(new System.Collections.Generic.List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last15Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days),
            });
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Last15Days;
        }

        public override object GetDataMeasure()
        {
            return this.lstResults.DataSource?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(this.GetData());
        }

        public override void ReloadData(object newData)
        {
            this.lstResults.DataSource = (LabAdminList)newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out var startDate, out var endDate);
            // The last argument is the checkbox state, which the designer sets to checked, so the
            // first load is already filtered.
            return LabAdminList.Get(
                this.Organization.OrganizationId,
                this.Organization.OrganizationGUID,
                this.CartGuid,
                startDate,
                endDate,
                chkShowOnlyResultRequired.Checked);
        }

        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get
            {
                return _selectedInverval;
            }
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            var selectedInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selectedInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            _selectedInverval = selectedInterval;
            this.ReloadData();
        }

        private void LstResults_OnEntitySelected(LabAdminInfo entity)
        {
            // Unlike the records panel, any non-null selection qualifies when the user holds
            // RecordLabResults; a null entity disables the button.
            btnEnterResult.Enabled = _securityCheck && entity != null;
            _selectedLabAdminInfo = entity;
        }

        private void BtnEnterResult_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Any exception from the rights check or the dialog is shown by ExceptionDialog,
                // and finally resets the cursor even after the offline return.
                UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.RecordLabResults);
                if (OfflineMonitor.CurrentlyOffline)
                {
                    MessageBoxOK.ShowMessageBox("Cannot Edit", "You Cannot make changes to this data while Offline.", this.ParentForm, MessageBoxIcon.Asterisk);
                    return;
                }

                // A null selection skips the dialog without a message.
                if (_selectedLabAdminInfo != null)
                {
                    // The form receives a copy built from the selection, with ResultDateTime
                    // preset to the current local time rather than taken from the selected row.
                    var hrInfo = new LabResultInfoForUpdate(true)
                    {
                        LabName = _selectedLabAdminInfo.LabName,
                        ResidentInfo = _selectedLabAdminInfo.ResidentInfo,
                        TreatmentGuid = _selectedLabAdminInfo.TreatmentGuid,
                        TreatmentResultGuid = _selectedLabAdminInfo.TreatmentResultGuid,
                        CollectedTime = _selectedLabAdminInfo.CollectedTime,
                        ResultDateTime = DateTime.Now,
                    };
                    // Each source component maps to a new ComponentsInfo whose Id and
                    // LabTypeComponentId both take the source Id; an empty component list adds
                    // nothing.
                    hrInfo.Components.AddRange(_selectedLabAdminInfo.Components.Select(x => new ComponentsInfo()
                    {
                        Id = x.Id,
                        Name = x.Name,
                        Type = x.Type,
                        LabTypeComponentId = x.Id
                    }));

                    // The form is disposed when the enclosing if block ends, after ShowDialog
                    // returns.
                    using var frm = new LabResultsUpdateFrm(hrInfo, LabResultsUpdateFrm.DisplayMode.UseExistedLabAndResult);
                    if (frm.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        // Only an OK result reloads; unlike LabsRecordsControl, no change event is
                        // raised.
                        this.ReloadData();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads with the current interval, since GetData reads the checkbox on every call.
        /// </summary>
        private void OnShowOnlyResultRequired_CheckStateChanged(object sender, EventArgs e)
        {
            ReloadData();
        }
    }
}
