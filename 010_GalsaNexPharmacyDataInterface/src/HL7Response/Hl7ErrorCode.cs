/*
 * Code sets used when building HL7 acknowledgments: application-level error reasons, numeric HL7
 * error conditions, MSA.1 acknowledgment codes and ERR.4 severities. For the last two, the member
 * names are the HL7 code letters and the numbers only order them.
 */
namespace GalsaNex.Pharmacy.DataInterface.HL7Response
{
    /// <summary>
    /// Defined Application Error Codes
    /// </summary>
    public enum ApplicationErrorCode
    {
        NA = 0,
        InvalidMessage = 1,
        FailedInitialValidation = 2,
        FailedToAddFacility = 3,
        FailedAuthentication = 4,
        FacilityNotFound = 5,
        Security = 6,
        SaveTreatmentError = 7,
        AddFacilitySaveError = 8
    }

    /// <summary>
    /// Defined HL7 Error Codes
    /// </summary>
    public enum Hl7ErrorCode
    {
        MessageAccepted = 0,
        /// <summary>
        /// Codes in the 100s describe segment and field problems in the received message; those
        /// from 200 on describe unsupported values or application-side conditions.
        /// </summary>
        SegmentSequenceError = 100,
        RequiredFieldMissing = 101,
        DataTypeError = 102,
        TableValueNotFound = 103,
        ValueTooLong = 104,
        MissingSegment = 105,
        UnsupportedMessageType = 200,
        UnsupportedEventCode = 201,
        UnsupportedProcessingId = 202,
        UnsupportedVersionId = 203,
        UnknownKeyIdentifier = 204,
        DuplicateKeyIdentifier = 205,
        ApplicationRecordLocked = 206,
        ApplicationInternalError = 207,
        PharmacyDoesNotExist = 208,
        MessageControlIdMissing = 209,
        FacilityAlreadyExists = 210,
        FailedToParseMessage = 211
    }

    /// <summary>
    /// Defined MSA.1 Acknowledgment codes
    /// </summary>
    public enum MsaAcknowledgementCode
    {
        /// <summary>
        /// AA, AE and AR are application accept, error and reject; the C-prefixed codes are the
        /// commit-level equivalents.
        /// </summary>
        AA = 0,
        AE = 1,
        AR = 2,
        CA = 3,
        CE = 4,
        CR = 5
    }

    /// <summary>
    /// Defined ERR.4 Severity Codes
    /// </summary>
    public enum ErrSeverity
    {
        NA = 0,
        W = 1,
        I = 2,
        E = 3,
        F = 4
    }

    
}
