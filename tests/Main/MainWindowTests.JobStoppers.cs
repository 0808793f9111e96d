using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Dashboard.Facility;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.Messaging;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005's jobs that a fault stopped: a new physician, the reasons for a dose not given, a message marked read, a resident
    /// opened in the med pass again.
    /// </summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Manage Residents, Ada's physician box: a name typed that is not on file, "Add it now?" Yes, and the Physician
        /// dialog (its phone's masked box is given the new physician's null phone: the stand-in threw on it) saved: the
        /// physician is added and is Ada's.
        /// </summary>
        [Fact]
        public void PhysicianBoxAddsANewPhysician()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientProfile profile = AdasProfile(screen);
                var physician = ScreenHost.Field<PhysicianLookupWithIconControl>(profile, "ctlPrescriberName");
                // Typed in the box's drop-down, then a click on the Allergies box (Mono's drop-down stayed open over the
                // profile, and the name was not taken); typed again, then a click on Code Status: Mono's ComboBox takes no focus
                // from the drop-down, it is only made the profile's active control (the drop-down stayed open, and the code
                // picked emptied the box).
                var box = ScreenHost.Field<PhysicianLookupBox>(physician, "ctlPhysician");
                foreach (var (typed, leave, name) in new (string, Action, string)[] {
                    ("Grace Hopper", () => ScreenHost.Field<Control>(profile, "txtAllergies").Focus(), "Hopper, Grace"),
                    ("Emma Brown", () => ScreenHost.Field<ComboBox>(profile, "cboCodeStatus").Select(), "Brown, Emma") })
                {
                    ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                    ScreenHost.Answer<PhysicianDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick());
                    ScreenHost.Field<TextBox>(box, "txtEntry").Focus();
                    ScreenHost.Field<TextBox>(box, "txtEntry").Text = typed.Substring(0, 1);
                    ScreenHost.Pump(300);
                    ScreenHost.Field<TextBox>(box, "txtEntryForDrop").Text = typed;
                    leave();
                    ScreenHost.Pump(300);
                    Assert.False(ScreenHost.Field<ToolStripDropDown>(box, "_popup").Visible);
                    Assert.Empty(screen.Errors);
                    // The box holds the physician just stored.
                    Assert.Equal(name + ";" + physician.Physician.Id, physician.Physician.Name + ";"
                        + ObjectsDatabase.Scalar("SELECT Id FROM Physician ORDER BY rowid DESC LIMIT 1"));
                }
            }));
        }

        /// <summary>
        /// The med pass's confirmation: the dose's exception drop-down lists the reasons on the facility's colour, on which
        /// their white text shows (the stand-in left its items on the menu's white).
        /// </summary>
        [Fact]
        public void MedPassExceptionReasonsShowOnTheirColour()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                var results = ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1");
                var exceptions = ScreenHost.Field<StylishExceptionComboBox>(results.Controls.Find("MedPassResultControl", true).Single(), "ctlExceptions").DropDownElement;
                exceptions.ShowDropDown();
                ScreenHost.Pump(300);
                var menu = ScreenHost.Field<ContextMenuStrip>(exceptions.DropDownButtonElement.DropDownMenu, "strip");
                using (var shown = new Bitmap(menu.Width, menu.Height))
                {
                    menu.DrawToBitmap(shown, new Rectangle(Point.Empty, menu.Size));
                    foreach (ToolStripItem reason in menu.Items)
                        Assert.Equal(EnvironmentInfo.FeatureList.BorderColor.ToArgb(), shown.GetPixel(reason.Bounds.Right - 4, reason.Bounds.Top + 2).ToArgb());
                }
                menu.Close();
                Assert.Equal("Held,Refused", string.Join(",", menu.Items.Cast<ToolStripItem>().Select(i => i.Text)));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The dashboard's Unread Messages: a message the facility administrator sent herself, Mark as Read: it leaves the
        /// list and the count (the list was left read-only: "Remove is an invalid operation"), and the message icon's count.
        /// </summary>
        [Fact]
        public void DashboardMarksAMessageRead()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                var note = DortaRex.GalsaNex.Objects.Business.Message.CreateNewMessage();
                note.ToContactId = UserIdentity.LoggedInUser.ContactId;
                note.Subject = "Shift note";
                note.MessageText = "Please check cart 1.";
                note.Save();
                DortaRex.GalsaNex.Objects.Messaging.MessagingMonitor.Refresh();
                var messages = new UnreadMessagesControl();
                using (var page = new ScreenHost(messages))
                {
                    messages.ReloadData();
                    ScreenHost.Pump(300);
                    Assert.Equal(1, messages.GetDataMeasure());
                    ScreenHost.Field<RadButton>(ScreenHost.Field<MessageDetails>(messages, "messageDetails"), "btnMarkRead").PerformClick();
                    ScreenHost.Pump(300);
                    Assert.Empty(page.Errors);
                    Assert.Equal(0, messages.GetDataMeasure());
                    // The main window's message icon count follows at once.
                    Assert.Empty(DortaRex.GalsaNex.Objects.Messaging.MessagingMonitor.UnreadMessages);
                    // A second note deleted there (Yes to Confirm Delete) leaves the list and the count too (it stayed listed as unread).
                    note = DortaRex.GalsaNex.Objects.Business.Message.CreateNewMessage();
                    note.ToContactId = UserIdentity.LoggedInUser.ContactId;
                    note.Subject = "Old note";
                    note.Save();
                    messages.ReloadData();
                    ScreenHost.Pump(300);
                    ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                    ScreenHost.Field<RadButton>(ScreenHost.Field<MessageDetails>(messages, "messageDetails"), "btnDelete").PerformClick();
                    ScreenHost.Pump(300);
                    Assert.Equal("True 0", ObjectsDatabase.Scalar("SELECT IsDeleted FROM tblMessage WHERE Subject = 'Old note'") + " " + messages.GetDataMeasure());
                }
                Assert.NotEqual("1753", ObjectsDatabase.Scalar("SELECT strftime('%Y', DateReceived) FROM tblMessage"));
                // Missed Meds lists yesterday's 8:00 dose, its row drawn with its tick box, under its resident's header (bound
                // while the list stood 9 pixels high, as the dashboard binds it before its layout); the grouped column is hidden.
                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                var missed = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.MissedMedsListControl();
                using (var page = new ScreenHost(missed))
                {
                    var view = missed.Grid.Controls.OfType<DataGridView>().Single();
                    missed.Group(DortaRex.GalsaNex.Objects.Dashboard.Enum.Grouping.ResidentName);
                    missed.Dock = DockStyle.None;
                    missed.Height = 9;
                    missed.DataSource = DortaRex.GalsaNex.Objects.Dashboard.Facility.MissedMedList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, false,
                        DateTime.Today.AddDays(-1), DateTime.Today, DortaRex.GalsaNex.Objects.Dashboard.Enum.TreatmentFilter.ALL);
                    missed.Dock = DockStyle.Fill;
                    ScreenHost.Pump(300);
                    Assert.Single(missed.DataSource);
                    Assert.Empty(page.Errors);
                    Assert.Equal(0, view.VerticalScrollingOffset);
                    Assert.False(view.Columns.Contains("GroupByResidentName"));
                }
                // The dashboard's list opens grouped once (its drop-downs raised SelectedValueChanged twice, so two nested
                // headers), None shows it ungrouped (Resident then added its group again); its header's tick box ticks the
                // row (the stand-in drew a header as text); Insert offers the reasons and draws the time given (the dialog
                // was left unloaded; a picker took "g" as no pattern): Held saved, the dose leaves the list.
                var dashboard = new MissedMedsYesterdayControl();
                using (var page = new ScreenHost(dashboard))
                {
                    var grid = (RadGridView)dashboard.Grid;
                    var groupBy = ScreenHost.Field<RadDropDownList>(dashboard, "cbGroupBy");
                    typeof(DortaRex.GalsaNex.Controls.Dashboard.BaseControls.BaseDashboardControl).GetMethod("BindGroupingData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dashboard, null);
                    Assert.Single(grid.GroupDescriptors);
                    groupBy.SelectedValue = DortaRex.GalsaNex.Objects.Dashboard.Enum.Grouping.None;
                    Assert.Empty(grid.GroupDescriptors);
                    groupBy.SelectedValue = DortaRex.GalsaNex.Objects.Dashboard.Enum.Grouping.ResidentName;
                    Assert.Single(grid.GroupDescriptors);
                    dashboard.ReloadData(DortaRex.GalsaNex.Objects.Dashboard.Facility.MissedMedList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, false,
                        DateTime.Today.AddDays(-1), DateTime.Today, DortaRex.GalsaNex.Objects.Dashboard.Enum.TreatmentFilter.ALL));
                    ScreenHost.Pump(300);
                    var view = grid.Controls.OfType<DataGridView>().Single();
                    var box = ScreenHost.Field<System.Collections.IDictionary>(grid, "groupCells").Values.Cast<GridCellElement>().Single().Children[0].Bounds;
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1,
                        (view.RowHeadersVisible ? view.RowHeadersWidth : 0) + box.X + 6, view.GetRowDisplayRectangle(0, false).Y + box.Y + 6, 0) });
                    Assert.True(((DortaRex.GalsaNex.Objects.Dashboard.Facility.MissedMedList)grid.DataSource).Single().IsChecked);
                    ScreenHost.Field<RadButton>(dashboard, "btnInsert").PerformClick();
                    ScreenHost.Pump(300);
                    var insert = Application.OpenForms.OfType<HistoryUpdaterFrm>().Single().MedInfo;
                    var reasons = ScreenHost.Field<RadDropDownList>(insert, "cboException");
                    Assert.Equal("(given - no exception),Held,Refused", string.Join(",", reasons.Items.Select(i => i.Text)));
                    var given = ScreenHost.Field<DateTimePicker>(insert, "dtpAdministered");
                    using (var drawn = new Bitmap(given.Width, given.Height))
                    {
                        given.DrawToBitmap(drawn, new Rectangle(Point.Empty, given.Size));
                        Assert.Contains(Enumerable.Range(2, 60), x => Enumerable.Range(2, given.Height - 4).Any(y => drawn.GetPixel(x, y).GetBrightness() < 0.3));
                    }
                    reasons.SelectedIndex = 1;
                    ScreenHost.Field<RadButton>(insert, "btnSave").PerformClick();
                    ScreenHost.Pump(300);
                    Assert.Empty(page.Errors);
                    Assert.Equal(0, dashboard.GetDataMeasure());
                    Assert.Equal("Held", ObjectsDatabase.Scalar("SELECT Exception FROM tblTreatmentResult"));
                    // Med Pass Progress counts that dose as due and done (it kept only the doses still to give: 0, 0, "--").
                    Assert.Equal("1 0 100%", string.Join(",", DortaRex.GalsaNex.Objects.FacilityDashboard.MedPassProgressList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, false,
                        DateTime.Today.AddDays(-1), DateTime.Today, DortaRex.GalsaNex.Objects.Dashboard.Enum.TreatmentFilter.ALL).Where(p => p.MedsDue > 0).Select(p => p.MedsDue + " " + p.MedsLeft + " " + p.PercentCompleteText)));
                }
                // Home > Dashboard, Order Requests, Labs and Wounds on: every page's tab ends inside the strip down the left
                // (Mono kept a row's last tab, Reorders Sent, past the strip's end, out of reach).
                alc.EnableOrderRequests = alc.EnableLabManagement = alc.EnableWoundManagement = true;
                ((MainForm)screen.Window).ShowFacilityDashboard();
                ScreenHost.Pump(300);
                var facility = ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<FacilityDashboard>().Single();
                var strip = ScreenHost.Field<RadPageView>(facility, "tabStrip");
                Assert.Equal(13, strip.TabCount);
                Assert.All(Enumerable.Range(0, strip.TabCount), i => Assert.True(strip.GetTabRect(i).Bottom <= strip.ClientSize.Height, strip.TabPages[i].Text + " " + strip.GetTabRect(i)));
                // The cart filter is wide enough to read and stands above the tabs (Mono's narrow strip left it about 20 pixels
                // wide, over the first tabs' captions).
                var carts = ScreenHost.Field<Control>(facility, "cbCarts");
                Assert.True(carts.Width > 100 && !strip.RectangleToScreen(strip.GetTabRect(0)).IntersectsWith(carts.RectangleToScreen(carts.ClientRectangle)), carts.Bounds + " " + strip.GetTabRect(0));
                // Reorders Sent with a cart picked lists that cart's reorders (it listed every cart's): Ada's on Cart 1, Bea's on another, both entered now (its box shows Today).
                Guid otherCart = Guid.NewGuid(), bea = Guid.NewGuid(), metformin = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, FName, LName, AssistedLivingCenterId, RoomNumber, CartGUID, IsActive) VALUES (@p0, 'Bea', 'Zimmer', 2, '201', @p1, 'Y')", bea, otherCart);
                ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, PatientGUID, Description, TreatmentType) VALUES (@p0, @p1, 'Metformin', 'MedicationTreatment')", metformin, bea);
                foreach (Guid order in new[] { new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), metformin })
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentReorder (GUID, TreatmentGUID, EnteredDateTime, StatusCode) VALUES (@p0, @p1, @p2, 'SentToPharmacy')", Guid.NewGuid(), order, DateTime.Now);
                EnterAsTheProgram();
                var sent = new ReordersSentControl();
                using (var page = new ScreenHost(sent))
                {
                    sent.SetCartGuid(otherCart);
                    ScreenHost.Pump(300);
                    Assert.Empty(page.Errors);
                    Assert.Equal("Metformin", string.Join(",", ((DortaRex.GalsaNex.Objects.ReadOnly.ReorderList)((RadGridView)sent.Grid).DataSource).Select(r => r.Description)));
                }
                // Orders To Review: Clear Red Flag on Ada's flagged order, no review pending, takes its row out at once (it stayed
                // until the list was read again).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET NeedsReview = 'Y' WHERE GUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02'");
                var review = new OrdersToReviewControl();
                using (var page = new ScreenHost(review))
                {
                    review.ReloadData();
                    ScreenHost.Pump(300);
                    Assert.Equal(1, review.GetDataMeasure());
                    // Its Changed column is blank, the order never changed (it read 01/01/0001 00:00:00).
                    var view = ((RadGridView)review.Grid).Controls.OfType<DataGridView>().Single();
                    int changed = view.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Changed").Index;
                    Assert.Equal("", string.Concat(view.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[changed].FormattedValue)));
                    MenuAndGroupScreensTests.Runner.All(review).OfType<RadButton>().Single(b => b.Name == "btnClearFlag").PerformClick();
                    ScreenHost.Pump(300);
                    Assert.Empty(page.Errors);
                    Assert.Equal("N 0", ObjectsDatabase.Scalar("SELECT NeedsReview FROM tblTreatment WHERE GUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02'") + " " + review.GetDataMeasure());
                }
            }));
        }

        /// <summary>
        /// Pass Meds > AM, Ada, then again from the home screen: her dose's tile shows (Mono set the box's font on the
        /// instructions' RTF as the box's handle was made, and its text measuring then threw "Item has already been added").
        /// </summary>
        [Fact]
        public void MedPassOpensTheResidentAgain()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var main = (MainForm)screen.Window;
                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                var slot = DortaRex.GalsaNex.Controls.Util.DataCache.GetTimeSlots(alc, TimeSlotGroup.MedPass)[0];
                // Today's pass, whatever the hour (after 22:00 the program asks whether the AM pass is today's or tomorrow's).
                slot.PassDate = DateTime.Today;
                for (int pass = 0; pass < 2; pass++)
                {
                    main.ShowHome(true);
                    main.ShowMedPass(slot, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, null, false);
                    ScreenHost.Pump(1000);
                    var residents = ScreenHost.Field<MedPassPatientButtonList>(ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single(), "patientButtons");
                    typeof(MedPassPatientButtonList).GetMethod("BtnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(residents, new object[] { MenuAndGroupScreensTests.Runner.All(residents).OfType<PatientButton>().Single(), EventArgs.Empty });
                    ScreenHost.Pump(1000);
                }
                // The ADL pass's list (its cart's drop-down shown) leaves its check box clear of the drop-down (the list stood
                // 188 px narrower than its panel).
                DortaRex.GalsaNex.AppUserPreferences.ADLCartGuid = DortaRex.GalsaNex.AppUserPreferences.CartGuid;
                main.ShowMedPass(slot, MedPassMode.ADL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.ADL, null, false);
                ScreenHost.Pump(1000);
                DortaRex.GalsaNex.AppUserPreferences.ADLCartGuid = Guid.Empty;
                var adls = ScreenHost.Field<MedPassPatientButtonList>(ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single(), "patientButtons");
                Control box = ScreenHost.Field<RadCheckBox>(adls, "chkDisplayIncompleteFirst"), cart = ScreenHost.Field<RadDropDownButton>(adls, "cartList");
                Assert.True(box.Left > cart.Parent.Left + cart.Right, box.Left + " " + cart.Parent.Left + "+" + cart.Right);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Runs an empty entry assembly in the test's domain, which lacks one, stamped with 005's GUID (by which 006's dashboard
        /// lists take the signed-in facility).
        /// </summary>
        private static void EnterAsTheProgram()
        {
            var entry = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Entry"), System.Reflection.Emit.AssemblyBuilderAccess.Save, Path.GetTempPath());
            entry.SetCustomAttribute(new System.Reflection.Emit.CustomAttributeBuilder(typeof(System.Runtime.InteropServices.GuidAttribute).GetConstructor(new[] { typeof(string) }),
                new object[] { "fc1f363a-b07d-4ef0-be98-93f823678b6a" }));
            var type = entry.DefineDynamicModule("Entry", "Entry.exe").DefineType("Entry");
            type.DefineMethod("Main", MethodAttributes.Static, null, null).GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
            entry.SetEntryPoint(type.CreateType().GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic));
            entry.Save("Entry.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Path.GetTempPath(), "Entry.exe"));
        }

        /// <summary>
        /// Facility Settings' Require Device Activation on, the next sign-in (MainForm.CheckDeviceActivation) asks an administrator
        /// to activate this computer: the dialog's Activate and Cancel lie inside it (they were cut off under its edge), a wrong
        /// password gets its message, facilityadmin's activates it, and the stored status lets the next sign-in in unasked.
        /// </summary>
        [Fact]
        public void DeviceActivationIsAskedAndStored()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                EnvironmentInfo.CurrentFacility.RequireDeviceActivation = true;
                // ActivateDeviceCommand records the program's entry assembly, which the test's domain lacks.
                EnterAsTheProgram();
                bool inside = false;
                string refused = null;
                ScreenHost.Answer<DeviceActivationLoginDialog>(dialog =>
                {
                    var panel = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    inside = panel.Controls.OfType<Button>().All(button => panel.ClientRectangle.Contains(button.Bounds));
                    ScreenHost.Field<TextBox>(dialog, "tbUsername").Text = "facilityadmin";
                    ScreenHost.Field<TextBox>(dialog, "tbPassword").Text = "wrong";
                    ScreenHost.Answer<MessageBoxOK>(box => { refused = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    panel.Controls.OfType<Button>().Single(button => button.Text == "Activate").PerformClick();
                    ScreenHost.Field<TextBox>(dialog, "tbPassword").Text = "Admin#2024";
                    panel.Controls.OfType<Button>().Single(button => button.Text == "Activate").PerformClick();
                });
                typeof(MainForm).GetMethod("CheckDeviceActivation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen.Window, new object[] { true });
                Assert.True(inside);
                Assert.Equal("The username or password is not correct.", refused);
                Assert.NotNull(ScreenHost.Field<AssistedLivingCenter>(screen.Window, "_alc"));
                Assert.Equal(DeviceStatus.Allowed, GetDeviceStatusCommand.GetDeviceStatus(DortaRex.GalsaNex.Objects.Utils.ProcessorInfo.ProcessorId, EnvironmentInfo.CurrentFacility.OrganizationGUID));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Admin > Facility Tasks is lit only for the right its Task Center takes (Edit Facility Tasks, 55), as the sign-in
        /// (InitializeApplication) and going online (the connection's change, which shows no offline warning) set it: the nurse
        /// given View Dashboard (24) has it greyed (it was lit, and the Task Center answered "You are not authorized to perform
        /// this action (EditOrgTask)"); given Edit Facility Tasks too, it opens the Task Center.
        /// </summary>
        [Fact]
        public void FacilityTasksIsLitOnlyForItsTaskCentersRight()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                string Offered(bool open, params int[] rights)
                {
                    char[] mask = ".AA......A......A..................A".PadRight(72).ToCharArray();
                    foreach (int right in rights) mask[right] = 'A';
                    ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = @p0 WHERE Role = 'NURSE'", new string(mask));
                    Assert.True(UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true));
                    // Stopped first, as the program's facility switch does (else its thread outlives the run).
                    UserActivityLogger.Stop();
                    typeof(MainForm).GetMethod("InitializeApplication", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen.Window, new object[] { true, false, false, false });
                    var item = ScreenHost.Field<RadMenuItem>(screen.Window, "mnuFacilityTasks");
                    bool signedIn = item.Enabled;
                    // Going online as the offline monitor reports it: the offline warning stays hidden (it popped up on every change).
                    typeof(MainForm).GetMethod("OfflineMonitor_ConnectionStateChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen.Window, new object[] { null, true });
                    Assert.False(ScreenHost.Field<Control>(screen.Window, "offlineNotifyBalloon").Visible);
                    // Opened only where it should open: the Task Center's refusal is a modal alert.
                    if (open && item.Enabled) item.PerformClick();
                    ScreenHost.Pump(500);
                    return signedIn + " " + item.Enabled + " " + ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<TaskCenter>().Any();
                }
                Assert.Equal("False False False", Offered(false, 24));
                Assert.Equal("True True True", Offered(true, 24, 55));
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
