using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects.Business.Enums;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// The grids and printouts show a list of enum values (a filter's choices) as one text.
    /// </summary>
    public class ControlsConvertersTests
    {
        [Fact]
        public void EnumListShowsDescriptionsJoinedOnce()
        {
            var converter = new EnumListToStringConverter<BowelMovementFilter>();
            var list = new[] { BowelMovementFilter.BowelMovements, BowelMovementFilter.PRNMeds, BowelMovementFilter.BowelMovements };

            Assert.Equal("Bowel Movements, PRN Meds", converter.ConvertTo(null, null, list, typeof(string)));
            Assert.Equal("", converter.ConvertTo(null, null, new BowelMovementFilter[0], typeof(string)));
        }
    }
}
