using DortaRex.GalsaNex.Objects.Business.Enums;
using System;
using System.ComponentModel;
using System.Globalization;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    /// <summary>
    /// An enum value converts to its Description (TypeConverter's default gave the member name,
    /// StageII for Stage II); any other value as TypeConverter's default does.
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

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return value is Enum enumValue ? enumValue.Description() : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
