/*
 * Parses an NTE line through the base splitter, labels its four fields so that "Comment" reads
 * element 3, and throws for a line that does not start with NTE.
 */
using System;

// NTE: Notes and Comments
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // NTE: Notes and Comments
	public class QmNte : BaseMessageStructure
	{
		public QmNte(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			Names.AddRange(("Set ID - NTE,Source of Comment,Comment,Comment Type".Split(new[] { ',' })));

			if (!rawSegment.StartsWith("NTE"))
			{
                throw new Exception("Not a valid Nte segment: " + rawSegment);
			}
		}
	}
}
