/*
 * Converts a sequence of TEnum values to their descriptions joined with ", ", through
 * EnumExtensions.ToDescriptionString. A single enum value, any other value, or a target other than
 * string is returned unchanged, since only IEnumerable<TEnum> matches.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    public class EnumListToStringConverter<TEnum> : PrintableDataTypeConverter
        where TEnum : struct, IConvertible, IComparable, IFormattable
    {
        public EnumListToStringConverter()
        {
            DestinationType = typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return DestinationType == destinationType;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == DestinationType)
            {
                // An array or list of TEnum matches here; a null value fails the cast and is
                // returned as is.
                var enumList = value as IEnumerable<TEnum>;
                if (enumList != null)
                {
                    return EnumExtensions.ToDescriptionString(enumList, ", ");
                }
            }

            return value;
        }
    }
}
