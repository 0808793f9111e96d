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
                Assert.Equal("List;Low;High;", selector.Value);

                selector.Value = "Unknown;1";
                Assert.Equal("Number;0;100", selector.Value);
            }
        }
    }
}
