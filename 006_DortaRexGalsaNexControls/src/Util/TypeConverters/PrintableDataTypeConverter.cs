/*
 * Adds the DestinationType that ReportPrinter passes to ConvertTo for each printed column value.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Util.TypeConverters
{
    public class PrintableDataTypeConverter : TypeConverter
    {
        public Type DestinationType { get; set; }
    }
}
