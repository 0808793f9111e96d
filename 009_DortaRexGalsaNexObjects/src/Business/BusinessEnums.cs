/*
 * Declares enums for codes, statuses, flags and kinds used by business records. Many members carry
 * display text in a Description attribute. The numbers are mostly explicit, so each member keeps a
 * fixed value whatever order members are declared in.
 */
using System;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// NotSpecific is 0, so default(CodeStatus) is NotSpecific; Unknown is a separate member with
    /// the value 10.
    /// </summary>
    public enum CodeStatus
    {
        [Description("-- Not Specified --")]
        NotSpecific = 0,
        [Description("FULL CODE")]
        FullCode = 1,
        [Description("DO NOT RESUSCITATE")]
        DoNotResuscitate = 2,
        [Description("REFER TO MEDICAL ORDERS")]
        ReferToMedicalOrders = 3,
        [Description("DNR COMFORT CARE ARREST")]
        DNRCC_ARREST = 4,
        [Description("DNR COMFORT CARE")]
        DNRCC = 5,
        [Description("REFER TO ORDERS (MOLST)")]
        ReferToMOLST = 6,
        [Description("Do Not Attempt Resuscitation")]
        DNAR_UK = 7,
        [Description("Do Not Attempt Cardiopulmonary Resuscitation")]
        DNACPR_UK = 8,
        [Description("Allow Natural Death")]
        AND_UK = 9,
        [Description("UNKNOWN")]
        Unknown = 10,
    }
    
    public enum PPERequired
    {
        [Description("-- Not Specified --")]
        NotSpecific = 0,
        [Description("Standard")]
        Standard = 1,
        [Description("Contact")]
        Contact = 2,
        [Description("Droplet")]
        Droplet = 3,
        [Description("Airborne")]
        Airborne = 4
    }

    /// <summary>
    /// Values are grouped in ranges 0–4, 10–13 and 20–21. A new member needs an unused number,
    /// because the same number would name two members.
    /// </summary>
    public enum ReorderStatus
    {
        [Description("Undefined")]
        None = 0,
        [Description("Requested")]
        Requested = 1,
        [Description("Sent to Pharmacy")]
        SentToPharmacy = 2,
        [Description("Received by Pharmacy")]
        ReceivedByPharmacy = 3,
        [Description("In work")]
        InWork = 4,
        [Description("Rejected")]
        Rejected = 10,
        [Description("Refill too soon")]
        RefillTooSoon = 11,
        [Description("No refills remaining")]
        NoRefillsRemaining = 12,
        [Description("New RX required")]
        NewRxRequired = 13,
        [Description("Filled")]
        Filled = 20,
        [Description("Filled by other Pharmacy")]
        FilledByOtherPharm = 21
    }
    /// <summary>
    /// Values are powers of two so they combine as flags; STAT | AllowSubstitutions is 5, and
    /// HasFlag tests each bit.
    /// </summary>
    [Flags]
    public enum RequestFields
    {
        STAT = 1,
        DoNotFill = 2,
        AllowSubstitutions = 4
    }

    public enum DocumentReferenceType
    {
      Treatment = 0, // An OrderTreatment record
      Patient = 1, // A Patient record
      Facility = 2,
      FacilityTask = 3,
      LabResult = 4,
      Wound = 5,
      WoundAssessment = 6,
      PatientAppointment = 7
    }

    /// <summary>
    /// Values are implicit from 0, so inserting a member changes the numbers of all members after
    /// it.
    /// </summary>
    public enum MimeType
    {
        ImageGif,
        ImageJpeg,
        ImagePng,
        ImageTiff,
        TextPlain,
        ApplicationPdf,
        Unknown
    };

    [Serializable]
    public enum GenderType
    {
        Female = 0,
        Male = 1
    }

    /// <summary>
    /// NotSelected is 0, so an unset HazardFlag reads as NotSelected.
    /// </summary>
    public enum HazardFlag
    { 
        [Description("-- SELECT --")]
        NotSelected = 0,
        [Description("Universal")]
        Universal = 1,
        [Description("Low")]
        Low = 2,
        [Description("Moderate")]
        Moderate = 3,
        [Description("High")]
        High = 4
    }

    /// <summary>
    /// Members 0–4 share names and numbers with ReorderStatus, but the later values differ:
    /// Rejected is 22 here and 10 there. Converting between the two enums by number is therefore
    /// wrong above 4.
    /// </summary>
    public enum RequestStatus
    {
        None = 0,
        Requested = 1,        
        SentToPharmacy = 2,
        ReceivedByPharmacy = 3,
        InWork = 4,
        Completed = 20,
        Cancelled = 21,
        Rejected = 22,
        Filled = 23
    }
}
