/*
 * Parses an RXD line through the base splitter, labels its fields, and throws for a line that does
 * not start with RXD.
 */
using System;

// RXD: Pharmacy/Treatment Dispense
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // RXD: Pharmacy/Treatment Dispense
    public class QmRxd : BaseMessageStructure
    {
        public QmRxd(char fieldSeparator, char[] encodingCharacters, string rawSegment)
            : base(fieldSeparator, encodingCharacters, rawSegment)
        {
            // RXD has no Set ID, and each label except the last, "Dispense Type", keeps its
            // trailing CRLF. Lookups must include it: "Actual Dispense Amount\r\n" is label 3 and
            // reads element 4, while a bare "Actual Dispense Amount" throws.
            Names.AddRange(
                ("Dispense Sub-ID Counter\r\n,Dispense/Give Code\r\n,Date/Time Dispensed\r\n,Actual Dispense Amount\r\n,"
                 + "Actual Dispense Units\r\n,Actual Dosage Form\r\n,Prescription Number\r\n,"
                 + "Number of Refills Remaining\r\n,Dispense Notes\r\n,Dispensing Provider\r\n,"
                 + "Substitution Status\r\n,Total Daily Dose\r\n,Dispense-to Location\r\n,Needs Human Review\r\n,"
                 + "Pharmacy/Treatment Supplier's Special Dispensing Instructions\r\n,"
                 + "Actual Strength\r\n,Actual Strength Unit\r\n,Substance Lot Number\r\n,"
                 + "Substance Expiration Date\r\n,Substance Manufacturer Name\r\n,Indication\r\n,"
                 + "Dispense Package Size\r\n,Dispense Package Size Unit\r\n,Dispense Package Method\r\n,"
                 + "Supplementary Code\r\n,Initiating Location\r\n,Packaging/Assembly Location\r\n,"
                 + "Actual Drug Strength Volume\r\n,Actual Drug Strength Volume Units\r\n,Dispense to Pharmacy\r\n,"
                 + "Dispense to Pharmacy Address\r\n,Pharmacy Order Type\r\n,Dispense Type").Split(new[] { ',' }));
            // An empty line passes the base constructor with no elements and then throws here.
            if (!rawSegment.StartsWith("RXD"))
            {
                throw new Exception("Not a valid RXD segment: " + rawSegment);
            }
        }
    }
}
