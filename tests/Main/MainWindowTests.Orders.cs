using System;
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
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>New medication orders in Manage Orders, as the facility administrator, and the drug interaction warning their save shows.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Two new medication orders, each typed in the Medication box and picked from its list with Enter (the list
        /// was hidden without its Closed event under Mono: the pick was lost, and the list never opened again), keep
        /// the picked drug, and the second, Warfarin with Aspirin on file, is warned of as Major. A drug picked with Enter from
        /// Show All (Insulin) is linked too, and the list opens again (the focus moved before the list closed dropped the full list).
        /// A name not in the list left with Escape is kept. Warfarin changed to a treatment is listed as one.
        /// </summary>
        [Fact]
        public void NewMedicationOrdersKeepTheDrugPickedFromTheList()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                // The facility's units list 'Tablet' (without it in the list, Lisinopril below took it as its form, 'Tablet').
                ObjectsDatabase.Exec("INSERT INTO tblUnitOfMeasure (GUID, UnitOfMeasure, AssistedLivingCenterGUID) VALUES (@p0, 'Tablet', (SELECT AssistedLivingCenterGUID FROM tblAssistedLivingCenter))", Guid.NewGuid());
                // Ada's Lisinopril names a physician on file by the pharmacy's own text, as 037's import keeps it ('Weller').
                Guid weller = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO Physician (Id, FacilityId, LastName, FirstName) VALUES (@p0, (SELECT AssistedLivingCenterGUID FROM tblAssistedLivingCenter), 'Weller', 'Sam')", weller);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PrescriberId = @p0, PrescriberName = 'Weller' WHERE PharmacyRXCode = 'RX100'", weller);
                PatientTreatmentsControl orders = AdasOrders(screen);
                TreatmentEditControl edit = NewMedication(orders);
                // A name not in the list, typed on in the list's box and left with Escape, is kept (the focus moved first, and Mono's
                // binding wrote the box's first letter back into both boxes: 'Q').
                var lookup = ScreenHost.Field<DrugLookupBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "txtDrugNameLookup");
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Focus();
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Text = "Q";
                ScreenHost.Pump(300);
                ScreenHost.Field<TextBox>(lookup, "txtEntryForDrop").Text = "Qwertine";
                typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ScreenHost.Field<ToolStripDropDown>(lookup, "_popup"), new object[] { Keys.Escape });
                ScreenHost.Pump(300);
                Assert.Equal("Qwertine", edit.Treatment.Description);
                Pick(edit, "Insul", showAll: true);
                Assert.Equal("100 UNIT/ML", ScreenHost.Field<TextBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "DrugStrengthTextBox").Text);
                Pick(edit, "Asp");
                Assert.Equal("81 MG", ScreenHost.Field<TextBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "DrugStrengthTextBox").Text);
                SaveMedication(edit);
                // Saved, the order is bound again: a diagnosis given and cancelled is undone (Mono's binding began no edit on an
                // order bound after the first: Cancel undid nothing).
                edit.Treatment.Diagnosis = "Pain";
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(edit, "btnCancel").PerformClick();
                Assert.True(string.IsNullOrEmpty(edit.Treatment.Diagnosis), edit.Treatment.Diagnosis);
                // An end before its start, cancelled, leaves the order valid (the rule stayed broken for the end undone, and
                // refused the next save: 'Start Date ... can't be after End Date').
                edit.Treatment.EndDateTime = edit.Treatment.StartDateTime.Value.AddDays(-1);
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(edit, "btnCancel").PerformClick();
                Assert.True(edit.Treatment.IsValid, edit.Treatment.BrokenRulesCollection.ToString());
                // Its quantity changed and saved is logged from the schedule's old text (the local data portal raised no
                // OnDeserialized on the schedules it fetched, which take their text there: no old value).
                edit.Treatment.TreatmentSchedule[0].Dosage = 2;
                edit.Save();
                Assert.Equal("QTY 1 DAILY AT 8 AM -> QTY 2 DAILY AT 8 AM", ObjectsDatabase.Scalar("SELECT TRIM(IFNULL(d.FromValue, '')) || ' -> ' || TRIM(d.ToValue) FROM tblChangeLogDetail d JOIN tblChangeLog c ON c.GUID = d.ChangeGUID WHERE c.ObjectType = 'Schedule' AND c.ChangeType = 'U'"));
                // Ada's Lisinopril (no form) opened after it is unchanged (Mono's binding wrote its emptied Form box back: form "", and
                // its prescriber's name as on file: 'Weller, Sam').
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("Lisinopril")).Selected = true;
                ScreenHost.Pump(300);
                Assert.False(edit.Treatment.IsDirty, "form '" + ((MedicationTreatment)edit.Treatment).DrugForm + "' prescriber '" + edit.Treatment.PrescriberName + "'");
                // Its Advanced tab shows the prescriber as 'Weller, Sam' and keeps the order's text (Mono's binding wrote the name shown back).
                var tabs = ScreenHost.Field<Telerik.WinControls.UI.RadPageView>(edit, "tabOrderNavigator");
                tabs.SelectedPage = ScreenHost.Field<Telerik.WinControls.UI.RadPageViewPage>(edit, "tpAdvanced");
                ScreenHost.Pump(300);
                Assert.Equal("Weller, Sam Weller", ScreenHost.Field<Control>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(edit, "_currentCtl"), "ctlPrescriberName"), "ctlPhysician").Text + " " + edit.Treatment.PrescriberName);
                tabs.SelectedPage = ScreenHost.Field<Telerik.WinControls.UI.RadPageViewPage>(edit, "tpGeneral");
                Pick(NewMedication(orders), "War");
                DrugInteraction warning = SaveMedication(edit);
                Assert.Empty(screen.Errors);
                Assert.Equal("10004|81 MG|TABLET, CHEWABLE", ObjectsDatabase.Scalar("SELECT DispensableDrugID || '|' || DrugStrength || '|' || DrugForm FROM tblTreatment WHERE Description = 'Aspirin 81 mg chewable tablet'"));
                Assert.Equal("Aspirin 81 mg chewable tablet: Major", string.Join(",", warning.Interactions.Select(i => i.DrugName + ": " + i.SeverityDesc)));
                // Warfarin keeps the form of its drug, 'TABLET', which its box shows as the facility's unit 'Tablet', picked and
                // opened again after Lisinopril, as a pharmacy's order keeps the pharmacy's (Mono's binding wrote the unit back).
                Assert.Equal("TABLET", ObjectsDatabase.Scalar("SELECT DrugForm FROM tblTreatment WHERE Description = 'Warfarin 5 mg tablet'"));
                foreach (string order in new[] { "Lisinopril", "Warfarin" })
                {
                    ScreenHost.Field<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith(order)).Selected = true;
                    ScreenHost.Pump(300);
                }
                Assert.False(edit.Treatment.IsDirty, "form '" + ((MedicationTreatment)edit.Treatment).DrugForm + "'");
                // Warfarin changed to a treatment (the menu's Change To) is listed as one (the list was not read again: 'Medication').
                ScreenHost.Field<Telerik.WinControls.UI.RadMenuItem>(edit, "mnuChangeToTreat").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Treatment", ScreenHost.Field<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("Warfarin")).SubItems[1].Text);
            }));
        }

        /// <summary>
        /// The warning for a new Ibuprofen order lists none of the resident's drugs under Items Not Checked (the
        /// procedure gave no drug's value for KDC1, so every drug on file was listed there): her Lisinopril is checked.
        /// </summary>
        [Fact]
        public void InteractionWarningChecksTheDrugsOnFile()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TreatmentEditControl edit = NewMedication(AdasOrders(screen));
                edit.Treatment.Description = "Ibuprofen 200 mg tablet";
                edit.Treatment.DrugId = 10002;
                DrugInteraction warning = SaveMedication(edit);
                Assert.Empty(screen.Errors);
                Assert.Equal("Lisinopril 10 mg tablet: Moderate", string.Join(",", warning.Interactions.Select(i => i.DrugName + ": " + i.SeverityDesc)));
                Assert.Empty(warning.DrugNamesNotCompared);
            }));
        }

        /// <summary>
        /// A new order saved with its reminder box ticked and its minutes box emptied is refused with a warning, and nothing is
        /// stored (int.Parse threw FormatException out of the save).
        /// </summary>
        [Fact]
        public void ReminderWithoutMinutesIsRefusedAtSave()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TreatmentEditControl edit = NewMedication(AdasOrders(screen));
                Pick(edit, "Asp");
                Control medication = ScreenHost.Field<Control>(edit, "_currentCtl");
                ScreenHost.Field<CheckBox>(medication, "chkAlertTime").Checked = true;
                ScreenHost.Field<TextBox>(medication, "txtAlertMinutes").Text = "";
                string message = null;
                ScreenHost.Answer<MessageBoxOK>(box => { message = box.Caption + ": " + ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                SaveMedication(edit);
                Assert.Equal("Alert Time: Alert minutes should be a whole number.", message);
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblTreatment WHERE Description LIKE 'Aspirin%'"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Ada's order held from its Suspend/Hold from today's start to 9:00 tomorrow: the dialog shows OK and Cancel inside it (they
        /// were added to its content panel at the base dialog's size and carried past its edges), and the hold keeps her dose out of
        /// today's pass (its tile shows it held, its tag and "ends tomorrow" mark: a second picture threw in Mono's rich text box),
        /// and the day after tomorrow it is given again. With Multiple Orders the dialog's orders list grows the hold editor,
        /// and OK and Cancel stay whole below it (they stood at a fixed place, behind the list). Her order's row in the list shows
        /// it Suspended at once (it showed the hold only once the list was read again). The order read again with
        /// its hold, the hold's Resume moved an hour on is stored (the edit level the order's binding copied down to its hold
        /// was never applied, and the hold's Save looped for ever).
        /// </summary>
        [Fact]
        public void HoldKeepsTheDoseOutOfThePassUntilItEnds()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientTreatmentsControl orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                bool inside = false;
                ScreenHost.Answer<SupendMedicationDialog>(dialog =>
                {
                    var buttons = new[] { "btnOK", "btnCancel" }.Select(name => ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, name)).ToList();
                    var hold = ScreenHost.Field<Control>(dialog, "suspendMedControl");
                    ScreenHost.Field<ToggleButton>(hold, "optMultMeds").IsChecked = true;
                    ScreenHost.Pump(300);
                    inside = buttons.All(b => b.Parent.ClientRectangle.Contains(b.Bounds) && b.Top >= hold.Bottom);
                    ScreenHost.Field<ToggleButton>(hold, "optSingleMed").IsChecked = true;
                    foreach (var (picker, at) in new[] { ("dtStartPeriod", DateTime.Today), ("dtEndPeriod", DateTime.Today.AddHours(33)) })
                    {
                        ScreenHost.Field<System.Windows.Forms.DateTimePicker>(ScreenHost.Field<Control>(hold, picker), "dtpDate").Value = at.Date;
                        ScreenHost.Field<ComboBox>(ScreenHost.Field<Control>(hold, picker), "cboTimeOfDay").SelectedIndex = at.Hour;
                    }
                    ScreenHost.Field<TextBox>(hold, "tbReason").Text = "Blood pressure low";
                    buttons[0].PerformClick();
                });
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "btnSuspend").PerformClick();
                ScreenHost.Pump(300);
                Assert.True(inside);
                // Her order's row shows the hold at once (the list followed only saves of the order: its Details stayed empty).
                Assert.Equal("Suspended", ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].SubItems[2].Text);
                var tile = ScreenHost.Field<DortaRex.GalsaNex.Controls.MedPass.PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1")
                    .Controls.Find("PickListItemButton", true).OfType<DortaRex.GalsaNex.Controls.MedPass.PickListItemButton>().Single();
                Assert.True(ScreenHost.Field<PickListItem>(tile, "_pickListItem").IsSuspended);
                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                MedPassTimeSlot am = alc.GetPassTimeSlots(TimeSlotGroup.MedPass)[0];
                Assert.False(PickList.GetForCart(alc.GetALCGuid(), new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02"), CartGroup.Med, alc.EnableAltMedCart,
                    am.TodayStartTime.AddDays(2), am.TodayEndTime.AddDays(2), PickList.TypeFilter.ONLY_MEDS).Single().IsSuspended);
                orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Answer<SupendMedicationDialog>(dialog =>
                {
                    var hold = ScreenHost.Field<Control>(dialog, "suspendMedControl");
                    ScreenHost.Field<ComboBox>(ScreenHost.Field<Control>(hold, "dtEndPeriod"), "cboTimeOfDay").SelectedIndex = 10;
                    // Taken with Return (OK, the dialog's accept button).
                    ScreenHost.PressReturn(dialog);
                    if (dialog.DialogResult == DialogResult.None) dialog.Close();
                });
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "btnSuspend").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal(DateTime.Today.AddHours(34), DateTime.Parse(ObjectsDatabase.Scalar("SELECT EndDateTime FROM tblTreatmentSuspension")));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A hold made from Ada's profile (Suspend Orders, All Resident Orders as it opens there, Resume tomorrow, a note) is stored
        /// on her order (the orders' listener only read them again), and her PRN order, in the PRN pass, shows it held, its reason,
        /// and cannot be picked (the PRN pick list gave its items no hold), its instructions grey on the tile's first paint (Mono
        /// gave the tile's RTF text its box's black when the box's handle was made).
        /// </summary>
        [Fact]
        public void HoldFromTheProfileIsStoredOnHerOrders()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, Instructions, StartDate, EndDate, PRN, SelfAdminister, CreatedDateTime, Version) "
                    + "VALUES (@p0, 'MedicationTreatment', 'M', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Acetaminophen 325 mg tablet', '1 tablet as needed', '2024-01-01', '2099-12-31', 'Y', 'N', '2024-01-01', 1)", Guid.NewGuid());
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                ScreenHost.Answer<SupendMedicationDialog>(dialog =>
                {
                    var hold = ScreenHost.Field<Control>(dialog, "suspendMedControl");
                    ScreenHost.Field<System.Windows.Forms.DateTimePicker>(ScreenHost.Field<Control>(hold, "dtEndPeriod"), "dtpDate").Value = DateTime.Today.AddDays(1);
                    ScreenHost.Field<TextBox>(hold, "tbReason").Text = "Hospital visit";
                    ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(ScreenHost.Field<PatientProfile>(residents, "patientProfile"), "btnSuspendOrders").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Hospital visit", ObjectsDatabase.Scalar("SELECT Reason FROM tblTreatmentSuspension WHERE TreatmentGUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02'"));
                ((MainForm)screen.Window).ShowMedPass(null, DortaRex.GalsaNex.Controls.MedPass.MedPassMode.NORMAL, CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(DortaRex.GalsaNex.Objects.ReadOnly.PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                var tile = ScreenHost.Field<DortaRex.GalsaNex.Controls.MedPass.PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1")
                    .Controls.Find("PickListItemButton", true).OfType<DortaRex.GalsaNex.Controls.MedPass.PickListItemButton>().Single(t => t.Visible);
                var prn = tile.PickListItem;
                var instructions = ScreenHost.Field<RichTextBox>(tile, "instructionsRTF");
                instructions.Select(instructions.Text.IndexOf("1 tablet as needed"), 18);
                Assert.Equal("Acetaminophen 325 mg tablet: Hospital visit, False, FF808080", prn.Description + ": " + prn.SuspensionReason + ", " + prn.CanBePicked + ", " + instructions.SelectionColor.ToArgb().ToString("X"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The nurse (View History, not Edit Orders) picks Ada's order: its Admin History... can be clicked (the whole editor was
        /// disabled), while its Save and its schedule's type stay off.
        /// </summary>
        [Fact]
        public void NurseReadsAnOrderAndOpensItsHistory()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var orders = AdasOrders(screen, "nurse", "Nurse#2024");
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                var edit = ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1");
                Assert.True(ScreenHost.Field<Telerik.WinControls.UI.RadButton>(edit, "btnHistory").Enabled);
                Assert.False(ScreenHost.Field<Telerik.WinControls.UI.RadButton>(edit, "btnSave").Enabled);
                // Her order's schedule type (Daily) is greyed, as its time and days are.
                var schedule = MenuAndGroupScreensTests.Runner.All(edit).OfType<TreatmentScheduleControl>().Single();
                Assert.False(ScreenHost.Field<Telerik.WinControls.UI.RadDropDownButton>(schedule, "btnScheduleType").Enabled);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// "TABLET" typed in Ada's order's editable Units box, each key as the message loop hands it to the box, reaches the main
        /// window's scan detection once a key (Mono's ComboBox hands each key on to its inner text box, and both were counted: typed
        /// at five keys a second it passed for the scan "TTAABBLLEETT", which Bar Codes... then stored as her bar code); keys as
        /// fast as these are a scan, of TABLET. In Bar Codes..., a code typed (or scanned) ends with Return, which adds it (Return
        /// did nothing, and OK dropped the code), and Save stores it with the units.
        /// </summary>
        [Fact]
        public void KeysTypedInAnOrdersUnitsBoxCountOnceForTheScanner()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DrugForm = NULL");
                var orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                var order = ScreenHost.Field<Control>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "_currentCtl");
                var units = ScreenHost.Field<ComboBox>(order, "cbUnits");
                foreach (char key in "TABLET")
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(units, new object[] { System.Windows.Forms.Message.Create(units.Handle, 0x102 /* WM_CHAR */, (IntPtr)key, IntPtr.Zero) });
                Assert.Equal("TABLET TABLET", units.Text + " " + ((MainForm)screen.Window).ScanBuffer);
                ScreenHost.Pump(500);
                Assert.Contains("Barcode Scanned: TABLET" + Environment.NewLine, trace.ToString());
                var codes = ScreenHost.Field<BarcodeListControl>(order, "barcodeListControl1");
                ScreenHost.Answer<BarcodeListEditorDialog>(dialog =>
                {
                    ScreenHost.Field<TextBox>(dialog, "txtCode").Text = "NEWCODE1";
                    ScreenHost.PressReturn(dialog);
                    ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(codes, "btnEdit").PerformClick();
                ScreenHost.Pump(300);
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "btnSave").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal("NEWCODE1 TABLET", ObjectsDatabase.Scalar("SELECT BarCode || ' ' || GiveUnits FROM tblTreatment"));
            }));
        }

        /// <summary>
        /// Ada's order set to record her temperature (Record: TEMP): its Admin History... > Insert... asks the TEMP reading with the
        /// dose, and the history shows it (the insert dialog asked readings of vital sign orders only, so the TEMP column stayed empty).
        /// </summary>
        [Fact]
        public void AdminHistoryInsertAsksTheOrdersReading()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RecordData = 1, DataToRecord = 'TEMP'");
                var orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "btnHistory").PerformClick();
                ScreenHost.Pump(1000);
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(HistoryFrm.CurrenInstance, "btnInsertNew").PerformClick();
                ScreenHost.Pump(300);
                var insert = Application.OpenForms.OfType<HistoryUpdaterFrm>().Single().MedInfo;
                ScreenHost.Field<Telerik.WinControls.UI.RadDropDownList>(insert, "cboSchedTime").SelectedIndex = 0;
                MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<Control>(insert, "ctlVitals")).OfType<Telerik.WinControls.UI.RadTextBox>().Single().Text = "98.6";
                ScreenHost.Field<Telerik.WinControls.UI.RadButton>(insert, "btnSave").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Equal("98.6", ObjectsDatabase.Scalar("SELECT VitalResult1 FROM tblTreatmentResult"));
                // A double-click on the dose opens it as View / Edit does (nothing hooked the grid's double-click).
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ScreenHost.Field<DataGridView>(
                    ScreenHost.Field<HistoryGrid>(HistoryFrm.CurrenInstance, "historyGrid").Grid, "view"), new object[] { new DataGridViewCellEventArgs(2, 0) });
                ScreenHost.Pump(300);
                var edit = Application.OpenForms.OfType<HistoryUpdaterFrm>().Single();
                Assert.Equal("98.6", MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<Control>(edit.MedInfo, "ctlVitals")).OfType<Telerik.WinControls.UI.RadTextBox>().Single().Text);
                edit.Close();
                HistoryFrm.CurrenInstance.Close();
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A new PRN order, its Route (Buccal), TAR print option and Hazard Level picked (Moderate) and its Min and Max Dosage typed
        /// (1 and 2), saved with the Save button, keeps them all (the Advanced columns' boxes never took the order's binding under
        /// Mono, and the first figure typed in a number box never reached its value), and shows them again when opened.
        /// </summary>
        [Fact]
        public void NewPrnOrderKeepsItsHazardLevelAndDosages()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientTreatmentsControl orders = AdasOrders(screen);
                DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.EnableDrugHazard = true;
                TreatmentEditControl edit = NewMedication(orders);
                Control medication = ScreenHost.Field<Control>(edit, "_currentCtl");
                edit.Treatment.Description = "Acetaminophen 325 mg tablet";
                edit.Treatment.Instructions = "1 tablet as needed";
                ScreenHost.Field<ToggleButton>(medication, "optPRN").IsChecked = true;
                foreach (var (box, typed) in new[] { ("numMinDosage", "1"), ("numMaxDosage", "2") })
                    ScreenHost.Field<NumericUpDown>(medication, box).Controls[1].Text = typed;
                var route = ScreenHost.Field<RouteComboBox>(medication, "cbRoute");
                // As Needed heads the routes once (it stood among the sorted ones as well).
                Assert.Equal(1, route.Items.Cast<object>().Count(item => route.GetItemText(item) == route.GetItemText(route.Items[1])));
                route.Focus();
                route.SelectedRoute = DortaRex.GalsaNex.Objects.Business.Enums.TreatmentRoute.Buccal;
                var tar = ScreenHost.Field<CheckBox>(medication, "chkPrintOnTAR");
                tar.Focus();
                tar.Checked = true;
                var hazard = ScreenHost.Field<ComboBox>(medication, "cboHazardLevel");
                hazard.Focus();
                hazard.SelectedIndex = 3;
                var save = ScreenHost.Field<Button>(edit, "btnSave");
                save.Focus();
                var warning = new Timer { Interval = 100, Enabled = true };
                warning.Tick += (s, e) => { foreach (var dialog in Application.OpenForms.OfType<DrugInteractionWarningDialog>().ToList()) dialog.DialogResult = DialogResult.OK; };
                save.PerformClick();
                warning.Dispose();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal("3 1 2 Buccal 1", ObjectsDatabase.Scalar("SELECT DrugHazardLevel || ' ' || CAST(MinPRNDosage AS INT) || ' ' || CAST(MaxPRNDosage AS INT) || ' ' || RouteCode || ' ' || OnTAR FROM tblTreatment WHERE PRN = 'Y'"));
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("Acet")).Selected = true;
                ScreenHost.Pump(300);
                medication = ScreenHost.Field<Control>(edit, "_currentCtl");
                Assert.Equal("Moderate 1.000 2.000 BUCCAL True", ScreenHost.Field<ComboBox>(medication, "cboHazardLevel").Text + " " + ScreenHost.Field<NumericUpDown>(medication, "numMinDosage").Text + " " + ScreenHost.Field<NumericUpDown>(medication, "numMaxDosage").Text + " " + route.Text + " " + tar.Checked);
            }));
        }

        /// <summary>
        /// Order requests, once 038 enables them for Maple House: a new Lisinopril order's Save / Send Request, confirmed,
        /// stores its request, Requested, and the Dashboard's Order Requests shows its row whole, the order's name below its
        /// (empty) Rx number and the time asked below "by Fran Admin" (the list's columns were not word-wrapped: its rows
        /// stood one line high, showing an empty order and no time); the request is numbered (its ReferenceNo, which the upload sends),
        /// and the editor's Save / Send Request greys at once (it stayed lit, and a second click stored a second request).
        /// </summary>
        [Fact]
        public void OrderRequestIsStoredAndListedWhole()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET EnableOrderRequests = @p0", true);
                PatientTreatmentsControl orders = AdasOrders(screen);
                EnvironmentInfo.CurrentFacility.EnableOrderRequests = true;
                TreatmentEditControl edit = NewMedication(orders);
                Pick(edit, "Lisin");
                SaveMedication(edit);
                ScreenHost.Answer<CreateRequestDialog>(dialog => ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOK").PerformClick());
                var send = ScreenHost.Field<Telerik.WinControls.UI.RadMenuItem>(edit, "mnuSaveAndSend");
                send.PerformClick();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal("Requested Lisinopril 10 mg tablet", ObjectsDatabase.Scalar("SELECT r.Status || ' ' || t.Description FROM tblTreatmentRequest r JOIN tblTreatment t ON t.GUID = r.TreatmentGUID"));
                // The editor takes the request at once: Save / Send Request greys (it stayed lit, and sent the order's request again).
                Assert.False(send.Enabled);
                // Numbered by the database, the number the upload sends and the pharmacy's answer names.
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT ReferenceNo FROM tblTreatmentRequest"));
                // Asked again while it is in progress, Do Not Fill ticked and confirmed is stored on the request (it was dropped).
                EnvironmentInfo.CurrentPharmacy.ShowRequestDoNotFillField = true;
                ScreenHost.Answer<CreateRequestDialog>(dialog =>
                {
                    ScreenHost.Field<CheckBox>(dialog, "chkDoNotFill").Checked = true;
                    ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOK").PerformClick();
                });
                new CreateRequestDialog().ShowDialog(screen.Window, Treatment.Get<MedicationTreatment>(edit.Treatment.GUID), EnvironmentInfo.CurrentFacility, "Ada");
                Assert.Equal("True", ObjectsDatabase.Scalar("SELECT DoNotFill FROM tblTreatmentRequest"));
                var requests = new DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.OrderRequestsListControl();
                using (var page = new ScreenHost(requests))
                {
                    requests.DataSource = DortaRex.GalsaNex.Objects.ReadOnly.TreatmentRequestList.Get(EnvironmentInfo.CurrentFacility.OrganizationGUID, DateTime.Today, null);
                    ScreenHost.Pump(300);
                    var view = requests.Grid.Controls.OfType<DataGridView>().Single();
                    var row = view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Description"].Value as string == Environment.NewLine + "Lisinopril 10 mg tablet");
                    Assert.True(row.Height >= 2 * view.Font.Height, row.Height + " pixels");
                }
                // The dashboard's Yesterday (its GetData's dates) ends before today, so today's request is not in it (it showed: the end was not passed).
                DortaRex.GalsaNex.Controls.Dashboard.PeriodComboBoxItem.GetDatesForPeriod(DortaRex.GalsaNex.Controls.Dashboard.PeriodComboBoxItem.PeriodInterval.Yesterday, out var start, out var end);
                Assert.Empty(DortaRex.GalsaNex.Objects.ReadOnly.TreatmentRequestList.Get(EnvironmentInfo.CurrentFacility.OrganizationGUID, start, null, end));
            }));
        }

        /// <summary>
        /// A reorder of Ada's order (Reordering stands behind the pharmacy features' licence, off here: its dialog opened as her
        /// order's Reorder button opens it): the pharmacy's administrator picked to send it to, a note, OK stores the reorder
        /// Requested with its note and sends him the reorder's message.
        /// </summary>
        [Fact]
        public void ReorderIsStoredAndSentToThePharmacy()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ScreenHost.Answer<ReorderDialog>(dialog =>
                {
                    // Its last reorder shown first: the loading thread waits for the window, and one closed before it looks waits on.
                    for (int i = 0; i < 100 && ScreenHost.Field<Label>(dialog, "txtLastReorder").Text == "loading..."; i++) ScreenHost.Pump(100);
                    ScreenHost.Field<Telerik.WinControls.UI.RadDropDownList>(dialog, "cboMessageTo").SelectedIndex = 0;
                    ScreenHost.Field<TextBox>(dialog, "txtMessage").Text = "Two weeks left";
                    ScreenHost.Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOk").PerformClick();
                });
                using (var reorder = new ReorderDialog())
                    reorder.ShowDialog(screen.Window, Treatment.GetByType(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), "MedicationTreatment"), "Ada Resident", true);
                Assert.Empty(screen.Errors);
                Assert.Equal("Requested Two weeks left|Resident, Lisinopril 10 mg tablet Reorder", ObjectsDatabase.Scalar("SELECT StatusCode || ' ' || RequestNotes FROM tblTreatmentReorder")
                    + "|" + ObjectsDatabase.Scalar("SELECT MessageText FROM tblMessage").Split('\r', '\n')[0]);
            }));
        }

        /// <summary>
        /// The reorder history of Ada's order (as its Reorder dialog's History opens it) shows her reorder under its six columns,
        /// once each: the form bound the last 30 days before it added its columns, and the grid made a column of each of the
        /// reorder's properties first.
        /// </summary>
        [Fact]
        public void ReorderHistoryShowsItsColumnsOnce()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Guid order = new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02");
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentReorder (GUID, TreatmentGUID, EnteredDateTime, StatusCode) VALUES (@p0, @p1, @p2, 'SentToPharmacy')", Guid.NewGuid(), order, DateTime.Now);
                using (var history = new ReorderHistoryFrm(order, "Ada Resident", "Lisinopril 10 mg tablet"))
                {
                    history.Show(screen.Window);
                    ScreenHost.Pump(300);
                    var grid = ScreenHost.Field<Telerik.WinControls.UI.RadGridView>(history, "rgvHistory");
                    Assert.Equal("ReorderDateTime,StatusDesc,StatusDetails,RequestorFullName,ReorderQuantity,Notes;1", string.Join(",", grid.Columns.Select(c => c.Name)) + ";" + grid.Rows.Count);
                }
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Ada's Lisinopril, given at 9:00 today, has its end moved back to 7:00 today: the picker's check asks to end it after
        /// that dose, and No refuses the end (the doses were searched from the next midnight on: none found, the end taken as given).
        /// </summary>
        [Fact]
        public void EndMovedBeforeTodaysDoseAsksFirst()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, TreatmentGUID, PatientGUID, AdministeredTime, Doses) VALUES (@p0, (SELECT GUID FROM tblTreatment WHERE PharmacyRXCode = 'RX100'), @p1, @p2, 1)", Guid.NewGuid(), Ada, DateTime.Today.AddHours(9));
                PatientTreatmentsControl orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("Lisinopril")).Selected = true;
                ScreenHost.Pump(300);
                var end = ScreenHost.Field<DateTimeOverridePicker>(ScreenHost.Field<Control>(ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1"), "_currentCtl"), "dtoEndDate");
                string asked = null;
                ScreenHost.Answer<MessageBoxOKCancel>(question =>
                {
                    asked = question.Caption;
                    ScreenHost.Field<Telerik.WinControls.UI.RadButton>(question, "btnCancel").PerformClick();
                });
                Assert.False(end.ObjectWrapper.CheckOverrideDate(false, DateTime.Today.AddHours(7), end));
                Assert.Equal("Confirm New End Date", asked);
            }));
        }

        /// <summary>Manage Orders on the first data's resident, as the facility administrator (or the user given).</summary>
        private static PatientTreatmentsControl AdasOrders(ScreenHost screen, string user = "facilityadmin", string password = "Admin#2024")
        {
            Assert.True(UserPrincipal.Login(user, password, null, null, 20, true));
            ((MainForm)screen.Window).ShowTreatmentManagement();
            PatientControl residents = Residents(screen);
            ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
            ScreenHost.Pump(300);
            return ScreenHost.Field<PatientTreatmentsControl>(residents, "patientTreatmentsControl1");
        }

        /// <summary>The orders' Add > Medication.</summary>
        private static TreatmentEditControl NewMedication(PatientTreatmentsControl orders)
        {
            ScreenHost.Field<ContextMenuStrip>(orders, "mnuAddNew").Items[0].PerformClick();
            ScreenHost.Pump(300);
            return ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1");
        }

        /// <summary>Types in the Medication box, which opens its list (with Show All clicked if asked), and presses Enter on the list's first drug.</summary>
        private static void Pick(TreatmentEditControl edit, string typed, bool showAll = false)
        {
            var lookup = ScreenHost.Field<DrugLookupBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "txtDrugNameLookup");
            ScreenHost.Field<TextBox>(lookup, "txtEntry").Text = typed;
            ScreenHost.Pump(300);
            if (showAll)
                typeof(DrugLookupBox).GetMethod("lblShowAll_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lookup, new object[] { null, EventArgs.Empty });
            typeof(TextLookupBox<DrugId, GetDrugInfoCommand.DrugInfo>).GetMethod("txtEntryForDrop_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lookup, new object[] { ScreenHost.Field<TextBox>(lookup, "txtEntryForDrop"), new KeyEventArgs(Keys.Return) });
            ScreenHost.Pump(300);
        }

        /// <summary>Gives the new order its instructions and a schedule and saves it, past the interaction warning, which it returns.</summary>
        private static DrugInteraction SaveMedication(TreatmentEditControl edit)
        {
            Control medication = ScreenHost.Field<Control>(edit, "_currentCtl");
            edit.Treatment.Instructions = "Take 1 tablet daily";
            ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(medication).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule").PerformClick();
            DrugInteraction shown = null;
            var warning = new Timer { Interval = 100, Enabled = true };
            warning.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.OfType<DrugInteractionWarningDialog>().ToList())
                {
                    shown = ScreenHost.Field<DrugInteraction>(dialog, "_interactions");
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            edit.Save();
            warning.Dispose();
            ScreenHost.Pump(300);
            return shown;
        }
    }
}
