using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;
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
        /// which vital wants its value (its message was blank), saves her blood pressure with its note, and her Vitals tab in
        /// Manage Residents shows it.
        /// </summary>
        [Fact]
        public void ChartingRecordsANoteAndAVitalSign()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var main = (MainForm)screen.Window;
                ObjectsDatabase.Exec("INSERT INTO tblChartNoteCategory (GUID, SeqNo, AssistedLivingCenterGUID, CategoryTitle) VALUES ('" + Guid.NewGuid() + "', 0, '" + main.ALC.GetALCGuid() + "', 'General')");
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

                string refused = null;
                ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                {
                    ScreenHost.Field<RadDropDownList>(dialog, "cbResident").SelectedIndex = 1;
                    ScreenHost.Answer<MessageBoxOK>(box => { refused = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "120/80";
                    ScreenHost.Field<RadTextBox>(dialog, "edtNote").Text = "after lunch";
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                charting.Single(i => i.Text == "Resident Vital Sign").PerformClick();
                Assert.Equal("Incorrect entry for Blood Pressure", refused);
                Assert.Equal("BP 120/80 after lunch", ObjectsDatabase.Scalar("SELECT v.VitalCode || ' ' || v.RawResult || ' ' || r.Note FROM tblPatientVital v JOIN tblPatientVitalResult r ON r.PatientGUID = v.PatientGUID"));

                main.ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemVitals");
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                Assert.Contains("120 / 80", ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<PatientVitals>(residents, "patientVitals1"), "tblData").Controls.OfType<Label>().Select(l => l.Text));

                // Her Chart Notes tab lists the note and then rests: each row's height, set again unchanged as it was drawn, repainted
                // it without end (the grid is hidden at 500 formattings, so that the fault fails rather than hangs).
                ScreenHost.Field<RadPageView>(residents, "PatientTabStrip").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabChartNotes");
                var notes = ScreenHost.Field<RadGridView>(ScreenHost.Field<RadPageViewPage>(residents, "tabChartNotes").Controls.OfType<ChartNotesControl>().Single(), "gvChartNotes");
                int formatted = 0;
                notes.RowFormatting += (sender, e) => { if (++formatted == 500) notes.Hide(); };
                ScreenHost.Pump(1000);
                Assert.Equal("Ate well.", notes.Rows.Single().Cells["NoteText"].Value);
                Assert.InRange(formatted, 1, 100);
                Assert.Empty(screen.Errors);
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

        /// <summary>The notification icon's console opens the Notification Center.</summary>
        [Fact]
        public void NotificationIconOpensTheNotificationCenter()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var button = ScreenHost.Field<NotificationDropDownButton>(screen.Window, "btnNotification");
                typeof(MainForm).GetMethod("btnNotification_ShowNotificationConsole", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(screen.Window, new object[] { button, EventArgs.Empty });
                ScreenHost.Pump(500);
                Content<NotificationCenter>(screen);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A message sent to the nurse is unread, shows in bold in the message center the message icon opens (the icon
        /// stays behind the Messaging licence feature, off here), opens in full and, marked read, is no longer unread.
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
                MessagingFrm.Instance.Dispose();
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
