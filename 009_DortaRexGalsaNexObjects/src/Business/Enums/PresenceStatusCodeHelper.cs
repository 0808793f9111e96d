/*
 * Sorts PresenceStatusCode values into active, planned, in-facility, out-of-facility and
 * discharged groups, and parses codes from text. The group checks compare underlying integers, so
 * they rely on the members being declared in the order Planned, InFacility, OutOfFacility,
 * Discharged. Each group runs from its own boundary up to, but not including, the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class PresenceStatusCodeHelper
    {
        /// <summary>
        /// Only Discharged and Deceased count as inactive; every other code, Stub included, is
        /// active.
        /// </summary>
        public static bool IsActive(this PresenceStatusCode code)
        {
            return code != PresenceStatusCode.Discharged && code != PresenceStatusCode.Deceased;
        }

        public static bool IsPlanned(this PresenceStatusCode code)
        {
            // Planned covers Planned up to, but not including, InFacility.
            return (int)code >= (int)PresenceStatusCode.Planned && (int)code < (int)PresenceStatusCode.InFacility;
        }
        public static bool IsInFacility(this PresenceStatusCode code)
        {
            // In facility covers InFacility up to, but not including,
            // OutOfFacility.
            return (int)code >= (int)PresenceStatusCode.InFacility && (int)code < (int)PresenceStatusCode.OutOfFacility;
        }
        public static bool IsOutOfFacility(this PresenceStatusCode code)
        {
            return (int)code >= (int)PresenceStatusCode.OutOfFacility && (int)code < (int)PresenceStatusCode.Discharged;
        }
        public static bool IsDischarged(this PresenceStatusCode code)
        {
            // Open-ended: Discharged and every code with a higher value count as discharged.
            return (int)code >= (int)PresenceStatusCode.Discharged;
        }

        public static PresenceStatusCode StatusFromString(string type)
        {
            // Case-sensitive. Null, unknown names, and numbers that parse but match no defined
            // member all fall back to Stub.
            if (!Enum.TryParse(type, out PresenceStatusCode resEnum) || !Enum.IsDefined(typeof(PresenceStatusCode), resEnum))
            {
                resEnum = PresenceStatusCode.Stub;
            }
            return resEnum;
        }
        public static IEnumerable<object> GetValidCodes()
        {
            // Yields every defined code except Stub, boxed as object.
            foreach (PresenceStatusCode e in Enum.GetValues(typeof(PresenceStatusCode)))
            {
                if (e == PresenceStatusCode.Stub)
                    continue;
                yield return e;
            }
        }

        internal static string GetAllInFacilityTypes()
        {
            // Produces a comma-separated list of single-quoted names, such as 'InFacility', one
            // for each valid code in the in-facility range.
            IEnumerable<string> codes = GetValidCodes().Where(x => ((PresenceStatusCode)x).IsInFacility())
                .Select(x => "'" + x.ToString() + "'");
            return string.Join(",", codes);
        }
    }
}
