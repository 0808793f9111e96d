using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    /// <summary>
    /// Only CanConvertTo is overridden, so conversion to string uses TypeConverter's default
    /// ConvertTo.
    /// </summary>
    public class EnumToStringConverter<TEnum> : PrintableDataTypeConverter
        where TEnum : struct, IConvertible, IComparable, IFormattable
    {
        private readonly TEnum? _nullValue;

        public EnumToStringConverter(TEnum? nullValue = null)
        {
            DestinationType = typeof(string);
            _nullValue = nullValue;
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return DestinationType == destinationType;
        }

    }
}
