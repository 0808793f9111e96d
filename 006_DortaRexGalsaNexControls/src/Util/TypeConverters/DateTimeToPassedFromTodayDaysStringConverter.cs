/*
 * Converts a DateTime to the PeriodInDays text of the span from that date's day to today, ignoring
 * the time of day. Values that are not DateTime, or a target other than string, come back
 * unchanged.
 */
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.ComponentModel;
using System.Globalization;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    public class DateTimeToPassedFromTodayDaysStringConverter : PrintableDataTypeConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return DestinationType == destinationType;
        }

        public DateTimeToPassedFromTodayDaysStringConverter()
        {
            DestinationType = typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null or non-DateTime value yields an empty nullable here, so it falls through
            // unchanged.
            var dtNullable = value as DateTime?;

            if (destinationType == DestinationType && dtNullable.HasValue)
            {
                // A future date gives a negative span.
                return DateTime.Today.Subtract(dtNullable.Value.Date).PeriodInDays();
            }

            return value;
        }
    }
}
