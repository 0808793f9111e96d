namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    /// <summary>
    /// Tags go into IAdminResult.Properties to switch result-screen behaviour; grouped by the
    /// result kind using them.
    /// </summary>
    public enum AdminResultTags
    {
        //MedicationTreatment
        PRN,
        WitnessRequired,
        ExceptionAcceptable,
        Deletable,
        Holdable,
        EBoxAvailable,
        Controlled,
        InventoryItem,
        Self,
        Route,
        
        //Tasks    
        Task,

        //Physical
        Hazard,

        //have Observation 
        AllowNote,

        AllowInformation,

        //ADL
        StockItem,

        //Vital
        HasVitals,
        HasAmount,

        //Wound Observation
        HasIntervention,
        HasBodyLocation,

        //IntakeOutput
        AllowReasonAndFollowUp,
        HasGivenUnits,

        //Bowel Movement
        HasScaleAmount,

        //Charting Note - reason, 
        DontShowReasonAtStart,

        /// <summary>
        /// Name spelled as it stands; renaming breaks every reference by name.
        /// </summary>
        PromtFollowUpCreation,

        //ReassessmentResult
        ComplitionResult,
        ReasonIsOptional,
        FollowUp,


        //ADL
        HasSlidingScale,

        //MedDisposition do not have any result

        //Prescriber
        HasPrescriber,
        

        // Being utilized on order add / edit screen only
        EquivalentTo,

        /// <summary>
        /// The last three tags, like EquivalentTo, serve the order add and edit screen.
        /// </summary>
        Diagnosis,
        PackageExpires,
        LastResult

    }
}
