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
                Assert.Contains("EndDateTime", order.BrokenRulesCollection.Select(r => r.Property));
                Assert.False(order.IsValid);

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
                int lines = order.TreatmentSchedule.Count;
                TreatmentSchedule line = order.TreatmentSchedule.Add();
                Assert.True(line.IsNew);
                Assert.Equal(lines + 1, order.TreatmentSchedule.Count);
                Assert.Same(line, order.TreatmentSchedule[lines]);
            });
        }
    }
}
