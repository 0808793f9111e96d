/*
 * Edits one treatment order in a user control that derived order screens extend, showing the order
 * or, when it is split, one part at a time. Setting BaseTreatment begins an edit on the order,
 * snapshots its daily schedule times, and binds the schedules grid, part tabs, instructions,
 * facility note, red flag, lock icon and status tag. Text, toggle and grid handlers write edits
 * back into the order or its current part, and ToggleButtons turns Save and Cancel on from their
 * dirty state, raising ButtonStateChanged. Save runs OnBeforeTreatmentSaved, then
 * CheckTreatmentValidToSave, then ApplyEdit and Save on the business object, and raises
 * TreatmentSaved and TreatmentUpdated on success. Derived screens must override OnTreatmentSaved,
 * TitleLabel and TitleControl before an order is bound, because those members throw here.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Inventory;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.Treatments;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Windows;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Controls.Localization;
using ReadOnly = DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    /// <summary>
    /// Holds one order in _treatment and, for a split order, the guid of the part on screen;
    /// CurrentSplit and Schedules both read that guid, so it must be set before either is used.
    /// </summary>
    public class PatientTreatmentBase : Base
    {
        /// <summary>
        /// Raised at the end of a successful Save with the instance held before saving and the one
        /// Save returned, which has already replaced _treatment.
        /// </summary>
        public event TreatmentUpdatedEventHandler TreatmentUpdated;
        public delegate void TreatmentUpdatedEventHandler(Treatment oldTreatment, Treatment savedTreatment);

        public Guid TreatmentGuid;

		/// <summary>
		/// Height of the advanced panel last recorded by UpdateExtraPanelHeight; DisplayMode gives
		/// it back when both top panels are shown and uses the top panel's height while this is
		/// null.
		/// </summary>
		private int? _extraPanelHeight;

		/// <summary>
		/// Open width of the facility note panel; when closed the panel is only as wide as its
		/// icon, and picFacilNote_Click tells the two states apart by comparing the width with this
		/// value.
		/// </summary>
		private const int FACIL_NOTE_WIDTH = 180;

		#region Data / Business Object Functions

		#region DataChanged Events and Handlers
		/// <summary>
		/// Raised after a successful Save, before TreatmentUpdated; it carries no data, so
		/// listeners read the control for the saved order.
		/// </summary>
		public EventHandler TreatmentSaved;

		/// <summary>
		/// True while the BaseTreatment setter loads values into the controls; the override
		/// checkbox and facility note handlers return early on it, so values being shown are not
		/// written back into the order as edits.
		/// </summary>
		protected bool _loading = false;

		/// <summary>
		/// Facility chosen by the host; while it is null, SelectedALC falls back to the
		/// environment's current facility.
		/// </summary>
		protected AssistedLivingCenter _alc;

        /// <summary>
        /// Backing values of SaveEnabled and CancelEnabled; the setters compare with these before
        /// assigning, so ButtonStateChanged fires only on a real change.
        /// </summary>
        private bool _canSave = false;
        private bool _canCancel = false;

        /// <summary>
        /// Set after the schedules grid rebuilds its treatment menu, so that rebuild runs at most
        /// once per control, on the first order bound while editable and online.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Guid of the part shown for a split order and Guid.Empty otherwise; it is kept across
        /// reloads so the same part stays on screen, and CalculateSplitGuid falls back to the first
        /// part when it matches none.
        /// </summary>
        private Guid _currentSplitGuid;
        /// <summary>
        /// Part being removed; it is set only for the span of btnRemoveSplit_Click, so a
        /// ToggleButtons call during the reload counts the deleted part as a change.
        /// </summary>
        private TreatmentSplit _splitForDelete;
        private Treatment _treatment;
        private Guid _cartGuid;
        /// <summary>
        /// Order-level schedule list, not a part's list; SetupSchedulesAndSplits resets it on every
        /// load, the parse button adds to it, and the inventory dosage check reads it.
        /// </summary>
        private TreatmentSchedules _treatmentSchedules;

        #endregion Data / Business Object Functions b
        #endregion

        /// <summary>
        /// Sets up the control's initial state; no order is bound until a screen sets
        /// BaseTreatment.
        /// </summary>
        public PatientTreatmentBase()
        {
            // Facility flags are read before the designer code runs; in the designer or with no
            // current facility both stay false.
            if (!InDesignMode(this) && EnvironmentInfo.CurrentFacility != null)
            {
                var facility = EnvironmentInfo.CurrentFacility;
                SepTreatmentsPass = facility.SepTreatments;
                InventoryEnabled = facility.TrackInventory;
            }

            InitializeComponent();

            // The designer shows both top panels, so setting All here leaves their visibility and
            // heights as designed.
            DisplayMode = OrderDisplayMode.All;
            // The part dates panel starts collapsed and the note panel at icon width;
            // BindSplitData sizes both once an order is bound.
            pnlSplitDates.Width = 0;
            pnlFacilityNote.Width = picFacilNote.Width;
            splitRadioButtonSwitcher1.OnSplitChanged += OnSplitChanged;
            DataChanged += PatientTreatmentBase_DataChanged;
            // Patient-centred care is enabled on the grid only when a current facility exists and
            // turns it on.
            treatmentSchedulesControl1.UsePtCentredCare = EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.EnablePtCenteredCare;
            _topPanelHeight = pnlLayoutTop.Height;
            // Records the advanced panel's designer height, so DisplayMode can restore it after a
            // single-panel mode has resized the panel.
            UpdateExtraPanelHeight();

            // Each required field starts with a validator that always passes, and derived screens
            // replace entries with real checks. CheckRequiredFields looks up every flag the
            // facility requires with the dictionary indexer, which throws KeyNotFoundException for
            // a flag that has no entry here.
            _requiredFieldsValidating = new Dictionary<RequiredFieldsForOrder, Func<bool>>();
            _requiredFieldsValidating.Add(RequiredFieldsForOrder.Route, () => true);
            _requiredFieldsValidating.Add(RequiredFieldsForOrder.Prescriber, () => true);
            _requiredFieldsValidating.Add(RequiredFieldsForOrder.Diagnosis, () => true);
            _requiredFieldsValidating.Add(RequiredFieldsForOrder.Source, () => true);
        }

        /// <summary>
        /// Picks the part to show: Guid.Empty for a null or unsplit order, the kept guid when some
        /// part of the order still has it, else the first part's guid. For example, a guid kept
        /// from a previously shown order matches none of the new order's parts, so the new order
        /// opens on its first part.
        /// </summary>
        private static Guid CalculateSplitGuid(Guid currentSplitGuid, Treatment treatment)
        {
            if (treatment == null || !treatment.IsSplitted)
            {
                return Guid.Empty;
            }
            // Indexing the first part assumes a split order has at least one part.
            var firstSplitGuid = treatment.TreatmentSplits[0].GUID;
            return treatment.TreatmentSplits.FirstOrDefault(split => split.GUID == currentSplitGuid) == null
                ? firstSplitGuid
                : currentSplitGuid;
        }

        /// <summary>
        /// Setting an order rebinds every control from it; the setter is also used to redraw the
        /// same order after a part is added or removed.
        /// </summary>
        internal Treatment BaseTreatment
        {
            get { return _treatment; }
            set
            {
                // A null order clears the field and disables the whole control and resets nothing
                // else, so the controls keep showing the last order's values.
                if (value == null)
                {
                    _treatment = null;
                    Enabled = false;
                    return;
                }
                try
                {
                    // Layout stays suspended and _loading stays true for the whole load; the
                    // finally block restores both even when a step throws.
                    SuspendLayout();
                    _loading = true;
                    _treatment = value;
                    // .NET's binding begins an edit on each order a screen's binding source is given, Mono's only on the
                    // first: Cancel (CancelEdit) undid nothing on an order opened after another, or after a save or reload.
                    _treatment.BeginEdit();
                    // Mono tells a control of its parent's BindingContext only when it joins a created parent: the controls that
                    // the screens put in the base's panels after those had one (the Advanced columns) were never told, and
                    // their bindings never connected (the route, source, print options, dates picked were lost).
                    HandOnBindingContext(Controls);
                    // Must run before SetupSchedulesAndSplits, which indexes the order's parts
                    // with _currentSplitGuid.
                    _currentSplitGuid = CalculateSplitGuid(_currentSplitGuid, _treatment);

                    SetupSchedulesAndSplits();
                    DisplayTitleLabel();
                    // An order flagged for review shows the red flag strip with its import notes;
                    // otherwise the strip is hidden, which also changes MinimumHeight.
                    if (_treatment.NeedsReview)
                    {
                        pnlRedFlag.Visible = true;
                        txtImportNotes.Text = _treatment.ImportNotes;
                    }
                    else
                    {
                        pnlRedFlag.Visible = false;
                    }
                    picOrderLock.Visible = _treatment.IsLocked;
                    // Split orders get the same blue that the designer gives the part switcher;
                    // unsplit orders get white.
                    TabBackColor = _treatment.IsSplitted ? SPLIT_BACKGROUND_COLOR : Color.White;
                    SetTextBoxEnabled(txtFacilityNote, CanEdit);
                    picFacilNote.Enabled = chkOverride.Enabled = CanEdit;
                    UpdateInstructionsOverrideState(_treatment);
                    SetupTextBoxScrollBar(instructionsTextBox);
                    if (_treatment.IsNew && TitleControl != null)
                    {
                        TitleControl.Focus();
                    }
                    // Each bound order starts with no change-log reasons collected: the mask of
                    // reasons already asked is cleared and the unchecked-Controlled reason counts
                    // as not needed until RequireReasonForIsControlled says otherwise.
                    _reasonIsNOTRequiredForUncontrolling = true;
                    _requiredReasonsSavedMask = 0;
                    // The instruction expansion button is shown only for a new order.
                    picParseInstruction.Visible = _treatment.IsNew;
                    // The menu rebuild is skipped offline or without edit rights, and is then
                    // tried again on a later load because _initialized stays false.
                    if (!_initialized && CanEdit && !OfflineMonitor.CurrentlyOffline)
                    {
                        treatmentSchedulesControl1.RebuilTreatmentMenu(true, true);
                        _initialized = true;
                    }
                }
                finally
                {
                    _loading = false;
                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Walks the control tree depth first and gives each descendant this control's
        /// BindingContext, so bindings in nested panels use the same context as the rest of the
        /// control.
        /// </summary>
        private void HandOnBindingContext(ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.BindingContext = BindingContext;
                HandOnBindingContext(control.Controls);
            }
        }

        /// <summary>
        /// Clears the order's review flag in memory only, with no save here, hides the red flag
        /// strip and then raises RedFlagCleared; an exception is shown in a dialog and the cursor
        /// is restored in every case.
        /// </summary>
        private void btnMarkReviewed_Click(object sender, EventArgs e)
        {
            try 
            {
				Cursor = Cursors.WaitCursor;
                BaseTreatment.NeedsReview = false;
                pnlRedFlag.Visible = false;
                if (RedFlagCleared != null)
                {
                    RedFlagCleared(this, new EventArgs());
                }
			}
            catch ( Exception x ) 
			{
				ExceptionDialog.DisplayException( x, ParentForm );
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
        }

        /// <summary>
        /// Reads the bound order directly, so it needs an order to be set.
        /// </summary>
        public bool IsDirty { get { return _treatment.IsDirty; } }
        
        public event EventHandler RedFlagCleared;

        public AssistedLivingCenter SelectedALC
        {
            // The explicit facility wins; the current facility is used while none has been set.
            get { return _alc ?? EnvironmentInfo.CurrentFacility; }
            set { _alc = value; }
        }

        /// <summary>
        /// Starts as a delegate that does nothing, so OnTreatmentReviewChanged can call it without
        /// a null check; callers may add to it or replace it.
        /// </summary>
        public TreatmentReviewStatusChanged TreatmentReviewChanged  = new TreatmentReviewStatusChanged( a => { });// no statement
        
        protected void OnTreatmentReviewChanged(Treatment treatment)
        {
            TreatmentReviewChanged(treatment);
        }

        /// <summary>
        /// Reverts the order to the values captured when BaseTreatment began the edit, then hands
        /// the same object to OnTreatmentSaved so the derived screen shows the reverted values;
        /// with no order it does nothing.
        /// </summary>
        public void CancelEdit()
		{
            if (_treatment != null)
			{
				_treatment.CancelEdit();
                OnTreatmentSaved(_treatment);
                // Mono puts the undone values into the boxes after CurrentItemChanged greyed Save, each a TextChanged.
                ToggleButtons();
            }
		}
  
        /// <summary>
        /// Like SaveEnabled, it raises ButtonStateChanged only when the value actually changes.
        /// </summary>
        internal bool CancelEnabled
        {
            get { return _canCancel; }
            set
            {
                if (_canCancel != value)
                {
                    _canCancel = value;
                    if (ButtonStateChanged != null)
                    {
                        ButtonStateChanged(this, new EventArgs());
                    }
                }
            }
        }

        #region Update Screen State

        /// <summary>
        /// Adding a PRN entry in the grid switches the order, or the current part, to PRN before
        /// the buttons are refreshed; other schedule actions only refresh the buttons.
        /// </summary>
        private void OnTreatmentSchedulesChanged(object sender, TreatmentSchedulesControl.ScheduleChangedEventArgs e)
        {
            if (e.ActionWithSchedule == TreatmentSchedulesControl.EventType.AddedPRN)
            {
                UpdatePRNToggleState(true);
            }
            ToggleButtons();
        }

        /// <summary>
        /// Offline turns Save, Cancel and Clear Red Flag off; coming back online sets them from
        /// CanEdit alone, not from dirtiness, and CanEdit then reads the bound order.
        /// </summary>
        public override void SetOfflineState(bool offline)
        {
            SaveEnabled = CancelEnabled = !offline && CanEdit;
            btnClearFlag.Enabled = !offline && CanEdit;
            _offline = offline;
            base.SetOfflineState(offline);
        }

        /// <summary>
        /// Save and Cancel are on only when online, editable and something changed: the order, the
        /// current part, or a part marked deleted. For example, a clean order whose current part is
        /// dirty enables both, and with no order bound both are off.
        /// </summary>
        protected void ToggleButtons()
        {
            if (_treatment != null)
            {
                var splitChanged = (CurrentSplit != null && CurrentSplit.IsDirty) || (_splitForDelete != null && _splitForDelete.IsDeleted);
                SaveEnabled = !_offline && ((_treatment.IsDirty | splitChanged) && CanEdit);
                CancelEnabled = !_offline && ((_treatment.IsDirty | splitChanged) && CanEdit);
            }
            else
            {
                SaveEnabled = false;
                CancelEnabled = false;
            }
        }

        #endregion


        #region Input-Save Control Validation
        public string TreatmentTypeName
        {
            get { return treatmentSchedulesControl1.treatType; }
            set { treatmentSchedulesControl1.treatType = value; }
        }

        /// <summary>
        /// Null is ignored. A non-null value only replaces _treatmentSchedules: the grid is loaded
        /// from Schedules, which for a split order is the current part's list, and the grid's start
        /// comes from the order's start date, which must have a value.
        /// </summary>
        public TreatmentSchedules TreatmentSchedules
        {
            get { return _treatmentSchedules; }
            set
            {
                if (value == null) { return; }

                _treatmentSchedules = value;
                if (_treatmentSchedules != null)
                {
                    treatmentSchedulesControl1.SetTreatmentSchedules(_treatment, Schedules);
                    treatmentSchedulesControl1.TreatmentStart = _treatment.StartDateTime.Value;
                }

                // Removing the handler before adding it leaves exactly one subscription however
                // often the property is assigned.
                treatmentSchedulesControl1.TreatmentsChanged -= OnTreatmentSchedulesChanged;
                treatmentSchedulesControl1.TreatmentsChanged += OnTreatmentSchedulesChanged;
            }
        }

        #endregion

        private readonly Color SPLIT_BACKGROUND_COLOR = Color.FromArgb(191, 219, 254);

	    /// <summary>
	    /// The override checkbox shows only for non-manual orders when the pharmacy allows
	    /// overrides. The instructions box is editable, given CanEdit, when instructions are
	    /// overridden, when the order or current part is manual, or when the shown instructions are
	    /// blank; overridden instructions are painted yellow. For example, a non-manual order with
	    /// instructions and no override gets a read-only box.
	    /// </summary>
	    private void UpdateInstructionsOverrideState(Treatment treat)
        {
            bool showOverride = !treat.IsManual && AllowInstructionOverride;
            chkOverride.Visible = showOverride;
            bool isEnabled = (treat.InstructionsOverriden || (CurrentSplit != null && CurrentSplit.IsManual) || treat.IsManual || string.IsNullOrWhiteSpace(CurrentSplit != null ? CurrentSplit.Instructions : treat.Instructions));
            SetTextBoxEnabled(instructionsTextBox, isEnabled && CanEdit, treat.InstructionsOverriden);
            chkOverride.Checked = treat.InstructionsOverriden;
        }

        /// <summary>
        /// With a value, the picker shows it checked in short format and Tag is cleared. Without
        /// one it holds defaultValue unchecked behind a dashed custom format and keeps that default
        /// in Tag, so Tag is null exactly when this method has shown a real value.
        /// </summary>
        protected void SetupNullableDateBox(System.Windows.Forms.DateTimePicker ctl, DateTime? value, DateTime defaultValue)
        {
            if (value.HasValue)
            {
                ctl.Value = value.Value;
                ctl.Format = DateTimePickerFormat.Short;
                ctl.Checked = true;
                ctl.Tag = null;
            }
            else
            {
                ctl.Value = defaultValue;
                ctl.Tag = defaultValue;
                ctl.Checked = false;
                ctl.Format = DateTimePickerFormat.Custom;
                ctl.CustomFormat = "- - / - - / - - - -";
            }
        }

        /// <summary>
        /// The Space that ticks or clears a nullable date box from the keyboard shows its date or the dashes, as its ValueChanged
        /// does (Mono toggles the box on the key press and raises no ValueChanged; the screens hand on its click by MouseUp).
        /// </summary>
        protected void NullableDateBox_KeyUp(object sender, KeyEventArgs e)
        {
            var ctl = (System.Windows.Forms.DateTimePicker)sender;
            // Unchecking keeps the picker's current date as the default, so checking the box again
            // brings back the same date.
            if (e.KeyCode == Keys.Space)
                SetupNullableDateBox(ctl, ctl.Checked ? ctl.Value : (DateTime?)null, ctl.Value);
        }

        /// <summary>
        /// Read-only boxes get a GhostWhite background and editable ones White; displayAsOverride
        /// paints yellow over either, so an overridden read-only box still shows yellow. Text is
        /// black in every case.
        /// </summary>
        protected void SetTextBoxEnabled(TextBox ctl, bool enable, bool displayAsOverride = false)
        {
            ctl.ReadOnly = !enable;
            if (!enable)
            {
                ctl.ForeColor = Color.Black;
                ctl.BackColor = Color.GhostWhite;
            }
            else
            {
                ctl.ForeColor = Color.Black;
                ctl.BackColor = Color.White;
            }
            if (displayAsOverride)
            {
                ctl.ForeColor = Color.Black;
                ctl.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// For a split order returns the current part's schedules when the guid matches a part;
        /// otherwise, including every unsplit order, returns the order-level list, and with no
        /// order it returns null.
        /// </summary>
        private TreatmentSchedules Schedules
        {
            get
            {
                if (_treatment == null) { return null; }

                // The lookup runs even for an unsplit order, where the guid is Guid.Empty; the
                // null test below covers a guid that matches no part.
                var split = _treatment.TreatmentSplits[_currentSplitGuid];
                return (_treatment.IsSplitted && split != null)
                           ? split.TreatmentSchedules
                           : _treatmentSchedules;
            }
        }

        /// <summary>
        /// False when no pharmacy is current.
        /// </summary>
        protected bool AllowInstructionOverride
        {
            get { return EnvironmentInfo.CurrentPharmacy != null && EnvironmentInfo.CurrentPharmacy.AllowInstructionOverride; }
        }

        protected bool ShowShiftsOnly
        {
            get
            {
                return this.treatmentSchedulesControl1.ShowShiftsOnly;
            }
            set
            {
                treatmentSchedulesControl1.ShowShiftsOnly = value;
            }
        }

        protected bool ShowDosage
        {
            get
            {
                return this.treatmentSchedulesControl1.ShowDosage;
            }
            set
            {
                treatmentSchedulesControl1.ShowDosage = value;
            }
        }

        protected void HideDosageTotally()
        {
            this.treatmentSchedulesControl1.HideDosageTotally();
        }

        /// <summary>
        /// Assigning the current value does nothing; only a change raises ButtonStateChanged.
        /// </summary>
        public bool SaveEnabled
        {
            get 
            { 
                return _canSave;
            }
            set
            {
                if (_canSave != value)
                {
                    _canSave = value;
                    if (ButtonStateChanged != null)
                    {
                        ButtonStateChanged(this, new EventArgs());
                    }
                }
            }
        }


        /// <summary>
        /// Raised by SaveEnabled and CancelEnabled; its EventArgs carry nothing, so listeners must
        /// read the two properties for the new state.
        /// </summary>
        public event EventHandler ButtonStateChanged;        

		private int _topPanelHeight = 140;

		/// <summary>
		/// Lays out the Routine and PRN toggles and the lock icon right to left from the grid's
		/// right edge. With the designer sizes the grid ends at 918, so Routine (80 wide) goes to
		/// 753, PRN (64 wide) to 682 and the 20-pixel lock to 657.
		/// </summary>
		private void pnlLayoutBottom_SizeChanged(object sender, EventArgs e)
		{
			optRoutine.Left = treatmentSchedulesControl1.Right - optRoutine.Width - 85;
			optPRN.Left = optRoutine.Left - optPRN.Width - 7;
            picOrderLock.Left = optPRN.Left - picOrderLock.Width - 5;
		}

		/// <summary>
		/// Ignored during loading, because UpdateInstructionsOverrideState sets Checked from the
		/// order. Turning the override on with no override text copies the order's instructions
		/// into it, and BindSplitData then reloads the instructions box for the current part or the
		/// order.
		/// </summary>
		private void chkOverride_CheckedChanged(object sender, EventArgs e)
		{
		    if (_loading) return;
		    _treatment.InstructionsOverriden = chkOverride.Checked;
		    UpdateInstructionsOverrideState(_treatment);
		    if (chkOverride.Checked && string.IsNullOrEmpty(_treatment.InstructionsOverride))
		    {
		        _treatment.InstructionsOverride = _treatment.Instructions;
		    }
		    BindSplitData(CurrentSplit);
		}

	    /// <summary>
	    /// Setting it colors only the bottom panel; the instructions strip is set back to white on
	    /// every assignment.
	    /// </summary>
	    protected Color TabBackColor
	    {
	        get { return pnlBottom.BackColor; }
	        set
	        {
	            pnlBottom.BackColor = value;
	            pnlSplitInfo.BackColor = Color.White;
	        }
	    }

        /// <summary>
        /// Null for a missing or unsplit order, and also for a split order whose kept guid matches
        /// no part.
        /// </summary>
        internal TreatmentSplit CurrentSplit
		{
			get
			{
			    return _treatment == null || !_treatment.IsSplitted
			        ? null
			        : _treatment.TreatmentSplits[_currentSplitGuid];
			}
		}

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Adds the top panel (counted when visible, or when the advanced panel is hidden too), the
        /// advanced and red flag panels when visible, and padding of 130 when the red flag or both
        /// top panels show, else 160. With designer heights, only the top panel gives 124 + 160 =
        /// 284; both top panels plus the red flag give 124 + 130 + 100 + 34 = 388.
        /// </summary>
        internal int MinimumHeight
        {
            get
            {
                var otherVisible = pnlRedFlag.Visible ||
                                        (pnlLayoutTopExtra.Visible && pnlLayoutTop.Visible);
                int padding = otherVisible ? 130 : 160;
                return (pnlLayoutTop.Visible || !pnlLayoutTopExtra.Visible ? pnlLayoutTop.Height : 0) + padding +
                       (pnlLayoutTopExtra.Visible ? pnlLayoutTopExtra.Height : 0) +
                       (pnlRedFlag.Visible ? pnlRedFlag.Height : 0);
            }
        }

        /// <summary>
        /// True once a derived screen has put any control into the advanced panel, which the
        /// designer leaves empty.
        /// </summary>
        internal bool HasAdvancedSettings { get { return pnlLayoutTopExtra.Controls.Count > 0; } }

        /// <summary>
        /// With no order bound at load, the part tabs column is collapsed; SetupSchedulesAndSplits
        /// sizes it when an order arrives.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if ( BaseTreatment == null )
                pnlSplitTabs.Width = 0;
            base.OnLoad(e);
		}

		/// <summary>
		/// Does not call the base method, so this control raises no Enter event of its own.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
		}

        /// <summary>
        /// An order with no patient guid counts as a template: validation skips the facility's
        /// required fields and turns missing instructions or schedules into review notes instead of
        /// errors.
        /// </summary>
        internal bool IsTemplateOrder
        {
            get { return _treatment != null && _treatment.PatientGuid == Guid.Empty; }
        }

        /// <summary>
        /// True when there is no facility at all, or when the facility enables a second signature
        /// for med pass and limits it to the orders screen.
        /// </summary>
        protected bool ShowSecondSigCheckbox
        {
            get
            {
                return SelectedALC == null ||
                       (SelectedALC.EnableSecondSignatureForMedPass &&
                        SelectedALC.SecondSignatureForMedPassType == SecondSignatureType.OnlyAtOrdersScreen);
            }
        }

	    #region Save/Revert Bindings

	    /// <summary>
	    /// Returns true only when the order was checked and saved; a veto, a failed check, an
	    /// unsavable order or a failed save returns false.
	    /// </summary>
	    public bool Save()
	    {
	        var valueSaved = false;
	        var cancelSaving = false;
	        // Runs before the null and savable checks, so Save needs a bound order; it may also
	        // change the end date or revert schedules before anything else happens.
	        OnBeforeTreatmentSaved(ref cancelSaving);
	        if (cancelSaving)
	        {
	            return false;
	        }
	        // Kept for TreatmentUpdated, because a successful save replaces _treatment with the
	        // object Save returns.
	        var oldTreatment = _treatment;
	        if ((_treatment != null) && _treatment.IsSavable)
	        {
	            try
	            {
	                Cursor = Cursors.WaitCursor;

	                if (CheckTreatmentValidToSave(_treatment))
	                {
	                    // Decided from the order as edited, before ApplyEdit and Save; the dialog
	                    // itself is shown only after the save succeeds.
	                    var needToPromptForMedDisposition = CheckNeedToShowDispositionDialog(_treatment);
	                    
	                    var metric = ClientMetrics.StartMetric("SaveOrder", true);
	                    // With no current pharmacy, manual parts are treated as not allowed.
	                    _treatment.PharmacyAllowManualSplits = EnvironmentInfo.CurrentPharmacy?.AllowManualSplits ?? false;
                        // ApplyEdit commits the edit begun by the BaseTreatment setter; the object
                        // returned by Save then becomes the held order and is handed to
                        // OnTreatmentSaved.
                        _treatment.ApplyEdit();
	                    _treatment = _treatment.Save();
	                    OnTreatmentSaved(_treatment);
	                    if (needToPromptForMedDisposition)
	                    {
	                        PromptForMedDisposition(_treatment);
	                    }
	                    valueSaved = true;
	                    metric.LogElapsed();
	                }
	            }
	            catch (Exception ex)
	            {
	                // Only a concurrency failure, recognised by the exact type of the innermost
	                // exception, gets the refresh prompt; OK raises ReloadOrders, and either
	                // answer returns false without the generic error dialog, while finally still
	                // restores the cursor.
	                if (ex.GetBaseException().GetType() == typeof(NHibernate.StaleObjectStateException))
	                {
	                    const string concurrencyMessage = "This has already been edited by another user and the copy you are viewing is outdated. Click OK to refresh your copy with the latest changes. Your changes will be lost so you will have to re-enter the information.";

	                    if (MessageBoxOKCancel.ShowMessageBox("Warning", concurrencyMessage, ParentForm, MessageBoxIcon.Warning) ==
	                        DialogResult.OK)
	                    {
                            ReloadOrders?.Invoke(this, new EventArgs());
	                    }
	                    return valueSaved;
	                }

                    ExceptionDialog.DisplayException(ex, ParentForm);
	            }
	            finally
	            {
	                this.Cursor = Cursors.Default;
	            }
	            // Events fire only after success and in this order: TreatmentSaved, then
	            // TreatmentUpdated, then an immediate offline sync when offline support is on,
	            // then a button refresh against the saved order.
	            if (valueSaved)
	            {
	                if (TreatmentSaved != null)
	                {
	                    TreatmentSaved(this, new EventArgs());
	                }
	                if (TreatmentUpdated != null)
	                {
	                    TreatmentUpdated(oldTreatment, _treatment);
	                }
	                if (OfflineMonitor.OfflineEnabled)
	                {
	                    OfflineMonitor.CurrentMonitor?.UpdateNow(true, false);
	                }

                    ToggleButtons();
	            }
	        }
	        else if (_treatment != null)
	        {
	            MessageBoxOK.ShowObjectCannotBeSaved(_treatment, "Order", ParentForm);
	        }

	        return valueSaved;
	    }

	    /// <summary>
	    /// Asks for a disposition only when the user has the right, the order is a medication with
	    /// inventory tracking, and its inventory exists with a positive quantity; the current
	    /// quantity is passed to the dialog twice.
	    /// </summary>
	    protected void PromptForMedDisposition(Treatment treatment)
        {
            if (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordDisposition))
                return;

            var medTreatment = treatment as MedicationTreatment;
            if (medTreatment?.TrackInventory != true)
            {
                return;
            }

            var invAmt = MedInventory.GetInventoryByTreatmentGUID(treatment.GUID)?.CurrentQuantity;
            if (invAmt == null || invAmt <= 0)
                return;
	        using (var dlg = new MedDisposeDialog())
	        {
	            var patient = DataCache.GetPatientInfo(medTreatment.PatientGuid);
	            dlg.ShowDialog(ParentForm, medTreatment.GUID, medTreatment.PatientGuid,
	                medTreatment.TrackInventory, medTreatment.IsControlled, medTreatment.GiveUnits,
	                invAmt, medTreatment.Description, patient.PatientFullName, invAmt);
	        }
        }

        /// <summary>
        /// Only for users with the receive right and medication orders that track inventory; when
        /// the dialog returns OK, the delivery is built and saved through ExecuteLongOperation with
        /// the chosen supplier and quantity.
        /// </summary>
        protected void PromptReceiveMeds(Treatment treatment)
        {
            if (!UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ReceiveMeds))
                return;
            var medTreatment = treatment as MedicationTreatment;
            if (!(medTreatment?.TrackInventory ?? false))
            {
                return;
            }

            MedInventory.GetInventoryByTreatmentGUID(treatment.GUID);

            using (var dlg = new ReceiveMedsDialog(medTreatment)
            )
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.ExecuteLongOperation(() =>
                        MedCheckAUpdate(medTreatment, dlg.Supplier, dlg.Quantity));
                }
            }
        }

        /// <summary>
        /// Builds a one-line delivery record for the medication, a stock entry for stock items and
        /// a patient entry otherwise, then checks a physical ID and a witness when the facility
        /// requires them. Failing either check returns without saving; an invalid record shows its
        /// broken rules instead of being saved.
        /// </summary>
        private void MedCheckAUpdate(MedicationTreatment med, MedicationSupplier supplier, decimal quantity)
        {
            MedCheckDelivery medCheck = MedCheckDelivery.Create(SelectedALC.GetALCGuid(), SelectedALC.TrackInventory,
                SelectedALC.RequireWitnessOnReceiveCtl, SelectedALC.RequireWitnessOnReceiveAll);
            medCheck.SupplierGUID = supplier.MedicationSupplierGUID;
            medCheck.SupplierName = supplier.MedicationSupplier;

            if (med.IsStockItem)
            {
                medCheck.AddStockEntry(med.Description, med.GUID, quantity, med.TrackInventory, string.Empty);
            }
            else
            {
                medCheck.AddEntry(med.Description, null, med.GUID, null, med.PatientGuid, quantity, false, null, 1,
                    true, null, "");
            }

            var requirePhysicalID = SelectedALC.RequirePhysicalID;
            if (requirePhysicalID && !ConfirmPhysicalLoginDialog.CheckID(ParentForm))
            {
                return;
            }
            

            // A witness is needed when the facility requires one for every receipt, or for
            // controlled receipts and this delivery contains controlled items.
            if ((SelectedALC.RequireWitnessOnReceiveCtl && medCheck.ContainsControlledItems) ||
                SelectedALC.RequireWitnessOnReceiveAll)
            {
                UserIdentity witness;
                using (var dlg = new AccessLoginDialog(true, true, requirePhysicalID))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    witness = dlg.LoggedInUser;
                }
                medCheck.WitnessGuid = witness.ContactGUID;
            }

            if (medCheck.IsSavable)
            {
                medCheck.Save();
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved(medCheck.BrokenRulesCollection, "Receive Meds", ParentForm);
            }
        }

        

        /// <summary>
        /// True only for an existing medication order at a facility with disposition on DC, whose
        /// end-date field changed in this edit to an actual end no later than the start of
        /// tomorrow, unless the same edit also approved its review. Manual orders watch EndDateTime
        /// and others EndDateOverride; for example, setting EndDateOverride to today on a
        /// non-manual order gives true, and doing so while approving it gives false.
        /// </summary>
        private bool CheckNeedToShowDispositionDialog(Treatment treatment)
        {
            if(!(treatment is MedicationTreatment) ||  !SelectedALC.MedDispositionOnDC || treatment.IsNew)
                return false;
            var endDatePattern = treatment.IsManual ? "EndDateTime" : "EndDateOverride";
            var dcedChanged = Array.IndexOf(treatment.ChangedProperties, endDatePattern) >= 0 && treatment.EndDateActual <= DateTime.Today.AddDays(1);
            var reviewStatusChanged = Array.IndexOf(treatment.ChangedProperties, "ReviewStatus") >= 0
                                      && treatment.ReviewStatus == TreatmentReview.ReviewStatus.Approved;
            return dcedChanged && !reviewStatusChanged;
        }

        /// <summary>
        /// Throws unless overridden; Save and CancelEdit both call it, so each derived screen must
        /// override it without calling the base method.
        /// </summary>
        protected virtual void OnTreatmentSaved(Treatment newValue)
        {
            throw new NotImplementedException("You must implement the OnTreatmentSaved method in derived class.");
        }

        /// <summary>
        /// Subscribers can stop a save by setting Cancel on the event arguments.
        /// </summary>
        public event CancelEventHandler BeforeTreatmentSaved;


        /// <summary>
        /// Three stages run in order: an end-date repair for an unsplit routine order with one
        /// schedule whose day count is 9999, a daily schedule conflict check for existing orders,
        /// and the BeforeTreatmentSaved subscribers.
        /// </summary>
        protected virtual void OnBeforeTreatmentSaved(ref bool cancel)
        {
            // Suspend the save if the new value is not valid

            if (!_treatment.PRN && !_treatment.IsSplitted
                && _treatment.TreatmentSchedule.Count == 1
                && _treatment.TreatmentSchedule[0].NNumberOfDays == 9999)
            {
                // If the end is before that schedule's time the user is asked first; OK, or no
                // prompt at all, both lead to the end being set to the last second of the
                // schedule's date, so a schedule at 08:00 gives an end of 23:59:59 that same day.
                if (_treatment.EndDateTime != null && _treatment.EndDateTime.Value < _treatment.TreatmentSchedule[0].Time)
                {
                    const string endDateWarning = "The schedule is invalid. Click Ok to update the end date or Cancel to continue editing.";
                    if (MessageBoxOKCancel.ShowMessageBox("Warning", endDateWarning, ParentForm, MessageBoxIcon.Warning) !=
                     DialogResult.OK)
                    {
                        cancel = true;
                        return;
                    }
                }
                _treatment.EndDateTime = _treatment.TreatmentSchedule[0].Time.Date.AddDays(1).AddSeconds(-1);
            }

            // A conflict always cancels this save. OK reverts the schedules and parts and rebinds
            // them so the user can try again; any other answer leaves the edits in place.
            if (!_treatment.IsNew && !CheckDailySchedulesConflicts())
            {
                cancel = true;
                const string scheduleWarning =
                    "The schedule changes you entered will cause erroneous med pass results. Click OK to revert the changes and try again.";
                if (MessageBoxOK.ShowMessageBoxWithResult("Warning", scheduleWarning, ParentForm, MessageBoxIcon.Warning, false) != DialogResult.OK)
                {
                    return;
                }
                _treatment.ResetSchedulesAndSplits();
                // The part guid is recalculated before SetupSchedulesAndSplits, which indexes the
                // parts with it; reassigning TreatmentSchedules then reloads the grid.
                _currentSplitGuid = CalculateSplitGuid(_currentSplitGuid, _treatment);
                SetupSchedulesAndSplits();
                TreatmentSchedules = _treatment.TreatmentSchedule;
                return;
            }
            // if the attached event handler has any suspend conditions, it should update the CancelEventArgs argument
            if (BeforeTreatmentSaved != null)
            {
                // All subscribers share one CancelEventArgs, so the Cancel value left after the
                // last subscriber decides.
                var e = new CancelEventArgs();
                BeforeTreatmentSaved(this, e);
                cancel = e.Cancel;
                return;
            }
            cancel = false;
        }
        /// <summary>
        /// Throws unless a derived screen overrides it.
        /// </summary>
        public virtual void TryApproveOrder()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws unless a derived screen overrides it.
        /// </summary>
        public virtual void TryRejectOrder()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true without asking when the facility does not require this reason or its bit is
        /// already in _requiredReasonsSavedMask; otherwise the user is asked, and cancelling
        /// returns false.
        /// </summary>
        private bool RequireReason(ChangeLogReasonFlags flag)
        {
            if (!SelectedALC.RequireChangeLogReason.HasFlag(flag) || (_requiredReasonsSavedMask & (int)flag) == (int)flag)
            {
                return true;
            }
            var reason = "";
            if (GetInputDialog.ShowMessageBox("Reason required", ChangeLogReasonHelper.GetReasonQuery(flag) +"\r\n\r\nPlease provide a reason for the action:", ParentForm, ref reason, ChangeLogReasonHelper.GetRememberedReason(flag)) !=
                DialogResult.OK)
            {
                return false;
            }

            // Only new-order reasons are remembered, as the default offered the next time that
            // reason is asked for.
            if (flag == ChangeLogReasonFlags.NewOrder)
            {
                ChangeLogReasonHelper.RememberReason(flag, reason);
            }

            // Other reasons are appended to the change-log reason and marked in the mask, so "A"
            // then "B" gives "A | B" and neither is asked again until the next load.
            // Schedule-change reasons go onto every schedule annotation of the order and of its
            // existing parts and are never marked, so they are asked on each save.
            if (flag != ChangeLogReasonFlags.ScheduleChange)
            {
                _treatment.ChangeLogReason = string.IsNullOrWhiteSpace(_treatment.ChangeLogReason)
                    ? reason
                    : _treatment.ChangeLogReason + " | " + reason;
                _requiredReasonsSavedMask |= (int) flag;
            }
            else
            {
                _treatment.TreatmentSchedule.SetAnnotationForAllSchedule(reason);
                foreach (var split in _treatment.TreatmentSplits)
                {
                    if (!split.IsNew)
                    {
                        split.TreatmentSchedules.SetAnnotationForAllSchedule(reason);
                    }
                }
            }
            return true;
        }

        internal bool CanEditEndDate
        {
            get { return !_treatment.LockEndDate; }
        }

        /// <summary>
        /// Asks the logged-in user for the right that the order itself names; it reads the order
        /// with no null check.
        /// </summary>
        internal bool CanEdit
        {
            get { return UserIdentity.LoggedInUser.IsAllowed(_treatment.GetEditRight()); }
        }

	    /// <summary>
	    /// Collects every message for one part instead of stopping at the first one: instructions
	    /// present, PRN parts without schedules and routine parts with them, part dates inside the
	    /// order's actual range, start not after end, and PRN min dosage not above max. With an
	    /// order running from day 1 to day 10, a part starting on day 12 with no end gets only the
	    /// "after Order End Date" message. A null part throws instead.
	    /// </summary>
	    private IList<string> CheckSplitValidToSave(TreatmentSplit split, Treatment treat)
        {
            if (split == null)
            {
                throw new Exception("Incorrect split value for splitted treatment.");
            }
            List<string> errors = new List<string>();
            if (string.IsNullOrEmpty(split.Instructions) && string.IsNullOrEmpty(split.InstructionsOverride))
            {
                errors.Add("Instructions must be entered.");
            }
            if (split.PRN && split.TreatmentSchedules.Count > 0)
            {
                errors.Add("PRN Meds cannot have a schedule.");
            }
            if (!split.PRN && split.TreatmentSchedules.Count == 0)
            {
                errors.Add("Non-PRN Meds must have a schedule entered.");
            }
            if (split.StartDateTime.HasValue)
            {
                if (split.StartDateTime.Value < treat.StartDateActual)
                {
                    errors.Add("Split has a Start Date prior to Order Start Date");
                }
                if (split.StartDateTime.Value > treat.EndDateActual)
                {
                    errors.Add("Split has a Start Date after to Order End Date");
                }
            }
            if (split.EndDateTime.HasValue)
            {
                if (split.EndDateTime.Value > treat.EndDateActual)
                {
                    errors.Add("Split has a End Date after to Order End Date");
                }
                if (split.EndDateTime.Value < treat.StartDateActual)
                {
                    errors.Add("Split has a End Date prior to Order Start Date");
                }
            }
            if (split.StartDateTime.HasValue)
            {
                if (split.EndDateTime.HasValue)
                {
                    if (split.StartDateTime.Value > split.EndDateTime.Value)
                    {
                        errors.Add("Split has a End Date prior to split Start Date");
                    }
                }
            }
            if (split.PRN)
            {
                if (split.MinPRNDosage != null || split.MaxPRNDosage != null)
                {
                    // A missing minimum counts as 0 and a missing maximum sets no upper limit, so a min
                    // of 2 with no max passes.
                    var minDosage = split.MinPRNDosage ?? 0;
                    var maxDosage = split.MaxPRNDosage ?? decimal.MaxValue;

                    if (minDosage > maxDosage)
                    {
                        errors.Add("Split has a Min Dosage bigger than Max Dosage.");
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Always passes here; an override can stop validation before any message is shown.
        /// </summary>
        protected virtual bool CheckOverrideEndDate()
        {
            return true;
        }

        /// <summary>
        /// Warns about edits that affect past admin records. New routine orders starting before
        /// today are warned about; existing orders are compared only when they are locked and
        /// dirty, against the stored copy fetched by guid and type name. Collected warnings can be
        /// accepted with OK, while any blocking issue refuses the save.
        /// </summary>
        protected bool CheckForDrasticChanges(Treatment treat)
        {
            var hasDataLossWarning = false;
            List<string> warningTitles = new List<string>();
            List<string> warningDetails = new List<string>();
            List<string> drasticChanges = new List<string>();
            List<string> issues = new List<string>();
            if (treat.IsNew)
            {
                if (treat.StartDateActual.Date < DateTime.Today && !treat.PRN)
                {
                    warningTitles.Add("Back-dated Start Date -- " + treat.StartDateActual.ToShortDateString() + ".");
                    warningDetails.Add("If this order has a start date prior to today, Holes will show in the Admin Records and Variance Report.");
                    hasDataLossWarning = true;
                }
            }
            else if (treat.IsLocked && treat.IsDirty)
            {
                Treatment origTreat = Treatment.GetByType(treat.GUID, treat.GetType().Name);

                if (treat.IsSplitted)
                {
                    foreach (TreatmentSplit split in treat.TreatmentSplits)
                    {
                        // Parts added in this edit have no stored copy and are skipped.
                        TreatmentSplit origSplit = origTreat.TreatmentSplits[split.GUID];
                        if (origSplit != null)
                        {
                            CheckForDrasticScheduleChanges(split.TreatmentSchedules, origSplit.TreatmentSchedules, warningTitles, warningDetails);
                            if (split.PRN != origSplit.PRN)
                            {
                                drasticChanges.Add("Split #" + split.SequenceNo + " changed from " + (origSplit.PRN ? "PRN" : "Routine") + " to " + (split.PRN ? "PRN" : "Routine") + ".");
                                if (split.PRN)
                                {
                                    issues.Add("Existing administrations of this order will incorrectly be indicated as PRN admins, and no PRN follow-up will exist.");
                                }
                                else
                                {
                                    issues.Add("Existing administrations of this order will incorrectly be indicated as Routine admins.");
                                }
                            }
                        }
                    }
                }
                else
                {
                    CheckForDrasticScheduleChanges(treat.TreatmentSchedule, origTreat.TreatmentSchedule, warningTitles, warningDetails);
                    if (treat.PRN != origTreat.PRN)
                    {
                        drasticChanges.Add("Order changed from " + (origTreat.PRN ? "PRN" : "Routine") + " to " + (treat.PRN ? "PRN" : "Routine") + ".");
                        if (treat.PRN)
                        {
                            issues.Add("Existing administrations of this order will incorrectly be indicated as PRN admins, and no PRN follow-up will exist.");
                        }
                        else
                        {
                            issues.Add("Existing administrations of this order will incorrectly be indicated as Routine admins.");
                        }
                    }
                    // End Date must be less than 50 years into the future.
                    if ((treat.EndDateTime != null && treat.EndDateTime > DateTime.Now.AddYears(50)) ||
                        (treat.EndDateOverride != null && treat.EndDateOverride > DateTime.Now.AddYears(50)))
                    {
                        drasticChanges.Add("End Date is too far out.");
                        issues.Add("End Date cannot exceed 50 years in the future.");
                    }
                }

                if (origTreat.RecordData != treat.RecordData)
                {
                    if (treat.RecordData)
                    {
                        warningTitles.Add("Record Vitals Added");
                        warningDetails.Add("The Admin Records will have blank vital results for admin times before today." );
                    }
                    else
                    {
                        warningTitles.Add("Record Vitals Removed");
                        warningDetails.Add("The Admin Records will no longer display vital results already recorded.");
                    }
                }
                if (origTreat.RecordBodyLocation != treat.RecordBodyLocation)
                {
                    if (treat.RecordBodyLocation)
                    {
                        warningTitles.Add("Record Site Added");
                        warningDetails.Add("The Admin Records will have blank Site results for admin times before today.");
                    }
                    else
                    {
                        warningTitles.Add("Record Site Removed");
                        warningDetails.Add("The Admin Records will no longer display Site results already recorded.");
                    }
                }
                if (treat is MedicationTreatment)
                {
                    var medTreat = (MedicationTreatment)treat;
                    if (((MedicationTreatment)origTreat).IsSlidingScale != medTreat.IsSlidingScale)
                    {
                        if (medTreat.IsSlidingScale)
                        {
                            warningTitles.Add("Sliding Scale Added");
                            warningDetails.Add("The Admin Records will have blank Sliding Scale values for admin times before today.");
                        }
                        else
                        {
                            warningTitles.Add("Sliding Scale Removed");
                            warningDetails.Add("The Admin Records will no longer display Sliding Scale values already recorded.");
                        }
                    }
                }
                // Vital labels are compared by position over the stored list, so renaming the
                // second label from "Pulse" to "BP" adds one warning that names both values.
                if (treat.RecordData && origTreat.RecordData)
                {
                    string[] origOrderData = origTreat.GetDataToRecords();
                    for (int i = 0; i < origOrderData.Length; ++i)
                    {
                        string origData = origOrderData[i];
                        string newData = treat.GetDataToRecord(i);
                        if (origData != newData)
                        {
                            warningTitles.Add("Vital Name Changed from " + (string.IsNullOrWhiteSpace(origData) ? "<null>" : origData) + " to " + (string.IsNullOrWhiteSpace(newData) ? "<null>" : newData) + ".");
                            warningDetails.Add("The Admin Records will display the new Vital sign label, even for past administrations of this order.  This could lead to misleading Admin Records.");
                        }
                    }
                }
                // Compared with the start of the stored start's date, so moving the start earlier
                // within the same day is not warned about, while moving it to an earlier day is.
                if (treat.StartDateActual < origTreat.StartDateActual.Date)
                {
                    warningTitles.Add("Start Date moved back.");
                    warningDetails.Add("This could create holes in the Admin Records going back to this new Start Date.");
                }
                // Only a reactivation warns: the stored end is before today and the new end is
                // later.
                if (treat.EndDateActual > origTreat.EndDateActual && origTreat.EndDateActual < DateTime.Today)
                {
                    warningTitles.Add("DC'd Order re-activated." );
                    warningDetails.Add("This could create holes in the Admin Records between the old End Date and today.");
                    hasDataLossWarning = true;
                }
                // Warns when the end moves to an earlier date and the new end falls before the
                // last administration.
                if (treat.EndDateActual.Date < origTreat.EndDateActual.Date && treat.EndDateActual < treat.LastAdministered)
                {
                    warningTitles.Add( "Order has been DC'd to a time before the last admin." );
                    warningDetails.Add("Since the order has been administered after the new End Date, the Admin Records will show that the order was administered after the DC Date.");
                    hasDataLossWarning = true;
                }
            }
            
            // Issues take precedence: when any exist, only the issue dialog is shown and false is
            // returned, so the warnings are not shown at all.
            if (warningDetails.Count > 0 || issues.Count > 0)
            {
                if (treat.IsLocked | hasDataLossWarning)
                {
                    using (ShowIssuesDialog dlg = new ShowIssuesDialog())
                    {
                    if (issues.Count > 0)
                    {
                        var issuesMessage = "Order cannot be saved due to the following Issues:";
                        dlg.ShowDialog(this.ParentForm, issuesMessage, drasticChanges.ToArray(), issues.ToArray(), "ISSUE:", "DETAILS:", MessageBoxIcon.Error);
                        return false;
                    }
                    var warningsMessage = "Please review the following issues:";
                    return dlg.ShowDialog(this.ParentForm, warningsMessage, warningTitles.ToArray(), warningDetails.ToArray(), "ISSUE:", "DETAILS:", MessageBoxIcon.Warning) == DialogResult.OK;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Each edited schedule that existed before is compared with its stored version for time,
        /// daily flag and frequency; each new edited schedule warns that an admin time was added.
        /// Afterwards, every stored schedule that the edited list holds as deleted warns of a
        /// removal.
        /// </summary>
        private void CheckForDrasticScheduleChanges(TreatmentSchedules scheds, TreatmentSchedules origScheds, List<string> warningTitles, List<string> warningDetails)
        {
            foreach (TreatmentSchedule schedule in scheds)
            {
                if (schedule.IsDirty && !schedule.IsNew)
                {
                    TreatmentSchedule origSched = origScheds[schedule.GUID];
                    if (origSched != null)
                    {
                        bool timeChanged = false;
                        // Range to range warns only when the range shrinks (a later start or an
                        // earlier end). Point to range warns when the new range no longer covers
                        // the old time, so 08:00 becoming 07:00-09:00 passes and becoming
                        // 09:00-11:00 warns; range to point always warns.
                        if (origSched.TimeEnd != null || schedule.TimeEnd != null)
                        {
                            // This means that the old time is either still or was a scheduled time.
                            if (origSched.TimeEnd != null && schedule.TimeEnd != null) // Both times
                            {
                                if (origSched.TimeEnd.Value > schedule.TimeEnd.Value || origSched.Time < schedule.Time) // shrinking the scheduled time.
                                {
                                    timeChanged = true;
                                }
                            }
                            else if (origSched.TimeEnd != null || schedule.TimeEnd.Value < origSched.Time || schedule.Time > origSched.Time)
                            { // only one of the two schedules is a time range.
                                timeChanged = true;
                            }
                        }
                        else 
                        {
                            // Two single times warn only when their hours differ by more than one,
                            // so 08:00 to 09:45 passes and 08:00 to 10:00 warns.
                            if (Math.Abs(origSched.Time.TimeOfDay.Hours - schedule.Time.TimeOfDay.Hours) > 1)
                            {
                                timeChanged = true;
                            }
                        }
                        if (timeChanged)
                        {
                            
                            var origValue = TreatmentSchedule.TimeToString(origSched.Time) + (origSched.TimeEnd.HasValue ? " - " + TreatmentSchedule.TimeToString(origSched.TimeEnd.Value) : "");
                            var newValue = TreatmentSchedule.TimeToString(schedule.Time) + (schedule.TimeEnd.HasValue ? " - " + TreatmentSchedule.TimeToString(schedule.TimeEnd.Value) : "");
                            warningTitles.Add("Admin Time Changed From " + origValue + " To " + newValue + ".");
                            warningDetails.Add("This change is retroactive to the start of the order and could lead to misleading Admin Records.");
                        }
                        // A daily flag change wins over a frequency change; an edit whose only
                        // changed property is a different Dosage skips the frequency comparison.
                        if (origSched.Daily != schedule.Daily)
                        {
                            warningTitles.Add("Schedule Changed -- " + origSched.Description + ": changed from " + (schedule.Daily ? "non-Daily to Daily" : "Daily to non-Daily") + ".");
                            warningDetails.Add("This could result in an incorrect Admin Records or could create holes in the Admin Records for days before today.");
                        }
                        else if (!((schedule).ChangedProperties.Length == 1 && (schedule).ChangedProperties[0] == "Dosage" && schedule.Dosage != origSched.Dosage))
                        {
                            if (origSched.FrequencyDescription != schedule.FrequencyDescription)
                            {
                                warningTitles.Add("Schedule Changed From " + origSched.FrequencyDescription + " To " + schedule.FrequencyDescription + ".");
                                warningDetails.Add("This could result in an incorrect Admin Records or could create holes in the Admin Records for days before today.");
                            }
                        }
                    }
                }

                if (schedule.IsDirty && schedule.IsNew)
                {
                    warningTitles.Add("Admin Time Added" + " -- " + schedule.Description + ".");
                    warningDetails.Add("This will create holes in the Admin Records for scheduled times before today.  If the number of times per day has changed, it may be better to DC this order and start a new one.");
                }
            }

            foreach (TreatmentSchedule schedule in origScheds)
            {
                if (scheds.ContainsDeleted(schedule))
                {
                    warningTitles.Add("Admin Time Removed" + " -- " + schedule.Description + ".");
                    warningDetails.Add("This could result in extra rows being printed on the Admin Records for this time of day in the past. If you want to change the admin time, it is better to change the time of an existing item than deleting and adding a new one.");
                }
            }
        }

        /// <summary>
        /// Sets a 290-pixel minimum scroll height, so the control scrolls instead of shrinking
        /// below it; DisableControlShrinking clears it.
        /// </summary>
        internal void EnableControlShrinking()
        {
            AutoScrollMinSize = new Size(0, 290);
        }

        internal void DisableControlShrinking()
        {
            AutoScrollMinSize = new Size(0, 0);
        }


        private string GetNumberedList(string[] items, int startNo)
        {
            string retVal = "";
            for (int i = 0; i < items.Length; i++)
            {
               retVal +=  "(" + (i + startNo) +") " + items[i] + "\r\n";
            }
            return retVal;
        }

        /// <summary>
        /// One bit per change-log reason flag already given during this edit; it is cleared each
        /// time an order is bound.
        /// </summary>
        private int _requiredReasonsSavedMask = 0;

        /// <summary>
        /// A null validator counts as passing.
        /// </summary>
        protected Dictionary<RequiredFieldsForOrder, Func<bool>> _requiredFieldsValidating;

        /// <summary>
        /// Uses the selected facility's required fields, or the common one's when none is selected;
        /// for example, a facility that requires only Route and Prescriber, with both default
        /// validators in place, adds no message.
        /// </summary>
        private void CheckRequiredFields(ref List<string> errors)
        {
            var requiredFields = FlagsHelper.GetListOfOptions<RequiredFieldsForOrder>((SelectedALC ?? ControlsCommon.ALC).RequiredFieldsForOrder);
            if (requiredFields != null)
            {
                foreach (var field in requiredFields)
                {
                    var validator = _requiredFieldsValidating[field];
                    if (validator != null && !validator())
                    {
                        errors.Add(string.Format("{0} must be entered.", field.Description()));
                    }
                }
            }
        }

        /// <summary>
        /// False after the user unchecked Controlled on a medication and refused the reason prompt
        /// at that moment; save then asks again. A reason given earlier is already in the mask and
        /// is not asked for twice.
        /// </summary>
        private bool _reasonIsNOTRequiredForUncontrolling = true;

        protected void RequireReasonForIsControlled(bool isControlledChecked)
        {
            _reasonIsNOTRequiredForUncontrolling = isControlledChecked || _treatment == null || !(_treatment is MedicationTreatment) ||  RequireReason(ChangeLogReasonFlags.UncheckControlledDrug);
        }

        /// <summary>
        /// Lower bound of the admin history query when the order has no creation time.
        /// </summary>
        private readonly DateTime _defaultStartDateTime = new DateTime(2000, 1, 1);

		/// <summary>
		/// Runs every check before saving: the override hook, collected errors, the drastic-change
		/// dialog, inventory and witness prompts, schedule completeness, the start-date history
		/// check, then the error list, a physical ID and change-log reasons. Any dialog that
		/// refuses returns false at once, even if errors were collected and not yet shown;
		/// ignoreRequiredFields skips only the facility's required fields.
		/// </summary>
		protected bool CheckTreatmentValidToSave(Treatment treat, bool ignoreRequiredFields = false)
		{
            if (!CheckOverrideEndDate())
            {
                return false;
            }
            List<string> errors = new List<string>();
            if (string.IsNullOrWhiteSpace(treat.Description))
            {
                errors.Add("Description must be entered.");
            }
            

            // Templates and rejected orders skip the facility's required fields.
            if (!IsTemplateOrder && !ignoreRequiredFields && treat.ReviewStatus != TreatmentReview.ReviewStatus.Rejected)
            {
                CheckRequiredFields(ref errors);
            }

            if (treat is MedicationTreatment || treat is PhysicalTreatment)
            {
                if (treat.RecordData && string.IsNullOrWhiteSpace(treat.DataToRecord))
                {
                    errors.Add("You must specify what vital to record.");
                }
            }

            var noErrorsWarnings = new List<String>();

            if (!treat.IsSplitted)
            {
                if (treat.IsManual && string.IsNullOrWhiteSpace(treat.Instructions) && string.IsNullOrWhiteSpace(treat.InstructionsOverride))
                {
                    if (IsTemplateOrder)
                    {
                        noErrorsWarnings.Add("Instructions must be entered.");
                    }
                    else
                    {
                        errors.Add("Instructions must be entered.");
                    }
                }
                if (treat.PRN && treat.TreatmentSchedule.Count > 0)
                {
                    errors.Add("PRN Meds cannot have a schedule.");
                }

                var changes = treat.GetChangedValues();
                // A routine order with no schedules fails unless SchedulesLocked is among this
                // edit's changed values and the order is no longer locked; templates get a review
                // note instead of an error.
                if (!treat.PRN && treat.TreatmentSchedule.Count == 0 && (changes == null || !changes.ContainsKey("SchedulesLocked") || treat.IsLocked))
                {
                    if (IsTemplateOrder)
                    {
                        noErrorsWarnings.Add("Non-PRN items must have a schedule entered.");
                    }
                    else
                    {
                        errors.Add("Non-PRN items must have a schedule entered.");
                    }
                }
            }
            else
            {
                foreach (var split in treat.TreatmentSplits)
                {
                    errors.AddRange(CheckSplitValidToSave(split, treat));
                }
            }

            
            // The drastic-change dialog runs before the collected errors are shown, so a refusal
            // there ends validation without them.
            if (!CheckForDrasticChanges(treat))
            {
                return false;
            }
            var dcedChanged = false;
            
            if (treat is MedicationTreatment)
            {
                var med = treat as MedicationTreatment;
                if (med.TrackInventory)
                {
                    var trackInv = SelectedALC.TrackInventory;
                    var has0DosageFlag = false;
                    // Reads the order-level schedules only, so the parts' dosages are not checked
                    // here; any dosage of zero or less counts.
                    foreach (var schedule in _treatmentSchedules)
                    {
                        if (schedule.Dosage <= 0 && !has0DosageFlag)
                        {
                            has0DosageFlag = true;
                        }
                    }
                    if (trackInv && has0DosageFlag)
                    {
                        var drasticChangesMsg = "Inventory Tracking is enabled for this order, but one or more of the admin times have a dosage of zero.\r\n\r\nThis may cause issues with the inventory for this item.\r\nClick OK to continue or Cancel to change the order.";
                        if (MessageBoxOKCancel.ShowMessageBox("Confirm Dosage Values", drasticChangesMsg, ParentForm,
                                MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    if (med.IsSuspended && med.EndDateActual <= DateTime.Today )
                    {
                        errors.Add("Suspend only active meds.");
                    }
                }
                var endDatePattern = treat.IsManual ? "EndDateTime" : "EndDateOverride";
                // The same end-date rule as CheckNeedToShowDispositionDialog, without the approval
                // exception; it also decides the DC reason prompt later.
                dcedChanged = Array.IndexOf(treat.ChangedProperties, endDatePattern) >= 0 && med.EndDateActual <= DateTime.Today.AddDays(1);

                if (SelectedALC.RequireWitnessFlag.HasFlag(MedicationActivity.RequireWitness.DCMed) && dcedChanged)
                {
                    var patient = Patient.Get(treat.PatientGuid);
                    using (WitnessConfirmationDialog witnessDialog = new WitnessConfirmationDialog())
                    {
                        Guid? witnessGuid;
                        IEnumerable<KeyValuePair<string, object>> changedValues;
                        // A new order has no change record, so one is made up from "<NULL>" to the
                        // actual end; an existing order passes its changed values whose keys
                        // contain the end-date name. Closing the dialog without a witness stops
                        // the save.
                        if (treat.IsNew)
                        {
                            changedValues = new List<KeyValuePair<string, object>>
                            {
                                new KeyValuePair<string, object>(
                                    endDatePattern,
                                    new DortaRex.GalsaNex.Objects.Business.Base.BusinessBase<Treatment>.ChangedValue
                                    {
                                        OldValue = "<NULL>",
                                        NewValue = med.EndDateActual.ToString()
                                    })
                            };
                        }
                        else
                        {
                            changedValues = treat.GetChangedValues().Where(kvp => kvp.Key.Contains(endDatePattern)).Select(x => new KeyValuePair<string, object>(x.Key, x.Value));
                        }


                        witnessDialog.ShowMedChangesDialog(ParentForm, changedValues, patient.FullName, treat.Description, false, out witnessGuid);
                        if (!witnessGuid.HasValue)
                        {
                            return false;
                        }

                        treat.WitnessGuid = witnessGuid;
                    }
                }
            }
            else if (treat is VitalSignTreatment)
            {
                if (string.IsNullOrWhiteSpace((treat as VitalSignTreatment).DataToRecord))
                {
                    errors.Add("Data to collect must be entered.");
                }
            }
            else if (treat is ADLTreatment)
            {
                if ((treat as ADLTreatment).CategoryGUID == Guid.Empty)
                {
                    errors.Add("Service must be entered.");
                }
            }	
            
			// Schedules come from the parts when there are any, else from the order, and each
			// incomplete schedule adds one message, so two incomplete schedules add the same line
			// twice.
			var schedules = new List<TreatmentSchedule>();
			if (treat.TreatmentSplits.Count > 0)
			{
				foreach (var split in treat.TreatmentSplits)
					schedules.AddRange(split.TreatmentSchedules);
			}
			else
				schedules = new List<TreatmentSchedule>(treat.TreatmentSchedule);
			foreach (var schedule in schedules)
			{
				if (!schedule.IsScheduleValid)
					errors.Add("One or more schedules are incomplete.");
			}

            // For an existing order whose start changed, the admin history from creation to now is
            // read and its first entry is used as the first admin.
            if (!_treatment.IsNew && Array.IndexOf(treat.ChangedProperties, "StartDateTime") >= 0)
			{
                var existingResults = _treatment.GetHistory(_treatment.CreatedDateTime ?? _defaultStartDateTime, DateTime.Now);

				if (existingResults.Count != 0)
				{
					DateTime firstAdmin = existingResults[0].AdministeredTime;
					// A start after the first admin makes manual orders ask (No stops the save)
					// and gives other orders an error; in both branches the start is then set to
					// that admin time.
					if (treat.StartDateTime > firstAdmin)
                    {
						if (_treatment.IsManual)
						{
							if (MessageBoxYesNo.ShowMessageBox("Confirm changes of Start Date", "This med was first given " + firstAdmin.ToString(DateFormat.ShortDateTimeFormat) + ", which is prior to the new Start Date you entered.\n\nAre you sure you want to save this value?", ParentForm, MessageBoxIcon.Warning) == DialogResult.No)
						    {
						        return false;
						    }
						}
						else
						{
							errors.Add("This change to the Start Date is not allowed. This med was first given " + firstAdmin.ToString(DateFormat.ShortDateTimeFormat) + ", which is prior to the new Start Date you entered.\r\nThe Start Date will be set to this Date/Time.");
						}
						treat.StartDateTime = firstAdmin;
					}
				}
			}

            // All collected errors are shown together, one per bulleted line.
            if (errors.Count > 0)
            {
                MessageBoxOK.ShowMessageBox("Cannot Save", "Order cannot be saved for the following reason(s):\r\n\r\n\t- " + string.Join("\r\n\t- ", errors.ToArray()), ParentForm, MessageBoxIcon.Error);
                return false;
            }

			if (treat is MedicationTreatment)
			{
				// New medication orders need a physical ID check when the facility requires it.
				if (treat.IsNew && SelectedALC.RequirePhysicalID)
				{
					if (!ConfirmPhysicalLoginDialog.CheckID(ParentForm))
					{
						return false;
					}
				}
			}

			// Reasons are asked one after another and the first cancel stops the rest: a new
			// order, or for an existing order a schedule change and then an added part; then a DC
			// and an unchecked Controlled. Annotations are cleared before any schedule-change
			// reason is written.
			var reasonPromptCancelled = false;
		    _treatment.ClearAnnotation();
		    if (!reasonPromptCancelled && _treatment.IsNew)
		    {
		        reasonPromptCancelled = !RequireReason(ChangeLogReasonFlags.NewOrder);
		    }
            if (!reasonPromptCancelled && !_treatment.IsNew)
			{
                if (_treatment.TreatmentSchedule.IsDirty || _treatment.TreatmentSplits.HasOldSplitsWithChangedSchedule())
				{
				    reasonPromptCancelled = !RequireReason(ChangeLogReasonFlags.ScheduleChange);
				}
                if (!reasonPromptCancelled && _treatment.TreatmentSplits.HasNewSplits())
                {
                    reasonPromptCancelled = !RequireReason(ChangeLogReasonFlags.AddSplit);
                }
			}
            if (!reasonPromptCancelled && dcedChanged)
            {
                reasonPromptCancelled = !RequireReason(ChangeLogReasonFlags.DCOrder);
            }
		    if (!reasonPromptCancelled && !_reasonIsNOTRequiredForUncontrolling)
		    {
                reasonPromptCancelled = !RequireReason(ChangeLogReasonFlags.UncheckControlledDrug);
		    }
            if (reasonPromptCancelled)
			{
				return false;
			}


            // A new template is flagged for review with its notes joined by two spaces, or has the
            // flag and notes cleared; for example, missing instructions and schedules give both
            // messages on one line.
            if (IsTemplateOrder && treat.IsNew)
			{
                if (noErrorsWarnings.Count > 0)
				{

					treat.NeedsReview = true;
					treat.ImportNotes = string.Join("  ", noErrorsWarnings.ToArray());
				}
				else
				{
					treat.NeedsReview = false;
					treat.ImportNotes = null;
				}
			}
			return true;
		}
		#endregion

		private void optPRN_CheckedChanged(object sender, EventArgs e)
		{
			UpdatePRNToggleState(optPRN.IsChecked);
        }

		private void optRoutine_CheckedChanged(object sender, EventArgs e)
		{
			// The Routine toggle reports the inverse of PRN.
			UpdatePRNToggleState(!optRoutine.IsChecked);
        }

        protected void UpdateUnits( string unit )
        {
			treatmentSchedulesControl1.UpdateUnits(unit);
        }
		
		/// <summary>
		/// Writes PRN into the order or the current part only when it differs, then sets both
		/// toggles to opposite states and the grid's PRN message. Going routine reloads the grid
		/// with the current schedules; a bound order is required.
		/// </summary>
		protected void UpdatePRNToggleState(bool isPrn)
        {
            if (!_treatment.IsSplitted)
            {
                if (_treatment.PRN != isPrn)
                    _treatment.PRN = isPrn;
            }
            else
            {
                if (CurrentSplit != null)
                {
                    if (CurrentSplit.PRN != isPrn)
                    {
                        CurrentSplit.PRN = isPrn;
                    }
                }
            }
            optPRN.IsChecked = isPrn;
            optRoutine.IsChecked = !isPrn;

	        treatmentSchedulesControl1.ShowPRNMessage = isPrn;
			if (!isPrn)
				treatmentSchedulesControl1.SetTreatmentSchedules(_treatment, Schedules);

            OnPRNStatusChanged();
        }

        /// <summary>
        /// Hook for derived screens, called after every PRN update.
        /// </summary>
        protected virtual void OnPRNStatusChanged()
        {
            // do nothing
        }

        /// <summary>
        /// True when the order, the current part or any part is PRN.
        /// </summary>
        protected bool HasPRNSplits
        {
            get
            {
                var prn = BaseTreatment.PRN | (CurrentSplit != null && CurrentSplit.PRN);
                if (!prn)
                {
                    foreach (var item in BaseTreatment.TreatmentSplits)
                        prn = prn || item.PRN;
                }
                return prn;
            }
        }

        /// <summary>
        /// Raised only when the user accepts a refresh after a concurrency failure in Save.
        /// </summary>
        public event EventHandler ReloadOrders;

        #region Support for splits

        /// <summary>
        /// The part-property subscription moves from the part shown before to the new one; the
        /// unsubscribe must run before _currentSplitGuid changes, because CurrentSplit reads that
        /// guid.
        /// </summary>
        private void BindSplitData(TreatmentSplit split)
        {
            if (CurrentSplit != null)
                CurrentSplit.PropertyChanged -= OnSplitPropertyChanged;

            int width = 0;
            if (split != null)
            {
                _currentSplitGuid = split.GUID;
                split.PropertyChanged += OnSplitPropertyChanged;
                width = btnCreateSplitDates.Width + 20;
                var splitDates = split.StartDateTime != null || split.EndDateTime != null;
                // Both dates give "start To" and the end on a second line; one date gives "Valid
                // Dates:" over "Starting start" or "Through end". The panel is 240 wide with
                // dates, the create button's width plus 20 without, and 0 for an unsplit order.
                if (splitDates)
                {
                    var dlabel = "";
                    if (split.StartDateTime != null && split.EndDateTime != null)
                        dlabel = "{0} To \r\n{1}";
                    else
                    {
                        if (split.StartDateTime != null)
                            dlabel = "Starting {0}";
                        else if (split.EndDateTime != null)
                            dlabel = "Through {1}";
                    }

                    var sStart = split.StartDateTime == null ? "" : split.StartDateTime.Value.ToString(DateFormat.ShortDateTimeFormat);
                    var sEnd = split.EndDateTime == null ? "" : split.EndDateTime.Value.ToString(DateFormat.ShortDateTimeFormat);

                    lblSplitDates.Text = string.Format((dlabel.Contains("\r") ? "" : "Valid Dates:\r\n") + dlabel, sStart, sEnd);
                    width = 240;
                }

                btnEditSplitDates.Visible = lblSplitDates.Visible = splitDates;
                btnCreateSplitDates.Visible = !splitDates;
                pnlSplitDates.Visible = true;
                // A part falls back to its plain instructions when it has no override text; the
                // unsplit order shows its override text as it is, even when empty.
                instructionsTextBox.Text = _treatment.InstructionsOverriden ? split.InstructionsOverride ?? split.Instructions : split.Instructions;
                txtFacilityNote.Text = split.FacilityNote;
            }
            else
            {
                _currentSplitGuid = Guid.Empty;
                pnlSplitDates.Visible = false;
                instructionsTextBox.Text = _treatment.InstructionsOverriden ? _treatment.InstructionsOverride : _treatment.Instructions;
                txtFacilityNote.Text = _treatment.FacilityNote;
            }
            pnlSplitDates.Width = width;
            // The instructions box has no bindings; instructionsTextBox_TextChanged writes its
            // text into the order or part.
            instructionsTextBox.DataBindings.Clear();
            // Parts can be added when the order allows it and it is new or was created less than 7
            // days ago; an order created 8 days ago hides the panel.
            pnlAddSplit.Visible = _treatment.AllowAddSplit && (_treatment.CreatedDateTime == null || DateTime.Now < _treatment.CreatedDateTime.Value.AddDays(7));
            btnRemoveSplit.Enabled = (split != null);
            // The note panel is open exactly when there is note text, and the icon then offers
            // removal.
            pnlFacilityNote.Width = string.IsNullOrEmpty(txtFacilityNote.Text) ? picFacilNote.Width : FACIL_NOTE_WIDTH;
            SetNoteIconState(string.IsNullOrEmpty(txtFacilityNote.Text));
            btnCreateSplitDates.Enabled = btnEditSplitDates.Enabled = CanEdit;
            UpdateInstructionsOverrideState(_treatment);
            optPRN.Enabled = optRoutine.Enabled = CanEdit && !_treatment.IsLocked;
            pnlLayoutTop.Enabled = CanEdit;
            pnlLayoutTopExtra.Enabled = CanEdit;
            SetupTextBoxScrollBar(instructionsTextBox);
        }

        private void SetNoteIconState(bool showAdd)
        {
            picFacilNote.Image = showAdd ? Resources.note_add : Resources.note_del;
            ttMain.SetToolTip(picFacilNote, showAdd ? "Add Note" : "Remove Note");
        }

        private void ToolTip_MouseEnter(object sender, EventArgs e)
        {
            FixToolTip(ttMain);
        }



        protected virtual void OnSplitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ToggleButtons();
        }

        /// <summary>
        /// Binding the chosen part first updates _currentSplitGuid, so reassigning
        /// TreatmentSchedules reloads the grid with that part's schedules through Schedules before
        /// the toggles follow the part's PRN.
        /// </summary>
        protected virtual void OnSplitChanged(Guid splitGuid)
        {
            if ( BaseTreatment != null && BaseTreatment.IsSplitted ) 
            {
                BindSplitData(BaseTreatment.TreatmentSplits[splitGuid]);
                TreatmentSchedules = BaseTreatment.TreatmentSchedule;
                UpdatePRNToggleState(BaseTreatment.TreatmentSplits[splitGuid].PRN);
            }                               
        }

        /// <summary>
        /// Both the create and the change buttons open this dialog for the current part; OK rebinds
        /// it to refresh the dates label.
        /// </summary>
        private void btnCreateSplitDates_Click(object sender, EventArgs e)
        {
            using (var dlg = new SplitScheduleForm())
            {
                if (dlg.ShowDialog( this.ParentForm, BaseTreatment, CurrentSplit ) == DialogResult.OK)
                {
                    BindSplitData(CurrentSplit);
                }
            }
        }

        /// <summary>
        /// For a part, text goes into the override when the checkbox is ticked, else into the plain
        /// instructions with the override cleared; for an unsplit order it is compared with the
        /// plain instructions and stored as the override when overridden. Values are written only
        /// when they differ, and the handler also runs while an order loads.
        /// </summary>
        private void instructionsTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_treatment != null)
            {
                if (CurrentSplit != null)
                {
                    if (chkOverride.Checked)
                    {
                        if (CurrentSplit.InstructionsOverride != instructionsTextBox.Text)
                        {
                            CurrentSplit.InstructionsOverride = instructionsTextBox.Text;
                        }
                    }
                    else
                    {
                        if (CurrentSplit.Instructions != instructionsTextBox.Text)
                        {
                            CurrentSplit.Instructions = instructionsTextBox.Text;
                            CurrentSplit.InstructionsOverride = null;
                        }
                    }
                }
                else
                {
                    if (_treatment.Instructions != instructionsTextBox.Text)
                    {
                        if (_treatment.InstructionsOverriden)
                        {
                            _treatment.InstructionsOverride = instructionsTextBox.Text;
                        }
                        else
                        {
                            _treatment.Instructions = instructionsTextBox.Text;
                            _treatment.InstructionsOverride = null;
                        }
                    }
                }
            }
            SetupTextBoxScrollBar(instructionsTextBox);
        }

        #endregion

        #region Facility Note panel logic
        /// <summary>
        /// Opening widens the panel and focuses the note; closing clears the text, and the
        /// TextChanged handler then clears the order's or part's note.
        /// </summary>
        private void picFacilNote_Click(object sender, EventArgs e)
        {
            if (pnlFacilityNote.Width < FACIL_NOTE_WIDTH)
            {
                pnlFacilityNote.Width = FACIL_NOTE_WIDTH;
                SetNoteIconState(false);
                txtFacilityNote.Focus();
            }
            else
            {
                pnlFacilityNote.Width = picFacilNote.Width;
                txtFacilityNote.Text = "";
                SetNoteIconState(true);
            }
        }

        private void txtFacilityNote_TextChanged(object sender, EventArgs e)
        {
            // Writes to the current part for a split order, else to the order; ignored during
            // loading.
            if (!_loading && _treatment != null)
            {
                if (CurrentSplit != null)
                {
                    if (CurrentSplit.FacilityNote != txtFacilityNote.Text)
                    {
                        // No sence to save 2 nulls or nulls and empty string
                        if (!string.IsNullOrEmpty(CurrentSplit.FacilityNote) || !string.IsNullOrEmpty(txtFacilityNote.Text))
                        {
                            CurrentSplit.FacilityNote = txtFacilityNote.Text;
                        }
                    }
                }
                else
                {
                    if (_treatment.FacilityNote != txtFacilityNote.Text)
                    {
                        // No sence to save 2 nulls or nulls and empty string
                        if (!string.IsNullOrEmpty(_treatment.FacilityNote) || !string.IsNullOrEmpty(txtFacilityNote.Text))
                        {
                            _treatment.FacilityNote = txtFacilityNote.Text;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The first matching tag wins: discontinued (actual end already past), suspended, pending
        /// request, new (ending after today), expiring (ending before the facility's threshold).
        /// For example, a suspended order whose end has passed shows the discontinued tag.
        /// </summary>
        public void DisplayTitleLabel()
        {
	        Image tag = null;
	        if (BaseTreatment != null)
	        {
	            if (BaseTreatment.EndDateActual < DateTime.Now)
	            {
	                tag = Resources.discontinued_tag;
	            }
	            else if (BaseTreatment.IsSuspended)
	            {
	                tag = Resources.Suspend_tag;
	            }
	            else if (BaseTreatment is MedicationTreatment && ((MedicationTreatment)BaseTreatment).IsPendingRequest)
	            {
	                tag = Resources.requested_tag;
	            }
	            else if (BaseTreatment.IsNewOrder && BaseTreatment.EndDateActual.Date > DateTime.Today)
	            {
	                tag = Resources.new_tag;
	            }
	            else if (BaseTreatment.EndDateActual < SelectedALC.ShowExpiringFlagDateTime)
	            {
	                tag = Resources.expiring_tag;
	            }
	            else
	            {
	                tag = null;
	            }
	        }

	        // The tag's width becomes the title offset; with no tag the picture is sent back and
	        // the offset is 0.
	        if (tag != null)
            {
                picTag.Image = tag;
                picTag.Size = tag.Size;
                picTag.BringToFront();
				NameOffset = tag.Width;
            }
            else
            {
                picTag.Image = null;
                picTag.SendToBack();
                NameOffset = 0;
            }
        }

		/// <summary>
		/// Puts the title label 4 pixels right of the tag and starts the title control 6 pixels
		/// after the label, keeping its right edge fixed. A 12-pixel tag puts the label at 16; a
		/// 60-wide label then ends at 76 and the control starts at 82.
		/// </summary>
		protected virtual int NameOffset
        {
            set
            {
                TitleLabel.Left = value + 4;
                var offset = TitleLabel.Right + 6;
                TitleControl.Width = TitleControl.Right - offset;
                TitleControl.Left = offset;
            }
        }

        /// <summary>
        /// Throws unless overridden; DisplayTitleLabel reaches it through NameOffset.
        /// </summary>
        protected virtual Label TitleLabel
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Throws unless overridden; the BaseTreatment setter and FocusOnTitle read it.
        /// </summary>
        protected virtual Control TitleControl
        {
			get
			{
				throw new NotImplementedException();
			}
        }

        public void FocusOnTitle()
        {
	        TitleControl?.Focus();
        }

        private void pnlLayoutTop_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnlSplitInfo_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Adds a part, makes it current, then rebinds the whole order through BaseTreatment, which
        /// begins another edit and redraws parts, schedules and flags.
        /// </summary>
        private void btnAddSplit_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var split = _treatment.AddManualSplit();
                _currentSplitGuid = split.GUID;
                BaseTreatment = _treatment;
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The part is kept in _splitForDelete across the removal and reload, and cleared in
        /// finally even when either step throws; CalculateSplitGuid then chooses the first part if
        /// the removed guid matches none.
        /// </summary>
        private void btnRemoveSplit_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _splitForDelete = _treatment.TreatmentSplits[_currentSplitGuid];
                _treatment.RemoveManualSplit(this._currentSplitGuid);
                BaseTreatment = _treatment;
            }
            catch (Exception x)
            {
                ExceptionDialog.DisplayException(x, ParentForm);
            }
            finally
            {
                _splitForDelete = null;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Splits the instructions on single spaces and replaces each word matching a facility
        /// common-text code, ignoring case, with its text; other words are kept, and the result
        /// always ends with a space. A matched code can also set self-administration, body site
        /// recording with its rotation pattern, sliding scale, vitals to record, and PRN or routine
        /// schedules. Exceptions are not caught here; only the cursor is restored.
        /// </summary>
        private void picParseInstruction_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                var words = instructionsTextBox.Text.Split(' ');
                var commonTextsInFacility = DataCache.GetAllCommonTexts(SelectedALC);
                var txtFinal = new StringBuilder();
                // A code's dosage carries over to the schedules added for later words: with code A
                // at dosage 2 and routine schedule code B, "A B" adds B's schedules at 2, while "B
                // A" adds them at 0.1.
                var dosage = 0.1M;
                foreach (var word in words)
                {
                    var commonMedRec = commonTextsInFacility.FirstOrDefault(elem => elem.Code.ToUpper() == word.ToUpper());
                    if (commonMedRec != null)
                    {
                        txtFinal.Append(commonMedRec.Text);
                        txtFinal.Append(" ");

                        if ( commonMedRec.Dosage != null )
                            dosage = commonMedRec.Dosage .Value;

                        if (commonMedRec.IsSelfAdmin)
                        {
                            _treatment.SelfAdminister = true;
                        }
                        if (commonMedRec.RecordBodyLocation)
                        {
                            _treatment.RecordBodyLocation = true;
                            if (commonMedRec.SiteRotationPattern != null && !string.IsNullOrWhiteSpace(commonMedRec.SiteRotationPattern))
                            {
                                _treatment.SiteRotationPattern = commonMedRec.SiteRotationPattern;
                                OnSiteRotationPatternUpdated();
                            }
                        }
                        if (commonMedRec.IsSlidingScale && _treatment is MedicationTreatment)
                        {
                            (_treatment as MedicationTreatment).IsSlidingScale = true;
                        }
                        foreach (var data in commonMedRec.GetNotNullDataToRecords())
                        {
                            _treatment.AddDataToRecord(data);
                        }
                        if (commonMedRec.IsScheduleCode)
                        {
                            if (commonMedRec.IsPRN)
                            {
                                UpdatePRNToggleState(true);
                            }
                            else
                            {
                                UpdatePRNToggleState(false);
                                // Schedules are added only when the grid is not limited to shifts.
                                if (!ShowShiftsOnly)
                                {
                                    foreach (var item in commonMedRec.Schedules)
                                    {
                                        _treatmentSchedules.Add(item, dosage);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        txtFinal.Append(word);
                        txtFinal.Append(" ");
                    }
                }
                instructionsTextBox.Text = txtFinal.ToString();
                // The grid is reloaded from the order-level list the loop added to.
                treatmentSchedulesControl1.SetTreatmentSchedules(_treatment, _treatmentSchedules);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hook for derived screens when a common text sets a site rotation pattern.
        /// </summary>
        protected virtual void OnSiteRotationPatternUpdated()
        {
        }

        private void control_RecalcHeight(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Flags matching the two top panels; All is 3 and shows both.
        /// </summary>
        [Flags]
        public enum OrderDisplayMode
        {
            General = 1,
            Extra = 2, 
            All = General | Extra
        }


        /// <summary>
        /// The getter is built from panel visibility. The setter does nothing in the designer or
        /// when nothing changes; otherwise the advanced panel gets its recorded height when both
        /// panels show, else the top panel's height. With 100 recorded and a 124 top, All gives 100
        /// and Extra alone gives 124.
        /// </summary>
        public OrderDisplayMode DisplayMode
        {
            get 
            {
                return (pnlLayoutTop.Visible ? OrderDisplayMode.General : 0) | (pnlLayoutTopExtra.Visible ? OrderDisplayMode.Extra : 0); 
            }
            set
            {
                if (!InDesignMode(this))
                {
                    var showGeneral = (value & OrderDisplayMode.General) != 0;
                    var showExtra = (value & OrderDisplayMode.Extra) != 0;
                    if (showGeneral != pnlLayoutTop.Visible || showExtra != pnlLayoutTopExtra.Visible)
                    {
                        try
                        {
                            this.SuspendLayout();
                            pnlLayoutTop.Visible = showGeneral;
                            pnlLayoutTopExtra.Visible = showExtra;
                            pnlLayoutTopExtra.Height = showGeneral && showExtra ? _extraPanelHeight ?? pnlLayoutTop.Height : pnlLayoutTop.Height;
                        }
                        finally
                        {
                            this.ResumeLayout();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Every assignment calls the hook, even when the value is the same.
		/// </summary>
		public Guid CartGuid
        {
            get { return _cartGuid; }
            set
            {
                _cartGuid = value;
                CardGuidWasChanged();
            }
        }

        protected virtual void CardGuidWasChanged()
		{

        }

        protected void UpdateExtraPanelHeight()
        {
            _extraPanelHeight = pnlLayoutTopExtra.Height;
        }

	    /// <summary>
	    /// Any data change enables both buttons from CanEdit alone, whatever the dirty or offline
	    /// state.
	    /// </summary>
	    private void PatientTreatmentBase_DataChanged(object sender, EventArgs e)
	    {
	        SaveEnabled = CancelEnabled = CanEdit;
	    }

        /// <summary>
        /// Unlocking needs the right and a reason; the reason is appended to the change-log reason
        /// and the order is saved at once through the full Save checks. A failed save leaves the
        /// order unlocked in memory.
        /// </summary>
        private void picOrderLock_DoubleClick(object sender, EventArgs e)
        {
            if (_treatment == null || !UserIdentity.LoggedInUser.IsAllowed(SecurityRight.UnlockOrders))
                return;
            
            var reason = "";
            if (GetInputDialog.ShowMessageBox("Unlock Order", "Please enter a reason for unlocking the order", ParentForm, ref reason) !=
                DialogResult.OK)
                return;

            _treatment.IsLocked = false;

            _treatment.ChangeLogReason = string.IsNullOrWhiteSpace(_treatment.ChangeLogReason)
                ? reason
                : _treatment.ChangeLogReason + " | " + reason;

            Save();

        }

        #region Vitals

        private void instructionsTextBox_Resize(object sender, EventArgs e)
        {
            SetupTextBoxScrollBar(instructionsTextBox);
        }

        /// <summary>
        /// Ctrl+E runs the expansion only while its button is visible and enabled, and marks the
        /// key as handled.
        /// </summary>
        private void instructionsTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (@e.Control && e.KeyCode == Keys.E && picParseInstruction.Visible && picParseInstruction.Enabled)
            {
                picParseInstruction_Click(this, new EventArgs());
                e.Handled = true;
            }
        }


        protected bool InventoryEnabled { get; set; }

        #endregion

        protected bool SepTreatmentsPass { get; set; }

        /// <summary>
        /// Unsubscribing and dropping the order and schedules happen after the base disposal, on
        /// every call whatever disposing is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            
            this.DataChanged -= PatientTreatmentBase_DataChanged;
            _treatment = null;
            _treatmentSchedules = null;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        protected DortaRex.GalsaNex.Core.Windows.BindingSourceRefresh bindingSourceRefresh1;
        protected System.Windows.Forms.ToolTip ttMain;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optRoutine;
        private DortaRex.GalsaNex.Controls.Simple.ToggleButton optPRN;
        private DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentSchedulesControl treatmentSchedulesControl1;
        private System.Windows.Forms.Panel pnlTabArea;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLayoutBottom;
        protected internal System.Windows.Forms.Panel pnlLayoutTop;
        protected internal System.Windows.Forms.Panel pnlLayoutTopExtra;
        private System.Windows.Forms.Panel pnlSplitInfo;
        private System.Windows.Forms.Panel pnlSplitDates;
        private Telerik.WinControls.UI.RadButton btnCreateSplitDates;
        private Telerik.WinControls.UI.RadButton btnEditSplitDates;
        private System.Windows.Forms.Label lblSplitDates;
        private System.Windows.Forms.TextBox instructionsTextBox;
        private System.Windows.Forms.Panel pnlSplitTabs;
        private System.Windows.Forms.CheckBox chkOverride;
        private System.Windows.Forms.Panel pnlFacilityNote;
        private System.Windows.Forms.PictureBox picFacilNote;
        private System.Windows.Forms.TextBox txtFacilityNote;
        private System.Windows.Forms.PictureBox picTag;
        private System.Windows.Forms.Panel pnlAddSplit;
        private Telerik.WinControls.UI.RadButton btnAddSplit;
        private Telerik.WinControls.UI.RadButton btnRemoveSplit;
        private System.Windows.Forms.PictureBox picParseInstruction;
        private System.Windows.Forms.Panel pnlRedFlag;
        private System.Windows.Forms.PictureBox picFlag;
        private System.Windows.Forms.TextBox txtImportNotes;
        private Telerik.WinControls.UI.RadButton btnClearFlag;
        private DortaRex.GalsaNex.Controls.OrderMgmt.SplitRadioButtonSwitcher splitRadioButtonSwitcher1;
        private DortaRex.GalsaNex.Controls.Util.FeatureGUI featureGUI1;
        private System.Windows.Forms.PictureBox picOrderLock;
        private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        protected System.Windows.Forms.Label lblMaxDosage;
        protected System.Windows.Forms.Label lblMinDosage;
        protected System.Windows.Forms.NumericUpDown numMaxDosage;
        protected System.Windows.Forms.NumericUpDown numMinDosage;
        protected System.Windows.Forms.Label lblForm2;
        protected System.Windows.Forms.Label lblForm1;

        /// <summary>
        /// Panels added later are docked first, so the red flag strip sits at the top, then the top
        /// panel, then the advanced panel, and the bottom panel fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treatmentSchedulesControl1 = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentSchedulesControl();
            this.bindingSourceRefresh1 = new DortaRex.GalsaNex.Core.Windows.BindingSourceRefresh(this.components);
            this.optRoutine = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.optPRN = new DortaRex.GalsaNex.Controls.Simple.ToggleButton();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlTabArea = new System.Windows.Forms.Panel();
            this.numMaxDosage = new DortaRex.GalsaNex.Controls.Simple.CustomNumericUpDown();
            this.numMinDosage = new DortaRex.GalsaNex.Controls.Simple.CustomNumericUpDown();
            this.lblMaxDosage = new System.Windows.Forms.Label();
            this.lblMinDosage = new System.Windows.Forms.Label();
            this.picOrderLock = new System.Windows.Forms.PictureBox();
            this.pnlSplitInfo = new System.Windows.Forms.Panel();
            this.picParseInstruction = new System.Windows.Forms.PictureBox();
            this.instructionsTextBox = new System.Windows.Forms.TextBox();
            this.pnlFacilityNote = new System.Windows.Forms.Panel();
            this.txtFacilityNote = new System.Windows.Forms.TextBox();
            this.picFacilNote = new System.Windows.Forms.PictureBox();
            this.pnlAddSplit = new System.Windows.Forms.Panel();
            this.btnRemoveSplit = new Telerik.WinControls.UI.RadButton();
            this.btnAddSplit = new Telerik.WinControls.UI.RadButton();
            this.pnlSplitDates = new System.Windows.Forms.Panel();
            this.btnCreateSplitDates = new Telerik.WinControls.UI.RadButton();
            this.btnEditSplitDates = new Telerik.WinControls.UI.RadButton();
            this.lblSplitDates = new System.Windows.Forms.Label();
            this.chkOverride = new System.Windows.Forms.CheckBox();
            this.pnlSplitTabs = new System.Windows.Forms.Panel();
            this.splitRadioButtonSwitcher1 = new DortaRex.GalsaNex.Controls.OrderMgmt.SplitRadioButtonSwitcher();
            this.pnlLayoutTop = new System.Windows.Forms.Panel();
            this.picTag = new System.Windows.Forms.PictureBox();
            this.pnlRedFlag = new System.Windows.Forms.Panel();
            this.picFlag = new System.Windows.Forms.PictureBox();
            this.txtImportNotes = new System.Windows.Forms.TextBox();
            this.btnClearFlag = new Telerik.WinControls.UI.RadButton();
            this.pnlLayoutTopExtra = new System.Windows.Forms.Panel();
            this.pnlLayoutBottom = new System.Windows.Forms.Panel();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.lblForm1 = new System.Windows.Forms.Label();
            this.lblForm2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label instructionsLabel = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.pnlTabArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOrderLock)).BeginInit();
            this.pnlSplitInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picParseInstruction)).BeginInit();
            this.pnlFacilityNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFacilNote)).BeginInit();
            this.pnlAddSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSplit)).BeginInit();
            this.pnlSplitDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSplitDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSplitDates)).BeginInit();
            this.pnlSplitTabs.SuspendLayout();
            this.pnlLayoutTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTag)).BeginInit();
            this.pnlRedFlag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).BeginInit();
            this.pnlLayoutBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // instructionsLabel
            // 
            instructionsLabel.AutoSize = true;
            instructionsLabel.Location = new System.Drawing.Point(0, 5);
            instructionsLabel.Name = "instructionsLabel";
            instructionsLabel.Size = new System.Drawing.Size(64, 13);
            instructionsLabel.TabIndex = 2;
            instructionsLabel.Text = "Instructions:";
            // 
            // treatmentSchedulesControl1
            // 
            this.treatmentSchedulesControl1.AutoScroll = true;
            this.treatmentSchedulesControl1.BackColor = System.Drawing.Color.White;
            this.treatmentSchedulesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treatmentSchedulesControl1.Location = new System.Drawing.Point(45, 44);
            this.treatmentSchedulesControl1.MinimumSize = new System.Drawing.Size(600, 60);
            this.treatmentSchedulesControl1.Name = "treatmentSchedulesControl1";
            this.treatmentSchedulesControl1.RaiseDataChangedEvents = false;
            this.treatmentSchedulesControl1.SelectedALC = null;
            this.treatmentSchedulesControl1.ShowDosage = true;
            this.treatmentSchedulesControl1.ShowPRNMessage = false;
            this.treatmentSchedulesControl1.ShowShiftsOnly = false;
            this.treatmentSchedulesControl1.Size = new System.Drawing.Size(873, 123);
            this.treatmentSchedulesControl1.TabIndex = 2;
            this.treatmentSchedulesControl1.TreatmentStart = new System.DateTime(((long)(0)));
            this.treatmentSchedulesControl1.treatType = null;
            // 
            // optRoutine
            // 
            this.optRoutine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optRoutine.Location = new System.Drawing.Point(750, 44);
            this.optRoutine.Name = "optRoutine";
            this.optRoutine.OneWayToggle = true;
            this.optRoutine.Size = new System.Drawing.Size(80, 24);
            this.optRoutine.TabIndex = 1;
            this.optRoutine.Text = "Routine";
            this.optRoutine.IsCheckedChanged += new System.EventHandler(this.optRoutine_CheckedChanged);
            // 
            // optPRN
            // 
            this.optPRN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.optPRN.Location = new System.Drawing.Point(683, 44);
            this.optPRN.Name = "optPRN";
            this.optPRN.OneWayToggle = true;
            this.optPRN.Size = new System.Drawing.Size(64, 24);
            this.optPRN.TabIndex = 0;
            this.optPRN.Text = "PRN";
            this.optPRN.IsCheckedChanged += new System.EventHandler(this.optPRN_CheckedChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.White;
            this.pnlBottom.Controls.Add(this.optRoutine);
            this.pnlBottom.Controls.Add(this.optPRN);
            this.pnlBottom.Controls.Add(this.pnlTabArea);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(2, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(2);
            this.pnlBottom.Size = new System.Drawing.Size(924, 173);
            this.pnlBottom.TabIndex = 0;
            // 
            // pnlTabArea
            // 
            this.pnlTabArea.BackColor = System.Drawing.Color.White;
            this.pnlTabArea.Controls.Add(this.lblForm2);
            this.pnlTabArea.Controls.Add(this.lblForm1);
            this.pnlTabArea.Controls.Add(this.numMaxDosage);
            this.pnlTabArea.Controls.Add(this.numMinDosage);
            this.pnlTabArea.Controls.Add(this.lblMaxDosage);
            this.pnlTabArea.Controls.Add(this.lblMinDosage);
            this.pnlTabArea.Controls.Add(this.picOrderLock);
            this.pnlTabArea.Controls.Add(this.treatmentSchedulesControl1);
            this.pnlTabArea.Controls.Add(this.pnlSplitInfo);
            this.pnlTabArea.Controls.Add(this.pnlSplitTabs);
            this.pnlTabArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabArea.Location = new System.Drawing.Point(2, 2);
            this.pnlTabArea.Name = "pnlTabArea";
            this.pnlTabArea.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTabArea.Size = new System.Drawing.Size(920, 169);
            this.pnlTabArea.TabIndex = 28;
            // 
            // numMaxDosage
            // 
            this.numMaxDosage.DecimalPlaces = 3;
            this.numMaxDosage.Location = new System.Drawing.Point(125, 100);
            this.numMaxDosage.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numMaxDosage.Name = "numMaxDosage";
            this.numMaxDosage.Size = new System.Drawing.Size(78, 20);
            this.numMaxDosage.TabIndex = 52;
            this.numMaxDosage.Visible = false;
            // 
            // numMinDosage
            // 
            this.numMinDosage.DecimalPlaces = 3;
            this.numMinDosage.Location = new System.Drawing.Point(125, 76);
            this.numMinDosage.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numMinDosage.Name = "numMinDosage";
            this.numMinDosage.Size = new System.Drawing.Size(78, 20);
            this.numMinDosage.TabIndex = 51;
            this.numMinDosage.Visible = false;
            // 
            // lblMaxDosage
            // 
            this.lblMaxDosage.AutoSize = true;
            this.lblMaxDosage.Location = new System.Drawing.Point(48, 102);
            this.lblMaxDosage.Name = "lblMaxDosage";
            this.lblMaxDosage.Size = new System.Drawing.Size(70, 13);
            this.lblMaxDosage.TabIndex = 50;
            this.lblMaxDosage.Text = "Max Dosage:";
            this.lblMaxDosage.Visible = false;
            // 
            // lblMinDosage
            // 
            this.lblMinDosage.AutoSize = true;
            this.lblMinDosage.Location = new System.Drawing.Point(48, 78);
            this.lblMinDosage.Name = "lbnMinDosage";
            this.lblMinDosage.Size = new System.Drawing.Size(67, 13);
            this.lblMinDosage.TabIndex = 49;
            this.lblMinDosage.Text = "Min Dosage:";
            this.lblMinDosage.Visible = false;
            // 
            // picOrderLock
            // 
            this.picOrderLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picOrderLock.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_lock_16;
            this.picOrderLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picOrderLock.Location = new System.Drawing.Point(654, 46);
            this.picOrderLock.Name = "picOrderLock";
            this.picOrderLock.Size = new System.Drawing.Size(20, 20);
            this.picOrderLock.TabIndex = 48;
            this.picOrderLock.TabStop = false;
            this.ttMain.SetToolTip(this.picOrderLock, "This order has already been administered several times.  \r\nYou can no longer make certain schedule changes.");
            this.picOrderLock.Visible = false;
            this.picOrderLock.DoubleClick += new System.EventHandler(this.picOrderLock_DoubleClick);
            // 
            // pnlSplitInfo
            // 
            this.pnlSplitInfo.BackColor = System.Drawing.Color.White;
            this.pnlSplitInfo.Controls.Add(this.picParseInstruction);
            this.pnlSplitInfo.Controls.Add(this.instructionsTextBox);
            this.pnlSplitInfo.Controls.Add(this.pnlFacilityNote);
            this.pnlSplitInfo.Controls.Add(this.pnlAddSplit);
            this.pnlSplitInfo.Controls.Add(this.pnlSplitDates);
            this.pnlSplitInfo.Controls.Add(instructionsLabel);
            this.pnlSplitInfo.Controls.Add(this.chkOverride);
            this.pnlSplitInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSplitInfo.Location = new System.Drawing.Point(45, 2);
            this.pnlSplitInfo.Name = "pnlSplitInfo";
            this.pnlSplitInfo.Padding = new System.Windows.Forms.Padding(70, 4, 3, 4);
            this.pnlSplitInfo.Size = new System.Drawing.Size(873, 42);
            this.pnlSplitInfo.TabIndex = 46;
            this.pnlSplitInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSplitInfo_Paint);
            // 
            // picParseInstruction
            // 
            this.picParseInstruction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picParseInstruction.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.lightning_add;
            this.picParseInstruction.Location = new System.Drawing.Point(44, 19);
            this.picParseInstruction.Name = "picParseInstruction";
            this.picParseInstruction.Size = new System.Drawing.Size(20, 20);
            this.picParseInstruction.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picParseInstruction.TabIndex = 19;
            this.picParseInstruction.TabStop = false;
            this.ttMain.SetToolTip(this.picParseInstruction, "Click to expand text (or use CTRL+E)");
            this.picParseInstruction.Visible = false;
            this.picParseInstruction.Click += new System.EventHandler(this.picParseInstruction_Click);
            // 
            // instructionsTextBox
            // 
            this.instructionsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instructionsTextBox.Location = new System.Drawing.Point(70, 4);
            this.instructionsTextBox.MaxLength = 1000;
            this.instructionsTextBox.Multiline = true;
            this.instructionsTextBox.Name = "instructionsTextBox";
            this.instructionsTextBox.Size = new System.Drawing.Size(270, 34);
            this.instructionsTextBox.TabIndex = 1;
            this.instructionsTextBox.TextChanged += new System.EventHandler(this.instructionsTextBox_TextChanged);
            this.instructionsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.instructionsTextBox_KeyDown);
            this.instructionsTextBox.Resize += new System.EventHandler(this.instructionsTextBox_Resize);
            // 
            // pnlFacilityNote
            // 
            this.pnlFacilityNote.Controls.Add(this.txtFacilityNote);
            this.pnlFacilityNote.Controls.Add(this.picFacilNote);
            this.pnlFacilityNote.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFacilityNote.Location = new System.Drawing.Point(340, 4);
            this.pnlFacilityNote.Name = "pnlFacilityNote";
            this.pnlFacilityNote.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.pnlFacilityNote.Size = new System.Drawing.Size(212, 34);
            this.pnlFacilityNote.TabIndex = 17;
            // 
            // txtFacilityNote
            // 
            this.txtFacilityNote.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtFacilityNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFacilityNote.Location = new System.Drawing.Point(22, 0);
            this.txtFacilityNote.MaxLength = 1000;
            this.txtFacilityNote.Multiline = true;
            this.txtFacilityNote.Name = "txtFacilityNote";
            this.txtFacilityNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFacilityNote.Size = new System.Drawing.Size(190, 34);
            this.txtFacilityNote.TabIndex = 2;
            this.txtFacilityNote.TextChanged += new System.EventHandler(this.txtFacilityNote_TextChanged);
            // 
            // picFacilNote
            // 
            this.picFacilNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFacilNote.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.note_add;
            this.picFacilNote.Location = new System.Drawing.Point(2, 1);
            this.picFacilNote.Name = "picFacilNote";
            this.picFacilNote.Size = new System.Drawing.Size(20, 20);
            this.picFacilNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picFacilNote.TabIndex = 0;
            this.picFacilNote.TabStop = false;
            this.ttMain.SetToolTip(this.picFacilNote, "Add Note");
            this.picFacilNote.Click += new System.EventHandler(this.picFacilNote_Click);
            this.picFacilNote.MouseEnter += new System.EventHandler(this.ToolTip_MouseEnter);
            // 
            // pnlAddSplit
            // 
            this.pnlAddSplit.Controls.Add(this.btnRemoveSplit);
            this.pnlAddSplit.Controls.Add(this.btnAddSplit);
            this.pnlAddSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAddSplit.Location = new System.Drawing.Point(552, 4);
            this.pnlAddSplit.Name = "pnlAddSplit";
            this.pnlAddSplit.Padding = new System.Windows.Forms.Padding(2);
            this.pnlAddSplit.Size = new System.Drawing.Size(76, 34);
            this.pnlAddSplit.TabIndex = 18;
            this.pnlAddSplit.Visible = false;
            // 
            // btnRemoveSplit
            // 
            this.btnRemoveSplit.Location = new System.Drawing.Point(39, 1);
            this.btnRemoveSplit.Name = "btnRemoveSplit";
            this.btnRemoveSplit.Size = new System.Drawing.Size(34, 30);
            this.btnRemoveSplit.TabIndex = 0;
            this.btnRemoveSplit.Text = "Del\r\nPart";
            this.btnRemoveSplit.ThemeName = "GalsaNex_Theme";
            this.btnRemoveSplit.Click += new System.EventHandler(this.btnRemoveSplit_Click);
            // 
            // btnAddSplit
            // 
            this.btnAddSplit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAddSplit.Location = new System.Drawing.Point(2, 1);
            this.btnAddSplit.Name = "btnAddSplit";
            this.btnAddSplit.Size = new System.Drawing.Size(34, 30);
            this.btnAddSplit.TabIndex = 0;
            this.btnAddSplit.Text = "Add\r\nPart";
            this.btnAddSplit.ThemeName = "GalsaNex_Theme";
            this.btnAddSplit.Click += new System.EventHandler(this.btnAddSplit_Click);
            // 
            // pnlSplitDates
            // 
            this.pnlSplitDates.Controls.Add(this.btnCreateSplitDates);
            this.pnlSplitDates.Controls.Add(this.btnEditSplitDates);
            this.pnlSplitDates.Controls.Add(this.lblSplitDates);
            this.pnlSplitDates.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSplitDates.Location = new System.Drawing.Point(628, 4);
            this.pnlSplitDates.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlSplitDates.Name = "pnlSplitDates";
            this.pnlSplitDates.Size = new System.Drawing.Size(242, 34);
            this.pnlSplitDates.TabIndex = 15;
            this.pnlSplitDates.Visible = false;
            // 
            // btnCreateSplitDates
            // 
            this.btnCreateSplitDates.AutoSize = true;
            this.btnCreateSplitDates.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCreateSplitDates.Location = new System.Drawing.Point(28, 0);
            this.btnCreateSplitDates.Name = "btnCreateSplitDates";
            this.btnCreateSplitDates.Size = new System.Drawing.Size(150, 22);
            this.btnCreateSplitDates.TabIndex = 3;
            this.btnCreateSplitDates.Text = "Advanced...";
            this.btnCreateSplitDates.Visible = false;
            this.ttMain.SetToolTip(this.btnCreateSplitDates, "Enter start/end dates and configure other part level settings.");
            this.btnCreateSplitDates.Click += new System.EventHandler(this.btnCreateSplitDates_Click);
            // 
            // btnEditSplitDates
            // 
            this.btnEditSplitDates.AutoSize = true;
            this.btnEditSplitDates.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEditSplitDates.Location = new System.Drawing.Point(178, 0);
            this.btnEditSplitDates.Name = "btnEditSplitDates";
            this.btnEditSplitDates.Size = new System.Drawing.Size(64, 22);
            this.btnEditSplitDates.TabIndex = 15;
            this.btnEditSplitDates.Text = "Change...";
            this.ttMain.SetToolTip(this.btnEditSplitDates, "Edit start/end dates and configure other part level settings.");
            this.btnEditSplitDates.Click += new System.EventHandler(this.btnCreateSplitDates_Click);
            // 
            // lblSplitDates
            // 
            this.lblSplitDates.AutoSize = true;
            this.lblSplitDates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSplitDates.Location = new System.Drawing.Point(5, 5);
            this.lblSplitDates.Name = "lblSplitDates";
            this.lblSplitDates.Size = new System.Drawing.Size(148, 26);
            this.lblSplitDates.TabIndex = 16;
            this.lblSplitDates.Text = "99/99/9999 33:00 AM\r\nto 88/88/8888 22:22 PM";
            this.lblSplitDates.Visible = false;
            // 
            // chkOverride
            // 
            this.chkOverride.AutoSize = true;
            this.chkOverride.Location = new System.Drawing.Point(3, 23);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Size = new System.Drawing.Size(66, 17);
            this.chkOverride.TabIndex = 0;
            this.chkOverride.Text = "Override";
            this.chkOverride.Visible = false;
            this.chkOverride.CheckedChanged += new System.EventHandler(this.chkOverride_CheckedChanged);
            // 
            // pnlSplitTabs
            // 
            this.pnlSplitTabs.Controls.Add(this.splitRadioButtonSwitcher1);
            this.pnlSplitTabs.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSplitTabs.Location = new System.Drawing.Point(2, 2);
            this.pnlSplitTabs.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSplitTabs.Name = "pnlSplitTabs";
            this.pnlSplitTabs.Size = new System.Drawing.Size(43, 165);
            this.pnlSplitTabs.TabIndex = 47;
            // 
            // splitRadioButtonSwitcher1
            // 
            this.splitRadioButtonSwitcher1.AutoScroll = true;
            this.splitRadioButtonSwitcher1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
            this.splitRadioButtonSwitcher1.CaptionTemplate = "Part {0}";
            this.splitRadioButtonSwitcher1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitRadioButtonSwitcher1.Location = new System.Drawing.Point(0, 0);
            this.splitRadioButtonSwitcher1.Margin = new System.Windows.Forms.Padding(1);
            this.splitRadioButtonSwitcher1.Name = "splitRadioButtonSwitcher1";
            this.splitRadioButtonSwitcher1.Padding = new System.Windows.Forms.Padding(2);
            this.splitRadioButtonSwitcher1.Size = new System.Drawing.Size(43, 111);
            this.splitRadioButtonSwitcher1.TabIndex = 0;
            this.splitRadioButtonSwitcher1.Treatment = null;
            // 
            // pnlLayoutTop
            // 
            this.pnlLayoutTop.AutoScroll = true;
            this.pnlLayoutTop.Controls.Add(this.picTag);
            this.pnlLayoutTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLayoutTop.Location = new System.Drawing.Point(0, 34);
            this.pnlLayoutTop.Name = "pnlLayoutTop";
            this.pnlLayoutTop.Size = new System.Drawing.Size(928, 124);
            this.pnlLayoutTop.TabIndex = 46;
            this.pnlLayoutTop.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLayoutTop_Paint);
            // 
            // picTag
            // 
            this.picTag.Location = new System.Drawing.Point(5, 6);
            this.picTag.Name = "picTag";
            this.picTag.Size = new System.Drawing.Size(12, 10);
            this.picTag.TabIndex = 0;
            this.picTag.TabStop = false;
            // 
            // pnlRedFlag
            // 
            this.pnlRedFlag.BackColor = System.Drawing.SystemColors.Info;
            this.pnlRedFlag.Controls.Add(this.txtImportNotes);
            this.pnlRedFlag.Controls.Add(this.picFlag);
            this.pnlRedFlag.Controls.Add(this.btnClearFlag);
            this.pnlRedFlag.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRedFlag.Location = new System.Drawing.Point(0, 0);
            this.pnlRedFlag.Name = "pnlRedFlag";
            this.pnlRedFlag.Padding = new System.Windows.Forms.Padding(22, 4, 4, 4);
            this.pnlRedFlag.Size = new System.Drawing.Size(928, 34);
            this.pnlRedFlag.TabIndex = 2;
            this.pnlRedFlag.Visible = false;
            this.pnlRedFlag.Resize += new System.EventHandler(this.control_RecalcHeight);
            // 
            // picFlag
            // 
            this.picFlag.BackColor = System.Drawing.SystemColors.Info;
            this.picFlag.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Flag;
            this.picFlag.Location = new System.Drawing.Point(3, 1);
            this.picFlag.Name = "picFlag";
            this.picFlag.Size = new System.Drawing.Size(16, 16);
            this.picFlag.TabIndex = 68;
            this.picFlag.TabStop = false;
            // 
            // txtImportNotes
            // 
            this.txtImportNotes.BackColor = System.Drawing.SystemColors.Info;
            this.txtImportNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtImportNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtImportNotes.ForeColor = System.Drawing.Color.DarkRed;
            this.txtImportNotes.Location = new System.Drawing.Point(22, 4);
            this.txtImportNotes.Multiline = true;
            this.txtImportNotes.Name = "txtImportNotes";
            this.txtImportNotes.Size = new System.Drawing.Size(806, 26);
            this.txtImportNotes.TabIndex = 67;
            this.txtImportNotes.Text = "Line 1\r\nLine 2\r\nLine 3";
            // 
            // btnClearFlag
            // 
            this.btnClearFlag.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClearFlag.Location = new System.Drawing.Point(828, 4);
            this.btnClearFlag.Name = "btnClearFlag";
            this.btnClearFlag.Size = new System.Drawing.Size(96, 26);
            this.btnClearFlag.TabIndex = 66;
            this.btnClearFlag.Text = "Clear Red Flag";
            this.btnClearFlag.Click += new System.EventHandler(this.btnMarkReviewed_Click);
            // 
            // pnlLayoutTopExtra
            // 
            this.pnlLayoutTopExtra.AutoScroll = true;
            this.pnlLayoutTopExtra.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlLayoutTopExtra.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLayoutTopExtra.Location = new System.Drawing.Point(0, 158);
            this.pnlLayoutTopExtra.Name = "pnlLayoutTopExtra";
            this.pnlLayoutTopExtra.Size = new System.Drawing.Size(928, 100);
            this.pnlLayoutTopExtra.TabIndex = 46;
            this.pnlLayoutTopExtra.Resize += new System.EventHandler(this.control_RecalcHeight);
            // 
            // pnlLayoutBottom
            // 
            this.pnlLayoutBottom.BackColor = System.Drawing.Color.White;
            this.pnlLayoutBottom.Controls.Add(this.pnlBottom);
            this.pnlLayoutBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayoutBottom.Location = new System.Drawing.Point(0, 258);
            this.pnlLayoutBottom.Name = "pnlLayoutBottom";
            this.pnlLayoutBottom.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pnlLayoutBottom.Size = new System.Drawing.Size(928, 173);
            this.pnlLayoutBottom.TabIndex = 47;
            this.pnlLayoutBottom.SizeChanged += new System.EventHandler(this.pnlLayoutBottom_SizeChanged);
            // 
            // lblForm1
            // 
            this.lblForm1.AutoSize = true;
            this.lblForm1.Location = new System.Drawing.Point(209, 78);
            this.lblForm1.Name = "lblForm1";
            this.lblForm1.Size = new System.Drawing.Size(30, 13);
            this.lblForm1.TabIndex = 53;
            this.lblForm1.Text = "Form";
            this.lblForm1.Visible = false;
            // 
            // lblForm2
            // 
            this.lblForm2.AutoSize = true;
            this.lblForm2.Location = new System.Drawing.Point(209, 102);
            this.lblForm2.Name = "lblForm2";
            this.lblForm2.Size = new System.Drawing.Size(30, 13);
            this.lblForm2.TabIndex = 54;
            this.lblForm2.Text = "Form";
            this.lblForm2.Visible = false;
            // 
            // PatientTreatmentBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlLayoutBottom);
            this.Controls.Add(this.pnlLayoutTopExtra);
            this.Controls.Add(this.pnlLayoutTop);
            this.Controls.Add(this.pnlRedFlag);
            this.Name = "PatientTreatmentBase";
            this.Size = new System.Drawing.Size(928, 431);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTabArea.ResumeLayout(false);
            this.pnlTabArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOrderLock)).EndInit();
            this.pnlSplitInfo.ResumeLayout(false);
            this.pnlSplitInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picParseInstruction)).EndInit();
            this.pnlFacilityNote.ResumeLayout(false);
            this.pnlFacilityNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFacilNote)).EndInit();
            this.pnlAddSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddSplit)).EndInit();
            this.pnlSplitDates.ResumeLayout(false);
            this.pnlSplitDates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateSplitDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSplitDates)).EndInit();
            this.pnlSplitTabs.ResumeLayout(false);
            this.pnlLayoutTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picTag)).EndInit();
            this.pnlRedFlag.ResumeLayout(false);
            this.pnlRedFlag.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFlag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearFlag)).EndInit();
            this.pnlLayoutBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Old daily schedules conflict check

        /// <summary>
        /// Daily schedule times snapshotted at each load; CheckDailySchedulesConflicts compares the
        /// current state with it at save.
        /// </summary>
        private DaylyScheduleChecker _oldDailyShedules;
        /// <summary>
        /// The snapshot is taken from the order as loaded, before any edit. The part tabs are 0
        /// wide for an unsplit order, 50 for up to six parts and 70 beyond, and the dosage fields
        /// are laid out from that width: three parts put the labels at 55 and, with designer
        /// widths, the fields at 135.
        /// </summary>
        private void SetupSchedulesAndSplits()
        {
            _treatmentSchedules = _treatment.TreatmentSchedule;

            _oldDailyShedules = GetAllDailyScheduleTime(_treatment);
            
            // Indexes the parts with _currentSplitGuid, so CalculateSplitGuid must have run first.
            UpdatePRNToggleState(_treatment.IsSplitted ? _treatment.TreatmentSplits[_currentSplitGuid].PRN : _treatment.PRN);
            splitRadioButtonSwitcher1.UpdateState(_treatment, _currentSplitGuid);
            BindSplitData(BaseTreatment.IsSplitted ? BaseTreatment.TreatmentSplits[_currentSplitGuid] : null);
            pnlSplitTabs.Width = _treatment.IsSplitted ? _treatment.TreatmentSplits.Count > 6 ? 70 : 50 : 0;
            lblMaxDosage.Left = pnlSplitTabs.Width + 5;
            lblMinDosage.Left = lblMaxDosage.Left;
            numMaxDosage.Left = lblMaxDosage.Left + lblMaxDosage.Width + 10;
            numMinDosage.Left = numMaxDosage.Left;

            lblForm1.Left = numMaxDosage.Left + numMaxDosage.Width + 8;
            lblForm2.Left = lblForm1.Left;
        }

        /// <summary>
        /// Groups the time of day of daily schedules by part guid, using Guid.Empty for an unsplit
        /// order; non-daily schedules and the date parts of times are ignored.
        /// </summary>
        private class DaylyScheduleChecker
        {
            private readonly Dictionary<Guid, List<ScheduleInfo>> _schedules;

            public DaylyScheduleChecker(Treatment treatment)
            {
                var schedulesBySplit = treatment.IsSplitted
                    ? treatment.TreatmentSplits.Select(x => new {x.GUID, x.TreatmentSchedules}).SelectMany(
                        split => split.TreatmentSchedules, (split, schedule) => new Tuple<Guid, TreatmentSchedule>(split.GUID, schedule))
                    : treatment.TreatmentSchedule.Select(x => new Tuple<Guid, TreatmentSchedule>(Guid.Empty, x));
                _schedules =
                    schedulesBySplit.Where(x => x.Item2.Daily)
                        .Select(x => new Tuple<Guid, ScheduleInfo>(x.Item1, new ScheduleInfo(x.Item2.GUID, x.Item2.Time.TimeOfDay)))
                        .GroupBy(x => x.Item1, x => x.Item2)
                        .ToDictionary(x => x.Key, x => x.ToList());
            }

            public bool HasConflicts()
            {
                // If there is duplication in time of day for solarly schedules then will be an confilct
                foreach (var item in _schedules)
                {
                    var counterPart = item.Value;
                    if (counterPart.FirstOrDefault( 
                        newItem => counterPart.FirstOrDefault(oldItem => oldItem.TimeOfDay == newItem.TimeOfDay && oldItem.Id != newItem.Id) != null ) != null)
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Called on the load snapshot with the current state. For each part present in both,
            /// entries matching an old one in id and time are skipped, and any remaining entry that
            /// shares a time of day with a different old entry is a conflict. With A at 08:00 and B
            /// at 20:00, moving B to 08:00 conflicts, moving A to 09:00 does not, and a new C at
            /// 20:00 conflicts with B.
            /// </summary>
            public bool HasConflictWith(DaylyScheduleChecker updatedSchedules)
            {
                // Checking all dayli schedules to see if any from the old ones conflicts with new ones
                foreach (var scheduleBySplit in _schedules)
                {
                    if (updatedSchedules._schedules.ContainsKey(scheduleBySplit.Key) &&
                        // If there is a coinsidence in IDs and (!not!) times then we propose that this was and update to the schedule item.
                        // Means not a new item, also if times are the same there is no need to check if it's the same item.
                        updatedSchedules._schedules[scheduleBySplit.Key].Where(newItem => !scheduleBySplit.Value.Exists(
                            oldItem => oldItem.Id == newItem.Id && oldItem.TimeOfDay == newItem.TimeOfDay))
                        .FirstOrDefault(newItem => scheduleBySplit.Value.FirstOrDefault(
                            oldItem => oldItem.TimeOfDay == newItem.TimeOfDay && oldItem.Id != newItem.Id) != null) != null)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Id and time of day of one daily schedule.
            /// </summary>
            private class ScheduleInfo
            {
                public Guid Id { get; private set; }
                public TimeSpan TimeOfDay { get; private set; }

                public ScheduleInfo(Guid id, TimeSpan time)
                {
                    Id = id;
                    TimeOfDay = time;
                }
            }
        }

        private DaylyScheduleChecker GetAllDailyScheduleTime(Treatment treatment)
        {
            return new DaylyScheduleChecker(treatment);
        }

        /// <summary>
        /// True means no conflict; it needs a snapshot, so an order must have been bound first.
        /// </summary>
        private bool CheckDailySchedulesConflicts()
        {
            var updated = GetAllDailyScheduleTime(_treatment);
            return !_oldDailyShedules.HasConflictWith(updated);
        }

        #endregion
    }
}
