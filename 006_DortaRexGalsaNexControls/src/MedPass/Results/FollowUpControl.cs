/*
 * Edits the follow-up settings of a TreatmentAdminResult and writes them back onto it. Assigning
 * AdminResult runs BindControls, which picks a follow-up state from the result's tags, selects a
 * default period and binds the result text. After that, the button, checkbox, period combo and
 * time picker move _followUpState between its modes, and SetVisibilityForFollowUpControls shows
 * only the controls for the current mode. Each change writes FollowUpTime, CreateFollowUp,
 * ResultNow or FollowUpResults straight onto the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public partial class FollowUpControl : UserControl
    {
        /// <summary>
        /// Drives which controls are shown and whether period changes mark CreateFollowUp; DontUse
        /// hides every control.
        /// </summary>
        private PickListResultsBase.FollowUpState _followUpState = PickListResultsBase.FollowUpState.DontUse;
        private TreatmentAdminResult _adminResult;
        /// <summary>
        /// CreateFollowUp as it was when Exception was last set to true, restored when Exception is
        /// cleared.
        /// </summary>
        private bool _oldCreateFollowUpState = false;
        private bool _exception = false;

        /// <summary>
        /// Raised after the user presses the schedule button, once CreateFollowUp has been set.
        /// </summary>
        public event EventHandler PromtFollowUpCreation;

        /// <summary>
        /// Starts in DontUse, so every follow-up control stays hidden until an AdminResult is
        /// bound.
        /// </summary>
        public FollowUpControl()
        {
            InitializeComponent();
            _followUpState = PickListResultsBase.FollowUpState.DontUse;
            SetVisibilityForFollowUpControls();

            followUpTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
            cbResult.DisplayMember = "ResultCode";
            cbResult.FormattingEnabled = true;

            // Setting the combo's DataSource here fires SelectedIndexChanged, but
            // SetFollowUpTimeByComboboxSelection returns early because no AdminResult is bound
            // yet.
            InitPRNFolowUpDefaults();
        }

        public TreatmentAdminResult AdminResult
        {
            set
            {
                _adminResult = value;
                BindControls();
            }
            get
            {
                return _adminResult;
            }
        }

        public bool Exception
        {
            set
            {
                _exception = value;
                SetVisibilityForFollowUpControls();

                // Reads _adminResult, so AdminResult is expected to be assigned before Exception
                // is set to true. If Exception is cleared without ever having been set, false is
                // restored and CreateFollowUp becomes false.
                if (_exception)
                {
                    // remember CreateFollowUp state for Exception result type
                    _oldCreateFollowUpState = _adminResult.CreateFollowUp;
                }
                else
                {
                    // restore old CreateFollowUp state
                    UpdateFollowUp(_oldCreateFollowUpState);
                }              
            }
            get
            {
                return _exception;
            }
        }

        private void BindControls()
        {
            if (_adminResult == null)
            {
                return;
            }

            cbResult.DataSource = DataCache.GetPRNResults(ControlsCommon.ALC);
            cbResult.SelectedIndex = -1;

            _followUpState = PickListResultsBase.FollowUpState.DontUse;
            // Example: a result tagged only AllowReasonAndFollowUp gets UseDefaultValues and shows
            // the period combo; with neither tag it stays DontUse.
            bool promptUser = _adminResult.Properties.Contains(AdminResultTags.AllowReasonAndFollowUp);

            // PromtFollowUpCreation wins over AllowReasonAndFollowUp when both tags are present.
            if (_adminResult.Properties.Contains(AdminResultTags.PromtFollowUpCreation))
            {
                _followUpState = PickListResultsBase.FollowUpState.PromtCreation;
            }
            else if (promptUser)
            {
                _followUpState = PickListResultsBase.FollowUpState.UseDefaultValues;
            }

            SetVisibilityForFollowUpControls();

            if (_followUpState != PickListResultsBase.FollowUpState.DontUse)
            {
                // The per-result default takes precedence, and the facility-wide PRN minutes are
                // used only when it is null.
                cbFollowUpDefaults.SelectedValue = _adminResult.DefaultFollowUpMinutes ?? ControlsCommon.ALC.PRNFollowUpMinutes;
                SetFollowUpTimeByComboboxSelection();
            }

            // Only UseDefaultValues can reach here besides DontUse and PromtCreation, so a
            // follow-up is pre-marked only in that mode. PromtCreation waits for the button press.
            UpdateFollowUp(_followUpState != PickListResultsBase.FollowUpState.DontUse && _followUpState !=
                PickListResultsBase.FollowUpState.PromtCreation);

            // Any earlier Text binding is removed first, because WinForms rejects a second binding
            // to the same property when another result is assigned.
            Binding oldResultBinding = cbResult.DataBindings["Text"];
            if (oldResultBinding != null)
            {
                cbResult.DataBindings.Remove(oldResultBinding);
            }
            cbResult.DataBindings.Add("Text", _adminResult, "FollowUpResults");
        }

        private void recordResultsNowCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _adminResult.ResultNow = recordResultsNowCheckBox.Checked;

            if (recordResultsNowCheckBox.Checked)
            {
                // Shows cbResult so the result can be entered now, and hides the period combo and
                // time picker.
                _followUpState = PickListResultsBase.FollowUpState.ImmediatelyResult;
            }
            else
            {
                _followUpState = PickListResultsBase.FollowUpState.UseDefaultValues;
                // Clears any result typed while checked from both the combo and the bound result.
                cbResult.Text = _adminResult.FollowUpResults = "";

                // SelectedValue holds a boxed short Period, so the unboxing cast must be to short.
                // -1 is the "Custom Time..." entry, so the picker comes back instead of the combo.
                if ((short)cbFollowUpDefaults.SelectedValue == -1)
                {
                    _followUpState = PickListResultsBase.FollowUpState.UseCustomTime;
                }
            }
            SetVisibilityForFollowUpControls();
        }

        private void btnCreateFollowup_Click(object sender, EventArgs e)
        {
            // The checkbox starts hidden in PromtCreation mode, so it is revealed here along with
            // the period controls.
            recordResultsNowCheckBox.Visible = recordResultsNowCheckBox.Enabled = true;
            _followUpState = PickListResultsBase.FollowUpState.UseDefaultValues;
            SetVisibilityForFollowUpControls();
            SetAccessibilityForFollowUpControls(true);
            _adminResult.CreateFollowUp = true;
            if (PromtFollowUpCreation != null)
            {
                PromtFollowUpCreation(this, new EventArgs());
            }
        }

        private void SetAccessibilityForFollowUpControls(bool enable)
        {
            followUpTimeDateTimePicker.Enabled = enable;
            cbFollowUpDefaults.Enabled = enable;
        }

        private void InitPRNFolowUpDefaults()
        {
            List<PRNFollowUp> itemList = AvailablePRNFollowUps.GetPRNFollowUps();
            // Sentinel entry: Period -1 does not become a time offset.
            // SetFollowUpTimeByComboboxSelection treats it as a switch to custom time.
            itemList.Add(new PRNFollowUp() { Period = -1, Title = "Custom Time..." });

            cbFollowUpDefaults.DisplayMember = "Title";
            cbFollowUpDefaults.ValueMember = "Period";
            cbFollowUpDefaults.DataSource = itemList;
            cbFollowUpDefaults.DataBindings.Clear();

            followUpTimeDateTimePicker.Format = DateTimePickerFormat.Custom;
            followUpTimeDateTimePicker.CustomFormat = DateFormat.ShortDateTimeFormat;
        }

        private void SetVisibilityForFollowUpControls()
        {
            // Exactly one editing control is visible per mode, and Exception hides them all.
            // PromtCreation shows the button; UseDefaultValues shows the combo; UseCustomTime
            // shows the picker; ImmediatelyResult shows cbResult. The checkbox and label appear in
            // the last three.
            cbResult.Visible = (_followUpState == PickListResultsBase.FollowUpState.ImmediatelyResult) && !Exception;

            recordResultsNowCheckBox.Visible =
            lblResultNow.Visible = ((_followUpState != PickListResultsBase.FollowUpState.DontUse) && (_followUpState != PickListResultsBase.FollowUpState.PromtCreation)) && !Exception;

            bool visibleState = ((_followUpState != PickListResultsBase.FollowUpState.DontUse) && (_followUpState != PickListResultsBase.FollowUpState.ImmediatelyResult)) && !Exception;

            btnCreateFollowup.Visible = (_followUpState == PickListResultsBase.FollowUpState.PromtCreation) && visibleState;

            followUpTimeDateTimePicker.Visible = (_followUpState == PickListResultsBase.FollowUpState.UseCustomTime) && visibleState;

            cbFollowUpDefaults.Visible = (_followUpState == PickListResultsBase.FollowUpState.UseDefaultValues) && visibleState;
        }

        private void cbFollowUpDefaults_SelectedValueChanged(object sender, EventArgs e)
        {
            SetFollowUpTimeByComboboxSelection();
        }

        private void SetFollowUpTimeByComboboxSelection()
        {
            if (cbFollowUpDefaults.SelectedValue == null || _adminResult == null || _followUpState == PickListResultsBase.FollowUpState.DontUse)
            {
                return;
            }

            // In PromtCreation or ImmediatelyResult the time below is still computed, but
            // CreateFollowUp is left unchanged.
            if (_followUpState == PickListResultsBase.FollowUpState.UseCustomTime ||
                _followUpState == PickListResultsBase.FollowUpState.UseDefaultValues)
            {
                // process ONLY in "default values" or "custom time" mode
                UpdateFollowUp(true);
            }

            // get PRN followUp period from combobox data
            int followUpPeriodInMinutes = (short)cbFollowUpDefaults.SelectedValue;
            // FollowUpTime is left as it was; after this it changes only when the picker's value
            // changes.
            if (followUpPeriodInMinutes == -1)
            {
                // stop processing and switch to manual time setting if "custom time" is selected
                _followUpState = PickListResultsBase.FollowUpState.UseCustomTime;
                SetVisibilityForFollowUpControls();
                return;
            }

            // Example: choosing a 30-minute period at 10:00 sets FollowUpTime to 10:30, measured
            // from the moment of selection, not from the administration time.
            _adminResult.FollowUpTime = DateTime.Now.AddMinutes(followUpPeriodInMinutes);
        }

        private void UpdateFollowUp(bool newState)
        {
            if (_adminResult == null)
            {
                return;
            }
            // The null check lets BindControls and Exception call this before any result is bound.
            _adminResult.CreateFollowUp = newState;
        }

        private void followUpTimeDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // if user selected manual time setting 
            if (_followUpState == PickListResultsBase.FollowUpState.UseCustomTime)
            {
                // Picker edits are ignored in every other mode, so a preset period is not
                // overwritten by the hidden picker.
                _adminResult.FollowUpTime = followUpTimeDateTimePicker.Value;
            }
        }
    }
}
