/*
 * Shows a current and a new treatment order side by side in a grid, one row per field: Drug,
 * Strength, Form, Instructions, Schedule, a Flag row only for red-flagged orders, and a Note row
 * kept last. BindData stores the two orders and an OrderDifferencesCalculator, then BindDataToView
 * rebuilds the rows in RefreshView and appends the Note row in UpdateNoteInfo. Each ComparisonItem
 * row holds two wrappers, one per value column, whose click events the row re-raises; the control
 * turns Drug-row clicks into its public switch, approve and reject events and Note-row clicks into
 * a note popup. Match and difference icons appear only when both orders exist and neither is a
 * stub.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Transfer;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.TransferReconciliation
{
    public partial class TreatmentsInformation : UserControl
    {
        /// <summary>
        /// Shared by every instance: GetImageByDifference returns the check for matching fields and
        /// the exclamation mark for differing ones.
        /// </summary>
        private static readonly Image _imgCheck = Properties.Resources.fa_check_green_16;
        private static readonly Image _imgExclamation = Properties.Resources.fa_exclamation_circle_16;

        #region Private fields
        /// <summary>
        /// Null until BindData runs, so every read goes through a null-conditional and falls back
        /// to "no difference".
        /// </summary>
        private OrderDifferencesCalculator _calculator;
        /// <summary>
        /// Both TreatmentInfo values are structs left at their defaults until BindData, so
        /// Treatment is null and the rows built by the constructor's first bind have empty values.
        /// </summary>
        private TreatmentInfo _currentInfo;
        private TreatmentInfo _newInfo;

        /// <summary>
        /// Replaced with a new list on every RefreshView and bound as the grid's data source;
        /// UpdateNoteInfo then edits the same list in place.
        /// </summary>
        private BindingList<ComparisonItem> _comparisonList;

        /// <summary>
        /// Read once in the constructor; RefreshView passes it to the helper that picks the flag
        /// icon.
        /// </summary>
        private bool _reviewEnabled = false;

        /// <summary>
        /// Passed into the Drug, Flag and Note rows; when true the new Drug row never asks for
        /// review.
        /// </summary>
        private bool _approveMatchedOrders = false;

        /// <summary>
        /// Created on the first formatting pass from that cell's font and disposed by the
        /// constructor's Disposed handler.
        /// </summary>
        private Font _boldFont;
        #endregion

        #region Public delegates
        public delegate void FlagUpdatedDelegate(bool isCurrent, TransferTreatmentWrapper treatment);
        #endregion

        #region Public events
        /// <summary>
        /// Raised only by clicks on the Drug row, relayed through ComparisonItem; the sender is
        /// always this control and the arguments are null.
        /// </summary>
        public event EventHandler SwitchToCurrentOrder;
        public event EventHandler SwitchToNewOrder;
        public event EventHandler ApproveCurrentOrder;
        public event EventHandler RejectCurrentOrder;
        public event EventHandler ApproveNewOrder;
        public event EventHandler RejectNewOrder;
        #endregion

        private enum FlagAction
        {
            Add,
            Edit,
            Clear
        }

        /// <summary>
        /// Pairs a FlagAction with the treatment it applies to.
        /// </summary>
        private struct MenuItemData
        {
            public FlagAction Action { get; }
            public TreatmentInfo Info { get; }

            public MenuItemData(FlagAction action, TreatmentInfo info)
            {
                Action = action;
                Info = info;
            }
        }

        /// <summary>
        /// Bit flags that can be combined, e.g. Current | New gives 6; None is 0.
        /// </summary>
        [Flags]
        public enum PartsInUse
        {
            None = 0x0,
            Current = (Int32)0x2,
            New = (Int32)0x4
        }

        /// <summary>
        /// The treatment-based ComparisonItem constructor accepts DrugRow, NoteRow and RedFlagRow
        /// and throws for OtherRow, so OtherRow rows come only from the text constructor.
        /// </summary>
        public enum ComparisonItemType
        {
            DrugRow = 0,
            RedFlagRow = 1,
            NoteRow = 2,
            OtherRow = 3
        }

        #region Constructors
        /// <summary>
        /// Order matters: the helper fills the image list first, so the note icon lands at the end
        /// and its index is the count minus one, e.g. five helper images put it at index 5. That
        /// index is static, so each new control overwrites it for all rows.
        /// </summary>
        public TreatmentsInformation()
        {
            InitializeComponent();

            TreatmentListViewHelper.FillImageList(imlMain);
            imlMain.Images.Add(Properties.Resources.fa_sticky_note);
            ComparisonItem.NoteImageIndex = imlMain.Images.Count - 1;
            BindDataToView();

            // A missing facility means review is treated as disabled.
            _reviewEnabled = EnvironmentInfo.CurrentFacility?.ReviewEnabled ?? false;

            Disposed += (s, e) => _boldFont?.Dispose();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Replaces both orders and the calculator, then discards all rows and their handlers and
        /// builds new ones.
        /// </summary>
        public void BindData(
            BasePatientInfo currentPatient,
            TransferTreatmentWrapper currentTreatment,
            BasePatientInfo newPatient,
            TransferTreatmentWrapper newTreatment, bool approveMatchedOrders)
        {
            _currentInfo = new TreatmentInfo(true, currentPatient, currentTreatment);
            _newInfo = new TreatmentInfo(false, newPatient, newTreatment);
            _calculator = new OrderDifferencesCalculator(_currentInfo, _newInfo);
            _approveMatchedOrders = approveMatchedOrders;

            BindDataToView();
        }

        /// <summary>
        /// Only drug name, form and strength count as significant; differing instructions or
        /// schedule alone return false. Returns false before BindData or when either order is
        /// missing.
        /// </summary>
        public bool IsThereSignificantDifferenceBetweenOrders()
        {
            return _currentInfo.Treatment != null
                   && _newInfo.Treatment != null
                   && _calculator != null
                   && (_calculator.IsDrugDifferent
                       || _calculator.IsFormDifferent
                       || _calculator.IsStrengthDifferent);
        }

        #region Inner classes

        /// <summary>
        /// One grid row. The value columns are bound to CurrentValueWrapper and NewValueWrapper,
        /// while the first column shows Field and the last shows Image.
        /// </summary>
        public class ComparisonItem
        {
            public event EventHandler CurrentDrugClick;
            public event EventHandler ApproveCurrentDrugClick;
            public event EventHandler RejectCurrentDrugClick;
            public event EventHandler NewDrugClick;
            public event EventHandler NoteForCurrentClick;
            public event EventHandler NoteForNewClick;
            public event EventHandler ApproveNewDrugClick;
            public event EventHandler RejectNewDrugClick;

            public string Field { get; set; }
            public string CurrentValue { get; set; }
            public string NewValue { get; set; }
            public string DiffResult { get; set; }
            public Image Image { get; set; }

            public ComparisonItemType ItemType { get; set; }
            public bool NeedReviewForCurrent { get; set; }
            public bool NeedReviewForNew { get; set; }
            public int CurrentFlagIndex { get; set; }
            public int NewFlagIndex { get; set; }

            public static int NoteImageIndex { get; set; }
            public bool ApproveMatchedOrders { get; set; }

            /// <summary>
            /// Both wrappers capture text, flag and review state when the row is constructed, so
            /// setting CurrentValue or NewValue afterwards does not change what those columns show.
            /// </summary>
            public ComparisonItemWrapper CurrentValueWrapper { get;  }

            public ComparisonItemWrapper NewValueWrapper { get; }

            /// <summary>
            /// Plain text row of type OtherRow with no review and no stub marking; nothing
            /// subscribes to its wrappers' events, so clicks on these rows raise nothing.
            /// </summary>
            public ComparisonItem(String field, String currentValue, String newValue, Image image)
            {
                Field = field;
                CurrentValue = currentValue;
                NewValue = newValue;
                Image = image;

                NeedReviewForCurrent = false;
                NeedReviewForNew = false;
                ItemType = ComparisonItemType.OtherRow;
                CurrentFlagIndex = -1;
                CurrentValueWrapper = new ComparisonItemWrapper(ItemType, CurrentValue, false, CurrentFlagIndex, NeedReviewForCurrent, Guid.Empty);
                NewValueWrapper = new ComparisonItemWrapper(ItemType, NewValue, false, NewFlagIndex, NeedReviewForNew, Guid.Empty);
            }

            /// <summary>
            /// Flag indices come from each treatment first; the Note case then overrides them, and
            /// the wrappers are built after the switch so they see the final values.
            /// </summary>
            public ComparisonItem(String field, TransferTreatmentWrapper currentInfo, TransferTreatmentWrapper newInfo, Image image, bool approveMatchedOrders, ComparisonItemType itemType = ComparisonItemType.OtherRow)
            {
                Field = field;
                CurrentFlagIndex = GetFlagIndex(currentInfo);
                NewFlagIndex = GetFlagIndex(newInfo);
                ApproveMatchedOrders = approveMatchedOrders;

                switch (itemType)
                {
                    case ComparisonItemType.DrugRow:
                        CurrentValue = currentInfo?.Description;
                        NewValue = newInfo?.Description;
                        var alc = EnvironmentInfo.CurrentFacility;
                        // Approval is needed unless a known facility has review level NoReview; a
                        // missing facility counts as needing approval.
                        var approveNeeded = alc == null || alc.LevelOfReview != TreatmentReview.LevelOfReview.NoReview;
                        NeedReviewForCurrent = false;
                        // Only the new order can need review: e.g. facility review on,
                        // approveMatchedOrders false and new treatment ReviewNeeded true gives
                        // true; any one of these off gives false.
                        NeedReviewForNew = approveNeeded && !ApproveMatchedOrders && (newInfo?.Treatment?.ReviewNeeded ?? false);
                        break;
                    case ComparisonItemType.NoteRow:
                        CurrentValue = currentInfo?.NoteText;
                        // The note icon shows only for a real order; a stub or missing treatment
                        // gives -1, meaning no icon.
                        CurrentFlagIndex = (currentInfo?.IsStub ?? true) ? -1 : NoteImageIndex;
                        NewValue = newInfo?.NoteText;
                        NewFlagIndex = (newInfo?.IsStub ?? true) ? -1 : NoteImageIndex;
                        break;
                    case ComparisonItemType.RedFlagRow:
                        // The import notes are shown only on a side whose flag index is the red
                        // flag; the other side gets an empty string.
                        CurrentValue = CurrentFlagIndex == (int)TreatmentListViewHelper.ImageIndexesEnum.RedFlag ? currentInfo?.ImportNotes : "";
                        NewValue = NewFlagIndex == (int)TreatmentListViewHelper.ImageIndexesEnum.RedFlag ? newInfo?.ImportNotes : "";
                        break;
                    default:
                        throw new Exception($"Unsupported type: {itemType}");
                }
                Image = image;
                ItemType = itemType;
                // A missing treatment counts as a stub and has Guid.Empty as its creator.
                CurrentValueWrapper = new ComparisonItemWrapper(ItemType, CurrentValue, currentInfo?.IsStub ?? true, CurrentFlagIndex, NeedReviewForCurrent, currentInfo?.CreatedByContactGuid ?? Guid.Empty);
                // Text, approve and reject clicks are re-raised with the row as sender, while note
                // clicks pass the clicked element on, which EditNote uses as the popup's anchor.
                CurrentValueWrapper.TextClick += (x, y) => CurrentDrugClick?.Invoke(this, null);
                CurrentValueWrapper.ApproveClick += (x, y) => ApproveCurrentDrugClick?.Invoke(this, null);
                CurrentValueWrapper.RejectClick += (x, y) => RejectCurrentDrugClick?.Invoke(this, null);
                CurrentValueWrapper.NoteClick += (x, y) => NoteForCurrentClick?.Invoke(x , null);

                NewValueWrapper = new ComparisonItemWrapper(ItemType, NewValue, newInfo?.IsStub ?? true, NewFlagIndex, NeedReviewForNew, newInfo?.CreatedByContactGuid ?? Guid.Empty);
                NewValueWrapper.TextClick += (x, y) => NewDrugClick?.Invoke(this, null);
                NewValueWrapper.NoteClick += (x, y) => NoteForNewClick?.Invoke(x, null);
                NewValueWrapper.ApproveClick += (x, y) => ApproveNewDrugClick?.Invoke(this, null);
                NewValueWrapper.RejectClick += (x, y) => RejectNewDrugClick?.Invoke(this, null);
            }

            /// <summary>
            /// Returns the None index when there is no treatment, otherwise the helper's icon index
            /// for it, using the facility's review setting read on each call.
            /// </summary>
            private static int GetFlagIndex(TransferTreatmentWrapper treatmentInfo)
            {
                var reviewEnabled = EnvironmentInfo.CurrentFacility?.ReviewEnabled ?? false;
                var flagIndex = (int)TreatmentListViewHelper.ImageIndexesEnum.None;
                if (treatmentInfo?.Treatment != null)
                {
                    flagIndex = TreatmentListViewHelper.GetImageIndexForTreatment(treatmentInfo.Treatment, reviewEnabled);
                }

                return flagIndex;
            }

            /// <summary>
            /// Immutable value for one cell of the current or new column. The methods ending in
            /// WasClicked are how its click events get raised, and ToString returns the text so
            /// string formatting of the cell shows the order text.
            /// </summary>
            public class ComparisonItemWrapper
            {
                public event EventHandler TextClick;
                public event EventHandler ApproveClick;
                public event EventHandler RejectClick;
                public event EventHandler NoteClick;

                public ComparisonItemWrapper(ComparisonItemType itemType, string text, bool isStub, int flagIndex, bool needReview, Guid createdByUser)
                {
                    NeedReview = needReview;
                    TextValue = text;
                    CreatedByUser = createdByUser;
                    FlagIndex = flagIndex;
                    ItemType = itemType;
                    IsStub = isStub;
                }

                public string TextValue { get; }

                public bool NeedReview { get; }

                public Guid CreatedByUser { get; }

                public int FlagIndex { get; }

                public ComparisonItemType ItemType { get; }

                public bool IsStub { get; }

                public override string ToString()
                {
                    return TextValue;
                }

                public void TextWasClicked()
                {
                    TextClick?.Invoke(this, null);
                }

                internal void ApproveWasClicked()
                {
                    ApproveClick?.Invoke(this, null);
                }

                internal void RejectWasClicked()
                {
                    RejectClick?.Invoke(this, null);
                }

                /// <summary>
                /// The clicked element becomes the event's sender so the note popup can be placed
                /// next to it.
                /// </summary>
                internal void ImageWasClicked(LightVisualElement img)
                {
                    NoteClick?.Invoke(img, null);
                }
            }
        }

        /// <summary>
        /// Compares the current order (left) with the new one (right), re-evaluating on every
        /// property read rather than caching results.
        /// </summary>
        private class OrderDifferencesCalculator
        {
            private TreatmentInfo _left;
            private TreatmentInfo _right;

            private Dictionary<string, string[]> _formequivalents;

            public OrderDifferencesCalculator(TreatmentInfo left, TreatmentInfo right)
            {
                _left = left;
                _right = right;
            }

            /// <summary>
            /// True only when both sides have a treatment and neither is a stub;
            /// GetImageByDifference shows no icons otherwise.
            /// </summary>
            public bool IsBothOrdersNotEmpty
            {
                get
                {
                    return _left.Treatment != null &&
                           !_left.Treatment.IsStub &&
                           _right.Treatment != null &&
                           !_right.Treatment.IsStub;
                }
            }
            
            /// <summary>
            /// Both sides null count as a match, so missing data never shows as a difference here.
            /// </summary>
            public bool IsDrugDifferent => !IsStringMatch(_left.Treatment?.ShortDescription, _right.Treatment?.ShortDescription);
            public bool IsFormDifferent => !IsFormMatch(_left.Treatment?.DrugForm, _right.Treatment?.DrugForm);
            public bool IsInstructionsDifferent => !IsStringMatch(_left.Treatment?.Instructions, _right.Treatment?.Instructions);
            public bool IsScheduleDifferent => !IsStringMatch(_left.Treatment?.Schedule, _right.Treatment?.Schedule);
            public bool IsStrengthDifferent => !IsStringMatch(_left.Treatment?.DrugStrength, _right.Treatment?.DrugStrength);

            /// <summary>
            /// Forms match when their text matches or when TreatmentHelper treats the two as
            /// equivalent.
            /// </summary>
            private static bool IsFormMatch(string leftValue, string rightValue)
            {
                return IsStringMatch(leftValue, rightValue) || TreatmentHelper.IsFormEquivalent(leftValue, rightValue);
            }

            /// <summary>
            /// Tries a case-insensitive comparison, then again with only letters and digits kept:
            /// "10 mg" and "10MG" fail the first test but both reduce to "10mg", so they match.
            /// Null against "" fails both tests.
            /// </summary>
            private static bool IsStringMatch(string leftValue, string rightValue)
            {
                return string.Equals(leftValue, rightValue, StringComparison.CurrentCultureIgnoreCase) ||
                       string.Equals(OnlyAlphaNumeric(leftValue), OnlyAlphaNumeric(rightValue), StringComparison.CurrentCultureIgnoreCase);
            }

            /// <summary>
            /// Keeps Unicode letters and digits and drops spaces and punctuation; null stays null
            /// so the caller's null handling is preserved.
            /// </summary>
            private static string OnlyAlphaNumeric(string str)
            {
                if (str == null)
                {
                    return null;
                }
                return new string(Array.FindAll(str.ToCharArray(), c => (Char.IsLetterOrDigit(c))));
            }
        }

        /// <summary>
        /// Value type, so EditNote's lambda holds its own copy, but Treatment is a reference shared
        /// with the control's fields.
        /// </summary>
        private struct TreatmentInfo
        {
            public BasePatientInfo Patient { get; }
            public TransferTreatmentWrapper Treatment { get; }
            public bool IsCurrent { get; }

            public TreatmentInfo(bool isCurrent, BasePatientInfo patient, TransferTreatmentWrapper treatment)
            {
                IsCurrent = isCurrent;
                Patient = patient;
                Treatment = treatment;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// RefreshView must run first because UpdateNoteInfo appends to the list it creates.
        /// </summary>
        private void BindDataToView()
        {
            RefreshView();
            UpdateNoteInfo();
        }

        /// <summary>
        /// Rebuilds the rows in a fixed order and binds the new list. Called on its own it leaves
        /// out the Note row, which only UpdateNoteInfo adds.
        /// </summary>
        public void RefreshView()
        {
            _comparisonList = new BindingList<ComparisonItem>();

            // Drug Name
            var item = new ComparisonItem("Drug", _currentInfo.Treatment, _newInfo.Treatment,
                GetImageByDifference(_calculator?.IsDrugDifferent ?? false), _approveMatchedOrders, ComparisonItemType.DrugRow);
            // Only the Drug row is wired to the public events; the other rows raise nothing when
            // clicked.
            item.CurrentDrugClick += (x, y) => SwitchToCurrentOrder?.Invoke(this, null);
            item.NewDrugClick += (x, y) => SwitchToNewOrder?.Invoke(this, null);
            item.ApproveCurrentDrugClick += (x, y) => ApproveCurrentOrder?.Invoke(this, null);
            item.RejectCurrentDrugClick += (x, y) => RejectCurrentOrder?.Invoke(this, null);
            item.ApproveNewDrugClick += (x, y) => ApproveNewOrder?.Invoke(this, null);
            item.RejectNewDrugClick += (x, y) => RejectNewOrder?.Invoke(this, null);
            _comparisonList.Add(item);
            // Strength
            item = new ComparisonItem("Strength", _currentInfo.Treatment?.DrugStrength, _newInfo.Treatment?.DrugStrength,
                GetImageByDifference(_calculator?.IsStrengthDifferent ?? false));
            _comparisonList.Add(item);
            // Form
            item = new ComparisonItem("Form", _currentInfo.Treatment?.DrugForm, _newInfo.Treatment?.DrugForm,
                GetImageByDifference(_calculator?.IsFormDifferent ?? false));
            _comparisonList.Add(item);
            // Instructions
            item = new ComparisonItem("Instructions", _currentInfo.Treatment?.Instructions, _newInfo.Treatment?.Instructions,
                GetImageByDifference(_calculator?.IsInstructionsDifferent ?? false));
            _comparisonList.Add(item);
            // Schedule
            item = new ComparisonItem("Schedule", _currentInfo.Treatment?.Schedule, _newInfo.Treatment?.Schedule,
                GetImageByDifference(_calculator?.IsScheduleDifferent ?? false));
            _comparisonList.Add(item);
            // flag
            var imageIndex = (int)TreatmentListViewHelper.ImageIndexesEnum.None;
            if (_currentInfo.Treatment?.Treatment != null)
            {
                imageIndex = TreatmentListViewHelper.GetImageIndexForTreatment(_currentInfo.Treatment.Treatment, _reviewEnabled);
            }
            if (imageIndex == (int)TreatmentListViewHelper.ImageIndexesEnum.None)
            {
                if (_newInfo.Treatment?.Treatment != null)
                {
                    imageIndex = TreatmentListViewHelper.GetImageIndexForTreatment(_newInfo.Treatment.Treatment, _reviewEnabled);
                }
            }
            if (imageIndex == (int)TreatmentListViewHelper.ImageIndexesEnum.RedFlag)
            {
                item = new ComparisonItem("Flag", _currentInfo.Treatment, _newInfo.Treatment, null, _approveMatchedOrders, ComparisonItemType.RedFlagRow);
                _comparisonList.Add(item);
            }
            gridComparision.DataSource = _comparisonList;
        }

        /// <summary>
        /// The sender is the element forwarded by the wrapper's note click, so the popup opens next
        /// to it.
        /// </summary>
        private void Item_NoteForNewClick(object sender, EventArgs e)
        {
            EditNote(sender as RadItem, _newInfo);
        }

        private void Item_NoteForCurrentClick(object sender, EventArgs e)
        {
            EditNote(sender as RadItem, _currentInfo);
        }

        /// <summary>
        /// Opens a notes popup preloaded with the treatment's current note. On change, empty or
        /// whitespace text removes the flag and other text saves it, after which the Note row is
        /// rebuilt to show the result.
        /// </summary>
        private void EditNote(RadItem radElement, TreatmentInfo treatmentInfo)
        {
            var popup = new MedPass.Results.AddNotesPopup()
            {
                ShowGripElement = true,
                Width = 350,
                Height = 150,
                ParentRadItem = radElement,
                CloseToolTip = "Cancel",
                Title = "Add Notes",
                Notes = treatmentInfo.Treatment?.NoteText,
            };
            popup.NotesChanged += (s, n) =>
            {
                var remove = string.IsNullOrWhiteSpace(popup.Notes);
                treatmentInfo.Treatment.SaveFlag(popup.Notes, remove);
                UpdateNoteInfo();
            };
            popup.Show();
        }

        /// <summary>
        /// Finds the row by its "Note" label, removes it and appends a fresh one, keeping it last
        /// and showing the latest note state. Does nothing before the list exists.
        /// </summary>
        private void UpdateNoteInfo()
        {
            if (_comparisonList == null)
            {
                return;
            }
            var item = _comparisonList.FirstOrDefault(x => x.Field == "Note");
            if (item != null)
            {
                _comparisonList.Remove(item);
            }
            item = new ComparisonItem("Note", _currentInfo.Treatment, _newInfo.Treatment, null, _approveMatchedOrders, ComparisonItemType.NoteRow);
            item.NoteForCurrentClick += Item_NoteForCurrentClick;
            item.NoteForNewClick += Item_NoteForNewClick;
            _comparisonList.Add(item);
        }

        /// <summary>
        /// Returns null before BindData, or when either order is missing or a stub, so one-sided
        /// comparisons show no icons.
        /// </summary>
        private Image GetImageByDifference(bool hasDifference)
        {
            if (_calculator != null && _calculator.IsBothOrdersNotEmpty)
            {
                return hasDifference ? _imgExclamation : _imgCheck;
            }

            return null;
        }

        #endregion

        #endregion

        #region UI Event handlers
        /// <summary>
        /// Bolds only the first column of data rows; rows whose bound item is not a ComparisonItem
        /// are left alone.
        /// </summary>
        private void gridComparision_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            var item = e.Row.DataBoundItem as ComparisonItem;
            if (item == null)
            {
                return;
            }
            // Make the first column font bold
            if (e.RowIndex > -1 && e.ColumnIndex == 0)
            {
                // The bold Font object is created once and reused for every formatting pass.
                if (_boldFont == null)
                {
                    _boldFont = new Font(e.CellElement.Font, FontStyle.Bold);
                }
                e.CellElement.Font = _boldFont;
            }
        }
        #endregion

        /// <summary>
        /// Sets a 24-pixel floor for row height; the grid's AutoSizeRows can still make rows taller
        /// for wrapped text.
        /// </summary>
        private void gridComparision_CreateRow(object sender, GridViewCreateRowEventArgs e)
        {
            e.RowInfo.MinHeight = 24;
        }
    }
}
