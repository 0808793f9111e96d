using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Controls.Dashboard
{
    public static class SortingGroupingExt
    {
        /// <summary>
        /// Display label of a sort choice in the dashboards' "Sort by" box.
        /// </summary>
        internal static string AsString(this Sorting sorting)
        {
            switch (sorting)
            {
                case Sorting.None:
                    return "None";
                case Sorting.TreatmentName:
                    return "Name";
                case Sorting.ScheduledDateTime:
                    return "Time";
                default:
                    return sorting.ToString();
            }
        }

        /// <summary>
        /// Display label of a grouping choice in the dashboards' "Group by" box.
        /// </summary>
        internal static string AsString(this Grouping grouping)
        {
            switch (grouping)
            {
                case Grouping.None:
                    return "None";
                case Grouping.ResidentName:
                    return "Resident";
                case Grouping.ScheduledDateTime:
                    return "Time";
                default:
                    return grouping.ToString();
            }
        }
    }
}
