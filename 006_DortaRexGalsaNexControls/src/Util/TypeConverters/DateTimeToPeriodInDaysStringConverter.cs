/*
 * Converts a DateTime to the result of TimeExtensions.PeriodInDays for its date part. Unlike the
 * passed-from-today converter, it hands over the date itself rather than a span to today. Values
 * that are not DateTime, or a target other than string, pass through unchanged.
 */
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.ComponentModel;
using System.Globalization;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    public class DateTimeToPeriodInDaysStringConverter : PrintableDataTypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return DestinationType == destinationType;
        }

        public DateTimeToPeriodInDaysStringConverter()
        {
            DestinationType = typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var dtNullable = value as DateTime?;

            if (destinationType == DestinationType && dtNullable.HasValue)
            {
                return TimeExtensions.PeriodInDays(dtNullable.Value.Date);
            }

            return value;
        }
    }
}
