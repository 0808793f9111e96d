/*
 * Helps work with the OrderChangesFilter flags: it tests whether a filter contains a change and
 * gives each change a text name.
 */
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class OrderChangesFilterHelper
    {
        /// <summary>
        /// Returns true only when every bit of orderChange is also set in filter; a zero
        /// orderChange always matches.
        /// </summary>
        public static bool ContainsChange(OrderChangesFilter filter, OrderChangesFilter orderChange)
        {
            return (filter & orderChange) == orderChange;
        }

        public static string ToString(OrderChangesFilter orderChange)
        {
            switch (orderChange)
            {
                case OrderChangesFilter.OrderChange: return "OrderChange";
                case OrderChangesFilter.ScheduleChange: return "ScheduleChange";
                default: return orderChange.ToString();
            }
        }
    }
}
