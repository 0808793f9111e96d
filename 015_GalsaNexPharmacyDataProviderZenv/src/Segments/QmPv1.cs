/*
 * Parses a PV1 line through the base splitter, labels its fields, and throws for a line that does
 * not start with PV1.
 */
using System;

// PV1: Patient Visit
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
    // PV1 {ITN} rx patient location/visit segment
    public class QmPv1 : BaseMessageStructure
    {
        public QmPv1(char fieldSeparator, char[] encodingCharacters, string rawSegment)
            : base(fieldSeparator, encodingCharacters, rawSegment)
        {
            // "Assigned Patient Location" is label 2 and reads element 3; "Attending Doctor" reads
            // element 7. The pieces are joined with + before Split, so each piece must end with a
            // comma; without it two labels would merge and every later index would shift.
            Names.AddRange(
                ("Set ID - PV1,Patient Class,Assigned Patient Location,Admission Type,Preadmit Number,Prior Patient Location,Attending Doctor,Referring Doctor,Consulting Doctor,"
                 + "Hospital Service,Temporary Location,Preadmit Test Indicator,Re-admission Indicator,Admit Source,Ambulatory Status,VIP Indicator,Admitting Doctor,"
                 + "Patient Type,Visit Number,Financial Class,Charge Price Indicator,Courtesy Code,Credit Rating,Contract Code,Contract Effective Date,Contract Amount,"
                 + "Contract Period,Interest Code,Transfer to Bad Debt Code,Transfer to Bad Debt Date,Bad Debt Agency Code,Bad Debt Transfer Amount,Bad Debt Recovery Amount,"
                 + "Delete Account Indicator,Delete Account Date,Discharge Disposition,Discharged to Location,Diet Type,Servicing Facility,Bed Status,Account Status,Pending Location,"
                 + "Prior Temporary Location,Admit Date/Time,Discharge Date/Time,Current Patient Balance,Total Charges,Total Adjustments,Total Payments,Alternate Visit ID,Visit Indicator,"
                 + "Other Healthcare Provider").Split(new[] { ',' }));

            // The labels are appended before this check, and a null line has already thrown in the
            // base constructor.
            if (!rawSegment.StartsWith("PV1"))
            {
                throw new Exception("Not a valid PV1 segment: " + rawSegment);
            }
        }
    }
}
