/*
 * Parses a DG1 line through the base splitter, labels its fields, and throws for a line that does
 * not start with DG1.
 */
using System;

// DG1: Diagnosis
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // DG1: Diagnosis
	public class QmDG1 : BaseMessageStructure
	{
		public QmDG1(char fieldSeparator, char[] encodingCharacters, string rawSegment)
			: base(fieldSeparator, encodingCharacters, rawSegment)
		{
			// Every label except the last keeps a trailing CRLF after the split, so a lookup must
			// pass it too: GetElementByName("Diagnosis Type\r\n") is label 5 and reads element 6.
			Names.AddRange(("Set ID - DG1\r\n,Diagnosis Coding Method\r\n,Diagnosis Code - DG1\r\n,Diagnosis Description\r\n,Diagnosis Date/Time\r\n,Diagnosis Type\r\n,Major Diagnostic Category"
				+ "\r\n,Diagnostic Related Group\r\n,DRG Approval Indicator\r\n,DRG Grouper Review Code\r\n,Outlier Type\r\n,Outlier Days\r\n,Outlier Cost\r\n,Grouper Version And Type\r\n,Diagnosis Priority\r\n,"
				+ "Diagnosing Clinician\r\n,Diagnosis Classification\r\n,Confidential Indicator\r\n,Attestation Date/Time\r\n,Diagnosis Identifier\r\n,Diagnosis Action Code").Split(new[] { ',' }));

			if (!rawSegment.StartsWith("DG1"))
			{
                throw new Exception("Not a valid DG1 segment: " + rawSegment);
			}
		}
	}
}
