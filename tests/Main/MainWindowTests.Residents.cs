using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's Residents menu: Manage Residents, Manage Orders and the MAR report, as the facility administrator.</summary>
    public partial class MainWindowTests
    {
        private static readonly Guid Ada = new Guid("6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02");

        /// <summary>The residents screen the main window shows, once its list of residents is in.</summary>
        private static PatientControl Residents(ScreenHost screen)
        {
            var residents = ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<PatientControl>().Single();
            var list = ScreenHost.Field<PatientsControl>(residents, "patientsControl");
            do ScreenHost.Pump(100); while (list.IsLoading);
            return residents;
        }

        /// <summary>
        /// Manage Residents' New Resident (the nurse may not add one) puts the new resident in the profile (Mono's
        /// binding threw pushing her empty cart: its binding was made without formatting), and Save,
        /// with her names, adds her to the facility on the cart the profile offered. Ada put on leave (Out Of Facility, back
        /// the day after tomorrow) has her return moved a day on by Expected Return's button: her leave ends then (the save
        /// emptied the patient's command first, dropping the leave's update that the button had queued). Ada discharged (her names
        /// corrected to long ones first) is asked with her whole name (the prompt's one line cut it), on no date after now or before her leave began, and DC
        /// All Orders ends her order (the first data's ended past the 50 years an order may, so the whole batch was refused);
        /// with it ended yesterday, she is picked again with DC All Orders greyed (the residents screen lit it with the other buttons).
        /// </summary>
        [Fact]
        public void ManageResidentsAddsAResident()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<Button>(residents, "NewPatientButtion").PerformClick();
                var profile = ScreenHost.Field<PatientProfile>(residents, "patientProfile");
                // Her age, before a birth date is picked (the new resident's is now), is 0, not -1.
                Assert.Equal("0", ScreenHost.Field<Label>(profile, "lblAge").Text);
                ScreenHost.Field<TextBox>(profile, "firstNameTextBox").Text = "Bea";
                ScreenHost.Field<TextBox>(profile, "lastNameTextBox").Text = "Newcomer";
                profile.Save();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal("Newcomer, Bea,Resident, Ada", string.Join(",", ScreenHost.Field<ListView>(ScreenHost.Field<PatientsControl>(residents, "patientsControl"), "lvPatients").Items.Cast<ListViewItem>().Select(i => i.Text)));
                Assert.Equal("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02", ObjectsDatabase.Scalar("SELECT CartGUID FROM tblPatient WHERE FName = 'Bea'"));
                // Her photo, none taken, is the no-photo image, not black (the transparent placeholder saved as a JPEG).
                using (var photo = (Bitmap)profile.Patient.Picture) Assert.True(photo.GetPixel(60, 60).GetBrightness() > 0.5f, photo.GetPixel(60, 60).ToString());
                // Ada's side tabs are back in their order (the stand-in's page view dropped a hidden page's owner).
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                // Ada, bound after Bea, has a diet typed and cancelled: undone (Mono's binding began no edit on a resident
                // bound after the first: Cancel undid nothing), and not stored as "" by her next save (below).
                ScreenHost.Field<Control>(profile, "txtDiet").Text = "Low salt";
                ScreenHost.Field<RadButton>(profile, "UndoButton").PerformClick();
                Assert.True(string.IsNullOrEmpty(profile.Patient.Diet), profile.Patient.Diet);
                // Typed and cancelled again, undone again (Mono's binding began no edit after a Cancel: the second undid nothing).
                ScreenHost.Field<Control>(profile, "txtDiet").Text = "Soft food";
                ScreenHost.Field<RadButton>(profile, "UndoButton").PerformClick();
                Assert.True(string.IsNullOrEmpty(profile.Patient.Diet), profile.Patient.Diet);
                // Her primary pharmacy picked is hers (Mono's binding heard no change of the box: Save stayed greyed, none stored).
                var pharmacy = ScreenHost.Field<SupplierComboBox>(profile, "ctrlPrimaryPharmacy");
                pharmacy.SelectedIndex = 1;
                Assert.Equal("Main Street Pharmacy " + pharmacy.SelectedGUID, pharmacy.Text + " " + profile.Patient.PrimarySupplierGUID);
                Assert.Equal("tabItemProfile,tabItemVitals,tabItemInfo,tabItemContacts,tabDocuments",
                    string.Join(",", ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").TabPages.Cast<TabPage>().Select(p => p.Name)));
                // Her photo's Add/Change opens the photo dialog (Mono's binding wrote her empty carts and pharmacy as DBNull).
                ScreenHost.Answer<AddResidentPhotoDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnCancel").PerformClick());
                ScreenHost.Field<RadButton>(profile, "btnAdd").PerformClick();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                // Her Change Log, a change a pharmacy import made: the pointer over its image (the stand-in handed the grid, not
                // the cell, to the handler: "Specified cast is not valid") and a click open the import's log.
                ObjectsDatabase.Exec("INSERT INTO tblImportLog (Guid, ImportStartDate) VALUES ('0d1e2f3a-4b5c-4d6e-8f70-819203a4b5c6', datetime('now', 'localtime'));"
                    + "INSERT INTO tblChangeLog (GUID, ObjectGuid, ObjectType, ObjectVersion, ChangeType, ChangeDateTime, ImportLogGuid) VALUES ('1e2f3a4b-5c6d-4e7f-8091-a2b3c4d5e6f7', '"
                    + Ada + "', 'Patient', 2, 'U', datetime('now', 'localtime'), '0d1e2f3a-4b5c-4d6e-8f70-819203a4b5c6');"
                    + "INSERT INTO tblChangeLogDetail VALUES ('1e2f3a4b-5c6d-4e7f-8091-a2b3c4d5e6f7', 'RoomNumber', '100', '101')");
                ScreenHost.Field<RadButton>(profile, "btnChangeLog").PerformClick();
                ScreenHost.Pump(300);
                var view = ScreenHost.Field<RadGridView>(Application.OpenForms.OfType<ChangeHistoryDialog>().Single(), "gridView").Controls.OfType<DataGridView>().Single();
                foreach (var step in new[] { "OnCellMouseMove", "OnCellMouseClick" })
                    typeof(DataGridView).GetMethod(step, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, new object[] {
                        new DataGridViewCellMouseEventArgs(view.ColumnCount - 1, 1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Single(Application.OpenForms.OfType<ImportLogDetailDialog>());
                var status = ScreenHost.Field<ComboBox>(profile, "cboPresenceCode");
                status.SelectedIndex = status.FindStringExact("Out Of Facility");
                // The leave taken with Return (OK, the dialog's accept button).
                ScreenHost.Answer<StartLeaveDialog>(dialog => { dialog.PeriodEnd = DateTime.Today.AddDays(2); dialog.Reason = "Hospital visit";
                    ScreenHost.PressReturn(dialog);
                    if (dialog.DialogResult == DialogResult.None) dialog.Close(); });
                profile.Save();
                ScreenHost.Pump(300);
                // The pharmacy's Resident Admit/Discharge reads the leave's reason in Details.
                Assert.Equal("Hospital visit", ObjectsDatabase.Scalar("SELECT EventDetails FROM tblDataReview WHERE ReviewType = 'PatientLeave'"));
                // That save, her first, stores no empty preferred name, physical ID, record number or medical history (Mono's binding
                // wrote "" into each as she was bound, logged as her changes), nor the diet cancelled (Cancel emptied the box, which
                // Mono's binding wrote into her as "").
                Assert.Equal("", ObjectsDatabase.Scalar("SELECT COALESCE(group_concat(d.FieldName), '') FROM tblChangeLogDetail d JOIN tblChangeLog l ON l.GUID = d.ChangeGUID"
                    + " WHERE l.ObjectGuid = '" + Ada + "' AND d.FieldName IN ('NickName', 'PhysicalID', 'MedicalRecordNo', 'MedicalHistory', 'Diet')"));
                // Her presence is logged from the In Facility she holds (the first data gave her no presence code, and the status box
                // wrote the one it shows into her as she opened: a save with no edit logged PresenceCode <NULL> -> InFacility).
                Assert.Equal("InFacility -> OutOfFacility", ObjectsDatabase.Scalar("SELECT group_concat(COALESCE(d.FromValue, '<NULL>') || ' -> ' || d.ToValue) FROM tblChangeLogDetail d"
                    + " JOIN tblChangeLog l ON l.GUID = d.ChangeGUID WHERE l.ObjectGuid = '" + Ada + "' AND d.FieldName = 'PresenceCode'"));
                ScreenHost.Answer<SupendTreatmentsDialog>(dialog => { dialog.PeriodEnd = DateTime.Today.AddDays(3); ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick(); });
                ScreenHost.Field<RadButton>(profile, "btnExpectedReturn").PerformClick();
                profile.Save();
                ScreenHost.Pump(300);
                Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + ",1", ObjectsDatabase.Scalar("SELECT date(EndDateTime) || ',' || COUNT(*) FROM PatientLeave"));
                // Moved again and Cancel, or moved again and Bea opened before her: her next save (a room) leaves her leave as it
                // was (the update the button queued outlived the edit given up, and was sent).
                var patients = ScreenHost.Field<PatientsControl>(residents, "patientsControl");
                foreach (var leaveBy in new Action[] { () => ScreenHost.Field<RadButton>(profile, "UndoButton").PerformClick(),
                    () => { patients.SelectPatientByGuid(new Guid(ObjectsDatabase.Scalar("SELECT PatientGUID FROM tblPatient WHERE FName = 'Bea'"))); ScreenHost.Pump(300); patients.SelectPatientByGuid(Ada); ScreenHost.Pump(300); } })
                {
                    ScreenHost.Answer<SupendTreatmentsDialog>(dialog => { dialog.PeriodEnd = DateTime.Today.AddDays(5); ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick(); });
                    ScreenHost.Field<RadButton>(profile, "btnExpectedReturn").PerformClick();
                    leaveBy();
                    ScreenHost.Field<TextBox>(profile, "roomNumberTextBox").Text += "1";
                    profile.Save();
                    ScreenHost.Pump(300);
                    Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + ",1", ObjectsDatabase.Scalar("SELECT date(EndDateTime) || ',' || COUNT(*) FROM PatientLeave"));
                }
                // Her names corrected to long ones, the discharge's prompt shows them whole (its one line cut the name and 'on:').
                ScreenHost.Field<TextBox>(profile, "firstNameTextBox").Text = "Maximiliana-Josephine";
                ScreenHost.Field<TextBox>(profile, "lastNameTextBox").Text = "Vandenberghe-Oyelaran-Christophersen";
                status.SelectedIndex = status.FindStringExact("Discharged");
                // Her Discharge Date's calendar refuses tomorrow, and takes yesterday and today (Mono's calendar knew no MaxDate:
                // tomorrow picked reached the picker's Value: "value must be between MinDate and MaxDate").
                var departure = ScreenHost.Field<DateTimePickerWithBounds>(profile, "dtpDepartureDate");
                string picked = "";
                foreach (int day in new[] { 1, -1, 0 })
                {
                    ScreenHost.Press(departure, departure.Width - 5, departure.Height / 2);
                    var calendar = ScreenHost.Field<MonthCalendar>(departure, "month_calendar");
                    Point at = Enumerable.Range(0, calendar.Width * calendar.Height).Select(i => new Point(i % calendar.Width, i / calendar.Width))
                        .First(p => calendar.HitTest(p).HitArea.ToString().EndsWith("Date") && calendar.HitTest(p).Time == DateTime.Today.AddDays(day));
                    ScreenHost.Press(calendar, at.X, at.Y);
                    picked += departure.Value.ToString("d") + ",";
                }
                // An hour typed past MaxDate is pulled back to it (Mono's edit of a part set its own Value, which threw: the program closed).
                DateTime max = departure.MaxDate;
                departure.MaxDate = DateTime.Today.AddMinutes(30);
                var part = typeof(System.Windows.Forms.DateTimePicker).GetNestedType("DateTimePart", System.Reflection.BindingFlags.NonPublic);
                typeof(System.Windows.Forms.DateTimePicker).GetMethod("SetPart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(int), part }, null)
                    .Invoke(departure, new object[] { 23, Enum.Parse(part, "Hour") });
                picked += (departure.Value == departure.MaxDate) + ",";
                departure.MaxDate = max;
                departure.Value = DateTime.Today;
                Assert.Equal(string.Concat(new[] { 0, -1, 0 }.Select(day => DateTime.Today.AddDays(day).ToString("d") + ",")) + "True,", picked);
                string prompt = null, refused = "";
                DateTime offered = DateTime.MinValue;
                ScreenHost.Answer<DischargeResidentDialog>(dialog =>
                {
                    var label = ScreenHost.Field<Label>(dialog, "lblPrompt");
                    if (TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, 0), TextFormatFlags.WordBreak).Height > label.Height) prompt = label.Text;
                    // Tomorrow is refused, as the profile's Discharge Date refuses it (the dialog took it: discharged now, dated ahead),
                    // and so is today's midnight, the date the profile offers, before her leave began (stored as her leave's end, before
                    // its start); the dialog offers now.
                    var date = ScreenHost.Field<System.Windows.Forms.DateTimePicker>(dialog, "dtpDischarge");
                    offered = date.Value;
                    foreach (DateTime day in new[] { DateTime.Today.AddDays(1), DateTime.Today })
                    {
                        date.Value = day;
                        ScreenHost.Answer<MessageBoxOK>(box => { refused += ScreenHost.Field<Label>(box, "message").Text.Split(',')[0] + "|"; box.Close(); });
                        ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                    }
                    date.Value = offered;
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                profile.Save();
                ScreenHost.Pump(300);
                Assert.Null(prompt);
                Assert.Equal("The discharge date cannot be in the future.|The discharge date cannot be before her leave's start| 1 0", refused + " "
                    + ObjectsDatabase.Scalar("SELECT julianday(PermanentDischargeDate) <= julianday('now', 'localtime') FROM tblPatient WHERE PatientGUID = '" + Ada + "'") + " "
                    + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM PatientLeave WHERE EndDateTime < StartDateTime"));
                // The pharmacy's Resident Admit/Discharge lists her status changes only, not the room and discharge saves' data
                // changes that Upload Now sends (they showed as PATIENTCHANGED).
                Assert.Equal("ADMITTED,DISCHARGED,OUT OF FACILITY", string.Join(",", DortaRex.GalsaNex.Objects.Dashboard.Pharmacy.ResidentStatusChangesList.Get(0,
                    Guid.Empty, DateTime.Today, DateTime.Today.AddDays(1), false, false, false).Select(c => c.ChangeDesc).OrderBy(c => c)));
                ScreenHost.Answer<DCAllOrdersDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(profile, "btnDCAllOrders").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblTreatment WHERE PatientGUID = '" + Ada + "' AND COALESCE(EndDateOverride, EndDate) > '" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + "'"));
                // Her order ended yesterday, Ada picked again (Show All, Bea, then her): DC All Orders is greyed, no order running
                // (the residents screen lit every left button after the profile had set it).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDateOverride = '" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "' WHERE PatientGUID = '" + Ada + "'");
                var showAll = ScreenHost.Field<CheckBox>(patients, "showAllCheckbox");
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(showAll, new object[] { EventArgs.Empty });
                do ScreenHost.Pump(100); while (patients.IsLoading);
                patients.SelectPatientByGuid(new Guid(ObjectsDatabase.Scalar("SELECT PatientGUID FROM tblPatient WHERE FName = 'Bea'")));
                ScreenHost.Pump(300);
                patients.SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                Assert.Equal("Discharged False", profile.Patient.PresenceCode + " " + ScreenHost.Field<RadButton>(profile, "btnDCAllOrders").Enabled);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Ada put on leave with no return date (Out Of Facility, saved), then back In Facility: Save asks her return (Return to
        /// Facility), whose OK ends her leave now; she is In Facility again.
        /// </summary>
        [Fact]
        public void ResidentBackFromLeaveEndsHerLeave()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientProfile profile = AdasProfile(screen);
                var status = ScreenHost.Field<ComboBox>(profile, "cboPresenceCode");
                foreach (string presence in new[] { "Out Of Facility", "In Facility" })
                {
                    status.SelectedIndex = status.FindStringExact(presence);
                    ScreenHost.Answer<SupendTreatmentsDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                    profile.Save();
                    ScreenHost.Pump(300);
                }
                Assert.Empty(screen.Errors);
                Assert.Equal("InFacility 1 1", ObjectsDatabase.Scalar("SELECT p.PresenceCode || ' ' || COUNT(*) || ' ' || (date(l.EndDateTime) = date('now', 'localtime')) FROM tblPatient p JOIN PatientLeave l ON l.PatientId = p.PatientGUID WHERE p.PatientGUID = '" + Ada + "'"));
            }));
        }

        /// <summary>
        /// Ada's face sheet, her Contacts tab (the facility's Emergency Contact and Primary Physician fields): a name typed for her
        /// emergency contact and the tab's Save store it under that field.
        /// </summary>
        [Fact]
        public void FaceSheetContactIsSaved()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                AdasProfile(screen);
                PatientControl residents = Residents(screen);
                ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemContacts");
                ScreenHost.Pump(300);
                var tab = ScreenHost.Field<DortaRex.GalsaNex.Controls.FaceSheet.Profile.ContactsTab>(residents, "contactsTab");
                ScreenHost.Field<TextBox>(tab.Controls.Find("ContactControl", true).Single(), "tbName").Text = "Carl Resident";
                ScreenHost.Field<RadButton>(tab, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal("Carl Resident Emergency Contact", ObjectsDatabase.Scalar("SELECT c.Name || ' ' || f.Title FROM tblPatientContact c JOIN tblFaceSheetField f ON f.GUID = c.FieldGUID WHERE c.PatientGUID = '" + Ada + "'"));
            }));
        }

        /// <summary>
        /// With the pharmacy owning residents' first and last names, Ada (known to the pharmacy) has them greyed, and New Resident
        /// after her has them open to type (the profile locked the fields only for the first resident it showed).
        /// </summary>
        [Fact]
        public void NewResidentAfterAPharmacyResidentHasNamesToType()
        {
            ObjectsDatabase.Run(() =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID, PatientFieldOwnership) VALUES (@p0, 1, @p1, 'PP')",
                    Guid.NewGuid(), new Guid("6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01"));
                Run((screen, trace) =>
                {
                    PatientProfile profile = AdasProfile(screen);
                    Assert.False(ScreenHost.Field<TextBox>(profile, "firstNameTextBox").Enabled);
                    ScreenHost.Field<Button>(Residents(screen), "NewPatientButtion").PerformClick();
                    ScreenHost.Pump(300);
                    Assert.True(ScreenHost.Field<TextBox>(profile, "firstNameTextBox").Enabled);
                    Assert.True(ScreenHost.Field<TextBox>(profile, "lastNameTextBox").Enabled);
                    Assert.Empty(screen.Errors);
                });
            });
        }

        /// <summary>Manage Residents on the first data's resident, as the facility administrator: her profile.</summary>
        private static PatientProfile AdasProfile(ScreenHost screen)
        {
            Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
            ((MainForm)screen.Window).ShowPatientManagement();
            PatientControl residents = Residents(screen);
            ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
            ScreenHost.Pump(300);
            return ScreenHost.Field<PatientProfile>(residents, "patientProfile");
        }

        /// <summary>
        /// Manage Orders on the first data's resident: her order opens (its check boxes bound CheckState to a bool, which
        /// Mono's binding cannot cast), with Approve and Reject whole in their review strip (Mono's font scaled the buttons,
        /// not the strip: "Reje"), as does a new order of each kind Add offers, and a lab and an ADL order as their
        /// tabs make them (the treatment's and vital sign's unset dates reached Mono's binding unformatted; the behavior's
        /// interventions were sorted by a column their table lacked, and its intervention boxes and their table's cells
        /// resized each other without end: the window froze), and the vital sign's vitals to record list the charting
        /// categories (a column their table lacked). A medication added with a second part of the dose added and removed
        /// (its schedule's part changes as the order saves: "database is locked" on SQLite), a schedule on days of the week,
        /// tomorrow and the day after next picked (a picked day shows its letter, bold in its 20-pixel button, which Mono's
        /// text layout left blank; the days picked are the days stored), then split in two parts, the second with its
        /// instructions and schedule (its schedules' parts were written on a second connection while the save's transaction
        /// held the file: "database is locked"), the second every 2 days from tomorrow and shown and given a day early, and saved
        /// (past the interaction warning) is in her orders and both its parts in tomorrow's AM pass at 08:00, the second's next dose
        /// in the day after's (a pass with a dose given early closed its own connection: "The connection is not open"). Its Origin Date ticked shows the date it stores (Mono's picker raised no ValueChanged as its tick box was clicked: dashes). Ended today with a witness asked for a DC, its Change Log names the witness.
        /// </summary>
        [Fact]
        public void ManageOrdersOpensEachKindAndAddsAScheduledOrder()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowTreatmentManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                var orders = ScreenHost.Field<PatientTreatmentsControl>(residents, "patientTreatmentsControl1");
                var list = ScreenHost.Field<ListView>(orders, "lvwOrders");
                list.Items[0].Selected = true;
                ScreenHost.Pump(300);
                var edit = ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1");
                Assert.Equal("Lisinopril 10 mg tablet", edit.Treatment.Description);
                // The first order opened on the screen shows Save greyed (as its editor was shown, Mono's bindings put her empty
                // fields into their boxes again, each a TextChanged taken for an edit).
                Assert.False(ScreenHost.Field<RadButton>(edit, "btnSave").Enabled, "Save lit on the order just opened");
                // An edit cancelled greys Save and Cancel again (Mono puts the undone values into the boxes after the binding
                // source's CurrentItemChanged has greyed them, each a TextChanged taken for an edit).
                var equivalent = ScreenHost.Field<TextBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "txtEquivalent");
                equivalent.Text = "Zestril";
                equivalent.DataBindings["Text"].WriteValue();
                Assert.True(ScreenHost.Field<RadButton>(edit, "btnSave").Enabled, "Save greyed after an edit");
                ScreenHost.Field<RadButton>(edit, "btnCancel").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("", equivalent.Text ?? "");
                Assert.False(ScreenHost.Field<RadButton>(edit, "btnSave").Enabled || ScreenHost.Field<RadButton>(edit, "btnCancel").Enabled, "Save or Cancel lit after Cancel");
                // Edited again and saved, it is stored (the first data's order tracked inventory with no form: 'You should specify Form/Units').
                equivalent.Text = "Zestril";
                equivalent.DataBindings["Text"].WriteValue();
                ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Zestril", ObjectsDatabase.Scalar("SELECT EquivalentName FROM tblTreatment WHERE Description = 'Lisinopril 10 mg tablet'"));
                // The window widened and the order opened again, Save keeps its width (measured to the hidden drop-down beside it,
                // which Mono no longer laid out: none left).
                int saveWidth = ScreenHost.Field<RadButton>(edit, "btnSave").Width;
                screen.Window.Width += 300;
                ScreenHost.Pump(100);
                list.Items[0].Selected = false;
                list.Items[0].Selected = true;
                ScreenHost.Pump(300);
                Assert.Equal(saveWidth, ScreenHost.Field<RadButton>(edit, "btnSave").Width);
                screen.Window.Width -= 300;
                var review = ScreenHost.Field<Control>(ScreenHost.Field<Control>(edit, "_currentCtl"), "reviewOrderControl");
                foreach (var button in new[] { "btnApprove", "btnReject" }.Select(name => ScreenHost.Field<RadButton>(review, name)))
                    Assert.True(TextRenderer.MeasureText(button.Text, button.Font).Width <= Math.Min(button.Right, review.Width) - button.Left - 8, button.Text + " in " + review.Width);

                var kinds = ScreenHost.Field<ContextMenuStrip>(orders, "mnuAddNew").Items.Cast<ToolStripItem>().ToList();
                foreach (ToolStripItem kind in kinds.Skip(1).Where(k => k.Text != "From Library..."))
                {
                    kind.PerformClick();
                    ScreenHost.Pump(300);
                    Control shown = ScreenHost.Field<Control>(edit, "_currentCtl");
                    if (shown is VitalSignTreatmentControl)
                        ScreenHost.Field<VitalSignEntry>(ScreenHost.Field<Control>(shown, "vitalDataToCollectControl"), "tbVitals").ShowPopupControl();
                    ScreenHost.Pump(300);
                }

                foreach (Control tab in new Control[] { new LabOrdersControl { Patient = orders.Patient }, new ADLOrdersControl { Patient = orders.Patient } })
                    using (var host = new ScreenHost(tab))
                    {
                        ScreenHost.Field<Button>(tab, "btnAddNew").PerformClick();
                        ScreenHost.Pump(300);
                        Assert.Empty(host.Errors);
                    }

                kinds[0].PerformClick();
                ScreenHost.Pump(300);
                // A new order opens on the Everything tab, taller than the room below the list: the orders screen scrolls to its Save.
                var save = ScreenHost.Field<RadButton>(edit, "btnSave");
                Assert.Equal("Everything", ScreenHost.Field<RadPageView>(edit, "tabOrderNavigator").SelectedPage.Text);
                orders.ScrollControlIntoView(save);
                Assert.True(orders.RectangleToScreen(orders.ClientRectangle).Contains(save.RectangleToScreen(save.ClientRectangle)), "Save out of view");
                Control medication = ScreenHost.Field<Control>(edit, "_currentCtl");
                // Its Start shows the start it keeps (the list of whole hours showed 21:00 for 21:22:33 kept: that day's 21:00 dose not due).
                var start = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.DateTimePicker>(ScreenHost.Field<Control>(medication, "dtoStart"), "dpDateTime");
                Assert.Equal(start.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"), edit.Treatment.StartDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                edit.Treatment.Description = "Senna 8.6 mg tablet";
                edit.Treatment.Instructions = "Take 1 tablet at bedtime";
                ScreenHost.Field<Button>(medication, "btnAddSplit").PerformClick();
                ScreenHost.Field<Button>(medication, "btnRemoveSplit").PerformClick();
                ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(medication).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule").PerformClick();
                var schedule = MenuAndGroupScreensTests.Runner.All(medication).OfType<TreatmentScheduleControl>().Single();
                ScreenHost.Field<RadMenuItem>(schedule, "cboItemDaysOfWeek").PerformClick();
                // Its full view (SimpleView off) keeps the day buttons and the Remove label shown.
                schedule.SimpleView = false;
                Assert.True(ScreenHost.Field<Panel>(schedule, "pnlDaysButtons").Visible && ScreenHost.Field<Label>(schedule, "lblRemove").Visible);
                var days = ScreenHost.Field<RadToggleButton[]>(schedule, "_dayOfWeekButtons");
                int tomorrow = (int)DateTime.Today.AddDays(1).DayOfWeek, later = (tomorrow + 2) % 7;
                foreach (int day in new[] { tomorrow, later })
                    typeof(RadToggleButton).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(days[day], new object[] { EventArgs.Empty });
                using (var face = new Bitmap(days[tomorrow].Width, days[tomorrow].Height))
                {
                    days[tomorrow].DrawToBitmap(face, new Rectangle(Point.Empty, face.Size));
                    Assert.True(Enumerable.Range(4, face.Width - 8).Sum(x => Enumerable.Range(4, face.Height - 8).Count(y => face.GetPixel(x, y).GetBrightness() < 0.4f)) > 10);
                }
                ScreenHost.Field<Button>(medication, "btnAddSplit").PerformClick();
                ScreenHost.Field<TextBox>(medication, "instructionsTextBox").Text = "Take 1 more tablet";
                ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(medication).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule").PerformClick();
                // The second part every 2 days from tomorrow, shown and given a day early (its schedule's ...).
                var second = MenuAndGroupScreensTests.Runner.All(medication).OfType<TreatmentScheduleControl>().Last();
                ScreenHost.Field<RadMenuItem>(second, "cboItemNDays").PerformClick();
                ScreenHost.Field<TextBox>(second, "txtNDaysValue").Text = "2";
                typeof(TreatmentScheduleControl).GetMethod("txtNDaysValue_Validating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(second, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                ScreenHost.Field<System.Windows.Forms.DateTimePicker>(second, "dpNDaysStartDate").Value = DateTime.Today.AddDays(1);
                // Its time set after its date keeps the date (the time box's own date, the one loaded, was taken: every 2 days from today).
                var time = ScreenHost.Field<System.Windows.Forms.DateTimePicker>(second, "dtStartTime");
                time.Value = time.Value.Date.AddHours(9);
                // Its To box ticked and cleared again from the keyboard (Space) shows a time, then dashes, and keeps an end time only
                // while ticked (Mono toggles the box on the key press and raises no ValueChanged: ticked, dashes, no end time).
                var end = ScreenHost.Field<System.Windows.Forms.DateTimePicker>(second, "dtEndTime");
                string ticks = "";
                end.Focus();
                for (int i = 0; i < 2; i++)
                {
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(end, new object[] { new KeyPressEventArgs(' ') });
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(end, new object[] { new KeyEventArgs(Keys.Space) });
                    ticks += end.Checked + " " + end.Text.Contains("---") + " " + (ScreenHost.Field<TreatmentSchedule>(second, "_treatmentSchedule").TimeEnd != null) + ";";
                }
                Assert.Equal("True False True;False True False;", ticks);
                // A common time picked after its date keeps the date too (the common time's own date, the day it was made, was taken).
                CommonTime afterBreakfast = CommonTime.CreateAutogeneratedCommonTime();
                afterBreakfast.Time = DateTime.Today.AddHours(9);
                afterBreakfast.Alias = "AFTER BREAKFAST";
                typeof(TreatmentScheduleControl).GetMethod("PCCTimeMenu_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(second, new object[] { new MenuItem(afterBreakfast.Alias) { Tag = afterBreakfast }, EventArgs.Empty });
                ScreenHost.Answer<AdditionalScheduleSettingsDialog>(dialog =>
                {
                    foreach (string box in new[] { "txtShownDays", "txtCompletedDays" })
                        ScreenHost.Field<NumericTextBox>(ScreenHost.Field<Control>(dialog, "settingsControl"), box).Value = 1;
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<RadButton>(second, "btnAdditionalSettingsOne").PerformClick();
                // Its Origin Date's tick box pressed as a mouse does shows the date it stores (Mono's picker raises no ValueChanged: dashes).
                var origin = ScreenHost.Field<System.Windows.Forms.DateTimePicker>(medication, "dtOriginDate");
                foreach (string press in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(press, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(origin, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 8, origin.Height / 2, 0) });
                Assert.Equal("True " + DateTime.Today.ToShortDateString(), origin.Checked + " " + origin.Text);
                // Its Package Expires ticked from the keyboard (Space) shows a date (Mono: ticked, dashes); cleared by a click again.
                var expires = ScreenHost.Field<System.Windows.Forms.DateTimePicker>(medication, "dtExpireDate");
                expires.Focus();
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(expires, new object[] { new KeyPressEventArgs(' ') });
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(expires, new object[] { new KeyEventArgs(Keys.Space) });
                Assert.Equal("True False", expires.Checked + " " + expires.Text.Contains("- -"));
                foreach (string press in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(press, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(expires, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 8, expires.Height / 2, 0) });
                Assert.False(expires.Checked, expires.Text);
                var warning = new Timer { Interval = 100, Enabled = true };
                warning.Tick += (s, e) => { foreach (var dialog in Application.OpenForms.OfType<DrugInteractionWarningDialog>().ToList()) dialog.DialogResult = DialogResult.OK; };
                edit.Save();
                warning.Dispose();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Contains("Senna 8.6 mg tablet", list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), ObjectsDatabase.Scalar("SELECT date(OriginDate) FROM tblTreatment WHERE Description = 'Senna 8.6 mg tablet'"));
                Assert.Contains(string.Concat(Enumerable.Range(0, 7).Select(d => d == tomorrow || d == later ? "Y" : "N")), ObjectsDatabase.Scalar("SELECT group_concat(s.Sunday || s.Monday || s.Tuesday "
                    + "|| s.Wednesday || s.Thursday || s.Friday || s.Saturday) FROM tblTreatmentSchedule s JOIN tblTreatment t ON t.GUID = s.TreatmentGUID WHERE t.Description = 'Senna 8.6 mg tablet'").ToString().Split(','));
                // Approved as Approve logs an unchanged order's review, the order's Change Log lists the approval (its query read tblChangeLog only).
                DortaRex.GalsaNex.Objects.Commands.TreatmentReviewCommand.Log(edit.Treatment, Guid.NewGuid(), TreatmentReview.ReviewStatus.Approved, "Checked");
                Assert.Contains("APPROVED", DortaRex.GalsaNex.Objects.ReadOnly.ChangeHistoryList.Get("Treatment", edit.Treatment.GUID, true, new[] { "TreatmentResult" }, DateTime.Today.AddMonths(-6)).Select(c => c.ChangeType));

                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                MedPassTimeSlot am = alc.GetPassTimeSlots(TimeSlotGroup.MedPass)[0];
                var pass = PickList.GetForCart(alc.GetALCGuid(), new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02"), CartGroup.Med, alc.EnableAltMedCart,
                    am.TodayStartTime.AddDays(1), am.TodayEndTime.AddDays(1), PickList.TypeFilter.ONLY_MEDS);
                Assert.Equal("08:00 Take 1 tablet at bedtime,09:00 Take 1 more tablet", string.Join(",", pass.Where(i => i.Description == "Senna 8.6 mg tablet")
                    .Select(i => i.ScheduledDateTime.ToString("HH:mm ") + i.Instructions).OrderBy(i => i)));
                // The day after, the second part's next dose (every 2 days from tomorrow) is shown a day early, and the days of the week
                // (tomorrow, the day after next) give none. A pass with a dose given early read its results on the pass's own connection and
                // closed it under the pass's reader: "The connection is not open" (TreatmentResultList closed the thread's one SQLite connection).
                pass = PickList.GetForCart(alc.GetALCGuid(), new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02"), CartGroup.Med, alc.EnableAltMedCart,
                    am.TodayStartTime.AddDays(2), am.TodayEndTime.AddDays(2), PickList.TypeFilter.ONLY_MEDS);
                Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-dd") + " 09:00 Take 1 more tablet", string.Join(",", pass.Where(i => i.Description == "Senna 8.6 mg tablet")
                    .Select(i => i.ScheduledDateTime.ToString("yyyy-MM-dd HH:mm ") + i.Instructions)));
                // Ada's order given yearly on 29-Feb too (Advanced..., Yearly on) has that dose in a leap year only: the pass of a year
                // without that day threw "String was not recognized as a valid DateTime." for the whole cart.
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentSchedule (GUID, TreatmentGUID, Time, Dosage, Daily, NNumberOfDays, AdvancedSched, Version) "
                    + "VALUES (@p0, '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', '1900-01-01 10:00:00', 1, 'N', 0, 'DATE:29-Feb', 1)", Guid.NewGuid().ToString());
                Assert.Equal("2027-02-28 08:00,2028-02-29 08:00,2028-02-29 10:00", string.Join(",", new[] { new DateTime(2027, 2, 28), new DateTime(2028, 2, 29) }
                    .SelectMany(day => PickList.GetForCart(alc.GetALCGuid(), new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02"), CartGroup.Med, alc.EnableAltMedCart,
                        day + am.TodayStartTime.TimeOfDay, day + am.TodayEndTime.TimeOfDay, PickList.TypeFilter.ONLY_MEDS)
                    .Where(i => i.Description == "Lisinopril 10 mg tablet").Select(i => i.ScheduledDateTime.ToString("yyyy-MM-dd HH:mm")).OrderBy(i => i))));
                ObjectsDatabase.Exec("DELETE FROM tblTreatmentSchedule WHERE AdvancedSched = 'DATE:29-Feb'");
                // Opened again in Edit Advanced Schedule it shows its day (Mono read "29-Feb" alone as 1-Feb-2029: 1-Feb, stored by OK).
                using (var advanced = new AdvancedScheduleEdit())
                {
                    advanced.DisplaySchedule("DATE:29-Feb", DateTime.Today);
                    Assert.Equal("29-Feb", ScreenHost.Field<System.Windows.Forms.DateTimePicker>(advanced, "dpDayOfYear").Value.ToString("d-MMM"));
                }

                // Ended today, the facility asking a witness for a DC: the nurse signs in as its witness, and the order's Change Log
                // names her (the change log looked the witness up as _witnessGuid, a field no order has: none was stored).
                EnvironmentInfo.CurrentFacility.RequireWitnessFlag = MedicationActivity.RequireWitness.DCMed;
                edit.Treatment.EndDateTime = DateTime.Today.AddDays(1).AddSeconds(-1);
                AnswerTheNurseAsWitness();
                edit.Save();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Contains(DortaRex.GalsaNex.Objects.ReadOnly.ChangeHistoryList.Get("Treatment", edit.Treatment.GUID, true, new[] { "TreatmentResult" }, DateTime.Today.AddMonths(-6))
                    .Select(c => c.GroupExpression), g => g.Contains("CHANGED") && g.EndsWith("[Witness: Nora Nurse]"));
            }));
        }

        /// <summary>Answers the next witness dialog with Witness (where one is asked) and its sign-in as the nurse.</summary>
        static void AnswerTheNurseAsWitness(bool confirmationAsked = true)
        {
            ScreenHost.Answer<AccessLoginDialog>(login =>
            {
                ScreenHost.Field<TextBox>(login, "txtUsername").Text = "nurse";
                var next = ScreenHost.Field<Button>(login, "btnNext");
                next.PerformClick();
                EventHandler signIn = null;
                signIn = (sender, e) =>
                {
                    if (!login.Visible) Application.Idle -= signIn;
                    else if (next.Text == "Sign in" && ScreenHost.Field<TextBox>(login, "txtPassword").Text == "")
                    {
                        ScreenHost.Field<TextBox>(login, "txtPassword").Text = "Nurse#2024";
                        next.PerformClick();
                    }
                };
                Application.Idle += signIn;
            });
            if (confirmationAsked) ScreenHost.Answer<WitnessConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnWitness").PerformClick());
        }

        /// <summary>Residents > MAR Report opens the facility's MAR in the report viewer (the stand-in shows what it is given).</summary>
        [Fact]
        public void MarReportOpensTheMar()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ((MainForm)screen.Window).showMARReport();
                ScreenHost.Pump(300);
                Form mar = Application.OpenForms.OfType<MARReportViewer>().Single();
                Assert.Empty(screen.Errors);
                Assert.Contains("/GalsaNexReports/PatientMAR", string.Join("\n", MenuAndGroupScreensTests.Runner.All(mar).Select(c => c.Text)));
                mar.Close();
            }));
        }
    }
}
