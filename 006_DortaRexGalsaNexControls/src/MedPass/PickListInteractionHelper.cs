/*
 * Adds a Pick extension for pick-list items that asks the user to confirm before picking. An item
 * is picked only after it passes two prompts: a dosage confirmation, and a warning when the
 * minimum time since the last dose has not passed. Cancelling either prompt leaves the item
 * unpicked. Accepting the time warning records an acknowledged warning for the logged-in user.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using static DortaRex.GalsaNex.Objects.EnvironmentInfo;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace DortaRex.GalsaNex.Controls.MedPass
{
    public static class PickListInteractionHelper
    {
        public static void PickWithCheckingExtraConditions(this PickListItem item, bool scanned)
        {
            // The dosage prompt appears only for non-PRN items whose dosages differ; Cancel stops
            // the pick.
            if (item.IsPRN == false
                && item.HasDifferentDosages
                && GetDosageDialog.ShowMessageBox(item.Description, item.Dosage) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            if (item.IsItTimeForNextGive == false)
            {
                UserWarningType type = UserWarningType.MinTimeBetweenAdminViolation;

                string note;
                // The facility setting decides whether the dialog requires a note. The note the
                // dialog returns is stored with the acknowledgement.
                if (MedPassWarningDialog.ShowMessageBox(item, null, type, CurrentFacility.RequireNoteForExceedParams, out note)
                     == DialogResult.OK)
                {
                    // The warning text carries the last-given time. If LastGivenDateTime is null,
                    // the text is just "Last Given ".
                    item.AddAcknowledgedWarning(UserIdentity.LoggedInUser.ContactGUID, type, "Last Given " + item.LastGivenDateTime?.ToShortTimeString(), note, true);
                }
                else
                    return;
            }

            // Reached only when both prompts were passed or skipped.
            item.Pick(scanned);
        }
    }
}
