-- The first data of the programs (005's GalsaNex, 038's Pharmacy Admin Center, 037's interface service),
-- run after Database/GalsaNex.sql. Passwords are stored as User.PasswordMatches reads them: the MD5 of
-- the upper-case user name and the password in UTF-16.
--
-- One pharmacy, its administrator and the administrator's role. The administrator signs in as
-- "pharmacyadmin" with the password "Admin#2024"; the interface service signs in by the administrator's
-- contact GUID. The role is a role (RoleTypeCode 'R'; 'T' is a team) with the pharmacy administration
-- rights (the 'A's stand at the rights' numbers: EditOrders 4, EditInfoOrders 5, ViewResidents 9 and
-- EditResidents 10, which the service's imports of residents and orders check, EditFacilitySettings 11, which saving a facility
-- in the Facilities screen checks, EditUsers 14, EditRoles 15, ViewPharmacyDashboard 26,
-- SetupInterface 27, SetupFacilities 28, SetupPharmacy 29, AcceptProgramUpgrade_RX 41, EditPharmRoles 43,
-- UnlockOrders 46). The interface service listens on the pharmacy's port 8085 and uploads through the
-- pharmacy's data provider, the file monitor plug-in (012, FileMonitorDataProvider), whose settings
-- (InterfaceConfigXml, as 038's Interface screen saves them) have it take the command files (*.command)
-- dropped in /tmp, each handed to the service's scheduler (UseSimpleModeProcessing N), whose status messages the service
-- keeps for GetStatusMessages (the provider's own simple-mode queue passes no status to the service). It has never synchronised: its last sync date is the earliest SQL Server date, as the program
-- gives a new pharmacy. Its address, phone, web site, contact e-mail and interface computer are empty (''), as the program
-- starts them for a pharmacy.

INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive, OrganizationClassType, TimeStamp,
    Address1, Address2, City, State, ZipCode, PhoneNumber, WebSiteURL, ContactEmail)
VALUES ('6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Main Street Pharmacy', 1, 'Active', 1, 'Pharmacy', CURRENT_TIMESTAMP,
    '', '', '', '', '', '', '', '');

INSERT INTO tblPharmacy (PharmacyGuid, Name, DataProviderName, IntegratedReorders, FacilityReOrdering, InterfaceServicePort, UploadFrequency, LastSyncDate, BarCodeRegex, InterfaceServiceComputer, InterfaceConfigXml)
VALUES ('6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Main Street Pharmacy', 'FileMonitorDataProvider', 'N', 'N', 8085, 15, '1753-01-01 00:00:00', '', '',
    '<DataProviderList><Provider Name="GalsaNex.Pharmacy.DataProvider.FileMonitor.FileMonitorDataProvider"><MonitorFolder>/tmp</MonitorFolder><UseSimpleModeProcessing>N</UseSimpleModeProcessing></Provider></DataProviderList>');

INSERT INTO tblContact (GUID, ContactId, FirstName, LastName, EMailAddress, Title)
VALUES ('0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', 1, 'Pharmacy', 'Administrator', 'pharmacyadmin@example.com', 'Administrator');

INSERT INTO Users (ContactGUID, OrganizationId, Username, UserInitials, PasswordHash, Algorithm, OrganizationType, Role,
    ForcePasswordChange, LastPasswordChangeDate, RestrictionTypeCode, RestrictionList, MigrationComplete, ForcePinReset)
VALUES ('0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', 1, 'pharmacyadmin', 'PA', X'a836a5881ec0618633e2ce94c0725a1a', 'MD5', 'Pharmacy', 'PHARMADMIN',
    0, CURRENT_TIMESTAMP, NULL, '', 0, 0);

INSERT INTO Role (Id, Role, Description, Title, OrganizationId, RoleTypeCode, RoleScope, PermissionsMask, AllowAllReports, IsDeleted)
VALUES ('2c9a7f1e-8b3d-4a6c-9e5f-1d2c3b4a5e01', 'PHARMADMIN', 'Pharmacy administration', 'Pharmacy Administrator', 1, 'R', 'P',
    '....AA...AAA..AA..........AAAA...........A.A..A', 1, 0);

INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted, CreatedDateTime)
VALUES ('7d4e3f2a-1b0c-4d9e-8f7a-6b5c4d3e2f01', '0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', '2c9a7f1e-8b3d-4a6c-9e5f-1d2c3b4a5e01', 0, CURRENT_TIMESTAMP);

-- One facility (assisted living center) that the pharmacy serves, live and on its MAR since 2024, with
-- one cart, its nurse and its administrator with their roles. The nurse signs in to GalsaNex (005) as "nurse" with the
-- password "Nurse#2024". The role holds the rights of the home screen's main jobs: ViewOrders 1,
-- ViewHistory 2, ViewResidents 9, RecordMedications 16, ViewMedPass 35. Its administrator signs in as "facilityadmin" with
-- the password "Admin#2024"; her role holds every right of the facility's security groups (those a facility role offers:
-- Facility Admin, Security Admin, Resident and Order Management, Recording Results, User Tasks, Lab, Wound, Other,
-- Assessments, Analytics, Billing, Leads, Incidents, TeltaLor Manager), the rights the facility's screens check. The
-- facility's data revision (Help > Test Connection reads it) starts at 1; its Quick Print 911 reports are the MAR and the
-- face sheet. Its address, phone and contact e-mail are empty (''), as 038 stores a facility it adds.

INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive, OrganizationClassType, TimeStamp,
    Address1, Address2, City, State, ZipCode, PhoneNumber, ContactEmail)
VALUES ('3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Maple House', 2, 'Active', 1, 'AssistedLivingCenter', CURRENT_TIMESTAMP,
    '', '', '', '', '', '', '');

INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId, PharmacyALCCode, ShiftsCount, GoLiveDateTime, MAROfRecordDate,
    DataRevision, PatientQuickPrintReports)
VALUES ('3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Maple House', 1, 'MAPLE', 3, '2024-01-01', '2024-01-01', 1, 'MAR,FACESHEET');

INSERT INTO tblCart (GUID, AssistedLivingCenterGUID, CartName, CartGroup, IsDefault, Version)
VALUES ('5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Cart 1', 'Med', 1, 1);

INSERT INTO tblContact (GUID, ContactId, FirstName, LastName, EMailAddress, Title) VALUES
    ('8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02', 2, 'Nora', 'Nurse', 'nurse@example.com', 'Nurse'),
    ('8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', 3, 'Fran', 'Admin', 'facilityadmin@example.com', 'Administrator');

INSERT INTO Users (ContactGUID, OrganizationId, Username, UserInitials, PasswordHash, Algorithm, OrganizationType, Role,
    ForcePasswordChange, LastPasswordChangeDate, RestrictionTypeCode, RestrictionList, MigrationComplete, ForcePinReset) VALUES
    ('8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02', 2, 'nurse', 'NN', X'01719af43d58e22d3b0eab4f07c6f124', 'MD5', 'AssistedLivingCenter', 'NURSE',
    0, CURRENT_TIMESTAMP, NULL, '', 0, 0),
    ('8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', 2, 'facilityadmin', 'FA', X'f5e8f2ef4515f4cedf2e9d14dbf964f8', 'MD5', 'AssistedLivingCenter', 'FACILITYADMIN',
    0, CURRENT_TIMESTAMP, NULL, '', 0, 0);

INSERT INTO Role (Id, Role, Description, Title, OrganizationId, RoleTypeCode, RoleScope, PermissionsMask, AllowAllReports, IsDeleted) VALUES
    ('9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c02', 'NURSE', 'Medication passes', 'Nurse', 2, 'R', 'F',
    '.AA......A......A..................A', 1, 0),
    ('9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c03', 'FACILITYADMIN', 'Facility administration', 'Facility Administrator', 2, 'R', 'F',
    '.AAAAAAAAAAAAAAAAAA.AAAAAA.......AAAAAAAA...AA.AAAAAAAAAA..AAAAAA.AAAAAA....AA..............AAA.....AA.......................AAAA.....................AAA......................AA.......................AAA........AAA', 1, 0);

INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted, CreatedDateTime) VALUES
    ('4f3e2d1c-0b9a-4c8d-8e7f-6a5b4c3d2e02', '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02', '9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c02', 0, CURRENT_TIMESTAMP),
    ('4f3e2d1c-0b9a-4c8d-8e7f-6a5b4c3d2e03', '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', '9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c03', 0, CURRENT_TIMESTAMP);

-- The facility's med passes (the home screen's Pass Meds menu), the four windows a new facility gets, and its treatment and
-- ADL passes, the same four (Facility Settings' Pass Times, which made them when missing, logging changes no one made).

INSERT INTO tblMedPassTimeSlot (GUID, Version, PassTypeGroup, DisplayName, AssistedLivingCenterGUID, MedPassType, StartTime, EndTime) VALUES
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c11', 1, 'MedPass', 'AM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'AM', '1753-01-01 00:00:00', '1753-01-01 10:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c12', 1, 'MedPass', 'NOON', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'NOON', '1753-01-01 10:30:00', '1753-01-01 15:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c13', 1, 'MedPass', 'PM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'PM', '1753-01-01 15:30:00', '1753-01-01 18:59:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c14', 1, 'MedPass', 'NIGHT', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'HS', '1753-01-01 19:00:00', '1753-01-01 23:59:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c31', 1, 'TreatmentPass', 'AM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'AM', '1753-01-01 00:00:00', '1753-01-01 10:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c32', 1, 'TreatmentPass', 'NOON', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'NOON', '1753-01-01 10:30:00', '1753-01-01 15:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c33', 1, 'TreatmentPass', 'PM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'PM', '1753-01-01 15:30:00', '1753-01-01 18:59:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c34', 1, 'TreatmentPass', 'NIGHT', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'HS', '1753-01-01 19:00:00', '1753-01-01 23:59:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c41', 1, 'ADL', 'AM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'AM', '1753-01-01 00:00:00', '1753-01-01 10:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c42', 1, 'ADL', 'NOON', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'NOON', '1753-01-01 10:30:00', '1753-01-01 15:29:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c43', 1, 'ADL', 'PM', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'PM', '1753-01-01 15:30:00', '1753-01-01 18:59:59'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c44', 1, 'ADL', 'NIGHT', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'HS', '1753-01-01 19:00:00', '1753-01-01 23:59:59');

-- The facility's shifts (Behavior Tracking's shifts in Facility Settings, Record Behaviors, a behavior order's shift), the
-- three a new facility gets: day, evening and night.

INSERT INTO tblMedPassTimeSlot (GUID, Version, PassTypeGroup, DisplayName, AssistedLivingCenterGUID, MedPassType, StartTime, EndTime) VALUES
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c21', 1, 'Shift', 'Day', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'SHIFT_AM', '1753-01-01 07:00:00', '1753-01-01 14:59:00'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c22', 1, 'Shift', 'Evening', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'SHIFT_PM', '1753-01-01 15:00:00', '1753-01-01 23:00:00'),
    ('7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c23', 1, 'Shift', 'Night', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'SHIFT_NOC', '1753-01-01 00:00:00', '1753-01-01 06:59:00');

-- One resident on the cart with one active medication order given daily at 8:00, until 2049 (an order may end at most 50
-- years ahead: DC All Orders refuses a batch holding one past that), its type the class the program saves a medication order as.
-- She is in the facility by her presence code, as every resident the program adds is, and known to the pharmacy by her code
-- P100 and her facility's code MAPLE, as every resident a pharmacy import adds is (the packaging providers match both).

INSERT INTO tblPatient (PatientGUID, FName, LName, DateOfBirth, AssistedLivingCenterId, RoomNumber, CartGUID, TreatmentCartGUID,
    IsActive, PresenceCode, IsActiveAtPharmacy, PharmacyPatientCode, PharmacyALCCode, ArrivalDate, Gender, Version)
VALUES ('6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Ada', 'Resident', '1940-03-12', 2, '101', '5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02',
    '5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02', 'Y', 'InFacility', 'Y', 'P100', 'MAPLE', '2024-01-01', 0, 1);

INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, Instructions, StartDate, EndDate, PRN, SelfAdminister,
    PharmacyRXCode, CreatedDateTime, Version)
VALUES ('1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', 'MedicationTreatment', 'M', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Lisinopril 10 mg tablet',
    'Take 1 tablet by mouth once daily', '2024-01-01', '2049-12-31', 'N', 'N', 'RX100', '2024-01-01', 1);

INSERT INTO tblTreatmentSchedule (GUID, TreatmentGUID, Time, Dosage, Daily, CreationDate, Version)
VALUES ('2b3c4d5e-6f7a-4b8c-9d0e-1f2a3b4c5d02', '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', '1900-01-01 08:00:00', 1, 'Y', '2024-01-01', 1);

-- The facility's reasons for a dose not given (the med pass offers them for one item and for Skip All), for every
-- kind of order, routine or PRN, as the program saves a facility's own reason.

INSERT INTO tblTreatmentException (GUID, SeqNo, Exception, ExceptionDescription, AssistedLivingCenterGUID, AffectsInventory, RequireNote,
    RequireWitness, RecordDisposition, OrderScheduleType, OrderTypeCodes, ExceptionType, Version) VALUES
    ('3c4d5e6f-7a8b-4c9d-8e0f-1a2b3c4d5e01', 1, 'Refused', 'Refused', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 0, 0, 0, 0, 'All', 'A,B,L,M,T,V', 'CustomTreatmentException', 1),
    ('3c4d5e6f-7a8b-4c9d-8e0f-1a2b3c4d5e02', 2, 'Held', 'Held', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 0, 0, 0, 0, 'All', 'A,B,L,M,T,V', 'CustomTreatmentException', 1);

-- The reports the Reports menus list: the facility's MAR (the med pass's View MAR and Residents > MAR Report find it by
-- its name), the resident face sheet (both per resident, for Quick Print 911), a resident list, and the pharmacy's
-- facility list (038); and the facility's reports that the code opens by their names, the TAR (a treatment pass's View TAR)
-- and the ADL log (the ADL pass's View ADL Log), per resident as the MAR, and Cycle Fill's printout. Every role here may
-- run every report.

INSERT INTO tblReport (GUID, ReportName, ReportDescription, ReportPath, Active, SortIndex, ReportTitle, SecurityIndex, IsPatientReport,
    PatientIdColumnName, CanBeUsedInDailyReport, InInstanceFolder, ReportScope) VALUES
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f01', 'MAR', 'Medication administration record', '/GalsaNexReports/PatientMAR', 'Y', 1, 'MAR', 1, 1, 'PatientGUID', 0, 0, 'Facility'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f02', 'FACESHEET', 'The resident''s face sheet', '/GalsaNexReports/FaceSheet', 'Y', 2, 'Face Sheet', 2, 1, 'PatientGUID', 0, 0, 'Facility'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f03', 'RESIDENT_LIST', 'The facility''s residents by room', '/GalsaNexReports/ResidentList', 'Y', 3, 'Resident List', 3, 0, NULL, 0, 0, 'Facility'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f04', 'FACILITY_LIST', 'The pharmacy''s facilities', '/GalsaNexReports/FacilityList', 'Y', 1, 'Facility List', 4, 0, NULL, 0, 0, 'Pharmacy'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f05', 'TAR', 'Treatment administration record', '/GalsaNexReports/PatientTAR', 'Y', 4, 'TAR', 5, 1, 'PatientGUID', 0, 0, 'Facility'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f06', 'ADL', 'Activities of daily living log', '/GalsaNexReports/ADLLog', 'Y', 5, 'ADL Log', 6, 1, 'PatientGUID', 0, 0, 'Facility'),
    ('4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f07', 'MED_CHECK_CYCLE_FILL', 'The meds checked in by a cycle fill', '/GalsaNexReports/CycleFill', 'Y', 6, 'Cycle Fill', 7, 0, NULL, 0, 0, 'Facility');

-- Notification templates, for every organisation, in two categories, which the new-rule wizard offers. A template's
-- links name the condition types whose editors set them: Recipient (roles and teams) and Resident (the facility's
-- residents, from its query).

INSERT INTO NotificationQuery (Id, Query) VALUES
    ('5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', 'SELECT p.PatientGUID, p.FName + '' '' + p.LName AS Name FROM tblPatient p WHERE p.AssistedLivingCenterId = @ORGID AND p.IsActive = ''Y'' ORDER BY p.LName, p.FName');

INSERT INTO NotificationConditionType (Id, Name, Description, NotificationQueryId, KeyColumns, EditorType, DisplayColumnName, DisplayBool) VALUES
    ('6f7a8b9c-0d1e-4f2a-9b3c-4d5e6f7a8b01', 'Recipient', 'The roles and teams who are notified.', NULL, 'ContactGUID', 'Role', 'Name', 'or'),
    ('6f7a8b9c-0d1e-4f2a-9b3c-4d5e6f7a8b02', 'Resident', 'The residents the rule watches.', '5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', 'PatientGUID', 'Role', 'Name', 'or');

INSERT INTO NotificationTemplate (Id, Name, TemplateHTML, Category) VALUES
    ('7a8b9c0d-1e2f-4a3b-8c4d-5e6f7a8b9c01', 'Medication refused',
     'Notify <a href="@Recipients-Recipient=">recipients</a> when <a href="@Residents-Resident=">a resident</a> refuses a medication.', 'Medications'),
    ('7a8b9c0d-1e2f-4a3b-8c4d-5e6f7a8b9c02', 'Resident admitted',
     'Notify <a href="@Recipients-Recipient=">recipients</a> when a resident is admitted.', 'Residents');

-- The kinds of document attached to the facility (Admin > Documents), to a resident, to an order, to a wound (its
-- Attachments tab), to a wound's assessment (its Select File...), to a facility task (the Task Center's paperclip) and to
-- a lab result (its Attach Document), for every organisation, by the name of their DocumentReferenceType, with the rights
-- to view, add and edit them (ViewDashboard 24 and EditFacilitySettings 11; ViewResidentDocuments 52 and
-- ManageResidentDocuments 50; ViewDashboard 24 and EditOrgTask 55; ViewOrders 1, RecordLabs 62 and RecordLabResults 63)
-- and their document types, the first the default.

INSERT INTO DocumentAttachmentReferenceType (Id, OrganizationId, ReferenceType, Name, ViewPermission, AddPermission, EditPermission, IsDeleted, DocumentTypes) VALUES
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d01', NULL, 'Facility', 'Facility Documents', 24, 11, 11, 0, 'Policy,Inspection,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d02', NULL, 'Patient', 'Resident Documents', 52, 50, 50, 0, 'Face Sheet,Physician Order,Insurance,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d03', NULL, 'Treatment', 'Order Documents', 52, 50, 50, 0, 'Physician Order,Prescription,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d04', NULL, 'Wound', 'Wound Documents', 52, 50, 50, 0, 'Wound Photo,Wound Assessment,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d05', NULL, 'WoundAssessment', 'Wound Assessment Documents', 52, 50, 50, 0, 'Wound Assessment,Wound Photo,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d06', NULL, 'FacilityTask', 'Facility Task Documents', 24, 55, 55, 0, 'Checklist,Inspection,Other'),
    ('8b9c0d1e-2f3a-4b4c-9d5e-6f7a8b9c0d07', NULL, 'LabResult', 'Lab Result Documents', 1, 62, 63, 0, 'Lab Report,Other');

-- The questions a user picks from for a self-service password reset (asked at the first sign-in).

INSERT INTO PasswordResetQuestion (ID, QuestionText) VALUES ('0c1d2e3f-4a5b-4c6d-8e7f-9a0b1c2d3e01', 'What was the name of your first school?');
INSERT INTO PasswordResetQuestion (ID, QuestionText) VALUES ('0c1d2e3f-4a5b-4c6d-8e7f-9a0b1c2d3e02', 'In which city were you born?');

-- The mobile carriers a user picks in User Preferences (Mobile Provider): a text goes to the number at the carrier's
-- e-mail-to-text gateway.

INSERT INTO tblSMSProvider (GUID, Provider, Title, EmailSuffix) VALUES
    ('0d1e2f3a-4b5c-4d6e-8f7a-9b0c1d2e3f01', 'ATT', 'AT&T', '@txt.att.net'),
    ('0d1e2f3a-4b5c-4d6e-8f7a-9b0c1d2e3f02', 'TMOBILE', 'T-Mobile', '@tmomail.net'),
    ('0d1e2f3a-4b5c-4d6e-8f7a-9b0c1d2e3f03', 'VERIZON', 'Verizon', '@vtext.com');

-- Admin settings: Maple House's face sheet design (Admin > Settings > Face Sheet Design reads the facility's
-- row, which a facility gets at its set-up: name, birth date, gender, room, admission date, allergies and diagnosis shown),
-- with one field of a personal contact and one of a care provider (the sections of a resident's Contacts tab).

INSERT INTO tblFaceSheetConfig (AssistedLivingCenterGUID, Version, IncludeFields) VALUES ('3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 1, 239);
INSERT INTO tblFaceSheetField (GUID, Version, AssistedLivingCenterGUID, GroupName, Title, SeqNo, DataEntryType, AllowFreeText) VALUES
    ('7c8d9e0f-1a2b-4c3d-8e4f-5a6b7c8d9e01', 1, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Contact', 'Emergency Contact', 1, 'ShortText', 0),
    ('7c8d9e0f-1a2b-4c3d-8e4f-5a6b7c8d9e02', 1, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Provider', 'Primary Physician', 1, 'ShortText', 0);

-- Facility Settings and inventory: Maple House's password, discontinued-meds, shift-change and bowel-alert numbers, in the
-- ranges of the settings' spinners (an empty one is below a spinner's minimum, and Facility Settings could not open), and the
-- auto-hide, PRN follow-up, disposition and order-flag numbers a new facility gets (empty, the first save logged the
-- settings' shown ones as changes no one made); the
-- resident's order has its inventory tracked, with its inventory record at 0, as Manage Orders saves an order whose Track
-- Inventory is ticked (Receive Meds and Cycle Fill ask its quantity, Shift Change counts it, once Facility Settings turns
-- inventory tracking on); the facility's own method and reason for a med destruction (Admin's drop-down menus keep them).

UPDATE tblAssistedLivingCenter SET PasswordExpirationDays = 90, StrongPasswordLength = 8, StrongPasswordNonAlphaCount = 1,
    StopShowingDcMedsDaysCount = 7, ShowDischargedResidentInShiftChangeForDays = 7, BowelAlertPeriod = 48,
    AutoHideIntervalInMin = 5, PRNFollowUpMinutes = 60, ShowDispositionMedsDays = 60, ShowNewFlagDays = 7, ShowExpiringFlagDays = 7,
    ShowDCdFlagDays = 7
WHERE AssistedLivingCenterGUID = '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02';

UPDATE tblTreatment SET IsInventoryItem = 1, DrugForm = 'TABLET' WHERE GUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02';
INSERT INTO tblMedInventory (GUID, TreatmentGUID, CurrentQuantity, LastUpdated)
VALUES ('9d0e1f2a-3b4c-4d5e-8f6a-7b8c9d0e1f02', '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', 0, '2024-01-01');

INSERT INTO tblMedDestructionMethod (GUID, MedDestructionMethod, AssistedLivingCenterGUID, MedDestructionMethodType, Version, SeqNo, IsPharmacy)
VALUES ('0e1f2a3b-4c5d-4e6f-9a7b-8c9d0e1f2a01', 'Destroyed on site', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'CustomMedDestructionMethod', 1, 1, 0);
INSERT INTO tblMedDestructionReason (GUID, MedDestructionReason, AssistedLivingCenterGUID, MedDestructionReasonType, Version, SeqNo)
VALUES ('0e1f2a3b-4c5d-4e6f-9a7b-8c9d0e1f2a02', 'Discontinued', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'CustomMedDestructionReason', 1, 1);

-- Emergency MARs (home screen, Help > Emergency MARs): Maple House has them on (their password set, as Facility Settings'
-- General tab sets it), so a computer that takes them (Computer Options) downloads its carts' MARs of the day.

UPDATE tblAssistedLivingCenter SET EmergencyMarPassword = 'Mar#2024' WHERE AssistedLivingCenterGUID = '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02';

-- Built-in roles: the roles the code names, with no OrganizationId, each in the scope its caller reads
-- (RoleList.GetBuiltIn): PharmacyDataEntry for facilities ('F'), which a facility's role picker lists and a pharmacy user saved
-- without a role is given (its rights: ViewOrders 1, EditOrders 4, ViewResidents 9, EditResidents 10), and CorpAdmin for a
-- corporation ('C'; SetupCorporation 30, SetupCorporateSecurity 31).

INSERT INTO Role (Id, Role, Description, Title, OrganizationId, RoleTypeCode, RoleScope, PermissionsMask, AllowAllReports, IsDeleted) VALUES
    ('1d2e3f4a-5b6c-4d7e-8f9a-0b1c2d3e4f31', 'PharmacyDataEntry', 'Pharmacy data entry', 'Pharmacy Data Entry', NULL, 'R', 'F', '.A..A....AA', 1, 0),
    ('1d2e3f4a-5b6c-4d7e-8f9a-0b1c2d3e4f32', 'CorpAdmin', 'Corporate administration', 'Corporate Administrator', NULL, 'R', 'C',
    '..............................AA', 1, 0);

-- Wounds and labs, for every organisation: the wound locations a new wound's Front and Back offer (WoundLocationList
-- reads each row as a view, a general location and one of its details), and the default lab types (no OrganizationId) a lab
-- order offers by its specimen, with the components whose results a lab's result records (a number, with its normal range, or
-- text).

INSERT INTO PatientWoundLocations (Id, View, LocationGeneral, LocationDetail, IsDeleted) VALUES
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d01', 'Front', 'Head', 'Forehead', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d02', 'Front', 'Head', 'Chin', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d03', 'Front', 'Arm', 'Left forearm', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d04', 'Front', 'Arm', 'Right forearm', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d05', 'Front', 'Leg', 'Left shin', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d06', 'Front', 'Leg', 'Right shin', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d07', 'Back', 'Shoulder', 'Left shoulder blade', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d08', 'Back', 'Shoulder', 'Right shoulder blade', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d09', 'Back', 'Lower back', 'Sacrum', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d10', 'Back', 'Lower back', 'Coccyx', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d11', 'Back', 'Heel', 'Left heel', 0),
    ('b7c8d9e0-1f2a-4b3c-8d4e-5f6a7b8c9d12', 'Back', 'Heel', 'Right heel', 0);

INSERT INTO LabType (ID, OrganizationId, Title, SpecimenType, IsDeleted, IsMostUsed) VALUES
    ('c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e01', NULL, 'Complete Blood Count', 'BloodDraw', 0, 1),
    ('c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e02', NULL, 'Basic Metabolic Panel', 'BloodDraw', 0, 0),
    ('c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e03', NULL, 'Urinalysis', 'Urine', 0, 1);

INSERT INTO LabTypeComponent (Id, LabTypeId, EntryName, EntryTitle, EntryType, ValueList, MinValue, MaxValue, IsDeleted) VALUES
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f01', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e01', 'WBC', 'White blood cells (K/uL)', 'Number', NULL, 4.5, 11, 0),
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f02', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e01', 'HGB', 'Hemoglobin (g/dL)', 'Number', NULL, 12, 16, 0),
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f03', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e02', 'Sodium', 'Sodium (mmol/L)', 'Number', NULL, 135, 145, 0),
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f04', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e02', 'Potassium', 'Potassium (mmol/L)', 'Number', NULL, 3.5, 5, 0),
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f05', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e03', 'Appearance', 'Appearance', 'Text', NULL, 0, 0, 0),
    ('d9e0f1a2-3b4c-4d5e-8f6a-7b8c9d0e1f06', 'c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e03', 'Protein', 'Protein', 'Text', NULL, 0, 0, 0);

-- Drug database
-- The drug database of the drug lookups (Medi-Span ids): a few drugs, the resident's order (Lisinopril)
-- among them, with their categories, label warnings, adverse effects and the interactions between them;
-- Maple House uses it. A few BNF drugs for the UK mode.

INSERT INTO DrugDatabase (Name, DisplayValue) VALUES ('MEDISPAN', 'Medi-Span');

INSERT INTO QM_DrugId (DispensableDrugId, Name, GPI, NDC, IsCommon, MedicationDatabase, MdDrugId, DrugForm, DrugStrength, EquivalentName,
    DEAClassCode, IsControlled, IsRecordSite, IsSlidingScale, IsPsychotropic) VALUES
    (10001, 'Lisinopril 10 mg tablet', '36100030000310', '00093111101', 1, 'MEDISPAN', '10001', 'TABLET', '10 MG', 'Zestril', 0, 0, 0, 0, 0),
    (10002, 'Ibuprofen 200 mg tablet', '66100020000305', '00904579161', 1, 'MEDISPAN', '10002', 'TABLET', '200 MG', 'Advil', 0, 0, 0, 0, 0),
    (10003, 'Warfarin 5 mg tablet', '83200030000320', '00093172101', 1, 'MEDISPAN', '10003', 'TABLET', '5 MG', 'Coumadin', 0, 0, 0, 0, 0),
    (10004, 'Aspirin 81 mg chewable tablet', '64100010000510', '00904201973', 1, 'MEDISPAN', '10004', 'TABLET, CHEWABLE', '81 MG', 'Bayer', 0, 0, 0, 0, 0),
    (10005, 'Senna 8.6 mg tablet', '46200050000305', '00904516561', 1, 'MEDISPAN', '10005', 'TABLET', '8.6 MG', 'Senokot', 0, 0, 0, 0, 0),
    (10006, 'Oxycodone 5 mg tablet', '65100075100305', '00406055201', 0, 'MEDISPAN', '10006', 'TABLET', '5 MG', 'Roxicodone', 2, 1, 0, 0, 0),
    (10007, 'Insulin lispro 100 unit/mL injection', '27104070002020', '00002751001', 0, 'MEDISPAN', '10007', 'SOLUTION', '100 UNIT/ML', 'Humalog', 0, 0, 1, 1, 0);

UPDATE tblTreatment SET DispensableDrugId = 10001, NDC = '00093111101', DrugDatabase = 'MEDISPAN' WHERE GUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02';
UPDATE tblAssistedLivingCenter SET DrugDatabase = 'MEDISPAN' WHERE AssistedLivingCenterGUID = '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02';

INSERT INTO tblDrugCategoryName (Id, ParentId, DisplayText) VALUES
    (1, NULL, 'Cardiovascular'), (2, 1, 'ACE Inhibitors'), (3, NULL, 'Analgesics'), (4, 3, 'NSAIDs'), (5, NULL, 'Anticoagulants'),
    (6, NULL, 'Laxatives'), (7, 3, 'Opioids'), (8, NULL, 'Antidiabetics');

INSERT INTO DrugCategoryDrug (DispensableDrugId, CategoryId) VALUES
    (10001, 1), (10001, 2), (10002, 3), (10002, 4), (10003, 5), (10004, 3), (10005, 6), (10006, 3), (10006, 7), (10007, 8);

INSERT INTO DrugLabelWarning (GPI, LabelNumber, SequenceCode, LabelText) VALUES
    ('36100030000310', 1, 1, 'May cause dizziness. '),
    ('36100030000310', 1, 2, 'Rise slowly from a sitting or lying position.'),
    ('36100030000310', 2, 1, 'Do not use salt substitutes containing potassium without asking your doctor.'),
    ('83200030000320', 1, 1, 'Report any unusual bleeding or bruising.');

INSERT INTO DrugAdverseEffect (GPI, AdverseEffectCode, AdverseEffectTypeCode, SecurityLevel, SeverityLevel, MedicalConditionName, OnsetLevel,
    IncidenceLevel, DocumentationLevel, GendersEffected, DurationOfEffect) VALUES
    ('36100030000310', 'AE1001', 'S', '1', 'Mild', 'Dry cough', 'Delayed', 'Common', 'Established', 'Both', 'While taking'),
    ('36100030000310', 'AE1002', 'S', '2', 'Moderate', 'Hyperkalemia', 'Delayed', 'Less common', 'Established', 'Both', 'While taking'),
    ('36100030000310', 'AE1003', 'S', '3', 'Severe', 'Angioedema', 'Rapid', 'Rare', 'Established', 'Both', 'Acute'),
    ('83200030000320', 'AE3001', 'S', '3', 'Severe', 'Bleeding', 'Delayed', 'Common', 'Established', 'Both', 'While taking');

INSERT INTO DrugAdverseEffectCoExisting (GPI, AdverseEffectCode, MedicalConditionName) VALUES
    ('36100030000310', 'AE1002', 'Renal impairment'),
    ('36100030000310', 'AE1002', 'Diabetes mellitus'),
    ('83200030000320', 'AE3001', 'Peptic ulcer');

INSERT INTO DrugInteraction (DispensableDrugId1, DispensableDrugId2, SeverityId, Severity, OnSet, Documentation, MGMTId, MGMT, Warning,
    Effects, Mechanism, Management, Discussion, [References]) VALUES
    (10001, 10002, 2, 'Moderate', 'Delayed', 'Probable', 2, 'Review is suggested',
        'NSAIDs may reduce the effect of ACE inhibitors on blood pressure.', 'Higher blood pressure; worse kidney function.',
        'NSAIDs inhibit the renal prostaglandins the ACE inhibitor relies on.', 'Check blood pressure and kidney function; use the lowest NSAID dose.',
        'Seen most in the elderly and in patients with poor kidney function.', 'Drug interaction facts.'),
    (10003, 10004, 1, 'Major', 'Rapid', 'Established', 3, 'Requires professional intervention',
        'Aspirin raises the risk of bleeding with warfarin.', 'Bleeding.',
        'Aspirin inhibits platelets and may irritate the stomach lining.', 'Avoid together unless the prescriber intends it; watch for bleeding.',
        'Low-dose aspirin is sometimes given with warfarin on purpose.', 'Drug interaction facts.'),
    (10003, 10002, 1, 'Major', 'Delayed', 'Probable', 3, 'Requires professional intervention',
        'NSAIDs raise the risk of bleeding with warfarin.', 'Bleeding, mostly of the stomach.',
        'NSAIDs inhibit platelets and may injure the stomach lining.', 'Avoid together; use another pain reliever.',
        'Acetaminophen is the usual alternative.', 'Drug interaction facts.');

INSERT INTO BnfDrug (VmpId, AmppId, VmppId, Title, DrugForm, DrugStrength, PackTitle, BrandTitle) VALUES
    ('318953003', '1313211000001100', '1099011000001100', 'Lisinopril 10mg tablets', 'Tablet', '10mg', '28 tablet', 'Zestril 10mg tablets'),
    ('322236009', '1437911000001100', '1056211000001100', 'Paracetamol 500mg tablets', 'Tablet', '500mg', '32 tablet', 'Panadol 500mg tablets');

-- The route codes pharmacies send (HL7 table 0162) mapped to the order's routes, for the interface's imports.
INSERT INTO RouteCodeMap (Id, RouteCode, Synonym) VALUES
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a01', 'Oral', 'PO'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a02', 'Sublingual', 'SL'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a03', 'Buccal', 'BUC'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a04', 'Topical', 'TP'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a05', 'Transdermal', 'TD'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a06', 'Intramuscular', 'IM'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a07', 'Intravenous', 'IV'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a08', 'Subcutaneous', 'SC'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a09', 'Intradermal', 'ID'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a10', 'Rectal', 'PR'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a11', 'Vaginal', 'VG'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a12', 'Nasal', 'NS'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a13', 'Ophthalmic', 'OP'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a14', 'OTIC', 'OT'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a15', 'RespiratoryInhale', 'IH'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a16', 'GTube', 'GT'),
    ('5e0c7a10-2b3d-4f5e-8a9b-0c1d2e3f4a17', 'JTube', 'JJ');
