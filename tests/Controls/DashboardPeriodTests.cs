using System;
using DortaRex.GalsaNex.Controls.Dashboard;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// The dashboards fetch their rows for whole days of the period picked: "Last N days" counts
    /// today, "Previous N days" ends before it, "Next N days" starts today.
    /// </summary>
    public class DashboardPeriodTests
    {
        [Fact]
        public void PeriodsCoverWholeDaysWithOrWithoutToday()
        {
            DateTime today = DateTime.Today, endOfToday = today.AddDays(1).AddSeconds(-1);

            PeriodComboBoxItem.GetDatesForPeriod(PeriodComboBoxItem.PeriodInterval.Last7Days, out var start, out var end);
            Assert.Equal((today.AddDays(-6), endOfToday), (start, end));

            PeriodComboBoxItem.GetDatesForPeriod(PeriodComboBoxItem.PeriodInterval.Previous7Days, out start, out end);
            Assert.Equal((today.AddDays(-7), today.AddSeconds(-1)), (start, end));

            PeriodComboBoxItem.GetDatesForPeriod(PeriodComboBoxItem.PeriodInterval.Next3Days, out start, out end);
            Assert.Equal((today, today.AddDays(3).AddSeconds(-1)), (start, end));
        }
    }
}
