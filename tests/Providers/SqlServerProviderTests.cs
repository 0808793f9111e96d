/*
 * Tests three plug-in providers that read resident and order data from a SQL Server database.
 * TdsServer serves that database from a SQLite file, which ProviderTestHost.SQLiteDatabase creates
 * and fills with the given SQL. Two tests go through ReadResidentAndOrders. It starts the server
 * on the file's folder and loads the provider with the server, database name and credentials in
 * its config XML. It then reads the patient list and that patient's treatments, both parsed from
 * the XML strings the provider returns. The third test creates stored procedures over SqlClient
 * and reaches the same server over ODBC, through a DSN written to an odbc.ini file.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using GalsaNex.Pharmacy.DataInterface;
using SqlServer;
using Xunit;

namespace GalsaNex.Tests.Providers
{
    /// <summary>
    /// The providers that read a pharmacy system's SQL Server database through SqlClient, loaded as plug-ins: the SQL Server
    /// stand-in serves the database from a SQLite file filled here, and each provider yields its resident and her order.
    /// </summary>
    public class SqlServerProviderTests
    {
        /// <summary>AlnoRel (029): its views, with a resident, her allergy and diagnosis, an order given twice a day and a PRN
        /// order with no schedule row.</summary>
        [Fact]
        public void AlnoRelViewsYieldResidentAndOrder()
        {
            // The views are created as tables, and COLLATE NOCASE makes comparisons on the GUID
            // columns case-insensitive. The second resident belongs to facility OTHER, so reading
            // FAC1 must leave her out.
            string database = ProviderTestHost.SQLiteDatabase("AlnoRel",
                "CREATE TABLE vi_mmt_patients (patientid UNIQUEIDENTIFIER COLLATE NOCASE, facility_code NVARCHAR(10), first_name NVARCHAR(30), " +
                "last_name NVARCHAR(30), gender NVARCHAR(1), nickname NVARCHAR(30), birthday DATETIME, admission_date DATETIME, room NVARCHAR(10), " +
                "primarydoctor NVARCHAR(40), is_active INT);" +
                "CREATE TABLE vi_mmt_patient_adverse_drug_reactions (patientid UNIQUEIDENTIFIER COLLATE NOCASE, adr NVARCHAR(40));" +
                "CREATE TABLE vi_mmt_patient_medical_conditions (patientid UNIQUEIDENTIFIER COLLATE NOCASE, condition NVARCHAR(40));" +
                "CREATE TABLE vi_mmt_patient_treatments (treatmentid UNIQUEIDENTIFIER COLLATE NOCASE, patientid UNIQUEIDENTIFIER COLLATE NOCASE, " +
                "barcode NVARCHAR(20), title NVARCHAR(40), start_date DATETIME, end_date DATETIME, instructions NVARCHAR(80), is_prn INT, " +
                "times_per_day INT, unit_type NVARCHAR(10), unit_size NVARCHAR(10), is_controlled NVARCHAR(1), is_repeat BIT);" +
                "CREATE TABLE vi_mmt_treatment_schedules (treatmentid UNIQUEIDENTIFIER COLLATE NOCASE, dosage NVARCHAR(10), daily INT, sunday INT, " +
                "monday INT, tuesday INT, wednesday INT, thursday INT, friday INT, saturday INT, everyndays INT, initialdelaydays INT, time_of_day NVARCHAR(10));" +
                "INSERT INTO vi_mmt_patients VALUES ('6F9619FF-8B86-D011-B42D-00C04FC964FF', 'FAC1', 'Ruth', 'Hale', 'F', 'Ruthie', '1938-04-02 00:00:00', " +
                "'2024-01-10 00:00:00', '12A', 'Dr. Ames', 0);" +
                "INSERT INTO vi_mmt_patients VALUES ('0E984725-C51C-4BF4-9960-E1C80E27ABA0', 'OTHER', 'Al', 'Ng', 'M', '', NULL, NULL, '', NULL, 0);" +
                "INSERT INTO vi_mmt_patient_adverse_drug_reactions VALUES ('6F9619FF-8B86-D011-B42D-00C04FC964FF', 'Penicillin');" +
                "INSERT INTO vi_mmt_patient_medical_conditions VALUES ('6F9619FF-8B86-D011-B42D-00C04FC964FF', 'Hypertension');" +
                "INSERT INTO vi_mmt_patient_treatments VALUES ('A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11', '6F9619FF-8B86-D011-B42D-00C04FC964FF', " +
                "'99001', 'Metoprolol 25MG', '2024-01-01 00:00:00', '2099-07-01 00:00:00', 'Take one tablet', 0, 2, 'TAB', '1', 'N', 1), " +
                "('B1FFCD00-9C0B-4EF8-BB6D-6BB9BD380A22', '6F9619FF-8B86-D011-B42D-00C04FC964FF', '99002', 'Acetaminophen 325MG', '2024-01-01 00:00:00', " +
                "NULL, 'One tablet as needed for pain', 1, NULL, 'TAB', '1', 'N', 1);" +
                "INSERT INTO vi_mmt_treatment_schedules VALUES ('A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11', '1', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, '8AM')," +
                "('A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11', '0.5', 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, '8PM');");
            // Reads FAC1 through the views; orders holds both the scheduled order and the PRN one.
            var (patient, orders) = ReadResidentAndOrders(database, "GalsaNex.Pharmacy.DataProvider.AlnoRel", "AlnoRelDataProvider");
            // Picked by IsPRN, so the test does not depend on the order in which the two
            // treatments come back.
            TreatmentData order = orders.Single(o => !o.IsPRN);

            // PatientID is the GUID text in upper case, as stored; the allergy and the diagnosis
            // each come from their own view's single row.
            Assert.Equal(new[] { "6F9619FF-8B86-D011-B42D-00C04FC964FF", "Ruth", "Hale", "Penicillin", "Hypertension" },
                new[] { patient.PatientID, patient.FirstName, patient.LastName, patient.Allergies, patient.Diagnosis });
            Assert.True(patient.IsActive);
            // The birthday is stored at midnight, so DOB equals the bare date.
            Assert.Equal(new DateTime(1938, 4, 2), patient.DOB);
            // UniqueId is the treatmentid GUID and BarCode the barcode column.
            Assert.Equal(new[] { "A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11", "Metoprolol 25MG", "99001" }, new[] { order.UniqueId, order.Title, order.BarCode });
            // One day before the row's end_date: the stored end is moved back a day.
            Assert.Equal(new DateTime(2099, 6, 30), order.EndDate);
            // InsertOnly is false for this order, whose is_repeat is 1.
            Assert.False(order.InsertOnly);
            // Sorting by time makes the check independent of row order. Each schedule row gives
            // one entry: '8AM' with dosage '1' becomes 08:00 1, and '8PM' with '0.5' becomes 20:00
            // 0.5.
            Assert.Equal(new[] { "08:00 1", "20:00 0.5" }, order.Schedules.OrderBy(s => s.TimeOfDay).Select(s => s.TimeOfDay.ToString("HH:mm") + " " + s.Dosage).ToArray());
            // The PRN order has no schedule row and a NULL times_per_day, yet it is still
            // returned.
            Assert.Equal("Acetaminophen 325MG", orders.Single(o => o.IsPRN).Title);
        }

        /// <summary>RxKey (033): its tables, with a facility, a resident and her allergies, and a prescription whose two
        /// sequences give two splits.</summary>
        [Fact]
        public void RxKeyTablesYieldResidentAndOrderWithSplits()
        {
            // Quoted SQL literals pasted into several INSERT statements, so the rows link by
            // facility and patient.
            const string facility = "'1B4E28BA-2FA1-11D2-883F-0016D3CCA427'", patient = "'6F9619FF-8B86-D011-B42D-00C04FC964FF'";
            // The resident's CustomerIdentifier is a separate integer from her GUID. The one
            // prescription has two sequences, each with one admin time row.
            string database = ProviderTestHost.SQLiteDatabase("RxKey",
                "CREATE TABLE Facility (FacilityId UNIQUEIDENTIFIER COLLATE NOCASE, FacilityCode NVARCHAR(10));" +
                "CREATE TABLE Patient (PatientId UNIQUEIDENTIFIER COLLATE NOCASE, FacilityId UNIQUEIDENTIFIER COLLATE NOCASE, CustomerIdentifier INT, " +
                "DOB DATETIME, FirstName NVARCHAR(30), LastName NVARCHAR(30), Gender TINYINT, Room NVARCHAR(10), AdminDate DATETIME, " +
                "Physician NVARCHAR(40), IsActive BIT, DepartureDate DATETIME);" +
                "CREATE TABLE PatientAllergy (PatientId UNIQUEIDENTIFIER COLLATE NOCASE, Description NVARCHAR(40));" +
                "CREATE TABLE PatientDiagnosis (PatientId UNIQUEIDENTIFIER COLLATE NOCASE, Description NVARCHAR(40));" +
                "CREATE TABLE Prescription (RXCode INTEGER, PatientId UNIQUEIDENTIFIER COLLATE NOCASE, OriginalRxNumber INTEGER, PreviousRXNumber INTEGER, " +
                "DispensedDrugName NVARCHAR(40), PrescribedDrugName NVARCHAR(40), BarCode INTEGER, DispensedNDC NVARCHAR(11), UnitSize NVARCHAR(10), " +
                "UnitType NVARCHAR(10), Diagnosis NVARCHAR(40), DiagnosisCode NVARCHAR(10), IsControlled INT, OrderType NVARCHAR(10), DEAClass TINYINT);" +
                "CREATE TABLE PrescriptionSequence (UniqueId UNIQUEIDENTIFIER COLLATE NOCASE, RXCode INTEGER, IsPRN INT, Instructions NVARCHAR(80), " +
                "StartDate DATETIME, EndDate DATETIME, SequenceNumber INT);" +
                "CREATE TABLE PrescriptionAdminTime (SequenceId UNIQUEIDENTIFIER COLLATE NOCASE, TimeOfDay NVARCHAR(10), Dosage DECIMAL(9,2), EveryNDays INT, " +
                "Daily INT, Sunday BIT, Monday BIT, Tuesday BIT, Wednesday BIT, Thursday BIT, Friday BIT, Saturday BIT);" +
                "INSERT INTO Facility VALUES (" + facility + ", 'FAC1');" +
                "INSERT INTO Patient VALUES (" + patient + ", " + facility + ", 4711, '1938-04-02 00:00:00', 'Ruth', 'Hale', 0, '12A', " +
                "'2024-01-10 00:00:00', 'Dr. Ames', 1, NULL);" +
                "INSERT INTO PatientAllergy VALUES (" + patient + ", 'Penicillin'), (" + patient + ", 'Latex');" +
                "INSERT INTO Prescription VALUES (5001, " + patient + ", 4001, NULL, 'Lopressor', 'Metoprolol', 300123, '00093073301', '1', 'TAB', " +
                "'Hypertension', 'I10', 0, 'Med', NULL);" +
                "INSERT INTO PrescriptionSequence VALUES ('A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11', 5001, 0, 'One tablet in the morning', '2024-01-01 00:00:00', " +
                "'2024-06-30 00:00:00', 1), ('B1FFCD00-9C0B-4EF8-BB6D-6BB9BD380A22', 5001, 0, 'Half a tablet at night', '2024-01-01 00:00:00', '2099-06-30 00:00:00', 2);" +
                "INSERT INTO PrescriptionAdminTime VALUES ('A0EEBC99-9C0B-4EF8-BB6D-6BB9BD380A11', '0800', 1, 0, 1, 0, 0, 0, 0, 0, 0, 0)," +
                "('B1FFCD00-9C0B-4EF8-BB6D-6BB9BD380A22', '8PM', 0.5, 0, 1, 0, 0, 0, 0, 0, 0, 0);");
            var (resident, orders) = ReadResidentAndOrders(database, "GalsaNex.Pharmacy.DataProvider.RxKey", "RxKeyDataProvider");
            // One order for the prescription, not one per sequence.
            TreatmentData order = Assert.Single(orders);

            // PatientID is the CustomerIdentifier 4711, not the PatientId GUID. Gender 0 reads as
            // F. The two allergies are joined with a comma and a space, Latex first though it was
            // inserted second.
            Assert.Equal(new[] { "4711", "Ruth", "Hale", "F", "Latex, Penicillin" },
                new[] { resident.PatientID, resident.FirstName, resident.LastName, resident.Gender, resident.Allergies });
            // The IsActive bit is 1 and there is no departure date.
            Assert.True(resident.IsActive);
            // UniqueId is OriginalRxNumber, RXCode the prescription's own number, Title the
            // dispensed drug name, and GenericEquivalent the prescribed drug name.
            Assert.Equal(new[] { "4001", "5001", "Lopressor", "Metoprolol", "300123" },
                new[] { order.UniqueId, order.RXCode, order.Title, order.GenericEquivalent, order.BarCode });
            // One split per sequence, each with its own instructions and one schedule. '0800' and
            // '8PM' both parse to 24-hour times, and the 0.5 dosage is formatted with up to two
            // decimals.
            Assert.Equal(new[] { "One tablet in the morning 08:00 1", "Half a tablet at night 20:00 0.5" },
                order.Splits.Select(s => s.Instructions + " " + s.Schedules.Single().TimeOfDay.ToString("HH:mm") + " " + s.Schedules.Single().Dosage.ToString("0.##")).ToArray());
            // The order runs while its night split runs (its morning split's end made it ended, so not imported).
            Assert.Equal(new DateTime(2099, 6, 30), order.EndDate);
        }

        /// <summary>
        /// MOT (026), over ODBC through FreeTDS's driver: the stored procedures it calls, created here on tables with a resident
        /// and her orders; as 010 hands it the last sync, it reads the orders changed since the day before and the admin times.
        /// </summary>
        [Fact]
        public void MOTProceduresYieldResidentAndOrdersChangedSinceLastSync()
        {
            // Orders has both dtEndDate and EndDate columns, and Physician is stored as last name,
            // comma, first name. R5002 was updated well before the last sync set below, and R5001
            // after it.
            string database = ProviderTestHost.SQLiteDatabase("MOT",
                "CREATE TABLE Patients (PatientID INT, CostCenter NVARCHAR(10), DOB DATETIME, FirstName NVARCHAR(30), LastName NVARCHAR(30), " +
                "Gender NVARCHAR(1), Nickname NVARCHAR(30), Room NVARCHAR(10), AdmitDate DATETIME, Allergies NVARCHAR(80), Diagnosis NVARCHAR(80), " +
                "Physician NVARCHAR(40), IsActive NVARCHAR(1));" +
                "CREATE TABLE Orders (UniqueId NVARCHAR(10), PatientID INT, GenericEquivalent NVARCHAR(40), RXCode INT, NewRXCode INT, OldRXCode INT, " +
                "Title NVARCHAR(40), Instructions NVARCHAR(80), UpdatedDate DATETIME, StartDate DATETIME, dtEndDate DATETIME, EndDate DATETIME, " +
                "IsPRN NVARCHAR(1), isTreatment NVARCHAR(1), isTitleEditable NVARCHAR(1), IsControlled NVARCHAR(1), IsVitalSign NVARCHAR(1), " +
                "RecordSite NVARCHAR(1), RecordVitalName NVARCHAR(20), VitalSignName NVARCHAR(20), UnitType NVARCHAR(10), UnitSize NVARCHAR(10), " +
                "TimesPerDay INT, DosesPerDay INT);" +
                "CREATE TABLE AdminTimes (RxNumber NVARCHAR(10), TimeOfDay NVARCHAR(10), DOM NVARCHAR(1), DOM_Start SMALLINT, DOM_End SMALLINT, " +
                "Daily NVARCHAR(1), EveryNDays SMALLINT, InitialDelayDays SMALLINT, Sunday NVARCHAR(1), Monday NVARCHAR(1), Tuesday NVARCHAR(1), " +
                "Wednesday NVARCHAR(1), Thursday NVARCHAR(1), Friday NVARCHAR(1), Saturday NVARCHAR(1));" +
                "INSERT INTO Patients VALUES (4711, 'CC1', '1938-04-02 00:00:00', 'Ruth', 'Hale', 'F', 'Ruthie', '12A', '2024-01-10 00:00:00', " +
                "'Penicillin', 'Hypertension', 'Ames, John', 'Y'), (4712, 'CC9', NULL, 'Al', 'Ng', 'U', '', '', NULL, '', '', NULL, 'Y');" +
                "INSERT INTO Orders VALUES ('R5001', 4711, 'Metoprolol', 5001, 0, 4001, 'Lopressor 25MG', 'One tablet twice a day', '2024-03-01 10:00:00', " +
                "'2024-01-01 00:00:00', '2099-06-30 00:00:00', NULL, 'N', 'N', 'N', 'N', 'N', 'N', NULL, NULL, 'TAB', '1', 2, 2)," +
                "('R5002', 4711, NULL, 5002, 0, 0, 'Aspirin 81MG', 'One tablet daily', '2024-02-01 10:00:00', '2024-01-01 00:00:00', NULL, NULL, " +
                "'N', 'N', 'N', 'N', 'N', 'N', NULL, NULL, 'TAB', '1', 1, 1);" +
                "INSERT INTO AdminTimes VALUES ('R5001', '0800', 'N', NULL, NULL, 'Y', 1, 0, 'N', 'N', 'N', 'N', 'N', 'N', 'N')," +
                "('R5001', '2000', 'N', NULL, NULL, 'Y', 1, 0, 'N', 'N', 'N', 'N', 'N', 'N', 'N');");
            // TdsServer serves the database files in this folder, including the one just created.
            string folder = Path.GetDirectoryName(database);
            using (var server = new TdsServer(folder))
            {
                // Connects as dba so the procedures are created in the dba schema the provider
                // calls; this SqlClient connection is used only to create them.
                using (var conn = new SqlConnection("Data Source=" + server.DataSource + ";Initial Catalog=MOT;User Id=dba;Password=sql"))
                {
                    conn.Open();
                    // The patient list procedure ignores @startDate, the order list returns only
                    // rows whose UpdatedDate is on or after it, and the admin times are looked up
                    // by RxNumber, which holds the order's UniqueId text.
                    foreach (string procedure in new[] {
                        "CREATE PROCEDURE dba.QM_PatientListForLoc @facilityId NVARCHAR(10), @startDate NVARCHAR(10) AS SELECT * FROM Patients WHERE CostCenter = @facilityId",
                        "CREATE PROCEDURE dba.QM_OrderListForPatient @patientId NVARCHAR(10), @startDate NVARCHAR(10) AS " +
                        "SELECT * FROM Orders WHERE PatientID = @patientId AND UpdatedDate >= @startDate",
                        "CREATE PROCEDURE dba.QM_OrderAdminTimes @rxNumber NVARCHAR(10) AS SELECT * FROM AdminTimes WHERE RxNumber = @rxNumber" })
                        new SqlCommand(procedure, conn).ExecuteNonQuery();
                }
                // DataSource has the form host,port, and the port after the comma goes into the
                // DSN MOTTEST, which uses the FreeTDS driver with TDS version 7.4.
                File.WriteAllText(Path.Combine(folder, "odbc.ini"), "[MOTTEST]\nDriver=FreeTDS\nServer=127.0.0.1\nPort=" + server.DataSource.Split(',')[1] +
                    "\nDatabase=MOT\nTDS_Version=7.4\n");
                // ODBCINI tells the ODBC driver manager which file defines the DSN.
                Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(folder, "odbc.ini"));
                var provider = ProviderTestHost.Load<IIncrementalDataProvider>("GalsaNex.Pharmacy.DataProvider.MOT", "MOTDataProvider",
                    "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.MOT.MOTDataProvider'><DSN>MOTTEST</DSN></Provider></DataProviderList>");
                // With this date, R5001 passes the UpdatedDate filter and R5002 does not, so only
                // one order comes back.
                provider.LastSyncDateTime = new DateTime(2024, 3, 2);

                // CC1 is matched against CostCenter, so only resident 4711 is listed.
                PatientData resident = Assert.Single(new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("CC1"))));
                // Treatments are read for the PatientID just returned, the text 4711.
                TreatmentData order = Assert.Single(new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("CC1", resident.PatientID))));

                // The Physician text is split at the comma: the part after it is the first name,
                // the part before it the last name.
                Assert.Equal(new[] { "4711", "Ruth", "Hale", "Penicillin", "John", "Ames" },
                    new[] { resident.PatientID, resident.FirstName, resident.LastName, resident.Allergies, resident.PhysicianFirstName, resident.PhysicianLastName });
                Assert.Equal(new[] { "R5001", "5001", "4001", "Lopressor 25MG", "Metoprolol" },
                    new[] { order.UniqueId, order.RXCode, order.OldRXCode, order.Title, order.GenericEquivalent });
                // The EndDate column is NULL, and the value matches dtEndDate.
                Assert.Equal(new DateTime(2099, 6, 30), order.EndDate);
                // Both of R5001's admin time rows, '0800' and '2000', in the order the procedure
                // returns them.
                Assert.Equal(new[] { "08:00", "20:00" }, order.Schedules.Select(s => s.TimeOfDay.ToString("HH:mm")).ToArray());
            }
        }

        /// <summary>The provider's one resident of facility FAC1, and her one order, as the stand-in serving the database gives them.</summary>
        private static (PatientData, TreatmentData[]) ReadResidentAndOrders(string database, string assemblyName, string className)
        {
            // The server stops when this block ends, so both calls to the provider must happen
            // inside it.
            using (var server = new TdsServer(Path.GetDirectoryName(database)))
            {
                // The database name is the file name without its extension, and the provider reads
                // its connection settings from these elements.
                var provider = ProviderTestHost.Load<IInteractiveDataProvider>(assemblyName, className,
                    "<DataProviderList><Provider Name='" + assemblyName + "." + className + "'><DatabaseServer>" + server.DataSource +
                    "</DatabaseServer><DatabaseName>" + Path.GetFileNameWithoutExtension(database) +
                    "</DatabaseName><DatabaseUser>pharmacy</DatabaseUser><DatabasePassword>secret</DatabasePassword></Provider></DataProviderList>");
                // Assert.Single fails unless FAC1 lists exactly one resident.
                PatientData patient = Assert.Single(new PatientDataList(XMLUtil.CreateDocumentNode(provider.GetPatientList("FAC1"))));
                // Treatments are fetched with the PatientID the provider itself returned, and
                // turned into an array before the server stops.
                return (patient, new TreatmentDataList(XMLUtil.CreateDocumentNode(provider.GetTreatments("FAC1", patient.PatientID))).ToArray());
            }
        }
    }
}
