/*
 * Parses an RXE line through the base splitter, labels its fields, and throws for a line that does
 * not start with RXE.
 */
using System;

// RXE: Pharmacy/Treatment Encoded Order
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // RXE: Pharmacy/Treatment Encoded Order
	public class QmRxe : BaseMessageStructure
	{
		public QmRxe(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			// Labels start at Quantity/Timing with no Set ID. Each label except the last,
			// "Pharmacy Order Type", keeps its CRLF, so "Give Code\r\n" is label 1 and reads
			// element 2, and "Number Of Refills\r\n" is label 11 and reads element 12.
			Names.AddRange(("Quantity/Timing\r\n,Give Code\r\n,Give Amount - Minimum\r\n,Give Amount - Maximum\r\n,Give Units\r\n,"
					+ "Give Dosage Form\r\n,Provider's Administration Instructions\r\n,Deliver-To Location\r\n,Substitution Status\r\n,Dispense Amount\r\n,"
					+ "Dispense Units\r\n,Number Of Refills\r\n,Ordering Provider's DEA Number\r\n,Pharmacist/Treatment Supplier's Verifier ID\r\n,Prescription Number\r\n,"
					+ "Number of Refills Remaining\r\n,Number of Refills/Doses Dispensed\r\n,D/T of Most Recent Refill or Dose Dispensed\r\n,Total Daily Dose\r\n,Needs Human Review\r\n,"
					+ "Pharmacy/Treatment Supplier's Special Dispensing Instructions\r\n,Give Per\r\n,Give Rate Amount\r\n,Give Rate Units\r\n,Give Strength\r\n,"
					+ "Give Strength Units\r\n,Give Indication\r\n,Dispense Package Size\r\n,Dispense Package Size Unit\r\n,Dispense Package Method\r\n,Supplementary Code\r\n,"
					+ "Original Order Date/Time\r\n,Give Drug Strength Volume\r\n,Give Drug Strength Volume Units\r\n,Controlled Substance Schedule\r\n,Formulary Status\r\n,"
					+ "Pharmaceutical Substance Alternative\r\n,Pharmacy of Most Recent Fill\r\n,Initial Dispense Amount\r\n,Dispensing Pharmacy\r\n,Dispensing Pharmacy Address\r\n,"
					+ "Deliver-to Patient Location\r\n,Deliver-to Address\r\n,Pharmacy Order Type").Split(new[] { ',' }));

			// The labels are appended before this check, and a null line has already thrown in the
			// base constructor.
			if (!rawSegment.StartsWith("RXE"))
			{
                throw new Exception("Not a valid RXE segment: " + rawSegment);
			}
		}
	}
}
