/*
 * Builds the med-pass confirmation screen: one MedPassResultControl row for each picked or
 * cancelled pick-list item, optional extra charting rows, and a Record path that validates and
 * then saves them. Setting PickedItemList runs CreateItems, CreateResultItems and
 * CreateControlForResult, which fill two shared collections: _results, a flat list of every result
 * including charting and disposition sub-results, and _itemToControl, which maps each of those
 * results to its row. The setters must be called in order: PassInfo before PatientInfo, because
 * InitButtons reads PassInfo.RecordRight, and PatientInfo, ExceptionList and SkipAllException
 * before PickedItemList, because row creation reads them. RecordButton_Click runs the checks in a
 * fixed order, stops at the first one that fails, and only then saves the results, the pick list,
 * any biometric result and any extra tasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public partial class PickListResultsControl : BaseControls.Base
    {
        /// <summary>
        /// Pairs a data string with the missed field it belongs to.
        /// </summary>
        private struct InfoHolder
        {
            /// <summary>
            /// Chaining to this() is needed because a struct constructor must assign every field
            /// before it can call the auto-property setters below.
            /// </summary>
            public InfoHolder(string data, Enums.MissedField field) : this()
            {
                Data = data;
                Field = field;
            }

            public string Data { get; set; }
            public Enums.MissedField Field { get; set; }
        }

        #region Fields

        /// <summary>
        /// Every result on screen in insertion order, with charting and disposition sub-results
        /// placed right after their parent. Validation, warnings and saving all walk this list in
        /// that order.
        /// </summary>
        private List<Objects.Business.AdminResults.BaseAdminResult> _results = new List<Objects.Business.AdminResults.BaseAdminResult>();
        /// <summary>
        /// Maps each result to the row that shows it. A parent and its charting or disposition
        /// sub-results map to the same row, so one control can appear under several keys.
        /// </summary>
        private Dictionary<Objects.Business.AdminResults.BaseAdminResult, MedPassResultControl> _itemToControl = new Dictionary<Objects.Business.AdminResults.BaseAdminResult, MedPassResultControl>();
        /// <summary>
        /// Replaced by the object returned from Save after recording, so later saves act on the
        /// saved instance.
        /// </summary>
        private Objects.Business.PickList _pickedItemList;
        private Objects.ReadOnly.PatientInfo _patientInfo;
        /// <summary>
        /// Set by GetSignature during Record. After the results are saved it is linked to the
        /// treatment results, saved itself, and reset to null.
        /// </summary>
        private Objects.Business.Biometrics.BiometricResult _biometricResult;
        /// <summary>
        /// Backing field for BiometricDialog. GetSignature reaches the editor through both this
        /// field and the property.
        /// </summary>
        private Biometrics.SignaturePadDialog _biometricDialog;

        #endregion // Fields

        #region Event Handling

        /// <summary>
        /// Raised by the Back button only.
        /// </summary>
        public event EventHandler BackButtonClicked;
        /// <summary>
        /// Raised after the whole record chain passes, even when the pick list was not savable and
        /// nothing was saved.
        /// </summary>
        public event EventHandler RecordButtonClicked;
        /// <summary>
        /// Raised only after the results and the pick list have actually been saved.
        /// </summary>
        public event EventHandler MedPassRecorded;

        #endregion // Event Handling

        public PickListResultsControl()
        {
            this.InitializeComponent();

            // Stops in the designer, because the icon recolouring below reads runtime facility
            // settings.
            if (this.IsDesignMode) return ;

            // Draws the note button flat and recolours its icon to the facility border colour.
            Util.RadButtonAppearance.MakeFlat(this.picNote);
            this.picNote.Image = ControlsCommon.ConvertIconToColor(this.picNote.Image, Objects.EnvironmentInfo.FeatureList.BorderColor);
        }

        #region Lazy loading properties (values slowing down running time)

        /// <summary>
        /// Represents PatientInfo for selected patient
        /// </summary>
        public Objects.ReadOnly.PatientInfo PatientInfo
        {
            // Returns whatever was last assigned, including null.
            get { return _patientInfo; }
            set
            {
                // The value is stored before InitButtons runs, because InitButtons and the methods
                // it calls read it back through this property.
                _patientInfo = value;
                // A null value is stored but skips button setup, so the charting buttons keep
                // their previous state.
                if (value != null)
                    InitButtons();
            }
        }

        /// <summary>
        /// Shortcut for <see cref="Objects.Business.Security.UserIdentity.LoggedInUser.ContactGUID">UserIdentity.LoggedInUser.ContactGUID</see> property.
        /// </summary>
        public Guid UserId
        {
            // Read fresh on every access, so it always reflects the currently logged-in user.
            get { return Objects.Business.Security.UserIdentity.LoggedInUser.ContactGUID; }
        }

        /// <summary>
        /// Shortcut for <see cref="PatientInfo">PatientInfo.PatientGUID</see> property.
        /// </summary>
        public Guid PatientId
        {
            // Throws NullReferenceException when PatientInfo is null. Rows are built, and the
            // charting buttons create results, with this id.
            get { return this.PatientInfo.PatientGUID; }
        }

        #endregion // Lazy loading properties (values slowing down running time)

        #region Public Properties

        /// <summary>
        /// The PassContext to handle
        /// </summary>
        public MedPassContext PassInfo { get; set; }

        /// <summary>
        /// List of pass items to display
        /// </summary>
        public Objects.Business.PickList PickedItemList
        {
            // Gives back the instance replaced by Save after recording, not necessarily the one
            // assigned.
            get { return _pickedItemList; }
            set
            {
                // A null assignment is ignored, so the current rows and list stay on screen.
                if (value == null) return;

                // Each non-null assignment, even of the same list, clears and rebuilds every row.
                _pickedItemList = value;
                this.CreateItems();
            }
        }

        /// <summary>
        /// Loads the patient into the side button, sets the Record button's enabled state, and
        /// configures the charting buttons. This needs PassInfo to be set already.
        /// </summary>
        private void InitButtons()
        {
            // The patient tile shows the same PatientInfo instance that this control holds.
            this.PatientButton1.PatientInfo = this.PatientInfo;
            
            // disable rec btn due cur user has not appropriate rights
            this.btnRecord.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(this.PassInfo.RecordRight, this.PatientInfo);
            // The charting buttons read this.PatientInfo rather than the argument passed here.
            this.InitChartingButtons(this.PatientInfo);
        }
        #endregion // Public Properties

        #region Public Methods

        /// <summary>
        /// Recorder sets it to be able execute long operations over itself
        /// </summary>
        public Biometrics.SignaturePadDialog BiometricDialog
        {
            // When this is null, GetSignature skips the signature step entirely and recording goes
            // on without one.
            get { return _biometricDialog; }
            set { _biometricDialog = value; }
        }
        #endregion // Public Methods

        #region Event Raising

        protected virtual void OnBackButtonClicked()
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot cause a null invocation.
            var temp = BackButtonClicked;
            if (temp != null)
                temp(this, new EventArgs());
        }

        protected virtual void OnRecordButtonClicked()
        {
            // Same copy-then-invoke pattern as OnBackButtonClicked.
            var temp = RecordButtonClicked;
            if (temp != null)
                temp(this, new EventArgs());
        }

        #endregion // Event Raising

        #region Event Handling

        private void BackButton_Click(object sender, EventArgs e)
        {
            // Only raises the event. No results are discarded or saved here.
            OnBackButtonClicked();
        }

        #endregion // Event Handling

        #region Private Methods

        #region Creation stuff

        /// <summary>
        /// Rebuilds all rows from the pick list with the content panel hidden and layout suspended,
        /// so rows do not repaint one at a time.
        /// </summary>
        private void CreateItems()
        {
            try
            {
                // Hidden before the rebuild; the finally block shows it again.
                this.ContentPanel.Visible = false;
                SuspendLayout();
                this.flpContainerForResultItems.SuspendLayout();

                CreateResultItems();

                // Visibility of the witness banner, the exception combo and the note button is
                // worked out only here, from the rows just built.
                UpdateTopPanelItemsVisibility();
            }
            finally
            {
                // Runs even if row creation throws, so the panel is never left hidden or with
                // layout suspended.
                this.flpContainerForResultItems.ResumeLayout();
                ResumeLayout();
                this.ContentPanel.Visible = true;
            }
        }

        /// <summary>
        /// Fills _results and _itemToControl from the pick list, adds an automatic bowel-movement
        /// row when it applies, then loads the shared exception combo.
        /// </summary>
        private void CreateResultItems()
        {
            try
            {
                SuspendLayout();

                // Removes every previous row and mapping first, so a rebuild never leaves
                // duplicates.
                ClearItems();
                // Items that are neither picked nor cancelled get no row.
                var pickedOrCancelledItems = PickedItemList.Where(item => item.Picked || item.Cancelled);
                // Row order, and therefore the order of validation and saving, follows
                // GetSortedListForConfirmationScreen.
                foreach (Objects.Business.PickListItem item in pickedOrCancelledItems.GetSortedListForConfirmationScreen())
                {
                    var result = CreateAdminResult(item);

                    // Each row is offered only the exceptions that its own item accepts.
                    var compatibleExceptions = item.GetCompatibleExceptions(ExceptionList);
                    CreateControlForResult(result, compatibleExceptions);

                    // Only top-level results are subscribed. Charting and disposition sub-results
                    // do not update the banner or the combo.
                    result.PropertyChanged += AdminResult_PropertyChanged;
                }

                // A bowel-movement row is added only when the patient tracks bowel health, the
                // facility enables monitoring, the user holds the right, and no
                // BowelMovementResult is already in _results, for example as a charting sub-result
                // of a picked item.
                if (_patientInfo.TrackBowelHealth &&
                    Objects.EnvironmentInfo.CurrentFacility.EnableBowelHealthMonitoring &&
                    Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBowelHealthAndIntakeOutput, PatientInfo) &&
                    GetExistedResult<Objects.Business.AdminResults.BowelMovementResult>().IsNullOrEmpty())
                {
                    CreateControlForResult(new Objects.Business.AdminResults.BowelMovementResult(PatientId, true));
                }

                // The combo lists only the exceptions common to all picked or cancelled items, so
                // a choice there can apply to every row.
                InitExceptionCtrl(SkipAllException, pickedOrCancelledItems.GetCommonExceptions(ExceptionList));
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Resets the combo to SkipAllException and loads the common exceptions. The handler is
        /// detached meanwhile, so any SelectionChanged raised by these assignments cannot push an
        /// exception onto every result.
        /// </summary>
        private void InitExceptionCtrl(Objects.ReadOnly.Facility.TreatmentExceptionInfo skippAllException, IEnumerable<Objects.ReadOnly.Facility.TreatmentExceptionInfo> commonExceptions)
        {
            // The handler is detached before the assignments and attached again after them.
            this.ctlExceptions.SelectionChanged -= CtlExceptions_SelectionChanged;
            this.ctlExceptions.SelectedException = this.SkipAllException;
            this.ctlExceptions.Exceptions = commonExceptions;
            this.ctlExceptions.SelectionChanged += CtlExceptions_SelectionChanged;
        }

        /// <summary>
        /// Each item is visible only when at least one current result needs it.
        /// </summary>
        private void UpdateTopPanelItemsVisibility()
        {
            this.UpdateWitnessNotePanelVisibility();
            // The combo shows only if some result is tagged ExceptionAcceptable, the same set that
            // CtlExceptions_SelectionChanged writes to.
            this.ctlExceptions.Visible = _results.Any(t => t.Properties.Contains(Objects.Business.AdminResults.AdminResultTags.ExceptionAcceptable));
            // The note button shows only if some result is tagged AllowNote, the same set that
            // PicNote_Click passes to the dialog.
            this.picNote.Visible = _results.Any(t => t.Properties.Contains(Objects.Business.AdminResults.AdminResultTags.AllowNote));
        }

        private void UpdateWitnessNotePanelVisibility()
        {
            // The banner shows when any result, sub-results included, currently requires a
            // witness.
            this.pnlWitnessNote.Visible = _results.Any(r => r.RequireWitness);
        }

        /// <summary>
        /// Keeps the top panel in step with edits made inside individual rows.
        /// </summary>
        private void AdminResult_PropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Changes raised by any other kind of result are ignored.
            if (!(sender is Objects.Business.AdminResults.TreatmentAdminResult)) return;

            switch (args.PropertyName)
            {
                case "RequireWitness":
                    this.UpdateWitnessNotePanelVisibility();
                    break;
                case "Exception":
                    // Collects the distinct exception ids on exception-accepting treatment
                    // results, counting a missing exception as Guid.Empty.
                    var exceptionIds = _results.OfType<Objects.Business.AdminResults.TreatmentAdminResult>()
                        .Where(t => t.Properties.Contains(Objects.Business.AdminResults.AdminResultTags.ExceptionAcceptable))
                        .Select(t => t.Exception?.Id ?? Guid.Empty).Distinct();

                    // The combo shows a common exception only when every result agrees. For
                    // example, ids {X, X} show X, ids {X, none} become {X, Empty} and show Empty,
                    // and ids {none, none} show Empty.
                    this.ctlExceptions.SelectedExceptionGuid = exceptionIds.IsNullOrEmpty() || exceptionIds.Count() > 1 ? Guid.Empty : exceptionIds.First();
                    break;
            }
        }

        /// <summary>
        /// Builds the result for one pick-list item and decides whether its charting and
        /// disposition parts are enabled, given what _results already holds.
        /// </summary>
        private Objects.Business.AdminResults.TreatmentAdminResult CreateAdminResult(Objects.Business.PickListItem item)
        {
            // May return null. The checks below are skipped in that case and null is returned.
            var admin = item.CreateAdminResult();

            if (admin != null)
            {
                switch (admin.ChartingType)
                {
                    case Objects.Business.Enums.ChartingType.WoundObservation:
                        // Only the first wound linked to the treatment is considered.
                        var woundInfo = Objects.ReadOnly.PatientWoundInfoList.GetForTreatment(admin.TreatmentId, false).FirstOrDefault();
                        // Charting is on only if a wound exists and _results has no observation
                        // for that wound yet. Rows earlier in the sorted order therefore disable
                        // charting on later rows for the same wound.
                        admin.ChartingEnabled = woundInfo != null && GetExistedResult<Objects.Business.AdminResults.WoundObservationResult>(r => r?.WoundId == woundInfo.Id).IsNullOrEmpty();
                        break;
                    case Objects.Business.Enums.ChartingType.BowelActivity:
                        // Only the first bowel-activity item in row order gets charting. Later
                        // ones see the earlier BowelMovementResult in _results.
                        admin.ChartingEnabled = GetExistedResult<Objects.Business.AdminResults.BowelMovementResult>().IsNullOrEmpty();
                        break;
                }

                if (admin is Objects.Business.AdminResults.MedTreatmentResult)
                {
                    // Disposition charting on a med result follows the facility's TrackInventory
                    // setting.
                    var alc = Objects.EnvironmentInfo.CurrentFacility;
                    (admin as Objects.Business.AdminResults.MedTreatmentResult).MedDispositionEnabled = alc.TrackInventory;
                }
            }

            return admin;
        }

        /// <summary>
        /// Stripes rows by position. The count is taken before the add, so positions 0, 2, 4 get
        /// #eeeeee and positions 1, 3, 5 get white.
        /// </summary>
        private void AddControlToContainer(Control ctrl)
        {
            // True for even positions despite the name odd.
            var odd = this.flpContainerForResultItems.Controls.Count % 2 == 0;
            ctrl.BackColor = odd ? ColorTranslator.FromHtml("#eeeeee") : Color.White;
            this.flpContainerForResultItems.Controls.Add(ctrl);
        }

        /// <summary>
        /// Re-stripes after a removal. For example, after deleting the middle of three rows, the
        /// remaining two become grey then white again.
        /// </summary>
        private void RedrawControlsForResultItems()
        {
            var order = 0;
            foreach (Control ctrl in this.flpContainerForResultItems.Controls)
            {
                ctrl.BackColor = order % 2 == 0 ? ColorTranslator.FromHtml("#eeeeee") : Color.White;
                ++order;
            }
        }

        /// <summary>
        /// Creates the row for a result and registers the result and its sub-results. Every added
        /// row, whether from the pick list or a charting button, goes through here.
        /// </summary>
        private void CreateControlForResult(Objects.Business.AdminResults.BaseAdminResult result, IEnumerable<Objects.ReadOnly.Facility.TreatmentExceptionInfo> compatibleExceptions = null)
        {
            // The initializer assigns the members in the order listed, so EBoxAvailability and
            // Exceptions are already set when AdminResult is assigned.
            var ctrl = new MedPassResultControl
                       {
                           EBoxAvailability = Objects.EnvironmentInfo.CurrentFacility.TrackEmergencySupply,
                           Exceptions = compatibleExceptions, 
                           AdminResult = result
                       };

            // Dictionary.Add throws if the same result instance is registered twice.
            _results.Add(result);
            _itemToControl.Add(result, ctrl);

            // The charting sub-result is registered against the parent's row, so validation
            // failures on it highlight that row.
            if (result.ChartingResult != null)
            {
                _results.Add(result.ChartingResult);
                _itemToControl.Add(result.ChartingResult, ctrl);
            }
            
            // A disposition sub-result on a med result is registered the same way.
            if(result is Objects.Business.AdminResults.MedTreatmentResult)
            {
                var treatmentResult = result as Objects.Business.AdminResults.MedTreatmentResult;
                if (treatmentResult.DispositionResult != null)
                {
                    _results.Add(treatmentResult.DispositionResult);
                    _itemToControl.Add(treatmentResult.DispositionResult, ctrl);
                }
            }

            // Striping uses the container count at this moment.
            AddControlToContainer(ctrl);
            // Only deletable results get a delete handler. For any other result, DeleteRequested
            // is never handled.
            if (result.IsDeletable)
            {
                ctrl.DeleteRequested += (sender, args) =>
                                        {
                                            var adminCtrl = sender as MedPassResultControl;
                                            // Only the row's top-level AdminResult is removed from
                                            // the two collections here.
                                            this._itemToControl.Remove(adminCtrl.AdminResult);
                                            this._results.Remove(adminCtrl.AdminResult);
                                            RemoveControl(adminCtrl);

                                            // The rows are re-striped and the witness banner
                                            // updated because a row has just gone. The exception
                                            // combo and note button are not recomputed.
                                            RedrawControlsForResultItems();
                                            this.UpdateWitnessNotePanelVisibility();
                                        };
            }
        }

        /// <summary>
        /// Empties both collections and then disposes of or removes the row controls through
        /// ClearChildControls.
        /// </summary>
        private void ClearItems()
        {
            _results.Clear();
            _itemToControl.Clear();
            ClearChildControls(flpContainerForResultItems);
        }

        #endregion // Creation stuff

        #endregion Private Methods

        #region Validation and Save

        /// <summary>
        /// Asks for confirmation when a sliding-scale med is being given in a dose other than the
        /// recommended one. The result is true when there is nothing to confirm or the user answers
        /// Yes.
        /// </summary>
        private bool ConfirmSlidingScaleAmount()
        {
            // Picks results with no exception, a recommended value of zero or more, and a
            // different dosage. For example, recommended 4 and dosage 6 is listed, while a
            // negative recommended value is never listed.
            var medResults = _results.OfType<Objects.Business.AdminResults.MedTreatmentResult>().Where(r => r.Exception == null && r.RecomendedValueForSlidingScale >= 0 && r.Dosage != r.RecomendedValueForSlidingScale).ToList();
            if (medResults.Any())
            {
                using (var dlg = new Forms.ConfirmSlidingScaleAmountDialog())
                    return dlg.ShowDialog(ParentForm, medResults) == DialogResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// Collects scheduled results given outside their window by more than the facility
        /// threshold and requires a reason note for them.
        /// </summary>
        private bool CheckEarlyLateAdmins()
        {
            var alc = Objects.EnvironmentInfo.CurrentFacility;

            // A null or zero threshold turns the check off, because a lifted comparison with null
            // is false.
            if (alc.PromptEarlyLateThreshold > 0)
            {
                var earlyLateResults = new List<Objects.Business.AdminResults.TreatmentAdminResult>();

                var earlyLateNow = alc.PromptEarlyLateThreshold.Value;
                // Only scheduled, non-PRN results with no exception, a full schedule window and no
                // note yet are checked. Behaviour results are left out.
                foreach (var medResult in _results.OfType<Objects.Business.AdminResults.TreatmentAdminResult>().Where(r => r.Exception == null && !r.IsPRN && r.Type != Objects.Business.AdminResults.AdminResultTypes.Behavior && r.ScheduledDateTime!= null && r.ScheduledDateTimeEnd!= null && string.IsNullOrEmpty(r.Notes)))
                {
                    // Early means start minus given time exceeds the threshold; late means given
                    // time minus end exceeds it. For example, with a 30-minute threshold and an
                    // 08:00–09:00 window, giving at 07:15 is 45 minutes early and is listed, while
                    // giving at 09:20 is 20 minutes late and is not.
                    if ((medResult.ScheduledDateTime.Value.Subtract(medResult.AdministeredTime).TotalMinutes > earlyLateNow) || ((medResult.AdministeredTime.Subtract(medResult.ScheduledDateTimeEnd.Value).TotalMinutes) > earlyLateNow))
                    {
                        earlyLateResults.Add(medResult);
                    }
                }

                if (earlyLateResults.Count > 0)
                {
                    // Recording continues only if the note dialog returns OK.
                    using (var dlg = new Forms.AddEarlyLateReasonNote())
                        return dlg.ShowDialog(ParentForm, earlyLateResults) == DialogResult.OK;
                    
                }
            }

            return true;
        }

        /// <summary>
        /// Between midnight and 04:00, warns about non-PRN orders scheduled after noon today, since
        /// recording them now dates them today.
        /// </summary>
        private bool CheckPastMidnightAdmins()
        {
            var alc = Objects.EnvironmentInfo.CurrentFacility;
            var medArray = new List<string>();

            // Outside 00:00–03:59 local time there is no check and the result is true.
            if (DateTime.Now.Hour < 4)
            {
                foreach (var medResult in _results.OfType<Objects.Business.AdminResults.TreatmentAdminResult>().Where(r => !r.IsPRN && r.ScheduledDateTime!= null && r.ScheduledDateTimeEnd!= null))
                {
                    // For example, at 01:30 an order scheduled 20:00–21:00 today is listed as a
                    // range. An order whose end is not after its start is listed by start time
                    // only, in the next branch.
                    if (medResult.ScheduledDateTime > DateTime.Today.AddHours(12) && medResult.ScheduledDateTimeEnd > medResult.ScheduledDateTime)
                    {
                        medArray.Add($"[{medResult.ScheduledDateTime:t} - {medResult.ScheduledDateTimeEnd:t}]  {medResult.Title}");
                    }
                    else if (medResult.ScheduledDateTime > DateTime.Today.AddHours(12))
                    {
                        medArray.Add($"[{medResult.ScheduledDateTime:t}]  {medResult.Title}");
                    }
                }

                if (medArray.Count > 0)
                {
                    string preMessage = $"WARNING !!!!\r\n\r\nThe orders listed below are not due until much later today.  If you choose to continue, these orders will be listed as given\r\n\r\n TODAY, {DateTime.Now.ToString("dddd, MMM d")}.\r\n\r\nIf you are trying to record these meds for yesterday, you or an administrator must insert the $(Med Pass) result manually.\r\n\r\nClick OK if you want to proceed anyway.";
                    // The warning text comes first, then one line per order. Only OK continues.
                    return Forms.MessageBoxOKCancel.ShowMessageBox("Orders not yet due.", preMessage + "\r\n\r\n" + string.Join("\r\n", medArray.ToArray()), ParentForm, MessageBoxIcon.Hand) == DialogResult.OK;
                }
            }
            return true;
        }

        /// <summary>
        /// Confirms that the nurse is the one recording, by physical ID if the facility needs it,
        /// then either an inventory acknowledgement or a plain confirmation.
        /// </summary>
        private bool Acknowledgement(out Objects.Business.Task[] additionalTasks)
        {
            // Stays null unless the inventory dialog runs and returns tasks.
            additionalTasks = null;
            var alc = Objects.EnvironmentInfo.CurrentFacility;
            if (alc.RequirePhysicalID)
            {
                // When a physical ID is required, a failed check stops recording before any other
                // prompt.
                if (!Forms.ConfirmPhysicalLoginDialog.CheckID(ParentForm))
                    return false;
            }

            var treatmentResults = _results.OfType<Objects.Business.AdminResults.TreatmentAdminResult>();

            // Used when inventory is tracked and some result tracks inventory and is either
            // controlled or the facility prompts for all items. For example, with
            // InventoryPromptCtrlOnly on, only a controlled item brings up this dialog.
            if (alc.TrackInventory && treatmentResults.Any(r => r.TrackInventory && (r.IsControlled || !alc.InventoryPromptCtrlOnly)))
            {
                using (var dlg = new Forms.InventoryTrackingAcknowledgement { StartPosition = FormStartPosition.CenterParent, AdminResults = treatmentResults, PatientInfo = _patientInfo })
                {
                    if (dlg.ShowDialog(ParentForm) != DialogResult.OK) return false;
                    // Tasks created in the dialog are saved only after the results are saved in
                    // RecordButton_Click.
                    additionalTasks = dlg.NewTasks;
                }
            }
            else
            {
                // The patient's first and last name are passed as the signature text shown to the
                // nurse.
                string signiture = _patientInfo.FirstName + " " + _patientInfo.LastName;
                var confirmDlgResult = Forms.MedPassConfirmationDialog.ShowMessageBox(Objects.Business.Security.UserIdentity.LoggedInUser.FullName, signiture, treatmentResults, ParentForm);
                if (confirmDlgResult != DialogResult.OK)
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Used when completing recorded after signaturePad window
        /// </summary>
        public void InstantRecord()
        {
            // Runs the same path as the Record button, including the rights check, and passes null
            // event arguments.
            RecordButton_Click(this, null);
        }

        /// <summary>
        /// Asks for witness confirmation for every result that requires one. The result is true
        /// when none requires it.
        /// </summary>
        private bool CheckPromptForWitness()
        {
            // ResetWitness runs on every result first, so the set of results needing a witness is
            // taken after that reset.
            _results.ForEach(r => r.ResetWitness());
            var witnessRequiredResults = _results.Where(r => r.RequireWitness);
            if (!witnessRequiredResults.Any()) return true;
            bool requirePhysicalId = Objects.EnvironmentInfo.CurrentFacility.RequirePhysicalID;
            using (Forms.WitnessConfirmationDialog dlg = new Forms.WitnessConfirmationDialog())
            {
                // The dialog receives the deferred query, which is evaluated against _results as
                // it stands when the dialog reads it.
                return dlg.ShowMedPassDialog(this.ParentForm, witnessRequiredResults, _patientInfo.PatientFullName, requirePhysicalId) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Formats a dose without trailing zeros, using the invariant culture so the separator is
        /// always a dot.
        /// </summary>
        private string DecimalTrunc(decimal value)
        {
            string val = value.ToString(CultureInfo.InvariantCulture);

            while (val.Contains(".") && (val.EndsWith("0") || val.EndsWith("."))) val = val.Substring(0, val.Length - 1);
            return val;
        }

        /// <summary>
        /// Collects the patient biometric for non-self-administered meds. The result is false only
        /// when the user declines or cancels, or no pad is configured.
        /// </summary>
        private bool GetSignature()
        {
            // Cleared first, so a result from an earlier attempt is never saved with this one.
            _biometricResult = null;
            if (this.BiometricDialog == null) return true;

            // Self-administered meds never need a patient signature.
            var results = _results.OfType<Objects.Business.AdminResults.MedTreatmentResult>().Where(r => !r.SelfAdminister);
            if (!results.Any()) return true;

            // One line per med shown on the pad, for example "2.5 x tab - Title".
            var resultList = results.Select(m => this.DecimalTrunc(m.Dosage) + " x " + m.GiveUnits + " - " + m.Title).ToList();

            var signatureList = Objects.Business.Biometrics.SignaturePadConfigList.Get(DortaRex.GalsaNex.Objects.Business.Biometrics.BiometricAreaUsage.MedPassDispense);
            // With no pad configured for this area, a fingerprint is taken only if one was already
            // accepted or just enrolled, and recording goes on either way.
            if (signatureList.Count == 0)
            {
                if (BiometricDialog.Editor.FingerprintSupportedDevice &&
                    (BiometricDialog.IsFingerprintAccepted || _biometricDialog.IsFingerprintJustEnrolled))
                {
                    _biometricResult = BiometricDialog.GetSignaturePadResult("Patient", PatientId, "TreatmentResult");
                }
                    return true;
            }                

            Objects.Business.Biometrics.SignaturePadConfig pad = null;
            // The fingerprint pad is used only on a fingerprint-capable device. If its config is
            // null, the signature-pad branch below is used.
            if (BiometricDialog.Editor.FingerprintSupportedDevice)
                pad = Objects.Business.Biometrics.SignaturePadConfigList.FingerprintEndMedPass;
            if (pad != null)
            {
                BiometricDialog.SignaturePad = pad;
                // On a missing device the user's Yes or No is stored on the dialog and decides
                // whether recording goes on without a signature.
                if (!BiometricDialog.Editor.IsDeviceConnected)
                {
                    BiometricDialog.OperatorCancelledWithContinue =
                        Forms.MessageBoxYesNo.ShowMessageBox("Biometric Device Not Detected", "Could not detect or connect to the Biometric/Signature Pad device.\r\n\r\nDo you wish to continue anyway?", ParentForm) == DialogResult.Yes;
                    return BiometricDialog.OperatorCancelledWithContinue;
                }
                var fingerprint = (Objects.Business.Biometrics.IFingerPrint)this._biometricDialog.Editor;

                if (Objects.Business.Biometrics.SignaturePadConfigList.ResidentSignatureMedPass != null)
                {
                    // A fingerprint already validated or just enrolled means only a signature is
                    // collected; otherwise both are collected.
                    if(BiometricDialog.Editor.FingerprintSupportedDevice)
                        BiometricDialog.Editor.TypeOfBiometric = fingerprint.IsFingerprintValidated || fingerprint.IsFingerprintJustEnrolled ? Objects.Business.Biometrics.BiometricToCollect.Signature : Objects.Business.Biometrics.BiometricToCollect.SignatureAndFingprint;
                    else
                        BiometricDialog.Editor.TypeOfBiometric = Objects.Business.Biometrics.BiometricToCollect.Signature;
                }
                else
                {
                    // With no signature config, only a fingerprint is collected.
                    this._biometricDialog.Editor.TypeOfBiometric = Objects.Business.Biometrics.BiometricToCollect.Fingerprint;
                }

                // The patient's stored fingerprint is loaded for matching unless one was already
                // enrolled or validated in this session.
                if (!fingerprint.IsFingerprintJustEnrolled && !fingerprint.IsFingerprintValidated && !string.IsNullOrEmpty(_patientInfo.Patient.Fingerprint))
                    fingerprint.FingerPrint = _patientInfo.Patient.Fingerprint;

                // Enrols a new fingerprint when none is known, and otherwise verifies against the
                // known one.
                fingerprint.EnrollOnStartup = string.IsNullOrEmpty(fingerprint.FingerPrint);
                fingerprint.FingerprintOnStartup = !fingerprint.EnrollOnStartup;
                fingerprint.IsInFingerprintMode = true;

                if (BiometricDialog.SignaturePad.EnableLists && resultList.Count > 0)
                    BiometricDialog.ListItems = resultList;

                if (this.BiometricDialog.ShowDialog() == DialogResult.OK)
                {
                    _biometricResult = BiometricDialog.GetSignaturePadResult("Patient", PatientId, "TreatmentResult");
                    // A newly enrolled fingerprint is saved to the patient only when the patient
                    // had none and the app is online.
                    if (fingerprint.IsFingerprintJustEnrolled && string.IsNullOrEmpty(_patientInfo.Patient.Fingerprint) &&
                            !Objects.Offline.OfflineMonitor.CurrentlyOffline)
                    {
                        _patientInfo.Patient.Fingerprint = fingerprint.FingerPrint;
                        _patientInfo.Patient.Save();
                    }
                    return true;
                }
                return false;
            }

            // Fallback when no fingerprint pad applies: the resident signature pad.
            pad = Objects.Business.Biometrics.SignaturePadConfigList.ResidentSignatureMedPass;
            if (pad != null)
            {
                this._biometricDialog.SignaturePad = pad;
                if (!BiometricDialog.Editor.IsDeviceConnected)
                {
                    BiometricDialog.OperatorCancelledWithContinue =
                        Forms.MessageBoxYesNo.ShowMessageBox("Biometric Device Not Detected", "Could not detect or connect to the Biometric/Signature Pad device.\r\n\r\nDo you wish to continue anyway?", ParentForm) == DialogResult.Yes;
                    return BiometricDialog.OperatorCancelledWithContinue;
                }

                if (BiometricDialog.SignaturePad.EnableLists && resultList.Count > 0)
                    BiometricDialog.ListItems = resultList;

                if (this.BiometricDialog.ShowDialog() == DialogResult.OK)
                {
                    _biometricResult = BiometricDialog.GetSignaturePadResult("Patient", PatientId, "TreatmentResult");
                    return true;
                }
                return false;
            }
            // With neither pad configured, the step fails and nothing is recorded.
            return false;
        }

        /// <summary>
        /// Raises up all likely validation rules, one by one
        /// </summary>
        /// <returns></returns>
        private bool CheckFieldsValidation()
        {
            // Clears highlights left by an earlier failed attempt before validating again.
            ResetControls();

            // One visitor gathers errors, warnings and failed fields across all results.
            var fieldsValidation = new Objects.Business.AdminResults.Visitors.CheckFieldsValidationVisitor(Util.ClientVitalSignsProvider.Instance);
            _results.ForEach(result => result.Accept(fieldsValidation));
            var errMsgs = fieldsValidation.ErrMessages;
            // Any error blocks recording: all messages are shown together and every failed field
            // is highlighted.
            if (errMsgs.Any())
            {
                string fullMsg = string.Join("\r\n\r\n", errMsgs);

                Forms.MessageBoxOK.ShowMessageBox("Cannot Complete $(Med Pass)", fullMsg, ParentForm, MessageBoxIcon.Hand);
                this.HighlightFailedFields(fieldsValidation.FieldsWithProblem);
                return false;
            }

            var warnMsgs = fieldsValidation.WarnMessages;
            if (warnMsgs.Any())
            {
                string fullMsg = string.Join("\r\n\r\n", warnMsgs);
                const string footerMsg = "\r\n\r\nAre you sure this is correct?";
                // Warnings do not block. Only an explicit No cancels.
                if (Forms.MessageBoxOKCancel.ShowMessageBox("Confirm Data Entry", fullMsg + footerMsg, ParentForm, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Exclamation) == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// For each result in order, shows its user warnings, then its broken rules, then a
        /// negative-inventory notice. The first declined warning or invalid result stops the loop.
        /// </summary>
        private bool CheckBrokenRules()
        {
            var alc = Objects.EnvironmentInfo.CurrentFacility;

            foreach (var result in _results)
            {
                // Cancelled results skip the warning dialogs but are still checked for validity
                // below.
                if (!result.Cancelled)
                {
                    var userWarningsVisitor = new Objects.Business.AdminResults.Visitors.CheckUserWarningsVisitor();
                    result.Accept(userWarningsVisitor);

                    // Any stops at the first warning not acknowledged with OK, so later warnings
                    // are not shown. Acknowledged warnings are recorded with the user's
                    // explanation.
                    if (userWarningsVisitor.Warnings.Any(w =>
                                                         {
                                                             string explanation;
                                                             if (Forms.MedPassWarningDialog.ShowMessageBox(w.Result, ParentForm, w.Type, alc.RequireNoteForExceedParams, out explanation) == DialogResult.OK)
                                                             {
                                                                 w.Result.AddAcknowledgedWarning(UserId, w.Type, w.Details, explanation);
                                                                 return false;
                                                             }
                                                             return true;
                                                         }))
                    {
                        return false;
                    }
                }

                if (!result.IsValid)
                {
                    Forms.MessageBoxOK.ShowObjectCannotBeSaved(result.BrokenRulesCollection, "Item", result.Title, ParentForm);
                    return false;
                }

                // Only PRN items not already taken from the emergency box are checked. The notice
                // never blocks recording.
                if (alc.TrackInventory &&
                    result.TrackInventory &&
                    result.IsPRN &&
                    result.RemainingInventory < 0 &&
                    !result.TakeFromEBox)
                {

                    var msg = Objects.Offline.OfflineMonitor.CurrentlyOffline
                                  ?
                              "Administering item '" + result.Title + "' would cause the inventory to be less than zero.\r\nSinc you are currently offline, you will be allowed to conintue.\r\nPlease correct this by receiving meds once you are back online."
                                  :
                              "Administering item '" + result.Title + "' would cause the inventory to be less than zero.\r\nPlease correct the inventory by receiving meds.";

                    // With an emergency supply, answering Yes switches the item to take from the
                    // box.
                    if (alc.TrackEmergencySupply)
                    {
                        if (Forms.MessageBoxOK.ShowMessageBoxWithResult("No Inventory", msg, this.ParentForm, MessageBoxIcon.Warning, true) == DialogResult.Yes)
                        {
                            result.TakeFromEBox = true;
                        }
                    }
                    else
                    {
                        Forms.MessageBoxOK.ShowMessageBox("No Inventory", msg, ParentForm, MessageBoxIcon.Warning);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the record right, then runs validation and the confirmation dialogs in order.
        /// Saving happens only when every step passes.
        /// </summary>
        private void RecordButton_Click(object sender, EventArgs e)
        {
            // Runs before the long operation, on every call including InstantRecord.
            Objects.Business.Security.UserIdentity.LoggedInUser.CheckAllowed(this.PassInfo.RecordRight, this.PatientInfo);

            this.ExecuteLongOperation(() =>
                                      {
                                          if (!CheckFieldsValidation()) return;

                                          if (!CheckBehaviorInterventionData()) return;

                                          if (!CheckBrokenRules()) return;

                                          Objects.Business.Task[] additionalTasks;
                                          // The && chain short-circuits, so a cancelled step skips
                                          // every later prompt. For example, declining the witness
                                          // dialog means no signature is requested.
                                          if (CheckPastMidnightAdmins() && ConfirmSlidingScaleAmount() && CheckEarlyLateAdmins() && Acknowledgement(out additionalTasks) && CheckPromptForWitness() && GetSignature())
                                          {
                                              // When the pick list is not savable, nothing is
                                              // saved but RecordButtonClicked is still raised.
                                              if (_pickedItemList.IsSavable)
                                              {
                                                  var clientMetric = Objects.Business.Common.ClientMetrics.StartMetric("MedPassResultsSave");

                                                  // Results are saved before the pick list, in
                                                  // _results order.
                                                  _results.ForEach(r => r.Save());
                                                  _pickedItemList = _pickedItemList.Save();
                                                  if (_biometricResult != null)
                                                  {
                                                      // The biometric is linked only to picked,
                                                      // non-self-administered medication items that have a
                                                      // result, read from the pick list returned by Save.
                                                      _pickedItemList.Where(p => p.Picked && p.TypeOfTreatment == Objects.Business.PickListItem.PickListTypeEnum.MedicationTreatment && !p.SelfAdminister && p.Result != null).ForEach(r => _biometricResult.AddToRefItemObjects(r.Result.TreatmentResultGuid));
                                                      _biometricResult.Save();
                                                      _biometricResult = null;
                                                      BiometricDialog.Reset();
                                                  }

                                                  if (additionalTasks != null)
                                                  {
                                                      // Only tasks that report themselves savable are
                                                      // saved.
                                                      additionalTasks.ForEach(t =>
                                                                              {
                                                                                  if (t.IsSavable)
                                                                                      t.Save();
                                                                              });
                                                  }

                                                  // The metric records the number of results,
                                                  // sub-results included.
                                                  clientMetric.LogElapsed(_results.Count);

                                                  MedPassRecorded?.Invoke(this, new EventArgs());
                                              }

                                              this.OnRecordButtonClicked();
                                          }
                                      });
        }

        private void ResetControls()
        {
            // A row shared by several results appears more than once in Values, so it may be reset
            // more than once.
            this._itemToControl.Values.ForEach(ctrl => ctrl.ResetControls());
        }

        /// <summary>
        /// Highlights all failed fields.
        /// Sets focus to the first failed field.
        /// </summary>
        /// <param name="fieldsWithProblem">List of KeyValuePair of Failed Field & string</param>
        private void HighlightFailedFields(IEnumerable<KeyValuePair<Objects.Business.AdminResults.BaseAdminResult, Enums.MissedField>> fieldsWithProblem)
        {
            // Each row highlights all of its own failed fields, then the very first failed field
            // is highlighted again and focused.
            if (!fieldsWithProblem.Any()) return;

            // Failures are grouped by result. Sub-results map to their parent's row, so one row
            // can receive several calls.
            fieldsWithProblem.GroupBy(x => x.Key).ToDictionary(x => x.Key, x => x.Select(g => g.Value).ToList()).ForEach(fields =>
             {
                 // The indexer throws KeyNotFoundException if a failing result was never
                 // registered in _itemToControl.
                 var ctrl = _itemToControl[fields.Key];
                 ctrl.HighlightFailedFields(fields.Value);
             });

            var firstAdmin = fieldsWithProblem.First().Key;
            var firstField = fieldsWithProblem.First().Value;

            var firstCtrl = _itemToControl[firstAdmin];
            firstCtrl.HighlightFailedField(firstField);
            firstCtrl.SetFocusToField(firstField);
        }

        /// <summary>
        /// Looks only at direct children of the panel, matching on TreatmentGUID. The result is
        /// null for a null panel, a null item or no match.
        /// </summary>
        private static BaseControls.PickListResultsBase FindControl(Panel parentPanel, Objects.Business.PickListItem item)
        {
            if (parentPanel == null || item == null) return null;

            foreach (var ctrl in parentPanel.Controls)
            {
                var temp = ctrl as BaseControls.PickListResultsBase;
                if (temp != null && temp.Item.TreatmentGUID == item.TreatmentGUID) return temp;
            }
            return null;
        }

        /// <summary>
        /// Runs the intervention check on each behaviour result. One visitor is reused, and the
        /// first failure stops the scan.
        /// </summary>
        private bool CheckBehaviorInterventionData()
        {
            CheckInterventionVisitor visitor = new CheckInterventionVisitor(ParentForm);
            // The result is true when there are no behaviour results or all of them pass.
            return !_results.Where(r => r.Type == Objects.Business.AdminResults.AdminResultTypes.Behavior).Any(b => 
            {
                b.Accept(visitor);
                return !visitor.CheckResult;
            });
        }
        #endregion // Validation and Save
        #region Create/Check dynamic charting control

        private void btnCreateTask_Click(object sender, EventArgs e)
        {
            // Every click adds another task row; duplicates are not checked.
            this.ExecuteLongOperation(() =>
                                      {
                                          var result = new Objects.Business.AdminResults.ResidentTaskResult(PatientId);
                                          CreateControlForResult(result);
                                      });
        }

        private void PicNote_Click(object sender, EventArgs e)
        {
            using (var dlg = new Forms.AddResultNoteDialog())
            {
                // The dialog receives only results tagged AllowNote.
                dlg.ShowDialog(this.ParentForm, _results.Where(r => r.Properties.Contains(Objects.Business.AdminResults.AdminResultTags.AllowNote)));
            }
        }

        private void btnMarkReAssess_Click(object sender, EventArgs e)
        {
            // Only one re-assessment row is allowed. If one exists, its row is focused and nothing
            // is added.
            if (!this.CheckExistedResult<Objects.Business.AdminResults.ReAssessmentResult>())
                return;

            this.ExecuteLongOperation(() =>
                                      {
                                          var result = new Objects.Business.AdminResults.ReAssessmentResult(PatientId, UserId);
                                          CreateControlForResult(result);
                                      });
        }

        private void btnChartingNote_Click(object sender, EventArgs e)
        {
            // Several charting notes may be added.
            this.ExecuteLongOperation(() =>
                                      {
                                          var result = new Objects.Business.AdminResults.ChartingNoteResult(PatientId, UserId);
                                          CreateControlForResult(result);
                                      });
        }

        private void btnMedDisposition_Click(object sender, EventArgs e)
        {
            this.ExecuteLongOperation(() =>
                                      {
                                          var result = new Objects.Business.AdminResults.MedDispositionResult(PatientId);
                                          CreateControlForResult(result);
                                          // The witness banner is refreshed because the new row
                                          // can change whether any result requires a witness.
                                          this.UpdateWitnessNotePanelVisibility();
                                      });
        }

        public override void SetOfflineState(bool offline)
        {
            // Enabled state follows OfflineMonitor.CurrentlyOffline rather than the offline
            // argument.
            this.btnMarkReAssess.Enabled = !Objects.Offline.OfflineMonitor.CurrentlyOffline;
            base.SetOfflineState(offline);
        }

        /// <summary>
        /// Only the first row gets an explicit width: the client width minus its horizontal margin.
        /// The rows docked Top take their width from it, set on each (Mono's top-down flow panel does not stretch them to it as .NET's does).
        /// </summary>
        private void flpContainerForResultItems_Layout(object sender, LayoutEventArgs e)
        {
            // An empty container needs no sizing.
            if (this.flpContainerForResultItems.Controls.Count == 0) return;
            this.flpContainerForResultItems.Controls[0].Dock = DockStyle.None;
            // For example, a client width of 695 minus margins of 3 + 3 gives 689. The client
            // width shrinks when the vertical scroll bar appears.
            this.flpContainerForResultItems.Controls[0].Width = flpContainerForResultItems.ClientRectangle.Width - this.flpContainerForResultItems.Controls[0].Margin.Horizontal;
            for (int i = 1; i < this.flpContainerForResultItems.Controls.Count; i++)
            {
                this.flpContainerForResultItems.Controls[i].Dock = DockStyle.Top;
                this.flpContainerForResultItems.Controls[i].Width = this.flpContainerForResultItems.Controls[0].Width;
            }
            // Runs on every layout pass, so the column follows the scroll bar as it appears and
            // disappears.
            this.AdjustPositionOfExceptionAndNoteButtons();
        }

        private void AdjustPositionOfExceptionAndNoteButtons()
        {
            // Gives 105, the designer's width, without a vertical scroll bar and 122 with one.
            this.pnlTop.ColumnStyles[2].Width = 15+75+15 +( flpContainerForResultItems.VerticalScroll.Visible?17:0);
        }

        /// <summary>
        /// Sets the visibility and enabled state of each charting button from facility settings and
        /// user rights.
        /// </summary>
        private void InitChartingButtons(Objects.ReadOnly.PatientInfo patientInfo)
        {
            var alc = Objects.EnvironmentInfo.CurrentFacility;
            // The task button is always visible; only its enabled state depends on the right.
            this.btnCreateTask.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditTasks, this.PatientInfo);

            this.btnChartingNote.Visible = alc.ChartingNotesEnabled;
            this.btnChartingNote.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordChartNotes, this.PatientInfo);

            // Only visibility is set here. Its enabled state comes from SetOfflineState.
            this.btnMarkReAssess.Visible = alc.EnableAssessmentFlag;
            if (alc.EnableWoundManagement)
            {
                var wounds = Objects.ReadOnly.PatientWoundInfoList.GetForPatient(this.PatientId, false);
                // The button shows only if the patient has wounds. With wound management off, it
                // keeps the hidden state set in the designer.
                this.btnWoundObservation.Visible = wounds.Any();

                // The menu is cleared first, so setting PatientInfo again does not duplicate
                // entries.
                this.btnWoundObservation.Items.Clear();
                wounds.ForEach(wound =>
                {
                    var mi = new Telerik.WinControls.UI.RadMenuItem { Name = wound.Description };
                    mi.Text = wound.Description;
                    // The wound travels on the item's Tag, which AddWoundObservationControl reads
                    // back.
                    mi.Tag = wound;
                    mi.Click += AddWoundObservationControl;
                    this.btnWoundObservation.Items.Add(mi);
                });

                this.btnWoundObservation.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordObservation, this.PatientInfo);
            }

            if (alc.EnableIntakeOutput)
            {
                this.btnIntakeOutput.Visible = true;
                this.btnIntakeOutput.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordBowelHealthAndIntakeOutput, this.PatientInfo);
                // The menu is built only when the user holds the right.
                if (this.btnIntakeOutput.Enabled)
                {
                    this.btnIntakeOutput.Items.Clear();
                    // One entry per IntakeOutputType value except BM, which is charted through the
                    // bowel-movement path.
                    Enum.GetValues(typeof(Objects.Business.Enums.IntakeOutputType)).Cast<Enum>().Except(new[] { (Enum)Objects.Business.Enums.IntakeOutputType.BM }).ForEach(iot =>
                    {
                        var mi = new Telerik.WinControls.UI.RadMenuItem {Name = iot.Description()};
                        mi.Text = iot.Description();
                        mi.Tag = iot;
                        mi.Click += AddIntakeOutputControl;
                        this.btnIntakeOutput.Items.Add(mi);
                    });
                }
            }

            this.btnMedDisposition.Visible = alc.TrackInventory;
            this.btnMedDisposition.Enabled = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.RecordDisposition, this.PatientInfo);
        }

        private IEnumerable<T> GetExistedResult<T>(Predicate<T> filter = null) where T : Objects.Business.AdminResults.BaseAdminResult
        {
            // Searches _results, sub-results included. The optional filter is applied after the
            // type filter.
            return filter == null ? _results.OfType<T>() : _results.OfType<T>().Where(ctrl => filter(ctrl));
        }
        /// <summary>
        /// The result is true when no matching result exists. Otherwise the existing row is focused
        /// and the result is false.
        /// </summary>
        private bool CheckExistedResult<T>(Predicate<T> filter = null) where T : Objects.Business.AdminResults.BaseAdminResult
        {
            var existingResult = this.GetExistedResult(filter).FirstOrDefault();
            if (existingResult != null)
            {
                MedPassResultControl ctrl;
                // TryGetValue is used so a result without a row just skips the focus.
                if(this._itemToControl.TryGetValue(existingResult, out ctrl))
                {
                    ctrl.Focus();
                }
                return false;
            }
            return true;
        }

        private void AddIntakeOutputControl(object sender, EventArgs e)
        {
            var mi = sender as Telerik.WinControls.UI.RadMenuItem;

            if (mi == null)
                return;

            // The Tag holds a boxed enum, and the nullable cast gives null for any other tag.
            var ioType = mi.Tag as Objects.Business.Enums.IntakeOutputType?;
            
            if (ioType == null) return;

            Objects.Business.AdminResults.BaseAdminResult adminResult = null;
            this.ExecuteLongOperation(() =>
                                      {
                                          // Intake and Output build the same kind of result,
                                          // differing only in the type passed.
                                          switch (ioType)
                                          {
                                              case Objects.Business.Enums.IntakeOutputType.Intake:
                                                  adminResult = new Objects.Business.AdminResults.IntakeOutputResult(PatientId, ioType.Value, true);
                                                  break;
                                              case Objects.Business.Enums.IntakeOutputType.Output:
                                                  adminResult = new Objects.Business.AdminResults.IntakeOutputResult(PatientId, ioType.Value, true);
                                                  break;
                                          }

                                          CreateControlForResult(adminResult);
                                      });
        }

        private void AddWoundObservationControl(object sender, EventArgs e)
        {
            var mi = sender as Telerik.WinControls.UI.RadMenuItem;

            if (mi == null) return;

            // The Tag carries the wound set up in InitChartingButtons.
            var woundInfo = mi.Tag as Objects.ReadOnly.PatientWoundInfo;
            // Only one observation per wound. An existing one is focused instead of adding
            // another.
            if(!this.CheckExistedResult<Objects.Business.AdminResults.WoundObservationResult>(r => r?.WoundId == woundInfo.Id))
                return;

            this.ExecuteLongOperation(() =>
                                      {
                                          var result = new Objects.Business.AdminResults.WoundObservationResult(PatientId, woundInfo.Id, woundInfo.Description);
                                          CreateControlForResult(result);
                                      });
        }

        private void CtlExceptions_SelectionChanged(object sender, Objects.ReadOnly.Facility.TreatmentExceptionInfo e)
        {
            // Writes the chosen exception to every exception-accepting treatment result, matching
            // the set used to compute the combo's shown value.
            _results.OfType<Objects.Business.AdminResults.TreatmentAdminResult>().Where(t => t.Properties.Contains(Objects.Business.AdminResults.AdminResultTags.ExceptionAcceptable)).ForEach(t => t.Exception = e);
        }

        /// <summary>
        /// Becomes the combo's selection whenever rows are rebuilt.
        /// </summary>
        public Objects.ReadOnly.Facility.TreatmentExceptionInfo SkipAllException { get; set; }
        /// <summary>
        /// Full exception list, filtered per item for each row and intersected for the shared
        /// combo.
        /// </summary>
        public IEnumerable<Objects.ReadOnly.Facility.TreatmentExceptionInfo> ExceptionList { get; set; }
        #endregion
    }
}
