using System.Xml;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// The rules an imported administration schedule must meet before the engine saves it.
    /// </summary>
    public class ScheduleDataTests
    {
        private static ScheduleData Schedule(string innerXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<AdminSchedule>" + innerXml + "</AdminSchedule>");
            return new ScheduleData(doc.DocumentElement);
        }

        [Fact]
        public void ScheduleNeedsFrequencyTimeAndValidDays()
        {
            Assert.True(Schedule("<Daily>Y</Daily><TimeOfDay>08:00</TimeOfDay>").Validate());
            Assert.True(Schedule("<Daily>Y</Daily><TimeOfDay>1045P</TimeOfDay>").Validate());

            ScheduleData noFrequency = Schedule("<TimeOfDay>08:00</TimeOfDay>");
            Assert.False(noFrequency.Validate());
            Assert.Contains("No Schedule Frequency", noFrequency.ValidationIssues.ToString());

            Assert.False(Schedule("<Daily>Y</Daily><TimeOfDay>7-3</TimeOfDay>").Validate());
            // A loose time with no such minute (9:60 AM) reads as no time, as other unreadable times do.
            Assert.False(Schedule("<Daily>Y</Daily><TimeOfDay>960A</TimeOfDay>").Validate());
            Assert.False(Schedule("<DaysOfMonth>1,30</DaysOfMonth><TimeOfDay>08:00</TimeOfDay>").Validate());

            // All seven weekdays become a daily schedule.
            ScheduleData allDays = Schedule("<Sunday>Y</Sunday><Monday>Y</Monday><Tuesday>Y</Tuesday><Wednesday>Y</Wednesday>" +
                                            "<Thursday>Y</Thursday><Friday>Y</Friday><Saturday>Y</Saturday><TimeOfDay>20:00</TimeOfDay>");
            Assert.True(allDays.Validate());
            Assert.True(allDays.Daily);
            Assert.False(allDays.DaysOfWeekSelected);

            // A pharmacy's half tablet, read and written again on a computer whose culture writes decimals with a comma.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                ScheduleData half = Schedule("<Daily>Y</Daily><TimeOfDay>08:00</TimeOfDay><Dosage>0.5</Dosage>");
                decimal read = half.Dosage;
                half.Dosage = 1.5m;
                Assert.Equal(new[] { 0.5m, 1.5m }, new[] { read, half.Dosage });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
