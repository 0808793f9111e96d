/*
 * Maps an old reminder offset to the nearest allowed offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class TaskReminderUpgrader
    {
        public static int FindNearestPosibleReminder(int oldReminder)
        {
            var list = new List<int>() { 0, -5, -10, -15, -30, -60, -120, -180, -240, -300, -360, -420, -480, -540, -600, -660, -720, 30, 60 };
            // The strict comparison sends ties to the later entry: 45 is 15 from both 30 and 60,
            // and maps to 60.
            return list.Aggregate((x, y) => Math.Abs(x - oldReminder) < Math.Abs(y - oldReminder) ? x : y);
        }
    }
}
