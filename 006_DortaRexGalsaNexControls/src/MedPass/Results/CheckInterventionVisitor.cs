/*
 * Checks a behavior result's intervention entries before the result is accepted, using dialogs
 * owned by the given form to prompt or warn the user. Visit sets CheckResult to false first and
 * sets it to true only at the very end. Any early return therefore leaves the check failed: no
 * interventions, a cancelled medication prompt, a missing outcome, or a cancelled warning. Callers
 * read CheckResult after the visit.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class CheckInterventionVisitor : BaseVisitor
    {
        System.Windows.Forms.Form _parentForm;
        public CheckInterventionVisitor(System.Windows.Forms.Form parentForm)
        {
            _parentForm = parentForm;
        }
        public override void Visit(BehaviorTreatmentResult result)
        {
            // Reset on every visit, so a visitor reused for several results never carries over an
            // earlier pass.
            CheckResult = false;
            if ((result.InterventionData?.Count ?? 0) == 0)
            {
                MessageBoxOK.ShowMessageBox("Intervention Entry Required",
                    "Please enter intervention for Behavior " + result.Title, _parentForm);
                return;
            }

            int interventionsMissingInfo = 0;
            foreach (var interventionData in result.InterventionData)
            {
                var information = interventionData.InterventionInfo;
                string medication = null;
                string infoMandatoryForm = null;
                // The user is asked for a medication only when the intervention is marked as a
                // medication, is set to prompt, and has no name yet. The entered name is written
                // back into the intervention info even if a later check then fails.
                if (information.IsMed.HasValue && information.IsMed.Value && information.Prompt && string.IsNullOrEmpty(information.MedicationName))
                {
                    if (string.IsNullOrWhiteSpace(result.Title))
                    {
                        infoMandatoryForm = "Please enter medication for intervention '" + information.Text + "':";
                    }
                    else
                    {
                        infoMandatoryForm = "Please enter medication given for Behavior '" + result.Title +
                            "' during intervention '" + information.Text + "':";
                    }

                    if (GetInputDialog.ShowMessageBox("Enter Medication", infoMandatoryForm,
                        _parentForm, ref medication) != System.Windows.Forms.DialogResult.OK) { return; }
                    information.MedicationName = medication;
                }
                // An intervention with text must have an outcome. One with no text and no GUID is
                // only counted, not rejected.
                if (!string.IsNullOrWhiteSpace(information.Text))
                {
                    // Valid Intervention - We have an outcome to fill
                    if (!interventionData.Outcome.HasValue)
                    {
                        infoMandatoryForm = "Please select an appropriate Outcome for Behavior '" + result.Title +
                            "' during intervention '" + information.Text + "':";
                        MessageBoxOK.ShowMessageBox("Outcome Entry Required", infoMandatoryForm, _parentForm);
                        return;
                    }
                }
                else if (!information.InterventionGUID.HasValue)
                {
                    // Invalid Intervention - we have to count these and give a warning.
                    interventionsMissingInfo++;
                }
            }
            if (interventionsMissingInfo > 0)
            {
                // The warning appears only when a nonzero dose count was recorded. For example,
                // two blank interventions with DosesGivenValue 3 ask for confirmation, while the
                // same entries with a null or zero value pass without asking.
                if (result.DosesGivenValue.GetValueOrDefault() != 0)
                {
                    if (MessageBoxOKCancel.ShowMessageBox("Missing Intervention",
                        "One or more interventions have not been entered." +
                        "\r\n\r\nClick OK to continue anyway, or Cancel to correct the data.",
                        _parentForm, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                    { return; }
                }
            }
            CheckResult = true;
        }
        /// <summary>
        /// Stays false until Visit has run on a BehaviorTreatmentResult.
        /// </summary>
        public bool CheckResult { get; private set; }
    }
}
