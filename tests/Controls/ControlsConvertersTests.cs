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

        /// <summary>
        /// A phone with a long extension, past nineteen digits, is shown as a number and its extension (the 64-bit number
        /// it was read as overflowed: the contacts' phone column and the duplicate contacts' phones threw).
        /// </summary>
        [Fact]
        public void LongPhoneShowsItsExtension()
        {
            var phone = typeof(EnumListToStringConverter<>).Assembly.GetType("DortaRex.GalsaNex.Controls.Util.TypeConverters.StringToPhoneConverter").GetMethod("PhoneNumber");
            Assert.Equal("(555)123-4567 1234567890", phone.Invoke(null, new object[] { "555-123-4567 x 1234567890" }));
        }
    }
}
