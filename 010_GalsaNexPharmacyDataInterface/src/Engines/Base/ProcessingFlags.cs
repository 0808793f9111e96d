namespace GalsaNex.Pharmacy.DataInterface.Engines.Base
{
    /// <summary>Numeric listing of all processing events </summary>
    /// <remarks>Base is not used to identify negative side of these events</remarks>
    public enum ProcessingFlags
    {
        /// <summary>
        /// Values are grouped in tens by subject: 10 data, 20 to 44 patients, 50 to 57 order
        /// matching, 60 to 68 ignored orders, 70 and up order handling.
        /// </summary>
        NoFacilityPatients = 10,  // Pharmacy did not send down any patients, can't process this data

        PatientMatchById = 20,
        PatientMatchByFullNameDOB = 21,
        PatientMatchByLastNameDOB = 22,
        PatientMatchBySSNDOB = 23,
        PatientMatchByIdButNotALCId = 24,
        PatientIsPseudo = 25,
        PatientIgnoreNoActiveOrders = 30,
        PatientIgnoreInActive = 31,
        PatientIdChanged = 40,
        PatientCreated = 41,
        PatientMedCartAssigned = 42,

        OrderMatchByUniqueId = 50,
        OrderMatchByRx = 51,
        OrderMatchByOldRx = 52,
        OrderMatchByOldUniqueId = 53,
        OrderMatchBySmartFlip = 54,
        OrderMatchByRequestId = 55,
        OrderMatchByGpi = 56,
        OrderMatchByAltPharmacyRXCode = 57,

        OrderIgnoreInvalid = 60, // data explicity mark valid=0
        OrderIgnoreInsertOnly = 61,
        OrderIgnoreOldRX = 62,
        OrderIgnoreAlreadyDC = 63,
        OrderIgnoreSupply = 64,
        OrderIgnoreInvalidRequest = 65,
        OrderIgnoreNoReorderMatch = 66,
        OrderIgnoreHold = 67,
        OrderIgnoreIsLocked = 68,

        OrderPreventFlip = 70,  // If a writeback update, prevent the web service from writing this data back down
        OrderCannotReactivate = 71,  // If a writeback update, prevent the web service from writing this data back down
        OrderFlipped = 72,
        OrderFlippedWithNewRXOnly = 73,

        OrderDCAsSupply = 74,
        OrderDCInactivePatient = 75,
        FlagPharmExtendEndDate = 76,
        OneDayOrderExtendedEndTime = 77,
        OrderAlreadyDCApproved = 78,

        OrderReorderReponseProcessed = 79,
        OrderNotUpdatedForInactivePatient = 80,
        OrderReviewNotSetForInactivePatient = 81,
        OrderReviewSet = 82,
        /// <summary>
        /// Members from here on have no explicit value and count up from 82, so OrderInvertedDates
        /// is 83; inserting or reordering them shifts every later value.
        /// </summary>
        OrderInvertedDates,
        DuplicateIdCorrected,
        PatientReactivatedByPharmacy,
        OrderDcOnlyMatchByUniqueId,
        OrderOeOnlyBarcodeUpdated, // The OE found a match to the Dispense only by Unique ID, but the barcode did not match and was updated on the OEM
        OrderZpiSchedCleaned, // Logged when we set schedule for Inactive
        OrderReorderDenied,   // Logged when we deny a reorder as inactive

        /// <summary>
        /// Continues the implicit numbering, giving 90.
        /// </summary>
        NoChangesDetected,  // Pharmacy Update Data file did not contain new information from the previous file update
        SmartFlipDisabled,     // User has disable smart flip functionality on the update, skipping
    }
}
