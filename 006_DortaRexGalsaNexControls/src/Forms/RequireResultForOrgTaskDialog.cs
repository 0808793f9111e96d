/*
 * Shows a completion dialog for an organization task cluster and writes the entered values back
 * into that cluster when OK is accepted. The constructor decides which sections appear: the result
 * row only when a result is needed, and the late-reason section only when a reason is needed. For
 * the result row, SetUpControlsForResult and ParseDataType turn a "Type;arg;arg" string into a
 * record type, choose one input control and configure it. On OK, Validate checks the visible
 * inputs against the same flags and record type, and btnOK_Click then copies the values into the
 * cluster before closing with OK.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using System.Windows.Forms;

using System;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class RequireResultForOrgTaskDialog : BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// Set only by ParseDataType, so it is read by Validate and btnOK_Click only behind the
        /// _needResult flag.
        /// </summary>
        private OrgTaskRecordTypes _recType;
        private readonly OrganizationTaskCluster _taskCluster = null;
        private readonly bool _needResult;
        private readonly bool _needReason;

        public RequireResultForOrgTaskDialog(OrganizationTaskCluster taskCluster, bool needResult, bool needReason)
        {
            _taskCluster = taskCluster;
            _needResult = needResult;
            _needReason = needReason;

            // Must run before any control below is touched, because the designer creates them.
            InitializeComponent();

            Caption = _taskCluster.Title;

            tlResult.Visible = (needResult);
            // When no result is needed the data type is never parsed, and the result checks in
            // Validate and btnOK_Click are skipped.
            if (needResult)
            {
                SetUpControlsForResult(taskCluster.DataToRecord1, taskCluster.DataToRecord1ValueType);
            }

            tlOverdue.Visible = (needReason);

            // The exception field starts hidden and is shown only through
            // chkIsNotCompleted_CheckedChanged.
            txtException.Visible = false;
            lblException.Visible = false;
        }

        private void SetUpControlsForResult(string optionName, string dataType)
        {
            lblName.Text = optionName + ":";
            // Parsing comes first because every visibility line and the label link below depend on
            // _recType.
            ParseDataType(dataType);

            txtText.Visible = (_recType == OrgTaskRecordTypes.Text);
            optYes.Visible = (_recType == OrgTaskRecordTypes.YesNo);
            optNo.Visible = (_recType == OrgTaskRecordTypes.YesNo);
            nudNumber.Visible = (_recType == OrgTaskRecordTypes.Number);
            cboAvailableOptions.Visible = (_recType == OrgTaskRecordTypes.List);

            switch (_recType)
            {
                case OrgTaskRecordTypes.Text:
                    lblName.RelatedControl = txtText;
                    break;
                case OrgTaskRecordTypes.YesNo:
                    // Yes/No links the label to the panel holding both radio buttons rather than
                    // to a single button.
                    lblName.RelatedControl = flForRadioButton;
                    break;
                case OrgTaskRecordTypes.Number:
                    lblName.RelatedControl = nudNumber;
                    break;
                case OrgTaskRecordTypes.List:
                    lblName.RelatedControl = cboAvailableOptions;
                    break;
            }

            lblName.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            lblReason.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
        }

        private void ParseDataType(string dataType)
        {
            // Text is the result whenever the string is null or empty.
            _recType = OrgTaskRecordTypes.Text;
            if (string.IsNullOrEmpty(dataType))
            {
                return;
            }

            string[] dataTypes = dataType.Split(';');
            if (dataTypes.Count() == 0)
            {
                return;
            }

            // The first segment picks the type; the remaining segments are arguments for that
            // type.
            _recType = dataTypes[0].TryParse(OrgTaskRecordTypes.Text);
            switch (_recType)
            {
                case OrgTaskRecordTypes.Number:
                    decimal min = 0;
                    decimal max = 100;
                    // Bounds are read only when there are exactly three segments, so "Number;5"
                    // keeps 0 to 100. A failed decimal.TryParse yields 0, and a zero maximum
                    // becomes 100, so "Number;5;x" gives 5 to 100 while "Number;5;20" gives 5 to
                    // 20.
                    if (dataTypes.Count() == 3)
                    {
                        decimal.TryParse(dataTypes[1], out min);
                        decimal.TryParse(dataTypes[2], out max);
                        if (max == 0)
                        {
                            max = 100;
                        }
                    }

                    nudNumber.Minimum = min;
                    nudNumber.Maximum = max;
                    break;
                case OrgTaskRecordTypes.List:
                    // Every segment after the type is an option and blank ones are skipped, so
                    // "List;;A; ;B" lists A and B and selects A.
                    for (int i = 1; i < dataTypes.Count(); i++)
                    {
                        if (!string.IsNullOrWhiteSpace(dataTypes[i]))
                        {
                            cboAvailableOptions.Items.Add(dataTypes[i]);
                        }
                    }
                    if (cboAvailableOptions.Items.Count > 0)
                    {
                        cboAvailableOptions.SelectedIndex = 0;
                    }

                    break;
            }
        }

        /// <summary>
        /// Wired to optYes.CheckedChanged and to optNo.Click, so each button forces the other to
        /// the opposite state. Setting optNo.Checked here does not call back, because optNo has no
        /// CheckedChanged handler.
        /// </summary>
        private void optYes_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == optYes)
            {
                optNo.Checked = !optYes.Checked;
            }
            else
            {
                optYes.Checked = !optNo.Checked;
            }
        }

        /// <summary>
        /// Gathers every failure into one message instead of stopping at the first, and resets each
        /// label to Normal when its check passes, which clears warnings left from an earlier
        /// attempt.
        /// </summary>
        private bool Validate()
        {
            string error = "This Task cannot be completed for the following reasons:\n\n";
            bool hasErrors = false;
            if (chkIsNotCompleted.Checked && string.IsNullOrWhiteSpace(txtException.Text))
            {
                error += "Exception is required.\n";
                lblException.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning;
                hasErrors = true;
            }
            else
            {
                lblException.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            }

            // Only Text and Yes/No can count as missing; a Number or List result is always
            // accepted, even when the list is empty.
            bool isResultMissing = (_recType == OrgTaskRecordTypes.Text && string.IsNullOrWhiteSpace(txtText.Text)) ||
                     (_recType == OrgTaskRecordTypes.YesNo && !optNo.Checked && !optYes.Checked);
            if (_needResult && isResultMissing)
            {
                error += _taskCluster.DataToRecord1 + " is required.\n";
                lblName.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning;
                hasErrors = true;
            }
            else
            {
                lblName.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            }

            // No reason is required when the task is marked as not completed, which matches the
            // asterisk rule in chkIsNotCompleted_CheckedChanged.
            if (_needReason && string.IsNullOrWhiteSpace(txtEarlyLateReason.Text) && !chkIsNotCompleted.Checked)
            {
                error += "The reason task was completed late is required.";
                lblReason.Status = BaseControls.MandatoryFieldLabel.StatusType.Warning;
                hasErrors = true;
            }
            else
            {
                lblReason.Status = BaseControls.MandatoryFieldLabel.StatusType.Normal;
            }

            if (hasErrors)
            {
                MessageBoxOK.ShowMessageBox("Cannot Complete Task", error, this);
                return false;
            }
            
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed check returns without setting DialogResult, so the dialog stays open for
            // correction.
            if (!Validate())
            {
                return;
            }
            else
            {
                _taskCluster.SetCompleted(!chkIsNotCompleted.Checked);
                // An exception is stored only for an uncompleted task; any text left in the hidden
                // field is ignored otherwise.
                if (chkIsNotCompleted.Checked)
                {
                    _taskCluster.SetException(txtException.Text);
                }

                if (_needResult)
                {
                    switch (_recType)
                    {
                        case OrgTaskRecordTypes.Text:
                            _taskCluster.SetResult(txtText.Text);
                            break;
                        case OrgTaskRecordTypes.YesNo:
                            // Yes/No is stored as the literal "YES" or "NO".
                            _taskCluster.SetResult((optYes.Checked) ? "YES" : "NO");
                            break;
                        case OrgTaskRecordTypes.Number:
                            _taskCluster.SetResult(nudNumber.Value.ToString());
                            break;
                        case OrgTaskRecordTypes.List:
                            _taskCluster.SetResult(cboAvailableOptions.Text);
                            break;
                    }
                }

                if (_needReason)
                {
                    _taskCluster.SetEarlyLateReason(txtEarlyLateReason.Text);
                }
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                DialogResult = DialogResult.OK;
            }
        }

        private void chkIsNotCompleted_CheckedChanged(object sender, EventArgs e)
        {
            txtException.Visible = chkIsNotCompleted.Checked;
            lblException.Visible = chkIsNotCompleted.Checked;
            // Hides the reason asterisk while the task is marked not completed, since Validate
            // then skips the reason.
            lblReason.ShowAsterisk = (_needReason && !chkIsNotCompleted.Checked);
        }

        /// <summary>
        /// Formats the spinner text with at most DecimalPlaces fraction digits and drops trailing
        /// zeros: with the designer's 3 places, 2.500 shows as "2.5" and 3 shows as "3".
        /// </summary>
        private class CustomNumericUpDown : NumericUpDown
        {
            protected override void UpdateEditText()
            {
                // Format the text as desired.
                Text = Value.ToString("0." + new string('#', DecimalPlaces));
            }
        }
}
}
