/*
 * Parses an ORC line through the base splitter, labels its fields, and throws for a line that does
 * not start with ORC.
 */
using System;

// ORC: Common Order
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // ORC: Common Order
    public class QmOrc : BaseMessageStructure
    {
        public QmOrc(char fieldSeparator, char[] encodingCharacters, string rawSegment)
            : base(fieldSeparator, encodingCharacters, rawSegment)
        {
            // ORC has no Set ID, so "Order Control" is label 0 and reads element 1, and "Ordering
            // Provider" (label 11) reads element 12.
            Names.AddRange(
                ("Order Control,Placer Order Number,Filler Order Number,Placer Group Number,Order Status,Response Flag,Quantity/Timing,Parent Order,Date/Time of Transaction,Entered By,Verified By,"
                 + "Ordering Provider,Enterer's Location,Call Back Phone Number,Order Effective Date/Time,Order Control Code Reason,Entering Organization,Entering Device,Action By,Advanced Beneficiary Notice Code,"
                 + "Ordering Facility Name,Ordering Facility Address,Ordering Facility Phone Number,Ordering Provider Address,Order Status Modifier,Advanced Beneficiary Notice Override Reason,Filler's Expected Availability Date/Time,"
                 + "Confidentiality Code,Order Type,Enterer Authorization Mode,Parent Universal Service Identifier").Split(new[] { ',' }));

            // The labels are appended before this check, and a null line has already thrown in the
            // base constructor.
            if (!rawSegment.StartsWith("ORC"))
            {
                throw new Exception("Not a valid ORC segment: " + rawSegment);
            }
        }
    }
}
