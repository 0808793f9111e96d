using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.AdminResults;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Asks to confirm doses that differ from what the sliding scale recommends: Yes records them as
    /// entered, No goes back to correct them.
    /// </summary>
    public class ConfirmSlidingScaleAmountDialog : MessageBoxOKCancel
    {
        public DialogResult ShowDialog(Form parentForm, IEnumerable<MedTreatmentResult> results)
        {
            var text = new StringBuilder("The amount entered differs from the sliding scale's recommendation:\r\n\r\n");
            foreach (var result in results)
            {
                text.AppendFormat("{0}: recommended {1:0.##}, entered {2:0.##} {3}\r\n", result.Title,
                    result.RecomendedValueForSlidingScale, result.Dosage, result.GiveUnits);
            }
            text.Append("\r\nRecord the amounts as entered?");
            Caption = "Confirm Sliding Scale Amount";
            Text = text.ToString();
            SetIcon(MessageBoxIcon.Question);
            OKButtonLabel = "Yes";
            CancelButtonLabel = "No";
            return ShowDialog(parentForm) == DialogResult.OK ? DialogResult.Yes : DialogResult.No;
        }
    }
}
