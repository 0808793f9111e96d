/*
 * Dashboard panel that lists lab records due in a chosen upcoming period and lets a permitted user
 * record one through a history-update dialog. A period change stores the interval and reloads.
 * GetData turns the interval into dates and queries LabList, and ReloadData(object) binds the
 * result. Selecting a row stores it and toggles the Record button. Clicking the button opens the
 * dialog and, on OK, reloads and raises OnRecordsChanged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    public partial class LabsRecordsControl : BaseDashboardControl
    {
        /// <summary>
        /// Starts at Next7Days to match GetDefaultPeriodValue, so the first GetData uses the same
        /// interval as the default period.
        /// </summary>
        private PeriodComboBoxItem.PeriodInterval _selectedInverval = PeriodComboBoxItem.PeriodInterval.Next7Days;
        /// <summary>
        /// Evaluated once when the control is constructed, so a later change to the user's rights
        /// does not re-enable the button; the click handler checks RecordLabs again.
        /// </summary>
        private readonly bool _securityCheck = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordLabs);
        private LabInfo _selectedLabInfo;

        public LabsRecordsControl()
        {
            InitializeComponent();
            this.lstRecords.OnEntitySelected += LstRecords_OnEntitySelected;
            // The button stays disabled until the list reports a selection that passes the test in
            // LstRecords_OnEntitySelected.
            btnRecord.Enabled = false;
        }

        public override object Grid
        {
            get { return this.lstRecords.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            return new PeriodComdoBoxData(new System.Collections.Generic.List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next14Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next30Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Next6Months),
            });
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Next7Days;
        }

        public override object GetDataMeasure()
        {
            return lstRecords.DataSource?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(this.GetData());
        }

        public override void ReloadData(object newData)
        {
            lstRecords.DataSource = (LabList)newData;
            // Runs after the assignment so the measure is computed from the newly bound list.
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            // The dates come from the stored interval rather than from the combo, so
            // _selectedInverval must be set before any reload.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out var startDate, out var endDate);
            return LabList.Get(
                this.Organization.OrganizationId,
                Organization.OrganizationGUID,
                CartGuid,
                startDate,
                endDate);
        }

        protected override PeriodComboBoxItem.PeriodInterval? SelectedInverval
        {
            get { return _selectedInverval; }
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

        private void LstRecords_OnEntitySelected(LabInfo entity)
        {
            // Enabled only if the user holds RecordLabs and the entity can be completed; a null
            // entity yields false, so clearing the selection disables the button.
            btnRecord.Enabled = _securityCheck && (entity?.CanBeCompleted ?? false);
            _selectedLabInfo = entity;
        }

        private void BtnRecord_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Rights are rechecked at click time; any exception from this call or the dialog
                // lands in the catch block and is shown by ExceptionDialog, and finally restores
                // the cursor even on the offline return.
                UserIdentity.LoggedInUser.CheckAllowed(global::GalsaNex.Security.SecurityRight.RecordLabs);
                if (OfflineMonitor.CurrentlyOffline)
                {
                    MessageBoxOK.ShowMessageBox("Cannot Edit", "You Cannot make changes to this data while Offline.", this.ParentForm, MessageBoxIcon.Asterisk);
                    return;
                }

                // Repeats the completion test from the selection handler; a null selection skips
                // the dialog without a message.
                if (_selectedLabInfo?.CanBeCompleted ?? false)
                {
                    var hrInfo = _selectedLabInfo;
                    // MedInfo is set through a nested initializer, which assigns into the object
                    // the form already exposes; DrugName reads as the lab name, then "for", then
                    // the resident info.
                    using var frm = new HistoryUpdaterFrm
                    {
                        MedInfo =
                        {
                            DrugName = $"{hrInfo.LabName} for {hrInfo.ResidentInfo}",
                            DisplayType =  HistoryGrid.HistoryDisplayType.LabTreatment,
                        }
                    };
                    frm.InsertNewItem(hrInfo.TreatmentGuid, null, hrInfo.DueTime);

                    if (frm.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        this.ReloadData();
                        OnRecordsChanged?.Invoke(this, new EventArgs());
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
        /// Raised only after a record dialog closes with OK and the list has been reloaded; with no
        /// subscribers the null-conditional call does nothing.
        /// </summary>
        public event EventHandler OnRecordsChanged;
    }
}
