using System;
using GalsaNex.Pharmacy.DataInterface;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// When the upload scheduler runs the next import: the next step of the schedule after the
    /// last run, inside the day's window, else the window's start the next day; never for Never.
    /// </summary>
    public class UploadSchedulerConfigTests
    {
        [Fact]
        public void NextRunFollowsScheduleInsideWindow()
        {
            var config = new UploadSchedulerConfig((string)null);
            Assert.Equal(DateTime.MaxValue, config.NextRunTime_All);

            config.ScheduleType_All = "Every 2 Hours";
            config.StartTime_All = DateTime.Today.AddHours(8);
            config.EndTime_All = DateTime.Today.AddHours(18);

            config.LastRunStartTime = DateTime.Today.AddHours(11.5);
            Assert.Equal(DateTime.Today.AddHours(12), config.NextRunTime_All);

            // The window's end is still inside it.
            config.LastRunStartTime = DateTime.Today.AddHours(17);
            Assert.Equal(DateTime.Today.AddHours(18), config.NextRunTime_All);

            config.LastRunStartTime = DateTime.Today.AddHours(18.5);
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(8), config.NextRunTime_All);

            // A step past midnight waits for the next day's start.
            config.LastRunStartTime = DateTime.Today.AddHours(23);
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(8), config.NextRunTime_All);

            Assert.Throws<ArgumentException>(() => config.ScheduleType_Valid = "Every Week");
            Assert.True(config.IsDirty);
        }
    }
}
