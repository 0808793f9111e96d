-- The first data of the pharmacy programs (038's Pharmacy Admin Center, 037's interface service),
-- run after 009's Database/GalsaNex.sql: one pharmacy, its administrator and the administrator's
-- role. The administrator signs in as "pharmacyadmin" with the password "Admin#2024" (the hash is
-- the MD5 of the upper-case user name and the password in UTF-16, as User.PasswordMatches reads
-- it); the interface service signs in by the administrator's contact GUID. The role holds the
-- pharmacy administration rights (the 'A's stand at the rights' numbers: EditRoles 15, ViewPharmacyDashboard 26,
-- SetupInterface 27, SetupFacilities 28, SetupPharmacy 29, AcceptProgramUpgrade_RX 41,
-- EditPharmRoles 43, UnlockOrders 46). The interface service listens on the pharmacy's port 8085 and uploads
-- through the pharmacy's data provider, the file monitor plug-in (012, FileMonitorDataProvider).

INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive, OrganizationClassType, TimeStamp)
VALUES ('6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Main Street Pharmacy', 1, 'Active', 1, 'Pharmacy', CURRENT_TIMESTAMP);

INSERT INTO tblPharmacy (PharmacyGuid, Name, DataProviderName, IntegratedReorders, FacilityReOrdering, InterfaceServicePort, UploadFrequency)
VALUES ('6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Main Street Pharmacy', 'FileMonitorDataProvider', 'N', 'N', 8085, 15);

INSERT INTO tblContact (GUID, ContactId, FirstName, LastName, EMailAddress, Title)
VALUES ('0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', 1, 'Pharmacy', 'Administrator', 'pharmacyadmin@example.com', 'Administrator');

INSERT INTO Users (ContactGUID, OrganizationId, Username, UserInitials, PasswordHash, Algorithm, OrganizationType, Role,
    ForcePasswordChange, LastPasswordChangeDate, RestrictionTypeCode, RestrictionList, MigrationComplete, ForcePinReset)
VALUES ('0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', 1, 'pharmacyadmin', 'PA', X'a836a5881ec0618633e2ce94c0725a1a', 'MD5', 'Pharmacy', 'Administrator',
    0, CURRENT_TIMESTAMP, 'N', '', 0, 0);

INSERT INTO Role (Id, Role, Description, Title, OrganizationId, RoleTypeCode, RoleScope, PermissionsMask, AllowAllReports, IsDeleted)
VALUES ('2c9a7f1e-8b3d-4a6c-9e5f-1d2c3b4a5e01', 'PHARMADMIN', 'Pharmacy administration', 'Pharmacy Administrator', 1, 'Pharmacy', 'P',
    '...............A..........AAAA...........A.A..A', 1, 0);

INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted, CreatedDateTime)
VALUES ('7d4e3f2a-1b0c-4d9e-8f7a-6b5c4d3e2f01', '0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', '2c9a7f1e-8b3d-4a6c-9e5f-1d2c3b4a5e01', 0, CURRENT_TIMESTAMP);
