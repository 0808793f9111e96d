using System.Diagnostics.CodeAnalysis;

namespace GalsaNex.Security
{
    public enum PermissionScope
    {
        /// <summary>
        /// These are bit flags. All is 0xFF and covers every defined scope.
        /// </summary>
        FacilityOnly = 0x01,
        PharmacyOnly = 0x02,
        CorporateOnly = 0x04,
        PharmacyCorpOnly = 0x08,
        VendorOnly = 0x10,
        All = 0xFF
    }

    /// <summary>
    /// The various security groups used to compose roles/permission sets
    /// </summary>
    public enum SecurityGroup
    {
        OrderManagement = 0,
        ResidentManagement = 1,
        FacilityAdmin = 2,
        SecurityAdmin = 3,
        RecordingResults = 4,
        Other = 5,
        PharmacyAdmin = 6,
        CorporateAdmin = 7,
        VendorAdmin = 8,
        TaskManagement = 9,
        LabManagement = 10,
        WoundManagement = 11,
        Assessments = 12,
        Analytics = 13,
        Billing = 14,
        LeadsTracking = 15,
        IncidentReports = 16,
        TeltaLorManager = 17
    }

    /// <summary>
    /// Each discrete application-level permission. The list is broken up by security groups.
    /// </summary>
    public enum SecurityRight 
    {
        #region Resident Order Management

        [ViewRight]
        ViewOrders = 1,

        [ViewRight]
        ViewHistory = 2,

        [ViewRight]
        ViewChangeLog,

        EditOrders,

        EditInfoOrders,

        EditTasks,

        EditResults,

        Reorder,

        [ViewRight]
        ViewResidents,

        EditResidents,

        EditFacilitySettings,

        EditInfoLibrary,

        EditOrderLibrary,

        EditUsers,

        EditRoles,

        RecordMedications,

        RecordTreatments,

        RecordBehaviors,

        RecordADLs = 20,

        RecordShiftChange,

        ReceiveMeds,

        RecordDisposition,

        [ViewRight]
        ViewDashboard,

        ReviewOrders,

        [ViewRight]
        ViewPharmacyDashboard,

        SetupInterface,

        SetupFacilities,

        SetupPharmacy,

        SetupCorporation,

        SetupCorporateSecurity,

        EditBuiltInRoles,

        EditFacilityDropdowns,

        SendReceiveMessages,

        [ViewRight]
        ViewMedPass,

        [ViewRight]
        ViewTreatPass,

        [ViewRight]
        ViewBehPass,

        [ViewRight]
        ViewADLPass,

        PreSelectItems,

        EditFaceSheetConfig,

        AcceptProgramUpgrade_RX,

        EditAllPharmacies,

        EditPharmRoles,

        EditChartNotes,

        RecordChartNotes,

        UnlockOrders,

        RequestOrders,

        RecordVitals,

        ExportData,

        ManageResidentDocuments,

        EditNotificationRule,

        [ViewRight]
        ViewResidentDocuments,

        ViewOrgTaskAssignedOnOtherUsers,

        AssignOrgTaskToOtherUsers,

        EditOrgTask,

        ScheduleNewTask,

        LoginAnyFacility,

        LoginAnyPharmacy,

        RecordBowelHealthAndIntakeOutput,

        RecordQuickAdjust,

        EditNonMedOrders,

        /// <summary>
        /// Declared out of order, but the values are explicit. 62 and 63 must stay fixed because
        /// they are indexes into stored profile strings.
        /// </summary>
        RecordLabResults = 63,

        RecordLabs = 62,

        ManageProgramUpgrades = 64,

        GlobalReleaseManager = 65,

        EditNonMedResults = 66,

        CreateWound = 67,

        ResolveWound = 68,

        CompleteAssessment = 69,

        RecordObservation = 70,

        /// <summary>
        /// HISTORICAL: This must not be deleted, changed, or renumbered. It must be left here to remain backwardly compatible.
        /// Reset Facility Security Passwords (slot can be repurposed if needed in a later version)
        /// </summary>
        ResetPasswords = 71,

        ManageSystemConfiguration,

        ManageGlobalConfiguration,

        ManageDocumentation,

        [ViewRight]
        ViewDiagnostics,

        [ViewRight]
        ViewContact,

        EditContact,

        ManageSystemCommunications,

        LoginInternalSite,

        [ViewRight]
        ViewSupportTools,

        PerformSupportLevel1,

        PerformSupportLevel2,

        ManageInterfaceConfiguration,

        [ViewRight]
        ViewSystemConfiguration,

        ManageSystemDeployment,

        ManageInternalBilling,

        ManageInternalSales,

        EditDataReports,

        EditMaintenanceTasks,

        ManageImplementation,

        DeployReports,

        /// <summary>
        /// Values 91 onward are reached only by explicit numbers. Gaps such as 95 to 99 have no
        /// right and show as '.' in profile strings.
        /// </summary>
        ViewAndRecordScheduledMedicationWithinAPOC = 92,

        ViewAndRecordScheduledTreatmentsWithinAPOC,

        /// <summary>
        /// Merging two medication orders whatever their start date (without it, only orders that
        /// started in the last 14 days are merged).
        /// </summary>
        MergeMedicationsAllDates = 94,

        CreatePatientAssessment = 100,

        ViewPatientAssessment,

        #endregion Resident Order Management

        #region Corporate Analytics

        /// <summary>
        /// Each region starts at a fixed base such as 125, 150, 175 or 200, leaving room to add
        /// rights without renumbering.
        /// </summary>
        [ViewRight]
        ViewCorpMetrics = 125,

        ViewInsights,

        EditThresholds,

        EditOrganizationViews,

        #endregion Corporate Analytics

        #region Billing

        [ViewRight]
        ViewBilling = 150,

        EditBilling,

        CreateInvoices,

        #endregion Billing

        #region Leads Tracking

        [ViewRight]
        ViewLeads = 175,

        EditLeads,
        #endregion Leads Tracking

        #region Incident Reporting

        [ViewRight]
        ViewIncidentReport = 200,

        EditIncidentReport,

        AdministerIncidentReport,

        #endregion Incident Reporting

        /// <summary>
        /// Every value must stay at or below PermissionMaskLength, or SecurityInfoCollection.Add
        /// rejects its registration.
        /// </summary>
        AdministerOrganizationForms = 211,

        #region TeltaLor Manager

        ViewResidentAppointment = 212,

        EditResidentAppointment = 213

        #endregion TeltaLor Manager
    }
}
