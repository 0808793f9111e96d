using System;
using System.Threading;
using System.IO;
using System.Linq;
using System.Reflection;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Commands;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using GalsaNex.Pharmacy.DataInterface.Providers;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// The import engine (DataConnection) reading a pharmacy's data file, as the interface service
    /// runs it for a pharmacy: residents and orders land in the database of the facility whose
    /// pharmacy code the file names.
    /// </summary>
    public class ImportTests
    {
        private const int PharmacyId = 1, FacilityId = 2;

        /// <summary>
        /// A pharmacy, its facility with pharmacy code FAC1, and the service's user (a role that
        /// allows everything), logged in.
        /// </summary>
        private static void FillDatabase()
        {
            Guid user = Guid.NewGuid(), role = Guid.NewGuid(), pharmacy = Guid.NewGuid(), facility = Guid.NewGuid();
            ObjectsDatabase.Exec("INSERT INTO tblContact (GUID, ContactId, FirstName, LastName) VALUES (@p0, 1, 'Interface', 'Service')", user);
            ObjectsDatabase.Exec("INSERT INTO Users (ContactGUID, OrganizationId, Username, OrganizationType, RestrictionList) VALUES (@p0, @p1, 'interface', 'Pharmacy', '')", user, PharmacyId);
            ObjectsDatabase.Exec("INSERT INTO Role (Id, Role, Title, PermissionsMask, IsDeleted, AllowAllReports) VALUES (@p0, 'Interface', 'Interface', @p1, 0, 1)", role, new string('A', 50));
            ObjectsDatabase.Exec("INSERT INTO UserRole (ID, UserId, RoleId, IsDeleted) VALUES (@p0, @p1, @p2, 0)", Guid.NewGuid(), user, role);
            const string org = "INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive, OrganizationClassType) VALUES (@p0, @p1, @p2, 'Active', 1, @p3)";
            ObjectsDatabase.Exec(org, pharmacy, "Corner Pharmacy", PharmacyId, typeof(DortaRex.GalsaNex.Objects.Business.Pharmacy).FullName);
            ObjectsDatabase.Exec("INSERT INTO tblPharmacy (PharmacyGuid, Name) VALUES (@p0, 'Corner Pharmacy')", pharmacy);
            ObjectsDatabase.Exec(org, facility, "Maple House", FacilityId, typeof(AssistedLivingCenter).FullName);
            ObjectsDatabase.Exec("INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, PharmacyALCCode, PharmacyId, AutoUploadData) VALUES (@p0, 'FAC1', @p1, 1)", facility, PharmacyId);
            Assert.True(UserPrincipal.Login(user));
        }

        /// <summary>
        /// Imports one resident (P100, Jane Doe) of facility FAC1 with the given orders.
        /// </summary>
        private static UpdateDataResult Import(string treatmentsXml, string patientXml = "", bool ukMode = false, string patientBeforeXml = "", bool saveAll = true)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file,
                "<UpdateFacilityData><Parameters/><Data><Facility FacilityId='FAC1'><PatientList>" + patientBeforeXml + "<Patient>" +
                "<PatientId>P100</PatientId><FirstName>Jane</FirstName><LastName>Doe</LastName><Gender>F</Gender><DOB>1940-02-03</DOB>" + patientXml +
                "<TreatmentList>" + treatmentsXml + "</TreatmentList></Patient></PatientList></Facility></Data></UpdateFacilityData>");
            try
            {
                var provider = new FileDataProvider();
                provider.Config.LoadXml("");
                var conn = new DataConnection(provider) { DataFileName = file, PharmacyId = PharmacyId, SaveAll = saveAll, SaveValid = !saveAll, AllowSimultaneousProcessing = true };
                typeof(BaseEngine).GetProperty("UKInterfaceMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(conn, ukMode);
                conn.BeginProcessing();
                return conn.CommandResult;
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string Order(string uniqueId, string rx, string title)
        {
            return "<Treatment><UniqueId>" + uniqueId + "</UniqueId><RXCode>" + rx + "</RXCode><Title>" + title + "</Title>" +
                   "<Instructions>Take one tablet daily</Instructions><StartDate>" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "</StartDate>" +
                   "<AdminScheduleList><AdminSchedule><Daily>Y</Daily><TimeOfDay>08:00</TimeOfDay></AdminSchedule></AdminScheduleList></Treatment>";
        }

        [Fact]
        public void PharmacyFileBecomesResidentAndOrders()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                UpdateDataResult result = Import(Order("U1", "RX1", "Aspirin 81mg"));

                Assert.True(result.Status != StatusCodeEnum.CriticalAppErrors, result.ErrorDescription);
                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Equal("Jane", pat.FirstName);
                Assert.Equal("Doe", pat.LastName);
                Assert.Equal(new DateTime(1940, 2, 3), pat.DateOfBirth);
                Assert.Equal("P100", pat.PharmacyPatientCode);
                // A resident the pharmacy sent is not queued for upload to it as a facility's admit.
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT count(*) FROM tblDataReview WHERE ReviewType = 'PatientAdmit'"));

                Treatment order = Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>());
                Assert.IsType<MedicationTreatment>(order);
                Assert.Equal("RX1", order.PharmacyRXCode);
                Assert.Equal("U1", order.PharmacyUniqueId);
                Assert.Equal("Aspirin 81mg", order.Description);
                Assert.Equal("Take one tablet daily", order.Instructions);
                Assert.Equal(8, Assert.Single(order.TreatmentSchedule.Cast<TreatmentSchedule>()).Time.Hour);

                // The next file no longer holds the first order: it is discontinued, the new one is
                // added, and the resident is matched, not created again.
                Import(Order("U2", "RX2", "Vitamin D 1000 IU"));

                pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Treatment[] orders = Treatments.Get(pat.GUID).Cast<Treatment>().OrderBy(t => t.PharmacyRXCode).ToArray();
                Assert.Equal(new[] { "RX1", "RX2" }, orders.Select(t => t.PharmacyRXCode));
                Assert.True(orders[0].EndDateTime <= DateTime.Now);
                Assert.True(orders[1].EndDateTime > DateTime.Now);

                // An order the pharmacy sends without a unique id (as RX30's HL7 orders come) is
                // taken by its RX number.
                result = Import(Order("U2", "RX2", "Vitamin D 1000 IU") + Order("", "RX3", "Senna 8.6mg").Replace("<UniqueId></UniqueId>", ""));
                Assert.True(result.Status != StatusCodeEnum.CriticalAppErrors, result.ErrorDescription);
                Treatment senna = Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>(), t => t.PharmacyRXCode == "RX3");
                Assert.Equal("Senna 8.6mg", senna.Description);
                Assert.True(senna.EndDateTime > DateTime.Now);

                // Her physician, sent in a file read on a pool thread as the service's monitor reads it (on its timer's), is stored
                // and made hers (the signed-in user was read from the thread: 'Specified cast is not valid', no physician).
                var read = new ManualResetEvent(false);
                ThreadPool.UnsafeQueueUserWorkItem(_ => { Import(Order("U2", "RX2", "Vitamin D 1000 IU"), "<Physician>House, Greg</Physician>"); read.Set(); }, null);
                read.WaitOne();
                Assert.Equal("House", ObjectsDatabase.Scalar("SELECT ph.LastName FROM tblPatient p JOIN Physician ph ON ph.Id = p.PhysicianId"));
                // The pharmacy's own changes (her order discontinued, her physician) are no facility's revisions to send back to it
                // (038's Revisions to Orders listed them, as OrderChange and PatientChanged).
                Assert.Equal("", ObjectsDatabase.Scalar("SELECT group_concat(ReviewType) FROM tblDataReview"));
            });
        }

        /// <summary>
        /// A new resident that Save Valid leaves unsaved (no gender) takes her unknown physician with her: the next resident is
        /// not given him (he was added and made hers).
        /// </summary>
        [Fact]
        public void PhysicianOfAResidentNotSavedIsNotTheNextOnes()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                Import(Order("U1", "RX1", "Aspirin 81mg"), saveAll: false, patientBeforeXml: "<Patient><PatientId>P200</PatientId><FirstName>Tom</FirstName><LastName>Roe</LastName>" +
                    "<DOB>1941-05-06</DOB><Physician>House, Greg</Physician><TreatmentList>" + Order("U9", "RX9", "Senna 8.6mg") + "</TreatmentList></Patient>");

                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Equal("Jane", pat.FirstName);
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT count(*) FROM Physician"));
            });
        }

        /// <summary>
        /// In UK mode a one-day order, starting today and ending today at 10:00, is given to the end of the day.
        /// </summary>
        [Fact]
        public void UkOneDayOrderEndingTodayLastsToTheEndOfTheDay()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Import(Order("U1", "RX1", "Amoxicillin 500mg").Replace("<StartDate>" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"),
                    "<EndDate>" + today + "T10:00</EndDate><StartDate>" + today), ukMode: true);

                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>()).EndDateTime.Value);
            });
        }

        /// <summary>
        /// An order the pharmacy asks to check for duplicates is imported beside the resident's open-ended order of the same
        /// title (one without an end date), not stopped by it.
        /// </summary>
        [Fact]
        public void DuplicateCheckTakesAnOrderWithoutEndDate()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                Import(Order("U1", "RX1", "Aspirin 81mg"));
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDate = '9999-12-31 23:59:59', PharmacyRXCode = NULL, PharmacyUniqueId = NULL");
                UpdateDataResult result = Import(Order("U2", "RX2", "Aspirin 81mg").Replace("<Instructions>", "<CheckForDuplicates>Y</CheckForDuplicates><Instructions>"));

                Assert.True(result.Status != StatusCodeEnum.CriticalAppErrors, result.ErrorDescription);
                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>(), t => t.PharmacyRXCode == "RX2");
            });
        }

        /// <summary>
        /// With smart flip on, an order the facility approved (its review) that the pharmacy sends again under a new RX
        /// number is flipped to it, not left for a second order.
        /// </summary>
        [Fact]
        public void ApprovedOrderUnderANewRxNumberIsFlipped()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                ObjectsDatabase.Exec("INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID, SmartFlipEnabled) SELECT @p0, 1, PharmacyGuid, 1 FROM tblPharmacy", Guid.NewGuid());
                Import(Order("U1", "RX1", "Aspirin 81mg"));
                ObjectsDatabase.Exec("UPDATE tblTreatment SET ReviewStatus = 'Approved'");
                Import(Order("U9", "RX9", "Aspirin 81mg"));

                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Equal("RX9", Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>()).PharmacyRXCode);
            });
        }

        /// <summary>
        /// An open-ended order (no end date, as a facility enters one) that the pharmacy sends again under a new RX number is
        /// flipped to it as well.
        /// </summary>
        [Fact]
        public void OpenEndedOrderUnderANewRxNumberIsFlipped()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                ObjectsDatabase.Exec("INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID, SmartFlipEnabled) SELECT @p0, 1, PharmacyGuid, 1 FROM tblPharmacy", Guid.NewGuid());
                Import(Order("U1", "RX1", "Aspirin 81mg"));
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDate = @p0", DateTime.MaxValue);
                UpdateDataResult result = Import(Order("U9", "RX9", "Aspirin 81mg"));

                Assert.True(result.Status != StatusCodeEnum.CriticalAppErrors, result.ErrorDescription);
                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Assert.Equal("RX9", Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>()).PharmacyRXCode);
            });
        }

        /// <summary>
        /// A resident's reorders sent as one batch (DocuTrack, which needs an RX number, combining them per resident): the one
        /// left out of the batch for want of its RX number is not marked sent with the other, but stays requested.
        /// </summary>
        [Fact]
        public void ReorderLeftOutOfItsBatchIsNotMarkedSent()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                Import(Order("U1", "RX1", "Aspirin 81mg") + Order("U2", "RX2", "Senna 8.6mg"));
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PharmacyRXCode = NULL WHERE PharmacyUniqueId = 'U2'");
                foreach (string uniqueId in new[] { "U1", "U2" })
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentReorder (GUID, Version, TreatmentGUID, EnteredDateTime, StatusCode) " +
                                         "SELECT @p0, 1, GUID, @p1, 'Requested' FROM tblTreatment WHERE PharmacyUniqueId = @p2", Guid.NewGuid(), DateTime.Now, uniqueId);
                string folder = Path.Combine(Path.GetTempPath(), "docutrack-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                var provider = Providers.ProviderTestHost.Load<IUploadDataProvider>("GalsaNex.Pharmacy.DataProvider.DocuTrack", "DocuTrackReorderProvider",
                    "<DataProviderList><Provider Name='GalsaNex.Pharmacy.DataProvider.DocuTrack.DocuTrackReorderProvider'><OutputFileFolder>" + folder +
                    "</OutputFileFolder><CombineMessages>Y</CombineMessages><GroupByPatient>Y</GroupByPatient><AlwaysUseRxForUniqueId>Y</AlwaysUseRxForUniqueId></Provider></DataProviderList>");
                object processor = Activator.CreateInstance(typeof(DataConnection).Assembly.GetType("GalsaNex.Pharmacy.DataInterface.Processors.ReorderProcessor"),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { provider, null, DortaRex.GalsaNex.Objects.Business.Base.OrganizationBase.Get<AssistedLivingCenter>(FacilityId), UploadMethods.Reorder }, null);
                processor.GetType().GetProperty("SaveData").SetValue(processor, true);
                processor.GetType().GetMethod("ProcessData").Invoke(processor, null);
                Directory.Delete(folder, true);

                const string status = "SELECT r.StatusCode FROM tblTreatmentReorder r JOIN tblTreatment t ON t.GUID = r.TreatmentGUID WHERE t.PharmacyUniqueId = ";
                Assert.Equal("SentToPharmacy", ObjectsDatabase.Scalar(status + "'U1'"));
                Assert.Equal("Requested", ObjectsDatabase.Scalar(status + "'U2'"));
            });
        }

        /// <summary>
        /// A time code that the pharmacy sends in lower case takes the facility's common time of that alias.
        /// </summary>
        [Fact]
        public void LowerCaseTimeCodeTakesTheCommonTime()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                ObjectsDatabase.Exec("INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID, UseCommonTimes) SELECT @p0, 1, PharmacyGuid, 1 FROM tblPharmacy", Guid.NewGuid());
                ObjectsDatabase.Exec("INSERT INTO tblCommonTime (GUID, AssistedLivingCenterGUID, Time, Alias, ShowInDropdown, SeqNo, IsAutoGenerated) " +
                                     "SELECT @p0, GUID, @p1, 'HS', 1, 1, 0 FROM tblOrganization WHERE OrganizationId = @p2", Guid.NewGuid(), new DateTime(1900, 1, 1, 21, 0, 0), FacilityId);
                Import(Order("U1", "RX1", "Melatonin 3mg").Replace("<TimeOfDay>08:00</TimeOfDay>", "<TimeCode>hs</TimeCode>"));

                Patient pat = Assert.Single(Patients.GetForALC(FacilityId, Patients.Filter.All));
                Treatment order = Assert.Single(Treatments.Get(pat.GUID).Cast<Treatment>());
                Assert.Equal(21, Assert.Single(order.TreatmentSchedule.Cast<TreatmentSchedule>()).Time.Hour);
            });
        }

        /// <summary>
        /// A run of an engine type that gives up waiting (30 s) for the type's run in progress leaves that run's hold: the
        /// next run waits for it to end as well, not overlapping it.
        /// </summary>
        [Fact]
        public void RunThatGivesUpWaitingLeavesTheRunningOnesHold()
        {
            ObjectsDatabase.Run(() =>
            {
                FillDatabase();
                var first = new Thread(() => new HeldEngine().BeginProcessing());
                first.Start();
                Assert.True(HeldEngine.Entered.WaitOne(10000));
                var second = new HeldEngine();
                second.BeginProcessing();
                Assert.Equal(StatusCodeEnum.CriticalAppErrors, second.CommandResult.Status);

                var third = new Thread(() => new HeldEngine().BeginProcessing());
                third.Start();
                bool overlapped = HeldEngine.Entered.WaitOne(3000);
                HeldEngine.Release.Set();
                first.Join();
                third.Join();
                Assert.False(overlapped);
            });
        }

        /// <summary>An engine whose run holds until released, as a long import does.</summary>
        private class HeldEngine : BaseEngine
        {
            public static readonly AutoResetEvent Entered = new AutoResetEvent(false);
            public static readonly ManualResetEvent Release = new ManualResetEvent(false);

            public override void OnBeginProcessing()
            {
                Entered.Set();
                Release.WaitOne();
            }

            public override void OnEndProcessing()
            {
            }
        }
    }
}
