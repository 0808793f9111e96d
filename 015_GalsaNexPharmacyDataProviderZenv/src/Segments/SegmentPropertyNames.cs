/*
 * Holds, as compile-time constants, the readable field names of ten HL7 v2 segments found in
 * pharmacy order and dispense messages, with one comma-separated string per segment. Each string
 * lists names in the segment's field order, so a name's zero-based position plus one gives its
 * field number. No name contains a comma, so splitting on commas gives exactly one entry per
 * field. Some strings are single verbatim lines, while others are joined with a carriage return
 * and line feed before each comma, so those entries need trimming after a split.
 */
namespace GalsaNex.Pharmacy.DataProvider.ZenvoriaRxGensys.Segments
{
   /// <summary>
   /// Only constants are declared here, so there is no instance state, and callers read the lists
   /// through the type name. A constant's text is copied into each assembly that reads it at
   /// compile time, so a changed list only reaches a referencing assembly once that assembly is
   /// recompiled.
   /// </summary>
   public class SegmentPropertyNames
   {
      /// <summary>
      /// Patient identification names, written as one verbatim line with no whitespace around the
      /// commas. For example, splitting on commas puts "Patient Name" at index 4, which is field
      /// PID-5.
      /// </summary>
      public const string PID_NAMES = @"Set ID - PID,Patient ID,Patient Identifier List,Alternate Patient ID - PID,Patient Name,Mother's Maiden Name,Date/Time of Birth,Administrative Sex,Patient Alias,Race,Patient Address,County Code,Phone Number - Home,Phone Number - Business,Primary Language,Marital Status,Religion,Patient Account Number,SSN Number - Patient,Driver's License Number - Patient,Mother's Identifier,Ethnic Group,Birth Place,Multiple Birth Indicator,Birth Order,Citizenship,Veterans Military Status,Nationality,Patient Death Date and Time,Patient Death Indicator,Identity Unknown Indicator,Identity Reliability Code,Last Update Date/Time,Last Update Facility,Species Code,Breed Code,Strain,Production Class Code,Tribal Citizenship";
      /// <summary>
      /// Patient visit names in the same single-line layout, running from "Set ID - PV1" to "Other
      /// Healthcare Provider", with no line breaks to strip.
      /// </summary>
      public const string PV1_NAMES = @"Set ID - PV1,Patient Class,Assigned Patient Location,Admission Type,Preadmit Number,Prior Patient Location,Attending Doctor,Referring Doctor,Consulting Doctor,Hospital Service,Temporary Location,Preadmit Test Indicator,Re-admission Indicator,Admit Source,Ambulatory Status,VIP Indicator,Admitting Doctor,Patient Type,Visit Number,Financial Class,Charge Price Indicator,Courtesy Code,Credit Rating,Contract Code,Contract Effective Date,Contract Amount,Contract Period,Interest Code,Transfer to Bad Debt Code,Transfer to Bad Debt Date,Bad Debt Agency Code,Bad Debt Transfer Amount,Bad Debt Recovery Amount,Delete Account Indicator,Delete Account Date,Discharge Disposition,Discharged to Location,Diet Type,Servicing Facility,Bed Status,Account Status,Pending Location,Prior Temporary Location,Admit Date/Time,Discharge Date/Time,Current Patient Balance,Total Charges,Total Adjustments,Total Payments,Alternate Visit ID,Visit Indicator,Other Healthcare Provider";
      /// <summary>
      /// Common order names, starting at "Order Control" for ORC-1. Unlike most other lists, it has
      /// no leading "Set ID" entry, because the segment itself starts with the control code.
      /// </summary>
      public const string ORC_NAMES = @"Order Control,Placer Order Number,Filler Order Number,Placer Group Number,Order Status,Response Flag,Quantity/Timing,Parent Order,Date/Time of Transaction,Entered By,Verified By,Ordering Provider,Enterer's Location,Call Back Phone Number,Order Effective Date/Time,Order Control Code Reason,Entering Organization,Entering Device,Action By,Advanced Beneficiary Notice Code,Ordering Facility Name,Ordering Facility Address,Ordering Facility Phone Number,Ordering Provider Address,Order Status Modifier,Advanced Beneficiary Notice Override Reason,Filler's Expected Availability Date/Time,Confidentiality Code,Order Type,Enterer Authorization Mode,Parent Universal Service Identifier";
      /// <summary>
      /// Each piece after the first starts with "\r\n," and the line break comes before the comma.
      /// Splitting on ',' therefore leaves a trailing CR LF on every name except the last. For
      /// example, the first two entries become "Quantity/Timing\r\n" and "Give Code\r\n", while the
      /// final entry is plain "Pharmacy Order Type".
      /// </summary>
      public const string RXE_NAMES = "Quantity/Timing" +
         "\r\n,Give Code" +
         "\r\n,Give Amount - Minimum" +
         "\r\n,Give Amount - Maximum" +
         "\r\n,Give Units" +
         "\r\n,Give Dosage Form" +
         "\r\n,Provider's Administration Instructions" +
         "\r\n,Deliver-To Location" +
         "\r\n,Substitution Status" +
         "\r\n,Dispense Amount" +
         "\r\n,Dispense Units" +
         "\r\n,Number Of Refills" +
         "\r\n,Ordering Provider's DEA Number" +
         "\r\n,Pharmacist/Treatment Supplier's Verifier ID" +
         "\r\n,Prescription Number" +
         "\r\n,Number of Refills Remaining" +
         "\r\n,Number of Refills/Doses Dispensed" +
         "\r\n,D/T of Most Recent Refill or Dose Dispensed" +
         "\r\n,Total Daily Dose" +
         "\r\n,Needs Human Review" +
         "\r\n,Pharmacy/Treatment Supplier's Special Dispensing Instructions" +
         "\r\n,Give Per" +
         "\r\n,Give Rate Amount" +
         "\r\n,Give Rate Units" +
         "\r\n,Give Strength" +
         "\r\n,Give Strength Units" +
         "\r\n,Give Indication" +
         "\r\n,Dispense Package Size" +
         "\r\n,Dispense Package Size Unit" +
         "\r\n,Dispense Package Method" +
         "\r\n,Supplementary Code" +
         "\r\n,Original Order Date/Time" +
         "\r\n,Give Drug Strength Volume" +
         "\r\n,Give Drug Strength Volume Units" +
         "\r\n,Controlled Substance Schedule" +
         "\r\n,Formulary Status" +
         "\r\n,Pharmaceutical Substance Alternative" +
         "\r\n,Pharmacy of Most Recent Fill" +
         "\r\n,Initial Dispense Amount" +
         "\r\n,Dispensing Pharmacy" +
         "\r\n,Dispensing Pharmacy Address" +
         "\r\n,Deliver-to Patient Location" +
         "\r\n,Deliver-to Address" +
         "\r\n,Pharmacy Order Type";
      /// <summary>
      /// Note segment names, with just four fields in a single verbatim line.
      /// </summary>
      public const string NTE_NAMES = @"Set ID - NTE,Source of Comment,Comment,Comment Type";
      /// <summary>
      /// Route names, with "Route" as RXR-1, and no Set ID entry ahead of it.
      /// </summary>
      public const string RXR_NAMES = @"Route,Administration Site,Administration Device,Administration Method,Routing Instruction,Administration Site Modifier";
      /// <summary>
      /// Dispense names, built the same way as the RXE list, so every entry except the final
      /// "Dispense Type" ends with CR LF after a split. "Prescription Number" and several
      /// dispensing-instruction names also appear in RXE, so a lookup by name alone cannot tell the
      /// two segments apart.
      /// </summary>
      public const string RXD_NAMES = "Dispense Sub-ID Counter" +
         "\r\n,Dispense/Give Code" +
         "\r\n,Date/Time Dispensed" +
         "\r\n,Actual Dispense Amount" +
         "\r\n,Actual Dispense Units" +
         "\r\n,Actual Dosage Form" +
         "\r\n,Prescription Number" +
         "\r\n,Number of Refills Remaining" +
         "\r\n,Dispense Notes" +
         "\r\n,Dispensing Provider" +
         "\r\n,Substitution Status" +
         "\r\n,Total Daily Dose" +
         "\r\n,Dispense-to Location" +
         "\r\n,Needs Human Review" +
         "\r\n,Pharmacy/Treatment Supplier's Special Dispensing Instructions" +
         "\r\n,Actual Strength" +
         "\r\n,Actual Strength Unit" +
         "\r\n,Substance Lot Number" +
         "\r\n,Substance Expiration Date" +
         "\r\n,Substance Manufacturer Name" +
         "\r\n,Indication" +
         "\r\n,Dispense Package Size" +
         "\r\n,Dispense Package Size Unit" +
         "\r\n,Dispense Package Method" +
         "\r\n,Supplementary Code" +
         "\r\n,Initiating Location" +
         "\r\n,Packaging/Assembly Location" +
         "\r\n,Actual Drug Strength Volume" +
         "\r\n,Actual Drug Strength Volume Units" +
         "\r\n,Dispense to Pharmacy" +
         "\r\n,Dispense to Pharmacy Address" +
         "\r\n,Pharmacy Order Type" +
         "\r\n,Dispense Type";
      /// <summary>
      /// Timing and quantity names, built with the same CR LF pattern, which leaves only the last
      /// entry without a trailing line break. The text "Total occurrence's" is kept exactly as
      /// written, so any match against it has to use the same spelling.
      /// </summary>
      public const string TQ1_NAMES = "Set ID - TQ1" +
         "\r\n,Quantity" +
         "\r\n,Repeat Pattern" +
         "\r\n,Explicit Time" +
         "\r\n,Relative Time and Units" +
         "\r\n,Service Duration" +
         "\r\n,Start date/time" +
         "\r\n,End date/time" +
         "\r\n,Priority" +
         "\r\n,Condition text" +
         "\r\n,Text instruction" +
         "\r\n,Conjunction" +
         "\r\n,Occurrence duration" +
         "\r\n,Total occurrence's";
      /// <summary>
      /// Allergy names, in a single verbatim line that needs no trimming after a split.
      /// </summary>
      public const string AL1_NAMES = @"Set ID - AL1,Allergen Type Code,Allergen Code/Mnemonic/Description,Allergy Severity Code,Allergy Reaction Code,Identification Date";
      /// <summary>
      /// Diagnosis names, built with the CR LF pattern, which leaves only "Diagnosis Action Code"
      /// without a trailing line break. "Diagnosis Code - DG1" keeps its segment suffix, as the Set
      /// ID entries do.
      /// </summary>
      public const string DG1_NAMES = "Set ID - DG1" +
         "\r\n,Diagnosis Coding Method" +
         "\r\n,Diagnosis Code - DG1" +
         "\r\n,Diagnosis Description" +
         "\r\n,Diagnosis Date/Time" +
         "\r\n,Diagnosis Type" +
         "\r\n,Major Diagnostic Category" +
         "\r\n,Diagnostic Related Group" +
         "\r\n,DRG Approval Indicator" +
         "\r\n,DRG Grouper Review Code" +
         "\r\n,Outlier Type" +
         "\r\n,Outlier Days" +
         "\r\n,Outlier Cost" +
         "\r\n,Grouper Version And Type" +
         "\r\n,Diagnosis Priority" +
         "\r\n,Diagnosing Clinician" +
         "\r\n,Diagnosis Classification" +
         "\r\n,Confidential Indicator" +
         "\r\n,Attestation Date/Time" +
         "\r\n,Diagnosis Identifier" +
         "\r\n,Diagnosis Action Code";
   }
}
