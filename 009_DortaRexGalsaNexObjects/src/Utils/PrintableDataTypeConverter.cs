/*
 * A type converter that only adds a settable destination type.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class PrintableDataTypeConverter : TypeConverter
    {
        public Type DestinationType { get; set; }
    }
}
