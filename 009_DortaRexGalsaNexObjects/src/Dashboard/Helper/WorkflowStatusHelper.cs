/*
 * Converts workflow statuses to and from integers, names and display text, with New as the default
 * status. Unlike the reorder helper, its map holds every defined status.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class WorkflowStatusHelper
    {
        /// <summary>
        /// Public so that callers can compare against the status treated as completed.
        /// </summary>
        public const WorkflowStatus CompletedStatus = WorkflowStatus.Completed;
        private const WorkflowStatus DefaultStatus = WorkflowStatus.New;

        /// <summary>
        /// Adds one entry for each defined WorkflowStatus value, keyed by its integer, for example
        /// Completed mapped to "Completed".
        /// </summary>
        public static IDictionary<int, String> GetMapEnum2String()
        {
            var map_values = new Dictionary<int, String>();

            foreach (WorkflowStatus status in System.Enum.GetValues(typeof(WorkflowStatus)))
                AddEnumValue2Dictionary(map_values, status);

            return map_values;
        }

        public static int GetDefaultStatus()
        {
            return (int)DefaultStatus;
        }

        /// <summary>
        /// The cast does no check, so an out-of-range integer gives an undefined WorkflowStatus
        /// value.
        /// </summary>
        public static WorkflowStatus ConvertBack(int status)
        {
            return (WorkflowStatus) status;
        }

        /// <summary>
        /// Null or empty text gives New. Otherwise the parse ignores case, so "inwork" gives
        /// InWork; unknown names throw.
        /// </summary>
        public static WorkflowStatus ConvertBack(string status)
        {
            return string.IsNullOrEmpty(status)
                ? DefaultStatus
                : (WorkflowStatus) System.Enum.Parse(typeof (WorkflowStatus), status, true);
        }

        public static string Convert2String(WorkflowStatus status)
        {
            switch (status)
            {
                case WorkflowStatus.New: return "New";
                case WorkflowStatus.InWork: return "In Work";
                case WorkflowStatus.Completed: return "Completed";
                default: return status.ToString();
            }
        }

        public static string Convert2ShortString(WorkflowStatus status)
        {
            switch (status)
            {
                case WorkflowStatus.New: return "New";
                case WorkflowStatus.InWork: return "InWork";
                case WorkflowStatus.Completed: return "Completed";
                default: return status.ToString();
            }
        }

        private static void AddEnumValue2Dictionary(IDictionary<int, String> dictionary, WorkflowStatus enumValue)
        {
            // The indexer overwrites a repeated key instead of throwing.
            dictionary[(int) enumValue] = Convert2String(enumValue);
        }
    }
}
