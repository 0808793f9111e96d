/*
 * Fills a form for one med pass result and saves it. The host starts it in one of three ways:
 * InsertNewItem for a new result on an order, LoadTreatmentResult or LoadStockResult for a stored
 * result, or the MissedMeds setter for a batch. Each of these sets the order, result or missed
 * list, calls LoadFields to reset the inputs, and then sets Mode so that UpdateControls shows and
 * enables the right fields. The MissedMeds setter does not change Mode, so the host also sets
 * InsertEx. Save checks the inputs in order, then creates or updates one result per target through
 * SaveResult, and raises OnClose with the orders it saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// Records a med pass result after the pass (the history editor's content): views or edits a
    /// stored result, inserts a result for one of an order's passed scheduled times (or, for a
    /// PRN, at the time given), or records the same result for a set of missed meds. A result is
    /// either given (amount, vitals) or an exception; notes go with it, and an edit needs the
    /// reason for the change. OnClose tells the host what was saved.
    /// </summary>
    public class MedPassResultInfoControl : Base
    {
        /// <summary>
        /// View is read-only. Edit changes a stored result and needs a reason. Insert adds one
        /// result for one order. InsertEx gives the same entered result to every med in MissedMeds.
        /// </summary>
        public enum UpdaterMode
        {
            View,
            Edit,
            Insert,
            InsertEx
        }

        /// <summary>
        /// How far back an order's scheduled times are offered for an insert.
        /// </summary>
        private const int INSERT_DAYS_BACK = 7;

        /// <summary>
        /// Assign it through Mode so that the visibility of the controls follows the mode.
        /// </summary>
        private UpdaterMode _mode;
        /// <summary>
        /// Set together with _treatment by SetTreatment; both are null when the ID is not found in
        /// TreatmentList.
        /// </summary>
        private TreatmentInfo _treatmentInfo;
        private Treatment _treatment;
        /// <summary>
        /// The stored result being viewed or edited; InsertNewItem sets it back to null.
        /// </summary>
        private TreatmentResult _result;
        /// <summary>
        /// The non-empty vital names LoadFields showed, in the same order as ctlVitals.VitalValues,
        /// which btnSave_Click matches by index.
        /// </summary>
        private string[] _vitalNames = new string[0];
        private IList<MissedMedInfo> _missedMeds;
        private bool _preventInsert;
        private TableLayoutPanel tlpMain;
        private Label lblDrugName;
        private Label lblSchedTime;
        private RadDropDownList cboSchedTime;
        private Label lblMissedMeds;
        private ListBox lstMissedMeds;
        private Label lblAdministered;
        private Simple.DateTimePickerWithBounds dtpAdministered;
        private Label lblAmount;
        private RadSpinEditor edtAmount;
        private Label lblException;
        private RadDropDownList cboException;
        private VitalsPanel ctlVitals;
        private Label lblNotes;
        private RadTextBox txtNotes;
        private Label lblReason;
        private RadTextBox txtReason;
        private FlowLayoutPanel pnlButtons;
        private RadButton btnSave;
        private RadButton btnClose;
        private RadButton btnNewResult;

        /// <summary>
        /// Raised after a save with the saved orders and false, or from Close with an empty list
        /// and true.
        /// </summary>
        public event TreatmentsSavedDelegate OnClose;

        public MedPassResultInfoControl()
        {
            InitializeComponent();
        }

        public UpdaterMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                UpdateControls();
            }
        }

        /// <summary>
        /// Decides whether LoadResult checks the right for editing non-med results or the one for
        /// editing med results.
        /// </summary>
        public HistoryGrid.HistoryDisplayType DisplayType { get; set; }

        public string DrugName
        {
            get { return lblDrugName.Text; }
            set { lblDrugName.Text = value; }
        }

        /// <summary>
        /// Hides the button that starts a new result for the same order.
        /// </summary>
        public bool PreventInsert
        {
            get { return _preventInsert; }
            set
            {
                _preventInsert = value;
                UpdateControls();
            }
        }

        /// <summary>
        /// The missed meds an InsertEx closes, all with the one result entered.
        /// </summary>
        public IList<MissedMedInfo> MissedMeds
        {
            get { return _missedMeds; }
            set
            {
                _missedMeds = value;
                lstMissedMeds.Items.Clear();
                // A null list is treated as empty, which clears the box.
                foreach (var missed in value ?? new MissedMedInfo[0])
                {
                    // The "g" format gives the short date and short time of the missed dose.
                    lstMissedMeds.Items.Add(string.Format("{0:g}  {1} - {2}", missed.MissedMedDateTime, missed.FullName, missed.Description));
                }

                LoadFields(null);
                UpdateControls();
            }
        }

        public bool IsPRN
        {
            // False while no order is loaded.
            get { return _treatmentInfo != null && _treatmentInfo.IsPRN; }
        }

        /// <summary>
        /// Starts an insert for the order (or one of its splits): its scheduled times without a
        /// result, up to the end of today, are offered.
        /// </summary>
        public void InsertNewItem(Guid treatmentGuid, Guid? splitGuid)
        {
            // The search window runs from midnight seven days ago to midnight tomorrow. Rows that
            // are PRN or already completed are dropped, as are rows for other orders or, when a
            // split is given, other splits. Doses due later today are still offered because they
            // fall before tomorrow's midnight. The newest time is listed first.
            SetTreatment(treatmentGuid);
            _result = null;
            cboSchedTime.Items.Clear();
            if (_treatment != null && !IsPRN)
            {
                // A null facility passes false for the alt med cart flag.
                var alc = EnvironmentInfo.CurrentFacility;
                var items = PickList.GetForPatient(_treatment.PatientGuid, Guid.Empty, alc != null && alc.EnableAltMedCart,
                        DateTime.Today.AddDays(-INSERT_DAYS_BACK), DateTime.Today.AddDays(1), 0, PickList.TypeFilter.ALL)
                    .Where(i => i.TreatmentGUID == treatmentGuid && (splitGuid == null || i.SplitGuid == splitGuid.Value)
                                && !i.IsPRN && !i.Completed && i.ScheduledDateTime < DateTime.Today.AddDays(1))
                    .OrderByDescending(i => i.ScheduledDateTime);
                foreach (var item in items)
                {
                    // The item shows the time and carries the PickListItem, which the save and the
                    // amount default read back.
                    cboSchedTime.Items.Add(new RadListDataItem(item.ScheduledDateTime.ToString("g"), item));
                }
            }

            LoadFields(null);
            // Mode is set last, so UpdateControls sees the new order when it hides the scheduled
            // time for a PRN.
            Mode = UpdaterMode.Insert;
        }

        /// <summary>
        /// Selects the offered scheduled time equal to schedTime; false when it is not offered.
        /// </summary>
        public bool TryToSelectSchedTime(DateTime schedTime)
        {
            foreach (RadListDataItem item in cboSchedTime.Items)
            {
                // The match is exact, so a time that differs by seconds or minutes returns false.
                if (((PickListItem)item.Value).ScheduledDateTime == schedTime)
                {
                    cboSchedTime.SelectedItem = item;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lets the user pick the scheduled time; with none offered, says so.
        /// </summary>
        public void DisplaySchedTimeSelection()
        {
            if (cboSchedTime.Items.Count == 0)
            {
                MessageBoxOK.ShowMessageBox("Insert Result", string.Format("This order has no scheduled time without a result in the last {0} days.", INSERT_DAYS_BACK), ParentForm);
                return;
            }

            cboSchedTime.Focus();
            cboSchedTime.ShowDropDown();
        }

        public void LoadTreatmentResult(TreatmentResultInfo info)
        {
            // Treatment and stock results take the same route, through the result each info object
            // supplies.
            LoadResult(info.GetTreatmentResult(), info.TreatmentGUID);
        }

        public void LoadStockResult(StockResultInfo info)
        {
            LoadResult(info.GetTreatmentResult(), info.TreatmentGUID);
        }

        public override void SetOfflineState(bool offline)
        {
            // Offline disables editing, Save and New Result, so the controls are re-evaluated.
            base.SetOfflineState(offline);
            UpdateControls();
        }

        /// <summary>
        /// A stored result opens for editing when the user may edit results, else read-only.
        /// </summary>
        private void LoadResult(TreatmentResult result, Guid treatmentGuid)
        {
            SetTreatment(treatmentGuid);
            _result = result;
            // A fetched result holds no vital names: its order gives them, as the pass does.
            if (_treatment != null)
                result.InitSettings(_treatment, IsPRN);
            LoadFields(result);
            // Vital, behaviour and ADL display types, with their PRN forms, need
            // EditNonMedResults; every other type needs EditResults. Without the right the result
            // opens in View.
            bool canEdit = UserIdentity.LoggedInUser.IsAllowed(
                DisplayType == HistoryGrid.HistoryDisplayType.VitalSignTreatment || DisplayType == HistoryGrid.HistoryDisplayType.PRNVital
                || DisplayType == HistoryGrid.HistoryDisplayType.BehaviorTreatment || DisplayType == HistoryGrid.HistoryDisplayType.PRNBehaviorTreatment
                || DisplayType == HistoryGrid.HistoryDisplayType.ADLTreatment || DisplayType == HistoryGrid.HistoryDisplayType.PRNADLTreatment
                    ? global::GalsaNex.Security.SecurityRight.EditNonMedResults
                    : global::GalsaNex.Security.SecurityRight.EditResults);
            Mode = canEdit ? UpdaterMode.Edit : UpdaterMode.View;
        }

        private void SetTreatment(Guid treatmentGuid)
        {
            _treatmentInfo = TreatmentList.GetByID(treatmentGuid);
            _treatment = _treatmentInfo?.GetItem();
        }

        private void cboSchedTime_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Picking a scheduled time presets the amount to that dose's dosage.
            var item = cboSchedTime.SelectedItem?.Value as PickListItem;
            if (item != null)
            {
                edtAmount.Value = item.Dosage;
            }
        }

        private void LoadFields(TreatmentResult result)
        {
            // The list is rebuilt on each load, without dummy items.
            var exceptions = DataCache.GetExceptionList(ControlsCommon.ALC).Where(x => !x.IsDummyItem).ToList();
            cboException.Items.Clear();
            // The first entry has a null value, which the save reads as "given, no exception".
            cboException.Items.Add(new RadListDataItem("(given - no exception)", null));
            foreach (var exception in exceptions)
            {
                cboException.Items.Add(new RadListDataItem(exception.ExceptionDescription, exception));
            }

            // The offset is one because of the "given" entry. For example, a stored exception that
            // matches the third real entry (index 2) selects combo index 3. Text that is not in
            // the list gives -1 + 1 = 0, which shows "given".
            cboException.SelectedIndex = Math.Max(0, string.IsNullOrEmpty(result?.Exception) ? 0
                : exceptions.FindIndex(x => x.ExceptionDescription == result.Exception) + 1);
            // A new entry defaults to the current time.
            dtpAdministered.Value = result?.AdministeredTime ?? DateTime.Now;
            edtAmount.Value = result?.DosesGiven ?? 0;
            txtNotes.Text = result?.AdditionalComments ?? string.Empty;
            txtReason.Text = string.Empty;
            lblSchedTime.Text = result == null ? "Scheduled:" : "Scheduled: " + result.ScheduledTime.ToString("g");

            // The stored result's names are used before the order's. Blanks are dropped so that
            // the names line up with the panel's values by index.
            var names = _vitalNames = (result?.VitalNames ?? VitalNamesOf(_treatment)).Where(n => !string.IsNullOrEmpty(n)).ToArray();
            ctlVitals.DisplayVitalResultsData(names, result?.VitalSigns, null, LayoutOrientation.Horizontal);
            // Both the range check and SaveResult skip vitals while the panel is hidden.
            ctlVitals.Visible = names.Length > 0;
        }

        private static string[] VitalNamesOf(Treatment treatment)
        {
            // An order offers vitals only when it records data or is a VitalSignTreatment; it then
            // gives its six data slots, and blanks are removed later.
            return treatment == null || !(treatment.RecordData || treatment is VitalSignTreatment)
                ? new string[0]
                : new[] { treatment.DataToRecord, treatment.DataToRecord2, treatment.DataToRecord3, treatment.DataToRecord4, treatment.DataToRecord5, treatment.DataToRecord6 };
        }

        private void UpdateControls()
        {
            bool editable = _mode != UpdaterMode.View && !_offline;
            // A PRN dose has no scheduled time (its result holds 12/31/9999).
            lblSchedTime.Visible = (_mode == UpdaterMode.Insert || _mode == UpdaterMode.Edit || _mode == UpdaterMode.View) && !IsPRN;
            // The picker is offered only when inserting a scheduled dose.
            cboSchedTime.Visible = _mode == UpdaterMode.Insert && !IsPRN;
            lblMissedMeds.Visible = lstMissedMeds.Visible = _mode == UpdaterMode.InsertEx;
            // Only an edit asks for a reason.
            lblReason.Visible = txtReason.Visible = _mode == UpdaterMode.Edit;
            dtpAdministered.Enabled = edtAmount.Enabled = cboException.Enabled = txtNotes.Enabled = txtReason.Enabled = ctlVitals.Enabled = editable;
            btnSave.Visible = _mode != UpdaterMode.View;
            btnSave.Enabled = editable;
            // New Result needs a loaded order and is offered only after a stored result was
            // opened.
            btnNewResult.Visible = !_preventInsert && _treatment != null && (_mode == UpdaterMode.Edit || _mode == UpdaterMode.View);
            btnNewResult.Enabled = !_offline;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A null value means the "given" entry.
            var exception = cboException.SelectedItem?.Value as TreatmentExceptionInfo;
            string invalidVital;
            // Format checks in the panel come first, then the ranges, the time, the reason and the
            // scheduled time; the first failure shows its message and stops the save.
            if (!ctlVitals.ValidateAll(out invalidVital))
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "Incorrect entry for " + invalidVital, ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            // Each reading within its vital's range, as the pass takes it (the panel leaves ranges to the provider).
            for (var i = 0; ctlVitals.Visible && i < _vitalNames.Length; i++)
            {
                string value = ctlVitals.VitalValues[i], message;
                if (!ClientVitalSignsProvider.Instance.ValidateVitalSigns(_vitalNames[i], value, out message))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Entry", "Value '" + value + "' is not valid for '" + _vitalNames[i] + "'\r\n" + message, ParentForm, MessageBoxIcon.Exclamation);
                    return;
                }
            }

            if (dtpAdministered.Value > DateTime.Now)
            {
                MessageBoxOK.ShowMessageBox("Invalid Entry", "The time given cannot be in the future.", ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            if (_mode == UpdaterMode.Edit && string.IsNullOrWhiteSpace(txtReason.Text))
            {
                MessageBoxOK.ShowMessageBox("Reason Required", "Enter the reason for the change.", ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            if (_mode == UpdaterMode.Insert && !IsPRN && cboSchedTime.SelectedItem == null)
            {
                MessageBoxOK.ShowMessageBox("Insert Result", "Choose the scheduled time the result is for.", ParentForm, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                // The finally block restores the cursor whether the save succeeds or throws.
                Cursor = Cursors.WaitCursor;
                var saved = new List<Treatment>();
                switch (_mode)
                {
                    case UpdaterMode.Edit:
                        // The trimmed reason is stored on the result before it is saved.
                        _result.ReasonOfChanges = txtReason.Text.Trim();
                        SaveResult(_result, exception);
                        saved.Add(_treatment);
                        break;
                    case UpdaterMode.Insert:
                        // With a picked time, the result copies that dose's schedule, split and
                        // flags. Without one (a PRN), it is built from the order: no schedule or
                        // split, the type from the order type code, recordData when any vital name
                        // is set, and isPRN true.
                        var item = cboSchedTime.SelectedItem?.Value as PickListItem;
                        var result = item != null
                            ? CreateResult(item.PatientGUID, item.TreatmentGUID, item.ScheduleGUID, item.SplitGuid, item.TypeOfTreatment,
                                item.RecordBodyLocation, item.RecordData, item.IsSlidingScale, item.IsPRN, item.IsStockItem, exception)
                            : CreateResult(_treatment.PatientGuid, _treatment.GUID, Guid.Empty, Guid.Empty, PickListItem.GetTypeFromOrderTypeCode(_treatment.OrderTypeCode),
                                false, VitalNamesOf(_treatment).Any(n => !string.IsNullOrEmpty(n)), false, true, false, exception);
                        if (item != null)
                        {
                            // Only a scheduled dose takes its window; a PRN keeps the result's
                            // default time.
                            result.ScheduledTime = item.ScheduledDateTime;
                            result.ScheduledTimeEnd = item.ScheduledDateTimeEnd;
                        }

                        SaveResult(result, exception);
                        saved.Add(_treatment);
                        break;
                    case UpdaterMode.InsertEx:
                        // Each missed dose gets its own result carrying the one exception, time,
                        // amount and notes, with no body location, data or vital flags.
                        foreach (var missed in _missedMeds ?? new MissedMedInfo[0])
                        {
                            var missedResult = CreateResult(missed.Treatment.PatientGuid, missed.TreatmentGuid, missed.ScheduleGuid, missed.SplitGuid,
                                missed.PickListType, false, false, false, false, false, exception);
                            missedResult.ScheduledTime = missed.MissedMedDateTime;
                            missedResult.ScheduledTimeEnd = missed.MissedMedDateTimeEnd;
                            // The saves run one after another. If one throws, the results saved
                            // before it stay saved, the error is shown and OnClose is not raised.
                            SaveResult(missedResult, exception);
                            saved.Add(missed.Treatment);
                        }
                        break;
                }

                // Raised only after every save in the mode has succeeded.
                OnClose?.Invoke(saved, false);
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

        private static TreatmentResult CreateResult(Guid patientGuid, Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum type,
            bool recordBodyLocation, bool recordData, bool isSlidingScale, bool isPRN, bool isStockItem, TreatmentExceptionInfo exception)
        {
            // A chosen exception builds the result with CreateException. A given dose uses
            // CreateTreatmentResult, the only path that takes the body location and stock item
            // flags.
            var result = exception != null
                ? TreatmentResultHelper.CreateException(patientGuid, treatmentGuid, scheduleGuid, splitGuid, type, recordData, isSlidingScale, isPRN)
                : TreatmentResultHelper.CreateTreatmentResult(patientGuid, treatmentGuid, Guid.Empty, splitGuid, type, recordBodyLocation, recordData, isSlidingScale, isPRN, isStockItem);
            // Given its schedule after it is made: a result made with one is refused when today's dose of that schedule has one.
            if (scheduleGuid != Guid.Empty) result.ScheduledGUID = scheduleGuid;
            // The logged-in user is recorded as the contact on every new result.
            result.ContactGUID = UserIdentity.LoggedInUser.ContactGUID;
            return result;
        }

        /// <summary>
        /// All three modes share this method, which copies the form's current inputs onto the
        /// result and saves it.
        /// </summary>
        private void SaveResult(TreatmentResult result, TreatmentExceptionInfo exception)
        {
            // A dose given holds an empty exception (the result's default), which a null would log as changed.
            if (exception != null || !string.IsNullOrEmpty(result.Exception))
                result.TreatmentException = exception;
            result.AdministeredTime = dtpAdministered.Value;
            // An exception or a hidden amount stores null. A zero amount stores null only when the
            // result had none: a new given result with 0 stays null, while an edit from 2 to 0
            // stores 0.
            result.DosesGiven = exception == null && edtAmount.Visible && (edtAmount.Value != 0 || result.DosesGiven != null) ? edtAmount.Value : (decimal?)null;
            result.AdditionalComments = txtNotes.Text;
            // Vitals are written only for a given dose while the panel is shown.
            // ElementAtOrDefault leaves the slots past the entered count null.
            if (ctlVitals.Visible && exception == null)
            {
                var values = ctlVitals.VitalValues;
                result.VitalSign1 = values.ElementAtOrDefault(0);
                result.VitalSign2 = values.ElementAtOrDefault(1);
                result.VitalSign3 = values.ElementAtOrDefault(2);
                result.VitalSign4 = values.ElementAtOrDefault(3);
                result.VitalSign5 = values.ElementAtOrDefault(4);
                result.VitalSign6 = values.ElementAtOrDefault(5);
            }

            result.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // No result was saved, so the list is empty; true marks the close.
            OnClose?.Invoke(new List<Treatment>(), true);
        }

        private void btnNewResult_Click(object sender, EventArgs e)
        {
            if (_treatment == null)
            {
                return;
            }

            // The new insert is not limited to a split (null), and it opens the scheduled time
            // list at once.
            InsertNewItem(_treatment.GUID, null);
            DisplaySchedTimeSelection();
        }

        /// <summary>
        /// Builds a two-column table with 110-pixel captions and the fields in rows 0 to 9. The
        /// right-to-left button flow puts Close furthest right. The amount takes up to 100000 with
        /// two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new TableLayoutPanel();
            this.lblDrugName = new Label();
            this.lblSchedTime = new Label();
            this.cboSchedTime = new RadDropDownList();
            this.lblMissedMeds = new Label();
            this.lstMissedMeds = new ListBox();
            this.lblAdministered = new Label();
            this.dtpAdministered = new Simple.DateTimePickerWithBounds();
            this.lblAmount = new Label();
            this.edtAmount = new RadSpinEditor();
            this.lblException = new Label();
            this.cboException = new RadDropDownList();
            this.ctlVitals = new VitalsPanel();
            this.lblNotes = new Label();
            this.txtNotes = new RadTextBox();
            this.lblReason = new Label();
            this.txtReason = new RadTextBox();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnSave = new RadButton();
            this.btnClose = new RadButton();
            this.btnNewResult = new RadButton();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Dock = DockStyle.Top;
            this.tlpMain.Controls.Add(this.lblDrugName, 0, 0);
            this.tlpMain.SetColumnSpan(this.lblDrugName, 2);
            this.tlpMain.Controls.Add(this.lblSchedTime, 0, 1);
            this.tlpMain.Controls.Add(this.cboSchedTime, 1, 1);
            this.tlpMain.Controls.Add(this.lblMissedMeds, 0, 2);
            this.tlpMain.Controls.Add(this.lstMissedMeds, 1, 2);
            this.tlpMain.Controls.Add(this.lblAdministered, 0, 3);
            this.tlpMain.Controls.Add(this.dtpAdministered, 1, 3);
            this.tlpMain.Controls.Add(this.lblAmount, 0, 4);
            this.tlpMain.Controls.Add(this.edtAmount, 1, 4);
            this.tlpMain.Controls.Add(this.lblException, 0, 5);
            this.tlpMain.Controls.Add(this.cboException, 1, 5);
            this.tlpMain.Controls.Add(this.ctlVitals, 0, 6);
            this.tlpMain.SetColumnSpan(this.ctlVitals, 2);
            this.tlpMain.Controls.Add(this.lblNotes, 0, 7);
            this.tlpMain.Controls.Add(this.txtNotes, 1, 7);
            this.tlpMain.Controls.Add(this.lblReason, 0, 8);
            this.tlpMain.Controls.Add(this.txtReason, 1, 8);
            this.tlpMain.Controls.Add(this.pnlButtons, 0, 9);
            this.tlpMain.SetColumnSpan(this.pnlButtons, 2);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 10;
            // 
            // lblDrugName
            // 
            this.lblDrugName.AutoSize = true;
            this.lblDrugName.Font = new Font(this.Font, FontStyle.Bold);
            this.lblDrugName.Margin = new Padding(3, 6, 3, 6);
            this.lblDrugName.Name = "lblDrugName";
            // 
            // labels of the fields
            // 
            this.lblSchedTime.AutoSize = true;
            this.lblSchedTime.Text = "Scheduled:";
            this.lblMissedMeds.AutoSize = true;
            this.lblMissedMeds.Text = "Missed:";
            this.lblAdministered.AutoSize = true;
            this.lblAdministered.Text = "Given at:";
            this.lblAmount.AutoSize = true;
            this.lblAmount.Text = "Amount:";
            this.lblException.AutoSize = true;
            this.lblException.Text = "Exception:";
            this.lblNotes.AutoSize = true;
            this.lblNotes.Text = "Notes:";
            this.lblReason.AutoSize = true;
            this.lblReason.Text = "Reason for change:";
            // 
            // fields
            // 
            this.cboSchedTime.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboSchedTime.Size = new Size(200, 20);
            this.cboSchedTime.Name = "cboSchedTime";
            this.cboSchedTime.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboSchedTime_SelectedIndexChanged);
            this.lstMissedMeds.Dock = DockStyle.Fill;
            this.lstMissedMeds.Height = 90;
            this.lstMissedMeds.Name = "lstMissedMeds";
            this.dtpAdministered.CustomFormat = "g";
            this.dtpAdministered.Format = DateTimePickerFormat.Custom;
            this.dtpAdministered.Size = new Size(200, 20);
            this.dtpAdministered.Name = "dtpAdministered";
            this.edtAmount.DecimalPlaces = 2;
            this.edtAmount.Maximum = 100000;
            this.edtAmount.Size = new Size(100, 20);
            this.edtAmount.Name = "edtAmount";
            this.cboException.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboException.Size = new Size(300, 20);
            this.cboException.Name = "cboException";
            this.ctlVitals.Height = 84;
            this.ctlVitals.Dock = DockStyle.Fill;
            this.ctlVitals.Name = "ctlVitals";
            this.txtNotes.Dock = DockStyle.Fill;
            this.txtNotes.Multiline = true;
            this.txtNotes.Height = 60;
            this.txtNotes.Name = "txtNotes";
            this.txtReason.Dock = DockStyle.Fill;
            this.txtReason.Name = "txtReason";
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnNewResult);
            this.btnSave.Size = new Size(80, 24);
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnClose.Size = new Size(80, 24);
            this.btnClose.Text = "Close";
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnNewResult.Size = new Size(100, 24);
            this.btnNewResult.Text = "New Result";
            this.btnNewResult.Name = "btnNewResult";
            this.btnNewResult.Click += new EventHandler(this.btnNewResult_Click);
            // 
            // MedPassResultInfoControl
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tlpMain);
            this.Name = "MedPassResultInfoControl";
            this.Size = new Size(554, 433);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
