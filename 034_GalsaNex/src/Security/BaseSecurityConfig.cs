/*
 * Builds the full table of security rights by adding one SecurityInfo entry per right to a
 * SecurityInfoCollection, each with a SecurityGroup and a display title. RegisterRights is the
 * public entry point; it calls eight protected registration methods in a fixed order, and each one
 * appends to the same collection the caller passed in. An entry may name alternative rights and a
 * right to inherit from, and the shape of the trailing arguments picks the AddItem overload in
 * SecurityRightsExtensions. Entries refer to each other only by enum value, and several refer to
 * rights that are added later in the same run.
 */
namespace GalsaNex.Security
{
    /// <summary>
    /// Has only static members, and the registration methods are protected, so a derived class can
    /// call them to build its own combination of right sets.
    /// </summary>
    public class BaseSecurityConfig
    {
        /// <summary>
        /// Nothing here creates or clears the collection, so the finished contents are whatever the
        /// caller supplied plus every entry added by the eight calls below.
        /// </summary>
        public static void RegisterRights(SecurityInfoCollection securityRights)
        {
            // Client rights go in first, but some of them point forward: EditAllPharmacies
            // inherits from PerformSupportLevel2, which RegisterCsmRights only adds in the next
            // call.
            RegisterClientRights(securityRights);
            RegisterCsmRights(securityRights);
            // RegisterCorpConsoleRights has an empty body, so this call leaves the collection
            // unchanged.
            RegisterCorpConsoleRights(securityRights);
            // Each remaining call adds one small module's rights, and their in-code range comments
            // (Assessments 100-124 through Incident Reports 200-209) match the SecurityGroupRange
            // fields.
            RegisterAssessmentRights(securityRights);
            RegisterInsightsRights(securityRights);
            RegisterBillingRights(securityRights);
            RegisterSalesCrmRights(securityRights);
            RegisterIncidentRights(securityRights);
        }

        /// <summary>
        /// Adds the base rights, grouped under the comment headers by SecurityGroup. The argument
        /// shape sets the meaning: a bare array lists alternative rights, a single trailing right
        /// is the inherit-from right, and an array or right followed by another right gives the
        /// alternatives first and the inherit-from right second.
        /// </summary>
        protected static void RegisterClientRights(SecurityInfoCollection rights)
        {
            //Base 1-99 ("GalsaNex Base Security")
            //Order Management
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.ViewOrders, @"View All Orders",
                new[] {SecurityRight.EditOrders, SecurityRight.ReviewOrders,
                SecurityRight.ViewHistory, SecurityRight.Reorder,
                SecurityRight.EditInfoOrders, SecurityRight.EditResults, SecurityRight.ViewChangeLog});
            // A one-element array still selects the alternatives overload, so ReviewOrders is an
            // alternative to EditOrders and not its inherit-from right. Compare EditNonMedOrders
            // on the next line, where a bare EditOrders is an inherit-from right.
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditOrders, @"Edit Meds, Treatments, and Vitals", new[] {SecurityRight.ReviewOrders});
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditNonMedOrders, @"Edit ADLs and Behaviours", SecurityRight.EditOrders);
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.Reorder, @"Request Reorders");
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditInfoOrders, @"Edit Info Orders");
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditTasks, @"Edit Tasks");
            // EditChartNotes inherits from EditResults, which is only added on the following line,
            // so a reference can come before the entry it names.
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditChartNotes, @"Edit Charting Notes", SecurityRight.EditResults);
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditResults, @"Insert and Edit Med and Treatment Results");
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.EditNonMedResults, @"Insert and Edit Non-Med Results", SecurityRight.EditResults);
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.ReviewOrders, @"Review Orders");
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.RequestOrders, @"Request New Orders", SecurityRight.EditOrders);
            // ViewHistory lists EditResults as its only alternative, and ViewOrders above also
            // lists it, so one right can be an alternative for several entries.
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.ViewHistory, @"View Admin. History", new[] {SecurityRight.EditResults});
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.ViewChangeLog, @"View Change Log");
            // Uses the three-argument overload, so this entry gets no inherit-from right, and this
            // call sets no AlternativeRights value.
            rights.AddItem(SecurityGroup.OrderManagement, SecurityRight.MergeMedicationsAllDates, @"Merge Medications of All Dates");

            //Resident Management
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.ViewResidents, @"View Residents", new[] {SecurityRight.EditResidents, SecurityRight.ViewOrders, SecurityRight.EditOrders, SecurityRight.EditInfoOrders});
            // EditResidents has neither alternatives nor an inherit-from right, yet many later
            // entries inherit from it: ManageResidentDocuments, RecordLabResults, EditContact,
            // ViewCorpMetrics, and the billing, incident and leads rights.
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.EditResidents, @"Edit Residents");
            // Array then right: ManageResidentDocuments becomes the sole alternative and
            // ViewResidents the inherit-from right.
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.ViewResidentDocuments, @"View Resident Documents", new[] { SecurityRight.ManageResidentDocuments }, SecurityRight.ViewResidents);
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.ManageResidentDocuments, @"Manage Resident Documents", SecurityRight.EditResidents);
            // Two bare rights select the single-alternative overload, which wraps
            // EditResidentAppointment in a one-element array and takes ViewResidents as the
            // inherit-from right. ViewContact, ViewPatientAssessment, ViewLeads and EditBilling
            // use the same shape.
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.ViewResidentAppointment, @"View Resident Appointment", SecurityRight.EditResidentAppointment, SecurityRight.ViewResidents);
            // EditResidentAppointment inherits from EditTasks in the OrderManagement group, so
            // inheritance links are not limited to one group.
            rights.AddItem(SecurityGroup.ResidentManagement, SecurityRight.EditResidentAppointment, @"Edit Resident Appointment", SecurityRight.EditTasks);

            //Facility Admin
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditFacilitySettings, @"Edit $(Facility) Settings", SecurityRight.LoginAnyPharmacy);
            // EditFacilityDropdowns inherits from EditFacilitySettings, which inherits from
            // LoginAnyPharmacy. The chain then runs LoginAnyPharmacy to EditAllPharmacies to
            // PerformSupportLevel2 to ManageInterfaceConfiguration to ManageGlobalConfiguration to
            // ManageImplementation to ManageSystemConfiguration, and ends at EditBuiltInRoles,
            // which has no inherit-from right.
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditFacilityDropdowns, @"Edit $(Facility) Drop-downs", SecurityRight.EditFacilitySettings);
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditInfoLibrary, @"Edit Info Orders Library");
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditOrderLibrary, @"Edit Orders Library");
            // EditFaceSheetConfig inherits from EditFacilityDropdowns, so it sits one step further
            // down the same chain as the drop-downs right.
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditFaceSheetConfig, @"Edit Face Sheet Settings", SecurityRight.EditFacilityDropdowns);
            rights.AddItem(SecurityGroup.FacilityAdmin,
                SecurityRight.ExportData, @"Export Data", SecurityRight.EditFacilitySettings);
            rights.AddItem(SecurityGroup.FacilityAdmin, 
                SecurityRight.EditNotificationRule, @"Edit Notification Rules", SecurityRight.EditFacilitySettings);
            rights.AddItem(SecurityGroup.FacilityAdmin, SecurityRight.ManageProgramUpgrades, @"Manage Program Upgrades", SecurityRight.EditFacilitySettings);

            //Task Management
            rights.AddItem(SecurityGroup.TaskManagement, SecurityRight.ViewOrgTaskAssignedOnOtherUsers, @"View All Facility Tasks", SecurityRight.ViewDashboard);
            // EditOrgTask inherits from EditOrderLibrary, a FacilityAdmin right. The other task
            // rights inherit from ViewDashboard, which is only added further down under the Other
            // header.
            rights.AddItem(SecurityGroup.TaskManagement, SecurityRight.EditOrgTask, @"Edit Facility Tasks", SecurityRight.EditOrderLibrary);
            rights.AddItem(SecurityGroup.TaskManagement, SecurityRight.AssignOrgTaskToOtherUsers,
                @"Assign Facility Task To Other Users", SecurityRight.ViewDashboard);
            rights.AddItem(SecurityGroup.TaskManagement, SecurityRight.ScheduleNewTask, @"Schedule new Task", SecurityRight.ViewDashboard);

            //Security Administration
            rights.AddItem(SecurityGroup.SecurityAdmin, SecurityRight.EditUsers, @"Edit Users");
            rights.AddItem(SecurityGroup.SecurityAdmin, SecurityRight.EditRoles, @"Edit Roles and Teams");
            // ResetPasswords lists EditUsers as its only alternative instead of inheriting from
            // it.
            rights.AddItem(SecurityGroup.SecurityAdmin, SecurityRight.ResetPasswords, @"Reset Passwords", new[] {SecurityRight.EditUsers});

            //Recording (Scheduled) Task Results
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewMedPass, @"View Med $(Pass)",
                new[] {SecurityRight.RecordMedications, SecurityRight.PreSelectItems});
            // ViewMedPass above names RecordMedications and PreSelectItems as alternatives, and
            // PreSelectItems itself inherits from RecordMedications further down.
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordMedications, @"Record Medications");
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewAndRecordScheduledMedicationWithinAPOC,
                @"View and record scheduled medications within APOC");
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewTreatPass, @"View Treatment $(Pass)",
                new[] {SecurityRight.RecordTreatments});
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordTreatments, @"Record Treatments");
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewAndRecordScheduledTreatmentsWithinAPOC,
                @"View and record scheduled treatments within APOC");
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewBehPass, @"View Behavior $(Pass)",
                new[] {SecurityRight.RecordBehaviors});
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordBehaviors, @"Record Behaviors");
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.PreSelectItems, @"Pre-Select Pass Items",
                SecurityRight.RecordMedications);
            // RecordADLs inherits from RecordMedications, not from a treatment right, even though
            // ViewADLPass below is tied to ViewTreatPass.
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordADLs, @"Record ADLs",
                SecurityRight.RecordMedications);
            // Unlike the med, treatment and behaviour pass rights, ViewADLPass also has an
            // inherit-from right, ViewTreatPass, alongside its one alternative, RecordADLs.
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.ViewADLPass, @"View ADL Pass", 
                new[] {SecurityRight.RecordADLs}, SecurityRight.ViewTreatPass);
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordChartNotes, @"Record Charting Notes",
                SecurityRight.RecordMedications);
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordVitals, @"Record Vital Signs",
                SecurityRight.RecordMedications);
            // RecordBowelHealthAndIntakeOutput inherits from RecordChartNotes, which in turn
            // inherits from RecordMedications, making a two-step chain.
            rights.AddItem(SecurityGroup.RecordingResults, SecurityRight.RecordBowelHealthAndIntakeOutput,
                @"Record Bowel Health and Intake/Output", SecurityRight.RecordChartNotes);

            //Other Security Rights
            rights.AddItem(SecurityGroup.Other, SecurityRight.RecordShiftChange, @"Record $(Shift Change)");
            // RecordQuickAdjust inherits from RecordShiftChange, the right added just above it.
            rights.AddItem(SecurityGroup.Other, SecurityRight.RecordQuickAdjust, @"Record Quick-Adjust in $(Shift Change)",
                SecurityRight.RecordShiftChange);
            rights.AddItem(SecurityGroup.Other, SecurityRight.ReceiveMeds, @"$(Receive Meds)/$(Cycle Fill)");
            rights.AddItem(SecurityGroup.Other, SecurityRight.RecordDisposition, @"Record $(Med Disposition)s");
            // ViewDashboard is added without an inherit-from right. The task rights above and
            // three of the analytics rights inherit from it.
            rights.AddItem(SecurityGroup.Other, SecurityRight.ViewDashboard, @"View Dashboard");
            rights.AddItem(SecurityGroup.Other, SecurityRight.SendReceiveMessages, @"Send and Receive Messages", SecurityRight.ViewResidents);

            //QuickRX
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.ViewPharmacyDashboard, @"View Dashboard");
            // Titles need not be unique: ViewPharmacyDashboard above has the same title, "View
            // Dashboard", as ViewDashboard, so entries are told apart only by their SecurityRight
            // value.
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.SetupInterface, @"Administer Interface");
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.SetupFacilities, @"Setup Facilities");
            // SetupPharmacy, and EditPharmRoles below, inherit from EditAllPharmacies, a
            // VendorAdmin right added later in this method.
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.SetupPharmacy, @"Edit Pharmacy Settings", SecurityRight.EditAllPharmacies);
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.AcceptProgramUpgrade_RX, @"Upgrade GalsaNex", SecurityRight.SetupInterface);
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.EditPharmRoles, @"Edit Pharmacy User Roles", SecurityRight.EditAllPharmacies);
            rights.AddItem(SecurityGroup.PharmacyAdmin, SecurityRight.UnlockOrders, @"Unlock Orders for Facility", SecurityRight.SetupFacilities);

            //QuickCorpConsole
            rights.AddItem(SecurityGroup.CorporateAdmin, SecurityRight.SetupCorporation, @"Edit Corporation Settings");
            rights.AddItem(SecurityGroup.CorporateAdmin, SecurityRight.SetupCorporateSecurity, @"Edit Corporate Users/Roles");

            //Full Vendor Rights
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.EditBuiltInRoles, @"Edit Built-in Roles");
            // EditAllPharmacies inherits from PerformSupportLevel2, which RegisterCsmRights adds
            // only after this method returns.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.EditAllPharmacies, @"Edit ALL Pharmacies", SecurityRight.PerformSupportLevel2);
            // LoginAnyFacility inherits from LoginAnyPharmacy on the next line. LoginInternalSite
            // in RegisterCsmRights inherits from LoginAnyFacility, which extends the same chain.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.LoginAnyFacility, @"Login to any Facility", SecurityRight.LoginAnyPharmacy);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.LoginAnyPharmacy, @"Login to any Pharmacy", SecurityRight.EditAllPharmacies);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.GlobalReleaseManager, @"Global Release Manager", SecurityRight.EditAllPharmacies);

            //Lab Management
            rights.AddItem(SecurityGroup.LabManagement, SecurityRight.RecordLabs, @"Record Labs", SecurityRight.RecordMedications);
            // The two lab rights inherit from different bases: RecordLabs from RecordMedications
            // and RecordLabResults from EditResidents.
            rights.AddItem(SecurityGroup.LabManagement, SecurityRight.RecordLabResults, @"Record Lab Results", SecurityRight.EditResidents);

            //Wound Management
            rights.AddItem(SecurityGroup.WoundManagement, SecurityRight.CreateWound, @"Create Wound", SecurityRight.EditOrders);
            rights.AddItem(SecurityGroup.WoundManagement, SecurityRight.ResolveWound, @"Resolve Wound", SecurityRight.EditOrders);
            rights.AddItem(SecurityGroup.WoundManagement, SecurityRight.CompleteAssessment, @"Complete Assessment", SecurityRight.EditOrders);
            // Three wound rights inherit from EditOrders, while RecordObservation inherits from
            // RecordMedications.
            rights.AddItem(SecurityGroup.WoundManagement, SecurityRight.RecordObservation, @"Record Observation", SecurityRight.RecordMedications);
        }

        /// <summary>
        /// Adds no entries, but RegisterRights still calls it in third place.
        /// </summary>
        protected static void RegisterCorpConsoleRights(SecurityInfoCollection rights)
        {
        }
        /// <summary>
        /// Adds the TeltaLor Manager and vendor rights.
        /// </summary>
        protected static void RegisterCsmRights(SecurityInfoCollection rights)
        {
            //***Vendor and TeltaLor Manager
            //TeltaLor Manager
            rights.AddItem(SecurityGroup.TeltaLorManager, SecurityRight.AdministerOrganizationForms,
                @"Administer Organisation Forms", SecurityRight.EditFacilitySettings);

            // Although it sits under the TeltaLor Manager header, ManageInternalSales is a
            // VendorAdmin right. It inherits from EditBuiltInRoles, which RegisterClientRights
            // added earlier.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageInternalSales, @"Manage Internal Sales", SecurityRight.EditBuiltInRoles);

            //Vendor Administration
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageSystemDeployment, @"Manage System Deployment", SecurityRight.EditBuiltInRoles);
            // This is the deployment branch under ManageSystemDeployment: EditMaintenanceTasks and
            // EditDataReports inherit from it, and DeployReports inherits from EditDataReports.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.EditMaintenanceTasks, @"Edit Maintenance Tasks", SecurityRight.ManageSystemDeployment);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.EditDataReports, @"Edit Data Reports", SecurityRight.ManageSystemDeployment);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.DeployReports, @"Deploy Reports", SecurityRight.EditDataReports);

            // ManageSystemConfiguration starts a second branch under EditBuiltInRoles. Each entry
            // that follows inherits from one above it, and ManageGlobalConfiguration feeds both
            // ManageSystemCommunications and ManageInterfaceConfiguration.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageSystemConfiguration, @"Manage System Configuration", SecurityRight.EditBuiltInRoles);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageImplementation, @"Manage Implementation", SecurityRight.ManageSystemConfiguration);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageInternalBilling, @"Manage Internal Billing", SecurityRight.ManageImplementation);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageGlobalConfiguration, @"Manage Global Configuration", SecurityRight.ManageImplementation);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageSystemCommunications, @"Manage System Communications", SecurityRight.ManageGlobalConfiguration);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageDocumentation, @"Manage Documentation", SecurityRight.ManageSystemCommunications);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ManageInterfaceConfiguration, @"Manage Interface Configuration", SecurityRight.ManageGlobalConfiguration);

            //System Support
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.PerformSupportLevel2, @"Perform Support Level 2", SecurityRight.ManageInterfaceConfiguration);
            // The support rights chain downward: PerformSupportLevel1 inherits from
            // PerformSupportLevel2, then the view rights inherit from PerformSupportLevel1 or
            // ViewDiagnostics.
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.PerformSupportLevel1, @"Perform Support Level 1", SecurityRight.PerformSupportLevel2);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ViewSystemConfiguration, @"View System Congifuration", SecurityRight.PerformSupportLevel1);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ViewDiagnostics, @"View Diagnostics", SecurityRight.PerformSupportLevel1);
            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.ViewSupportTools, @"View Support Tools", SecurityRight.ViewDiagnostics);

            rights.AddItem(SecurityGroup.VendorAdmin, SecurityRight.LoginInternalSite, @"Login Internal Site", SecurityRight.LoginAnyFacility);

            //Contact Information
            rights.AddItem(SecurityGroup.FacilityAdmin, SecurityRight.ViewContact, @"View Shared Contacts", SecurityRight.EditContact, SecurityRight.ViewResidents);
            // These contact entries are FacilityAdmin rights added from the vendor method.
            // ViewContact above has EditContact as its alternative and ViewResidents as its
            // inherit-from right, and EditContact inherits from EditResidents.
            rights.AddItem(SecurityGroup.FacilityAdmin, SecurityRight.EditContact, @"Edit Shared Contacts", SecurityRight.EditResidents);
        }

        protected static void RegisterAssessmentRights(SecurityInfoCollection rights)
        {
            //Assessments 100-124				
            rights.AddItem(SecurityGroup.Assessments, SecurityRight.ViewPatientAssessment, @"View Patient Assessments", SecurityRight.CreatePatientAssessment, SecurityRight.ViewResidents);
            // CreatePatientAssessment inherits from ViewResidents, the same inherit-from right as
            // ViewPatientAssessment, which also lists it as an alternative.
            rights.AddItem(SecurityGroup.Assessments, SecurityRight.CreatePatientAssessment, @"Create Patient Assessments", SecurityRight.ViewResidents);
        }

        /// <summary>
        /// RegisterRights calls this last, after the sales CRM rights.
        /// </summary>
        protected static void RegisterIncidentRights(SecurityInfoCollection rights)
        {
            //Incident Reports 200-209
            rights.AddItem(SecurityGroup.IncidentReports, SecurityRight.ViewIncidentReport, @"View Incidents", 
                new[] {SecurityRight.EditIncidentReport, SecurityRight.AdministerIncidentReport}, SecurityRight.ViewResidents);
            rights.AddItem(SecurityGroup.IncidentReports, SecurityRight.EditIncidentReport, @"Edit Incidents", SecurityRight.EditResidents);
            // AdministerIncidentReport inherits from EditFacilitySettings, not from another
            // incident right. ViewIncidentReport above lists both incident rights below it as
            // alternatives.
            rights.AddItem(SecurityGroup.IncidentReports, SecurityRight.AdministerIncidentReport, @"Administer All Incidents", SecurityRight.EditFacilitySettings);
        }

        protected static void RegisterInsightsRights(SecurityInfoCollection rights)
        {
            //Analytics 125-149
            rights.AddItem(SecurityGroup.Analytics, SecurityRight.ViewCorpMetrics, @"View Corporate Insights", SecurityRight.EditBilling, SecurityRight.EditResidents);
            // ViewInsights takes an array of two alternatives plus ViewDashboard as its
            // inherit-from right. ViewCorpMetrics above takes the single alternative EditBilling,
            // a right that RegisterBillingRights only adds in a later call.
            rights.AddItem(SecurityGroup.Analytics, SecurityRight.ViewInsights, @"View Insights", new[] {SecurityRight.EditThresholds, SecurityRight.EditOrganizationViews},
                SecurityRight.ViewDashboard);
            rights.AddItem(SecurityGroup.Analytics, SecurityRight.EditThresholds, @"Edit Thresholds", SecurityRight.ViewDashboard);
            rights.AddItem(SecurityGroup.Analytics, SecurityRight.EditOrganizationViews, @"Edit Organization Views", SecurityRight.ViewDashboard);
        }

        protected static void RegisterBillingRights(SecurityInfoCollection rights)
        {
            //Billing 150-174
            rights.AddItem(SecurityGroup.Billing, SecurityRight.ViewBilling, @"View Patient Billing", 
                new[] {SecurityRight.EditBilling, SecurityRight.CreateInvoices}, SecurityRight.EditResidents);
            // EditBilling has CreateInvoices as its only alternative and EditResidents as its
            // inherit-from right. CreateInvoices itself inherits from EditFacilitySettings rather
            // than from another billing right.
            rights.AddItem(SecurityGroup.Billing, SecurityRight.EditBilling, @"Edit Patient Billing", SecurityRight.CreateInvoices, SecurityRight.EditResidents);
            rights.AddItem(SecurityGroup.Billing, SecurityRight.CreateInvoices, @"Create Patient Invoices", SecurityRight.EditFacilitySettings);
        }

        protected static void RegisterSalesCrmRights(SecurityInfoCollection rights)
        {
            //***Sales CRM
            //Leads Tracking 175-199
            rights.AddItem(SecurityGroup.LeadsTracking, SecurityRight.ViewLeads, @"View Leads", SecurityRight.EditLeads, SecurityRight.ViewResidents);
            // EditLeads inherits from EditResidents. ViewLeads above inherits from ViewResidents
            // and lists EditLeads as its alternative.
            rights.AddItem(SecurityGroup.LeadsTracking, SecurityRight.EditLeads, @"Edit Leads", SecurityRight.EditResidents);
        }
    }
}
