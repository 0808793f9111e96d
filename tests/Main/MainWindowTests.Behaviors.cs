using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's behaviors: Behavior Tracking turned on, a behavior order on a shift, and the shift's Record Behaviors.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Facility Settings saves with Behavior Tracking on, without a word (the first data had no shifts: the three made in
        /// their place had no name, which a slot must have: "Cannot Save Shift time definition"); behavior orders, Wandering and
        /// Agitation, take the day shift picked for them (there was none to pick); home's Record Behaviors lists the shifts, and
        /// tomorrow's day shift pass records Wandering with its 2 episodes typed in (Mono's box kept 0 until an arrow key) and its
        /// intervention, Agitation left for later (a dose whose range ends over an hour from now can be postponed: the Items
        /// Not Given prompt skipped it, but its 'not picked' rule kept the pass unsavable, and nothing was saved, without a word).
        /// Wandering's History expands its result to its intervention (the stand-in grid kept the child rows unshown).
        /// </summary>
        [Fact]
        public void BehaviorOrderIsRecordedOnItsShift()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                string message = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { message = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                Assert.True(DortaRex.GalsaNex.Objects.Business.Security.UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                var main = (MainForm)screen.Window;
                main.ShowFacilitySettings();
                var settings = Content<ALCSettings>(screen);
                ScreenHost.Field<RadCheckBox>(ScreenHost.Field<Control>(settings, "ctlGeneralSettings"), "chkBehaviorsEnabled").IsChecked = true;
                ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "editorControl"), "ibtnSave"), "btnAction").PerformClick();
                ScreenHost.Pump(300);
                Assert.Null(message);

                foreach (var name in new[] { "Wandering", "Agitation" })
                {
                    TreatmentEditControl edit = NewBehavior(screen, name);
                    Control behavior = ScreenHost.Field<Control>(edit, "_currentCtl");
                    ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(behavior).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule").PerformClick();
                    ScreenHost.Pump(300);
                    var shift = ScreenHost.Field<RadDropDownButton>(MenuAndGroupScreensTests.Runner.All(behavior).OfType<TreatmentScheduleControl>().Single(), "cboShift");
                    shift.Items.Cast<RadMenuItem>().First().PerformClick();
                    SaveBackDated(edit);
                }
                Assert.Equal("7a1b2c3d-4e5f-4a6b-8c7d-9e0f1a2b3c21", ObjectsDatabase.Scalar("SELECT ShiftGUID FROM tblTreatmentSchedule WHERE ShiftGUID IS NOT NULL"));

                main.ShowHome(true);
                ScreenHost.Pump(300);
                var passes = ScreenHost.Field<HomeScreenButtonDropDown>(Content<HomeControl>(screen), "btnRecordBehaviors").Items.Cast<RadMenuItem>().ToList();
                Assert.Equal("Night,Day,Evening", string.Join(",", passes.Select(p => p.Text)));
                var day = (MedPassTimeSlot)passes[1].Tag;
                day.PassDate = DateTime.Today.AddDays(1);
                main.ShowMedPass(day, MedPassMode.BEHAVIOUR, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0], false);
                ScreenHost.Pump(1000);
                var medPass = Content<DortaRex.GalsaNex.UserControls.MedPass>(screen);
                PickTheDoseAndNext(medPass, "Wandering");
                // A charting note added on the confirmation page shows its title whole ("Charting N..." cut to the title's
                // designer width), then is taken off again.
                var results = ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1");
                ScreenHost.Field<RadButton>(results, "btnChartingNote").PerformClick();
                ScreenHost.Pump(300);
                var note = results.Controls.Find("MedPassResultControl", true).Last();
                var title = ScreenHost.Field<Label>(note, "lblOrderTitle");
                Assert.True(title.Width >= title.PreferredWidth, title.Text + " " + title.Width + " < " + title.PreferredWidth);
                ScreenHost.Field<RadButton>(note, "btnDelete").PerformClick();
                ScreenHost.Pump(300);
                // From midnight to 4:00 Record warns that the shift is not due until later (CheckPastMidnightAdmins); OK goes on.
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(box => ScreenHost.Field<RadButton>(box, "btnOK").PerformClick());
                RecordTwoEpisodes(medPass);
                Assert.Empty(screen.Errors);
                Assert.Equal("2 Redirect Improved", Episodes());

                // Wandering's History (its result moved a day back, into the 7 days up to today) shows the result with an expander in its
                // row header; a click on it shows, under the result, its intervention in the columns of the grid's intervention template.
                ObjectsDatabase.Exec("UPDATE tblTreatmentResult SET ScheduledTime = datetime(ScheduledTime, '-1 day')");
                main.ShowMedPass(day, MedPassMode.BEHAVIOUR, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0], false);
                ScreenHost.Pump(1000);
                var tile = ScreenHost.Field<PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1").Controls.Find("PickListItemButton", true)
                    .OfType<PickListItemButton>().Single(t => t.Visible && t.PickListItem.Description == "Wandering");
                typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ScreenHost.Pump(1000);
                Assert.Equal("Intervention,Outcome,Side Effect,Medication Name|Redirect,Improved", ExpandedHistory());
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The PRN pass (Pass Meds > PRN, no time slot) of Ada, who has a PRN medication and a PRN behavior (orders without
        /// schedule rows), lists her PRN orders only, PRN Behaviors shown: it took her routine doses of the day (the 08:00 one left
        /// unpicked kept the pass from saving anything, without a word) and each PRN order a second time as read with no
        /// schedule ("NO SCHEDULE ... Admin Schedule is invalid", greyed), also in her AM pass. Agitation's 2 episodes recorded are stored,
        /// and its History lists them and expands to their intervention, the PRN medication left unpicked (an unpicked PRN counted as an item still to pick, and nothing
        /// was saved). Then a dose of the PRN medication given there for Pain (its dose range shown whole, also with the window wider and back) shows in its History (a PRN result, with no scheduled
        /// time, fell outside every range). Each is recorded a second time the same day and stored again (a PRN item carried its
        /// order's GUID as its schedule: the scheduled-dose check refused the dose and threw on the behavior). With an hour's wait between
        /// doses, a third dose picked warns (a PRN item had no last given time); with its "PRN Reason NOT needed", no purpose is asked, and
        /// with its Record: Intake, the intake is (the PRN list read neither), as for her routine dose (nor did the pass's list).
        /// Awaiting review where only reviewed orders are given, it is approved through its tile's pencil and can be picked at
        /// once (the order's window, closed after Approve, left the pass unread: greyed); that window shows the order's Start.
        /// </summary>
        [Fact]
        public void PrnPassListsPrnOrdersAndRecordsABehavior()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET EnablePRNPass = 1, BehaviorsEnabled = 1, EnableDrugHazard = 1");
                ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, Instructions, StartDate, EndDate, PRN, SelfAdminister, CreatedDateTime, Version, DrugHazardLevel, MinPRNDosage, MaxPRNDosage) "
                    + "VALUES (@p0, 'MedicationTreatment', 'M', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Acetaminophen 325 mg tablet', '1 tablet as needed', '2024-01-01', '2099-12-31', 'Y', 'N', '2024-01-01', 1, 3, 1, 2)", Guid.NewGuid());
                TreatmentEditControl edit = NewBehavior(screen, "Agitation");
                ScreenHost.Field<ToggleButton>(ScreenHost.Field<Control>(edit, "_currentCtl"), "optPRN").IsChecked = true;
                SaveBackDated(edit);
                Assert.DoesNotContain("Acetaminophen", string.Join(",", Tiles(OpenMedPass(screen))));

                var main = (MainForm)screen.Window;
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                var medPass = Content<DortaRex.GalsaNex.UserControls.MedPass>(screen);
                var list = ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1");
                ScreenHost.Field<RadToggleButton>(list, "btnBehaviors").IsChecked = true;
                ScreenHost.Pump(500);
                Assert.Equal("Acetaminophen 325 mg tablet PRN,Agitation PRN", string.Join(",", Tiles(medPass).OrderBy(t => t)));
                var tile = list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible && t.PickListItem.Description == "Agitation");
                typeof(PickListItemButton).GetMethod("MedPanel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ((RadButton)list.Controls.Find("DispenseButton", true)[0]).PerformClick();
                ScreenHost.Pump(1000);
                RecordTwoEpisodes(medPass);
                Assert.Empty(screen.Errors);
                // Recorded again the same day (a PRN item carried its order's GUID as its schedule; the scheduled-dose check threw on it).
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                ScreenHost.Field<RadToggleButton>(ScreenHost.Field<PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1"), "btnBehaviors").IsChecked = true;
                ScreenHost.Pump(500);
                PickTheDoseAndNext(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "Agitation");
                RecordTwoEpisodes(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen));
                Assert.Empty(screen.Errors);
                Assert.Equal("2", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblTreatmentResultIntervention"));
                Assert.Equal("2 Redirect Improved", Episodes());
                // Agitation's History lists the episode (its interventions were sorted by InterventionText, a column the schema lacked).
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                PickListItemButton AgitationHistory() // its History opened from the pass's list, PRN Behaviors shown
                {
                    var shown = ScreenHost.Field<PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1");
                    ScreenHost.Field<RadToggleButton>(shown, "btnBehaviors").IsChecked = true;
                    ScreenHost.Pump(500);
                    var agitation = shown.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible && t.PickListItem.Description == "Agitation");
                    typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(agitation, new object[] { agitation, EventArgs.Empty });
                    ScreenHost.Pump(1000);
                    return agitation;
                }
                AgitationHistory();
                Assert.Empty(screen.Errors);
                Assert.Equal(2, ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance, "historyGrid"), "historyGridView").Rows.Count);
                // Its expander shows the episode's intervention (only scheduled behaviors' results were related to theirs), above the second episode's row.
                Assert.StartsWith("Intervention,Outcome,Side Effect,Medication Name|Redirect,Improved|", ExpandedHistory());

                ObjectsDatabase.Exec("INSERT INTO tblPRNReason (GUID, AssistedLivingCenterGUID, ReasonCode, SeqNo) VALUES (@p0, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Pain', 0)", Guid.NewGuid());
                for (int given = 0; given < 2; given++) // given twice the same day (the second refused as "already administered")
                {
                    main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                    ScreenHost.Pump(1000);
                    PickTheDoseAndNext(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "Acetaminophen 325 mg tablet");
                    var results = ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1");
                    // Its PRN and hazard markers stand side by side, whole, in their row of the title.
                    var markers = ScreenHost.Field<FlowLayoutPanel>(results.Controls.Find("MedPassResultControl", true).Single(), "flpMarkers");
                    Assert.Equal("PRN;Hazard: Moderate", string.Join(";", markers.Controls.Cast<Control>().Select(m => ScreenHost.Field<Label>(m, "lblTitle").Text)));
                    Assert.All(markers.Controls.Cast<Control>(), m => Assert.True(markers.ClientRectangle.Contains(m.Bounds), m.Bounds + " in " + markers.ClientRectangle));
                    var input = MenuAndGroupScreensTests.Runner.All(results).OfType<InputPanelForOrders>().Single();
                    // Its dose range stands whole under the amount, wrapped in the row (it ran on past the row's edge, cut after "Max PRN").
                    var range = ScreenHost.Field<Label>(input, "lblScaleAmount");
                    var amountRow = ScreenHost.Field<FlowLayoutPanel>(input, "flpAmount");
                    Assert.Equal("Min PRN Dosage is 1, Max PRN Dosage is 2", range.Text);
                    Assert.True(range.Right <= amountRow.ClientSize.Width, range.Bounds + " in " + amountRow.ClientSize);
                    // So it does with the window wider and back, its lines within the row (wrapped to the column's width while the row kept its first
                    // width: cut again; the row a pixel short of its lines). Its lines as the program draws them: its start sets this for every label, this host not.
                    range.UseCompatibleTextRendering = false;
                    int opened = main.Width;
                    foreach (int width in new[] { 1400, opened })
                    {
                        main.Width = width;
                        ScreenHost.Pump(300);
                        Assert.True(amountRow.ClientRectangle.Contains(range.Bounds), width + ": " + range.Bounds + " in " + amountRow.ClientSize);
                    }
                    var amount = ScreenHost.Field<RadTextBox>(input, "edtAmount");
                    amount.Focus();
                    amount.Text = "1";
                    var purpose = ScreenHost.Field<RadDropDownList>(input, "cbReason");
                    purpose.Focus();
                    purpose.SelectedIndex = 0;
                    ScreenHost.Field<RadButton>(results, "btnRecord").Focus();
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { screen.Errors.Add(ScreenHost.Field<Label>(box, "message").Text); box.Close(); });
                    ScreenHost.Field<RadButton>(results, "btnRecord").PerformClick();
                    ScreenHost.Pump(1000);
                }
                ObjectsDatabase.Exec("UPDATE tblTreatment SET MinWaitMinutes = 60 WHERE Description LIKE 'Acet%'");
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                tile = ScreenHost.Field<PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1").Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible && t.PickListItem.Description.StartsWith("Acet"));
                string wait = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassWarningDialog>(dialog => { wait = ScreenHost.Field<Label>(dialog, "lblMessage").Text; ScreenHost.Field<RadButton>(dialog, "btnCancel").PerformClick(); });
                typeof(PickListItemButton).GetMethod("MedPanel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                Assert.Equal("You must wait 1 hours between doses of", wait);
                typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ScreenHost.Pump(1000);
                var grid = ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance, "historyGrid"), "historyGridView");
                Assert.Equal("Pain,Pain", string.Join(",", grid.Rows.Select(r => r.Cells["ReasonGiven"].Value)));
                // Its window still open, Agitation's History lists Agitation's episodes (it kept the Acetaminophen doses under Agitation's title).
                Assert.Equal(AgitationHistory().PickListItem.TreatmentGUID.ToString(), string.Join(",", grid.Rows.Select(r => ((TreatmentResultInfo)r.DataBoundItem).TreatmentGUID).Distinct()));
                DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance.Close();
                // Its order's "PRN Reason NOT needed" asks no purpose, and its Record: Intake asks the intake (the PRN list read neither).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET MinWaitMinutes = NULL, DisableReason = 1, RequiredCharting = 'Intake;' WHERE Description LIKE 'Acet%'");
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                PickTheDoseAndNext(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "Acetaminophen 325 mg tablet");
                var confirmation = MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1")).ToList();
                Assert.False(ScreenHost.Field<bool>(confirmation.OfType<InputPanelForOrders>().Single(), "_isPurposeVisible"));
                Assert.Single(confirmation.OfType<IntakePanelForIO>());
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RequiredCharting = 'Intake;' WHERE Description LIKE 'Lisinopril%'"); // and her routine dose's (nor did the pass's list)
                PickTheDoseAndNext(OpenMedPass(screen), "Lisinopril 10 mg tablet");
                Assert.Single(MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1")).OfType<IntakePanelForIO>());
                Assert.Empty(screen.Errors);
                // A new order awaiting review, where only reviewed orders are given, is greyed; approved through its tile's pencil (the
                // order's window, closed after Approve), the pass is read again and the dose can be picked (it stayed greyed).
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET LevelOfReview = 'ReviewRequired'");
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DisableReason = 0, RequiredCharting = NULL, ReviewType = 'New', ReviewStatus = 'Pending' WHERE Description LIKE 'Acet%'");
                EnvironmentInfo.CurrentFacility.LevelOfReview = TreatmentReview.LevelOfReview.ReviewRequired;
                main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                ScreenHost.Pump(1000);
                Func<PickListItemButton> acetaminophen = () => ScreenHost.Field<PickListItemButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListItemButtonList1")
                    .Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible && t.PickListItem != null && t.PickListItem.Description.StartsWith("Acet"));
                Assert.False(acetaminophen().IsEnabled);
                string startCovered = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.TreatmentEditingDialog>(dialog =>
                {
                    // The window shows the order's Start beside its Diagnosis box (the box, laid out at the window's first size, covered it).
                    var order = MenuAndGroupScreensTests.Runner.All(dialog).OfType<MedicationTreatmentControl>().Single(c => c.Visible);
                    Rectangle diagnosis = ScreenHost.Field<Control>(order, "txtDiagnosis").Bounds, start = ScreenHost.Field<Control>(order, "dtoStart").Bounds;
                    startCovered = diagnosis.IntersectsWith(start) ? diagnosis + " over " + start : "";
                    ScreenHost.Field<RadButton>(MenuAndGroupScreensTests.Runner.All(dialog).OfType<ReviewOrderControlcs>().First(r => r.Visible), "btnApprove").PerformClick();
                    dialog.Close();
                });
                typeof(PickListItemButton).GetMethod("picEditOrder_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(acetaminophen(), new object[] { acetaminophen(), EventArgs.Empty });
                ScreenHost.Pump(1000);
                Assert.Equal("", startCovered);
                Assert.Equal("Approved", ObjectsDatabase.Scalar("SELECT ReviewStatus FROM tblTreatment WHERE Description LIKE 'Acet%'"));
                Assert.True(acetaminophen().IsEnabled, "the approved order's tile is greyed");
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// A PRN dose given for Pain in the PRN pass sets its follow-up (a PRN Followup task, 72 Hours from now as picked); once it is due, the PRN
        /// pass lists it, and its Result (the facility's Effective) recorded completes it.
        /// </summary>
        [Fact]
        public void PrnFollowUpIsListedOnceDueAndRecorded()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET EnablePRNPass = 1; INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, Instructions, StartDate, EndDate, PRN, SelfAdminister, CreatedDateTime, Version) "
                    + "VALUES (@p0, 'MedicationTreatment', 'M', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Acetaminophen 325 mg tablet', '1 tablet as needed', '2024-01-01', '2099-12-31', 'Y', 'N', '2024-01-01', 1);"
                    + "INSERT INTO tblPRNReason (GUID, AssistedLivingCenterGUID, ReasonCode, SeqNo) VALUES (@p1, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Pain', 0);"
                    + "INSERT INTO tblPRNResult (GUID, AssistedLivingCenterGUID, ResultCode, SeqNo) VALUES (@p2, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Effective', 0)", Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
                var main = (MainForm)screen.Window;
                foreach (var (item, box) in new[] { ("Acetaminophen 325 mg tablet", "cbReason"), ("PRN Followup", "cbResult") })
                {
                    main.ShowMedPass(null, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(PatientList.Filter.Active)[0]);
                    ScreenHost.Pump(1000);
                    PickTheDoseAndNext(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), item);
                    var results = ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1");
                    var input = MenuAndGroupScreensTests.Runner.All(results).Single(c => c is InputPanelForOrders || c is InputPanelForTasks);
                    if (input is InputPanelForOrders)
                    {
                        ScreenHost.Field<RadTextBox>(input, "edtAmount").Focus();
                        ScreenHost.Field<RadTextBox>(input, "edtAmount").Text = "1";
                        var followUp = ScreenHost.Field<ComboBox>(ScreenHost.Field<FollowUpControl>(input, "ctlFollowUp"), "cbFollowUpDefaults");
                        followUp.SelectedIndex = followUp.FindStringExact("72 Hours from now");
                    }
                    var choice = ScreenHost.Field<RadDropDownList>(input, box);
                    choice.Focus();
                    choice.SelectedIndex = 0;
                    RecordAll(screen, results);
                    if (input is InputPanelForOrders)
                        Assert.Equal("72", ObjectsDatabase.Scalar("SELECT CAST(round((julianday(ScheduledTime) - julianday('now', 'localtime')) * 24) AS INT) FROM tblTask"));
                    ObjectsDatabase.Exec("UPDATE tblTask SET ScheduledTime = @p0", DateTime.Now.AddMinutes(-5));
                }
                Assert.Equal("PRN Followup Effective", ObjectsDatabase.Scalar("SELECT group_concat(TaskName || ' ' || CompletionResults) FROM tblTask WHERE CompletedTime > '2000-01-01'"));
            }));
        }

        /// <summary>The tiles of the med pass shown: each item's description and time (PRN, NO SCHEDULE or its hour).</summary>
        private static string[] Tiles(DortaRex.GalsaNex.UserControls.MedPass medPass) => ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1")
            .Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Where(t => t.Visible && t.PickListItem != null)
            .Select(t => t.PickListItem.Description + " " + ScreenHost.Field<Label>(t, "TimeLabel").Text).ToArray();

        /// <summary>Manage Orders' Add > Behavior for Ada, named, with its instructions, an intervention (Redirect) and yesterday's start.</summary>
        private static TreatmentEditControl NewBehavior(ScreenHost screen, string name)
        {
            PatientTreatmentsControl orders = AdasOrders(screen);
            ScreenHost.Field<ContextMenuStrip>(orders, "mnuAddNew").Items.Cast<ToolStripItem>().Single(i => i.Text == "Behavior").PerformClick();
            ScreenHost.Pump(300);
            var edit = ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1");
            edit.Treatment.Description = name;
            edit.Treatment.Instructions = "Redirect to the lounge";
            edit.Treatment.StartDateTime = DateTime.Today.AddDays(-1);
            ((Behavior)edit.Treatment).Intervention1 = new Behavior.DataInfo { Text = "Redirect" };
            return edit;
        }

        /// <summary>Saves the order, its back-dated start's issue answered OK.</summary>
        private static void SaveBackDated(TreatmentEditControl edit)
        {
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ShowIssuesDialog>(issues => ScreenHost.Field<RadButton>(issues, "btnOK").PerformClick());
            edit.Save();
            ScreenHost.Pump(300);
        }

        /// <summary>On the confirmation page, the behavior's 2 episodes typed, its intervention (Redirect) and outcome picked, and Record All.</summary>
        private static void RecordTwoEpisodes(DortaRex.GalsaNex.UserControls.MedPass medPass)
        {
            var results = ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1");
            var input = MenuAndGroupScreensTests.Runner.All(results).OfType<InputPanelForBehaviors>().Single();
            var episodes = ScreenHost.Field<RadSpinEditor>(input, "edtEpisodesOrDuration");
            episodes.Focus();
            episodes.Controls[1].Text = "2";
            var panel = ScreenHost.Field<InterventionPanel>(input, "ctlInterventionPanel");
            var intervention = ScreenHost.Field<ComboBox>(ScreenHost.Field<InterventionComboBox>(panel, "interventionComboBox1"), "cboList");
            intervention.Focus();
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.GetInputDialog>(medication => medication.Close());
            intervention.SelectedItem = intervention.Items.Cast<Behavior.DataInfo>().Single(i => i.Text == "Redirect");
            var outcome = ScreenHost.Field<ComboBox>(panel, "outcome1");
            outcome.Focus();
            outcome.SelectedIndex = 0;
            ScreenHost.Field<RadButton>(results, "btnRecord").Focus();
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
            ScreenHost.Field<RadButton>(results, "btnRecord").PerformClick();
            ScreenHost.Pump(1000);
        }

        /// <summary>The results stored: episodes, intervention and outcome.</summary>
        /// <summary>A click on the expander in the open History's first row header; the rows under it, their texts joined, and the History closed.</summary>
        private static string ExpandedHistory()
        {
            var view = ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance, "historyGrid"), "historyGridView").Controls.OfType<DataGridView>().Single();
            var header = view.GetRowDisplayRectangle(0, false);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, view.RowHeadersWidth / 2, header.Y + header.Height / 2, 0) });
            ScreenHost.Pump(300);
            var rows = string.Join("|", view.Rows.Cast<DataGridViewRow>().Skip(1)
                .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue as string).Where(t => !string.IsNullOrEmpty(t)))));
            DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance.Close();
            return rows;
        }

        private static string Episodes() => ObjectsDatabase.Scalar("SELECT CAST(r.Doses AS INT) || ' ' || i.InterventionDescription || ' ' || i.Outcome "
            + "FROM tblTreatmentResult r JOIN tblTreatmentResultIntervention i ON i.ResultGUID = r.GUID");
    }
}
