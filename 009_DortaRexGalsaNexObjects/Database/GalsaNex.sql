-- The GalsaNex database in SQLite, for the program's SQLite connection type (SQL Server is the
-- product's database; Core's SQLiteAdapter turns the program's T-SQL into SQLite's dialect).
-- Every table and column that 009's NHibernate mappings, its SQL resources and the programs' own
-- SQL text use. Column types are the SQL Server names, which SQLite takes as written and which
-- System.Data.SQLite reads back as the .NET types the code expects (Guid, int, bool, DateTime).
-- Keys are the mapped identifiers; a default or a trigger stands where the code leaves a value to
-- the database.

CREATE TABLE AttachmentsInfo (
    Guid UNIQUEIDENTIFIER,
    PRIMARY KEY (Guid)
);

CREATE TABLE BannedPassword (
    [key] NVARCHAR(100),
    PRIMARY KEY ([key])
);

-- The drug database of the UK (BNF): its drugs (VMP), packs (VMPP) and branded packs (AMPP).
CREATE TABLE BnfDrug (
    VmpId NVARCHAR(20),
    AmppId NVARCHAR(20),
    VmppId NVARCHAR(20),
    Title NVARCHAR(255),
    DrugForm NVARCHAR(100),
    DrugStrength NVARCHAR(100),
    PackTitle NVARCHAR(255),
    BrandTitle NVARCHAR(255)
);

CREATE TABLE ClientApp (
    Id UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    CustomerTypeCodes NVARCHAR(30),
    DefaultClientAppReleaseId UNIQUEIDENTIFIER,
    FirstDownloadLocation NVARCHAR(500),
    InstallUrl NVARCHAR(500),
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    ProductCode NVARCHAR(50),
    ProductName NVARCHAR(100),
    SecondDownloadLocation NVARCHAR(500),
    UpdateFileFormat NVARCHAR(100),
    PRIMARY KEY (Id)
);

CREATE TABLE ClientAppOrganizationHold (
    Id UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    ClientAppId UNIQUEIDENTIFIER,
    ClientAppReleaseId UNIQUEIDENTIFIER,
    IsDeleted BIT,
    Notes NVARCHAR(255),
    CreatedByUserId UNIQUEIDENTIFIER,
    LastModifiedUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE ClientAppOrganizationRelease (
    Id UNIQUEIDENTIFIER,
    ClientAppId UNIQUEIDENTIFIER,
    ClientAppReleaseId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    IsDowngradeForced BIT,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    Notes NVARCHAR(255),
    OrganizationId UNIQUEIDENTIFIER,
    PRIMARY KEY (Id)
);

CREATE TABLE ClientAppOrganizationReleaseLog (
    Id UNIQUEIDENTIFIER,
    ClientAppReleaseId UNIQUEIDENTIFIER,
    Notes NVARCHAR(1000),
    OrganizationId UNIQUEIDENTIFIER,
    ReleasedByUserId UNIQUEIDENTIFIER,
    ReleasedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE ClientAppOrganizationReleaseSchedule (
    Id UNIQUEIDENTIFIER,
    IsCompleted BIT,
    OrganizationId UNIQUEIDENTIFIER,
    ClientAppReleaseId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    ReleasedDateTime DATETIME,
    ScheduledDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE ClientAppRelease (
    Id UNIQUEIDENTIFIER,
    BugsFixedText NVARCHAR(255),
    ClientAppId UNIQUEIDENTIFIER,
    Comments NVARCHAR(255),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    IsAutoReleaseEnabled BIT,
    IsDeleted BIT,
    IsMajorRelease BIT,
    IsPaused BIT,
    IsPublic BIT,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    MaxPharmFacilCount INT,
    NewFeaturesText NVARCHAR(255),
    ReleaseRate INT,
    SortOrder NVARCHAR(100),
    StartDate DATETIME,
    UpdateDeadline DATETIME,
    UpdateFileName NVARCHAR(100),
    Version NVARCHAR(20),
    MinClientVersion NVARCHAR(20),
    MaxClientVersion NVARCHAR(20),
    PRIMARY KEY (Id)
);

CREATE TABLE Contact (
    Id UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    ContactTypeId UNIQUEIDENTIFIER,
    DisplayName NVARCHAR(255),
    Phone NVARCHAR(50),
    FullAddress NVARCHAR(500),
    IsActive BIT,
    IsShared BIT,
    PrimaryContactId UNIQUEIDENTIFIER,
    UnrecognizedInfoWarn BIT,
    EmailAddress NVARCHAR(255),
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE ContactCategory (
    ID UNIQUEIDENTIFIER,
    Name NVARCHAR(250),
    Description NVARCHAR(255),
    CategoryType INT,
    PRIMARY KEY (ID)
);

CREATE TABLE ContactContact (
    ContactId UNIQUEIDENTIFIER,
    ParentContactId UNIQUEIDENTIFIER,
    PRIMARY KEY (ContactId, ParentContactId)
);

CREATE TABLE ContactDuty (
    ID UNIQUEIDENTIFIER,
    Name NVARCHAR(250),
    PRIMARY KEY (ID)
);

CREATE TABLE ContactReference (
    Id UNIQUEIDENTIFIER,
    ContactId UNIQUEIDENTIFIER,
    ReferenceId UNIQUEIDENTIFIER,
    ReferenceType NVARCHAR(50),
    RelationshipType NVARCHAR(100),
    IsPrimary BIT,
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE ContactReferenceDuty (
    ContactReferenceId UNIQUEIDENTIFIER,
    DutyId UNIQUEIDENTIFIER,
    PRIMARY KEY (ContactReferenceId, DutyId)
);

CREATE TABLE ContactSpecialty (
    ContactId UNIQUEIDENTIFIER,
    SpecialtyId UNIQUEIDENTIFIER,
    PRIMARY KEY (ContactId, SpecialtyId)
);

CREATE TABLE ContactType (
    ID UNIQUEIDENTIFIER,
    ContactCategoryId UNIQUEIDENTIFIER,
    Name NVARCHAR(250),
    Description NVARCHAR(255),
    PRIMARY KEY (ID)
);

CREATE TABLE DocumentAttachmentReferenceType (
    Id UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    ReferenceType NVARCHAR(100),
    Name NVARCHAR(100),
    ViewPermission INT,
    AddPermission INT,
    EditPermission INT,
    IsDeleted BIT,
    DocumentTypes NVARCHAR(1000),
    PRIMARY KEY (Id)
);

-- The drug database: a drug (QM_DrugId, by its GPI) has its adverse effects, each with the medical
-- conditions that restrict it; its categories (tblDrugCategoryName); interactions between two drugs.
CREATE TABLE DrugAdverseEffect (
    GPI NVARCHAR(20),
    AdverseEffectCode NVARCHAR(20),
    AdverseEffectTypeCode NVARCHAR(20),
    SecurityLevel NVARCHAR(20),
    SeverityLevel NVARCHAR(20),
    MedicalConditionName NVARCHAR(255),
    OnsetLevel NVARCHAR(20),
    IncidenceLevel NVARCHAR(20),
    DocumentationLevel NVARCHAR(20),
    GendersEffected NVARCHAR(20),
    DurationOfEffect NVARCHAR(50),
    PRIMARY KEY (GPI, AdverseEffectCode)
);

CREATE TABLE DrugAdverseEffectCoExisting (
    GPI NVARCHAR(20),
    AdverseEffectCode NVARCHAR(20),
    MedicalConditionName NVARCHAR(255)
);

CREATE TABLE DrugCategoryDrug (
    DispensableDrugId INT,
    CategoryId INT,
    PRIMARY KEY (DispensableDrugId, CategoryId)
);

-- The drug databases a facility may choose (tblAssistedLivingCenter.DrugDatabase).
CREATE TABLE DrugDatabase (
    Name NVARCHAR(40),
    DisplayValue NVARCHAR(100),
    PRIMARY KEY (Name)
);

CREATE TABLE DrugImage (
    NDC NVARCHAR(20),
    DispensableDrugID INT,
    GPI NVARCHAR(20),
    DrugImage BLOB,
    PRIMARY KEY (NDC)
);

CREATE TABLE DrugInteraction (
    DispensableDrugId1 INT,
    DispensableDrugId2 INT,
    SeverityId INT,
    Severity NVARCHAR(50),
    OnSet NVARCHAR(50),
    Documentation NVARCHAR(50),
    MGMTId INT,
    MGMT NVARCHAR(100),
    Warning NVARCHAR(1000),
    Effects NVARCHAR(1000),
    Mechanism NVARCHAR(1000),
    Management NVARCHAR(1000),
    Discussion NVARCHAR(2000),
    [References] NVARCHAR(2000),
    PRIMARY KEY (DispensableDrugId1, DispensableDrugId2)
);

CREATE TABLE DrugLabelWarning (
    GPI NVARCHAR(20),
    LabelNumber INT,
    SequenceCode INT,
    LabelText NVARCHAR(255),
    PRIMARY KEY (GPI, LabelNumber, SequenceCode)
);

CREATE TABLE DrugNDC_View (
    Drug_descriptor_id INT,
    NDC NVARCHAR(20)
);

CREATE TABLE DRx_NDC (
    NDCNumber NVARCHAR(20),
    DispensableDrugID INT,
    InactiveDate DATETIME,
    Packsize DECIMAL(12,3),
    PRIMARY KEY (NDCNumber)
);

CREATE TABLE EmailMessage (
    FromContactId UNIQUEIDENTIFIER,
    FromName NVARCHAR(100),
    ToList NVARCHAR(1000),
    CCList NVARCHAR(1000),
    BCCList NVARCHAR(1000),
    Subject NVARCHAR(255),
    MessageBody NTEXT,
    IsHtml BIT,
    Priority INT,
    Category NVARCHAR(50),
    CreatedDateTime DATETIME
);

CREATE TABLE GlobalEnvironmentVariable (
    Id NVARCHAR(100),
    Value NVARCHAR(1000),
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE HomeScreenAlert (
    Id UNIQUEIDENTIFIER,
    Headline NVARCHAR(255),
    BodyText NTEXT,
    MoreInfoUrl NVARCHAR(1000),
    Filter NVARCHAR(1000),
    PermissionList NVARCHAR(1000),
    Enabled BIT,
    StartDate DATETIME,
    EndDate DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE HomeScreenAlertDismissal (
    Id UNIQUEIDENTIFIER,
    AlertId UNIQUEIDENTIFIER,
    DismissDateTime DATETIME,
    UserId UNIQUEIDENTIFIER,
    PRIMARY KEY (Id)
);

CREATE TABLE HomeScreenButton (
    Id UNIQUEIDENTIFIER,
    Title NVARCHAR(100),
    SubTitle NVARCHAR(255),
    LaunchUrl NVARCHAR(1000),
    OrganizationFeature NVARCHAR(100),
    ButtonSeqNo INT,
    ToolTip NVARCHAR(255),
    UseSSO BIT,
    SSOProviderName NVARCHAR(100),
    Icon BLOB,
    Filter NVARCHAR(1000),
    PermissionList NVARCHAR(1000),
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE HomeScreenImage (
    Id UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    LinkURL NVARCHAR(1000),
    ImageURL NVARCHAR(1000),
    AltText NVARCHAR(255),
    Tooltip NVARCHAR(255),
    Filter NVARCHAR(1000),
    PermissionList NVARCHAR(1000),
    Level INT,
    StartDate DATETIME,
    EndDate DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE LabType (
    ID UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    Title NVARCHAR(100),
    SpecimenType NVARCHAR(100),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    IsDeleted BIT,
    IsMostUsed BIT,
    PRIMARY KEY (ID)
);

CREATE TABLE LabTypeComponent (
    Id UNIQUEIDENTIFIER,
    LabTypeId UNIQUEIDENTIFIER,
    EntryName NVARCHAR(255),
    EntryTitle NVARCHAR(255),
    EntryType NVARCHAR(255),
    ValueList NVARCHAR(255),
    MinValue DECIMAL(19,2),
    MaxValue DECIMAL(19,2),
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE NotificationConditionType (
    Id UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    Description NVARCHAR(1000),
    NotificationQueryId UNIQUEIDENTIFIER,
    VisibleColumns NVARCHAR(1000),
    VisibleColumnHeaders NVARCHAR(1000),
    KeyColumns NVARCHAR(255),
    EditorType NVARCHAR(50),
    DisplayColumnName NVARCHAR(100),
    DisplayBool NVARCHAR(50),
    MinClientVersion NVARCHAR(20),
    PRIMARY KEY (Id)
);

CREATE TABLE NotificationQuery (
    Id UNIQUEIDENTIFIER,
    Query NTEXT,
    PRIMARY KEY (Id)
);

CREATE TABLE NotificationRule (
    Id UNIQUEIDENTIFIER,
    Version INT,
    Name NVARCHAR(100),
    HtmlDescription NVARCHAR(255),
    Enabled BIT,
    OrderIndex INT,
    OrganizationId INT,
    NotificationTemplateId UNIQUEIDENTIFIER,
    CreatedBy_ContactGuid UNIQUEIDENTIFIER,
    TimeZone NVARCHAR(50),
    PRIMARY KEY (Id)
);

CREATE TABLE NotificationRuleValue (
    NotificationRuleId UNIQUEIDENTIFIER,
    NotificationConditionTypeId UNIQUEIDENTIFIER,
    KeyValue NVARCHAR(255),
    ValueParamName NVARCHAR(100)
);

CREATE TABLE NotificationTemplate (
    Id UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    TemplateHTML NTEXT,
    OrganizationId INT,
    OrganizationType NVARCHAR(50),
    Category NVARCHAR(100),
    MinClientVersion NVARCHAR(20),
    PRIMARY KEY (Id)
);

CREATE TABLE OrganizationDevice (
    OrganizationId UNIQUEIDENTIFIER,
    DeviceUniqueId NVARCHAR(100),
    Status NVARCHAR(20),
    Notes NVARCHAR(1000),
    AppName NVARCHAR(50),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (OrganizationId, DeviceUniqueId)
);

CREATE TABLE OrganizationFeature (
    OrganizationId UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    Status NVARCHAR(50),
    PRIMARY KEY (OrganizationId, Name)
);

CREATE TABLE OrganizationHideRole (
    ID UNIQUEIDENTIFIER,
    OrganizationId INT,
    RoleId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (ID)
);

CREATE TABLE OrganizationSecuritySetting (
    Id UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    UsePasswordExpiration BIT,
    PasswordExpirationDays INT,
    UseStrongPassword BIT,
    StrongPasswordLength INT,
    StrongPasswordNonAlphaCount INT,
    PRIMARY KEY (Id)
);

CREATE TABLE OrganizationTask (
    Id UNIQUEIDENTIFIER,
    Version INT,
    OrganizationId UNIQUEIDENTIFIER,
    Title NVARCHAR(100),
    Description NVARCHAR(1000),
    StartDateTime DATETIME,
    EndDateTime DATETIME,
    DataToRecord1 NVARCHAR(50),
    DataToRecord1ValueType NVARCHAR(200),
    IsPRN BIT,
    IsOneTime BIT,
    LastCompletedDateTime DATETIME,
    LastCompletedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    CreatedByUserId UNIQUEIDENTIFIER,
    IsDeleted BIT,
    RequireWitness BIT,
    RestrictedRoleList NVARCHAR(1000),
    PRIMARY KEY (Id)
);

CREATE TABLE OrganizationTaskResult (
    Id UNIQUEIDENTIFIER,
    TaskId UNIQUEIDENTIFIER,
    ScheduleId UNIQUEIDENTIFIER,
    DueDateTime DATETIME,
    OverdueDateTime DATETIME,
    MinStartDateTime DATETIME,
    ClosedDateTime DATETIME,
    ClosedUserId UNIQUEIDENTIFIER,
    AssignedUserId UNIQUEIDENTIFIER,
    IsCompleted BIT,
    IsClosed BIT,
    Exception NVARCHAR(50),
    EarlyLateReason NVARCHAR(500),
    Data1 NVARCHAR(500),
    AssignedDateTime DATETIME,
    Note NVARCHAR(500),
    Column1 NVARCHAR(255),
    PRIMARY KEY (Id)
);

CREATE TABLE OrganizationTaskSchedule (
    Id UNIQUEIDENTIFIER,
    Version INT,
    TaskId UNIQUEIDENTIFIER,
    RepeatCode NVARCHAR(100),
    RepeatTimes NVARCHAR(100),
    MaxEarlyMinutes INT,
    PastDueMinutes INT,
    RequireEachTime BIT,
    IsFloatingSchedule BIT,
    StartDateTime DATETIME,
    EndDateTime DATETIME,
    LastCompletedDateTime DATETIME,
    LastCompletedUserId UNIQUEIDENTIFIER,
    LastDueDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PartnerSoftware (
    Id UNIQUEIDENTIFIER,
    Title NVARCHAR(255),
    PRIMARY KEY (Id)
);

CREATE TABLE PasswordResetQuestion (
    ID UNIQUEIDENTIFIER,
    QuestionText NVARCHAR(1000),
    PRIMARY KEY (ID)
);

CREATE TABLE PatientBowelResult (
    Id UNIQUEIDENTIFIER,
    PatientId UNIQUEIDENTIFIER,
    UserId UNIQUEIDENTIFIER,
    EventDateTime DATETIME,
    ActivityCode NVARCHAR(50),
    ConsistencyCode NVARCHAR(50),
    WitnessCode NVARCHAR(50),
    SizeCode NVARCHAR(50),
    Note NVARCHAR(1000),
    IsBMOccurred BIT,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    Version INT,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientCycleReview (
    GUID UNIQUEIDENTIFIER DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    PatientId UNIQUEIDENTIFIER,
    CycleDate DATETIME,
    CommentText NVARCHAR(1000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE PatientIntakeOutput (
    Id UNIQUEIDENTIFIER,
    PatientId UNIQUEIDENTIFIER,
    EventDateTime DATETIME,
    EventType NVARCHAR(50),
    IntakeRoute NVARCHAR(100),
    IntakeType NVARCHAR(50),
    VolumeInML INT,
    ConsumedPct INT,
    OutputType NVARCHAR(50),
    OutputMethod NVARCHAR(50),
    Note NVARCHAR(1000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    Version INT,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientLabResult (
    Id UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    ResultGUID UNIQUEIDENTIFIER,
    ResultDateTime DATETIME,
    Notes NVARCHAR(2000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    TimeStamp DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientLabResultComponent (
    Id UNIQUEIDENTIFIER DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    PatientLabResultId UNIQUEIDENTIFIER,
    LabTypeComponentId UNIQUEIDENTIFIER,
    RawResult NVARCHAR(1000),
    NumericResult DECIMAL(19,2),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    TimeStamp DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientLeave (
    ID UNIQUEIDENTIFIER,
    PatientId UNIQUEIDENTIFIER,
    PresenceCode NVARCHAR(255),
    StartDateTime DATETIME,
    EndDateTime DATETIME,
    CommentText NVARCHAR(255),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    TimeStamp DATETIME,
    PRIMARY KEY (ID)
);

CREATE TABLE PatientWound (
    Id UNIQUEIDENTIFIER,
    Version INT,
    PatientId UNIQUEIDENTIFIER,
    AquiredDateTime DATETIME,
    Status NVARCHAR(100),
    Type NVARCHAR(100),
    Notes NVARCHAR(100),
    LocationArea NVARCHAR(25),
    LocationGeneral NVARCHAR(100),
    LocationDetail NVARCHAR(100),
    InitialSizeDesc NVARCHAR(200),
    DrainageDesc NVARCHAR(200),
    TreatmentApplied NVARCHAR(200),
    SuspectedSource NVARCHAR(100),
    IsCareByFacility BIT,
    IsCareByOutsideAgency BIT,
    ResolvedDateTime DATETIME,
    ResolvedReason NVARCHAR(100),
    ResolvedNotes NVARCHAR(1000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientWoundAssessment (
    Id UNIQUEIDENTIFIER,
    PatientWoundId UNIQUEIDENTIFIER,
    WoundStatus NVARCHAR(100),
    CompletedDateTime DATETIME,
    NextDueDateTime DATETIME,
    CompletedByDescription NVARCHAR(300),
    SizeDescription NVARCHAR(50),
    DrainageAmount NVARCHAR(50),
    DrainageType NVARCHAR(50),
    Stage NVARCHAR(50),
    WoundBed NVARCHAR(300),
    WoundDressing NVARCHAR(500),
    WoundDressingOther NVARCHAR(100),
    Notes NVARCHAR(1000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    Version INT,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientWoundLocations (
    Id UNIQUEIDENTIFIER,
    View NVARCHAR(100),
    LocationGeneral NVARCHAR(100),
    LocationDetail NVARCHAR(100),
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientWoundObservation (
    Id UNIQUEIDENTIFIER,
    PatientWoundId UNIQUEIDENTIFIER,
    ObservedDateTime DATETIME,
    EnteredDateTime DATETIME,
    ObservationCode NVARCHAR(20),
    Notes NVARCHAR(1000),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PatientWoundTreatment (
    PatientWoundId UNIQUEIDENTIFIER,
    TreatmentId UNIQUEIDENTIFIER,
    CreatedById UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    PRIMARY KEY (PatientWoundId, TreatmentId)
);

CREATE TABLE PharmacyTransfer (
    Id UNIQUEIDENTIFIER,
    FacilityId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    FromPharmacyId UNIQUEIDENTIFIER,
    IsDeleted BIT,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    Note NVARCHAR(1000),
    StagingFacilityId UNIQUEIDENTIFIER,
    Status NVARCHAR(50),
    ToPharmacyId UNIQUEIDENTIFIER,
    TransferDateTime DATETIME,
    ApproveMatchedOrders BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE PharmacyTransferFlag (
    Id UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    FlagText NVARCHAR(2000),
    IsCleared BIT,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    PharmacyTransferId UNIQUEIDENTIFIER,
    TreatmentId UNIQUEIDENTIFIER,
    PRIMARY KEY (Id)
);

CREATE TABLE PharmacyTransferPatient (
    Id UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    FromPatientId UNIQUEIDENTIFIER,
    IsCompleted BIT,
    IsCompletedDateTime DATETIME,
    IsCompletedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    PharmacyTransferId UNIQUEIDENTIFIER,
    ToPatientId UNIQUEIDENTIFIER,
    PRIMARY KEY (Id)
);

CREATE TABLE PharmacyTransferTreatment (
    Id UNIQUEIDENTIFIER,
    Action NVARCHAR(40),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    FromTreatmentId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    PharmacyTransferId UNIQUEIDENTIFIER,
    ToTreatmentId UNIQUEIDENTIFIER,
    PRIMARY KEY (Id)
);

-- The physicians (prescribers) a facility knows.
CREATE TABLE Physician (
    Id UNIQUEIDENTIFIER,
    FacilityId UNIQUEIDENTIFIER,
    LastName NVARCHAR(50),
    FirstName NVARCHAR(50),
    NPI NVARCHAR(20),
    PhoneNumber NVARCHAR(20),
    FaxNumber NVARCHAR(20),
    Email NVARCHAR(100),
    DEANumber NVARCHAR(20),
    Address1 NVARCHAR(100),
    City NVARCHAR(50),
    State NVARCHAR(10),
    ZipCode NVARCHAR(10),
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE PpeRequirements (
    ID UNIQUEIDENTIFIER,
    AlcId UNIQUEIDENTIFIER,
    PpeLevel NVARCHAR(50),
    PpeInstructions NVARCHAR(500),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    PRIMARY KEY (ID)
);

CREATE TABLE qm_archive_tblChangeLog (
    GUID UNIQUEIDENTIFIER,
    ContactGuid UNIQUEIDENTIFIER,
    ObjectGuid UNIQUEIDENTIFIER,
    ParentObjectGuid UNIQUEIDENTIFIER,
    ObjectType NVARCHAR(50),
    ObjectVersion INT,
    ChangeType CHAR(1),
    ChangeDateTime DATETIME,
    ChangeDateTimeUTC DATETIME,
    ChangeNote NVARCHAR(1000),
    WitnessGuid UNIQUEIDENTIFIER,
    ImportLogGuid UNIQUEIDENTIFIER,
    processed_flag BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE qm_archive_tblTreatmentResult (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    BodyLocationCode NVARCHAR(20),
    IsModified BIT,
    ContactGUID UNIQUEIDENTIFIER,
    ScheduledTimeEnd DATETIME,
    SplitGUID UNIQUEIDENTIFIER,
    FromEBox BIT,
    Reason NVARCHAR(255),
    Doses DECIMAL(19,2),
    VitalResult1 NVARCHAR(255),
    VitalResult2 NVARCHAR(255),
    VitalResult3 NVARCHAR(255),
    VitalResult4 NVARCHAR(255),
    VitalResult5 NVARCHAR(255),
    VitalResult6 NVARCHAR(255),
    ResultTypeCode NVARCHAR(2),
    WitnessGUID UNIQUEIDENTIFIER,
    ElapsedSeconds SMALLINT,
    ScannedFlag BIT,
    PatientGUID UNIQUEIDENTIFIER,
    IsStockItem BIT,
    TreatmentGUID UNIQUEIDENTIFIER,
    ScheduledTime DATETIME,
    AdministeredTime DATETIME,
    AdditionalComments NTEXT,
    Exception NVARCHAR(255),
    ScheduleGUID UNIQUEIDENTIFIER,
    Results NVARCHAR(255),
    SessionGUID UNIQUEIDENTIFIER,
    IsOfflineResult BIT,
    UserName NVARCHAR(50),
    offline_available BIT,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE QM_DrugId (
    DispensableDrugId INT,
    Name NVARCHAR(255),
    GPI NVARCHAR(20),
    NDC NVARCHAR(20),
    IsCommon BIT,
    MedicationDatabase NVARCHAR(20),
    MdDrugId NVARCHAR(40),
    DrugForm NVARCHAR(30),
    DrugStrength NVARCHAR(30),
    EquivalentName NVARCHAR(50),
    DEAClassCode INT DEFAULT 0,
    IsControlled BIT DEFAULT 0,
    IsRecordSite BIT DEFAULT 0,
    IsSlidingScale BIT DEFAULT 0,
    IsPsychotropic BIT DEFAULT 0,
    PRIMARY KEY (DispensableDrugId)
);

CREATE TABLE RelationshipType (
    ID UNIQUEIDENTIFIER,
    Name NVARCHAR(250),
    PRIMARY KEY (ID)
);

CREATE TABLE ReportFileDeployment (
    Id UNIQUEIDENTIFIER,
    Name NVARCHAR(255),
    Extension NVARCHAR(20),
    Level INT,
    DeployedBuildNo INT,
    DeployedDateTime DATETIME,
    PRIMARY KEY (Id)
);

CREATE TABLE Role (
    Id UNIQUEIDENTIFIER,
    Role NVARCHAR(20),
    Description NVARCHAR(50),
    Title NVARCHAR(50),
    DivisionGuid UNIQUEIDENTIFIER,
    OrganizationId INT,
    RoleTypeCode NVARCHAR(255),
    RoleScope NVARCHAR(1),
    PermissionsMask NVARCHAR(50),
    AllowAllReports BIT,
    AllowReportGroups NVARCHAR(255),
    ReportsPermissionsMask NVARCHAR(255),
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    IsDeleted BIT,
    PRIMARY KEY (Id)
);

CREATE TABLE RouteCodeMap (
    Id UNIQUEIDENTIFIER,
    RouteCode NVARCHAR(255),
    Synonym NVARCHAR(255),
    PRIMARY KEY (Id)
);

CREATE TABLE SigPadUsage (
    Id UNIQUEIDENTIFIER,
    SignatureData NTEXT,
    SignatureImage BLOB,
    ReferenceType NVARCHAR(50),
    ReferenceId UNIQUEIDENTIFIER,
    OrganizationId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    TabletModel NVARCHAR(100),
    TabletSerial NVARCHAR(100),
    CreatedDateTime DATETIME,
    ReferenceItemType NVARCHAR(50),
    ReferenceItemIds NVARCHAR(1000),
    FingerprintValidated BIT,
    SignatureAccepted BIT,
    FingerprintEnrolled BIT,
    OperatorCancelledWithContinue BIT,
    UserClickedAccept BIT,
    PRIMARY KEY (Id)
);

-- The single sign-on tokens handed to the portal (TeltaLorSSO), one for each user and facility asked.
CREATE TABLE SignOnToken (
    Token NVARCHAR(50),
    UserId UNIQUEIDENTIFIER,
    FacilityId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    PRIMARY KEY (Token)
);

CREATE TABLE Specialty (
    ID UNIQUEIDENTIFIER,
    ContactTypeId UNIQUEIDENTIFIER,
    Name NVARCHAR(250),
    Description NVARCHAR(255),
    PRIMARY KEY (ID)
);

CREATE TABLE tblApplicationErrors (
    GUID UNIQUEIDENTIFIER,
    ProgramName NVARCHAR(50),
    ProgramVersion NVARCHAR(20),
    ErrorName NVARCHAR(50),
    ErrorDescription NVARCHAR(500),
    ErrorDateTime DATETIME,
    LocalDateTime DATETIME,
    OrganizationId INT,
    Username NVARCHAR(20),
    StackTrace NVARCHAR(1000),
    StackTraceHash INT,
    Details NTEXT,
    SessionGUID UNIQUEIDENTIFIER,
    ProcessId INT,
    PCName NVARCHAR(100),
    OSDesc NVARCHAR(255),
    DisplayedToUser BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblAssistedLivingCenter (
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    PharmacyALCCode NVARCHAR(30),
    PharmacyId INT,
    AutoUploadData BIT,
    ServerInstanceName NVARCHAR(30),
    CorporateDivisionGUID UNIQUEIDENTIFIER,
    EnableAssessmentFlag BIT,
    RequireWitnessOnReceiveCtl BIT,
    RequireWitnessOnReceiveAll BIT,
    EnableSecondSignatureForMedPass BIT,
    SecondSignatureForUserRoles NVARCHAR(4000),
    SecondSignatureForMedPassType NVARCHAR(50),
    ShiftsCount INT,
    PhysicianOrderText_EveryPage NTEXT,
    LeaveOfAbsenseText NTEXT,
    SepTreatmentCart BIT,
    TrackADL BIT,
    RecordDurationADL BIT,
    SepADLCart BIT,
    TrialEndDate DATETIME,
    SepTreatments BIT,
    RequirePhysicalID BIT,
    AutoHideScreen BIT,
    AutoHideIntervalInMin INT,
    RequirePasswordWhenUnhiding BIT,
    TrackEmergencySupply BIT,
    LevelOfReview NVARCHAR(255),
    ReviewScope INT,
    UsePasswordExpiration BIT,
    PasswordExpirationDays INT,
    UseStrongPassword BIT,
    StrongPasswordLength INT,
    StrongPasswordNonAlphaCount INT,
    ShowNewFlagDays INT,
    ShowExpiringFlagDays INT,
    ShowDCdFlagDays INT,
    BarcodeFormat NVARCHAR(40),
    AllowOrdersIntervalInHours INT,
    RecordSelfAdmin BIT,
    DisableGatekeeper BIT,
    LockDisposalConfig BIT,
    BehaviorsEnabled BIT,
    CorporateOrganizationId INT,
    MAREmailAddress NVARCHAR(100),
    PromptEarlyLateThreshold INT,
    RequireNoteForExceedParams BIT,
    PreSelectEnabled BIT,
    PreSelectSameUser BIT,
    PreSelectTimeoutMinutes INT,
    GoLiveDateTime DATETIME,
    MAROfRecordDate DATETIME,
    DefaultReminderMinutes INT,
    HideInventoryFromRoles NVARCHAR(100),
    ShiftChangeTryCount INT,
    LockShiftCountConfig BIT,
    EmergencyMarPassword NVARCHAR(100),
    EnablePtCenteredCare BIT,
    EnableOrderRequests BIT,
    ChartingNotesEnabled BIT,
    FacilityType NVARCHAR(40),
    InventoryPromptCtrlOnly BIT,
    InventoryIncludeAllScope INT,
    BatchReorderEnabled BIT,
    BatchReorderCycleType INT,
    ReorderQuantityEnabled BIT,
    ShiftChangeMode INT,
    StockItemsEnabled BIT,
    AlwaysShowPRN BIT,
    PRNFollowUpMinutes SMALLINT,
    PrintAllOnMAR BIT,
    DefaultImportCycleType SMALLINT,
    DefaultManualCycleType SMALLINT,
    SyncType INT,
    PatientVitalsShown NVARCHAR(500),
    DrugInteractionMgmtLevel INT,
    IncludeDcMedsInShiftChange BIT,
    StopShowingDcMeds BIT,
    StopShowingDcMedsDaysCount INT,
    ShowDischargedResidentInShiftChangeForDays INT,
    RequireWitnessFlags INT,
    RequireInfoOrderAcknowledgement BIT,
    EnableDrugHazard BIT,
    EnableDrugInteractionCheck BIT,
    EnableNonPharmInterventions BIT,
    ExcludePRNFollowUpFromAlerts BIT,
    ForbidEditingChartNote BIT,
    DisableAproveInMedPass BIT,
    DisableAproveInDashboard BIT,
    AdjustOrderStartDateToApprovalDate BIT,
    Biometrics NVARCHAR(255),
    EnableStockInventory BIT,
    ShowCurrentStock BIT,
    EnableAltMedCart BIT,
    IsPPERequired BIT,
    EnableCSManager BIT,
    CSManagerTrialEndDate DATETIME,
    PatientQuickPrintReports NVARCHAR(100),
    ReportsForDailyManagement NVARCHAR(100),
    DailyReportEmailAddress NVARCHAR(200),
    EnableBowelHealthMonitoring BIT,
    EnableLabManagement BIT,
    EnableWoundManagement BIT,
    EnableIntakeOutput BIT,
    BowelAlertPeriod INT,
    RequireNoteForQuickAdjust BIT,
    RequireDeviceActivation BIT,
    PartnerSoftwareId UNIQUEIDENTIFIER,
    PromtAmountForDifferentDosages BIT,
    EnablePRNPass BIT,
    AllowExceptionForPRN BIT,
    DrugDatabase NVARCHAR(40),
    MedDispositionOnDC BIT,
    ShowDispositionMedsDays INT,
    RequireOrderReview BIT,
    EnableReceiveMedsWhenApproving BIT,
    ObfuscationLevel INT,
    RequiredPatientFields NVARCHAR(500),
    RequiredOrderFields NVARCHAR(500),
    RequireChangeLogReasonFlags INT,
    CycleStartDate DATETIME,
    ShowNextCycleDays INT,
    MultipleCycles BIT,
    DisableBuiltInRoles BIT,
    RoleScopeCode NVARCHAR(255),
    PhysicianOrderText NTEXT,
    OfflineEnabled CHAR(1),
    ServicingPharmacyCode NVARCHAR(30),
    TrackInventory BIT,
    SoftwareLicenseType NVARCHAR(50),
    DataRevision INT,
    ShowPharmacyTransfer BIT,
    SyncSharedKey NVARCHAR(255),
    Name NVARCHAR(255),
    PRIMARY KEY (AssistedLivingCenterGUID)
);

CREATE TABLE tblBehaviorIntervention (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Description NVARCHAR(100),
    IsMed BIT,
    Version INT,
    Code NVARCHAR(255),
    Number INT,
    Prompt BIT,
    Category NVARCHAR(50),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblBehaviorTreatmentIntervention (
    GUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    -- An intervention in use is not deleted (005's Interventions tells so when the delete fails).
    InterventionGUID UNIQUEIDENTIFIER REFERENCES tblBehaviorIntervention (GUID),
    Description NVARCHAR(255),
    IsMedication BIT,
    SeqNo INT,
    InterventionText NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblBodyLocation (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    BodyLocationCode NVARCHAR(20),
    BodyLocationDesc NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    SortOrder INT,
    BodyLocationSortOrder INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblCart (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CartName NVARCHAR(255),
    CartGroup NVARCHAR(255),
    MinRoomNumber NVARCHAR(255),
    MaxRoomNumber NVARCHAR(255),
    IsDefault BIT,
    Version INT,
    ExternalId NVARCHAR(255),
    CycleStartDate DATETIME,
    Name NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblChangeLog (
    GUID UNIQUEIDENTIFIER DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    ContactGuid UNIQUEIDENTIFIER,
    ObjectGuid UNIQUEIDENTIFIER,
    ParentObjectGuid UNIQUEIDENTIFIER,
    ObjectType NVARCHAR(50),
    ObjectVersion INT,
    ChangeType CHAR(1),
    ChangeDateTime DATETIME,
    ChangeDateTimeUTC DATETIME,
    ChangeNote NVARCHAR(1000),
    WitnessGuid UNIQUEIDENTIFIER,
    ImportLogGuid UNIQUEIDENTIFIER,
    processed_flag BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblChangeLogDetail (
    ChangeGUID UNIQUEIDENTIFIER,
    FieldName NVARCHAR(100),
    FromValue NVARCHAR(1000),
    ToValue NVARCHAR(1000)
);

CREATE TABLE tblChartNoteCategory (
    GUID UNIQUEIDENTIFIER,
    SeqNo INT,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CategoryTitle NVARCHAR(50),
    IsDeleted BIT DEFAULT 0,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblClientComputer (
    GUID UNIQUEIDENTIFIER,
    ComputerId NVARCHAR(100),
    AppName NVARCHAR(50),
    CurrentAppVersion NVARCHAR(20),
    PCName NVARCHAR(100),
    PendingUploadCount INT,
    LastSyncSuccessDateTime DATETIME,
    OSDesc NVARCHAR(255),
    RalteNixEnabled BIT,
    ForceEnableRalteNix BIT,
    EmergencyMARsEnabled BIT,
    EmergencyMARsLastDownloaded DATETIME,
    ItemsPassedCount INT,
    ItemsScannedCount INT,
    LastSyncStatus NVARCHAR(255),
    LastSyncAttemptDateTime DATETIME,
    MfrName NVARCHAR(100),
    MfrModel NVARCHAR(100),
    DotNetVersion NVARCHAR(50),
    SerialNumber NVARCHAR(100),
    UpdateDateTime DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblClientMetric (
    SessionGUID UNIQUEIDENTIFIER,
    MetricName NVARCHAR(100),
    MetricDateTime DATETIME,
    MetricType INT,
    Value DECIMAL(19,5),
    ExecCount INT,
    LoadFactor DECIMAL(19,5)
);

CREATE TABLE tblClientSession (
    SessionGUID UNIQUEIDENTIFIER,
    AppName NVARCHAR(50),
    AppVersion NVARCHAR(20),
    PCName NVARCHAR(100),
    ProcessId INT,
    OrganizationId INT,
    ContactGUID UNIQUEIDENTIFIER,
    PendingUpdateCount INT,
    LastSyncTime DATETIME,
    CartGUID UNIQUEIDENTIFIER,
    OSDesc NVARCHAR(255),
    ComputerId NVARCHAR(100),
    WebServerName NVARCHAR(100),
    StartDateTime DATETIME,
    UpdateDateTime DATETIME,
    StartDateTimeUTC DATETIME,
    UpdateDateTimeUTC DATETIME,
    PRIMARY KEY (SessionGUID)
);

CREATE TABLE tblCommonSchedule (
    GUID UNIQUEIDENTIFIER,
    TextGUID UNIQUEIDENTIFIER,
    TimeGUID UNIQUEIDENTIFIER,
    Daily BIT,
    EveryNDays INT,
    DaysOfWeek NVARCHAR(7),
    DaysOfMonth INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblCommonText (
    GUID UNIQUEIDENTIFIER,
    Code NVARCHAR(20),
    Text NVARCHAR(200),
    IsScheduleCode BIT,
    IsPRN BIT,
    ShowInDropdown BIT,
    Dosage DECIMAL(19,2),
    RecordBodyLocation BIT,
    SiteRotationPattern NVARCHAR(200),
    IsSlidingScale BIT,
    IsSelfAdmin BIT,
    RecordData1 NVARCHAR(50),
    RecordData2 NVARCHAR(50),
    RecordData3 NVARCHAR(50),
    RecordData4 NVARCHAR(50),
    RecordData5 NVARCHAR(50),
    RecordData6 NVARCHAR(50),
    SeqNo INT,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblCommonTime (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Time DATETIME,
    TimeEnd DATETIME,
    Alias NVARCHAR(50),
    ShowInDropdown BIT,
    SeqNo INT,
    IsAutoGenerated BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblContact (
    GUID UNIQUEIDENTIFIER,
    ContactId INT,
    FirstName NVARCHAR(50),
    LastName NVARCHAR(50),
    EMailAddress NVARCHAR(50),
    Title NVARCHAR(50),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblCorporate (
    CorporateId UNIQUEIDENTIFIER,
    PRIMARY KEY (CorporateId)
);

CREATE TABLE tblDataReview (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    ObjectGUID UNIQUEIDENTIFIER,
    ObjectType NVARCHAR(50),
    ReviewType NVARCHAR(50),
    ReviewStatus NVARCHAR(50),
    NeedsReview CHAR(1),
    EventDateTime DATETIME,
    EventDetails NVARCHAR(1000),
    ItemTitle NVARCHAR(255),
    ItemID NVARCHAR(100),
    ContactGUID UNIQUEIDENTIFIER,
    ReviewDateTime DATETIME,
    LastReviewContactGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblDataReviewLog (
    DataReviewGUID UNIQUEIDENTIFIER,
    ReviewDateTime DATETIME,
    ReviewStatus NVARCHAR(50),
    ReviewNotes NVARCHAR(1000),
    ContactGUID UNIQUEIDENTIFIER
);

CREATE TABLE tblDocumentAttachment (
    GUID UNIQUEIDENTIFIER,
    DocumentType NVARCHAR(50),
    MimeType NVARCHAR(20),
    Title NVARCHAR(100),
    Description NVARCHAR(2000),
    SizeInKilobytes INT,
    ContactGUID UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    CreatedByContactGUID UNIQUEIDENTIFIER,
    IsDeleted BIT,
    FileName NVARCHAR(255),
    UpdatedDateTime DATETIME,
    IsScanned BIT,
    ScanStatus NVARCHAR(50),
    ScanDetails NVARCHAR(1000),
    ScanDateTimeUTC DATETIME,
    ScanEngine NVARCHAR(100),
    Data BLOB,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblDocumentAttachmentReference (
    GUID UNIQUEIDENTIFIER DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    ReferenceId UNIQUEIDENTIFIER,
    ReferenceType NVARCHAR(100),
    AttachmentGUID UNIQUEIDENTIFIER,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblDrugCategoryName (
    Id INT,
    ParentId INT,
    DisplayText NVARCHAR(255),
    PRIMARY KEY (Id)
);

CREATE TABLE tblFaceSheetConfig (
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Version INT,
    IncludeFields INT,
    PersonalContactDutyFilter NVARCHAR(4000),
    PersonalContactRelationshipFilter NVARCHAR(4000),
    CareProvidersTypeFilter NVARCHAR(4000),
    CompaniesTypeFilter NVARCHAR(4000),
    PRIMARY KEY (AssistedLivingCenterGUID)
);

CREATE TABLE tblFaceSheetField (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    GroupName NVARCHAR(50),
    Title NVARCHAR(100),
    SeqNo INT,
    DataEntryType NVARCHAR(20),
    AllowFreeText INT,
    ValueList NVARCHAR(1000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblImportLock (
    PharmacyGUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    LockTime DATETIME,
    LockDuration INT,
    Username NVARCHAR(50),
    ProcessId INT,
    ComputerName NVARCHAR(100),
    ComputerUser NVARCHAR(100),
    PRIMARY KEY (PharmacyGUID)
);

CREATE TABLE tblImportLog (
    Guid UNIQUEIDENTIFIER,
    Version INT,
    UserName NVARCHAR(50),
    ImportStartDate DATETIME,
    ImportSource NVARCHAR(50),
    ComputerName NVARCHAR(50),
    ProgramName NVARCHAR(50),
    ProgramVersion NVARCHAR(20),
    ProcessId INT,
    ImportType NVARCHAR(20),
    ProviderVersion NVARCHAR(20),
    ImportOptions NVARCHAR(100),
    ContactGUID UNIQUEIDENTIFIER,
    FinishDateTime DATETIME,
    PatientInsertCount INT,
    PatientUpdateCount INT,
    NewOrderCount INT,
    UpdateOrderCount INT,
    DCOrderCount INT,
    DataErrorCount INT,
    CriticalErrorCount INT,
    PharmacyId INT,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    SourceEventMessage NVARCHAR(8000),
    ProcessingFlags NVARCHAR(200),
    Details NVARCHAR(8000),
    ErrorId NVARCHAR(100),
    ErrorDetails NVARCHAR(8000),
    ErrorStackTraceHash INT,
    SourceMessageHash INT,
    SourceMessageDescription NVARCHAR(1000),
    ParsedMessageXml NVARCHAR(200000),
    TimeStamp DATETIME DEFAULT (datetime('now','localtime')),
    PRIMARY KEY (Guid)
);

CREATE TABLE tblImportProvider (
    GUID UNIQUEIDENTIFIER,
    ImportSettingsGUID UNIQUEIDENTIFIER,
    SupportedMethods INT,
    OrderChangeFields INT,
    PatientChangeFields INT,
    ProviderName NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblImportSettings (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PharmacyGUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    SmartFlipEnabled BIT,
    SmartFlipOptions NVARCHAR(255),
    PatientFieldOwnership NVARCHAR(255),
    OrderFieldOwnership NVARCHAR(255),
    InterfaceConfigXML NVARCHAR(255),
    ChangeOrderTypeDays INT,
    DCOrdersOnDischarge NVARCHAR(255),
    ReorderProviderName NVARCHAR(255),
    CheckBeforeFlip BIT,
    ADTProviderName NVARCHAR(255),
    ADTMethods INT,
    OrderProviderName NVARCHAR(255),
    OrderMethods INT,
    UseCommonTimes BIT,
    PreventBackDating BIT,
    FileTraceLevel INT,
    ImportLogTraceLevel INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblInfoCategory (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CategoryName NVARCHAR(50),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblInfoCategoryValue (
    GUID UNIQUEIDENTIFIER,
    CategoryGUID UNIQUEIDENTIFIER,
    ShowInMedPass BIT,
    PrintOnMAR BIT,
    OrderText NVARCHAR(50),
    PrintOnPO BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedCheck (
    GUID UNIQUEIDENTIFIER,
    Description NVARCHAR(250),
    ContactGUID UNIQUEIDENTIFIER,
    StartDateTime DATETIME,
    FinishDateTime DATETIME,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CartGuid UNIQUEIDENTIFIER,
    WitnessGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedCheckCycleFill (
    MedCheckGUID UNIQUEIDENTIFIER,
    Completed BIT,
    PRIMARY KEY (MedCheckGUID)
);

CREATE TABLE tblMedCheckDelivery (
    MedCheckGUID UNIQUEIDENTIFIER,
    SupplierGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (MedCheckGUID)
);

CREATE TABLE tblMedCheckEntry (
    GUID UNIQUEIDENTIFIER,
    MedCheckGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    MedicationTitle NVARCHAR(50),
    ReferenceNo NVARCHAR(50),
    Quantity DECIMAL(19,2),
    Flag BIT,
    FlagNotes NVARCHAR(50),
    PackageCount INT,
    ExpectedPackageCount INT,
    PatientGUID UNIQUEIDENTIFIER,
    LoggedByContactGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedDestruction (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    UserContactId INT,
    WitnessContactId INT,
    PatientGuid UNIQUEIDENTIFIER,
    MedicationGuid UNIQUEIDENTIFIER,
    DestroyedQuantity DECIMAL(19,2),
    Reason NVARCHAR(100),
    Method NVARCHAR(100),
    Comment NVARCHAR(255),
    DestructionDate DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedDestructionMethod (
    GUID UNIQUEIDENTIFIER,
    MedDestructionMethod NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    MedDestructionMethodType NVARCHAR(30),
    Version INT,
    SeqNo INT,
    IsPharmacy BIT,
    SortOrder INT GENERATED ALWAYS AS (SeqNo) VIRTUAL,
    MedDestructionMethodSysVal NVARCHAR(30),
    IsPharmacyFlag BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedDestructionReason (
    GUID UNIQUEIDENTIFIER,
    MedDestructionReason NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    MedDestructionReasonType NVARCHAR(30),
    Version INT,
    SeqNo INT,
    SortOrder INT GENERATED ALWAYS AS (SeqNo) VIRTUAL,
    MedDestructionReasonSysVal NVARCHAR(30),
    IsPharmacyFlag BIT,
    MedDestructReasonSortOrder INT GENERATED ALWAYS AS (SeqNo) VIRTUAL,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedicationSupplier (
    GUID UNIQUEIDENTIFIER,
    MedicationSupplier NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    IsPharmacy BIT,
    MedicationSupplierType NVARCHAR(30),
    Version INT,
    SeqNo INT,
    SortOrder INT GENERATED ALWAYS AS (SeqNo) VIRTUAL,
    MedicationOrderDisplayName NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedInventory (
    GUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    CurrentQuantity DECIMAL(19,2),
    LastUpdated DATETIME,
    LastUpdateContactGUID UNIQUEIDENTIFIER,
    LastReconciledDateTime DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedInventoryLog (
    GUID UNIQUEIDENTIFIER DEFAULT (lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))),
    MedInventoryGUID UNIQUEIDENTIFIER,
    EntryDateTime DATETIME,
    ContactGUID UNIQUEIDENTIFIER,
    WitnessGUID UNIQUEIDENTIFIER,
    EventType NVARCHAR(255),
    Amount DECIMAL(19,2),
    CurrentQuantity INT,
    ReferenceGUID UNIQUEIDENTIFIER,
    ReferenceType NVARCHAR(4096),
    TimeStamp DATETIME,
    Note NVARCHAR(250),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedPassSelectedItem (
    GUID UNIQUEIDENTIFIER,
    SelectionGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    SplitGUID UNIQUEIDENTIFIER,
    ScheduleGUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    ResultGUID UNIQUEIDENTIFIER,
    ScannedFlag BIT,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedPassSelection (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    TimeSlotGUID UNIQUEIDENTIFIER,
    AdminDate DATETIME,
    UpdatedDateTime DATETIME,
    ContactGUID UNIQUEIDENTIFIER,
    StatusCode NVARCHAR(10),
    TimeStamp DATETIME,
    offline_available BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedPassTimeSlot (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PassTypeGroup NVARCHAR(50),
    DisplayName NVARCHAR(50),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    MedPassType NVARCHAR(10),
    StartTime DATETIME,
    EndTime DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblMedSyncLog (
    TransactionId NVARCHAR(100),
    SessionGUID UNIQUEIDENTIFIER,
    LastSyncTimeStamp DATETIME,
    SchemaVersion NVARCHAR(50),
    ClientVersion NVARCHAR(50),
    PartitionGuid UNIQUEIDENTIFIER,
    IsError BIT,
    Message NTEXT,
    LogDateTime DATETIME
);

CREATE TABLE tblMessage (
    MessageGuid UNIQUEIDENTIFIER,
    Version INT,
    ThreadSeqNo INT,
    MultipleRecipients BIT,
    Priority INT,
    offline_available BIT,
    RecipientList NVARCHAR(1000),
    OrganizationList NVARCHAR(100),
    FromContactId INT,
    ToContactId INT,
    DateSent DATETIME,
    DateReceived DATETIME,
    MessageText NTEXT,
    Subject NVARCHAR(255),
    RecipientListText NVARCHAR(500),
    ThreadGUID UNIQUEIDENTIFIER,
    IsDeleted BIT,
    PRIMARY KEY (MessageGuid)
);

CREATE TABLE tblOrderTemplate (
    GUID UNIQUEIDENTIFIER,
    CategoryGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    OrderTitle NVARCHAR(200),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblOrderTemplateCategory (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CategoryName NVARCHAR(50),
    CategoryGroup NVARCHAR(50),
    SeqNo INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblOrganization (
    GUID UNIQUEIDENTIFIER,
    OrganizationName NVARCHAR(50),
    OrganizationId INT,
    Status NVARCHAR(20),
    IsActive BIT,
    City NVARCHAR(30),
    State NVARCHAR(10),
    CompanyLogo BLOB,
    WebSiteURL NVARCHAR(100),
    TimezoneCode NVARCHAR(20),
    Address1 NVARCHAR(100),
    Address2 NVARCHAR(100),
    ZipCode NVARCHAR(10),
    PhoneNumber NVARCHAR(20),
    ContactEmail NVARCHAR(500),
    BusinessEmail NVARCHAR(500),
    TechEmail NVARCHAR(500),
    OrganizationClassType NVARCHAR(200),
    TimeStamp DATETIME,
    SupportNoticeText NVARCHAR(1000),
    Scope NVARCHAR(50),
    DisableBuiltInRoles BIT,
    CorporateDivisionGuid UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblOrganizationAttribute (
    GUID UNIQUEIDENTIFIER,
    OrganizationGUID UNIQUEIDENTIFIER,
    AttributeName NVARCHAR(100),
    AttributeIndex INT,
    CategoryName NVARCHAR(50),
    AttributeValue NVARCHAR(2000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblOrganizationContact (
    GUID UNIQUEIDENTIFIER,
    OrganizationGUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    ContactType INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblOrganizationDivision (
    GUID UNIQUEIDENTIFIER,
    OrganizationGUID UNIQUEIDENTIFIER,
    ParentDivisionGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatient (
    PatientGUID UNIQUEIDENTIFIER,
    FName NVARCHAR(50),
    LName NVARCHAR(50),
    IsActiveAtPharmacy CHAR(1),
    DateOfBirth DATETIME,
    TreatmentCartGUID UNIQUEIDENTIFIER,
    ADLCartGUID UNIQUEIDENTIFIER,
    AltCartGUID UNIQUEIDENTIFIER,
    PhysicalID NVARCHAR(2000),
    MedPackageData NTEXT,
    CodeStatus NVARCHAR(50),
    PresenceCode NVARCHAR(50),
    TrackBowelHealth BIT,
    LevelOfPPERequired NVARCHAR(50),
    AssistedLivingCenterId INT,
    RoomNumber NVARCHAR(10),
    NickName NVARCHAR(30),
    Picture BLOB,
    Allergies NVARCHAR(1000),
    Diagnoses NVARCHAR(250),
    PharmacyPatientCode NVARCHAR(30),
    PharmacyALCCode NVARCHAR(30),
    FacilityPatientCode NVARCHAR(30),
    CartGUID UNIQUEIDENTIFIER,
    IsActive CHAR(1),
    ArrivalDate DATETIME,
    DepartureDate DATETIME,
    Version INT,
    PhysicianId UNIQUEIDENTIFIER,
    Physician NVARCHAR(250),
    SSN NVARCHAR(50),
    AssessmentFlag BIT,
    AssessmentReason NVARCHAR(255),
    MedicalRecordNo NVARCHAR(40),
    PrimarySupplierGUID UNIQUEIDENTIFIER,
    MedicalHistory NVARCHAR(2000),
    StatusDetail NVARCHAR(200),
    MoveInDate DATETIME,
    ReturnDate DATETIME,
    LeaveDate DATETIME,
    PermanentDischargeDate DATETIME,
    CurrentLeaveId UNIQUEIDENTIFIER,
    Fingerprint NVARCHAR(255),
    StockCheckDaysCount INT,
    StockCheckStartDate DATETIME,
    StockCheckLastCompleted DATETIME,
    PictureTakenTime DATETIME,
    PictureUploadedTime DATETIME,
    Gender INT,
    Floor NVARCHAR(10),
    ImportNotes NVARCHAR(255),
    NeedsReview CHAR(1),
    OfflinePartition NVARCHAR(50),
    Diet NVARCHAR(2000),
    PatientStatus NVARCHAR(50),
    PRIMARY KEY (PatientGUID)
);

CREATE TABLE tblPatientAttributeValue (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PatientGUID UNIQUEIDENTIFIER,
    FieldGUID UNIQUEIDENTIFIER,
    ItemValue NVARCHAR(2000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatientChartNote (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    ChartNoteCategoryGUID UNIQUEIDENTIFIER,
    EnteredDateTime DATETIME,
    NoteText NVARCHAR(3000),
    ContactGUID UNIQUEIDENTIFIER,
    IsModified BIT,
    EventDateTime DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatientContact (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PatientGUID UNIQUEIDENTIFIER,
    ContactType NVARCHAR(50),
    FieldGUID UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    Address1 NVARCHAR(50),
    Address2 NVARCHAR(50),
    City NVARCHAR(50),
    State NVARCHAR(10),
    Zip NVARCHAR(10),
    PhoneNumber1 NVARCHAR(20),
    PhoneNumber2 NVARCHAR(20),
    MobileNumber NVARCHAR(20),
    FaxNumber NVARCHAR(20),
    Duties NVARCHAR(500),
    Notes NVARCHAR(500),
    EmailAddress NVARCHAR(100),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatientInsurer (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PatientGUID UNIQUEIDENTIFIER,
    FieldGUID UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    GroupNo NVARCHAR(50),
    AcctNo NVARCHAR(50),
    Note NVARCHAR(200),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatientVital (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    VitalCode NVARCHAR(50),
    RawResult NVARCHAR(255),
    NumericResult1 DECIMAL(9,3),
    NumericResult2 DECIMAL(9,3),
    LastRecordedByContactGUID UNIQUEIDENTIFIER,
    LastRecordedDateTime DATETIME,
    LastRecordedResultGUID UNIQUEIDENTIFIER,
    Timestamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPatientVitalResult (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    VitalCode NVARCHAR(50),
    RawResult NVARCHAR(255),
    NumericResult1 DECIMAL(9,3),
    NumericResult2 DECIMAL(9,3),
    ContactGUID UNIQUEIDENTIFIER,
    RecordedDateTime DATETIME,
    TreatmentResultGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    Note NVARCHAR(1000),
    IsModified BIT,
    IsSynced BIT,
    IsLocked BIT,
    ExternalId NVARCHAR(100),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPharmacy (
    PharmacyGuid UNIQUEIDENTIFIER,
    AccountNumber NVARCHAR(20),
    LastSyncDate DATETIME,
    BarCodeRegex NVARCHAR(200),
    DataProviderName NVARCHAR(50),
    IntegratedReorders CHAR(1),
    FacilityReOrdering CHAR(1),
    DisableReorderMessaging BIT,
    DisableFacilityMessaging BIT,
    DisableReorderComment BIT,
    DrugInformationPath NVARCHAR(500),
    InterfaceServiceComputer NVARCHAR(50),
    InterfaceServicePort INT,
    AllowInstructionOverride CHAR(1),
    ServerInstanceName NVARCHAR(50),
    UploadFrequency INT,
    SoftwarePackageName NVARCHAR(50),
    RequestFieldFlags INT,
    PreventNonPharmReorders BIT,
    AllowManualSplits BIT,
    EnforceOhioRestrictions BIT,
    WebServiceAuthGUID UNIQUEIDENTIFIER,
    WebServiceAlias NVARCHAR(100),
    InterfaceConfigXml NTEXT,
    UploadScheduleConfigXml NTEXT,
    Name NVARCHAR(255),
    PRIMARY KEY (PharmacyGuid)
);

CREATE TABLE tblPharmacyFormulary (
    GUID UNIQUEIDENTIFIER,
    PharmacyGUID UNIQUEIDENTIFIER,
    DispensableDrugID INT,
    PreferredNDC BIGINT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPRNReason (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    ReasonCode NVARCHAR(200),
    SeqNo INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblPRNResult (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    ResultCode NVARCHAR(200),
    SeqNo INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblReceivedMedFlag (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Description NVARCHAR(100),
    Version INT,
    Number INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblReport (
    GUID UNIQUEIDENTIFIER,
    ReportName NVARCHAR(50),
    ReportDescription NVARCHAR(200),
    ReportPath NVARCHAR(100),
    Active NVARCHAR(1),
    SortIndex INT,
    ReportGroup NVARCHAR(50),
    ReportTitle NVARCHAR(50),
    DefaultEndDateOffset NVARCHAR(4),
    DefaultStartDateOffset NVARCHAR(4),
    ReportDisplayFlags NVARCHAR(1000),
    SecurityIndex INT,
    Status NVARCHAR(1),
    StatusExpiration DATE,
    ChangedDescription NVARCHAR(200),
    IsPatientReport INT,
    PatientIdColumnName NVARCHAR(50),
    CanBeUsedInDailyReport INT,
    InInstanceFolder BIT,
    ReportScope NVARCHAR(20),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblReportParameter (
    GUID UNIQUEIDENTIFIER,
    ReportGUID UNIQUEIDENTIFIER,
    ParameterName NVARCHAR(100),
    ParameterTitle NVARCHAR(100),
    ParameterType NVARCHAR(20),
    DefaultValue NVARCHAR(4000),
    AllowUserValue BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblReportParameterDefault (
    GUID UNIQUEIDENTIFIER,
    OrganizationGUID UNIQUEIDENTIFIER,
    ReportGUID UNIQUEIDENTIFIER,
    ParameterGUID UNIQUEIDENTIFIER,
    Value NVARCHAR(4000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblReportParameterValue (
    GUID UNIQUEIDENTIFIER,
    ParameterGuid UNIQUEIDENTIFIER,
    Title NVARCHAR(100),
    Value NVARCHAR(4000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblRevisionCounter (
    CartGUID UNIQUEIDENTIFIER,
    DataRevision INT,
    PRIMARY KEY (CartGUID)
);

CREATE TABLE tblShiftChangeAttempt (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    CartGUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    WitnessGUID UNIQUEIDENTIFIER,
    EntryDateTime DATETIME,
    IsSuccessful BIT,
    FailedCount INT,
    IsFullCount BIT,
    PatientFilter NVARCHAR(1000),
    MedFilter NVARCHAR(1000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblShiftChangeAttemptDetail (
    AttemptGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    ManualCount DECIMAL(18,5),
    SystemCount DECIMAL(18,5)
);

CREATE TABLE tblShiftTime (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    AlcGUID UNIQUEIDENTIFIER,
    Name NVARCHAR(10),
    TimeFrom NVARCHAR(10),
    TimeTo NVARCHAR(10),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblSideEffect (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Description NVARCHAR(100),
    Version INT,
    Number INT,
    Priority INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblSMSProvider (
    GUID UNIQUEIDENTIFIER,
    Provider NVARCHAR(50),
    Title NVARCHAR(30),
    EmailSuffix NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblSoftwareFeatureUsage (
    OrganizationId INT,
    UsageDate DATETIME,
    Name NVARCHAR(100),
    TotalUses INT,
    PRIMARY KEY (OrganizationId, UsageDate, Name)
);

CREATE TABLE tblStandingOrder (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    PatientGUID UNIQUEIDENTIFIER,
    Title NVARCHAR(50),
    Description NVARCHAR(255),
    StartDate DATETIME,
    EndDate DATETIME,
    ShowInMedPass CHAR(1),
    PrintOnMAR CHAR(1),
    PrintOnPO BIT,
    PharmacyUniqueId NVARCHAR(100),
    PharmacyRXCode NVARCHAR(30),
    CategoryValueGUID UNIQUEIDENTIFIER,
    IsTitleEditable BIT,
    DataOwnerCode NVARCHAR(1),
    StartDateOverride DATETIME,
    EndDateOverride DATETIME,
    CreatedDateTime DATETIME,
    CreatedByContactGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTask (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    TaskName NVARCHAR(50),
    TaskDescription NVARCHAR(255),
    ScheduledTime DATETIME,
    CompletedTime DATETIME,
    CompletionResults NVARCHAR(255),
    Version INT,
    ReminderMinutes INT,
    RelatedScheduledTreatmentId NVARCHAR(255),
    TreatmentResultGuid UNIQUEIDENTIFIER,
    CreatedByContactGUID UNIQUEIDENTIFIER,
    CompletedByContactGUID UNIQUEIDENTIFIER,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    IsPRNFollowup BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatment (
    GUID UNIQUEIDENTIFIER,
    Description NVARCHAR(250),
    TreatmentType NVARCHAR(255),
    AltPharmacyRXCode NVARCHAR(30),
    PharmacyRXCode NVARCHAR(30),
    PharmacyUniqueId NVARCHAR(100),
    ImportNotes NVARCHAR(255),
    NeedsReview CHAR(1),
    NeedsAcknowledgement CHAR(1),
    StartDate DATETIME,
    EndDate DATETIME,
    EndDateOverride DATETIME,
    StartDateOverride DATETIME,
    PRN CHAR(1),
    ChangeDateTime DATETIME,
    ChangeType NVARCHAR(20),
    ReviewType NVARCHAR(20),
    ReviewStatus NVARCHAR(20),
    CreatedByContactGuid UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    BarCode NVARCHAR(255),
    AltBarCode NVARCHAR(255),
    SplitType NVARCHAR(10),
    SelfAdminister CHAR(1),
    NDC NVARCHAR(20),
    DispensableDrugId INT,
    AvgDurationMinutes DECIMAL(19,2),
    RequireSecondSignature BIT,
    RequestStatus NVARCHAR(20),
    IsFollowUpRequired BIT,
    LabTypeId UNIQUEIDENTIFIER,
    SpecimenType NVARCHAR(100),
    LockEndDate BIT,
    OrderTypeCode NVARCHAR(255),
    Version INT,
    PatientGUID UNIQUEIDENTIFIER,
    NotScannable BIT,
    Instructions NTEXT,
    InitialOrderDate DATETIME,
    MinimumWaitTime BIGINT,
    MinWaitMinutes BIGINT,
    ChangeDetails NVARCHAR(255),
    DataToRecord NVARCHAR(50),
    UpdatedByContactGUID UNIQUEIDENTIFIER,
    RecordBodyLocation CHAR(1),
    Diagnosis NVARCHAR(40),
    DiagnosisCode NVARCHAR(10),
    RecordData BIT,
    ReviewStatusDateTime DATETIME,
    ReviewPendingDateTime DATETIME,
    ReviewContactGUID UNIQUEIDENTIFIER,
    InstructionsOverriden BIT,
    IsTitleEditable BIT,
    DataToRecord2 NVARCHAR(50),
    DataToRecord3 NVARCHAR(50),
    DataToRecord4 NVARCHAR(50),
    DataToRecord5 NVARCHAR(50),
    DataToRecord6 NVARCHAR(50),
    PassTypeCode NVARCHAR(1),
    FacilityNote NVARCHAR(1000),
    OrderHash BLOB,
    CalculatorXML NVARCHAR(2000),
    InstructionsOverride NVARCHAR(1000),
    OnMAR BIT,
    OnTAR BIT,
    OnPO BIT,
    DisableReasonFollowup BIT,
    DisableReason BIT,
    ActiveReorderGUID UNIQUEIDENTIFIER,
    RequireNote BIT,
    CategoryGUID UNIQUEIDENTIFIER,
    RestrictedRoleList NVARCHAR(1000),
    OriginDate DATETIME,
    ShowAlertMinutes INT,
    FollowUpMinutes INT,
    FollowUpText NVARCHAR(500),
    PrescriberId UNIQUEIDENTIFIER,
    PrescriberName NVARCHAR(50),
    ExpirationDate DATETIME,
    IsAdministered BIT,
    IsStockItem BIT,
    CycleType SMALLINT,
    SiteRotationPattern NVARCHAR(200),
    ResponsiblePartyType NVARCHAR(50),
    ResponsiblePartyName NVARCHAR(100),
    IsWoundOrder BIT,
    DrugDatabase NVARCHAR(20),
    MdDrugId NVARCHAR(40),
    RequireWoundObservation BIT,
    RequiredCharting NVARCHAR(100),
    RequireTwoPeople BIT,
    BehaviorTriggers NVARCHAR(500),
    RequireLabResult BIT,
    GiveUnits NVARCHAR(30),
    DrugStrength NVARCHAR(30),
    DrugForm NVARCHAR(30),
    IsControlled BIT,
    EquivalentName NVARCHAR(50),
    IsInventoryItem BIT,
    IsSlidingScale BIT,
    LastFilledDate DATETIME,
    OrderSupplierGUID UNIQUEIDENTIFIER,
    DEAClassNo SMALLINT,
    DrugCategories BIGINT,
    RefillsRemaining INT,
    IsCycleFill BIT,
    RequestGUID UNIQUEIDENTIFIER,
    RouteCode NVARCHAR(20),
    DrugHazardLevel INT,
    LastPrescribedDate DATETIME,
    MinPRNDosage DECIMAL(19,2),
    MaxPRNDosage DECIMAL(19,2),
    Max24HourDosage DECIMAL(19,2),
    RecordNonPharmInterventions BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentException (
    GUID UNIQUEIDENTIFIER,
    SeqNo INT,
    Exception NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    AffectsInventory BIT,
    RequireNote BIT,
    RequireWitness BIT,
    RecordDisposition BIT,
    OrderScheduleType NVARCHAR(255),
    OrderTypeCodes NVARCHAR(255),
    ExceptionType NVARCHAR(50),
    Version INT,
    Priority INT,
    ExceptionDescription NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentMerged (
    GUID UNIQUEIDENTIFIER,
    ImportedTreatmentGUID UNIQUEIDENTIFIER,
    ManuallyEnteredTreatmentGUID UNIQUEIDENTIFIER,
    MergedContactGUID UNIQUEIDENTIFIER,
    MergingDateTime DATETIME,
    PatientGuid UNIQUEIDENTIFIER,
    MergeType NVARCHAR(50),
    MergeData NTEXT,
    UndoDateTime DATETIME,
    UndoContactGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentReminderSnooze (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    ReminderUniqueId NVARCHAR(250),
    RemindFrom DATETIME,
    TimeToSnooze BIGINT,
    DismissReminder NVARCHAR(1),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentReorder (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    TreatmentGUID UNIQUEIDENTIFIER,
    EnteredDateTime DATETIME,
    CompletedDateTime DATETIME,
    RequestNotes NVARCHAR(2000),
    StatusCode NVARCHAR(20),
    StatusDetails NVARCHAR(1000),
    ContactId INT,
    ReorderQty DECIMAL(19,2),
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentRequest (
    GUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    RequestDateTime DATETIME,
    CompletedDateTime DATETIME,
    ReferenceNo INT,
    AllowSubstitutions BIT,
    SubstitutionTypes NVARCHAR(255),
    NumberOfRefills INT,
    RequestedQuantity DECIMAL(19,2),
    RequestedUnits NVARCHAR(255),
    PrescriberLastName NVARCHAR(255),
    PrescriberFirstName NVARCHAR(255),
    PrescriberDEANumber INT,
    RequestNotes NVARCHAR(2000),
    Status NVARCHAR(20),
    StatusDetails NVARCHAR(1000),
    STAT BIT,
    DoNotFill BIT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentResult (
    GUID UNIQUEIDENTIFIER,
    BodyLocationCode NVARCHAR(255),
    ElapsedSeconds SMALLINT,
    SplitGUID UNIQUEIDENTIFIER,
    WitnessGUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    IsStockItem BIT,
    SessionGUID UNIQUEIDENTIFIER,
    IsOfflineResult BIT,
    UserName NVARCHAR(50),
    TreatmentGUID UNIQUEIDENTIFIER,
    ScheduledTime DATETIME,
    AdministeredTime DATETIME,
    Results NVARCHAR(255),
    AdditionalComments NTEXT,
    Exception NVARCHAR(255),
    ScheduleGUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    ScheduledTimeEnd DATETIME,
    Version INT,
    IsModified BIT,
    FromEBox BIT,
    Reason NVARCHAR(255),
    Doses DECIMAL(19,2),
    VitalResult1 NVARCHAR(255),
    VitalResult2 NVARCHAR(255),
    VitalResult3 NVARCHAR(255),
    VitalResult4 NVARCHAR(255),
    VitalResult5 NVARCHAR(255),
    VitalResult6 NVARCHAR(255),
    ResultTypeCode NVARCHAR(2),
    ScannedFlag BIT,
    offline_available BIT,
    TimeStamp DATETIME,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentResultIntervention (
    GUID UNIQUEIDENTIFIER,
    ResultGUID UNIQUEIDENTIFIER,
    SideEffectGUID UNIQUEIDENTIFIER,
    InterventionGUID UNIQUEIDENTIFIER,
    MedicationName NVARCHAR(255),
    IsMed BIT,
    InterventionDescription NVARCHAR(255),
    TreatmentGUID UNIQUEIDENTIFIER,
    Outcome NVARCHAR(255),
    SideEffects NVARCHAR(255),
    SeqNo INT,
    InterventionText NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentReview (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    TimeStamp DATETIME,
    TreatmentGUID UNIQUEIDENTIFIER,
    ReviewType NVARCHAR(20),
    ReviewStatus NVARCHAR(20),
    ReviewNotes NVARCHAR(1000),
    ReviewContactGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentReviewLog (
    ReviewGUID UNIQUEIDENTIFIER,
    ReviewStatus NVARCHAR(20),
    ReviewNotes NVARCHAR(1000),
    ContactGUID UNIQUEIDENTIFIER
);

CREATE TABLE tblTreatmentSchedule (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    Time DATETIME,
    Dosage DECIMAL(19,2),
    Daily CHAR(1),
    NNumberOfDays INT,
    Sunday CHAR(1),
    Monday CHAR(1),
    Tuesday CHAR(1),
    Wednesday CHAR(1),
    Thursday CHAR(1),
    Friday CHAR(1),
    Saturday CHAR(1),
    ReminderMinutes INT,
    CreationDate DATETIME,
    TreatmentGUID UNIQUEIDENTIFIER,
    UpdatedByContactGUID UNIQUEIDENTIFIER,
    CreatedByContactGUID UNIQUEIDENTIFIER,
    TimeEnd DATETIME,
    DaysOfMonth INT,
    AdvancedSched NVARCHAR(255),
    CommonTimeGUID UNIQUEIDENTIFIER,
    CommonTimeAlias NVARCHAR(255),
    ShowEarlyHours INT,
    AdminEarlyHours INT,
    ShowEarlySamePassOnly BIT,
    ShiftGUID UNIQUEIDENTIFIER,
    SplitGUID UNIQUEIDENTIFIER,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentSignoff (
    TreatmentGUID UNIQUEIDENTIFIER,
    Version INT,
    SignoffDateTime DATETIME,
    Username NVARCHAR(255),
    SignoffType NVARCHAR(50),
    Comment NVARCHAR(1000)
);

CREATE TABLE tblTreatmentSplit (
    GUID UNIQUEIDENTIFIER,
    Version INT,
    TreatmentGUID UNIQUEIDENTIFIER,
    SequenceNo INT,
    Instructions NVARCHAR(1000),
    StartDate DATETIME,
    EndDate DATETIME,
    EndDateOverride DATETIME,
    PRN CHAR(1),
    PharmacyUniqueId NVARCHAR(50),
    UpdatedByContactGUID UNIQUEIDENTIFIER,
    FacilityNote NVARCHAR(1000),
    InstructionsOverride NVARCHAR(1000),
    IsManual BIT,
    MinPRNDosage DECIMAL(19,2),
    MaxPRNDosage DECIMAL(19,2),
    IsSlidingScaleSplit BIT,
    CalculatorXML NVARCHAR(2000),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblTreatmentSuspension (
    GUID UNIQUEIDENTIFIER,
    PatientGUID UNIQUEIDENTIFIER,
    TreatmentGUID UNIQUEIDENTIFIER,
    SplitGUID UNIQUEIDENTIFIER,
    StartDateTime DATETIME,
    EndDateTime DATETIME,
    Reason NVARCHAR(255),
    IsDeleted BIT,
    ContactGUID UNIQUEIDENTIFIER,
    SuspensionDateTime DATETIME,
    SuspensionType NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblUnitOfMeasure (
    GUID UNIQUEIDENTIFIER,
    UnitOfMeasure NVARCHAR(100),
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    UnitOfMeasureType NVARCHAR(20),
    Version INT,
    SeqNo INT,
    UnitOfMeasureDescription NVARCHAR(255),
    PRIMARY KEY (GUID)
);

CREATE TABLE tblUploadCacheItem (
    UploadGUID UNIQUEIDENTIFIER,
    ObjectType NVARCHAR(100),
    ObjectGUID UNIQUEIDENTIFIER,
    Generation INT,
    ErrorFlag BIT,
    ErrorText NVARCHAR(4000)
);

CREATE TABLE tblUploadCacheItemData (
    ObjectGUID UNIQUEIDENTIFIER,
    ErrorDateTime DATETIME,
    ErrorText NTEXT,
    UploadSessionGUID UNIQUEIDENTIFIER,
    ObjectData NTEXT,
    FailedSQL NTEXT
);

CREATE TABLE tblUploadCacheSession (
    GUID UNIQUEIDENTIFIER,
    StartTime DATETIME,
    EndTime DATETIME,
    SessionGUID UNIQUEIDENTIFIER,
    TaskCount INT,
    ResultCount INT,
    ErrorCount INT,
    PRIMARY KEY (GUID)
);

CREATE TABLE tblUserContactPreferences (
    ContactGUID UNIQUEIDENTIFIER,
    ReceiveNewsletter BIT,
    ReceiveAnnouncements BIT,
    ReceiveTechnicalBulletins BIT,
    SMSNumber NVARCHAR(20),
    SMSProvider NVARCHAR(50),
    PRIMARY KEY (ContactGUID)
);

CREATE TABLE tblVitalSign (
    GUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Code NVARCHAR(50),
    EntryType NVARCHAR(20),
    Title NVARCHAR(200),
    ValueList NVARCHAR(2000),
    MinValue DECIMAL(19,2),
    MaxValue DECIMAL(19,2),
    PRIMARY KEY (GUID)
);

CREATE TABLE UserAcknowledgedWarning (
    UserId UNIQUEIDENTIFIER,
    PatientId UNIQUEIDENTIFIER,
    TreatmentId UNIQUEIDENTIFIER,
    TreatmentResultId UNIQUEIDENTIFIER,
    WarningType NVARCHAR(50),
    WarningDetail NVARCHAR(1000),
    Reason NVARCHAR(1000),
    AcknowledgedDateTime DATETIME
);

CREATE TABLE UserDataAccessLog (
    UserId UNIQUEIDENTIFIER,
    OrganizationId INT,
    ScreenName NVARCHAR(100),
    ObjectId UNIQUEIDENTIFIER,
    ObjectDescription NVARCHAR(255),
    ActionCode NVARCHAR(20),
    TimeStamp DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE UserNotification (
    Id UNIQUEIDENTIFIER,
    NotificationRuleId UNIQUEIDENTIFIER,
    RowTimeStampUTC DATETIME,
    ContactGuid UNIQUEIDENTIFIER,
    Message NTEXT,
    Priority INT,
    Acknowledged BIT,
    LastUpdatedUTC DATETIME,
    FirstViewedByContactUTC DATETIME,
    AcknowledgedByContactGuid UNIQUEIDENTIFIER,
    AcknowledgedTimeStampUTC DATETIME,
    AutoExpireDateTimeUTC DATETIME,
    Increment INT,
    LastIncrementTimeStampUTC DATETIME,
    AcknowledgeComment NVARCHAR(1000),
    PRIMARY KEY (Id)
);

CREATE TABLE UserNotificationArchive (
    Id UNIQUEIDENTIFIER,
    NotificationRuleId UNIQUEIDENTIFIER,
    RowTimeStampUTC DATETIME,
    ContactGuid UNIQUEIDENTIFIER,
    Message NTEXT,
    Priority INT,
    Acknowledged BIT,
    LastUpdatedUTC DATETIME,
    FirstViewedByContactUTC DATETIME,
    AcknowledgedByContactGuid UNIQUEIDENTIFIER,
    AcknowledgedTimeStampUTC DATETIME,
    AutoExpireDateTimeUTC DATETIME,
    Increment INT,
    LastIncrementTimeStampUTC DATETIME,
    AcknowledgeComment NVARCHAR(1000),
    PRIMARY KEY (Id)
);

CREATE TABLE UserPreference (
    GUID UNIQUEIDENTIFIER,
    ContactGUID UNIQUEIDENTIFIER,
    AssistedLivingCenterGUID UNIQUEIDENTIFIER,
    Name NVARCHAR(100),
    Value NVARCHAR(1000),
    PRIMARY KEY (GUID)
);

CREATE TABLE UserRole (
    ID UNIQUEIDENTIFIER,
    UserId UNIQUEIDENTIFIER,
    RoleId UNIQUEIDENTIFIER,
    CreatedByUserId UNIQUEIDENTIFIER,
    CreatedDateTime DATETIME,
    LastModifiedUserId UNIQUEIDENTIFIER,
    LastModifiedDateTime DATETIME,
    IsDeleted BIT,
    PRIMARY KEY (ID)
);

CREATE TABLE Users (
    ContactGUID UNIQUEIDENTIFIER,
    OrganizationId INT,
    ExternalUsername NVARCHAR(320),
    ExternalSystemName NVARCHAR(50),
    ExternalRealm NVARCHAR(50),
    Salt BLOB,
    PasswordHash BLOB,
    Algorithm NVARCHAR(50),
    Username NVARCHAR(320) COLLATE NOCASE, -- sign-in names compare without case, as on SQL Server
    UserInitials NVARCHAR(4),
    TerminationDate DATETIME,
    Role NVARCHAR(255),
    NPI NVARCHAR(255),
    PinHash NVARCHAR(255),
    MigrationComplete BIT,
    OrganizationType NVARCHAR(200),
    PhysicalID NVARCHAR(100),
    ForcePasswordChange BIT,
    LastPasswordChangeDate DATETIME,
    RestrictionTypeCode NVARCHAR(1),
    RestrictionList NVARCHAR(4000),
    ExternalId NVARCHAR(50),
    PasswordResetQuestionId UNIQUEIDENTIFIER,
    ForcePinReset BIT,
    PasswordResetAnswer VARBINARY(255),
    PRIMARY KEY (ContactGUID)
);

CREATE TABLE ws_WorkspaceOrganization (
    ApplicationSubscriptionId UNIQUEIDENTIFIER,
    WorkspaceOrganizationid UNIQUEIDENTIFIER,
    MedsOrganizationid INT,
    PrivateKey NVARCHAR(255),
    PublicKey NVARCHAR(255),
    WorkspaceOrganizationName NVARCHAR(255),
    Active BIT,
    PRIMARY KEY (ApplicationSubscriptionId)
);

CREATE TABLE ws_WorkspaceUsers (
    UserContactGUID UNIQUEIDENTIFIER,
    WorkspaceUserId UNIQUEIDENTIFIER,
    WorkspaceEmail NVARCHAR(320),
    WorkspaceUsername NVARCHAR(320) COLLATE NOCASE,
    AuthentificationType INT,
    CreationDate DATETIME,
    UpdateDate DATETIME,
    MigrationComplete BIT,
    MigratedViaWorkspace BIT,
    Role NVARCHAR(50),
    Active BIT,
    PRIMARY KEY (UserContactGUID)
);

-- ContactId and OrganizationId are numbered by the database (the mappings never insert them).
CREATE TRIGGER tblContact_ContactId AFTER INSERT ON tblContact WHEN NEW.ContactId IS NULL
BEGIN
    UPDATE tblContact SET ContactId = (SELECT COALESCE(MAX(ContactId), 0) + 1 FROM tblContact) WHERE GUID = NEW.GUID;
END;

CREATE TRIGGER tblOrganization_OrganizationId AFTER INSERT ON tblOrganization WHEN NEW.OrganizationId IS NULL
BEGIN
    UPDATE tblOrganization SET OrganizationId = (SELECT COALESCE(MAX(OrganizationId), 0) + 1 FROM tblOrganization) WHERE GUID = NEW.GUID;
END;

-- A request's ReferenceNo, the number its pharmacy answers it by, is numbered by the database (the request never sets it).
CREATE TRIGGER tblTreatmentRequest_ReferenceNo AFTER INSERT ON tblTreatmentRequest WHEN NEW.ReferenceNo IS NULL
BEGIN
    UPDATE tblTreatmentRequest SET ReferenceNo = (SELECT COALESCE(MAX(ReferenceNo), 0) + 1 FROM tblTreatmentRequest) WHERE GUID = NEW.GUID;
END;

-- An Info Orders Library order's new text is the text of every resident's informational order made from it (the library's
-- Edit: "The text on all existing Informational Orders will be updated."; the code saves the library's order alone).
CREATE TRIGGER tblInfoCategoryValue_OrderText AFTER UPDATE OF OrderText ON tblInfoCategoryValue WHEN NEW.OrderText IS NOT OLD.OrderText
BEGIN
    UPDATE tblStandingOrder SET Description = NEW.OrderText WHERE CategoryValueGUID = NEW.GUID;
END;

-- Stored procedures. SQLite has none: as in SQL Server (sys.sql_modules) each one is kept here by its
-- name with its CREATE PROCEDURE text, and Core's command wrapper runs its body in place of a
-- stored-procedure command or an EXEC statement on this database (each parameter standing for its
-- argument, else its default). The bodies are in SQLite SQL.
CREATE TABLE sql_modules (
    name TEXT COLLATE NOCASE,
    definition TEXT,
    PRIMARY KEY (name)
);

INSERT INTO sql_modules (name, definition) VALUES ('app_BnfFindDrug', 'CREATE PROCEDURE app_BnfFindDrug @VmpId NVARCHAR(20) = NULL, @AmppId NVARCHAR(20) = NULL, @Title NVARCHAR(255) = NULL AS
SELECT VmpId, AmppId, VmppId, Title, DrugForm, DrugStrength, PackTitle, BrandTitle
FROM BnfDrug
WHERE (@VmpId IS NULL OR VmpId = @VmpId) AND (@AmppId IS NULL OR AmppId = @AmppId)
    AND (@Title IS NULL OR Title LIKE ''%'' || @Title || ''%'')
ORDER BY Title');

INSERT INTO sql_modules (name, definition) VALUES ('app_CopyMedPassResults', 'CREATE PROCEDURE app_CopyMedPassResults @manuallyEnteredTreatmentGuid UNIQUEIDENTIFIER, @importedTreatmentGuid UNIQUEIDENTIFIER,
    @manuallyEnteredSchedulesGuids NVARCHAR(4000), @importedSchedulesGuids NVARCHAR(4000), @selectedMedPassResults INT AS
DELETE FROM tblTreatmentResult WHERE TreatmentGUID = @importedTreatmentGuid AND @selectedMedPassResults = 1;
INSERT INTO tblTreatmentResult (GUID, BodyLocationCode, ElapsedSeconds, SplitGUID, WitnessGUID, PatientGUID, IsStockItem, SessionGUID,
    IsOfflineResult, UserName, TreatmentGUID, ScheduledTime, AdministeredTime, Results, AdditionalComments, Exception, ScheduleGUID,
    ContactGUID, ScheduledTimeEnd, Version, IsModified, FromEBox, Reason, Doses, VitalResult1, VitalResult2, VitalResult3, VitalResult4,
    VitalResult5, VitalResult6, ResultTypeCode, ScannedFlag, offline_available, TimeStamp)
WITH RECURSIVE schedules (Manual, Imported, ManualRest, ImportedRest) AS (
    SELECT '''', '''', @manuallyEnteredSchedulesGuids || '','', @importedSchedulesGuids || '',''
    UNION ALL SELECT substr(ManualRest, 1, instr(ManualRest, '','') - 1), substr(ImportedRest, 1, instr(ImportedRest, '','') - 1),
        substr(ManualRest, instr(ManualRest, '','') + 1), substr(ImportedRest, instr(ImportedRest, '','') + 1)
    FROM schedules WHERE ManualRest <> '''')
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), r.BodyLocationCode, r.ElapsedSeconds, r.SplitGUID, r.WitnessGUID, t.PatientGUID, r.IsStockItem, r.SessionGUID,
    r.IsOfflineResult, r.UserName, t.GUID, r.ScheduledTime, r.AdministeredTime, r.Results, r.AdditionalComments, r.Exception,
    COALESCE(s.Imported, r.ScheduleGUID), r.ContactGUID, r.ScheduledTimeEnd, 1, r.IsModified, r.FromEBox, r.Reason, r.Doses,
    r.VitalResult1, r.VitalResult2, r.VitalResult3, r.VitalResult4, r.VitalResult5, r.VitalResult6, r.ResultTypeCode, r.ScannedFlag,
    r.offline_available, datetime(''now'', ''localtime'')
FROM tblTreatmentResult r
INNER JOIN tblTreatment t ON t.GUID = @importedTreatmentGuid
LEFT OUTER JOIN schedules s ON s.Manual <> '''' AND lower(s.Manual) = lower(r.ScheduleGUID)
WHERE r.TreatmentGUID = @manuallyEnteredTreatmentGuid AND @selectedMedPassResults IN (1, 2)');

INSERT INTO sql_modules (name, definition) VALUES ('app_DeleteMedPassResults', 'CREATE PROCEDURE app_DeleteMedPassResults @deleteMedPassResults NVARCHAR(4000) AS
DELETE FROM tblTreatmentResult WHERE instr('','' || lower(@deleteMedPassResults) || '','', '','' || lower(GUID) || '','') > 0');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugCategories', 'CREATE PROCEDURE app_DrugCategories @DrugId INT = NULL, @NDC INT = NULL AS
SELECT DISTINCT m.CategoryId
FROM DrugCategoryDrug m
INNER JOIN QM_DrugId d ON d.DispensableDrugId = m.DispensableDrugId
WHERE d.DispensableDrugId = @DrugId OR (@NDC <> 0 AND CAST(d.NDC AS INTEGER) = @NDC)
ORDER BY m.CategoryId');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugCategoryList', 'CREATE PROCEDURE app_DrugCategoryList AS
SELECT Id AS CategoryId, DisplayText AS CategoryName, Id AS SortOrder, ParentId AS ParentCategoryId, DisplayText AS AbbreviatedCategoryName
FROM tblDrugCategoryName
ORDER BY Id');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugIdentifiersForTreatmentGuid', 'CREATE PROCEDURE app_DrugIdentifiersForTreatmentGuid @TreatmentGuid UNIQUEIDENTIFIER AS
SELECT COALESCE(t.NDC, d.NDC) AS NDC, t.DispensableDrugId AS DispensableDrugID, d.GPI
FROM tblTreatment t
LEFT OUTER JOIN QM_DrugId d ON d.DispensableDrugId = t.DispensableDrugId
WHERE t.GUID = @TreatmentGuid');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugInfoLookup', 'CREATE PROCEDURE app_DrugInfoLookup @MedicationDatabase NVARCHAR(20) = ''MEDISPAN'', @DrugId INT = NULL, @MdDrugId NVARCHAR(40) = NULL AS
SELECT DispensableDrugId AS DispensableDrugID, Name AS DisplayName, DrugForm, DrugStrength, EquivalentName, MdDrugId, DEAClassCode,
    IsControlled, IsRecordSite, IsSlidingScale, IsPsychotropic
FROM QM_DrugId
WHERE COALESCE(MedicationDatabase, ''MEDISPAN'') = @MedicationDatabase AND (DispensableDrugId = @DrugId OR MdDrugId = @MdDrugId)');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugInteractionWarning', 'CREATE PROCEDURE app_DrugInteractionWarning @PatientGUID UNIQUEIDENTIFIER, @NDC NVARCHAR(20), @DrugName NVARCHAR(250),
    @DispensableDrugID INT = NULL AS
SELECT t.Description AS DrugName2, i.OnSet, i.SeverityId, i.Severity, i.Documentation, i.MGMTId, i.MGMT, i.Warning, i.Effects,
    i.Mechanism, i.Management, i.Discussion, i.[References]
FROM tblTreatment t
INNER JOIN DrugInteraction i ON i.DispensableDrugId1 = t.DispensableDrugId
    AND i.DispensableDrugId2 = COALESCE(@DispensableDrugID, (SELECT DispensableDrugId FROM QM_DrugId WHERE NDC = @NDC))
WHERE t.PatientGUID = @PatientGUID AND t.OrderTypeCode = ''M''
    AND (COALESCE(t.EndDateOverride, t.EndDate) IS NULL OR COALESCE(t.EndDateOverride, t.EndDate) > datetime(''now'', ''localtime''))
UNION ALL
SELECT t.Description, i.OnSet, i.SeverityId, i.Severity, i.Documentation, i.MGMTId, i.MGMT, i.Warning, i.Effects,
    i.Mechanism, i.Management, i.Discussion, i.[References]
FROM tblTreatment t
INNER JOIN DrugInteraction i ON i.DispensableDrugId2 = t.DispensableDrugId
    AND i.DispensableDrugId1 = COALESCE(@DispensableDrugID, (SELECT DispensableDrugId FROM QM_DrugId WHERE NDC = @NDC))
WHERE t.PatientGUID = @PatientGUID AND t.OrderTypeCode = ''M''
    AND (COALESCE(t.EndDateOverride, t.EndDate) IS NULL OR COALESCE(t.EndDateOverride, t.EndDate) > datetime(''now'', ''localtime''));
SELECT t.NDC, t.Description, t.DispensableDrugId AS KDC1, t.DispensableDrugId AS DispensableDrugID
FROM tblTreatment t
WHERE t.PatientGUID = @PatientGUID AND t.OrderTypeCode = ''M'' AND t.DispensableDrugId IS NOT NULL
    AND (COALESCE(t.EndDateOverride, t.EndDate) IS NULL OR COALESCE(t.EndDateOverride, t.EndDate) > datetime(''now'', ''localtime''))');

INSERT INTO sql_modules (name, definition) VALUES ('app_DrugListLookup', 'CREATE PROCEDURE app_DrugListLookup @MedicationDatabase NVARCHAR(20) = ''MEDISPAN'', @CommonDrugsOnly BIT = 0 AS
SELECT DispensableDrugId AS DispensableDrugID, Name AS DisplayName, MdDrugId
FROM QM_DrugId
WHERE COALESCE(MedicationDatabase, ''MEDISPAN'') = @MedicationDatabase AND (@CommonDrugsOnly = 0 OR IsCommon = 1)
ORDER BY Name');

INSERT INTO sql_modules (name, definition) VALUES ('app_GetDrugAdverseEffects', 'CREATE PROCEDURE app_GetDrugAdverseEffects @TreatmentGuid UNIQUEIDENTIFIER AS
SELECT e.AdverseEffectCode, e.AdverseEffectTypeCode, e.SecurityLevel, e.SeverityLevel, e.MedicalConditionName, e.OnsetLevel,
    e.IncidenceLevel, e.DocumentationLevel, e.GendersEffected, e.DurationOfEffect
FROM tblTreatment t
INNER JOIN QM_DrugId d ON d.DispensableDrugId = t.DispensableDrugId
INNER JOIN DrugAdverseEffect e ON e.GPI = d.GPI
WHERE t.GUID = @TreatmentGuid
ORDER BY e.AdverseEffectCode;
SELECT c.AdverseEffectCode, c.MedicalConditionName
FROM tblTreatment t
INNER JOIN QM_DrugId d ON d.DispensableDrugId = t.DispensableDrugId
INNER JOIN DrugAdverseEffectCoExisting c ON c.GPI = d.GPI
WHERE t.GUID = @TreatmentGuid');

INSERT INTO sql_modules (name, definition) VALUES ('app_GetDrugDatabaseNames', 'CREATE PROCEDURE app_GetDrugDatabaseNames AS
SELECT Name, DisplayValue FROM DrugDatabase ORDER BY DisplayValue');

INSERT INTO sql_modules (name, definition) VALUES ('app_GetOrgHomeScreenData', 'CREATE PROCEDURE app_GetOrgHomeScreenData @OrganizationGUID UNIQUEIDENTIFIER, @UserId UNIQUEIDENTIFIER AS
SELECT o.*, a.*, u.Username, u.Role AS UserRole
FROM tblOrganization o
LEFT OUTER JOIN tblAssistedLivingCenter a ON a.AssistedLivingCenterGUID = o.GUID
LEFT OUTER JOIN Users u ON u.ContactGUID = @UserId
WHERE o.GUID = @OrganizationGUID');

INSERT INTO sql_modules (name, definition) VALUES ('app_LogChanges', 'CREATE PROCEDURE app_LogChanges @ObjectGUID UNIQUEIDENTIFIER, @ObjectVersion INT = NULL, @ObjectType NVARCHAR(50), @ChangeType CHAR(1),
    @ChangeDateTime DATETIME, @ContactGUID UNIQUEIDENTIFIER, @ParentObjectGUID UNIQUEIDENTIFIER = NULL, @ChangeNote NVARCHAR(1000) = NULL,
    @Field0 NVARCHAR(100) = NULL, @FromValue0 NVARCHAR(1000) = NULL, @ToValue0 NVARCHAR(1000) = NULL,
    @Field1 NVARCHAR(100) = NULL, @FromValue1 NVARCHAR(1000) = NULL, @ToValue1 NVARCHAR(1000) = NULL,
    @Field2 NVARCHAR(100) = NULL, @FromValue2 NVARCHAR(1000) = NULL, @ToValue2 NVARCHAR(1000) = NULL,
    @Field3 NVARCHAR(100) = NULL, @FromValue3 NVARCHAR(1000) = NULL, @ToValue3 NVARCHAR(1000) = NULL,
    @Field4 NVARCHAR(100) = NULL, @FromValue4 NVARCHAR(1000) = NULL, @ToValue4 NVARCHAR(1000) = NULL AS
INSERT INTO tblChangeLog (GUID, ContactGuid, ObjectGuid, ParentObjectGuid, ObjectType, ObjectVersion, ChangeType, ChangeDateTime,
    ChangeDateTimeUTC, ChangeNote, processed_flag)
VALUES (lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), @ContactGUID, @ObjectGUID, @ParentObjectGUID, @ObjectType, @ObjectVersion, @ChangeType, @ChangeDateTime,
    datetime(''now''), @ChangeNote, 0);
INSERT INTO tblChangeLogDetail (ChangeGUID, FieldName, FromValue, ToValue)
SELECT (SELECT GUID FROM tblChangeLog ORDER BY rowid DESC LIMIT 1), d.FieldName, d.FromValue, d.ToValue
FROM (SELECT @Field0 AS FieldName, @FromValue0 AS FromValue, @ToValue0 AS ToValue
    UNION ALL SELECT @Field1, @FromValue1, @ToValue1
    UNION ALL SELECT @Field2, @FromValue2, @ToValue2
    UNION ALL SELECT @Field3, @FromValue3, @ToValue3
    UNION ALL SELECT @Field4, @FromValue4, @ToValue4) d
WHERE d.FieldName IS NOT NULL');

INSERT INTO sql_modules (name, definition) VALUES ('app_MergePatients', 'CREATE PROCEDURE app_MergePatients @ContactGUID UNIQUEIDENTIFIER, @ClientDateTime DATETIME, @FromPatientGUID UNIQUEIDENTIFIER,
    @ToPatientGUID UNIQUEIDENTIFIER, @KeepExistingOrders BIT, @KeepNewOrders BIT, @CopyPatientId BIT, @CopyPicture BIT, @CopyCart BIT,
    @ReAdmit BIT, @CopyFacilityId BIT AS
UPDATE tblTreatment SET EndDateOverride = @ClientDateTime, UpdatedByContactGUID = @ContactGUID
WHERE ((PatientGUID = @FromPatientGUID AND @KeepExistingOrders = 0) OR (PatientGUID = @ToPatientGUID AND @KeepNewOrders = 0))
    AND (COALESCE(EndDateOverride, EndDate) IS NULL OR COALESCE(EndDateOverride, EndDate) > @ClientDateTime);
UPDATE tblTreatment SET PatientGUID = @ToPatientGUID WHERE PatientGUID = @FromPatientGUID;
UPDATE tblTreatmentResult SET PatientGUID = @ToPatientGUID WHERE PatientGUID = @FromPatientGUID;
UPDATE tblPatient SET
    PharmacyPatientCode = CASE WHEN @CopyPatientId = 1 THEN (SELECT f.PharmacyPatientCode FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE PharmacyPatientCode END,
    FacilityPatientCode = CASE WHEN @CopyFacilityId = 1 THEN (SELECT f.FacilityPatientCode FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE FacilityPatientCode END,
    Picture = CASE WHEN @CopyPicture = 1 THEN (SELECT f.Picture FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE Picture END,
    CartGUID = CASE WHEN @CopyCart = 1 THEN (SELECT f.CartGUID FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE CartGUID END,
    TreatmentCartGUID = CASE WHEN @CopyCart = 1 THEN (SELECT f.TreatmentCartGUID FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE TreatmentCartGUID END,
    ADLCartGUID = CASE WHEN @CopyCart = 1 THEN (SELECT f.ADLCartGUID FROM tblPatient f WHERE f.PatientGUID = @FromPatientGUID) ELSE ADLCartGUID END,
    IsActive = CASE WHEN @ReAdmit = 1 THEN ''Y'' ELSE IsActive END,
    DepartureDate = CASE WHEN @ReAdmit = 1 THEN NULL ELSE DepartureDate END,
    Version = COALESCE(Version, 0) + 1
WHERE PatientGUID = @ToPatientGUID;
UPDATE tblPatient SET IsActive = ''N'', DepartureDate = @ClientDateTime,
    PharmacyPatientCode = CASE WHEN @CopyPatientId = 1 THEN NULL ELSE PharmacyPatientCode END, Version = COALESCE(Version, 0) + 1
WHERE PatientGUID = @FromPatientGUID');

INSERT INTO sql_modules (name, definition) VALUES ('app_PhysicianInfoLookup', 'CREATE PROCEDURE app_PhysicianInfoLookup @PhysicianId UNIQUEIDENTIFIER AS
SELECT Id, LastName, FirstName, Email, FaxNumber, PhoneNumber, NPI, DEANumber, Address1, City, State, ZipCode
FROM Physician
WHERE Id = @PhysicianId');

INSERT INTO sql_modules (name, definition) VALUES ('app_PhysicianInfoUpdate', 'CREATE PROCEDURE app_PhysicianInfoUpdate @CreateNew BIT, @NeedUpdateReferences BIT, @PhysicianId UNIQUEIDENTIFIER, @FacilityId UNIQUEIDENTIFIER,
    @LastName NVARCHAR(50), @FirstName NVARCHAR(50), @NPI NVARCHAR(20), @PhoneNumber NVARCHAR(20), @FaxNumber NVARCHAR(20),
    @Email NVARCHAR(100), @DEANumber NVARCHAR(20), @Address1 NVARCHAR(100), @City NVARCHAR(50), @State NVARCHAR(10),
    @ZipCode NVARCHAR(10), @UserId UNIQUEIDENTIFIER AS
INSERT INTO Physician (Id, FacilityId, LastName, FirstName, NPI, PhoneNumber, FaxNumber, Email, DEANumber, Address1, City, State, ZipCode,
    LastModifiedUserId, LastModifiedDateTime)
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), @FacilityId, @LastName, @FirstName, @NPI, @PhoneNumber, @FaxNumber, @Email, @DEANumber, @Address1, @City, @State, @ZipCode,
    @UserId, datetime(''now'', ''localtime'')
WHERE @CreateNew = 1;
UPDATE Physician SET LastName = @LastName, FirstName = @FirstName, NPI = @NPI, PhoneNumber = @PhoneNumber, FaxNumber = @FaxNumber,
    Email = @Email, DEANumber = @DEANumber, Address1 = @Address1, City = @City, State = @State, ZipCode = @ZipCode,
    LastModifiedUserId = @UserId, LastModifiedDateTime = datetime(''now'', ''localtime'')
WHERE Id = @PhysicianId AND @CreateNew = 0;
UPDATE tblTreatment SET PrescriberName = @LastName || '', '' || @FirstName WHERE PrescriberId = @PhysicianId AND @NeedUpdateReferences = 1;
UPDATE tblPatient SET Physician = @LastName || '', '' || @FirstName WHERE PhysicianId = @PhysicianId AND @NeedUpdateReferences = 1;
SELECT Id FROM Physician WHERE (@CreateNew = 1 AND rowid = last_insert_rowid()) OR (@CreateNew = 0 AND Id = @PhysicianId)');

INSERT INTO sql_modules (name, definition) VALUES ('app_PhysicianListLookup', 'CREATE PROCEDURE app_PhysicianListLookup @FacilityId UNIQUEIDENTIFIER AS
SELECT Id, LastName, FirstName, Email, FaxNumber, PhoneNumber, NPI, DEANumber, Address1, City, State, ZipCode
FROM Physician
WHERE FacilityId = @FacilityId
ORDER BY LastName, FirstName');

INSERT INTO sql_modules (name, definition) VALUES ('app_rx_GetPatient', 'CREATE PROCEDURE app_rx_GetPatient @OrganizationId INT, @PatientPharmacyCode NVARCHAR(50), @PharmacyId INT, @FirstName NVARCHAR(50),
    @LastName NVARCHAR(50), @DateOfBirth DATETIME = NULL, @SSN NVARCHAR(11) = NULL AS
SELECT p.PatientGUID
FROM tblPatient p
WHERE p.AssistedLivingCenterId = @OrganizationId
    AND (@PharmacyId = -1 OR EXISTS (SELECT 1 FROM tblOrganization o
        INNER JOIN tblAssistedLivingCenter a ON a.AssistedLivingCenterGUID = o.GUID
        WHERE o.OrganizationId = p.AssistedLivingCenterId AND a.PharmacyId = @PharmacyId))
    AND ((COALESCE(@PatientPharmacyCode, '''') <> '''' AND p.PharmacyPatientCode = @PatientPharmacyCode)
        OR (COALESCE(@SSN, '''') <> '''' AND p.SSN = @SSN)
        OR (p.FName = @FirstName AND p.LName = @LastName AND (@DateOfBirth IS NULL OR date(p.DateOfBirth) = date(@DateOfBirth))))
ORDER BY CASE WHEN p.PharmacyPatientCode = @PatientPharmacyCode THEN 0 ELSE 1 END, p.IsActive DESC
LIMIT 1');

INSERT INTO sql_modules (name, definition) VALUES ('app_rx_GetSimilarOrder', 'CREATE PROCEDURE app_rx_GetSimilarOrder @PatientGuid UNIQUEIDENTIFIER, @Title NVARCHAR(250), @EndDate DATETIME, @Prn CHAR(1) AS
SELECT t.GUID AS TreatmentGuid, t.OrderTypeCode, ''Similar'' AS FoundBy
FROM tblTreatment t
WHERE t.PatientGUID = @PatientGuid AND t.Description = @Title AND COALESCE(t.PRN, ''N'') = COALESCE(@Prn, ''N'')
    AND date(COALESCE(t.EndDateOverride, t.EndDate)) = date(@EndDate)
ORDER BY t.CreatedDateTime DESC
LIMIT 1');

INSERT INTO sql_modules (name, definition) VALUES ('app_rx_GetTreatment', 'CREATE PROCEDURE app_rx_GetTreatment @PatientGuid UNIQUEIDENTIFIER, @PharmacyUniqueId NVARCHAR(100), @PharmacyRxCode NVARCHAR(30),
    @OldRxCode NVARCHAR(30), @OldUniqueId NVARCHAR(100), @OrderRequestId NVARCHAR(50) AS
SELECT TreatmentGuid, OrderTypeCode, FoundBy
FROM (SELECT t.GUID AS TreatmentGuid, t.OrderTypeCode, ''PharmacyUniqueId'' AS FoundBy, 1 AS Pick FROM tblTreatment t
        WHERE t.PatientGUID = @PatientGuid AND t.PharmacyUniqueId = @PharmacyUniqueId
    UNION ALL SELECT t.GUID, t.OrderTypeCode, ''PharmacyRxCode'', 2 FROM tblTreatment t
        WHERE t.PatientGUID = @PatientGuid AND t.PharmacyRXCode = @PharmacyRxCode
    UNION ALL SELECT t.GUID, t.OrderTypeCode, ''OldUniqueId'', 3 FROM tblTreatment t
        WHERE t.PatientGUID = @PatientGuid AND t.PharmacyUniqueId = @OldUniqueId
    UNION ALL SELECT t.GUID, t.OrderTypeCode, ''OldRxCode'', 4 FROM tblTreatment t
        WHERE t.PatientGUID = @PatientGuid AND (t.PharmacyRXCode = @OldRxCode OR t.AltPharmacyRXCode = @OldRxCode)
    UNION ALL SELECT t.GUID, t.OrderTypeCode, ''OrderRequestId'', 5 FROM tblTreatment t
        WHERE t.PatientGUID = @PatientGuid AND lower(t.RequestGUID) = lower(@OrderRequestId))
ORDER BY Pick
LIMIT 1');

INSERT INTO sql_modules (name, definition) VALUES ('app_UpdateRequestStatus', 'CREATE PROCEDURE app_UpdateRequestStatus @RequestGUID UNIQUEIDENTIFIER, @StatusDateTime DATETIME, @Status NVARCHAR(20), @Note NVARCHAR(2000),
    @ContactGUID UNIQUEIDENTIFIER, @TreatmentGUID UNIQUEIDENTIFIER, @UnLink BIT, @STAT BIT, @FlagRejection BIT, @AllowSubstitutions BIT,
    @DoNotFill BIT AS
INSERT INTO tblTreatmentRequest (GUID, TreatmentGUID, ContactGUID, RequestDateTime, RequestNotes, Status, STAT, AllowSubstitutions, DoNotFill)
SELECT @RequestGUID, @TreatmentGUID, @ContactGUID, @StatusDateTime, @Note, @Status, @STAT, @AllowSubstitutions, @DoNotFill
WHERE NOT EXISTS (SELECT 1 FROM tblTreatmentRequest WHERE GUID = @RequestGUID);
UPDATE tblTreatmentRequest SET Status = @Status, StatusDetails = COALESCE(@Note, StatusDetails),
    CompletedDateTime = CASE WHEN @Status IN (''Completed'', ''Cancelled'', ''Rejected'', ''Filled'') THEN @StatusDateTime ELSE CompletedDateTime END
WHERE GUID = @RequestGUID AND @Status <> ''Requested'';
UPDATE tblTreatment SET RequestStatus = @Status, RequestGUID = CASE WHEN @UnLink = 1 THEN NULL ELSE @RequestGUID END,
    NeedsReview = CASE WHEN @FlagRejection = 1 THEN ''Y'' ELSE NeedsReview END
WHERE GUID = (SELECT TreatmentGUID FROM tblTreatmentRequest WHERE GUID = @RequestGUID)');

INSERT INTO sql_modules (name, definition) VALUES ('CopyTreatmentInventoryTransactions', 'CREATE PROCEDURE CopyTreatmentInventoryTransactions @sourceTreatmentGuid UNIQUEIDENTIFIER, @destTreatmentGuid UNIQUEIDENTIFIER,
    @updatecontactguid UNIQUEIDENTIFIER AS
INSERT INTO tblMedInventory (GUID, TreatmentGUID, CurrentQuantity, LastUpdated, LastUpdateContactGUID)
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), @destTreatmentGuid, 0, datetime(''now'', ''localtime''), @updatecontactguid
WHERE NOT EXISTS (SELECT 1 FROM tblMedInventory WHERE TreatmentGUID = @destTreatmentGuid)
    AND EXISTS (SELECT 1 FROM tblMedInventory WHERE TreatmentGUID = @sourceTreatmentGuid);
INSERT INTO tblMedInventoryLog (MedInventoryGUID, EntryDateTime, ContactGUID, WitnessGUID, EventType, Amount, CurrentQuantity, ReferenceGUID,
    ReferenceType, TimeStamp, Note)
SELECT d.GUID, l.EntryDateTime, l.ContactGUID, l.WitnessGUID, l.EventType, l.Amount, l.CurrentQuantity, l.ReferenceGUID, l.ReferenceType,
    datetime(''now'', ''localtime''), l.Note
FROM tblMedInventoryLog l
INNER JOIN tblMedInventory s ON s.GUID = l.MedInventoryGUID
INNER JOIN tblMedInventory d ON d.TreatmentGUID = @destTreatmentGuid
WHERE s.TreatmentGUID = @sourceTreatmentGuid;
UPDATE tblMedInventory
SET CurrentQuantity = COALESCE(CurrentQuantity, 0) + COALESCE((SELECT s.CurrentQuantity FROM tblMedInventory s WHERE s.TreatmentGUID = @sourceTreatmentGuid), 0),
    LastUpdated = datetime(''now'', ''localtime''), LastUpdateContactGUID = @updatecontactguid
WHERE TreatmentGUID = @destTreatmentGuid');

INSERT INTO sql_modules (name, definition) VALUES ('GetNotificationRulesWithObsoleteParameters', 'CREATE PROCEDURE GetNotificationRulesWithObsoleteParameters @OrgId INT AS
SELECT DISTINCT r.Id AS RuleId, ct.Name AS ConditionName
FROM NotificationRule r
INNER JOIN NotificationRuleValue v ON v.NotificationRuleId = r.Id
INNER JOIN NotificationConditionType ct ON ct.Id = v.NotificationConditionTypeId
INNER JOIN NotificationTemplate t ON t.Id = r.NotificationTemplateId
WHERE r.OrganizationId = @OrgId AND instr(COALESCE(t.TemplateHTML, ''''), ct.Name) = 0');

INSERT INTO sql_modules (name, definition) VALUES ('GetPatientBowelHealthLog', 'CREATE PROCEDURE GetPatientBowelHealthLog @PatientGuid UNIQUEIDENTIFIER, @StartDate DATETIME, @EndDate DATETIME AS
SELECT b.Id AS GUID, 0 AS IsMed, 0 AS IsPRN, b.EventDateTime, b.Note, u.UserInitials, NULL AS Description, NULL AS MedType, NULL AS Doses,
    NULL AS Exception, b.ActivityCode, b.ConsistencyCode, b.WitnessCode, b.SizeCode
FROM PatientBowelResult b
LEFT OUTER JOIN Users u ON u.ContactGUID = b.UserId
WHERE b.PatientId = @PatientGuid AND b.EventDateTime BETWEEN @StartDate AND @EndDate
UNION ALL
SELECT r.GUID, 1, CASE WHEN t.PRN = ''Y'' THEN 1 ELSE 0 END, r.AdministeredTime, r.AdditionalComments, u.UserInitials, t.Description,
    CASE WHEN t.PRN = ''Y'' THEN ''PRN'' ELSE ''Scheduled'' END, r.Doses, r.Exception, NULL, NULL, NULL, NULL
FROM tblTreatmentResult r
INNER JOIN tblTreatment t ON t.GUID = r.TreatmentGUID
LEFT OUTER JOIN Users u ON u.ContactGUID = r.ContactGUID
WHERE t.PatientGUID = @PatientGuid AND t.RequiredCharting LIKE ''BowelActivity%'' AND r.AdministeredTime BETWEEN @StartDate AND @EndDate
ORDER BY 4 DESC');

INSERT INTO sql_modules (name, definition) VALUES ('GetPendingDataReviewItems', 'CREATE PROCEDURE GetPendingDataReviewItems @AssistedLivingCenterGUID UNIQUEIDENTIFIER, @StartDate DATETIME, @EndDate DATETIME,
    @EventFilter NVARCHAR(1000) AS
SELECT dr.GUID, dr.ObjectType, COALESCE(dr.TreatmentGUID, dr.ObjectGUID) AS ObjectGUID, dr.ReviewStatus, COALESCE(m.column3, dr.ReviewType) AS ReviewType, dr.EventDateTime, dr.EventDetails, dr.ItemTitle,
    p.PatientGUID, dr.ItemID, t.GUID AS TreatmentGUID, p.RoomNumber, p.DateOfBirth, p.LName || '', '' || p.FName AS PatientName,
    c.FirstName || '' '' || c.LastName AS EditUser, t.Description AS OrderName, COALESCE(t.StartDateOverride, t.StartDate) AS OrderStartDate,
    COALESCE(t.EndDateOverride, t.EndDate) AS OrderEndDate, t.PharmacyRXCode, COALESCE(t.ImportNotes, p.ImportNotes) AS ImportNotes,
    dr.NeedsReview, cart.CartName, cld.FieldName AS EventFieldName, cld.FromValue AS EventOldValue, cld.ToValue AS EventNewValue
FROM tblDataReview dr
LEFT OUTER JOIN tblTreatment t ON t.GUID = COALESCE(dr.TreatmentGUID, CASE WHEN dr.ObjectType <> ''Patient'' THEN dr.ObjectGUID END)
LEFT OUTER JOIN tblPatient p ON p.PatientGUID = COALESCE(dr.PatientGUID, t.PatientGUID)
LEFT OUTER JOIN tblCart cart ON cart.GUID = p.CartGUID
LEFT OUTER JOIN tblContact c ON c.GUID = dr.ContactGUID
LEFT OUTER JOIN tblChangeLog cl ON cl.ObjectGuid = dr.ObjectGUID AND cl.ChangeDateTime = dr.EventDateTime
LEFT OUTER JOIN tblChangeLogDetail cld ON cld.ChangeGUID = cl.GUID
LEFT OUTER JOIN (VALUES (''PatientAdmit'', ''PatientBeingAdmitted'', ''PatientChangeAdmissionFile''), (''PatientReadmit'', ''PatientBeingReadmitted'', ''PatientChangeReAdmissionFile''),
    (''PatientDischarge'', ''PatientBeingDischarged'', ''PatientChangeDischargeFile''), (''PatientLeave'', ''PatientBeingOnLeave'', ''PatientChangeLeaveFile''),
    (''PatientReturn'', ''PatientReturningFromLeave'', ''PatientChangeReturnFile''), (''NewManualOrder'', ''Order'', ''NewManual''), (''OrderChange'', ''ModifyOrder'', ''OrderChangeImported''),
    (''ScheduleChange'', ''ScheduleChangeImport'', ''SchedChangeImported''), (''ImportRejected'', ''ImportRejected'', ''RejectedNewImported''),
    (''ManualDCOrder'', ''DiscontinueOrder'', ''DcImported''), (''PatientChanged'', ''PatientChanged'', ''PatientChangeDemoFile'')) m ON m.column1 = dr.ReviewType
WHERE dr.AssistedLivingCenterGUID = @AssistedLivingCenterGUID AND dr.EventDateTime BETWEEN @StartDate AND @EndDate
    AND COALESCE(dr.ReviewStatus, ''New'') = ''New'' AND '','' || @EventFilter || '','' LIKE ''%,'' || COALESCE(m.column2, dr.ReviewType) || '',%''
ORDER BY dr.EventDateTime, dr.GUID');

INSERT INTO sql_modules (name, definition) VALUES ('GetSignOnToken', 'CREATE PROCEDURE GetSignOnToken @UserId UNIQUEIDENTIFIER, @FacilityId UNIQUEIDENTIFIER AS
INSERT INTO SignOnToken (Token, UserId, FacilityId, CreatedDateTime) VALUES (lower(hex(randomblob(16))), @UserId, @FacilityId, datetime(''now''));
SELECT Token FROM SignOnToken WHERE rowid = last_insert_rowid()');

INSERT INTO sql_modules (name, definition) VALUES ('maint_MoveToCorporation', 'CREATE PROCEDURE maint_MoveToCorporation @AlcId UNIQUEIDENTIFIER, @Username NVARCHAR(320), @RoleId UNIQUEIDENTIFIER AS
UPDATE UserRole SET IsDeleted = 1, LastModifiedDateTime = datetime(''now'', ''localtime'')
WHERE UserId = (SELECT ContactGUID FROM Users WHERE Username = @Username) AND RoleId <> @RoleId AND COALESCE(IsDeleted, 0) = 0;
INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted, CreatedDateTime)
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), u.ContactGUID, @RoleId, 0, datetime(''now'', ''localtime'')
FROM Users u
WHERE u.Username = @Username
    AND NOT EXISTS (SELECT 1 FROM UserRole ur WHERE ur.UserId = u.ContactGUID AND ur.RoleId = @RoleId AND COALESCE(ur.IsDeleted, 0) = 0);
UPDATE Users SET OrganizationId = (SELECT a.CorporateOrganizationId FROM tblAssistedLivingCenter a WHERE a.AssistedLivingCenterGUID = @AlcId),
    OrganizationType = COALESCE((SELECT o.OrganizationClassType FROM tblOrganization o
        INNER JOIN tblAssistedLivingCenter a ON o.OrganizationId = a.CorporateOrganizationId
        WHERE a.AssistedLivingCenterGUID = @AlcId), OrganizationType),
    Role = COALESCE((SELECT r.Role FROM Role r WHERE r.Id = @RoleId), Role)
WHERE Username = @Username');

INSERT INTO sql_modules (name, definition) VALUES ('maint_MoveUserToOrgSSOUpdate', 'CREATE PROCEDURE maint_MoveUserToOrgSSOUpdate @OrganizationId INT, @Username NVARCHAR(320), @RoleName NVARCHAR(20) AS
UPDATE UserRole SET IsDeleted = 1, LastModifiedDateTime = datetime(''now'', ''localtime'')
WHERE UserId = (SELECT ContactGUID FROM Users WHERE Username = @Username) AND COALESCE(IsDeleted, 0) = 0;
INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted, CreatedDateTime)
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), u.ContactGUID, r.Id, 0, datetime(''now'', ''localtime'')
FROM Users u
INNER JOIN Role r ON r.Role = @RoleName AND (r.OrganizationId = @OrganizationId OR r.OrganizationId IS NULL) AND COALESCE(r.IsDeleted, 0) = 0
WHERE u.Username = @Username
ORDER BY r.OrganizationId IS NULL
LIMIT 1;
UPDATE Users SET OrganizationId = @OrganizationId, OrganizationType = ''AssistedLivingCenter'', Role = @RoleName WHERE Username = @Username;
UPDATE ws_WorkspaceUsers SET Role = @RoleName, UpdateDate = datetime(''now'', ''localtime'')
WHERE UserContactGUID = (SELECT ContactGUID FROM Users WHERE Username = @Username)');

INSERT INTO sql_modules (name, definition) VALUES ('PostNotificationMessage', 'CREATE PROCEDURE PostNotificationMessage @NotificationRuleId UNIQUEIDENTIFIER, @Message NTEXT, @Priority INT, @ContactGuids NVARCHAR(4000) AS
INSERT INTO UserNotification (Id, NotificationRuleId, RowTimeStampUTC, ContactGuid, Message, Priority, Acknowledged, LastUpdatedUTC)
WITH RECURSIVE contacts (ContactGuid, Rest) AS (
    SELECT '''', @ContactGuids || '',''
    UNION ALL SELECT trim(substr(Rest, 1, instr(Rest, '','') - 1)), substr(Rest, instr(Rest, '','') + 1) FROM contacts WHERE Rest <> '''')
SELECT lower(hex(randomblob(4)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(2)) || ''-'' || hex(randomblob(6))), NULLIF(@NotificationRuleId, ''00000000-0000-0000-0000-000000000000''), datetime(''now''), lower(ContactGuid), @Message,
    @Priority, 0, datetime(''now'')
FROM contacts
WHERE ContactGuid <> ''''');

INSERT INTO sql_modules (name, definition) VALUES ('sys_SendEmail', 'CREATE PROCEDURE sys_SendEmail @ToList NVARCHAR(1000), @Subject NVARCHAR(255), @MessageBody NTEXT, @CCList NVARCHAR(1000) = NULL,
    @BCCList NVARCHAR(1000) = NULL, @IsHtml BIT = 0, @Priority INT = 99, @Category NVARCHAR(50) = NULL,
    @FromContactId UNIQUEIDENTIFIER = NULL, @FromName NVARCHAR(100) = NULL AS
INSERT INTO EmailMessage (FromContactId, FromName, ToList, CCList, BCCList, Subject, MessageBody, IsHtml, Priority, Category, CreatedDateTime)
VALUES (@FromContactId, @FromName, @ToList, @CCList, @BCCList, @Subject, @MessageBody, @IsHtml, @Priority, @Category, datetime(''now'', ''localtime''))');

INSERT INTO sql_modules (name, definition) VALUES ('ws_GetWorkspaceUserListByAlcId', 'CREATE PROCEDURE ws_GetWorkspaceUserListByAlcId @AlcId INT AS
SELECT w.UserContactGUID AS UserContactGuid, w.WorkspaceUserId, w.WorkspaceEmail, w.WorkspaceUsername, w.AuthentificationType,
    w.CreationDate, w.UpdateDate, w.MigrationComplete, w.MigratedViaWorkspace, w.Role, w.Active
FROM ws_WorkspaceUsers w
INNER JOIN Users u ON u.ContactGUID = w.UserContactGUID
WHERE u.OrganizationId = @AlcId
    OR u.OrganizationId = (SELECT a.CorporateOrganizationId FROM tblAssistedLivingCenter a
        INNER JOIN tblOrganization o ON o.GUID = a.AssistedLivingCenterGUID WHERE o.OrganizationId = @AlcId)');

-- The data review items that the pharmacy's dashboard lists (009 Dashboard/Pharmacy: Manual Order Changes, Revisions to
-- Orders, Rejected Orders, Resident Admit/Discharge) are written by the database as a facility's changes are saved, as the
-- product's SQL Server did; the code only updates them (DataReviewUpdateCommand, UpdateDataReviewStatusCommand). An order's
-- item names the order (ObjectGUID, which the lists hand back to DataReviewUpdateCommand), a resident's the resident.
-- A change to an order or to one of its schedules, as the change log holds it (the revisions list shows its fields, the
-- log of the item's object at its time; GetPendingDataReviewItems hands the upload a schedule's order as its object).
CREATE TRIGGER tblChangeLog_DataReview_OrderChange AFTER INSERT ON tblChangeLog
WHEN NEW.ChangeType = 'U' AND NEW.ObjectType IN ('Treatment', 'Schedule') AND NEW.ImportLogGuid IS NULL
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, TreatmentGUID, ObjectGUID, ObjectType, ReviewType,
        ReviewStatus, NeedsReview, EventDateTime, ContactGUID)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, t.PatientGUID, t.GUID, NEW.ObjectGuid, NEW.ObjectType, CASE NEW.ObjectType WHEN 'Schedule' THEN 'ScheduleChange' ELSE 'OrderChange' END,
        'New', 'Y', NEW.ChangeDateTime, NEW.ContactGuid
    FROM tblTreatment t
    INNER JOIN tblPatient p ON p.PatientGUID = t.PatientGUID
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE t.GUID = CASE NEW.ObjectType WHEN 'Schedule' THEN NEW.ParentObjectGuid ELSE NEW.ObjectGuid END;
END;

-- An order a facility's user added (one the interface imports carries its import log).
CREATE TRIGGER tblChangeLog_DataReview_NewManual AFTER INSERT ON tblChangeLog
WHEN NEW.ChangeType = 'I' AND NEW.ObjectType = 'Treatment' AND NEW.ImportLogGuid IS NULL
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, TreatmentGUID, ObjectGUID, ObjectType, ReviewType,
        ReviewStatus, NeedsReview, EventDateTime, ContactGUID)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, p.PatientGUID, NEW.ObjectGuid, NEW.ObjectGuid, 'Treatment', 'NewManualOrder', 'New', 'Y', NEW.ChangeDateTime, NEW.ContactGuid
    FROM tblPatient p
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE p.PatientGUID = NEW.ParentObjectGuid;
END;

-- An order its reviewer rejected, with the reason (the review TreatmentReviewCommand stores before it updates the order).
CREATE TRIGGER tblTreatment_DataReview_Rejected AFTER UPDATE OF ReviewStatus ON tblTreatment
WHEN NEW.ReviewStatus = 'Rejected' AND OLD.ReviewStatus IS NOT 'Rejected'
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, TreatmentGUID, ObjectGUID, ObjectType, ReviewType,
        ReviewStatus, NeedsReview, EventDateTime, ContactGUID, EventDetails)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, p.PatientGUID, NEW.GUID, NEW.GUID, 'Treatment', 'ImportRejected', 'New', 'Y',
        COALESCE(NEW.ReviewStatusDateTime, datetime('now', 'localtime')), NEW.ReviewContactGUID,
        (SELECT r.ReviewNotes FROM tblTreatmentReview r WHERE r.TreatmentGUID = NEW.GUID AND r.ReviewStatus = 'Rejected' ORDER BY r.rowid DESC LIMIT 1)
    FROM tblPatient p
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE p.PatientGUID = NEW.PatientGUID;
END;

-- A resident admitted (added), and one whose presence changed: discharged, out of the facility (leave), returned from leave,
-- readmitted after a discharge, admitted as planned; as a resident's save logs it (Patient's change tracking), with who and when.
CREATE TRIGGER tblChangeLog_DataReview_PatientAdmit AFTER INSERT ON tblChangeLog
WHEN NEW.ChangeType = 'I' AND NEW.ObjectType = 'Patient' AND NEW.ImportLogGuid IS NULL
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, ObjectGUID, ObjectType, ReviewType, ReviewStatus,
        NeedsReview, EventDateTime, ContactGUID)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, p.PatientGUID, p.PatientGUID, 'Patient', 'PatientAdmit', 'New', 'Y', NEW.ChangeDateTime, NEW.ContactGuid
    FROM tblPatient p
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE p.PatientGUID = NEW.ObjectGuid;
END;

CREATE TRIGGER tblChangeLogDetail_DataReview_Presence AFTER INSERT ON tblChangeLogDetail
WHEN NEW.FieldName = 'PresenceCode' AND NEW.ToValue NOT IN ('Planned', COALESCE(NULLIF(NEW.FromValue, '<NULL>'), 'InFacility'))
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, ObjectGUID, ObjectType, ReviewType, ReviewStatus,
        NeedsReview, EventDateTime, ContactGUID, EventDetails)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, p.PatientGUID, p.PatientGUID, 'Patient',
        CASE WHEN NEW.ToValue IN ('Discharged', 'Deceased') THEN 'PatientDischarge'
            WHEN NEW.ToValue = 'OutOfFacility' THEN 'PatientLeave'
            WHEN NEW.FromValue = 'OutOfFacility' THEN 'PatientReturn'
            WHEN NEW.FromValue = 'Planned' THEN 'PatientAdmit'
            ELSE 'PatientReadmit' END,
        'New', 'Y', cl.ChangeDateTime, cl.ContactGuid, NULLIF(p.StatusDetail, '')
    FROM tblChangeLog cl
    INNER JOIN tblPatient p ON p.PatientGUID = cl.ObjectGuid
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE cl.GUID = NEW.ChangeGUID AND cl.ObjectType = 'Patient';
END;

-- A change to a resident's room or data that the upload's Patient Fields name (010 PatientChangeProcessor), one item a save.
CREATE TRIGGER tblChangeLogDetail_DataReview_PatientChanged AFTER INSERT ON tblChangeLogDetail
WHEN upper(NEW.FieldName) IN ('FIRSTNAME', 'LASTNAME', 'ARRIVALDATE', 'ALLERGIES', 'DIAGNOSES', 'DEPARTUREDATE', 'DATEOFBIRTH', 'ROOMNUMBER',
    'GENDER', 'NICKNAME', 'PHYSICIAN', 'DIET', 'CART') AND COALESCE(NULLIF(NEW.FromValue, '<NULL>'), '') <> COALESCE(NULLIF(NEW.ToValue, '<NULL>'), '')
BEGIN
    INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, PatientGUID, ObjectGUID, ObjectType, ReviewType, ReviewStatus,
        NeedsReview, EventDateTime, ContactGUID)
    SELECT lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6))),
        o.GUID, p.PatientGUID, p.PatientGUID, 'Patient', 'PatientChanged', 'New', 'Y', cl.ChangeDateTime, cl.ContactGuid
    FROM tblChangeLog cl
    INNER JOIN tblPatient p ON p.PatientGUID = cl.ObjectGuid
    INNER JOIN tblOrganization o ON o.OrganizationId = p.AssistedLivingCenterId
    WHERE cl.GUID = NEW.ChangeGUID AND cl.ObjectType = 'Patient' AND cl.ChangeType = 'U' AND cl.ImportLogGuid IS NULL
        AND NOT EXISTS (SELECT 1 FROM tblDataReview dr WHERE dr.ObjectGUID = cl.ObjectGuid AND dr.EventDateTime = cl.ChangeDateTime
            AND dr.ReviewType = 'PatientChanged');
END;

-- An order a facility's user discontinued (its end date set to no later than tomorrow's start, 006 PatientTreatmentBase's DC test;
-- a later end date is an extension) or red-flagged (NeedsReview): the save's order change is that.
CREATE TRIGGER tblChangeLogDetail_DataReview_OrderDCOrFlag AFTER INSERT ON tblChangeLogDetail
WHEN (NEW.FieldName IN ('EndDateTime', 'EndDateOverride') AND NEW.ToValue <> '<NULL>') OR (NEW.FieldName = 'NeedsReview' AND NEW.ToValue = 'True')
BEGIN
    UPDATE tblDataReview SET ReviewType = CASE NEW.FieldName WHEN 'NeedsReview' THEN 'RedFlaggedOrder' ELSE 'ManualDCOrder' END
    WHERE ReviewType = 'OrderChange' AND EXISTS (SELECT 1 FROM tblChangeLog cl WHERE cl.GUID = NEW.ChangeGUID AND cl.ObjectType = 'Treatment'
        AND cl.ImportLogGuid IS NULL AND cl.ObjectGuid = tblDataReview.ObjectGUID AND cl.ChangeDateTime = tblDataReview.EventDateTime
        AND (NEW.FieldName = 'NeedsReview' OR (SELECT COALESCE(t.EndDateOverride, t.EndDate) FROM tblTreatment t WHERE t.GUID = cl.ObjectGuid)
            <= datetime('now', 'localtime', 'start of day', '1 day')));
END;
