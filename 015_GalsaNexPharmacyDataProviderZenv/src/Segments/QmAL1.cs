/*
 * Parses an AL1 line through the base splitter and labels its six fields, so "Set ID - AL1" reads
 * element 1. A line that does not start with AL1 throws after the labels are added, and a null
 * line throws in the base constructor first.
 */
using System;

// AL1: Patient Allergy Information
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // AL1: Patient Allergy Information
	public class QmAL1 : BaseMessageStructure
	{
		public QmAL1(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			Names.AddRange(("Set ID - AL1,Allergen Type Code,Allergen Code/Mnemonic/Description,Allergy Severity Code,Allergy Reaction Code,Identification Date").Split(new[] { ',' }));

			if (!rawSegment.StartsWith("AL1"))
			{
                throw new Exception("Not a valid AL1 segment: " + rawSegment);
			}
		}
	}
}
