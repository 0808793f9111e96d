/*
 * Maps each PeriodInterval value to the label that PeriodComboBoxItem shows as its Text.
 */
namespace DortaRex.GalsaNex.Controls.Dashboard
{
    public static class PeriodIntervalExt
    {
        /// <summary>
        /// Internal, so only this assembly can call it, even though the class is public.
        /// </summary>
        internal static string AsString(this PeriodComboBoxItem.PeriodInterval periodInterval)
        {
            // One case per enum member. A member added to the enum without a case here shows its
            // bare member name instead of a spaced label.
            switch (periodInterval)
            {
                case PeriodComboBoxItem.PeriodInterval.Today:
                    return "Today";
                case PeriodComboBoxItem.PeriodInterval.Yesterday:
                    return "Yesterday";
                case PeriodComboBoxItem.PeriodInterval.Last3Days:
                    return "Last 3 days";
                case PeriodComboBoxItem.PeriodInterval.Last7Days:
                    return "Last 7 days";
                case PeriodComboBoxItem.PeriodInterval.Last15Days:
                    return "Last 15 days";
                case PeriodComboBoxItem.PeriodInterval.Last30Days:
                    return "Last 30 days";
                case PeriodComboBoxItem.PeriodInterval.Last90Days:
                    return "Last 90 days";
                case PeriodComboBoxItem.PeriodInterval.Last6Months:
                    return "Last 6 months";
                case PeriodComboBoxItem.PeriodInterval.Previous3Days:
                    return "Previous 3 days";
                case PeriodComboBoxItem.PeriodInterval.Previous7Days:
                    return "Previous 7 days";
                case PeriodComboBoxItem.PeriodInterval.Previous14Days:
                    return "Previous 14 days";
                case PeriodComboBoxItem.PeriodInterval.Previous21Days:
                    return "Previous 21 days";
                case PeriodComboBoxItem.PeriodInterval.Previous30Days:
                    return "Previous 30 days";
                case PeriodComboBoxItem.PeriodInterval.Next3Days:
                    return "Next 3 days";
                case PeriodComboBoxItem.PeriodInterval.Next7Days:
                    return "Next 7 days";
                case PeriodComboBoxItem.PeriodInterval.Next14Days:
                    return "Next 14 days";
                case PeriodComboBoxItem.PeriodInterval.Next30Days:
                    return "Next 30 days";
                case PeriodComboBoxItem.PeriodInterval.Next6Months:
                    return "Next 6 months";
                // Values with no case, such as an integer cast to the enum outside its members,
                // fall back to ToString, which gives the number for an undefined value.
                default:
                    return periodInterval.ToString();
            }
        }
    }
}
