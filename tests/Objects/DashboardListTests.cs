using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The dashboards' lists of orders: the facility's orders to review (flagged, or new/DC with a
    /// pending review) and the pharmacy's revisions to orders, by the kinds of change chosen.
    /// </summary>
    public class DashboardListTests
    {
        private static Guid Order(Guid patient, string description, string needsReview, string reviewType, string reviewStatus)
        {
            Guid order = Guid.NewGuid();
            ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, PatientGUID, Description, TreatmentType, PRN, NeedsReview, ReviewType, ReviewStatus) " +
                "VALUES (@p0, @p1, @p2, 'MedicationTreatment', 'N', @p3, @p4, @p5)", order, patient, description, needsReview, reviewType, reviewStatus);
            return order;
        }

        /// <summary>Oak House, facility 5 of pharmacy 7, and its resident Ann Lee.</summary>
        private static void OakHouse(Guid facility, Guid patient)
        {
            ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationId, OrganizationName) VALUES (@p0, 5, 'Oak House')", facility);
            ObjectsDatabase.Exec("INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, PharmacyId) VALUES (@p0, 7)", facility);
            ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, AssistedLivingCenterId, FName, LName, IsActive) VALUES (@p0, 5, 'Ann', 'Lee', 'Y')", patient);
        }

        [Fact]
        public void OrdersToReviewAreTheFlaggedAndThePendingNewOrDiscontinued()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                Order(patient, "Flagged", "Y", null, null);
                Order(patient, "New", "N", "New", "Pending");
                Order(patient, "Changed", "N", "Changed", "Pending");
                Order(patient, "Reviewed", "N", "New", "Reviewed");

                Assert.Equal(new[] { "Flagged", "New" }, NeedReviewOrderList.Get(5).Select(o => o.Description).OrderBy(d => d).ToArray());
                // An order rejected with its reason is in the pharmacy's Rejected Orders with the reason as its Details (they were blank).
                Guid rejected = Order(patient, "Rejected", "N", null, "Pending");
                ObjectsDatabase.Exec("UPDATE tblTreatment SET OrderTypeCode = 'M' WHERE GUID = @p0", rejected);
                TreatmentReviewCommand.Log(Treatment.GetByType(rejected, "MedicationTreatment"), Guid.NewGuid(), TreatmentReview.ReviewStatus.Rejected, "Duplicate of pharmacy order");
                Assert.Equal("Duplicate of pharmacy order", RejectedOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, false).Single().Details);
            });
        }

        [Fact]
        public void RevisionsToOrdersKeepTheChosenKindsOfChange()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                Guid order = Order(patient, "Aspirin", "N", null, null);
                foreach (var review in new[] { Tuple.Create("OrderChange", "Y"), Tuple.Create("ScheduleChange", "N") })
                    ObjectsDatabase.Exec("INSERT INTO tblDataReview (GUID, AssistedLivingCenterGUID, ObjectGUID, ObjectType, ReviewType, NeedsReview, EventDateTime) " +
                        "VALUES (@p0, @p1, @p2, 'MedicationTreatment', @p3, @p4, @p5)", Guid.NewGuid(), facility, order, review.Item1, review.Item2, DateTime.Today.AddHours(9));

                Func<bool, OrderChangesFilter, string[]> changes = (excludeNoted, filter) =>
                    RevisionToOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, excludeNoted, filter)
                        .Select(r => r.Change.ToString()).OrderBy(c => c).ToArray();

                Assert.Equal(new[] { "OrderChange" }, changes(false, OrderChangesFilter.OrderChange));
                Assert.Equal(new[] { "OrderChange", "ScheduleChange" }, changes(false, OrderChangesFilter.OrderChange | OrderChangesFilter.ScheduleChange));
                Assert.Equal(new[] { "OrderChange" }, changes(true, OrderChangesFilter.OrderChange | OrderChangesFilter.ScheduleChange));
            });
        }

        /// <summary>
        /// The pharmacy's Reorders Received, filled and rejected reorders left out: a reorder filled by another pharmacy
        /// stays listed (its status is ticked in the screen's filter; only Filled and Rejected are not).
        /// </summary>
        [Fact]
        public void ReordersReceivedLeaveOutOnlyTheFilledAndRejected()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                foreach (string status in new[] { "Filled", "FilledByOtherPharm", "Rejected", "SentToPharmacy" })
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentReorder (GUID, TreatmentGUID, EnteredDateTime, StatusCode) VALUES (@p0, @p1, @p2, @p3)",
                        Guid.NewGuid(), Order(patient, status, "N", null, null), DateTime.Today.AddHours(9), status);
                Assert.Equal(new[] { "Filled by Other Pharmacy", "Sent to pharmacy" }, ReordersReceivedList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), true)
                    .Select(r => r.OrderStatusCode).OrderBy(c => c).ToArray());
            });
        }

        /// <summary>
        /// The facility's Reorders Sent shows a reorder the pharmacy rejected with the reason it gave (its Reorders Received
        /// stores it with the status), as the pharmacy's list shows it; it showed the status alone.
        /// </summary>
        [Fact]
        public void ReordersSentShowTheStatusWithThePharmacysReason()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentReorder (GUID, TreatmentGUID, EnteredDateTime, StatusCode, StatusDetails) VALUES (@p0, @p1, @p2, 'Rejected', @p3)",
                    Guid.NewGuid(), Order(patient, "Lisinopril", "N", null, null), DateTime.Today.AddHours(9), "Refill too soon \u2014 Dr O'Brien");
                var sent = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.ReordersSentListControl();
                using (new GalsaNex.Tests.Controls.ScreenHost(sent))
                {
                    sent.DataSource = DortaRex.GalsaNex.Objects.ReadOnly.ReorderList.Get(5, DateTime.Today, DateTime.Today.AddDays(1));
                    GalsaNex.Tests.Controls.ScreenHost.Pump(300);
                    var view = sent.Grid.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                    var status = view.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Single(c => c.HeaderText == "Status");
                    Assert.Equal("Rejected" + Environment.NewLine + "Refill too soon \u2014 Dr O'Brien", view.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells[status.Index].Value).Single(v => v != null));
                }
            });
        }

        /// <summary>The facility's PRNs Given: a PRN dose lists the result its follow-up recorded (the list read a result column nothing writes).</summary>
        [Fact]
        public void PrnsGivenListTheirFollowUpsResult()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid(), dose = Guid.NewGuid();
                OakHouse(facility, patient);
                Guid order = Order(patient, "Acetaminophen", "N", null, null);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PRN = 'Y' WHERE GUID = @p0", order);
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, TreatmentGUID, PatientGUID, AdministeredTime, Doses) VALUES (@p0, @p1, @p2, @p3, 1)", dose, order, patient, DateTime.Today.AddHours(9));
                // Its follow-up, as the pass makes it (PickListItem.CreateFollowUpTask) and completes it.
                ObjectsDatabase.Exec("INSERT INTO tblTask (GUID, PatientGUID, TaskName, ScheduledTime, CompletedTime, CompletionResults, Version, TreatmentResultGuid, IsPRNFollowup) "
                    + "VALUES (@p0, @p1, 'PRN Followup', @p2, @p2, 'Pain relieved', 1, @p3, 1)", Guid.NewGuid(), patient, DateTime.Today.AddHours(10), dose);
                Assert.Equal("Pain relieved", PRNsGivenList.Get(5, facility, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1)).Single().Results);
            });
        }

        [Fact]
        public void AnOrdersLoggedChangesAreItsRevisions()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid(), user = Guid.NewGuid();
                OakHouse(facility, patient);
                Guid order = Order(patient, "Aspirin", "N", null, null);
                // As an order's save logs its own changed fields and its schedules' (BusinessBase, TreatmentSchedules).
                var change = new LogChangesCommand(order, 2, "Treatment", "U", patient, user, null, DateTime.Today.AddHours(9));
                change.AddItem("Instructions", "1 tab daily", "2 tabs daily");
                change.Log();
                var schedule = new LogChangesCommand(Guid.NewGuid(), 2, "Schedule", "U", order, user, null, DateTime.Today.AddHours(10));
                schedule.AddItem("Schedule", "QTY 1 DAILY AT 8 AM", "QTY 1 DAILY AT 9 AM");
                schedule.Log();

                var revisions = RevisionToOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false,
                    OrderChangesFilter.OrderChange | OrderChangesFilter.ScheduleChange);
                Assert.Equal(new[] { "ScheduleChange:Schedule:QTY 1 DAILY AT 9 AM", "OrderChange:Instructions:2 tabs daily" },
                    revisions.Select(r => r.Change + ":" + r.Description + ":" + r.ChangedToInfo).ToArray());
                // An order the facility added is a new manual order, tagged NEW (its review type was one the list does not name: '?').
                ObjectsDatabase.Exec("UPDATE tblTreatment SET OrderTypeCode = 'M' WHERE GUID = @p0", order);
                new LogChangesCommand(order, 1, "Treatment", "I", patient, user, null, DateTime.Today.AddHours(8)).Log();
                Assert.Equal("NEW", ManualOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, false, false, TreatmentTypesFilter.MedicationTreatments).Single().ChangeType);
                // Its end date set by the facility, it is a manual DC too, tagged DC'd (the list took new manual orders only).
                // The save writes the order (as NHibernate writes a date) before its change log.
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDateOverride = @p0 WHERE GUID = @p1", DateTime.Today.AddHours(11).ToString("yyyy-MM-dd HH:mm:ss"), order);
                var dc = new LogChangesCommand(order, 2, "Treatment", "U", patient, user, null, DateTime.Today.AddHours(11));
                dc.AddItem("EndDateOverride", "<NULL>", DateTime.Today.AddHours(11).ToString());
                dc.Log();
                Assert.Equal("DC'd,NEW", string.Join(",", ManualOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, false, false, TreatmentTypesFilter.MedicationTreatments).Select(o => o.ChangeType)));
                // Neither is a revision (the new order showed as a row with no field, and the DC's, Noted there, was a status its own
                // tab could not read: Application Error).
                Assert.Empty(RevisionToOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, OrderChangesFilter.AllOtherChanges));
                // Its end date then moved a month on is an extension, a revision and not a DC (006's DC test: an end no later than tomorrow).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDateOverride = @p0 WHERE GUID = @p1", DateTime.Today.AddDays(30).AddHours(11).ToString("yyyy-MM-dd HH:mm:ss"), order);
                var extension = new LogChangesCommand(order, 3, "Treatment", "U", patient, user, null, DateTime.Today.AddHours(12));
                extension.AddItem("EndDateOverride", DateTime.Today.AddHours(11).ToString(), DateTime.Today.AddDays(30).AddHours(11).ToString());
                extension.Log();
                Assert.Equal("DC'd,NEW", string.Join(",", ManualOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, false, false, TreatmentTypesFilter.MedicationTreatments).Select(o => o.ChangeType)));
                Assert.Equal("OrderChange:EndDateOverride,OrderChange:Instructions", string.Join(",", RevisionToOrdersList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false,
                    OrderChangesFilter.OrderChange).Select(r => r.Change + ":" + r.Description)));
            });
        }

        /// <summary>The pharmacy's System Status, a facility picked, lists that facility's imports only (it listed every facility's).</summary>
        [Fact]
        public void ImportLogOfAFacilityListsItsImportsOnly()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), other = Guid.NewGuid();
                OakHouse(facility, Guid.NewGuid());
                foreach (Guid alc in new[] { facility, other })
                    ObjectsDatabase.Exec("INSERT INTO tblImportLog (Guid, PharmacyId, AssistedLivingCenterGUID, ImportStartDate, FinishDateTime, ImportType) VALUES (@p0, 7, @p1, @p2, @p2, 'Upload')",
                        Guid.NewGuid(), alc, DateTime.Today.AddHours(9));
                Assert.Equal("Oak House", ImportLogList.Get(7, facility, DateTime.Today, DateTime.Today.AddDays(1)).Single().FacilityName);
                Assert.Equal(2, ImportLogList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1)).Count);
            });
        }

        /// <summary>
        /// The facility dashboard's Exceptions: a scheduled dose held and a PRN dose held today are both listed, the PRN one at its
        /// given time (a PRN result's scheduled time is DateTime.MaxValue, which the list's day left out).
        /// </summary>
        [Fact]
        public void ExceptionsListHoldsScheduledAndPrnDosesOfTheDay()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                Guid scheduled = Order(patient, "Lisinopril", "N", null, null), prn = Order(patient, "Ibuprofen", "N", null, null);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PRN = 'Y' WHERE GUID = @p0", prn);
                const string held = "INSERT INTO tblTreatmentResult (GUID, TreatmentGUID, PatientGUID, ScheduledTime, AdministeredTime, Exception) VALUES (@p0, @p1, @p2, @p3, @p4, 'HELD')";
                ObjectsDatabase.Exec(held, Guid.NewGuid(), scheduled, patient, DateTime.Today.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"));
                ObjectsDatabase.Exec(held, Guid.NewGuid(), prn, patient, DateTime.MaxValue.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Today.AddHours(10).ToString("yyyy-MM-dd HH:mm:ss"));
                var list = DortaRex.GalsaNex.Objects.Dashboard.Facility.ExceptionsList.Get(5, facility, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1));
                Assert.Equal("Lisinopril HELD,Ibuprofen HELD", string.Join(",", list.Select(e => e.Description + " " + e.Exception)));
            });
        }

        /// <summary>
        /// A dose missed, so never given, shows the day it was scheduled beside its time on both dashboards' Exceptions (their Date
        /// read the given time, empty: 01-Jan-01).
        /// </summary>
        [Fact]
        public void AMissedDoseShowsItsScheduledDay()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid facility = Guid.NewGuid(), patient = Guid.NewGuid();
                OakHouse(facility, patient);
                Guid order = Order(patient, "Lisinopril", "N", null, null);
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, TreatmentGUID, PatientGUID, ScheduledTime, Exception) VALUES (@p0, @p1, @p2, @p3, 'MISSED')",
                    Guid.NewGuid(), order, patient, DateTime.Today.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"));
                string today = DateTime.Today.ToString("dd-MMM-yy");
                Assert.Equal(today, DortaRex.GalsaNex.Objects.Dashboard.Facility.ExceptionsList.Get(5, facility, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1)).Single().Date);
                Assert.Equal(today, DortaRex.GalsaNex.Objects.Dashboard.Pharmacy.ExceptionsList.Get(7, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1)).Single().Date);
            });
        }
    }
}
