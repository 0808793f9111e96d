/*
 * Shows two medication treatments, a current one and a new one, side by side in a read-only grid
 * and marks where they differ. Assigning CurrentValue or NewValue rebuilds a fixed list of seven
 * rows (drug, strength, form, instructions, schedule, splits, dates), each holding both sides'
 * text, a Match or Different result, an icon and a state flag. The grid is bound to that list, a
 * column header reports how many rows differ, and the CellFormatting handler colors cells from
 * each row's flag. CartGuid is read only during a rebuild, so it must be set before the treatments
 * for the dates check to use it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Properties;
using Telerik.WinControls;

namespace DortaRex.GalsaNex.Controls.Cycle {
    public partial class MedTreatmentsDiffControl : Base {
        /// <summary>
        /// The two treatments being compared; either may be null, and when only one is set each row
        /// shows just that side with no result, icon or state.
        /// </summary>
        private MedicationTreatment _currentValue;
        private MedicationTreatment _newValue;
        /// <summary>
        /// Rows bound to the grid; the same list is cleared and refilled on every rebuild.
        /// </summary>
        private readonly List<DiffByField> _diffs = new List<DiffByField>();
        /// <summary>
        /// Used only by BuildDiffForDates to look up the next cycle start date.
        /// </summary>
        private Guid _cartGuid;

        public MedTreatmentsDiffControl() {
            InitializeComponent();
            lvwDiffs.MasterView.TableHeaderRow.MinHeight = 30;
        }


        public MedicationTreatment CurrentValue {
            get {
                return _currentValue;
            }
            set {
                // Assigning the value already held skips the rebuild.
                if (_currentValue == value) return;
                _currentValue = value;
                RebuildDiff();
            }
        }

        public MedicationTreatment NewValue {
            get {
                return _newValue;
            }
            set {
                if (_newValue == value) return;
                _newValue = value;
                RebuildDiff();
            }
        }

        public Guid CartGuid {
            get {
                return _cartGuid;
            }
            set {
                // Setting this does not rebuild the rows; it only affects the next rebuild.
                _cartGuid = value;

            }
        }

        /// <summary>
        /// Unbinds the grid and resets both column headers before clearing rows, so when both
        /// treatments are null the grid is left empty with default headers. Rows are then added in
        /// the fixed order below and the list is bound again.
        /// </summary>
        private void RebuildDiff() {
            lvwDiffs.DataSource = null;
            _diffs.Clear();
            GridViewDataColumn columnNumberOfDiffs = lvwDiffs.Columns["clmNumberOfDifferences"];
            columnNumberOfDiffs.HeaderText = "# Differences";

            GridViewDataColumn columnImage = lvwDiffs.Columns["clmImage"];
            columnImage.HeaderImage = null;
            if (_currentValue == null && _newValue == null) return;

            BuildDiffForProperty("Drug", x => x.Description ?? string.Empty, BackgroundState.ReplaceWithNext);

            BuildDiffForProperty("Strength", x => x.DrugStrength ?? string.Empty, BackgroundState.ReplaceWithNext);

            BuildDiffForProperty("Form", x => x.DrugForm ?? string.Empty, BackgroundState.ReplaceWithNext);

            BuildDiffForProperty("Instructions", x => x.InstructionsActual ?? string.Empty, BackgroundState.ReplaceWithNext);

            BuildDiffForSchedule("Schedule");

            BuildDiffForSplits("Splits");

            BuildDiffForDates("Dates");


            lvwDiffs.DataSource = _diffs;

            // Counts rows that have neither the NoDifference nor the HighligthCurrent flag. A row
            // left at the default state 0 has neither, so when only one treatment is set all seven
            // rows are counted and the header reads "7 Differences".
            var count = _diffs.Count(x => !x.DifferenceState.HasFlag(BackgroundState.NoDifference) && !x.DifferenceState.HasFlag(BackgroundState.HighligthCurrent));
            if (count == 0) return;
            columnImage.HeaderImage = Resources.fa_exclamation_circle_16;
            columnImage.ImageLayout = ImageLayout.Zoom;
            // Count 1 gives "One Difference"; count 3 gives "3 Differences".
            columnNumberOfDiffs.HeaderText = @"One Difference";
            if (count > 1) {
                columnNumberOfDiffs.HeaderText = count.ToString() + " Differences";
            }
        }

        /// <summary>
        /// One grid row; property names match the FieldName values of the designer columns.
        /// </summary>
        private class DiffByField {
            public string Field { get; set; }
            public string CurrentValue { get; set; }
            public string NewValue { get; set; }
            public string DiffResult { get; set; }
            public BackgroundState DifferenceState { get; set; }
            public Bitmap Image { get; set; }
        }

        /// <summary>
        /// Values are distinct bits so states can be combined, as BuildDiffForDates does with |=;
        /// CellFormatting reads them with HasFlag.
        /// </summary>
        [Flags]
        private enum BackgroundState {
            NoDifference = 1,
            KeepCurrent = 2, 
            ReplaceWithNext = 4,
            HighligthCurrent = 8,
            HighlightBoth = 16
        }


        /// <summary>
        /// Compares one text property of both treatments, ignoring all whitespace and case under
        /// the current culture, so "10 mg" and "10MG" match. A mismatch stores flagIfDifferent as
        /// the row state.
        /// </summary>
        private void BuildDiffForProperty(string fieldCaption, Func<MedicationTreatment, string> propertyGetter,
            BackgroundState flagIfDifferent) {
            DiffByField row = new DiffByField();
            row.Field = fieldCaption;
            if (_currentValue != null && _newValue != null) {
                row.CurrentValue = propertyGetter(this._currentValue);
                row.NewValue = propertyGetter(this._newValue);
                string leftString = string.Join("", row.CurrentValue.Where(c => !char.IsWhiteSpace(c)));
                string rightString = string.Join("", row.NewValue.Where(c => !char.IsWhiteSpace(c)));
                if (!string.Equals(leftString, rightString, StringComparison.CurrentCultureIgnoreCase)) {
                    row.DifferenceState = flagIfDifferent;
                    row.DiffResult = "Different";
                    row.Image = Resources.fa_exclamation_circle_16;
                } else {
                    row.DifferenceState = BackgroundState.NoDifference;
                    row.DiffResult = "Match";
                    row.Image = Resources.check;
                }
            } else if (_currentValue != null) {
                row.CurrentValue = propertyGetter(this._currentValue);
            } else {
                row.NewValue = propertyGetter(this._newValue);
            }

            _diffs.Add(row);
        }

        /// <summary>
        /// Rows differ when the schedule count, the PRN count or the deep schedule comparison
        /// differs; a difference is marked KeepCurrent.
        /// </summary>
        private void BuildDiffForSchedule(string fieldCaption) {
            DiffByField row = new DiffByField();
            row.Field = fieldCaption;
            if (_currentValue != null && _newValue != null) {
                IList<TreatmentSchedule> currentSchedules;
                IList<TreatmentSchedule> newSchedules;
                int currentPrnCount = 0;
                int newPrnCount = 0;

                row.CurrentValue = GetScheduleInformation(_currentValue, out currentSchedules, out currentPrnCount);
                row.NewValue = GetScheduleInformation(_newValue, out newSchedules, out newPrnCount);

                if (currentSchedules.Count != newSchedules.Count || 
                    currentPrnCount != newPrnCount || 
                    !TreatmentScheduleHelper.IsSchedulesMatchDeeply(currentSchedules, newSchedules)) {
                    row.DifferenceState = BackgroundState.KeepCurrent;
                    row.DiffResult = "Different";
                    row.Image = Resources.fa_exclamation_circle_16;
                } else {
                    row.DifferenceState = BackgroundState.NoDifference;
                    row.DiffResult = "Match";
                    row.Image = Resources.check;
                }
            } else if (_currentValue != null) {
                IList<TreatmentSchedule> schedules;
                int prnCount;
                row.CurrentValue = GetScheduleInformation(_currentValue, out schedules, out prnCount);
            } else {
                IList<TreatmentSchedule> schedules;
                int prnCount;
                row.NewValue = GetScheduleInformation(_newValue, out schedules, out prnCount);
            }

            _diffs.Add(row);
        }


        /// <summary>
        /// For a split treatment, flattens the schedules of all splits and counts the splits
        /// flagged PRN; otherwise uses the treatment's own schedules and a PRN count of 1 or 0. The
        /// text joins schedule descriptions with newlines and, only for split treatments with PRN
        /// splits, adds a prefix: two PRN splits with schedules A and B give "PRN:2\n\nA\nB".
        /// </summary>
        public static string GetScheduleInformation(MedicationTreatment med, out IList<TreatmentSchedule> schedules, out int PRNCount) {
            schedules = med.IsSplitted
                       ? med.TreatmentSplits.SelectMany(x => x.TreatmentSchedules).ToList()
                       : med.TreatmentSchedule.ToList();
            PRNCount = med.IsSplitted ? med.TreatmentSplits.Count(x => x.PRN) : (med.PRN == true ? 1 : 0);

            string retVal = string.Join("\n", schedules.Select(x => x.Description));

            if (med.IsSplitted && PRNCount > 0) {
                retVal = string.Format("PRN:{0}\n\n{1}", PRNCount, retVal);
            }

            return retVal;
        }

        /// <summary>
        /// Compares only the number of splits and of PRN splits, not their contents. A null split
        /// list counts as zero and shows "None"; three splits with one PRN show "Routine: 2, PRN:
        /// 1".
        /// </summary>
        private void BuildDiffForSplits(string fieldCaption) {
            DiffByField row = new DiffByField();
            row.Field = fieldCaption;
            if (_currentValue != null && _newValue != null) {

                int currentSplitCount = _currentValue.TreatmentSplits != null ? _currentValue.TreatmentSplits.Count : 0;
                int currentPRNCount = currentSplitCount > 0 ? _currentValue.TreatmentSplits.Count(x => x.PRN) : 0;
                row.CurrentValue = currentSplitCount == 0 ? "None" : string.Format("Routine: {0}, PRN: {1}", currentSplitCount - currentPRNCount, currentPRNCount);

                int newSplitCount = _newValue.TreatmentSplits != null ? _newValue.TreatmentSplits.Count : 0;
                int newPRNCount = newSplitCount > 0 ? _newValue.TreatmentSplits.Count(x => x.PRN) : 0;
                row.NewValue = newSplitCount == 0 ? "None" : string.Format("Routine: {0}, PRN: {1}", newSplitCount - newPRNCount, newPRNCount);

                if (currentSplitCount != newSplitCount || currentPRNCount != newPRNCount) {
                    row.DifferenceState = BackgroundState.KeepCurrent;
                    row.DiffResult = "Different";
                    row.Image = Resources.fa_exclamation_circle_16;
                } else {
                    row.DifferenceState = BackgroundState.NoDifference;
                    row.DiffResult = "Match";
                    row.Image = Resources.check;
                }
            } else if (_currentValue != null) {
                int currentSplitCount = _currentValue.TreatmentSplits != null ? _currentValue.TreatmentSplits.Count : 0;
                int currentPRNCount = currentSplitCount > 0 ? _currentValue.TreatmentSplits.Count(x => x.PRN) : 0;
                row.CurrentValue = currentSplitCount == 0 ? "None" : string.Format("Routine: {0}, PRN: {1}", currentSplitCount - currentPRNCount, currentPRNCount); ;
            } else {
                int newSplitCount = _newValue.TreatmentSplits != null ? _newValue.TreatmentSplits.Count : 0;
                int newPRNCount = newSplitCount > 0 ? _newValue.TreatmentSplits.Count(x => x.PRN) : 0;
                row.NewValue = newSplitCount == 0 ? "None" : string.Format("Routine: {0}, PRN: {1}", newSplitCount - newPRNCount, newPRNCount);
            }

            _diffs.Add(row);
        }




        /// <summary>
        /// Puts the current treatment's end date beside the new treatment's start date.
        /// </summary>
        private void BuildDiffForDates(string fieldCaption) {
            DiffByField row = new DiffByField();
            row.Field = fieldCaption;

            if (_currentValue != null && _newValue != null) {
                row.CurrentValue = string.Format("ENDS {0}", _currentValue.EndDateActual.ToString(DateFormat.ShortDateFormat));
                row.NewValue = string.Format("STARTS {0}", _newValue.StartDateActual.ToString(DateFormat.ShortDateFormat));

                TimeSpan days = _newValue.StartDateActual - _currentValue.EndDateActual;
                // TimeSpan.Days counts whole days and truncates, so only a gap of at least 24
                // hours is Different. An end on the 1st and a start on the 3rd gives 2 and
                // HighlightBoth; a start on or before the end gives 0 or less and a Match.
                if (days.Days > 0) {
                    row.DifferenceState = BackgroundState.HighlightBoth;
                    row.DiffResult = "Different";
                    row.Image = Resources.fa_exclamation_circle_16;
                } else {
                    row.DifferenceState = BackgroundState.NoDifference;
                    row.DiffResult = "Match";
                    row.Image = Resources.check;
                }
            } else if (_currentValue != null) {
                row.CurrentValue = string.Format("ENDS {0}", _currentValue.EndDateActual.ToString(DateFormat.ShortDateFormat));
            } else {
                row.NewValue = string.Format("STARTS {0}", _newValue.StartDateActual.ToString(DateFormat.ShortDateFormat));
            }

            // Runs whether or not the new treatment is set. An end override earlier than the next
            // cycle start for CartGuid adds HighlightBoth even to a matching row, giving
            // NoDifference plus HighlightBoth: the text still says Match and the header count
            // skips it, but its cells are colored.
            if (_currentValue != null && _currentValue.EndDateOverride.HasValue && _currentValue.EndDateOverride < EnvironmentInfo.CurrentFacility.CyclesInfo.GetNextCycleStartDate(CartGuid)) {
                    row.DifferenceState |= BackgroundState.HighlightBoth;
            }

            _diffs.Add(row);
        }


        /// <summary>
        /// Cell elements are reused across rows, so the local fill, gradient and back color are
        /// reset first; without this, colors from an earlier row would stay on cells that should be
        /// plain. A row whose state is exactly NoDifference keeps the default look.
        /// </summary>
        private void lvwDiffs_CellFormatting(object sender, CellFormattingEventArgs e) {
            var rowData = e.Row.DataBoundItem as DiffByField;
            if (rowData == null) return;
            e.CellElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
            e.CellElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
            e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
            if (rowData.DifferenceState == BackgroundState.NoDifference) return;

            var difFound = false;
            var color = e.CellElement.BackColor;
            // Column 2 is the New Order column, following the order columns are added in the
            // designer; it turns yellow for any of the three difference states.
            if ((e.RowIndex > -1) && (e.ColumnIndex == 2)) {
                if (rowData.DifferenceState.HasFlag(BackgroundState.KeepCurrent) || 
                    rowData.DifferenceState.HasFlag(BackgroundState.ReplaceWithNext) ||
                    rowData.DifferenceState.HasFlag(BackgroundState.HighlightBoth)) {
                    difFound = true;
                    color = Color.Yellow;
                }
            }
            // Column 1 is the Current Order column: yellow for HighligthCurrent or HighlightBoth,
            // otherwise light green for KeepCurrent or light yellow for ReplaceWithNext.
            if ((e.RowIndex > -1) && (e.ColumnIndex == 1)) {
                if (rowData.DifferenceState.HasFlag(BackgroundState.HighligthCurrent) || 
                    rowData.DifferenceState.HasFlag(BackgroundState.HighlightBoth)) {
                    difFound = true;
                    color = Color.Yellow;
                } else if (rowData.DifferenceState.HasFlag(BackgroundState.KeepCurrent)) {
                    difFound = true;
                    color = Color.LightGreen;
                } else if (rowData.DifferenceState.HasFlag(BackgroundState.ReplaceWithNext)) {
                    difFound = true;
                    color = Color.LightYellow;
                } 
            }

            // A solid fill is switched on only when a color was chosen, so all other cells keep
            // their reset default look.
            if (difFound) {
                e.CellElement.BackColor = color;
                e.CellElement.DrawFill = true;
                e.CellElement.GradientStyle = GradientStyles.Solid;
            }
        }
    }
}
