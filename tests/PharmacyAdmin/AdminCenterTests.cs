using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    public class AdminCenterTests
    {
        /// <summary>
        /// The pharmacy administrator signs in to his pharmacy; the Dashboard shows its tabs, with their counts, over the
        /// pharmacy's facilities (Flagged Orders: the first data's order, running to 2049, red-flagged by an import of yesterday,
        /// as a current one, under its heading with no period box; Order Requests, its box on Last 7 days, a request of three days ago: it counted today's only); a message in Messages, its first row shown (it was blank, the row taking no click), deleted leaves its list; the pharmacy's report (the Reports menu) runs through the report viewer; Facilities' Users tab
        /// scrolls to all of its user's details. A facility's nurse is refused at sign-in.
        /// </summary>
        [Fact]
        public void AdministratorSeesTheDashboardAndRunsThePharmacysReport()
        {
            Assert.Equal("Pharmacy Admin Center - Main Street Pharmacy;Flagged Orders (1),Manual Order Changes (0),Revisions to Orders (0),"
                + "Rejected Orders (0),Orders Expiring Soon (0),Resident Admit/Discharge (0),Messages (0),Reorders Received (0),Order Requests (1),"
                + "System Status,Facility Usage;All Facilities,Maple House;Facility List: PHARMACYID = 1 STARTDATE = " + DateTime.Today.AddDays(-30).ToString("yyyy - MM - dd") + ";Order Requests/Order Requests Flagged Orders False RX100;True 0;True"
                + ";Pharmacy Admin Center: User 'nurse' is not a pharmacy user.;",
                AdminCenter.Run<Runner>(runner => runner.Run()) + ";" + AdminCenter.Run<Runner>(runner => runner.FacilityUserIsRefused()));
        }

        /// <summary>
        /// The pharmacy's reports (the Reports menu) with those of the scope its AdditionalReports setting names: the active
        /// ones only, each part in its order (an inactive one of that scope was listed, and that part came unsorted).
        /// </summary>
        [Fact]
        public void ThePharmacysAdditionalReportsAreListedActiveAndInTheirOrder()
        {
            Assert.Equal("FACILITY_LIST,REFILLS,DELIVERIES", AdminCenter.Run<Runner>(runner => runner.AdditionalReports()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>The pharmacy's active reports, with three of its additional scope added out of their order (one inactive).</summary>
            public string AdditionalReports() => AdminCenter.Screen(form =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblOrganizationAttribute (GUID, OrganizationGUID, AttributeName, AttributeIndex, AttributeValue) "
                    + "SELECT @p0, GUID, 'AdditionalReports', 0, 'PharmacyExtra' FROM tblOrganization WHERE OrganizationClassType = 'Pharmacy'", Guid.NewGuid());
                foreach (var (name, active, order) in new[] { ("DELIVERIES", "Y", 3), ("RETURNS", "N", 1), ("REFILLS", "Y", 2) })
                    ObjectsDatabase.Exec("INSERT INTO tblReport (GUID, ReportName, ReportPath, Active, SortIndex, ReportTitle, SecurityIndex, IsPatientReport, "
                        + "CanBeUsedInDailyReport, InInstanceFolder, ReportScope) VALUES (@p0, @p1, '/GalsaNexReports/' || @p1, @p2, @p3, @p1, 8, 0, 0, 0, 'PharmacyExtra')",
                        Guid.NewGuid(), name, active, order);
            }, (form, home) => string.Join(",", ReportList.Get(true, ReportList.ReportScope.Pharmacy).Select(r => r.Name)));

            /// <summary>The facility's nurse signs in: refused, and the program ends (she was taken in, her facility's pharmacy for hers).</summary>
            public string FacilityUserIsRefused()
            {
                string refused = null;
                AdminCenter.When(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "MessageBoxForm"), () =>
                {
                    Form box = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MessageBoxForm");
                    refused = box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box);
                    box.Close();
                });
                var screened = AdminCenter.Screen(form => { }, (form, home) => "home", "nurse", "Nurse#2024");
                return refused + ";" + screened;
            }

            public string Run() => AdminCenter.Screen(form =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET NeedsReview = 'Y', ImportNotes = @p0, ChangeDateTime = @p1 WHERE PharmacyRXCode = 'RX100'",
                    "ERROR: Start Date not specified.", DateTime.Now.AddDays(-1));
                // An order request of three days ago, within Order Requests' Last 7 days.
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentRequest (GUID, TreatmentGUID, RequestDateTime, Status) SELECT @p0, GUID, @p1, 'Requested' FROM tblTreatment WHERE PharmacyRXCode = 'RX100'",
                    Guid.NewGuid(), DateTime.Now.AddDays(-3));
                form.ShowDashboard();
            }, (form, dashboard) =>
            {
                var tabs = MenuAndGroupScreensTests.Runner.All(dashboard).OfType<RadPageViewPage>().ToList();
                // Each tab counts its rows in the background.
                var clock = System.Diagnostics.Stopwatch.StartNew();
                while (tabs.Count(p => p.Text.Contains("(")) < 9 && clock.Elapsed.TotalSeconds < 30) Application.DoEvents();
                var facilities = AdminCenter.Find<RadDropDownList>(dashboard, "cbFacilities").Items.Select(i => i.Text);
                form.ShowReport(ReportList.Get(true, ReportList.ReportScope.Pharmacy).Single());
                string shown;
                using (var viewer = Application.OpenForms.OfType<ReportViewer>().Single())
                {
                    var lines = MenuAndGroupScreensTests.Runner.All(viewer).OfType<TextBox>().Single().Lines;
                    // Its period goes in the report format, whatever the culture (it went as the culture's short date: 18/11/2026 in en-GB).
                    string report = lines.Single(l => l.Contains("PHARMACYID")).Trim() + " " + lines.Single(l => l.Contains("STARTDATE")).Trim();
                    shown = form.Text + ";" + string.Join(",", tabs.Select(p => p.Text)) + ";" + string.Join(",", facilities) + ";" + viewer.Text + ": " + report;
                }
                // Order Requests' panel is headed, printed and exported as such (it read Reorders Received, its neighbour's).
                var requests = MenuAndGroupScreensTests.Runner.All(dashboard).OfType<DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.RequestsReceivedControl>().Single();
                shown += ";" + ScreenHost.Field<Label>(requests, "lblCaption").Text + "/" + requests.ReportName;
                // Flagged Orders, a list of no period, shows no period box (an empty one stood beside its heading).
                var flagged = MenuAndGroupScreensTests.Runner.All(dashboard).OfType<DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.FlaggedOrdersControl>().Single();
                shown += " " + ScreenHost.Field<Label>(flagged, "lblCaptionSimple").Text + " " + ScreenHost.Field<RadDropDownList>(flagged, "cbDate").Visible;
                // Its search row finds the order by its RX number (the box stood nowhere).
                var flaggedGrid = MenuAndGroupScreensTests.Runner.All(flagged).OfType<RadGridView>().Single();
                flaggedGrid.CurrentRow = null;
                flaggedGrid.Controls.OfType<TextBox>().Single().Text = "rx100";
                shown += " " + flaggedGrid.CurrentRow?.Cells["PharmacyRXCode"].Value;
                // A message to him, deleted from Messages (Yes to Confirm Delete), leaves the list (it stayed listed as unread).
                var note = DortaRex.GalsaNex.Objects.Business.Message.CreateNewMessage();
                note.ToContactId = UserIdentity.LoggedInUser.ContactId;
                note.Subject = "Refill question";
                note.Save();
                var messages = MenuAndGroupScreensTests.Runner.All(dashboard).OfType<DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.UnreadMessagesControl>().Single();
                messages.ReloadData();
                ScreenHost.Pump(300);
                ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<DortaRex.GalsaNex.Controls.Messaging.MessageDetails>(messages, "messageDetails"), "btnDelete").PerformClick();
                ScreenHost.Pump(300);
                shown += ";" + ObjectsDatabase.Scalar("SELECT IsDeleted FROM tblMessage WHERE Subject = 'Refill question'") + " " + messages.GetDataMeasure();
                // Facilities' Users tab scrolls to its user's details whole (the window cut off their right side: Restricted User's list).
                form.ShowALCAdmin();
                var users = AdminCenter.Find<TabPage>(form, "tpUsers");
                AdminCenter.Find<TabControl>(form, "tabControl1").SelectedTab = users;
                Application.DoEvents();
                return shown + ";" + (users.DisplayRectangle.Right + users.Padding.Right >= users.Controls.OfType<DortaRex.GalsaNex.Controls.Admin.ManageUsers>().Single().Right);
            });
        }
    }
}
