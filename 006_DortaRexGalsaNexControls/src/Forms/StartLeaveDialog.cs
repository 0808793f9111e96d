using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A resident leaves the facility: from now, until the expected return (which may stay open),
    /// with the reason.
    /// </summary>
    public class StartLeaveDialog : SupendTreatmentsDialog
    {
        public DialogResult ShowDialog(Patient patient, Form parentForm)
        {
            Caption = "Out of Facility - " + patient.FullName;
            PeriodStart = DateTime.Now;
            PeriodEnd = null;
            RequireEndDate = false;
            return ShowDialog(parentForm);
        }
    }
}
