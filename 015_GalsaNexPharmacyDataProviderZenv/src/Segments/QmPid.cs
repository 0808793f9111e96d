/*
 * Parses a PID line through the base splitter, labels its fields, and throws for a line that does
 * not start with PID.
 */
using System;

// PID: Patient Identification
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    //PID {ITN}, Rx patient demographics segment
    public class QmPid : BaseMessageStructure
    {
        public QmPid(char fieldSeparator, char[] encodingCharacters, string rawSegment)
            : base(fieldSeparator, encodingCharacters, rawSegment)
        {
            // "Patient Name" is label 4 and so reads element 5; "Date/Time of Birth" reads element
            // 7. A label not in this list throws, while a listed field missing from the line reads
            // as empty.
            Names.AddRange(
                ("Set ID - PID,Patient ID,Patient Identifier List,Alternate Patient ID - PID,Patient Name,Mother's Maiden Name,Date/Time of Birth,Administrative Sex,Patient Alias,Race,"
                 + "Patient Address,County Code,Phone Number - Home,Phone Number - Business,Primary Language,Marital Status,Religion,Patient Account Number,SSN Number - Patient,Driver's License Number - Patient,"
                 + "Mother's Identifier,Ethnic Group,Birth Place,Multiple Birth Indicator,Birth Order,Citizenship,Veterans Military Status,Nationality,Patient Death Date and Time,Patient Death Indicator,"
                 + "Identity Unknown Indicator,Identity Reliability Code,Last Update Date/Time,Last Update Facility,Species Code,Breed Code,Strain,Production Class Code,Tribal Citizenship").Split(new[] { ',' }));

            // An empty line passes the base constructor with no elements and then throws here.
            if (!rawSegment.StartsWith("PID"))
            {
                throw new Exception("Not a valid PID segment: " + rawSegment);
            }
        }
    }
}
