/*
 * Finds and checks the mandatory-field labels on a form. GetMandatoryFields walks a control's
 * child tree depth first and collects each MandatoryFieldLabel in Controls order, descending into
 * every nested container. ValidateMandatoryFields then marks each label Normal or Warning and
 * reports whether all of them are valid. ResetMandatoryFields returns all labels to Normal.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    public static class MandatoryFieldLabelExtensions
    {
        /// <summary>
        /// Every label is visited and its status set; there is no early exit on the first invalid
        /// one. The result is true only if all labels are valid, and also true for an empty
        /// sequence.
        /// </summary>
        public static bool ValidateMandatoryFields(this IEnumerable<MandatoryFieldLabel> mandatoryFields)
        {
            bool result = true;
            bool validLabel = false;
            foreach (var mandatoryLabel in mandatoryFields)
            {
                validLabel = mandatoryLabel.IsValid;
                mandatoryLabel.Status = validLabel ? MandatoryFieldLabel.StatusType.Normal : MandatoryFieldLabel.StatusType.Warning;
                result &= validLabel;
            }

            return result;
        }

        public static void ResetMandatoryFields(this IEnumerable<MandatoryFieldLabel> mandatoryFields)
        {
            foreach (var mandatoryLabel in mandatoryFields)
            {
                mandatoryLabel.Status = MandatoryFieldLabel.StatusType.Normal;
            }
        }

        public static IEnumerable<MandatoryFieldLabel> GetMandatoryFields(this Control @this)
        {
            var list = new List<MandatoryFieldLabel>();
            // Fills one shared list across the recursion rather than concatenating per-level
            // results.
            getMandatoryFields(@this, list);
            return list;
        }

        private static void getMandatoryFields(Control control, IList<MandatoryFieldLabel> list)
        {
            foreach (Control child in control.Controls)
            {
                if (child is MandatoryFieldLabel)
                {
                    list.Add(child as MandatoryFieldLabel);
                }

                // A matched label is also searched for children, so labels nested inside one are
                // collected too.
                if (child.Controls.Count > 0)
                {
                    getMandatoryFields(child, list);
                }
            }
        }
    }
}
