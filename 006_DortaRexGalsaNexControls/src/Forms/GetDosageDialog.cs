using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Confirms the dosage of an order whose scheduled times in the pass have different dosages: OK
    /// gives the dosage of this time, Cancel does not pick the order.
    /// </summary>
    public static class GetDosageDialog
    {
        public static DialogResult ShowMessageBox(string description, decimal dosage)
        {
            return MessageBoxOKCancel.ShowMessageBox("Confirm Dosage",
                string.Format("{0} has different dosages at its scheduled times.\r\n\r\nThe dosage for this time is {1:0.###}.", description, dosage),
                null, MessageBoxIcon.Question);
        }
    }
}
