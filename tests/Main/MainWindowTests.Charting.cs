using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.FacilityTasks;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Messaging;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's home screen Charting button and the main window's alert, notification and message icons.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// The home screen's Charting, for the first data's resident: a Charting Note (once the facility takes them and has a
        /// category) opens with its observed time shown (the picker's bound is the dialog's making, before Init sets the time,
        /// which Telerik's picker takes, and its format is .NET's "g") and saves; a Resident Vital Sign refused empty says
        /// which vital wants its value (its message was blank), refuses an O2 Saturation % over its range (named by its title, it
        /// was checked against no range and saved), saves her blood pressure with its note, and her Vitals tab in
        /// Manage Residents shows it; her Chart Notes tab lists the note under its category, removed from the list since.
        /// </summary>
        [Fact]
        public void ChartingRecordsANoteAndAVitalSign()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var main = (MainForm)screen.Window;
                var general = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblChartNoteCategory (GUID, SeqNo, AssistedLivingCenterGUID, CategoryTitle) VALUES ('" + general + "', 0, '" + main.ALC.GetALCGuid() + "', 'General')");
                main.ALC.ChartingNotesEnabled = true;
                main.ShowHome(true);
                string observed = null;
                ScreenHost.Answer<AddChartingNoteDialog>(dialog =>
                {
                    observed = ScreenHost.Field<Control>(dialog, "dtpObserved").Text;
                    ScreenHost.Field<RadDropDownList>(dialog, "cboResident").SelectedIndex = 1;
                    ScreenHost.Field<RadDropDownList>(dialog, "cboCategory").SelectedIndex = 1;
                    ScreenHost.Field<RadTextBox>(dialog, "txtDetails").Text = "Ate well.";
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                var charting = ScreenHost.Field<HomeScreenButtonDropDown>(Content<HomeControl>(screen), "btnCharting").Items;
                charting.Single(i => i.Text == "Charting Note").PerformClick();
                Assert.True(DateTime.TryParse(observed, out _), observed);
                Assert.Equal("Ate well.", ObjectsDatabase.Scalar("SELECT NoteText FROM tblPatientChartNote WHERE PatientGUID = '" + Ada + "'"));

                string refused = null, outOfRange = null;
                ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                {
                    ScreenHost.Field<RadDropDownList>(dialog, "cbResident").SelectedIndex = 1;
                    ScreenHost.Answer<MessageBoxOK>(box => { refused = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    var vitals = ScreenHost.Field<RadDropDownList>(dialog, "cbVitals");
                    vitals.SelectedItem = vitals.Items.Single(i => "O2 SAT %".Equals(i.Value));
                    ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "150";
                    ScreenHost.Answer<MessageBoxOK>(box => { outOfRange = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    vitals.SelectedIndex = 0;
                    ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "120/80";
                    ScreenHost.Field<RadTextBox>(dialog, "edtNote").Text = "after lunch";
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                charting.Single(i => i.Text == "Resident Vital Sign").PerformClick();
                Assert.Equal("Incorrect entry for Blood Pressure", refused);
                Assert.Equal("Value should be from 0 to 100", outOfRange);
                Assert.Equal("BP 120/80 after lunch", ObjectsDatabase.Scalar("SELECT v.VitalCode || ' ' || v.RawResult || ' ' || r.Note FROM tblPatientVital v JOIN tblPatientVitalResult r ON r.PatientGUID = v.PatientGUID"));

                main.ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemVitals");
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                Assert.Contains("120 / 80", ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<PatientVitals>(residents, "patientVitals1"), "tblData").Controls.OfType<Label>().Select(l => l.Text));

                // General removed (Drop-Down Menus > Notes' Delete), her note keeps its category (the removal emptied it).
                DortaRex.GalsaNex.Objects.Commands.RemoveChartNoteCategoryCommand.RemoveCategory(general);
                // Her Chart Notes tab lists the note and then rests: each row's height, set again unchanged as it was drawn, repainted
                // it without end (the grid is hidden at 500 formattings, so that the fault fails rather than hangs).
                ScreenHost.Field<RadPageView>(residents, "PatientTabStrip").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabChartNotes");
                var chartNotes = ScreenHost.Field<RadPageViewPage>(residents, "tabChartNotes").Controls.OfType<ChartNotesControl>().Single();
                var notes = ScreenHost.Field<RadGridView>(chartNotes, "gvChartNotes");
                int formatted = 0;
                notes.RowFormatting += (sender, e) => { if (++formatted == 500) notes.Hide(); };
                ScreenHost.Pump(1000);
                Assert.Equal("Ate well. General", notes.Rows.Single().Cells["NoteText"].Value + " " + notes.Rows.Single().Cells["ChartNoteCategory"].Value);
                Assert.InRange(formatted, 1, 100);
                // Its search (Return in the search drop-down's box) lists only the notes holding the phrase: none for 'Slept'.
                var search = ScreenHost.Field<TextBox>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(chartNotes, "searchDropDownButton"), "_searchDashboard"), "txtSearch");
                search.Text = "Slept";
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(search, new object[] { new KeyEventArgs(Keys.Return) });
                ScreenHost.Pump(300);
                Assert.Equal(0, notes.MasterTemplate.ChildRows.Count);
                // The tab's Add opens a note for her alone: her name stands where the resident list stood (it stood in the narrow
                // column beyond it).
                string placed = null;
                ScreenHost.Answer<AddChartingNoteDialog>(dialog =>
                {
                    placed = ScreenHost.Field<Label>(dialog, "lblResidentName").Text + " " + (ScreenHost.Field<Label>(dialog, "lblResidentName").Left == ScreenHost.Field<Control>(dialog, "cboCategory").Left);
                    ScreenHost.Field<RadButton>(dialog, "btnCancel").PerformClick();
                });
                ScreenHost.Field<RadButton>(chartNotes, "btnAddNew").PerformClick();
                Assert.Equal("Resident, Ada True", placed);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A Resident Vital Sign of the facility's own list vital (SKIN: P, W) refuses a value not in its list, which the med
        /// pass's drop-down does not offer (the dialog's entry check let any text be saved), and saves one of its codes.
        /// </summary>
        [Fact]
        public void ResidentVitalSignTakesAListVitalsCodesOnly()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var main = (MainForm)screen.Window;
                ObjectsDatabase.Exec("INSERT INTO tblVitalSign (GUID, AssistedLivingCenterGUID, Code, EntryType, Title, ValueList) VALUES ('" + Guid.NewGuid() + "', '" + main.ALC.GetALCGuid() + "', 'SKIN', 'List', NULL, 'P=Pink|W=Pale')");
                DortaRex.GalsaNex.Controls.Util.DataCache.ClearType<DortaRex.GalsaNex.Objects.VitalSigns>();
                DortaRex.GalsaNex.Controls.Util.ClientVitalSignsProvider.Reset();
                try
                {
                    main.ShowHome(true);
                    string refused = null;
                    ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                    {
                        ScreenHost.Field<RadDropDownList>(dialog, "cbResident").SelectedIndex = 1;
                        var vitals = ScreenHost.Field<RadDropDownList>(dialog, "cbVitals");
                        vitals.SelectedItem = vitals.Items.Single(i => "SKIN".Equals(i.Value));
                        var box = ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single();
                        box.Text = "purple";
                        ScreenHost.Answer<MessageBoxOK>(b => { refused = ScreenHost.Field<Label>(b, "message").Text; b.Close(); });
                        ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                        if (refused == null) return;
                        box.Text = "P";
                        ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    });
                    ScreenHost.Field<HomeScreenButtonDropDown>(Content<HomeControl>(screen), "btnCharting").Items.Single(i => i.Text == "Resident Vital Sign").PerformClick();
                    Assert.Equal("Incorrect entry for SKIN", refused);
                    Assert.Equal("P", ObjectsDatabase.Scalar("SELECT RawResult FROM tblPatientVitalResult WHERE VitalCode = 'SKIN'"));
                    Assert.Empty(screen.Errors);
                }
                finally
                {
                    DortaRex.GalsaNex.Controls.Util.DataCache.ClearType<DortaRex.GalsaNex.Objects.VitalSigns>();
                    DortaRex.GalsaNex.Controls.Util.ClientVitalSignsProvider.Reset();
                }
            }));
        }

        /// <summary>
        /// The alerts icon opens the alerts with the first data's dose once it is due (its time moved to an hour ago).
        /// </summary>
        [Fact]
        public void MedAlertsListTheDueDose()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatmentSchedule SET Time = '1900-01-01 " + DateTime.Now.AddHours(-1).ToString("HH:mm") + ":00'");
                ReminderMonitor.RefreshNow();
                ScreenHost.Pump(1500);
                typeof(MainForm).GetMethod("btnMedAlerts_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(screen.Window, new object[] { null, EventArgs.Empty });
                ScreenHost.Pump(500);
                var alerts = RemindersDlg.CurrentInstance;
                Assert.True(alerts.Visible);
                Assert.Equal("1 Active Alerts", ScreenHost.Field<Control>(alerts, "lblAlertsTitle").Text);
                alerts.Close();
                // The icon, its count's bubble at its lower edge, stands whole in the menu row.
                var bell = ScreenHost.Field<Control>(screen.Window, "btnMedAlerts");
                var row = ScreenHost.Field<Control>(screen.Window, "menuPanel");
                Assert.True(row.ClientRectangle.Contains(row.RectangleToClient(bell.RectangleToScreen(bell.ClientRectangle))), bell.Bounds + " " + bell.Parent.Bounds + " in " + row.ClientRectangle);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The notification icon's console opens the Notification Center; a notification dismissed elsewhere leaves the icon's
        /// count at the monitor's next poll; one listed in the icon's drop-down has its Dismiss in sight.
        /// </summary>
        [Fact]
        public void NotificationIconOpensTheNotificationCenter()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var button = ScreenHost.Field<NotificationDropDownButton>(screen.Window, "btnNotification");
                typeof(MainForm).GetMethod("btnNotification_ShowNotificationConsole", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(screen.Window, new object[] { button, EventArgs.Empty });
                ScreenHost.Pump(500);
                Content<NotificationCenter>(screen);
                // A notification of hers dismissed elsewhere (Dismiss for All, another computer) is taken as dismissed by the
                // monitor's next poll (the poll reloaded the listed notification from itself: the icon kept its count until the
                // full refresh).
                ObjectsDatabase.Exec("INSERT INTO UserNotification (Id, RowTimeStampUTC, ContactGuid, Message, Priority, Acknowledged, LastUpdatedUTC) VALUES (@p0, @p1, @p2, 'Ada refused her 8:00 dose.', 1, 0, @p1)",
                    Guid.NewGuid(), DateTime.UtcNow.AddMinutes(-5), UserIdentity.LoggedInUser.ContactGUID);
                var notifications = DortaRex.GalsaNex.Objects.Business.Notifications.UserNotificationList.Get();
                Assert.Equal(1, notifications.NotDismissedCount);
                ObjectsDatabase.Exec("UPDATE UserNotification SET Acknowledged = 1, LastUpdatedUTC = @p0", DateTime.UtcNow);
                DortaRex.GalsaNex.Objects.Business.Notifications.UserNotificationList.GetNew(ref notifications);
                Assert.Equal(0, notifications.NotDismissedCount);
                // The list's own (older) GetNew takes a listed notification's new text alike (it reloaded it from itself).
                ObjectsDatabase.Exec("UPDATE UserNotification SET Message = 'Ada refused her 8:00 dose twice.', LastUpdatedUTC = @p0", DateTime.UtcNow.AddSeconds(1));
#pragma warning disable 618
                notifications.GetNew();
#pragma warning restore 618
                Assert.Equal("Ada refused her 8:00 dose twice.", notifications.Single().Message);
                // Another one, come while the drop-down (opened empty before) is closed, is listed at its next opening (it opened
                // empty under the count), its Dismiss in sight (the row stood 1103 wide in a list 864 wide).
                button.OpenDropDown();
                ScreenHost.Pump(500);
                button.CloseDropDown();
                ObjectsDatabase.Exec("INSERT INTO UserNotification (Id, RowTimeStampUTC, ContactGuid, Message, Priority, Acknowledged, LastUpdatedUTC) VALUES (@p0, @p1, @p2, 'Bea missed her dose.', 1, 0, @p1)",
                    Guid.NewGuid(), DateTime.UtcNow.AddMinutes(-5), UserIdentity.LoggedInUser.ContactGUID);
                DortaRex.GalsaNex.Objects.Business.Notifications.NotificationMonitor.RefreshData(true);
                ScreenHost.Pump(1500);
                button.OpenDropDown();
                ScreenHost.Pump(1500);
                var list = ScreenHost.Field<FlowLayoutPanel>(ScreenHost.Field<Control>(button, "_notificationDashboard"), "flCurrentNotifications");
                Assert.Equal(1, button.NotificationCount);
                Assert.Equal(1, list.Controls.Count);
                var dismiss = ScreenHost.Field<Control>(list.Controls[0], "picDismiss");
                Assert.True(list.ClientRectangle.Contains(list.RectangleToClient(dismiss.RectangleToScreen(dismiss.ClientRectangle))), dismiss.Parent.Bounds + " " + list.Controls[0].Bounds + " in " + list.ClientRectangle);
                // The mouse resting on its text or on Open Notification Center shows their tooltips (Mono's ToolTip.Show takes the
                // window holding them for a Form: 'Specified cast is not valid' in a ToolStripDropDown); a press in the main window closes it.
                var hover = typeof(Control).GetMethod("OnMouseHover", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                hover.Invoke(ScreenHost.Field<Control>(list.Controls[0], "lblNotificationContent"), new object[] { EventArgs.Empty });
                hover.Invoke(ScreenHost.Field<Control>(ScreenHost.Field<Control>(button, "_notificationDashboard"), "btnOpenNotificationCenter"), new object[] { EventArgs.Empty });
                var press = System.Windows.Forms.Message.Create(screen.Window.Handle, 0x201, IntPtr.Zero, IntPtr.Zero);
                ((IMessageFilter)list.TopLevelControl).PreFilterMessage(ref press);
                Assert.False(button.IsDropped);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The notifications dashboard's Dismiss All on the second of two notices, the first dismissed elsewhere while its note is
        /// typed (the list reloaded under the note): its OK takes the notice's own row off (the row's number, taken before the note,
        /// named no row of the reloaded list: ArgumentOutOfRangeException).
        /// </summary>
        [Fact]
        public void NotificationDashboardDismissAllAfterAReloadUnderItsNote()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                foreach (var message in new[] { "Ada refused her 8:00 dose.", "Bea missed her dose." })
                    ObjectsDatabase.Exec("INSERT INTO UserNotification (Id, RowTimeStampUTC, ContactGuid, Message, Priority, Acknowledged, LastUpdatedUTC) VALUES (@p0, @p1, @p2, @p3, 1, 0, @p1)",
                        Guid.NewGuid(), DateTime.UtcNow.AddMinutes(-5), UserIdentity.LoggedInUser.ContactGUID, message);
                DortaRex.GalsaNex.Objects.Business.Notifications.NotificationMonitor.RefreshData(true);
                ScreenHost.Pump(500);
                using (var form = new Form())
                {
                    var dashboard = new NotificationDashboard { Dock = DockStyle.Fill };
                    form.Controls.Add(dashboard);
                    form.Show();
                    ScreenHost.Pump(500);
                    var grid = ScreenHost.Field<DataGridView>(dashboard, "dgvNotifications");
                    Assert.Equal(2, grid.RowCount);
                    var other = (DortaRex.GalsaNex.Objects.Business.Notifications.UserNotificationInfo)grid.Rows[0].Cells["notification"].Value;
                    ScreenHost.Answer<NoteForm>(note =>
                    {
                        ObjectsDatabase.Exec("UPDATE UserNotification SET Acknowledged = 1, LastUpdatedUTC = @p0 WHERE Id = @p1", DateTime.UtcNow, other.Id);
                        DortaRex.GalsaNex.Objects.Business.Notifications.NotificationMonitor.RefreshData(true);
                        ScreenHost.Pump(500);
                        note.Note = "Seen to.";
                        ScreenHost.Field<RadButton>(note, "btnOK").PerformClick();
                    });
                    typeof(NotificationDashboard).GetMethod("dgvNotifications_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(dashboard, new object[] { grid, new DataGridViewCellEventArgs(4, 1) });
                    ScreenHost.Pump(500);
                    Assert.Equal(0, grid.RowCount);
                    Assert.Empty(screen.Errors);
                }
            }));
        }

        /// <summary>
        /// Maple House's daily tasks: once the monitor has read them, the tasks button draws its count (it had no icon to place the
        /// bubble by: a NullReferenceException on each paint), and its drop-down lists the one due ten minutes ago as current (the
        /// Now window held nothing, ever), which is opened and completed, and the one due tomorrow as upcoming, with the first
        /// one's next time; Current Shift lists upcoming tasks too ("Unknown period type").
        /// </summary>
        [Fact]
        public void FacilityTasksButtonListsTheDueTaskAndTheUpcomingOnes()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                foreach (var due in new[] { Tuple.Create("Sign the visitor log", DateTime.Now.AddMinutes(-10)), Tuple.Create("Check the fridge", DateTime.Now.AddDays(1)) })
                {
                    var taskId = Guid.NewGuid();
                    ObjectsDatabase.Exec("INSERT INTO OrganizationTask (Id, Version, OrganizationId, Title, Description, StartDateTime, EndDateTime, IsPRN, IsOneTime, IsDeleted, RequireWitness) "
                        + "VALUES (@p0, 1, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', @p1, 'Initial it', @p2, '2099-12-31', 0, 0, 0, 0)", taskId, due.Item1, due.Item2.Date);
                    ObjectsDatabase.Exec("INSERT INTO OrganizationTaskSchedule (Id, Version, TaskId, RepeatCode, RepeatTimes, MaxEarlyMinutes, PastDueMinutes, RequireEachTime, IsFloatingSchedule, StartDateTime, EndDateTime) "
                        + "VALUES (@p0, 1, @p1, 'QD', @p2, 60, 60, 0, 0, @p3, '2099-12-31')", Guid.NewGuid(), taskId, due.Item2.ToString("HH:mm"), due.Item2.Date);
                }
                ObjectsDatabase.Exec("UPDATE OrganizationTask SET DataToRecord1 = 'Temperature C', DataToRecord1ValueType = 'Number;2;8' WHERE Title = 'Check the fridge'");
                OrganizationTaskMonitor.Instance.LoadCurrentTasks();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);

                var button = ScreenHost.Field<FacilityTasksDropDownButton>(screen.Window, "btnFacilityTasks");
                button.OpenDropDown();
                ScreenHost.Pump(500);
                var dashboard = ScreenHost.Field<FacilityTasksDashboard>(button, "_facilityTaskDashboard");
                string Tasks(string grid) => string.Join(",", ScreenHost.Field<RadGridView>(dashboard, grid).Rows.Select(r => ((WrapperForTaskForUsingInGrid)r.DataBoundItem).Details));
                Assert.Equal("Sign the visitor log", Tasks("grdCurrentTasks"));
                // Assign Task's user list shows its OK whole (it lay under the dialog's foot) and OK assigns the user picked.
                var okBounds = "";
                var okWhole = false;
                ScreenHost.Answer<UserSelectionDialog>(dialog =>
                {
                    var ok = ScreenHost.Field<RadButton>(dialog, "btnOK");
                    var users = ScreenHost.Field<ListBox>(dialog, "lstUsers");
                    users.SelectedIndex = users.Items.Cast<object>().ToList().FindIndex(u => users.GetItemText(u).Contains("Nora"));
                    var content = ScreenHost.Field<Panel>(dialog, "contentPanel").ClientRectangle;
                    okWhole = content.Contains(ok.Bounds);
                    okBounds = ok.Bounds + " in " + content;
                    ok.PerformClick();
                });
                ((WrapperForTaskForUsingInGrid)ScreenHost.Field<RadGridView>(dashboard, "grdCurrentTasks").Rows[0].DataBoundItem).AssignTo();
                ScreenHost.Pump(300);
                Assert.True(okWhole, okBounds);
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM OrganizationTaskResult WHERE AssignedUserId IS NOT NULL"));
                // Its Open Task shows it (a task never completed read as completed by an unknown user) and Complete the Task stores it
                // done and takes it off the list, which kept it.
                void CompleteTheFirstTask()
                {
                    var current = ScreenHost.Field<RadGridView>(dashboard, "grdCurrentTasks");
                    var open = ((Telerik.WinControls.RadElement)typeof(RadGridView).GetMethod("FormattedCell", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(current, new object[] { 0, 0 }))
                        .ChildrenHierarchy.OfType<RadButtonElement>().Single(b => b.ToolTipText == "Open Task");
                    var at = open.Bounds.Location;
                    for (var parent = open.Parent; parent != null && !(parent is GridDataCellElement); parent = parent.Parent) at.Offset(parent.Bounds.Location);
                    ScreenHost.Answer<OpenOrganizationTaskDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnCompleteTask").PerformClick());
                    var view = current.Controls.OfType<DataGridView>().Single();
                    at.Offset(view.GetCellDisplayRectangle(0, 0, false).Location);
                    typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X + 2, at.Y + 2, 0) });
                    ScreenHost.Pump(300);
                }
                CompleteTheFirstTask();
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM OrganizationTaskResult WHERE IsClosed = 1"));
                Assert.Equal("", Tasks("grdCurrentTasks"));
                // The drop-down shows its header whole (Mono hung it up by the button's offset in the window, Add... out of sight);
                // Add... makes a task due now of the one picked, listed at once.
                Assert.Equal(System.Drawing.Point.Empty, dashboard.Location);
                ScreenHost.Answer<AdHocAddingOrgTaskDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(dashboard, "btnAdd").PerformClick();
                Assert.Equal("Sign the visitor log", Tasks("grdCurrentTasks"));
                // The task added, completed, leaves the list and the button's count at once, as one loaded does (it stayed, its
                // Open Task offering Complete the Task again, till the drop-down was opened again).
                Assert.Equal(1, ScreenHost.Field<int>(button, "_taskCount"));
                ScreenHost.Pump(300);
                CompleteTheFirstTask();
                Assert.Equal("2", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM OrganizationTaskResult WHERE IsClosed = 1"));
                Assert.Equal("", Tasks("grdCurrentTasks"));
                Assert.Equal(0, ScreenHost.Field<int>(button, "_taskCount"));
                // After a dialog shown from it, a click on the button closes the drop-down (it stayed open over the window: under
                // Mono a click outside no longer closed it) and the next opens it again.
                var onClick = typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Assert.True(button.IsDropped);
                onClick.Invoke(button, new object[] { EventArgs.Empty });
                Assert.False(button.IsDropped, "the tasks drop-down stayed open after a click on its button");
                onClick.Invoke(button, new object[] { EventArgs.Empty });
                ScreenHost.Pump(300);
                Assert.True(button.IsDropped);
                ScreenHost.Field<ComboBox>(dashboard, "cboShow").SelectedItem = QueryingPeriodType.Next3Days;
                Assert.Equal("Sign the visitor log,Check the fridge", Tasks("grdFutureTasks"));
                ScreenHost.Field<ComboBox>(dashboard, "cboShow").SelectedItem = QueryingPeriodType.CurrentShift;
                ScreenHost.Pump(300);
                // Its Open Task Center shows the tasks; a task's paperclip opens its documents, of the first data's facility task
                // kind, with Add on (there was no such kind: the paperclip stayed greyed).
                ScreenHost.Field<RadButton>(dashboard, "btnOpenTaskCenter").PerformClick();
                ScreenHost.Pump(500);
                var center = Content<TaskCenter>(screen);
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Check the fridge").Selected = true;
                ScreenHost.Pump(300);
                var clip = ScreenHost.Field<RadButton>(ScreenHost.Field<DocumentAttachmentButton>(center, "btnAttachments"), "btnDocs");
                Assert.True(clip.Enabled, "the task's paperclip is greyed");
                clip.PerformClick();
                ScreenHost.Pump(500);
                var documents = Application.OpenForms.OfType<DocumentAttachmentsFrm>().Single();
                Assert.Equal("Documents for Check the fridge", documents.Caption);
                Assert.True(ScreenHost.Field<RadButton>(ScreenHost.Field<DocumentAttachmentsControl>(documents, "documentAttachmentsControl1"), "btnNew").Enabled);
                documents.Dispose();
                // Saved as it is (clean again), an edit of the task turns its Save on (it stayed greyed), and Save stores it.
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                ScreenHost.Field<TextBox>(center, "txtTask").Text = "Check the fridges";
                Assert.True(ScreenHost.Field<RadButton>(center, "btnSave").Enabled, "Save is greyed after the task's name was edited");
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM OrganizationTask WHERE Title = 'Check the fridges'"));
                // Restrict to: the nurse role picked in its pop-up reaches the task (its Save stayed greyed) and is stored.
                var restrict = ScreenHost.Field<Control>(center, "performedByControl");
                var roles = ScreenHost.Field<Control>(restrict, "userRolesControl");
                roles.GetType().GetField("_restrictedRoleList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(roles, "9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c02");
                restrict.GetType().GetMethod("OnUserRolesChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(restrict, new object[] { roles, EventArgs.Empty });
                Assert.True(ScreenHost.Field<RadButton>(center, "btnSave").Enabled, "Save is greyed after a role was picked");
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("9b8a7c6d-5e4f-4a3b-8c2d-1e0f9a8b7c02", ObjectsDatabase.Scalar("SELECT RestrictedRoleList FROM OrganizationTask WHERE Title = 'Check the fridges'"));
                // The task saved stays clean (the binding wrote Record Data's box and the data type back into the task as it showed
                // them: Save and Cancel lit, and picking another row asked about unsaved changes).
                Assert.False(ScreenHost.Field<RadButton>(center, "btnSave").Enabled, "Save stays lit after the task's Save");
                // Another task picked, edited and saved leaves the one left as it was (the removed bindings wrote the task picked
                // into it: both stored as the one saved).
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Sign the visitor log").Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Field<TextBox>(center, "txtInstructions").Text += " Weekly.";
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Check the fridges: Initial it|Sign the visitor log: Initial it Weekly.", ObjectsDatabase.Scalar("SELECT group_concat(Title || ': ' || Description, '|') FROM (SELECT Title, Description FROM OrganizationTask ORDER BY Title)"));
                // Its Record Data, unticked, stays empty (the data type shown, Number;0;100, was stored).
                Assert.Equal("", ObjectsDatabase.Scalar("SELECT coalesce(DataToRecord1, '') || coalesce(DataToRecord1ValueType, '') FROM OrganizationTask WHERE Title = 'Sign the visitor log'"));
                // A task with Record Data picked stays clean (as after its Save above).
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Check the fridges").Selected = true;
                ScreenHost.Pump(300);
                Assert.False(ScreenHost.Field<RadButton>(center, "btnCancel").Enabled, "Cancel is lit on the task just picked");
                Assert.Equal("Temperature C Number;2;8", ObjectsDatabase.Scalar("SELECT DataToRecord1 || ' ' || DataToRecord1ValueType FROM OrganizationTask WHERE Title = 'Check the fridges'"));
                // Cancel puts the task's edit back (' X' stayed on screen and in the task, and its next Save stored it), valid again
                // when it was emptied, and so does Yes to the unsaved-changes question on picking another row.
                var instructions = ScreenHost.Field<TextBox>(center, "txtInstructions");
                instructions.Text += " X";
                ScreenHost.Field<RadButton>(center, "btnCancel").PerformClick();
                Assert.Equal("Initial it", instructions.Text);
                // So does its schedule: Days of Week picked, Cancel: Daily again (Days of Week stayed, shown and in the task, and the
                // next Save was refused: "At least one day of week should be selected").
                var scheduleType = ScreenHost.Field<ComboBox>(ScreenHost.Field<ScheduleRepeatCodeControl>(center, "ctlScheduleRepeatCode"), "cbScheduleType");
                scheduleType.SelectedItem = ScheduleType.DaysOfWeek;
                ScreenHost.Field<RadButton>(center, "btnCancel").PerformClick();
                Assert.Equal("Daily Daily", scheduleType.SelectedItem + " " + center.CurrentTask.Schedule.ScheduleRepeatCode.ScheduleType);
                // Every N Days picked shows the N it stores (the box kept the designer's 30 while Save stored Q2D).
                scheduleType.SelectedItem = ScheduleType.EveryNDays;
                Assert.Equal("2", ScreenHost.Field<TextBox>(ScreenHost.Field<ScheduleRepeatCodeControl>(center, "ctlScheduleRepeatCode"), "txtNDaysValue").Text);
                ScreenHost.Field<RadButton>(center, "btnCancel").PerformClick();
                instructions.Text = "";
                ScreenHost.Field<RadButton>(center, "btnCancel").PerformClick();
                Assert.True(center.CurrentTask.IsValid, "the task put back is invalid");
                instructions.Text += " Y";
                ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Sign the visitor log").Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Check the fridges").Selected = true;
                ScreenHost.Pump(300);
                Assert.Equal("Initial it", instructions.Text);
                ScreenHost.Field<TextBox>(center, "txtTask").Text = "Check the fridge";
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Check the fridge: Initial it", ObjectsDatabase.Scalar("SELECT Title || ': ' || Description FROM OrganizationTask WHERE Title LIKE 'Check the fridge%'"));
                // Add again on a new task's draft, answered Yes, shows the draft put back.
                ScreenHost.Field<RadButton>(center, "btnAddTask").PerformClick();
                ScreenHost.Field<TextBox>(center, "txtTask").Text = "Draft";
                ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(center, "btnAddTask").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("", ScreenHost.Field<TextBox>(center, "txtTask").Text);
                // Days of Month picked on the draft (its '30' refused, no day stored) and Cancel drop it (Cancel read the schedule's
                // 'QM' again: "Wrong format for RepeatCode", and every Add or Cancel after it the same).
                scheduleType.SelectedItem = ScheduleType.DaysOfMonth;
                ScreenHost.Field<RadButton>(center, "btnCancel").PerformClick();
                Assert.Null(center.CurrentTask);
                ScreenHost.Field<RadButton>(center, "btnAddTask").PerformClick();
                // The draft left for the row picked before Add asks about it and drops it (no question: it stayed among the
                // tasks, and that row's next Save failed, "Object is not valid and can not be saved").
                ScreenHost.Field<TextBox>(center, "txtTask").Text = "Draft";
                ScreenHost.Answer<MessageBoxOKCancel>(question => ScreenHost.Field<RadButton>(question, "btnOK").PerformClick());
                ScreenHost.Field<ListView>(center, "lvTasks").Items.Cast<ListViewItem>().First(i => i.Text == "Check the fridge").Selected = true;
                ScreenHost.Pump(300);
                // Its paperclip is lit again (a new task greyed it for every task picked after).
                Assert.True(clip.Enabled, "the task's paperclip stays greyed after Add");
                instructions.Text = "Initial it twice";
                ScreenHost.Field<RadButton>(center, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Check the fridge: Initial it twice", ObjectsDatabase.Scalar("SELECT group_concat(Title || ': ' || Description) FROM OrganizationTask WHERE Title LIKE 'Check the fridge%' OR Title = 'Draft'"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A message sent to the nurse is unread, shows in bold in the message center the message icon opens (the icon
        /// stays behind the Messaging licence feature, off here), opens in full and, marked read, is no longer unread; one she
        /// sends herself from its New Message shows in its list at once.
        /// </summary>
        [Fact]
        public void MessageSentToTheUserShowsUnreadAndOpens()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                int nurse = UserIdentity.LoggedInUser.ContactId;
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                var message = DortaRex.GalsaNex.Objects.Business.Message.CreateNewMessage();
                message.ToContactId = nurse;
                message.Subject = "Ada's vitals";
                message.MessageText = "Please recheck her BP tonight.";
                message.Save();
                Assert.True(UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true));
                MessagingMonitor.Refresh();
                Assert.Equal("Ada's vitals", MessagingMonitor.UnreadMessages.Single().Subject);

                ((MainForm)screen.Window).ShowMessageManager();
                ScreenHost.Pump(500);
                var list = ScreenHost.Field<ListView>(MessagingFrm.Instance, "lvMessages");
                Assert.True(list.Items[0].Font.Bold);
                list.Items[0].Selected = true;
                var details = ScreenHost.Field<Control>(MessagingFrm.Instance, "ctlDetails");
                Assert.Equal("Ada's vitals", ScreenHost.Field<Label>(details, "lblSubject").Text);
                ScreenHost.Field<RadButton>(details, "btnMarkRead").PerformClick();
                Assert.Empty(MessagingMonitor.UnreadMessages);
                // New Message, sent to herself: the list shows it (it stayed as it was until Refresh).
                ScreenHost.Answer<NewMessageDlg>(dialog =>
                {
                    ScreenHost.Field<OrganizationEntry>(dialog, "cboOrganization").SelectOrganizations(new[] { DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.OrganizationId });
                    ScreenHost.Field<PerformedByControl>(dialog, "performedByControl").RestrictedRoleList = "8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02";
                    foreach (var (box, text) in new[] { ("txtSubject", "Cart check"), ("MessageTextBox", "Count Cart 1.") })
                    {
                        ScreenHost.Field<Control>(dialog, box).Focus();
                        ScreenHost.Field<Control>(dialog, box).Text = text;
                    }
                    ScreenHost.Field<RadButton>(dialog, "SendButton").Focus();
                    ScreenHost.Field<RadButton>(dialog, "SendButton").PerformClick();
                });
                MenuAndGroupScreensTests.Runner.All(MessagingFrm.Instance).OfType<Button>().First(b => b.Text == "New Message").PerformClick();
                Assert.Equal("Cart check", list.Items[0].SubItems[1].Text);
                MessagingFrm.Instance.Dispose();
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
