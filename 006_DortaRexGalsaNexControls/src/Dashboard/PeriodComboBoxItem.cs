/*
 * Wraps one reporting period as a combo box item and turns a period into a concrete date range.
 * Text comes from the AsString extension, and Value is the enum itself, which the dashboard later
 * hands back as the selected period. The static GetDatesForPeriod works out start and end times
 * from the local date at the moment of the call, so the same period gives different ranges on
 * different days.
 */
using System;

namespace DortaRex.GalsaNex.Controls.Dashboard
{
    public class PeriodComboBoxItem : IComboBoxItem
    {
        #region constructor
        public PeriodComboBoxItem(PeriodInterval periodInterval)
        {
            _periodInterval = periodInterval;
        }

        #endregion
        #region Public Properties

        public string Text
        {
            get
            {
                return _periodInterval.AsString();
            }
        }

        public object Value
        {
            get { return _periodInterval; }
        }
        
        #endregion

        /// <summary>
        /// The hash is the enum's integer value, so two items for the same period give the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)_periodInterval;
        }
        /// <summary>
        /// Both outputs are always set. A value with no case below keeps MinValue and MaxValue, an
        /// unbounded range. Each end time is a midnight minus one second, which makes the range
        /// inclusive to the last whole second. Example, with today as day D: Today runs from D
        /// 00:00:00 to D 23:59:59.
        /// </summary>
        public static void GetDatesForPeriod(PeriodInterval periodInterval, out DateTime startDate, out DateTime endDate)
        {
            startDate = DateTime.MinValue;
            endDate = DateTime.MaxValue;
            switch (periodInterval)
            {
                case PeriodInterval.Today:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                // Ends one second before today's midnight, at 23:59:59 on day D-1.
                case PeriodInterval.Yesterday:
                    startDate = DateTime.Today.AddDays(-1);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                // "Last N days" includes today: the range starts N-1 days back. Last3Days covers
                // D-2, D-1 and D, ending at 23:59:59 today.
                case PeriodInterval.Last3Days:
                    startDate = DateTime.Today.AddDays(-2);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                case PeriodInterval.Last7Days:
                    startDate = DateTime.Today.AddDays(-6);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                case PeriodInterval.Last15Days:
                    startDate = DateTime.Today.AddDays(-14);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                case PeriodInterval.Last30Days:
                    startDate = DateTime.Today.AddDays(-29);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                case PeriodInterval.Last90Days:
                    startDate = DateTime.Today.AddDays(-89);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                // AddMonths keeps the day of the month and moves it to the month's last day when
                // that day does not exist, so the length in days varies.
                case PeriodInterval.Last6Months:
                    startDate = DateTime.Today.AddMonths(-6);
                    endDate = DateTime.Today.AddDays(1).AddSeconds(-1);
                    break;
                // "Previous N days" excludes today: the range starts N days back and ends at
                // 23:59:59 yesterday. Previous3Days covers D-3 through D-1.
                case PeriodInterval.Previous3Days:
                    startDate = DateTime.Today.AddDays(-3);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                case PeriodInterval.Previous7Days:
                    startDate = DateTime.Today.AddDays(-7);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                case PeriodInterval.Previous14Days:
                    startDate = DateTime.Today.AddDays(-14);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                case PeriodInterval.Previous21Days:
                    startDate = DateTime.Today.AddDays(-21);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                case PeriodInterval.Previous30Days:
                    startDate = DateTime.Today.AddDays(-30);
                    endDate = DateTime.Today.AddSeconds(-1);
                    break;
                // "Next N days" starts at today's midnight and counts today: Next3Days covers D,
                // D+1 and D+2.
                case PeriodInterval.Next3Days:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddDays(3).AddSeconds(-1);
                    break;
                case PeriodInterval.Next7Days:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddDays(7).AddSeconds(-1);
                    break;
                case PeriodInterval.Next14Days:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddDays(14).AddSeconds(-1);
                    break;
                case PeriodInterval.Next30Days:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddDays(30).AddSeconds(-1);
                    break;
                case PeriodInterval.Next6Months:
                    startDate = DateTime.Today;
                    endDate = DateTime.Today.AddMonths(6).AddSeconds(-1);
                    break;
            }

        }
        #region Public types

        /// <summary>
        /// Declaration order sets the integer values, Today = 0 upward, which GetHashCode returns.
        /// Each member needs a matching case in GetDatesForPeriod and in AsString.
        /// </summary>
        public enum PeriodInterval
        {
            /// <summary>
            /// Today
            /// </summary>
            Today,
            /// <summary>
            /// Yesterday
            /// </summary>
            Yesterday,
            /// <summary>
            /// Last 3 days
            /// </summary>
            Last3Days,
            /// <summary>
            /// Last 7 days
            /// </summary>
            Last7Days,
            /// <summary>
            /// Last 15 days
            /// </summary>
            Last15Days,
            /// <summary>
            /// Last 30 days
            /// </summary>
            Last30Days,
            /// <summary>
            /// Last 90 days
            /// </summary>
            Last90Days,
            /// <summary>
            /// Last 6 months
            /// </summary>
            Last6Months,
            /// <summary>
            /// Previous 3 days
            /// </summary>
            Previous3Days,
            /// <summary>
            /// Previous 7 days
            /// </summary>
            Previous7Days,
            /// <summary>
            /// Previous 14 days
            /// </summary>
            Previous14Days,
            /// <summary>
            /// Previous 21 days
            /// </summary>
            Previous21Days,
            /// <summary>
            /// Previous 30 days
            /// </summary>
            Previous30Days,
            /// <summary>
            /// Next 3 days
            /// </summary>
            Next3Days,
            /// <summary>
            /// Next 7 days
            /// </summary>
            Next7Days,
            /// <summary>
            /// Next 14 days
            /// </summary>
            Next14Days,
            /// <summary>
            /// Next 30 days
            /// </summary>
            Next30Days,
            /// <summary>
            /// Next 6 months
            /// </summary>
            Next6Months,
        }

        #endregion Public types

        #region private members
        /// <summary>
        /// Set once in the constructor; it is the item's only state.
        /// </summary>
        private readonly PeriodInterval _periodInterval;

        #endregion private members
    }
    
}
