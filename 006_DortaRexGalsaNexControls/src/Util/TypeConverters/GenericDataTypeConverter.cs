using System;
using System.ComponentModel;
using System.Globalization;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    /// <summary>
    /// Generic type converter that allows converting from T to an optional destination type
    /// </summary>
    /// <typeparam name="T">Source type for converter</typeparam>
    /// <typeparam name="R">Destination type of converter, default is T. If destination type is specified, use the ConvertTo methods for conversion</typeparam>
    public class GenericDataTypeConverter<T, R> : PrintableDataTypeConverter
    {
        private Func<T, R> _funcCallback;
        private Func<T, ITypeDescriptorContext, R> _funcCallbackWithContext;
        private Func<T, ITypeDescriptorContext, CultureInfo, R> _funcCallbackWithContextAndCulture;

        /// <summary>
        /// Instantiate the generic converter to convert T to the given destination type.
        /// Use the delegate methods to provide the conversion function.
        /// </summary>
        public GenericDataTypeConverter()
        {
            DestinationType = typeof(R);
        }

        /// <summary>
        /// Instantiate the generic converter to convert T to R.
        /// </summary>
        /// <param name="convertFunction"></param>
        public GenericDataTypeConverter(Func<T, R> convertFunction)
            : this()
        {
            _funcCallback = convertFunction;
        }

        /// <summary>
        /// Instantiate the generic converter to convert T to the given destination type.
        /// Use two parameter version to get TypeDescriptorContext for extended conversion.
        /// </summary>
        /// <param name="convertFunction"></param>
        public GenericDataTypeConverter(Func<T, ITypeDescriptorContext, R> convertFunction)
            : this()
        {
            _funcCallbackWithContext = convertFunction;
        }

        /// <summary>
        /// Instantiate the generic converter to convert T to the given destination type.
        /// Use three parameter version to get TypeDescriptorContext and CultureInfo for extended conversion.
        /// </summary>
        /// <param name="convertFunction"></param>
        public GenericDataTypeConverter(Func<T, ITypeDescriptorContext, CultureInfo, R> convertFunction)
            : this()
        {
            _funcCallbackWithContextAndCulture = convertFunction;
        }

        /// <summary>
        /// Converts from type T to destinationType if it is set to R or if the callback function is implemented.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // A null value is never an instance of T, so the callbacks never receive null. It and
            // values of other types are returned as given.
            if (destinationType != DestinationType || !(value is T)) return value;

            var val = (T)value;
            // Each constructor sets only one callback. The parameterless constructor sets none,
            // and then the value comes back unchanged.
            if (_funcCallback != null) return _funcCallback(val);
            if (_funcCallbackWithContext != null) return _funcCallbackWithContext(val, context);
            if (_funcCallbackWithContextAndCulture != null) return _funcCallbackWithContextAndCulture(val, context, culture);
            return value;
        }
    }
}
