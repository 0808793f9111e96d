using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A resident returns to the facility: the leave, from when the resident left, ends now.
    /// </summary>
    public class EndLeaveDialog : SupendTreatmentsDialog
    {
        public DialogResult ShowDialog(Patient patient, Form parentForm)
        {
            Caption = "Return to Facility - " + patient.FullName;
            PeriodStart = patient.LeaveDate ?? DateTime.Today;
            PeriodEnd = DateTime.Now;
            RequireEndDate = true;
            HideReason = true;
            return ShowDialog(parentForm);
        }
    }
}
