/*
 * Parses a TQ1 line through the base splitter, labels its fields, and throws for a line that does
 * not start with TQ1.
 */
using System;

// TQ1: Timing/Quantity
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
	public class QmTq1 : BaseMessageStructure
	{
        public QmTq1(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			// Each label except "Total occurrence's" keeps a trailing CRLF, so "Quantity\r\n" is
			// label 1 and reads element 2.
			Names.AddRange(("Set ID - TQ1\r\n,Quantity\r\n,Repeat Pattern\r\n,Explicit Time\r\n,Relative Time and Units\r\n,Service Duration\r\n,Start date/time\r\n,End date/time\r\n,Priority\r\n,Condition text\r\n,Text instruction\r\n,Conjunction\r\n,Occurrence duration\r\n,Total occurrence's").Split(new[] { ',' }));

			if (!rawSegment.StartsWith("TQ1"))
			{
                throw new Exception("Not a valid TQ1 segment: " + rawSegment);
			}
		}
	}
}
