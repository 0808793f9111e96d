/*
 * The first test checks the end-before-start rule of a medication order inside
 * DataPortalTests.RunInDomain. Two tests check schedule lines that are added to an order and
 * compared between orders under ObjectsDatabase.Run. The last test builds a monthly weekday
 * schedule code and lists its dates with no database.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using GalsaNex.Tests.Core;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// An order (a medication treatment) may not end before it starts.
    /// </summary>
    public class TreatmentTests
    {
        [Fact]
        public void OrderEndingBeforeItStartsIsNotValid()
        {
            DataPortalTests.RunInDomain(_ =>
            {
                var order = Treatment.Create<MedicationTreatment>(Guid.NewGuid());
                order.StartDateTime = DateTime.Today;
                order.EndDateTime = DateTime.Today.AddDays(-1);
                // The broken rule is tied to the EndDateTime property.
                Assert.Contains("EndDateTime", order.BrokenRulesCollection.Select(r => r.Property));
                Assert.False(order.IsValid);

                // Moving the end date to a week after the start clears the rule, so validity is
                // rechecked when the date is set.
                order.EndDateTime = DateTime.Today.AddDays(7);
                Assert.True(order.IsValid);
            });
        }

        [Fact]
        public void ScheduleLineAddedToAnOrderJoinsItsSchedule()
        {
            ObjectsDatabase.Run(() =>
            {
                var order = Treatment.Create<MedicationTreatment>(Guid.NewGuid());
                // The count is taken first, because a new order may already hold schedule lines.
                int lines = order.TreatmentSchedule.Count;
                TreatmentSchedule line = order.TreatmentSchedule.Add();
                Assert.True(line.IsNew);
                Assert.Equal(lines + 1, order.TreatmentSchedule.Count);
                // The new line is appended at index lines, the old count.
                Assert.Same(line, order.TreatmentSchedule[lines]);
            });
        }

        [Fact]
        public void TwoEqualWeekdaySchedulesOnEachSideMatch()
        {
            ObjectsDatabase.Run(() =>
            {
                var current = Treatment.Create<MedicationTreatment>(Guid.NewGuid());
                var next = Treatment.Create<MedicationTreatment>(Guid.NewGuid());
                // The loop adds lines alternately, leaving each order with two Monday-only lines
                // in the same order.
                foreach (var order in new[] { current, next, current, next })
                {
                    TreatmentSchedule line = order.TreatmentSchedule.Add();
                    line.Daily = false;
                    line.Monday = true;
                }
                Assert.True(TreatmentScheduleHelper.IsSchedulesMatchDeeply(current.TreatmentSchedule, next.TreatmentSchedule));
                Assert.True(TreatmentScheduleHelper.IsSchedulesMatch(current.TreatmentSchedule, next.TreatmentSchedule));

                // Changing one day on the last line of one side is enough to stop both deep and
                // plain matching.
                next.TreatmentSchedule.Last().Tuesday = true;
                Assert.False(TreatmentScheduleHelper.IsSchedulesMatchDeeply(current.TreatmentSchedule, next.TreatmentSchedule));
                Assert.False(TreatmentScheduleHelper.IsSchedulesMatch(current.TreatmentSchedule, next.TreatmentSchedule));
            });
        }

        [Fact]
        public void MonthlyWeekdayScheduleGivesItsFirstDoseInTheOrdersStartMonth()
        {
            // 1st Monday every 2 months, for an order starting 1 March 2025, over a window from
            // 15 February: the first dose is on Monday 3 March.
            string code = TreatmentSchedule.AdvancedScheduleHelper.GetScheduleCode(1, 2, 2);
            // Trace: the first dose is Monday 3 March, since February's dates fall before the
            // order starts; April is skipped by the two-month interval, and the next dose is
            // Monday 5 May.
            DateTime[] dates = TreatmentSchedule.AdvancedScheduleHelper.GetListOfValidDates(code,
                new DateTime(2025, 2, 15), new DateTime(2025, 5, 31), new DateTime(2025, 3, 1), new DateTime(2025, 3, 1));
            Assert.Equal(new[] { new DateTime(2025, 3, 3), new DateTime(2025, 5, 5) }, dates);
        }
    }
}
