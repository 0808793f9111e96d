using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Builds a short text describing the first entry of a patient's bowel result list.
    /// </summary>
    public static class BowelResultExtensions
    {
        public static string LastActivityString(this PatientBowelResultList @this)
        {
            if (@this.Count <= 0)
                return "never";

            // Joins element 0's friendly date, activity and consistency with ", " and skips empty
            // parts, so an empty consistency gives just date and activity; an empty list gives
            // "never".
            return string.Join(", ", new string[] { @this[0].EventDateTime.ToFriendlyText(), @this[0].ActivityStr, @this[0].ConsistencyStr }.Where((string str) => !string.IsNullOrEmpty(str)));
        }
    }
}
