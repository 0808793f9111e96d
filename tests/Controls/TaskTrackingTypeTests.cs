using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FacilityTasks;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// A facility task's tracking option is stored as text ("type;options"); the task result
    /// dialog reads a number's range and a list's choices back from it.
    /// </summary>
    public class TaskTrackingTypeTests
    {
        [Fact]
        public void TrackingOptionKeepsANumbersRangeAndAListsChoices()
        {
            using (var selector = new TypeSelectorForTrackingOption())
            {
                selector.Value = "Number;5;20";
                Assert.Equal("Number;5;20", selector.Value);

                selector.Value = "List;Low;High";
                Assert.Equal("List;Low;High", selector.Value);

                selector.Value = "Unknown;1";
                Assert.Equal("Number;0;100", selector.Value);
            }
        }

        /// <summary>
        /// A task's overdue period of 0 shown after one of 2 hours keeps Hours, and 3 typed there is stored as 3 hours (it was
        /// stored as 3 minutes while the unit still read Hours).
        /// </summary>
        [Fact]
        public void OverduePeriodTypedAfterZeroKeepsTheShownUnit()
        {
            using (var period = new OverduePeriodControl())
            {
                period.OverdueMinutes = 120;
                period.OverdueMinutes = 0;
                ScreenHost.Field<TextBox>(period, "txtAmount").Text = "3";
                typeof(OverduePeriodControl).GetMethod("txtAmount_Validating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(period, new object[] { null, new CancelEventArgs() });
                Assert.Equal("Hours 180", ScreenHost.Field<ComboBox>(period, "cbMeasureType").SelectedItem + " " + period.OverdueMinutes);
            }
        }
    }
}
