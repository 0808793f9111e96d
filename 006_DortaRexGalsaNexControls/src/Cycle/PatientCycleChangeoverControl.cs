/*
 * Hosts the resident cycle-changeover review screen. A cart list feeds a resident grid, and the
 * selected resident feeds the current-versus-next cycle control. Each order picked in that control
 * goes through the CurrentOrder and NextOrder setters into the diff view, the order editor or an
 * information banner, depending on the selected view toggle. Toggle handlers, the view refresh and
 * the unsaved-changes prompts share the _updatingState flag, the review dictionary and both order
 * fields. Action buttons extend the current order into the next cycle, merge the next-cycle order
 * into the current one, undo a merge, or mark and unmark a resident as reviewed for the current
 * cycle, optionally saving received quantities along with the mark.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using static DortaRex.GalsaNex.Objects.Business.PickListItem;

namespace DortaRex.GalsaNex.Controls.Cycle
{
    public partial class PatientCycleChangeoverControl : Base
    {
        /// <summary>
        /// Row object bound to the resident grid. The grid columns bind by FieldName to FullName,
        /// Room, ReviewState, FlagState and IsReviewed, so renaming any of these properties breaks
        /// the binding.
        /// </summary>
        public class PatientInfo : INotifyPropertyChanged
        {
            private bool _isReviewed;

            public string FullName => Patient.PatientFullName;
            public string Room => Patient.RoomNumber;

            /// <summary>
            /// Setter raises change notices for both IsReviewed and the computed ReviewState.
            /// Without the second notice, the check-mark image column would keep its old picture
            /// after a resident is marked or unmarked.
            /// </summary>
            public bool IsReviewed 
            { 
                get => _isReviewed;
                set
                {
                    _isReviewed = value;
                    OnPropertyChanged(nameof(IsReviewed));
                    OnPropertyChanged(nameof(ReviewState));
                }
            } 

            /// <summary>
            /// Derived only from IsReviewed, so it never needs its own backing field.
            /// </summary>
            public Image ReviewState => IsReviewed ? Resources.smallCheck : null;
            public PatientNameAndRoom Patient { get; set; }
            /// <summary>
            /// The first matching case wins: red flag when the resident needs review or is
            /// red-flagged, then green flag when review is enabled and orders need review, then the
            /// new-order icon. A resident matching none of these gets no image.
            /// </summary>
            public Image FlagState => Patient.NeedsReview || Patient.PatientRedFlagged ? Resources.Flag :
                Patient.ReviewEnabled && Patient.HasOrdersNeedsReview ? Resources.GreenFlag : 
                Patient.HasNewOrders ? Resources.new_smallicon : (Image)null;

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        AssistedLivingCenter _alc;

        /// <summary>
        /// Selects which lower panel is shown: the diff of both orders, or the editor on the
        /// current or next order.
        /// </summary>
        private enum ViewState
        {
            Comparison,
            CurentCycle,
            NextCycle,
        }

        /// <summary>
        /// Refines the Comparison view. Only the Comparison sub-state shows the diff control; the
        /// other two replace it with the information banner.
        /// </summary>
        private enum ComparisonSubStates
        {
            Comparison,
            TheSameOrder,
            TwoFlippedOrder
        }
        
        ViewState _viewState;
        ComparisonSubStates _comparisonState;
        /// <summary>
        /// True while UpdateViewState assigns toggle states in code, so the toggle handlers ignore
        /// those assignments and neither re-enter the refresh nor prompt about unsaved changes.
        /// </summary>
        bool _updatingState;
        
        /// <summary>
        /// Keyed by patient id; only key presence is read, so entries added after marking carry a
        /// null value.
        /// </summary>
        Dictionary<Guid, PatientCycleReviewInfo> _reviewedPatients = new Dictionary<Guid, PatientCycleReviewInfo>();
        MedicationTreatment _currentOrder;
        MedicationTreatment _nextOrder;
        Guid _defaultMedCartGuid;

        /// <summary>
        /// The order matters: InitializeComponent creates the child controls, and setting ALC loads
        /// the reviews and carts before the child-control events are wired and the first view
        /// refresh runs.
        /// </summary>
        public PatientCycleChangeoverControl(AssistedLivingCenter alc, Guid defaultMedCartGuid)
        {
            InitializeComponent();

            _defaultMedCartGuid = defaultMedCartGuid;
            ALC = alc;
            ctlCycleCurrentVsNext.ALC = alc;
            ctlCycleCurrentVsNext.CurrentMedicationSelectionChanged += CtlCycleCurrentVsNext_CurrentMedicationSelectionChanged;
            ctlCycleCurrentVsNext.NextMedicationSelectionChanged += CtlCycleCurrentVsNext_NextMedicationSelectionChanged;
            ctlCycleCurrentVsNext.CurrentMedAboutToBeChanged += CtlCycleCurrentVsNext_CurrentMedAboutToBeChanged;
            ctlCycleCurrentVsNext.NextMedAboutToBeChanged += CtlCycleCurrentVsNext_NextMedAboutToBeChanged;

            UpdateViewState();

            UpdateButtonsState();

            ctlMedDiff.Dock = DockStyle.Fill;

            ctlMedication.Resize += CtlMedication_Resize;
            ctlMedication.TreatmentUpdated += CtlMedication_TreatmentUpdated;
        
            // Applied to the hidden clmIsReviewed column. A row whose IsReviewed cell equals
            // "true" has its whole row text drawn gray, which marks reviewed residents in the
            // list.
            ConditionalFormattingObject conditionalFormattingObject1 = new ConditionalFormattingObject("ReviewCondition", ConditionTypes.Equal, "true", "", true);
            conditionalFormattingObject1.RowForeColor = Color.Gray;

            var actionsColumn = lvPatient.Columns["clmIsReviewed"];

            if (actionsColumn != null)
            {
                actionsColumn.ConditionalFormattingObjectList.Add(conditionalFormattingObject1);
            }

            lvPatient.TableElement.RowHeight = 20;

            // Runs the selection handler once by hand, so the buttons, the title and the cycle
            // control match the grid's initial selection, or its lack of one.
            lvPatient_SelectionChanged(lvPatient, new EventArgs());
            SoftwareFeatureUsage.AddUse(SoftwareFeature.ResidentCycleChangeover);
        }

        /// <summary>
        /// The setter only reloads when a different center is assigned. It replaces the review
        /// dictionary with reviews fetched for the organization and the start date of all cycles,
        /// then rebuilds the cart list.
        /// </summary>
        private AssistedLivingCenter ALC
        {
            get => _alc;
            set
            {
                if (_alc != value)
                {
                    _alc = value;

                    PatientCycleReviewInfoList reviews = PatientCycleReviewInfoList.Get(_alc.OrganizationId,
                        _alc.CyclesInfo.GetStartDateForAllCycles());
                    _reviewedPatients.Clear();
                    foreach (var review in reviews)
                    {
                        // Dictionary.Add throws if the fetched list holds two reviews for the same
                        // PatientId.
                        _reviewedPatients.Add(review.PatientId, review);
                    }

                    LoadCarts();
                }
            }
        }

        /// <summary>
        /// Assigning a different order pushes it into whichever view is active. Assigning the same
        /// reference does nothing.
        /// </summary>
        private MedicationTreatment CurrentOrder
        {
            get => _currentOrder;
            set
            {
                if (_currentOrder != value)
                {
                    _currentOrder = value;

                    UpdateStateWithCurrentOrder();
                }
            }
        }

        private MedicationTreatment NextOrder
        {
            get => _nextOrder;
            set
            {
                if (_nextOrder != value)
                {
                    _nextOrder = value;
                    UpdateStateWithNextOrder();
                }
            }
        }

        /// <summary>
        /// The cart id of the selected resident is pushed to both child controls before the order,
        /// so they work against that resident's cart. The order goes into the diff control in
        /// Comparison view or into the editor in the current-cycle view; in the next-cycle view
        /// only the cart id changes.
        /// </summary>
        private void UpdateStateWithCurrentOrder()
        {
            ctlMedication.CardGuid = SelectedPatiensMedCardGuid;
            ctlMedDiff.CartGuid = SelectedPatiensMedCardGuid;

            switch (_viewState)
            {
                case ViewState.Comparison:
                    ctlMedDiff.CurrentValue = CurrentOrder;
                    break;
                case ViewState.CurentCycle:
                    ctlMedication.Treatment = CurrentOrder;
                    break;
            }
        }

        /// <summary>
        /// Mirrors UpdateStateWithCurrentOrder for the next-cycle order: it feeds the diff
        /// control's NewValue in Comparison view or the editor in the next-cycle view.
        /// </summary>
        private void UpdateStateWithNextOrder()
        {
            ctlMedication.CardGuid = SelectedPatiensMedCardGuid;
            ctlMedDiff.CartGuid = SelectedPatiensMedCardGuid;
            switch (_viewState)
            {
                case ViewState.Comparison:
                    ctlMedDiff.NewValue = NextOrder;
                    break;
                case ViewState.NextCycle:
                    ctlMedication.Treatment = NextOrder;
                    break;
            }
        }

        /// <summary>
        /// Outside Comparison view the banner is hidden, so the label is left alone. In the
        /// Comparison sub-state the text is also left unchanged, because the banner is not visible
        /// then.
        /// </summary>
        private void UpdateStateWithouOrder()
        {//Update Text Info Label
           if (_viewState != ViewState.Comparison)
           {
               return;
           }

           switch (_comparisonState)
           {
               case ComparisonSubStates.TheSameOrder:
                   lblInformation.Text = "This order continues to the next cycle";
                   break;
               case ComparisonSubStates.TwoFlippedOrder:
                   lblInformation.Text = "Not merge candidates\nBoth orders are in both cycles";
                   break;
           }
        }

        /// <summary>
        /// Rebuilds the whole lower area from _viewState and _comparisonState. It syncs the three
        /// toggles, shows exactly one of diff, editor or banner in Comparison or editor views, and
        /// collapses the rows of hidden controls to height 0 so the visible one takes the space.
        /// </summary>
        private void UpdateViewState()
        {
            _updatingState = true;
            try
            {
                Cursor = Cursors.WaitCursor;
                tlpBaseLayout.SuspendLayout();

                btnComparison.ToggleState = _viewState == ViewState.Comparison ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                btnCurrentCycleOrder.ToggleState = _viewState == ViewState.CurentCycle ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                btnNextCycleOrder.ToggleState = _viewState == ViewState.NextCycle ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;

                ctlMedDiff.Visible = _viewState == ViewState.Comparison && _comparisonState == ComparisonSubStates.Comparison;
                ctlMedication.Visible = _viewState == ViewState.CurentCycle || _viewState == ViewState.NextCycle;
                pnlInformation.Visible = _viewState == ViewState.Comparison && _comparisonState != ComparisonSubStates.Comparison;

                int row = tlpBaseLayout.GetRow(ctlMedDiff);
                // The diff row gets 240 when visible, overriding the 200 set in the designer; a
                // hidden row gets 0.
                tlpBaseLayout.RowStyles[row].Height = ctlMedDiff.Visible ? 240 : 0;

                row = tlpBaseLayout.GetRow(ctlMedication);
                // The editor row follows the editor's own height; CtlMedication_Resize repeats
                // this step whenever that height changes.
                tlpBaseLayout.RowStyles[row].Height = ctlMedication.Visible ? ctlMedication.Height : 0;

                row = tlpBaseLayout.GetRow(pnlInformation);
                tlpBaseLayout.RowStyles[row].Height = pnlInformation.Visible ? 240 : 0;

                // All three update calls run on every refresh, because a view switch changes which
                // child control should hold each order.
                UpdateStateWithCurrentOrder();
                UpdateStateWithNextOrder();
                UpdateStateWithouOrder();
            }
            finally
            {
                // Reset in finally so that an exception during refresh never leaves the toggle
                // handlers muted.
                _updatingState = false;
                tlpBaseLayout.ResumeLayout();
                Cursor = Cursors.Default;
            }
        }

        private void CtlMedication_Resize(object sender, EventArgs e)
        {
            int row = tlpBaseLayout.GetRow(ctlMedication);
            tlpBaseLayout.RowStyles[row].Height = ctlMedication.Visible ? ctlMedication.Height : 0;
        }

        /// <summary>
        /// Example for Extend: if the next cycle starts at 00:00 on day 29, a current order ending
        /// 23:59 on day 28 qualifies. One ending on day 27, or on day 29 or later, does not. Merge
        /// needs the current order to end before the boundary and the next order to start on or
        /// after it.
        /// </summary>
        private void UpdateButtonsState()
        {
            btnComparison.Enabled = CurrentOrder != null || NextOrder != null;
            btnCurrentCycleOrder.Enabled = CurrentOrder != null;
            // Disabled when both selections point at the same order, since the current-cycle view
            // already shows it.
            btnNextCycleOrder.Enabled = NextOrder != null && NextOrder != CurrentOrder;
            btnExtend.Enabled = CurrentOrder != null && CurrentOrder.EndDateActual < StartOfNextCycle &&
                                CurrentOrder.EndDateActual >= StartOfNextCycle.AddDays(-1);
            btnMerge.Enabled = CurrentOrder != null && NextOrder != null && 
                               CurrentOrder.EndDateActual < StartOfNextCycle && NextOrder.StartDateActual >= StartOfNextCycle;
        }

        /// <summary>
        /// Rebuilds the cart drop-down. A center with a single cycle gets an all-carts entry valued
        /// Guid.Empty, which is preselected. With multiple cycles, a placeholder is listed first
        /// and the default cart is preselected when it is in the list; otherwise the placeholder
        /// stays selected.
        /// </summary>
        private void LoadCarts()
        {
            cbCarts.Items.Clear();
            if (_alc == null)
                return;

            Guid preSelectedCartGuid = _defaultMedCartGuid;
            if (!_alc.CyclesInfo.MultipleCycles)
            {
                cbCarts.Items.Add(new RadListDataItem(Localization.Glossary.ApplyGlossary(" -- All $(Cart)s -- "), Guid.Empty));
                preSelectedCartGuid = Guid.Empty;
            }
            else
            {
                // This value differs from Guid.Empty, so GetPatientNameAndRoom passes it to the
                // cart-based query instead of the organization-wide one.
                cbCarts.Items.Add(new RadListDataItem(Localization.Glossary.ApplyGlossary(" -- Select $(Cart) -- "), new Guid("DEADAAAA-BBBB-CCCC-DDDD-000000000000")));
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                var carts = _alc.GetCartList(CartGroup.Med);
                int index = 0;
                foreach (var cart in carts)
                {
                    cbCarts.Items.Add(new RadListDataItem(cart.CartName, cart.CartGuid));
                    if(preSelectedCartGuid == cart.CartGuid)
                        index = cbCarts.Items.Count - 1;
                }
                // Setting SelectedIndex raises cbCarts_SelectedIndexChanged, which reloads the
                // resident list for the chosen entry.
                cbCarts.SelectedIndex = index;
                
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the grid first, so a null center leaves it empty. Each resident is flagged as
        /// reviewed when its id is a key in _reviewedPatients. A BindingList is used so the
        /// IsReviewed change notices reach the grid.
        /// </summary>
        private void LoadPatientList()
        {
            lvPatient.DataSource = null;
            if (_alc == null) return;
            try
            {
                Cursor = Cursors.WaitCursor;

                var patients = GetPatientNameAndRoom();
                var dataList = new BindingList<PatientInfo>();

                foreach (var patient in patients)
                {
                    var isReviewed = _reviewedPatients.ContainsKey(patient.PatientGUID);
                    PatientInfo newPatient = new PatientInfo
                    {
                        Patient = patient,
                        IsReviewed = isReviewed
                    };
                    dataList.Add(newPatient);
                }

                lvPatient.DataSource = dataList;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Guid.Empty, the all-carts entry, loads every resident of the organization; any other
        /// value is passed as a cart id.
        /// </summary>
        private List<PatientNameAndRoom> GetPatientNameAndRoom()
        {
            if (SelectedCart == Guid.Empty)
                return GetPatientsWithNameAndRoomCommand.Get(_alc.OrganizationId);
            return GetPatientsWithNameAndRoomCommand.Get(SelectedCart);
        }

        /// <summary>
        /// With forceRefresh, the cycle control is first set to empty ids and then to the real
        /// resident, as done after an undo merge.
        /// </summary>
        private void LoadCycles(bool forceRefresh = false)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (forceRefresh)
                {
                    ctlCycleCurrentVsNext.SetPatientInfo(Guid.Empty, Guid.Empty);
                }

                // Example: a resident with no cart while a specific cart is selected uses the
                // selected cart. If the resident has a cart, or the all-carts entry is selected,
                // the resident's own cart value is used.
                Guid medCart = SelectedPatiensMedCardGuid == Guid.Empty && SelectedCart != Guid.Empty? SelectedCart : SelectedPatiensMedCardGuid;
                ctlCycleCurrentVsNext.SetPatientInfo(SelectedPatient, medCart);

            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Both read the first selected row and return Guid.Empty when nothing is selected.
        /// </summary>
        Guid SelectedPatient => lvPatient.SelectedRows.Count == 0? Guid.Empty : (lvPatient.SelectedRows[0].DataBoundItem as PatientInfo).Patient.PatientGUID;
        Guid SelectedPatiensMedCardGuid => lvPatient.SelectedRows.Count == 0 ? Guid.Empty : (lvPatient.SelectedRows[0].DataBoundItem as PatientInfo).Patient.CartGuid;

        private Guid SelectedCart => (Guid)cbCarts.SelectedItem.Value;

        /// <summary>
        /// Cycle boundaries depend on the selected resident's cart, so they change with the grid
        /// selection.
        /// </summary>
        public DateTime StartOfCurrentCycle => _alc.CyclesInfo.GetCurrentCycleStartDate(SelectedPatiensMedCardGuid);
        public DateTime StartOfNextCycle => _alc.CyclesInfo.GetNextCycleStartDate(SelectedPatiensMedCardGuid);

        private void cbCarts_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            LoadPatientList();
            // A reload changes the rows, so the selection handler runs by hand to resync the
            // buttons, the title and the cycle control.
            lvPatient_SelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Order of steps: store the order, which updates its view; recompute the buttons; then
        /// pick the comparison sub-state before the full refresh, which reads it.
        /// </summary>
        private void CtlCycleCurrentVsNext_NextMedicationSelectionChanged(MedicationTreatment selectedMed)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                NextOrder = selectedMed;
                UpdateButtonsState();
                _comparisonState = GetStateForComparison();
                UpdateViewState();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void CtlCycleCurrentVsNext_CurrentMedicationSelectionChanged(MedicationTreatment selectedMed)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                CurrentOrder = selectedMed;
                UpdateButtonsState();
                _comparisonState = GetStateForComparison();
                UpdateViewState();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Raised before the current-cycle selection changes. Only the current-cycle editor view
        /// can hold unsaved edits to that order, so other views do not prompt; a Cancel answer
        /// keeps the old selection.
        /// </summary>
        private void CtlCycleCurrentVsNext_CurrentMedAboutToBeChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_viewState == ViewState.CurentCycle)
            {
                PromtForUnsavingChangesInOrder(_currentOrder, out bool cancel);
                e.Cancel = cancel;
            }
        }
        
        private void CtlCycleCurrentVsNext_NextMedAboutToBeChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_viewState == ViewState.NextCycle)
            {
                PromtForUnsavingChangesInOrder(_nextOrder, out bool cancel);
                e.Cancel = cancel;
            }
        }

        /// <summary>
        /// Wired to the changing event of all three view toggles in the designer, so any switch
        /// away from an editor view with unsaved edits can be vetoed.
        /// </summary>
        private void btnComparison_ToggleStateChanging(object sender, Telerik.WinControls.UI.StateChangingEventArgs args)
        {
            CheckAbilityToToggleState(out bool cancel);
            args.Cancel = cancel;
        }

        /// <summary>
        /// Prompts only for the order open in the active editor view. It returns without prompting
        /// while UpdateViewState is setting toggles in code.
        /// </summary>
        private void CheckAbilityToToggleState(out bool cancel)
        {
            cancel = false;
            if (_updatingState)
            {
                return;
            }

            if (_viewState == ViewState.NextCycle)
            {
                PromtForUnsavingChangesInOrder(_nextOrder, out cancel);
            }

            if (_viewState == ViewState.CurentCycle)
            {
                PromtForUnsavingChangesInOrder(_currentOrder, out cancel);
            }
        }

        /// <summary>
        /// Prompts only when the editor shows exactly this order and has unsaved edits. Yes saves
        /// and still cancels if the editor remains dirty after Save; No discards the edits; Cancel
        /// blocks the change.
        /// </summary>
        private void PromtForUnsavingChangesInOrder(MedicationTreatment order, out bool cancel)
        {
            cancel = false;
            if (ctlMedication.Treatment == order &&
                ctlMedication.IsDirty)
            {
                string message = "You have unsaved changes for the following Order:\r\n\r\n" + order.Description + "\r\n\r\nSave them now?";
                var response = MessageBoxYesNoCancel.ShowMessageBox("Unsaved Changes", message, ParentForm);
                if (response == DialogResult.Cancel)
                {
                    cancel = true;
                }
                else if (response == DialogResult.Yes)
                {
                    ctlMedication.Save();
                    cancel = ctlMedication.IsDirty;
                }
                else
                {
                    ctlMedication.CancelChanges();
                }
            }
        }

        /// <summary>
        /// Entering Comparison recomputes the sub-state, because the orders may have changed while
        /// another view was active.
        /// </summary>
        private void btnComparison_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (_updatingState)
            {
                return;
            }
            _viewState = ViewState.Comparison;

            _comparisonState = GetStateForComparison();

            UpdateViewState();
        }

        private void btnCurrentCycleOrder_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (_updatingState) { return; }
            _viewState = ViewState.CurentCycle;
            UpdateViewState();
        }

        private void btnNextCycleOrder_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (_updatingState) { return; }
            _viewState = ViewState.NextCycle;
            UpdateViewState();
        }

        /// <summary>
        /// Handles editor saves and is also called directly by btnExtend_Click. The saved version
        /// replaces the old one in the cycle control and in whichever of CurrentOrder and NextOrder
        /// held the old reference (both if they were the same), and the setters push it into the
        /// active view.
        /// </summary>
        private void CtlMedication_TreatmentUpdated(Treatment oldTreatment, Treatment savedTreatment)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                ctlCycleCurrentVsNext.UpdateMedicationWithChangedVersion(oldTreatment as MedicationTreatment, savedTreatment as MedicationTreatment, false);
                if (CurrentOrder == oldTreatment)
                    CurrentOrder = savedTreatment as MedicationTreatment;
                if (NextOrder == oldTreatment)
                    NextOrder = savedTreatment as MedicationTreatment;

                UpdateButtonsState();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnExtend_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Example: with the next cycle starting at 00:00 on day 29 and a 28-day cycle, the
                // extension point is 00:00 on day 57, and the new end is one minute earlier.
                var extension = StartOfNextCycle.AddDays(AssistedLivingCenter.CyclesInfoHolder.AmountOfDaysInCycle);
                DateTime newEndTime = extension.AddMinutes(-1); // 11:59PM

                // If the order already carries an override equal to the target end, the override
                // is switched off instead of being set again; otherwise the target is stored as
                // the override.
                if (CurrentOrder.IsEndDateOverridden)
                {
                    if (CurrentOrder.EndDateTime == newEndTime)
                    {
                        CurrentOrder.IsEndDateOverridden = false;
                    }
                    else
                    {
                        CurrentOrder.EndDateOverride = newEndTime;
                    }
                }
                else
                {
                    CurrentOrder.EndDateOverride = newEndTime;
                }
                CurrentOrder.ApplyEdit();

                var savedOrder = CurrentOrder.Save();
                CtlMedication_TreatmentUpdated(CurrentOrder, savedOrder);

                UpdateViewState();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Whitespace is stripped from both instruction texts and they are compared without
                // regard to case. Schedule count, interval and schedule match are checked as well,
                // and the warning is only shown when one of these differs. Answering No stops the
                // merge; Yes continues.
                char[] chCurrentText = CurrentOrder.InstructionsActual.Where(c => !Char.IsWhiteSpace(c)).ToArray();
                char[] chNewText = NextOrder.InstructionsActual.Where(c => !Char.IsWhiteSpace(c)).ToArray();

                string currentText = string.Join("", chCurrentText);
                string newText = string.Join("", chNewText);

                MedTreatmentsDiffControl.GetScheduleInformation(CurrentOrder, out var currentSchedule, out var currentEvery);
                MedTreatmentsDiffControl.GetScheduleInformation(NextOrder, out var newSchedule, out var newEvery);

                if ((string.Compare(currentText, newText, StringComparison.CurrentCultureIgnoreCase) != 0 ||
                     currentSchedule.Count != newSchedule.Count ||
                     currentEvery != newEvery ||
                     !TreatmentScheduleHelper.IsSchedulesMatch(currentSchedule, newSchedule)) &&
                    MessageBoxYesNo.ShowMessageBox("Warning",
                        "These order do not appear to be similar.\nAre you sure you want to continue?",
                        ParentForm) == DialogResult.No)
                {
                    return;
                }

                // Captured before merging, because the next order is removed from the cycle
                // control after the current order is replaced by the merged result.
                MedicationTreatment toRemove = NextOrder;
                MedicationTreatment resultingOrder = MergeMedicationWithoutSchedule(CurrentOrder, NextOrder);
                ctlCycleCurrentVsNext.UpdateMedicationWithChangedVersion(CurrentOrder, resultingOrder, true);
                ctlCycleCurrentVsNext.RemoveMergedOrder(toRemove);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Folds the next-cycle order into the current one. It copies identifiers, text, form,
        /// strength, end date and review state, then queues commands that move the next order away
        /// and reassign its data, and saves the current order. The saved result is returned.
        /// </summary>
        private MedicationTreatment MergeMedicationWithoutSchedule(MedicationTreatment currentOrder, MedicationTreatment nextOrder)
        {
            var mergeData = new TreatmentMergedCommand.MergeData();
            // Both orders are snapshotted before any field is changed, so the merge log records
            // their pre-merge state.
            mergeData.ImportedOrder = TreatmentMergedCommand.MergeOrder.FromTreatment(currentOrder);
            mergeData.ManuallyEnteredOrder = TreatmentMergedCommand.MergeOrder.FromTreatment(nextOrder);

            if (!String.IsNullOrEmpty(nextOrder.PharmacyRXCode))
            {
                // When the current RX code already contains the new one, only the RX code and
                // unique id are replaced. Otherwise the old RX code is kept as the alternate, the
                // hash is copied, and a new barcode pushes the old one to the front of the
                // alternate list. Example: BarCode "A" with AltBarCode "B", merged with "C", gives
                // BarCode "C" and AltBarCode "A,B".
                if (!String.IsNullOrEmpty(currentOrder.PharmacyRXCode) &&
                    currentOrder.PharmacyRXCode.Contains(nextOrder.PharmacyRXCode))
                {
                    currentOrder.PharmacyRXCode = nextOrder.PharmacyRXCode;
                    currentOrder.PharmacyUniqueId = nextOrder.PharmacyUniqueId;
                }
                else
                {
                    currentOrder.AltPharmacyRXCode = currentOrder.PharmacyRXCode;

                    currentOrder.PharmacyRXCode = nextOrder.PharmacyRXCode;
                    currentOrder.PharmacyUniqueId = nextOrder.PharmacyUniqueId;
                    currentOrder.HashCode = nextOrder.HashCode;
                    if (!string.IsNullOrWhiteSpace(nextOrder.BarCode))
                    {
                        if (!string.IsNullOrWhiteSpace(currentOrder.BarCode))
                        {
                            currentOrder.AltBarCode = currentOrder.BarCode + (string.IsNullOrWhiteSpace(currentOrder.AltBarCode)? "": ("," + currentOrder.AltBarCode));
                        }
                        currentOrder.BarCode = nextOrder.BarCode;
                    }
                }
            }

            // Read before Description is overwritten, because the log command needs the old text.
            string prevDescription = currentOrder.Description;
            currentOrder.Description = nextOrder.Description;
            currentOrder.Instructions = nextOrder.Instructions;
            currentOrder.InstructionsOverride = nextOrder.InstructionsOverride;
            currentOrder.DrugForm = nextOrder.DrugForm;
            currentOrder.DrugStrength = nextOrder.DrugStrength;

            currentOrder.EndDateTime = nextOrder.EndDateTime;
            // The end date now comes from the next order, so any earlier override on the current
            // order is cleared.
            currentOrder.IsEndDateOverridden = false;
            
            // The next order's review type is carried over only when its status is None and its
            // type is neither -1 nor None; in every other case the current order's review status
            // is cleared.
            if (nextOrder.ReviewStatus == TreatmentReview.ReviewStatus.None &&
                nextOrder.ReviewType != (TreatmentReview.ReviewType) (-1) &&
                nextOrder.ReviewType != TreatmentReview.ReviewType.None)
                currentOrder.InitReviewStatus(nextOrder.ReviewType, true);
            else
                currentOrder.ClearReviewStatus();

            SessionCommandList cmdList = new SessionCommandList();

            cmdList.Add(TreatmentMergedCommand.MoveTreatmentToDummyPatient(nextOrder.GUID, MedicationMergingHelper.DummyPatientGuid));

            if (nextOrder.RequestGuid != null)
                cmdList.Add(TreatmentMergedCommand.ReAssignRequests(nextOrder.GUID, currentOrder.GUID));

            cmdList.Add(TreatmentMergedCommand.ReAssignDocuments(nextOrder.GUID, currentOrder.GUID));

            cmdList.Add(TreatmentMergedCommand.Log(nextOrder.GUID, nextOrder.Description, currentOrder.GUID, prevDescription,
                UserIdentity.LoggedInUser.ContactGUID, currentOrder.PatientGuid, TreatmentMergedCommand.MergeType.CycleFlip, mergeData));

            // Stock moves only when both the order and the facility track inventory and the next
            // order holds a positive quantity.
            if (nextOrder.TrackInventory && EnvironmentInfo.CurrentFacility.TrackInventory)
            {
                var ownInventory = nextOrder.GetInventory();
                if (ownInventory != null && ownInventory.CurrentQuantity > 0)
                {
                    cmdList.Add(new InventoryTransferredCommand(nextOrder.GUID, currentOrder.GUID, ownInventory.CurrentQuantity));
                }
            }
            // The queued commands are attached to the current order before ApplyEdit and Save.
            currentOrder.CommandToExecute = cmdList;

            currentOrder.ApplyEdit();

            return currentOrder.Save() as MedicationTreatment;
        }

        /// <summary>
        /// Toggles the selected resident's completion for the current cycle. Unmarking deletes the
        /// mark. Marking is refused while flagged current-cycle orders remain; if quantities were
        /// entered, it asks for source and witness and saves the receipt together with the mark.
        /// </summary>
        private void btnMarkPatientComplete_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var patientInfo = lvPatient.SelectedRows[0].DataBoundItem as PatientInfo;

                if (patientInfo == null)
                    return;

                Guid id = patientInfo.Patient.PatientGUID;
                var isReviewed = _reviewedPatients.ContainsKey(id);
                if (isReviewed)
                {
                    MarkPatientCycleReviewedCommand.UnMarkPatient(id, StartOfCurrentCycle);
                    _reviewedPatients.Remove(id);
                }
                else
                {
                    if (ctlCycleCurrentVsNext.HasFlagedOrdersInCurrentCycle())
                    {
                        MessageBoxOK.ShowMessageBox("Cannot Save", "Resident cannot be marked complete until all flags are resolved.", ParentForm, MessageBoxIcon.Hand);
                        return;
                    }

                    MedCheckDelivery medCheck = null;

                    if (ctlCycleCurrentVsNext.HasInfoAboutReceivedQty())
                    {
                        List<Tuple<MedicationTreatment, decimal>> receivedQty = ctlCycleCurrentVsNext.GetReceivedQty();
                        var dialog = new CycleReceiveConfirmationDialog();
                        if (dialog.ShowDialog(ParentForm, patientInfo.FullName, receivedQty, 
                            out var sourceGuid, out var witnessGuid) != DialogResult.OK)
                            return;
                        // Any result other than OK from the dialog leaves the resident unmarked
                        // and discards nothing.
                        medCheck = MakeMedCheckForReceiving(receivedQty, sourceGuid, witnessGuid);
                    }

                    if (medCheck == null)
                    {
                        MarkPatientCycleReviewedCommand.MarkPatient(id, StartOfCurrentCycle, UserIdentity.LoggedInUser.ContactGUID, "");
                    }
                    else
                    {
                        // With received quantities, the mark command is attached to the receipt
                        // record, and both are saved through medCheck.Save; the entered quantities
                        // are then reset in the cycle control.
                        SessionCommandList cmdList = new SessionCommandList();
                        cmdList.Add(MarkPatientCycleReviewedCommand.GetCommandForMarkPatient(id, StartOfCurrentCycle, UserIdentity.LoggedInUser.ContactGUID, ""));

                        medCheck.CommandToExecute = cmdList;
                        medCheck.Save();
                        ctlCycleCurrentVsNext.ResetReceiveQty();
                    }

                    _reviewedPatients.Add(id, null);
                }
                // Updates the grid row through the change notice, and the button text flips to
                // offer the opposite action.
                patientInfo.IsReviewed = !isReviewed;

                btnMarkPatientComplete.Text = isReviewed ? "Mark Resident Complete" : "Resident NOT Complete";
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds one receipt with supplier, cart and witness taken from the dialog and the current
        /// selection, plus one entry per order with its received quantity for the selected
        /// resident.
        /// </summary>
        private MedCheckDelivery MakeMedCheckForReceiving(List<Tuple<MedicationTreatment, decimal>> receivedQty, Guid sourceGuid, Guid? witnesGuid)
        {
            var medCheckForOrder = MedCheckDelivery.Create(_alc.GetALCGuid(),
                _alc.TrackInventory,
                _alc.RequireWitnessOnReceiveCtl,
                _alc.RequireWitnessOnReceiveAll);
            medCheckForOrder.SupplierGUID = sourceGuid;
            medCheckForOrder.CartGuid = SelectedPatiensMedCardGuid;
            medCheckForOrder.WitnessGuid = witnesGuid;
            foreach (var orderInfo in receivedQty)
            {
                medCheckForOrder.AddEntry(orderInfo.Item1.Description, null,
                    orderInfo.Item1.GUID,
                    null,
                    SelectedPatient,
                    orderInfo.Item2,
                    false,
                    null, 1, true, null, null);
            }

            return medCheckForOrder;
        }

        /// <summary>
        /// Example: a current order ending on day 30 and a next order starting on day 27, with the
        /// next cycle starting on day 29, both cross the boundary, which gives TwoFlippedOrder. The
        /// same order in both slots gives TheSameOrder; anything else stays Comparison.
        /// </summary>
        private ComparisonSubStates GetStateForComparison()
        {
            var state = ComparisonSubStates.Comparison;

            if (CurrentOrder == NextOrder)
            {
                state = ComparisonSubStates.TheSameOrder;
            }
            else if(CurrentOrder != null && NextOrder != null && CurrentOrder.EndDateActual > StartOfNextCycle && NextOrder.StartDateActual < StartOfNextCycle)
            {
                state = ComparisonSubStates.TwoFlippedOrder;
            }

            return state;
        }

        /// <summary>
        /// Lets the user undo earlier cycle merges for the selected resident. On OK the cycles are
        /// force-reloaded; errors are shown in the exception dialog instead of propagating.
        /// </summary>
        private void btnUndoMerge_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                MergeUndoDialog dlg = new MergeUndoDialog();
                var diago = dlg.ShowDialog(ParentForm, SelectedPatient, TreatmentMergedCommand.MergeType.CycleFlip);
                if (diago == DialogResult.OK)
                {
                    LoadCycles(true);
                }
            }
            catch (Exception exception)
            {
                ExceptionDialog.DisplayException(exception, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }            
        }

        private void lvPatient_SelectionChanged(object sender, EventArgs e)
        {
            LoadCycles(false);
            // History and completion need a resident, so both buttons are disabled when the
            // selection is empty.
            btnMarkPatientComplete.Enabled = btnHistory.Enabled = SelectedPatient != Guid.Empty;

            var isReviewed = _reviewedPatients.ContainsKey(SelectedPatient);
            btnMarkPatientComplete.Text = isReviewed ? "Resident NOT Complete" : "Mark Resident Complete";

            PatientInfo patientInfo = lvPatient.SelectedRows.Count == 0 ? null : lvPatient.SelectedRows[0].DataBoundItem as PatientInfo;

            lblTitleResident.Text = patientInfo?.FullName ?? string.Empty;
        }

        /// <summary>
        /// Runs two checks in order. Unsaved received quantities ask first; only if that is not
        /// cancelled does the unsaved-order prompt run, so the user is never asked twice after
        /// cancelling.
        /// </summary>
        private void lvPatient_SelectionChanging(object sender, GridViewSelectionCancelEventArgs e)
        {
            //If we have unreceived changes, prompt the user.
            if (ctlCycleCurrentVsNext.HasInfoAboutReceivedQty())
            {
                string message = "Changing Residents without saving will result in the entered quantities being lost.\nContinue?";
                if (MessageBoxYesNo.ShowMessageBox("Warning", message, ParentForm) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }

            if (!e.Cancel)
            {
                CheckAbilityToToggleState(out bool Cancel);
                e.Cancel = Cancel;
            }
        }

        private void lvPatient_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.DrawBorder = false;
        }

        /// <summary>
        /// Custom comparison only when a sort descriptor targets clmRoom. Room text is mapped
        /// through Patient.GetRoomSortString before comparing, and the result is negated for
        /// descending order. Any other sort falls back to the grid's default by setting Handled to
        /// false.
        /// </summary>
        private void lvPatient_CustomSorting(object sender, GridViewCustomSortingEventArgs e)
        {
            int roomColumnIndex = -1;
            for (int i = 0; i < lvPatient.SortDescriptors.Count; i++)
            {
                if (lvPatient.SortDescriptors[i].PropertyName == "clmRoom")
                {
                    roomColumnIndex = i;
                    break;
                }
            }

            if(roomColumnIndex != -1)
            {
                string room1 = e.Row1.Cells["clmRoom"].Value.ToString();
                string room2 = e.Row2.Cells["clmRoom"].Value.ToString();

                string translateRoom1 = Patient.GetRoomSortString(room1);
                string translateRoom2 = Patient.GetRoomSortString(room2);

                int sortResult = translateRoom1.CompareTo(translateRoom2);

                if ((sortResult != 0) && (lvPatient.SortDescriptors[roomColumnIndex].Direction == ListSortDirection.Descending))
                {
                    sortResult = -sortResult;
                }

                e.SortResult = sortResult;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Opens the completion history for the selected resident as a modal dialog; the using
        /// block disposes it on close, and errors go to the exception dialog.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                var patientInfo = lvPatient.SelectedRows[0].DataBoundItem as PatientInfo;

                if (patientInfo == null)
                    return;

                using (var hystoryDlg = new CycleHystoryOfCompleteDialog(patientInfo.Patient.PatientGUID, patientInfo.Patient.PatientFullName))
                {
                    hystoryDlg.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                ExceptionDialog.DisplayException(exception, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
