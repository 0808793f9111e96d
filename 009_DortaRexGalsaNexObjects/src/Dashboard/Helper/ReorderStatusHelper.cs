/*
 * Converts reorder statuses to and from integers, names and display text. It also builds the
 * integer-to-label map of the statuses offered when a status is changed. Requested is the default
 * for both GetDefaultStatus and empty text input.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class ReorderStatusHelper
    {
        private const ReorderStatus DefaultStatus = ReorderStatus.Requested;

        /// <summary>
        /// Goes through every defined ReorderStatus value, keeps the five that UsedAtChangeStatus
        /// allows, and keys each label by its integer value. For example, InWork maps to "In Work".
        /// </summary>
        public static IDictionary<int, String> GetMapEnum2String()
        {
            var map_values = new Dictionary<int, String>();

            foreach (ReorderStatus status in System.Enum.GetValues(typeof(ReorderStatus)))
                if (UsedAtChangeStatus(status))
                    AddEnumValue2Dictionary(map_values, status);

            return map_values;
        }

        public static int GetDefaultStatus()
        {
            return (int)DefaultStatus;
        }

        /// <summary>
        /// The cast does no check. An integer with no matching member still gives a ReorderStatus
        /// value, and Convert2String shows that value as its number.
        /// </summary>
        public static ReorderStatus ConvertBack(int status)
        {
            return (ReorderStatus)status;
        }

        /// <summary>
        /// Null or empty text gives Requested. Any other text goes to Enum.Parse without
        /// ignoreCase, so the name must match exactly. Numeric text such as "3" is accepted, and an
        /// unknown name throws.
        /// </summary>
        public static ReorderStatus ConvertBack(string status)
        {
            return string.IsNullOrEmpty(status) ? DefaultStatus : (ReorderStatus)System.Enum.Parse(typeof(ReorderStatus), status);
        }

        /// <summary>
        /// Labels for display. Members not listed fall back to their enum name.
        /// </summary>
        public static string Convert2String(ReorderStatus status)
        {
            switch (status)
            {
                case ReorderStatus.None: return "None";
                case ReorderStatus.InWork: return "In Work";
                case ReorderStatus.Filled: return "Filled";
                case ReorderStatus.FilledByOtherPharm: return "Filled by Other Pharmacy";
                case ReorderStatus.ReceivedByPharmacy: return "Received by pharmacy";
                case ReorderStatus.Rejected: return "Rejected";
                case ReorderStatus.Requested: return "Requested";
                case ReorderStatus.SentToPharmacy: return "Sent to pharmacy";
                case ReorderStatus.NewRxRequired: return "New Prescription Required";
                case ReorderStatus.NoRefillsRemaining: return "No Refills Remaining";
                case ReorderStatus.RefillTooSoon: return "Refill Too Soon";
                default: return status.ToString();
            }
        }

        /// <summary>
        /// The short form is the member name without spaces. The statuses that are not listed come
        /// out the same way through ToString.
        /// </summary>
        public static string Convert2ShortString(ReorderStatus status)
        {
            switch (status)
            {
                case ReorderStatus.None: return "None";
                case ReorderStatus.InWork: return "InWork";
                case ReorderStatus.Filled: return "Filled";
                case ReorderStatus.FilledByOtherPharm: return "FilledByOtherPharm";
                case ReorderStatus.ReceivedByPharmacy: return "ReceivedByPharmacy";
                case ReorderStatus.Rejected: return "Rejected";
                case ReorderStatus.Requested: return "Requested";
                case ReorderStatus.SentToPharmacy: return "SentToPharmacy";
                default: return status.ToString();
            }
        }

        private static void AddEnumValue2Dictionary(IDictionary<int, String> dictionary, ReorderStatus enumValue)
        {
            // Uses the indexer instead of Add, so an enum alias with a repeated integer value
            // overwrites the earlier entry instead of throwing.
            dictionary[(int)enumValue] = Convert2String(enumValue);
        }

        /// <summary>
        /// Lists the only statuses that GetMapEnum2String puts in the selectable map; every other
        /// status is left out.
        /// </summary>
        private static bool UsedAtChangeStatus(ReorderStatus status)
        {
            switch (status)
            {
                case ReorderStatus.Requested:
                case ReorderStatus.InWork:
                case ReorderStatus.Rejected:
                case ReorderStatus.Filled:
                case ReorderStatus.FilledByOtherPharm:
                    return true;

                default: return false;
            }
        }
    }
}
