/*
 * Edits how early a treatment schedule's item may appear and be completed on a med pass, in whole
 * days. InitBySchedule loads the two day boxes and the pass option from a TreatmentSchedule's hour
 * fields. IsSettingsValidForSchedule checks the entered days against the schedule's recurrence and
 * tells the user why they fail. ApplySettingsToSchedule writes them back as hours. Apply does no
 * checking of its own, so callers run the validation first; the text boxes and radio buttons are
 * the only state these methods share.
 */
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class AdditionalScheduleSettingsControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private NumericTextBox txtShownDays;
        private Label lblCanBeShownOnMedPass;
        private Label lblDaysPriorToDueDateTop;
        private Panel pnlWeeks;
        private RadioButton optShowInDueMedPass;
        private RadioButton optShowInAllMedPass;
        private Label lblCanBeCompletedOnMedPass;
        private NumericTextBox txtCompletedDays;
        private Label lblDaysPriorToDueDateBottom;

        /// <summary>
        /// Stored hours are turned back into days by dividing by 24, the inverse of
        /// ApplySettingsToSchedule: 48 stored hours show as 2.
        /// </summary>
        public void InitBySchedule(TreatmentSchedule treatmentSchedule)
        {
            txtShownDays.Value = treatmentSchedule.ShowEarlyHours / 24;
            txtCompletedDays.Value = treatmentSchedule.AdminEarlyHours / 24;
            optShowInDueMedPass.Checked = treatmentSchedule.ShowEarlySamePassOnly;
        }

        /// <summary>
        /// Returns false after showing an explanation when the days break a rule, and true
        /// otherwise. The completion window must fit inside the show window: shown 3 with completed
        /// 5 is rejected, while equal values pass.
        /// </summary>
        public bool IsSettingsValidForSchedule(TreatmentSchedule schedule)
        {
            var showInAdvanceDays = txtShownDays.Value;
            var canBeCompletedDays = txtCompletedDays.Value;

            if (showInAdvanceDays < canBeCompletedDays)
            {
                MessageBoxOK.ShowMessageBox("Information", "'Can be completed' value cannot be greater than the 'Can be shown' value", ParentForm);
                return false;
            }

            // A blank advanced string means a simple recurrence. Days of Month takes priority over
            // Every N Days, and a schedule with neither has no upper limit on the show window.
            var advancedScheduleString = schedule.AdvancedSchedule;
            if (string.IsNullOrWhiteSpace(advancedScheduleString))
            {
                if (schedule.DaysOfMonth.Length > 0)
                {
                    if (showInAdvanceDays > 27)
                    {
                        MessageBoxOK.ShowMessageBox("Information", "For 'Days of Month' the 'Can be shown' value cannot be greater than 27 days", ParentForm);
                        return false;
                    }
                }
                else if (schedule.UseNNumberOfDays)
                {
                    // The show window must be shorter than one cycle: with N = 7, at most 6 days
                    // are allowed.
                    if (showInAdvanceDays > schedule.NNumberOfDays - 1)
                    {
                        MessageBoxOK.ShowMessageBox("Information", string.Format("For 'Every N Days' the 'Can be shown' value cannot be greater than {0}", schedule.NNumberOfDays - 1), ParentForm);
                        return false;
                    }
                }
            }
            else
            {
                switch(TreatmentSchedule.AdvancedScheduleHelper.GetScheduleType(advancedScheduleString))
                {
                    case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.OnOff:
                        // On/off cycles have no upper limit on the show window.
                        return true;
                        
                    case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.MonthlyOnDayOfWeek:
                        if (showInAdvanceDays > 27)
                        {
                            MessageBoxOK.ShowMessageBox("Information", "For 'On the ..' the 'Can be shown' value cannot be greater than 27", ParentForm);
                            return false;
                        }
                        break;
                        
                    case TreatmentSchedule.AdvancedScheduleHelper.AdvancedScheduleType.YearlyOnDate:
                        if (showInAdvanceDays > 364)
                        {
                            MessageBoxOK.ShowMessageBox("Information", "For 'Yearly' the 'Can be shown' value cannot be greater than 364", ParentForm);
                            return false;
                        }
                        break;
                    // Advanced types other than the three handled here fail validation without a
                    // message.
                    default:
                        return false;
                }
            }
            return true;
        }

        public void ApplySettingsToSchedule(TreatmentSchedule treatmentSchedule)
        {
            // Days are stored as hours, 24 per day, so 3 days becomes 72.
            treatmentSchedule.ShowEarlyHours = txtShownDays.Value*24;
            treatmentSchedule.AdminEarlyHours = txtCompletedDays.Value*24;
            treatmentSchedule.ShowEarlySamePassOnly = optShowInDueMedPass.Checked;
        }

        public AdditionalScheduleSettingsControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            txtShownDays = new NumericTextBox();
            lblCanBeShownOnMedPass = new Label();
            lblDaysPriorToDueDateTop = new Label();
            pnlWeeks = new Panel();
            optShowInDueMedPass = new RadioButton();
            optShowInAllMedPass = new RadioButton();
            lblCanBeCompletedOnMedPass = new Label();
            txtCompletedDays = new NumericTextBox();
            lblDaysPriorToDueDateBottom = new Label();
            pnlWeeks.SuspendLayout();
            SuspendLayout();
            // 
            // txtShownDays
            // 
            txtShownDays.Location = new System.Drawing.Point(33, 33);
            txtShownDays.Name = "txtShownDays";
            txtShownDays.Size = new System.Drawing.Size(33, 20);
            txtShownDays.TabIndex = 0;
            txtShownDays.Text = "1";
            txtShownDays.Value = 1;
            // 
            // lblCanBeShownOnMedPass
            // 
            lblCanBeShownOnMedPass.AutoSize = true;
            lblCanBeShownOnMedPass.Location = new System.Drawing.Point(12, 17);
            lblCanBeShownOnMedPass.Name = "lblCanBeShownOnMedPass";
            lblCanBeShownOnMedPass.Size = new System.Drawing.Size(143, 13);
            lblCanBeShownOnMedPass.TabIndex = 18;
            lblCanBeShownOnMedPass.Text = "Can be shown on $(Med Pass):";
            // 
            // lblDaysPriorToDueDateTop
            // 
            lblDaysPriorToDueDateTop.AutoSize = true;
            lblDaysPriorToDueDateTop.Location = new System.Drawing.Point(72, 36);
            lblDaysPriorToDueDateTop.Name = "lblDaysPriorToDueDateTop";
            lblDaysPriorToDueDateTop.Size = new System.Drawing.Size(109, 13);
            lblDaysPriorToDueDateTop.TabIndex = 17;
            lblDaysPriorToDueDateTop.Text = "days prior to due date";
            // 
            // pnlWeeks
            // 
            pnlWeeks.Controls.Add(optShowInDueMedPass);
            pnlWeeks.Controls.Add(optShowInAllMedPass);
            pnlWeeks.Location = new System.Drawing.Point(33, 59);
            pnlWeeks.Name = "pnlWeeks";
            pnlWeeks.Size = new System.Drawing.Size(233, 47);
            pnlWeeks.TabIndex = 2;
            // 
            // optShowInDueMedPass
            // 
            optShowInDueMedPass.AutoSize = true;
            optShowInDueMedPass.Location = new System.Drawing.Point(3, 26);
            optShowInDueMedPass.Name = "optShowInDueMedPass";
            optShowInDueMedPass.Size = new System.Drawing.Size(213, 17);
            optShowInDueMedPass.TabIndex = 1;
            optShowInDueMedPass.Text = "Show in the $(Med Pass) in which it is due.";
            optShowInDueMedPass.UseVisualStyleBackColor = true;
            // 
            // optShowInAllMedPass
            // 
            optShowInAllMedPass.AutoSize = true;
            optShowInAllMedPass.Checked = true;
            optShowInAllMedPass.Location = new System.Drawing.Point(3, 3);
            optShowInAllMedPass.Name = "optShowInAllMedPass";
            optShowInAllMedPass.Size = new System.Drawing.Size(126, 17);
            optShowInAllMedPass.TabIndex = 0;
            optShowInAllMedPass.TabStop = true;
            optShowInAllMedPass.Text = "Show in all $(Med Passes)";
            optShowInAllMedPass.UseVisualStyleBackColor = true;
            // 
            // lblCanBeCompletedOnMedPass
            // 
            lblCanBeCompletedOnMedPass.AutoSize = true;
            lblCanBeCompletedOnMedPass.Location = new System.Drawing.Point(12, 118);
            lblCanBeCompletedOnMedPass.Name = "lblCanBeCompletedOnMedPass";
            lblCanBeCompletedOnMedPass.Size = new System.Drawing.Size(179, 13);
            lblCanBeCompletedOnMedPass.TabIndex = 20;
            lblCanBeCompletedOnMedPass.Text = "Can be completed on the $(Med Pass):";
            // 
            // txtCompletedDays
            // 
            txtCompletedDays.Location = new System.Drawing.Point(33, 138);
            txtCompletedDays.Name = "txtCompletedDays";
            txtCompletedDays.Size = new System.Drawing.Size(33, 20);
            txtCompletedDays.TabIndex = 3;
            txtCompletedDays.Text = "1";
            txtCompletedDays.Value = 1;
            // 
            // lblDaysPriorToDueDateBottom
            // 
            lblDaysPriorToDueDateBottom.AutoSize = true;
            lblDaysPriorToDueDateBottom.Location = new System.Drawing.Point(72, 141);
            lblDaysPriorToDueDateBottom.Name = "lblDaysPriorToDueDateBottom";
            lblDaysPriorToDueDateBottom.Size = new System.Drawing.Size(109, 13);
            lblDaysPriorToDueDateBottom.TabIndex = 23;
            lblDaysPriorToDueDateBottom.Text = "days prior to due date";
            // 
            // AdditionalScheduleSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblDaysPriorToDueDateBottom);
            Controls.Add(txtCompletedDays);
            Controls.Add(lblCanBeCompletedOnMedPass);
            Controls.Add(txtShownDays);
            Controls.Add(lblCanBeShownOnMedPass);
            Controls.Add(lblDaysPriorToDueDateTop);
            Controls.Add(pnlWeeks);
            Name = "AdditionalScheduleSettingsControl";
            Size = new System.Drawing.Size(349, 172);
            pnlWeeks.ResumeLayout(false);
            pnlWeeks.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
