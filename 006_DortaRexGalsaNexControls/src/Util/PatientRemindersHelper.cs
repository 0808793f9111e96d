/*
 * Returns the reminders ordered by patient last name, then first name; a null input gives null.
 */
using System;
using System.Collections.Generic;

using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Util
{
    class PatientRemindersHelper
    {
        public static IList<PatientReminder> SortByLastName(PatientReminders reminders)
        {
            if (reminders == null) return null;

            SortedList<string, PatientReminder> sortedList = new SortedList<string, PatientReminder>();
            foreach (PatientReminder aReminder in reminders)
            {
                // The running count makes each key unique, so patients with the same name don't
                // make Add throw.
                sortedList.Add(string.Format("{0}_{1}_{2}", aReminder.PatientLastName, aReminder.PatientFirstName, sortedList.Count),
                    aReminder);
            }
            return sortedList.Values;
        }
    }
}
