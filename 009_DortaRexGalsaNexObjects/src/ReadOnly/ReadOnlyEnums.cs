namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Kinds of data review rows; stored by name in the review log.
    /// </summary>
    public enum DataReviewType
    {
        None,
        Order,
        NewManual,
        ModifyOrder,
        DiscontinueOrder,
        RedFlaggedOrder,
        ImportRejected,
        RejectedNewImported,
        OrderChangeImported,
        DcImported,
        SchedChangeImported,
        ScheduleChangeImport,
        PatientChanged,
        PatientBeingAdmitted,
        PatientBeingReadmitted,
        PatientBeingDischarged,
        PatientBeingOnLeave,
        PatientReturningFromLeave,
        PatientChangeAdmissionFile,
        PatientChangeReAdmissionFile,
        PatientChangeDischargeFile,
        PatientChangeLeaveFile,
        PatientChangeReturnFile,
        PatientChangeDemoFile
    }

    /// <summary>
    /// Which built-in roles a role list takes in besides the organization's own.
    /// </summary>
    public enum BuiltInFlag
    {
        None,
        IncludeAll,
        IncludeOnlyVisible
    }

    /// <summary>
    /// A report's state for the user: unchanged, new or changed since last seen.
    /// </summary>
    public enum ReportStatus
    {
        Ordinary,
        New,
        Changed
    }

    /// <summary>
    /// State of a home screen button; text that names no state reads as Active.
    /// </summary>
    public enum HomeScreenButtonStatus
    {
        Active,
        OK,
        Success,
        Warning,
        Disabled
    }

    /// <summary>
    /// Entry type of a lab component, stored by name; other text reads as Unknown.
    /// </summary>
    public enum ComponentTypes
    {
        Unknown,
        Number,
        Text
    }

    /// <summary>
    /// How a patient list carries pictures: thumbnails only, or none.
    /// </summary>
    public enum PicturePolicy
    {
        OnlyThumbnail,
        PreventPictureTransfer
    }
}
