/*
 * Edits an intake result through a panel of toggle rows, a route list, a fluid volume, a time and
 * notes. The constructor groups the toggles into mutually exclusive sets and registers each row
 * with the flexible column layout. Assigning AdminResult binds the text, route, volume and time
 * controls to the result and may preselect the most recent route. Toggle handlers write the intake
 * type and consumed percentage straight to the result. Picking Fluids clears the consumed choice
 * and disables that row.
 */
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.SpellChecker;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public partial class IntakePanelForIO : FlexibleColumnLayout, IPanelExtention
    {
        /// <summary>
        /// Set while this class changes IsChecked itself, so the exclusivity handlers ignore their
        /// own uncheck events instead of cascading.
        /// </summary>
        private bool _isSelectionHandling;

        /// <summary>
        /// Null when the assigned result is not an IntakeOutputResult; the toggle handlers then
        /// return without writing anything.
        /// </summary>
        private IntakeOutputResult _adminResult;
        private readonly IEnumerable<ToggleButton> _consumedOptions;
        private readonly IEnumerable<ToggleButton> _intakeOptions;

        public IntakePanelForIO()
        {
            InitializeComponent();

            _consumedOptions = new[] { optConsumed0, optConsumed25, optConsumed50, optConsumed75, optConsumed100 };
            _intakeOptions = new[] { optIntakeFluids, optIntakeMeal, optIntakeSnack };

            MaxWidthForTwoColumn = 906;

            // Rows are registered in display order, with breakers placed between them. The two
            // toggle rows get a height callback that measures their buttons.
            RegisterCommonCtl(tlpIntakeRoute);
            RegisterCommonCtl(tlpIntakeType, AdjustHeightForFlowLayoutPanel);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpTime);
            AddBreaker(LayoutStyle.TwoColumn);

            RegisterCommonCtl(tlpFluidVolume);
            AddBreaker(LayoutStyle.ThreeColumn);

            RegisterCommonCtl(tlpIntakeConsumed, AdjustHeightForFlowLayoutPanel);
            RegisterCommonCtl(tlpNotes);

            ConvertPanelToFlowLayout();
            PrepareControls();
            IsHiddenFromView = false;
        }

        public BaseAdminResult AdminResult
        {
            get => _adminResult;
            // Each assignment rebinds every control to the new result.
            internal set
            {
                _adminResult = value as IntakeOutputResult;
                BindControls();
            }
        }

        private void PrepareControls()
        {
            SpellCheckHelper.SetupSpellChecker(txtNotes);

            ComboBoxHelper.BindEnum(cboIntakeRoute, IntakeRoute.PO, new List<Enum> { IntakeRoute.Undefined });
            cboIntakeRoute.SelectedValueChanged += (s, e) => UpdateStateOfControls();

            SetupOptCheckedChanged(_consumedOptions);
            SetupOptCheckedChanged(_intakeOptions);
        }

        /// <summary>
        /// Only the newly checked button writes, so the uncheck of the previous choice is ignored.
        /// The Tag holds the percentage, so clicking "75 %" stores 75 in IntakeConsumedOptions.
        /// </summary>
        private void ConsumedVolumeChanged(object sender, EventArgs args)
        {
            if (_adminResult == null) return;

            var option = sender as ToggleButton;
            if (option?.IsChecked == false) return;

            _adminResult.IntakeConsumedOptions = option.Tag as int?;
        }

        private void IntakeTypeChanged(object sender, EventArgs args)
        {
            if (_adminResult == null) return;

            var option = sender as ToggleButton;
            if (option == null) return;

            // A Tag that is not an IntakeType gives null here, so the type is left unchanged but
            // the row state is still refreshed.
            var intakeType = option.Tag as IntakeType?;

            if (intakeType != null && option.IsChecked)
                _adminResult.IntakeType = intakeType.Value;

            if (intakeType == IntakeType.Fluids && option.IsChecked)
                UncheckOptConsumed();

            UpdateStateOfControls();
        }

        private void UpdateStateOfControls()
        {
            // The consumed row is usable only for Meal or Snack; the designer starts with Fluids
            // checked and this row disabled.
            tlpIntakeConsumed.Enabled = !optIntakeFluids.IsChecked;
        }

        private void UncheckOptConsumed()
        {
            // The flag stops the group handlers from reacting, and finally clears it even if a
            // setter throws. The stored percentage becomes null, not 0, meaning no choice.
            try
            {
                _isSelectionHandling = true;
                _consumedOptions.ForEach(b => b.IsChecked = false);
                _adminResult.IntakeConsumedOptions = null;
            }
            finally
            {
                _isSelectionHandling = false;
            }
        }

        private void BindControls()
        {
            // Existing bindings are cleared first because a control property cannot be bound twice
            // and the setter may run repeatedly. OnPropertyChanged pushes each edit to the result
            // at once.
            txtNotes.DataBindings.Clear();
            txtNotes.DataBindings.Add(new Binding("Text", _adminResult, "Notes", true, DataSourceUpdateMode.OnPropertyChanged));

            cboIntakeRoute.DataBindings.Clear();
            cboIntakeRoute.DataBindings.Add(new Binding("SelectedValue", _adminResult, "IntakeRoute", true, DataSourceUpdateMode.OnPropertyChanged));

            txtFluidVolume.DataBindings.Clear();
            txtFluidVolume.DataBindings.Add(new Binding("Value", _adminResult, "FluidVolume", true, DataSourceUpdateMode.OnPropertyChanged));

            dtpTime.DataBindings.Clear();

            // The time bound is set before the Value binding is added, so the bound time is
            // applied against the current limit.
            dtpTime.MaxDate = DateTime.Now.RoundUpToHour();
            dtpTime.DataBindings.Add(new Binding("Value", _adminResult, "EventDateTime", true, DataSourceUpdateMode.OnPropertyChanged));

            // For a known patient, the route is preset from the intake record with the latest
            // EventDateTime in the past seven days. With records at 08:00 and 14:00, the 14:00
            // route wins. No records leaves the bound route.
            if (_adminResult.PatientId != Guid.Empty)
            {
                PatientIntakeOutputList list = PatientIntakeOutputList.Get(_adminResult.PatientId,
                                                                          DateTime.Now.AddDays(-7),
                                                                          DateTime.Now,
                                                                          IntakeOutputFilter.Intake);
                if (list.Count > 0)
                    cboIntakeRoute.SelectedValue = list.OrderByDescending(x => x.EventDateTime).ElementAt(0).IntakeRoute;
            }
        }

        /// <summary>
        /// Makes each set act like radio buttons. When b becomes checked, every other checked
        /// button in the set is unchecked under the flag, so those unchecks trigger no further
        /// passes. Unchecking b matches nothing.
        /// </summary>
        private void SetupOptCheckedChanged(IEnumerable<ToggleButton> buttons)
        {
            buttons.ForEach(b =>
            {
                b.IsCheckedChanged += (s, e) => buttons.Where(ab => b.IsChecked && ab != b && ab.IsChecked == b.IsChecked && !_isSelectionHandling)
                    .ForEach(ab =>
                    {
                        try
                        {
                            _isSelectionHandling = true;
                            ab.IsChecked = !b.IsChecked;
                        }
                        finally
                        {
                            _isSelectionHandling = false;
                        }
                    });
            });
        }

        /// <summary>
        /// Only the two toggle rows are resized; any other control keeps its height. A row becomes
        /// its lowest button bottom plus 10. Buttons at y=5 and height 23 give 28, so the row is
        /// 38. After wrapping to a second line, the height grows to fit.
        /// </summary>
        private int AdjustHeightForFlowLayoutPanel(Control ctl, int newHeight)
        {
            if (ctl != tlpIntakeConsumed && ctl != tlpIntakeType) return ctl.Height;

            var flp = ctl.Controls.OfType<FlowLayoutPanel>().FirstOrDefault();

            if (flp != null)
            {
                var maxBottom = 0;
                foreach (ToggleButton btn in flp.Controls)
                {
                    maxBottom = Math.Max(maxBottom, btn.Bottom);
                }
                return ctl.Height = maxBottom + 10;
            }

            return ctl.Height;
        }

        public void RegisterTheControls(IDictionary<MissedField, KeyValuePair<Control, Action>> typeToControl)
        {
        }

        public void ResetControls()
        {
        }

        public System.Windows.Forms.Control GetControl() => this;
    }
}
