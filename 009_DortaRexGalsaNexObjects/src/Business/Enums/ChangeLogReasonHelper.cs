/*
 * Extension methods on ChangeLogReasonFlags that give the prompt text and the log text for single
 * reasons and list the member names set in a combined value. They also keep a process-wide
 * dictionary of reasons remembered for each flag value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class ChangeLogReasonHelper
    {
        /// <summary>
        /// Static, so remembered reasons are shared by every caller until ResetAllRememberedReason
        /// clears them. Keys are exact flag values, so a reason stored for a combination is
        /// separate from those stored for its single flags.
        /// </summary>
        private static Dictionary<ChangeLogReasonFlags, string> _reasonForFlag = new Dictionary<ChangeLogReasonFlags, string>();

        public static string GetReasonQuery(this ChangeLogReasonFlags flag)
        {
            // Handles only the single reasons listed; any other value, including a combination,
            // reaches the throw.
            switch (flag)
            {
                case ChangeLogReasonFlags.NewOrder: return "Please, explain the reason for creating the new order.";
                case ChangeLogReasonFlags.AddSplit: return "Please, explain the reason for creating the new split.";
                case ChangeLogReasonFlags.ScheduleChange: return "Please, explain the reason for changing the schedule.";
                case ChangeLogReasonFlags.DCOrder: return "Please, explain the reason for DC'ing the order.";
                case ChangeLogReasonFlags.UncheckControlledDrug: return "You have deselected Controlled Medication for this order.";

            }
            throw new Exception("Unknown Change Log Reason.");
        }

        public static string GetReasonDetailsForLog(this ChangeLogReasonFlags flag)
        {
            // Covers fewer reasons than GetReasonQuery: DCOrder and UncheckControlledDrug have a
            // prompt there but throw here.
            switch (flag)
            {
                case ChangeLogReasonFlags.NewOrder: return "Reason for adding a new order.";
                case ChangeLogReasonFlags.AddSplit: return "Reason for adding a new split.";
                case ChangeLogReasonFlags.ScheduleChange: return "Reason for changing the schedule.";
            }
            throw new Exception("Unknown Change Log Reason.");
        }

        public static string ReasonsToString(this ChangeLogReasonFlags flag)
        {
            // Keeps each defined member whose bits are all present in flag, skips zero-valued
            // members, and joins the names with "; ". For example, NewOrder|AddSplit yields both
            // names in the order Enum.GetValues returns them. Any defined combined member whose
            // bits are all covered by flag is listed too.
            return string.Join("; ", Enum.GetValues(typeof(ChangeLogReasonFlags))
                .Cast<ChangeLogReasonFlags>()
                .Where(item => ((item & flag) == item) && (uint)item != 0U)
                .Select(x => x.ToString()));
        }

        public static string GetRememberedReason(this ChangeLogReasonFlags flag)
        {
            // Returns null when nothing has been remembered for this exact value.
            if (_reasonForFlag.TryGetValue(flag, out var result))
            {
                return result;
            }

            return null;
        }

        public static void RememberReason(this ChangeLogReasonFlags flag, string reason)
        {
            _reasonForFlag[flag] = reason;
        }

        public static void ResetAllRememberedReason()
        {
            _reasonForFlag.Clear();
        }
    }
}
