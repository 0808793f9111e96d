/*
 * Shows a patient's administration history for one treatment and split in a grid over a chosen
 * span of days, and lets users with the matching rights open or insert a result in a separate
 * updater window. One shared instance is reached through CurrenInstance. Callers set the display
 * options and title parts, then call SetDialogValues, and either the Load event or SetDialogValues
 * runs ReloadData. ReloadData fetches the results, may merge local and server rows, fills in
 * interventions and caregiver names, hands the rows to the grid and refreshes the button rights.
 * When the updater closes with a non-cancel result, the form shows again, reloads from the server
 * and raises HistoryWasChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class HistoryFrm : SkinnedFormBase
    {
        /// <summary>
        /// Backing field for CurrenInstance; it holds the one shared window between openings.
        /// </summary>
        private static HistoryFrm _current;

        public HistoryFrm()
        {
            InitializeComponent();
            // The grid's double-click (its handler below) opens the dose as View / Edit does, with that button's rights.
            historyGrid.Grid.CellDoubleClick += (s, e) => { if (btnEdit.Enabled) historyGridView_CellDoubleClick(s, e); };

            _startDate = DateTime.Today.AddDays(-7);

            // Setting index 0 fires SelectedIndexChanged; because _startDate was already set to
            // today minus 7, the handler computes the same date, sees no change and skips a reload
            // before any treatment is set.
            cboTimeRange.SelectedIndex = 0;

            //Time Range can not work with offline
            cboTimeRange.Enabled = !_offline;
        }

        /// <summary>
        /// Returns the shared window, creating a new one when none exists yet or the last one was
        /// disposed (for example after Close). A fresh instance starts with default values, so
        /// callers must set them again.
        /// </summary>
        public static HistoryFrm CurrenInstance
        {
            get
            {
                if (_current == null || _current.IsDisposed) _current = new HistoryFrm();
                return _current;
            }
        }


        /// <summary>
        /// Raised after an updater window closes with a non-cancel result, once the reload has been
        /// attempted even if it failed; the sender is this form and the args are null.
        /// </summary>
        public event EventHandler HistoryWasChanged;


        /// <summary>
        /// This and the following display properties forward straight to the grid; this form keeps
        /// no copy of them.
        /// </summary>
        public bool DisplayBodyLocation
        {
            get { return historyGrid.DisplayBodyLocation; }
            set { historyGrid.DisplayBodyLocation = value; }
        }

        public bool DisplayVitalResult
        {
            get { return historyGrid.DisplayVitalResult; }
            set { historyGrid.DisplayVitalResult = value; }
        }

        public string VitalSignName
        {
            get { return historyGrid.VitalSignName; }
            set { historyGrid.VitalSignName = value; }
        }

        public string VitalSignName2
        {
            get { return historyGrid.VitalSignName2; }
            set { historyGrid.VitalSignName2 = value; }
        }

        public string VitalSignName3
        {
            get { return historyGrid.VitalSignName3; }
            set { historyGrid.VitalSignName3 = value; }
        }

        public string VitalSignName4
        {
            get { return historyGrid.VitalSignName4; }
            set { historyGrid.VitalSignName4 = value; }
        }

        public string VitalSignName5
        {
            get { return historyGrid.VitalSignName5; }
            set { historyGrid.VitalSignName5 = value; }
        }

        public string VitalSignName6
        {
            get { return historyGrid.VitalSignName6; }
            set { historyGrid.VitalSignName6 = value; }
        }

        private string _drugName = string.Empty;

        /// <summary>
        /// Setting either name rewrites the title at once, so the order of setting does not matter;
        /// the title text is also used for print and CSV export.
        /// </summary>
        public string DrugName
        {
            get { return _drugName; }
            set
            {
                _drugName = value;
                UpdateTitle();
            }
        }

        private string _patientName;

        public string PatientName
        {
            get { return _patientName; }
            set
            {
                _patientName = value;
                UpdateTitle();
            }
        }

        /// <summary>
        /// Besides choosing the grid's columns, this value decides which rights UpdateButtonState
        /// checks and whether ReloadData loads interventions.
        /// </summary>
        public HistoryGrid.HistoryDisplayType DisplayType
        {
            get { return historyGrid.DisplayType; }
            set
            {
                historyGrid.DisplayType = value;
            }
        }

        public IEnumerable<TreatmentResultInfo> History
        {
            get { return historyGrid.History; }
            set { historyGrid.History = value; }
        }

        /// <summary>
        /// Each value is its day count, which SetDialogValues subtracts from today directly;
        /// For180Days maps to the combo's six-month entry.
        /// </summary>
        public enum HistoryPeriod
        {
            For7Days = 7,
            For15Days = 15,
            For30Days = 30,
            For90Days = 90,
            For180Days = 180,
        }

        /// <summary>
        /// Query window used by ReloadData. _startDate is midnight of a past day; _endDate keeps
        /// its default value until SetDialogValues sets it to the current time.
        /// </summary>
        private DateTime _startDate;
        private DateTime _endDate;

        /// <summary>
        /// Identify the treatment and split whose results are shown; an empty split guid is passed
        /// on as null when inserting.
        /// </summary>
        private Guid _treatmentGuid;
        private Guid _splitGuid;

        /// <summary>
        /// Example: For30Days gives _startDate = today minus 30 at midnight and _endDate = now.
        /// Changing the combo index fires its handler, which recomputes the start date. If that
        /// date matches, nothing reloads, but the six-month entry gives a date that differs from
        /// 180 days, so the handler replaces _startDate and reloads. If the index is already the
        /// chosen one, no event fires.
        /// </summary>
        public void SetDialogValues(Guid treatmentGuid, Guid splitGuid, HistoryPeriod period)
        {
            _treatmentGuid = treatmentGuid;
            _splitGuid = splitGuid;

            _startDate = DateTime.Today.AddDays(-(int)period);
            _endDate = DateTime.Now;

            switch (period)
            {
                case HistoryPeriod.For7Days:
                    cboTimeRange.SelectedIndex = 0;
                    break;
                case HistoryPeriod.For15Days:
                    cboTimeRange.SelectedIndex = 1;
                    break;
                case HistoryPeriod.For30Days:
                    cboTimeRange.SelectedIndex = 2;
                    break;
                case HistoryPeriod.For90Days:
                    cboTimeRange.SelectedIndex = 3;
                    break;
                case HistoryPeriod.For180Days:
                    cboTimeRange.SelectedIndex = 4;
                    break;
                default:
                    break;
            }

            // The shared window still open for another order gets no Load again: it reloads here.
            if (Visible) HistoryFrm_Load(this, EventArgs.Empty);
        }

        /// <summary>
        /// needsExtendedTime is true only when the start lies more than 7 days back. The 7-day
        /// range gives 7, which is not more, so it uses one call; the 15-day range gives 15 and
        /// takes the extended path. The last argument to the first query is true whenever the range
        /// is extended or an edit has happened in this form.
        /// </summary>
        public void ReloadData()
        {
            var needsExtendedTime = (DateTime.Today.Subtract(_startDate).Days > 7);

            var fromServer = TreatmentResultList.GetFilteringBySplit(_treatmentGuid, _splitGuid, _startDate, _endDate, (needsExtendedTime || _dataEdited));

            // Merging runs only for extended ranges with offline support on and no edits yet;
            // after any edit the form uses the server list alone.
            if (needsExtendedTime && !_dataEdited && OfflineMonitor.OfflineEnabled)
            {
                var fromBoth = new List<TreatmentResultInfo>();

                var fromLocal = TreatmentResultList.GetFilteringBySplit(_treatmentGuid, _splitGuid, _startDate, _endDate, false);
                
                // Local database applies filters automatically and the first result is the earliest one, so we can use this to ignore any overlapping items:

                var shouldIgnoreAfter = new DateTime(2900, 1, 1);

                // If the local list is empty, the cutoff stays at year 2900, so every server row
                // is kept.
                if (fromLocal.Count > 0)
                {
                    shouldIgnoreAfter = fromLocal[0].AdministeredTime;
                    fromBoth.AddRange(fromLocal);
                }

                // Example: if local rows start at 10:00 on day 5, server rows from that moment
                // onward are dropped, and only older ones are appended after the local rows.
                var serverItems = fromServer.Where(i => i.AdministeredTime < shouldIgnoreAfter).ToList();
                fromBoth.AddRange(serverItems);

                // Interventions are filled before caregiver names; both change the rows in place
                // before the grid receives them.
                if(DisplayType == HistoryGrid.HistoryDisplayType.PRNMedicationWithInterventions)
                    LoadInterventions(fromBoth, _treatmentGuid, _splitGuid, _startDate, _endDate);

                History = FillInCaregiverNames(fromBoth);
            }
            else
            {
                if(DisplayType == HistoryGrid.HistoryDisplayType.PRNMedicationWithInterventions)
                    LoadInterventions(fromServer, _treatmentGuid, _splitGuid, _startDate, _endDate);

                History = FillInCaregiverNames(fromServer);
            }

            // Rights are checked again on every reload because DisplayType may have changed since
            // the last one.
            UpdateButtonState();
        }

        /// <summary>
        /// Both buttons share one result. Example: a PRNLabTreatment view needs both
        /// EditNonMedResults and RecordLabResults, while a PRNMedication view needs only
        /// EditResults. The double-click path follows the same result through btnEdit.Enabled.
        /// </summary>
        private void UpdateButtonState()
        {
            // different types have different security rights
            SecurityRight rightToCheck = (DisplayType == HistoryGrid.HistoryDisplayType.MedicationTreatment
                || DisplayType == HistoryGrid.HistoryDisplayType.PRNMedication
                || DisplayType == HistoryGrid.HistoryDisplayType.PRNMedicationWithInterventions
                || DisplayType == HistoryGrid.HistoryDisplayType.PRNPhysicalTreatment)
                ? SecurityRight.EditResults
                : SecurityRight.EditNonMedResults;

            var isAllowed = UserIdentity.LoggedInUser.IsAllowed(rightToCheck);

            // lab tests needs additional security right
            if (DisplayType == HistoryGrid.HistoryDisplayType.LabTreatment
                || DisplayType == HistoryGrid.HistoryDisplayType.PRNLabTreatment)
                isAllowed &= UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordLabResults);

            btnEdit.Enabled = btnInsertNew.Enabled = isAllowed;
        }

        /// <summary>
        /// A null patient name drops the first part; an empty name still selects the two-part
        /// format.
        /// </summary>
        private void UpdateTitle()
        {
            if (_patientName != null)
            {
                lblTitle.Text = string.Format("Admin History for {0} - {1}", _patientName, _drugName);
            }
            else
            {
                lblTitle.Text = string.Format("Admin History for {0}", _drugName);
            }
        }

        /// <summary>
        /// Only rows without a nurse name are looked up by contact in DataCache. A failed lookup
        /// for one row is skipped so the others still get names. Rows are changed in place and the
        /// same sequence is returned.
        /// </summary>
        private IEnumerable<TreatmentResultInfo> FillInCaregiverNames(IEnumerable<TreatmentResultInfo> baseList)
        {
            foreach (var item in baseList)
            {
                if (string.IsNullOrEmpty(item.NurseFullName))
                {
                    try
                    {
                        var user = DataCache.GetUser(item.ContactGUID);
                        if (user != null) item.SetNurseName((user).UserId, user.FullName);
                    }
                    catch (Exception)
                    {
                        // continue 
                    }
                }
            }

            return baseList;
        }

        /// <summary>
        /// Fetches interventions once for the whole window, with the end pushed one day later. Each
        /// result then gets the comma-joined descriptions whose ResultGuid matches its GUID, and a
        /// result with none gets an empty string. Example: matches "A" and "B" give "A,B".
        /// </summary>
        private void LoadInterventions(IEnumerable<TreatmentResultInfo> allResults, Guid treatmentGuid, Guid splitGuid,
            DateTime startDate, DateTime endDate)
        {
            var interventions = ResultInterventionInfoList.Get(treatmentGuid, splitGuid, startDate, endDate.AddDays(1));

            foreach (var item in allResults)
            {
                // split can be empty guid
                item.Interventions =
                    string.Join(",",
                        interventions.Where(x => x.ResultGuid == item.GUID).Select(x => x.Description));
            }
        }

        /// <summary>
        /// Set once any updater window closes with a non-cancel result and never cleared on this
        /// instance; it forces ReloadData onto the server-only path.
        /// </summary>
        private bool _dataEdited;

        private void historyGridView_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            EditSelected(false);
        }

        /// <summary>
        /// Inserting needs no selected row; editing needs the current row to be bound to a
        /// TreatmentResultInfo. When offline, nothing opens. Otherwise the updater opens modelessly
        /// under this form's owner, and this form hides until updForm_FormClosed shows the shared
        /// instance again.
        /// </summary>
        private void EditSelected(bool insertNew)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (insertNew || (historyGrid.Grid.CurrentRow != null && historyGrid.Grid.CurrentRow.DataBoundItem is TreatmentResultInfo))
                {
                    if (OfflineMonitor.CurrentlyOffline)
                    {
                        MessageBoxOK.ShowMessageBox("Cannot Edit", "You Cannot make changes to this data while Offline.", this, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        TreatmentResultInfo info = insertNew ? null : (TreatmentResultInfo)historyGrid.Grid.CurrentRow.DataBoundItem;

                        var updForm = new HistoryUpdaterFrm();
                        updForm.MedInfo.DrugName = DrugName + " for " + PatientName;
                        updForm.MedInfo.DisplayType = DisplayType;
                        updForm.FormClosed += updForm_FormClosed;

                        if (insertNew)
                            updForm.InsertNewItem(_treatmentGuid, _splitGuid == Guid.Empty ? (Guid?) null : _splitGuid, null);
                        else
                            updForm.MedInfo.LoadTreatmentResult(info);

                        updForm.Show(Owner);
                        updForm.Activate();
                        Hide();
                    }
                }
                else
                {
                    MessageBoxOK.ShowMessageBox("Invalid Selection", "Please select a row in the list.", this);
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Any result other than Cancel counts as a change. The shared instance is the one shown
        /// and reloaded, so if this form was disposed in between, a fresh one appears; the cursor
        /// and the event still use this form.
        /// </summary>
        private void updForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            var frm = (HistoryUpdaterFrm) sender;
            var dataChanged = (frm.DialogResult != DialogResult.Cancel);

            _dataEdited |= dataChanged;

            CurrenInstance.Show();

            if (dataChanged)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    CurrenInstance.ReloadData();
                }
                catch (Exception exc)
                {
                    ExceptionDialog.DisplayException(exc, this);
                }
                finally
                {
                    // This runs in finally, so listeners hear of the change even when the reload
                    // threw.
                    if (HistoryWasChanged != null)
                    {
                        HistoryWasChanged(this, null);
                    }

                    Cursor = Cursors.Default;
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditSelected(false);
        }


        private void btnInsertNew_Click(object sender, EventArgs e)
        {
            EditSelected(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Index 4 steps back six calendar months rather than a fixed day count, and an unknown
        /// index keeps the old date. Only the date part is compared, so a range that gives the
        /// current start date runs no query.
        /// </summary>
        private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var newDate = _startDate;

                switch (cboTimeRange.SelectedIndex)
                {
                    case 0:
                        newDate = DateTime.Today.AddDays(-7);
                        break;
                    case 1:
                        newDate = DateTime.Today.AddDays(-15);
                        break;
                    case 2:
                        newDate = DateTime.Today.AddDays(-30);
                        break;
                    case 3:
                        newDate = DateTime.Today.AddDays(-90);
                        break;
                    case 4:
                        newDate = DateTime.Today.AddMonths(-6);
                        break;
                    default:
                        break;
                }

                if (newDate.Date != _startDate.Date)
                {
                    _startDate = newDate;
                    ReloadData();
                }
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The title label text becomes the heading of both the printout and the CSV export.
        /// </summary>
        private void btnPrint_PrintClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => RadGridViewHelper.PrintGrid(this, historyGrid.Grid, lblTitle.Text));
        }

        private void btnPrint_EportCSVClick(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() => historyGrid.Grid.ExportToCSV(lblTitle.Text));
        }

        /// <summary>
        /// Without the ViewHistory right nothing is loaded, the grid keeps whatever it held and the
        /// buttons are not updated.
        /// </summary>
        private void HistoryFrm_Load(object sender, EventArgs e)
        {
            if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ViewHistory))
                ReloadData();
        }

        /// <summary>
        /// Only the time range follows the offline state; the edit buttons stay as they were, and
        /// EditSelected checks offline on its own.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            cboTimeRange.Enabled = !offline;
        }
    }
}
