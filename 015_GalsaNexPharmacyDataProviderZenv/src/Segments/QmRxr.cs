/*
 * Parses an RXR line through the base splitter with six plain labels, so "Route" reads element 1
 * and "Administration Site" element 2. Throws for a line that does not start with RXR.
 */
using System;

// RXR: Pharmacy/Treatment Route
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // RXR: Pharmacy/Treatment Route
	public class QmRxr : BaseMessageStructure
	{
		public QmRxr(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			Names.AddRange("Route,Administration Site,Administration Device,Administration Method,Routing Instruction,Administration Site Modifier".Split(new[] { ',' }));

			if (!rawSegment.StartsWith("RXR"))
			{
                throw new Exception("Not a valid RXr segment: " + rawSegment);
			}
		}
	}
}
