using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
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
    /// <summary>005's med pass: Ada's 8:00 dose not given, and its history and MAR.</summary>
    public partial class MainWindowTests
    {
        /// <summary>Ada's med pass at the first time slot (ShowMedPass, as Pass Meds > AM shows it), with her doses listed.</summary>
        private static DortaRex.GalsaNex.UserControls.MedPass OpenMedPass(ScreenHost screen, MedPassMode mode = MedPassMode.NORMAL)
        {
            var main = (MainForm)screen.Window;
            var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
            var slot = DortaRex.GalsaNex.Controls.Util.DataCache.GetTimeSlots(alc, TimeSlotGroup.MedPass)[0];
            slot.PassDate = DateTime.Today;
            main.ShowMedPass(slot, mode, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, alc.GetPatientList(PatientList.Filter.Active)[0], false);
            ScreenHost.Pump(1000);
            return ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single();
        }

        /// <summary>The med pass's one dose (or the one named) picked (its tile clicked) and Next: the confirmation page.</summary>
        private static void PickTheDoseAndNext(DortaRex.GalsaNex.UserControls.MedPass medPass, string name = null)
        {
            var list = ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1");
            var tile = list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => name == null || t.Visible && t.PickListItem.Description == name);
            typeof(PickListItemButton).GetMethod("MedPanel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
            ((RadButton)list.Controls.Find("DispenseButton", true)[0]).PerformClick();
            ScreenHost.Pump(1000);
        }

        /// <summary>The confirmation page's Record All, its confirmation answered OK; a message it shows is an error, and none is.</summary>
        private static void RecordAll(ScreenHost screen, PickListResultsControl results)
        {
            ScreenHost.Field<RadButton>(results, "btnRecord").Focus();
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { screen.Errors.Add(ScreenHost.Field<Label>(box, "message").Text); box.Close(); });
            ScreenHost.Field<RadButton>(results, "btnRecord").PerformClick();
            ScreenHost.Pump(1000);
            Assert.Empty(screen.Errors);
        }

        /// <summary>
        /// Ada's 8:00 dose not given: Skip All > Refused puts it on the confirmation page refused (its exception button,
        /// a Telerik drop-down button whose padded box is lower than its bold font's line, showed no text in its stand-in:
        /// the fill and font set on its action button never reached the button, and Mono drew no text that overflowed);
        /// Back, then Next with nothing picked asks the reason in "Items Not Given", its row naming the dose (the name's label was
        /// held to 13 pixels, lower than a line of Mono's font, and Mono's label draws no line that does not fit whole) clear of
        /// the row's icons, and Apply To All whole (4 pixels inside each edge): Held, Return, the page's Skip All selector back to Exception (it
        /// kept Refused), and Record All saves it held. Beside her
        /// doses stands her info order shown in the med pass (Diet), not the one printed on the MAR only (the pass data was
        /// asked without her info orders, and the list stayed empty). History's View / Edit opens it Held (it read the result's
        /// exception object, which a fetched result lacks, so it showed "given" and a save cleared the exception).
        /// </summary>
        [Fact]
        public void MedPassRecordsTheDoseNotGiven()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                foreach (var order in new[] { "'Diet', 'Low salt diet, no more than 2 g of sodium a day, and thickened liquids', 'Y', 'N'", "'Fall Precautions', 'Walker at all times', 'N', 'Y'" })
                    ObjectsDatabase.Exec("INSERT INTO tblStandingOrder (GUID, Version, PatientGUID, Title, Description, ShowInMedPass, PrintOnMAR, StartDate, EndDate, PrintOnPO, IsTitleEditable) "
                        + "VALUES (@p0, 1, '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', " + order + ", '2024-01-01', '2099-12-31', 1, 0)", Guid.NewGuid());
                var medPass = OpenMedPass(screen);
                var list = ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1");
                var infoOrders = ScreenHost.Field<InfoOrderList>(list, "_infoOrderList1").Controls.Cast<Control>().ToList();
                Assert.Equal("Low salt diet, no more than 2 g of sodium a day, and thickened liquids;Diet", string.Join(";", infoOrders.Select(c => c.Text)));
                // Its text whole, wrapped in the column (Mono's auto-sized label kept one line).
                Assert.All(infoOrders, c => Assert.True(c.Height >= TextRenderer.MeasureText(c.Text, c.Font, new Size(c.Width - c.Padding.Horizontal, 0), TextFormatFlags.WordBreak).Height + c.Padding.Vertical, c.Bounds.ToString()));
                ScreenHost.Field<RadDropDownButton>(list, "btnSkipMedPass").Items.Cast<RadMenuItem>().Single(i => i.Text == "Refused").PerformClick();
                ScreenHost.Pump(1000);
                var results = ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1");
                var dose = ScreenHost.Field<StylishExceptionComboBox>(results.Controls.Find("MedPassResultControl", true).Single(), "ctlExceptions").DropDownElement;
                Assert.Equal(Color.FromArgb(246, 178, 107).ToArgb(), dose.BackColor.ToArgb());
                using (var face = new Bitmap(dose.Width, dose.Height))
                {
                    using (var g = Graphics.FromImage(face))
                        typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dose, new object[] { new PaintEventArgs(g, dose.ClientRectangle) });
                    Assert.Contains(Enumerable.Range(8, 40), x => face.GetPixel(x, dose.Height / 3).ToArgb() == Color.Black.ToArgb());
                }
                // Its expand button shows her order's instructions whole, wrapped in their row (the row kept 200 by 24 pixels).
                var row = results.Controls.Find("MedPassResultControl", true).Single();
                ScreenHost.Field<RadButton>(row, "btnExpand").PerformClick();
                ScreenHost.Pump(200);
                var instructions = MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<IPanelExtention>(row, "_informationPanel").GetControl()).OfType<Label>().Single(l => l.Text.StartsWith("Take"));
                Assert.True(instructions.Height >= TextRenderer.MeasureText(instructions.Text, instructions.Font, new Size(instructions.Width, 0), TextFormatFlags.WordBreak).Height, instructions.Size.ToString());

                ScreenHost.Field<RadButton>(results, "btnBack").PerformClick();
                string named = null;
                bool applyWhole = false;
                ScreenHost.Answer<MedPassPickExceptionsDlg>(dialog =>
                {
                    var row = ScreenHost.Field<System.Collections.Generic.List<MedPassPickExceptionsDlgItem>>(dialog, "_rows").Single();
                    var name = ScreenHost.Field<Label>(row, "lblTreatementDescription");
                    var apply = ScreenHost.Field<RadButton>(row, "btnApplyToAll");
                    Func<Control, Rectangle> inRow = c => row.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                    if (name.Visible && name.Height >= TextRenderer.MeasureText(name.Text, name.Font).Height && row.ClientRectangle.Contains(inRow(name))
                        && inRow(name).Left >= inRow(ScreenHost.Field<PictureBox>(row, "picInfo")).Right)
                        named = name.Text;
                    applyWhole = TextRenderer.MeasureText(apply.Text, apply.Font).Width <= apply.Width - 8 && inRow(apply).Right <= inRow(ScreenHost.Field<PictureBox>(row, "picNote")).Left;
                    var reason = ScreenHost.Field<RadDropDownList>(row, "cboException");
                    reason.SelectedIndex = reason.FindStringExact("Held");
                    // Return takes the reasons as OK does (the dialog named no accept button: Return did nothing).
                    ScreenHost.PressReturn(dialog);
                });
                ((RadButton)list.Controls.Find("DispenseButton", true)[0]).PerformClick();
                ScreenHost.Pump(1000);
                // No skip-all now: the top selector is back to its default (it went on showing Refused).
                Assert.Equal("Exception", ScreenHost.Field<StylishExceptionComboBox>(results, "ctlExceptions").DropDownElement.Text);
                Assert.StartsWith("Lisinopril", named);
                Assert.True(applyWhole);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(results, "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal("Held", ObjectsDatabase.Scalar("SELECT group_concat(Exception) FROM tblTreatmentResult"));
                var edit = new MedPassResultInfoControl();
                using (new ScreenHost(edit))
                {
                    edit.LoadTreatmentResult(TreatmentResultList.Get(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), DateTime.Today, DateTime.Today.AddDays(1)).Single());
                    Assert.Equal("Held", ScreenHost.Field<RadDropDownList>(edit, "cboException").SelectedItem.Text);
                }
            }));
        }

        /// <summary>
        /// Check Dosage on (Med Pass Customization's "Prompt for amount when HOAs have different dosages"), Ada's order giving 1 at 8:00
        /// and 2 at 20:00: her 8:00 dose picked asks its dosage for this time (1); OK picks it, and Record All stores it given.
        /// </summary>
        [Fact]
        public void MedPassAsksTheDosageOfADoseThatDiffers()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET PromtAmountForDifferentDosages = 1; INSERT INTO tblTreatmentSchedule (GUID, TreatmentGUID, Time, Dosage, Daily, CreationDate, Version) "
                    + "VALUES (@p0, '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', '1900-01-01 20:00:00', 2, 'Y', '2024-01-01', 1)", Guid.NewGuid());
                var medPass = OpenMedPass(screen);
                string asked = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(question =>
                {
                    asked = ScreenHost.Field<Label>(question, "message").Text;
                    ScreenHost.Field<RadButton>(question, "btnOK").PerformClick();
                });
                PickTheDoseAndNext(medPass);
                Assert.EndsWith("The dosage for this time is 1.", asked);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal("1|", ObjectsDatabase.Scalar("SELECT count(*) || '|' || ifnull(Exception, '') FROM tblTreatmentResult"));
            }));
        }

        /// <summary>
        /// Med Pass Customization's early/late prompt on (1 minute), Ada's dose due at midnight and given now: Record All asks its
        /// reason (Early / Late Administration), refuses OK without one, and stores the reason typed as the dose's note.
        /// </summary>
        [Fact]
        public void MedPassAsksTheReasonOfALateDose()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET PromptEarlyLateThreshold = 1; UPDATE tblTreatmentSchedule SET Time = '1900-01-01 00:00:00'");
                EnvironmentInfo.CurrentFacility.PromptEarlyLateThreshold = 1;
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                string refused = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AddEarlyLateReasonNote>(dialog =>
                {
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { refused = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                    ScreenHost.Field<DataGridView>(dialog, "gridReasons").Rows[0].Cells[2].Value = "Resident asleep";
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal("Please enter the reason for each early or late administration.|Resident asleep", refused + "|" + ObjectsDatabase.Scalar("SELECT AdditionalComments FROM tblTreatmentResult"));
            }));
        }

        /// <summary>
        /// Maple House tracking ADLs, Ada's ADL order due at 8:00: Record ADLs of the first pass (ShowRecordADLs, as the home screen's
        /// button), her button, the order picked, Next, Record All stores it done, and its History lists it.
        /// </summary>
        [Fact]
        public void AdlPassRecordsTheAdlDone()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var adl = Guid.NewGuid();
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET TrackADL = 1; INSERT INTO tblTreatmentSchedule (GUID, TreatmentGUID, Time, Dosage, Daily, CreationDate, Version) VALUES (@p1, @p0, '1900-01-01 08:00:00', 1, 'Y', '2024-01-01', 1);"
                    + "INSERT INTO tblTreatment (GUID, TreatmentType, OrderTypeCode, PatientGUID, Description, Instructions, StartDate, EndDate, PRN, SelfAdminister, CreatedDateTime, Version) "
                    + "VALUES (@p0, 'ADLTreatment', 'A', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Assisted shower', 'Shower with one aide', '2024-01-01', '2099-12-31', 'N', 'N', '2024-01-01', 1)", adl, Guid.NewGuid());
                var slot = DortaRex.GalsaNex.Controls.Util.DataCache.GetTimeSlots((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization, TimeSlotGroup.ADL)[0];
                slot.PassDate = DateTime.Today;
                DortaRex.GalsaNex.UserControls.MedPass OpenAdas() // Record ADLs (as the home screen's button), her button
                {
                    // After 22:00 the program asks which day's pass it is: today's.
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.MedPass.MedPassLateMeds>(dialog =>
                    {
                        ScreenHost.Field<RadRadioButton>(dialog, "optSecond").IsChecked = true;
                        ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                    });
                    ((MainForm)screen.Window).ShowRecordADLs(slot);
                    ScreenHost.Pump(1000);
                    var residents = ScreenHost.Field<MedPassPatientButtonList>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "patientButtons");
                    typeof(MedPassPatientButtonList).GetMethod("BtnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(residents, new object[] { MenuAndGroupScreensTests.Runner.All(residents).OfType<DortaRex.GalsaNex.Controls.PatientButton>().Single(), EventArgs.Empty });
                    ScreenHost.Pump(1000);
                    return Content<DortaRex.GalsaNex.UserControls.MedPass>(screen);
                }
                var medPass = OpenAdas();
                PickTheDoseAndNext(medPass);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal(adl + "|", ObjectsDatabase.Scalar("SELECT group_concat(TreatmentGUID) || '|' || ifnull(Exception, '') FROM tblTreatmentResult"));
                var tile = ScreenHost.Field<PickListItemButtonList>(OpenAdas(), "pickListItemButtonList1").Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single();
                typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ScreenHost.Pump(1000);
                Assert.Single(ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance, "historyGrid"), "historyGridView").Rows);
            }));
        }

        /// <summary>
        /// Ada's 8:00 dose given (her order changed by the pharmacy acknowledged first: OK stored no sign-off, the schema lacked
        /// tblTreatmentSignoff; picked, Next, Record All, OK); her med pass again: the dose's History lists it, its
        /// Witness column blank (the column binds the whole result and shows it through its DataTypeConverter, which
        /// the grid's stand-in skipped: it showed the result's GUID), and View MAR opens the MAR in the report viewer; her
        /// treatment pass's View TAR and ADL pass's View ADL Log (for the facility administrator, whose rights open them) open
        /// theirs for her (the first data lacked TAR and ADL). History's View / Edit of the dose, a note saved, keeps it given
        /// with no amount (the editor's Amount, 0 for a dose stored without one, was saved as 0 doses given) and logs the note alone.
        /// Her order recording a body location, the dose taken as tomorrow's given early: her pass's tile has it as last given (the
        /// pick list read its history on the scheduled time, from 2 days back to an hour ahead: a dose scheduled later was missed).
        /// </summary>
        [Fact]
        public void MedPassHistoryAndMarShowTheDose()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET NeedsAcknowledgement = 'Y'");
                var medPass = OpenMedPass(screen);
                ScreenHost.Field<RadButton>(medPass.Controls.Find("PatientTreatmentSignoffList", true).Single(), "btnOK").PerformClick();
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT count(*) FROM tblTreatmentSignoff"));
                PickTheDoseAndNext(medPass);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);

                var list = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1");
                var tile = list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single();
                typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ScreenHost.Pump(1000);
                var grid = ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance, "historyGrid"), "historyGridView");
                Assert.Equal("Nora Nurse", grid.Rows.Single().Cells["NurseFullName"].Value);
                Assert.Equal("", ((string)grid.Controls.OfType<DataGridView>().Single().Rows[0].Cells["WitnessName"].FormattedValue).Trim());

                ((RadButton)list.Controls.Find("MARButton", true)[0]).PerformClick();
                ScreenHost.Pump(1000);
                Assert.Single(Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.MARReportViewer>());
                Assert.True(DortaRex.GalsaNex.Objects.Business.Security.UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                foreach (var (mode, report) in new[] { (MedPassMode.TREATMENTS, "PatientTAR"), (MedPassMode.ADL, "ADLLog") })
                {
                    var open = Application.OpenForms.Cast<Form>().ToList();
                    ((RadButton)OpenMedPass(screen, mode).Controls.Find("MARButton", true)[0]).PerformClick();
                    ScreenHost.Pump(1000);
                    Form viewer = Application.OpenForms.Cast<Form>().Except(open).Single();
                    Assert.Matches("Report: /GalsaNexReports/" + report + "(.|\n)*patientGuid = " + Ada, string.Join("\n", MenuAndGroupScreensTests.Runner.All(viewer).Select(c => c.Text)));
                    viewer.Close();
                }
                var edit = new MedPassResultInfoControl();
                using (new ScreenHost(edit))
                {
                    edit.LoadTreatmentResult(TreatmentResultList.Get(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), DateTime.Today, DateTime.Today.AddDays(1)).Single());
                    ScreenHost.Field<RadTextBox>(edit, "txtNotes").Text = "with water";
                    ScreenHost.Field<RadTextBox>(edit, "txtReason").Text = "note added";
                    ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                }
                Assert.Equal("with water|", ObjectsDatabase.Scalar("SELECT AdditionalComments || '|' || ifnull(Doses, '') FROM tblTreatmentResult"));
                // Only the note is logged as changed (its empty exception, still given, was logged changed to NULL).
                Assert.Equal("Comment", ObjectsDatabase.Scalar("SELECT group_concat(d.FieldName) FROM tblChangeLogDetail d JOIN tblChangeLog l ON l.GUID = d.ChangeGUID WHERE l.ObjectType = 'TreatmentResult'"));
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RecordBodyLocation = 'Y'; UPDATE tblTreatmentResult SET ScheduledTime = @p0", DateTime.Today.AddDays(1).AddHours(8));
                tile = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1").Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single();
                Assert.Equal(ObjectsDatabase.Scalar("SELECT AdministeredTime FROM tblTreatmentResult"), Convert.ToString(tile.PickListItem.LastGivenDateTime));
                // Her order recording her blood pressure, the dose's reading 128/80: View / Edit shows it and saves the one typed
                // (a fetched result holds no vital names, and the editor took its names from it: it showed no reading), once
                // within the vital's range, as the pass takes it (600/82 was saved).
                string outOfRange = null;
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RecordData = 1, DataToRecord = 'Blood Pressure'; UPDATE tblTreatmentResult SET VitalResult1 = '128/80';"
                    + "INSERT INTO tblPatientVitalResult (GUID, PatientGUID, VitalCode, RawResult, NumericResult1, NumericResult2, RecordedDateTime, TreatmentResultGUID) "
                    + "SELECT @p0, PatientGUID, 'BP', '128/80', 128, 80, AdministeredTime, GUID FROM tblTreatmentResult", Guid.NewGuid());
                edit = new MedPassResultInfoControl();
                using (new ScreenHost(edit))
                {
                    edit.LoadTreatmentResult(TreatmentResultList.Get(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), DateTime.Today, DateTime.Today.AddDays(2)).Single());
                    var reading = ScreenHost.Field<VitalsPanel>(edit, "ctlVitals").Controls.OfType<RadTextBox>().Single();
                    Assert.Equal("128/80", reading.Text);
                    reading.Text = "600/82";
                    ScreenHost.Field<RadTextBox>(edit, "txtReason").Text = "misread";
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { outOfRange = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                    reading.Text = "130/82";
                    ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                }
                Assert.Equal("Value '600/82' is not valid for 'Blood Pressure'\r\nValue should be from 10 to 500", outOfRange);
                Assert.Equal("130/82|130/82", ObjectsDatabase.Scalar("SELECT r.VitalResult1 || '|' || v.RawResult FROM tblTreatmentResult r JOIN tblPatientVitalResult v ON v.TreatmentResultGUID = r.GUID"));
                // The order made PRN: its dose's View / Edit shows no scheduled time (a PRN result holds 12/31/9999, which it showed).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PRN = 'Y'");
                edit = new MedPassResultInfoControl();
                using (new ScreenHost(edit))
                {
                    edit.LoadTreatmentResult(TreatmentResultList.Get(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), DateTime.Today, DateTime.Today.AddDays(2)).Single());
                    Assert.False(ScreenHost.Field<Label>(edit, "lblSchedTime").Visible);
                }
                // Yesterday's 8:00 dose, missed, inserted as given while today's 8:00 holds its result: stored for yesterday (a result
                // made with its schedule was refused: 'has already been administered 1 time!', today's results checked).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET PRN = 'N', RecordData = 0; UPDATE tblTreatmentResult SET ScheduledTime = @p0", DateTime.Today.AddHours(8));
                var alerts = new System.Windows.Forms.Timer { Interval = 100 };
                alerts.Tick += (s, e) => Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>().ToList().ForEach(box => { screen.Errors.Add(ScreenHost.Field<Label>(box, "message").Text); box.Close(); });
                alerts.Start();
                edit = new MedPassResultInfoControl();
                using (new ScreenHost(edit))
                {
                    edit.InsertNewItem(new Guid("1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02"), null);
                    Assert.True(edit.TryToSelectSchedTime(DateTime.Today.AddDays(-1).AddHours(8)));
                    ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                    ScreenHost.Pump(300);
                }
                alerts.Dispose();
                Assert.Empty(screen.Errors);
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT count(*) FROM tblTreatmentResult WHERE ScheduleGUID = '2b3c4d5e-6f7a-4b8c-9d0e-1f2a3b4c5d02' AND date(ScheduledTime) = date('now', 'localtime', '-1 day')"));
                // Her order's instructions long (its tile double height), then short: the pass's tile, reused, is single height with its
                // History in sight (Mono left the buttons where the double tile had them, under the tile's scroll bars).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET Instructions = @p0", string.Join(" ", Enumerable.Repeat("Take with a full glass of water.", 8)));
                OpenMedPass(screen);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET Instructions = 'Take 1 tablet by mouth once daily'");
                tile = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1").Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single();
                var history = ScreenHost.Field<Control>(tile, "btnHistory");
                Assert.True(tile.ClientRectangle.Contains(history.Bounds) && !tile.VerticalScroll.Visible, history.Bounds + " in " + tile.ClientSize);
            }));
        }

        /// <summary>The Orders Library's stock item 'Cabinet Tylenol' (Acetaminophen, PRN) of Maple House's category Cabinet, saved with no resident, as the library saves it.</summary>
        internal static void AddLibraryStockItem()
        {
            ObjectsDatabase.Exec("INSERT INTO tblOrderTemplateCategory (GUID, AssistedLivingCenterGUID, CategoryName, CategoryGroup, SeqNo) "
                + "SELECT '3cb4becb-0f94-433a-bd3a-b521015929b5', GUID, 'Cabinet', 'Order', 0 FROM tblOrganization WHERE OrganizationName = 'Maple House';"
                + "INSERT INTO tblOrderTemplate (GUID, CategoryGUID, TreatmentGUID, OrderTitle) VALUES ('39cddaf5-1dcc-41b5-a16e-b52101595b1c', "
                + "'3cb4becb-0f94-433a-bd3a-b521015929b5', 'f79ae894-7f57-45cb-8626-b52101595b14', 'Cabinet Tylenol');"
                + "INSERT INTO tblTreatment (GUID, PatientGUID, Description, TreatmentType, OrderTypeCode, PRN, IsStockItem, StartDate, EndDate) VALUES "
                + "('f79ae894-7f57-45cb-8626-b52101595b14', '00000000-0000-0000-0000-000000000000', 'Acetaminophen', 'MedicationTreatment', 'M', 'Y', 1, '2024-01-01', '2049-12-31')");
        }

        /// <summary>
        /// Facility Settings' stock items on: Add Other Items... in Ada's med pass lists the Orders Library's stock item (a PRN
        /// template of the facility's category Cabinet, saved with no resident, as the library saves it) under its category,
        /// with its title; picked there (OK), it stands picked beside her dose, and Next shows both to record, with the intake its
        /// Record: asks and, as for the PRN order it is, the amount given (which its result stores), with its dose range whole under
        /// a unit too long to stand beside the amount, and no purpose where its order needs none; picked again, it warns of its
        /// wait between doses. The dialog's title bar names her.
        /// </summary>
        [Fact]
        public void MedPassAddOtherItemsListsTheLibrarysStockItem()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                AddLibraryStockItem();
                EnvironmentInfo.CurrentFacility.StockItemsEnabled = true;
                var list = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1");
                string listed = null, title = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AddStockItemDialog>(dialog =>
                {
                    title = dialog.Caption;
                    listed = string.Join(",", ScreenHost.Field<RadGridView>(dialog, "grdStockItems").Rows.Select(row => row.Cells["Category"].Value + "|" + row.Cells["TemplateTitle"].Value + "|" + row.Cells["Description"].Value));
                    dialog.Close();
                });
                ScreenHost.Field<RadButton>(list, "btnAddStockItems").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Equal("Cabinet|Cabinet Tylenol|Acetaminophen", listed);
                // Its title bar names her (the window text the code sets).
                Assert.Equal("Resident, Ada - Record a Stock Item", title);
                // Picked there (OK), it is given with her dose: Next shows both on the confirmation page, and its Record: Intake asks the intake.
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RequiredCharting = 'Intake;', DisableReason = 1, MinWaitMinutes = 60, GiveUnits = 'TABLET, CHEWABLE', MinPRNDosage = 1, MaxPRNDosage = 2 WHERE IsStockItem = 1");
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AddStockItemDialog>(dialog =>
                {
                    foreach (var item in ScreenHost.Field<PickListItem[]>(dialog, "_allItems")) item.Picked = true;
                    ScreenHost.Field<RadButton>(dialog, "btnDone").PerformClick();
                });
                ScreenHost.Field<RadButton>(list, "btnAddStockItems").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                // Its labels drawn as the program's start sets for every label (this host does not).
                Application.SetCompatibleTextRenderingDefault(false);
                PickTheDoseAndNext(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "Lisinopril 10 mg tablet");
                Application.SetCompatibleTextRenderingDefault(true);
                var confirmation = MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1")).ToList();
                Assert.Equal(2, confirmation.OfType<MedPassResultControl>().Count());
                Assert.Single(confirmation.OfType<IntakePanelForIO>());
                // A stock item is the PRN order it is: the confirmation asks the amount given, which its result stores, and no
                // purpose where its order needs none; picked again, its wait between doses counts from that dose.
                var input = confirmation.OfType<InputPanelForOrders>().Single(panel => ScreenHost.Field<bool>(panel, "_hasAmount"));
                Assert.False(ScreenHost.Field<bool>(input, "_isPurposeVisible"));
                // Its dose range stands whole in the amount row under its unit, too long to stand beside the box at the window's own
                // width (the row counted no line for the unit: only the top of the range's first line showed).
                Label range = ScreenHost.Field<Label>(input, "lblScaleAmount"), unit = ScreenHost.Field<Label>(input, "lblUnit");
                var amountRow = ScreenHost.Field<FlowLayoutPanel>(input, "flpAmount");
                Assert.Equal("TABLET, CHEWABLE|Min PRN Dosage is 1, Max PRN Dosage is 2", unit.Text + "|" + range.Text);
                Assert.True(unit.Top > ScreenHost.Field<RadTextBox>(input, "edtAmount").Bottom && amountRow.ClientRectangle.Contains(range.Bounds), unit.Bounds + ", " + range.Bounds + " in " + amountRow.ClientSize);
                // So they lay out with the window wider, narrower and back: each dose as wide as the first (the doses after it, docked, kept
                // their first layout: Mono's flow does not stretch them to the first as .NET's does) and as tall as its rows (widened, a dose
                // kept its narrower height, over the next dose's title: Mono ended its width change with its old height).
                var main = (MainForm)screen.Window;
                var doses = confirmation.OfType<MedPassResultControl>().ToList();
                foreach (int width in new[] { 1400, 1250, main.Width })
                {
                    main.Width = width;
                    ScreenHost.Pump(300);
                    Assert.True(doses.All(dose => dose.Width == doses[0].Width && dose.Height == ScreenHost.Field<TableLayoutPanel>(dose, "tlpBase").RowStyles.Cast<RowStyle>().Sum(row => (int)row.Height)), width + ": " + string.Join(", ", doses.Select(dose => dose.Bounds)));
                }
                var amount = ScreenHost.Field<RadTextBox>(input, "edtAmount");
                amount.Focus();
                amount.Text = "2";
                var results = ScreenHost.Field<PickListResultsControl>(Content<DortaRex.GalsaNex.UserControls.MedPass>(screen), "pickListResultsControl1");
                RecordAll(screen, results);
                Assert.Equal("2", ObjectsDatabase.Scalar("SELECT CAST(Doses AS TEXT) FROM tblTreatmentResult WHERE IsStockItem = 1"));
                // Its name two lines long: the warning shows both (its row held 32 pixels, under two lines of Mono's font, whose label
                // drew the first alone).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET Description = 'Acetaminophen 500 mg extended release film-coated caplet (Tylenol Arthritis Pain)' WHERE IsStockItem = 1");
                list = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1");
                string wait = null, name = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassWarningDialog>(dialog =>
                {
                    wait = ScreenHost.Field<Label>(dialog, "lblMessage").Text;
                    var title = ScreenHost.Field<Label>(dialog, "lblOrderTitle");
                    if (title.Height >= TextRenderer.MeasureText(title.Text, title.Font, new Size(title.Width, 0), TextFormatFlags.WordBreak).Height) name = title.Text;
                    ScreenHost.Field<RadButton>(dialog, "btnCancel").PerformClick();
                });
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AddStockItemDialog>(dialog =>
                {
                    foreach (var item in ScreenHost.Field<PickListItem[]>(dialog, "_allItems")) item.Picked = true;
                    ScreenHost.Field<RadButton>(dialog, "btnDone").PerformClick();
                });
                ScreenHost.Field<RadButton>(list, "btnAddStockItems").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Equal("You must wait 1 hours between doses of", wait);
                Assert.Equal("Acetaminophen 500 mg extended release film-coated caplet (Tylenol Arthritis Pain)", name);
            }));
        }

        /// <summary>
        /// Ada's 8:00 dose given once Facility Settings tracks inventory, her order's units its form (GiveUnits stored NULL, as an
        /// order saves units equal to its form): the pass's confirmation shows what remains in those units (the pass's list read
        /// the column as stored: "19.0 " with no unit). A Med Disposition added there, witnessed by the nurse, stores the
        /// quantity typed in it (it stored the default 1: Mono's binding took no change of the box's DecimalValue).
        /// </summary>
        [Fact]
        public void MedPassInventoryConfirmationShowsTheUnits()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TurnOnInventoryTracking(screen);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DrugForm = 'Tablet'; UPDATE tblMedInventory SET CurrentQuantity = 20");
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                var results = ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1");
                ScreenHost.Field<RadButton>(results, "btnMedDisposition").PerformClick();
                ScreenHost.Pump(300);
                // The one shown (the dose has its own, hidden while no exception asks a disposition).
                var disposition = MenuAndGroupScreensTests.Runner.All(results).OfType<MedDispositionPanel>().Single(panel => !panel.IsHiddenFromView);
                foreach (var list in new[] { "cboMedication", "cboMethod", "cboReason" }) ScreenHost.Field<RadDropDownList>(disposition, list).SelectedIndex = 1;
                var quantity = ScreenHost.Field<TextBox>(disposition, "txtQuantity");
                quantity.Focus();
                quantity.Text = "3";
                ScreenHost.Field<RadButton>(results, "btnRecord").Focus();
                string remaining = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.InventoryTrackingAcknowledgement>(dialog =>
                {
                    remaining = (string)ScreenHost.Field<DataGridView>(dialog, "gridItems").Rows[0].Cells[1].Value;
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                AnswerTheNurseAsWitness();
                ScreenHost.Field<RadButton>(results, "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Equal("19.0 Tablet", remaining);
                Assert.Empty(screen.Errors);
                Assert.Equal("3 Destroyed on site Discontinued Nurse", ObjectsDatabase.Scalar("SELECT CAST(d.DestroyedQuantity AS INT) || ' ' || d.Method || ' ' || d.Reason || ' ' || c.LastName "
                    + "FROM tblMedDestruction d JOIN tblContact c ON c.ContactId = d.WitnessContactId"));
            }));
        }

        /// <summary>
        /// Facility Settings tracking inventory and the e-Box (Track Emergency Supply), Ada's 8:00 dose with none on hand: Next warns
        /// "No Inventory", Take from e-Box, and Record All stores the dose as taken from the e-Box, her stock left untouched.
        /// </summary>
        [Fact]
        public void MedPassTakesADoseOutOfStockFromTheEBox()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET TrackEmergencySupply = 1");
                TurnOnInventoryTracking(screen);
                var medPass = OpenMedPass(screen);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => ScreenHost.Field<RadButton>(box, "fromEBoxButton").PerformClick());
                PickTheDoseAndNext(medPass);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.InventoryTrackingAcknowledgement>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);
                Assert.Empty(screen.Errors);
                Assert.Equal("1 0 0", ObjectsDatabase.Scalar("SELECT r.FromEBox || ' ' || CAST(i.CurrentQuantity AS INT) || ' ' || (SELECT COUNT(*) FROM tblMedInventoryLog) FROM tblTreatmentResult r, tblMedInventory i"));
            }));
        }

        /// <summary>
        /// A scanner's keys in the AM pass: Ada's scan ID opens her pass; there a code none of her doses has (another resident's
        /// medication) shows "Invalid bar code(s)" over the pass (under Mono its panel, whose window its placing made before the
        /// pass's window, stayed out of sight, and its place, read in that window's coordinates, widened the pass: a scroll bar
        /// took Next out of view); her order's bar code then picks her dose. Out of the facility, her greyed dose is not picked by a scan.
        /// </summary>
        [Fact]
        public void MedPassScanOfAnotherResidentsMedicationSaysSo()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET BarCode = 'LIS10ADA'; UPDATE tblPatient SET PhysicalID = 'ADA001'");
                var main = (MainForm)screen.Window;
                // Today's AM pass (opened after 22:00, the program asks which day's).
                var slot = DortaRex.GalsaNex.Controls.Util.DataCache.GetTimeSlots(main.ALC, TimeSlotGroup.MedPass)[0];
                slot.PassDate = DateTime.Today;
                main.ShowMedPass(slot, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, null, false);
                Action<string> scan = code => { foreach (char key in code + "\r") main.HandleKeyPress(key, false); ScreenHost.Pump(1000); };
                scan("ADA001");
                var list = ScreenHost.Field<PickListItemButtonList>(ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single(), "pickListItemButtonList1");
                scan("MET500BOB");
                var error = ScreenHost.Field<BarcodeScanError>(list, "barcodeScanError1");
                var xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetParent", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal("Invalid bar code(s): MET500BOB:  Item not found True False", ScreenHost.Field<Label>(error, "lblTitle").Text + " " + ScreenHost.Field<Label>(error, "lblErrorDetails").Text
                    + " " + ((IntPtr)xplat.Invoke(null, new object[] { error.Handle, false }) == list.Handle) + " " + list.HorizontalScroll.Visible);
                scan("LIS10ADA");
                Assert.True(list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible).PickListItem.Picked);
                // Out of the facility (on leave), her greyed dose is not picked by its scan, as by a click: the scan says so (it was picked, and stored given).
                ObjectsDatabase.Exec("UPDATE tblPatient SET PresenceCode = 'OutOfFacility'");
                main.ShowMedPass(slot, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, null, false);
                scan("ADA001");
                list = ScreenHost.Field<PickListItemButtonList>(ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single(), "pickListItemButtonList1");
                scan("LIS10ADA");
                Assert.Equal("False LIS10ADA (Lisinopril 10 mg tablet):  Cannot be selected", list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single(t => t.Visible).PickListItem.Picked
                    + " " + ScreenHost.Field<Label>(ScreenHost.Field<BarcodeScanError>(list, "barcodeScanError1"), "lblErrorDetails").Text.Trim());
            }));
        }

        /// <summary>
        /// A SynMed fixed-width scan cut short in its item (28 characters, the fewest it takes) is refused with the scan's
        /// error (its item was read past the scan's end, and the exception left the pass).
        /// </summary>
        [Fact]
        public void SynMedScanCutShortIsRefused()
        {
            var scanner = DortaRex.GalsaNex.Controls.MedPass.Scanning.BaseScanner.GetScanner("SYNMED", null);
            var header = scanner.GetType().GetMethod("ParseScan", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(scanner, new object[] { new DortaRex.GalsaNex.Controls.ScannedItemEventArgs("ADA001         202401050800L") });
            Assert.Equal("Barcode is not formatted correctly.", header.GetType().GetProperty("ScanError").GetValue(header));
        }

        /// <summary>
        /// Ada's order records her blood sugar and pulse: the pass's confirmation shows both boxes in its vitals panel (its
        /// column layout, one column at its width, kept the other layouts' column breaks shown, and the pulse stood in a
        /// second column past the panel's edge).
        /// </summary>
        [Fact]
        public void MedPassShowsEachVitalTheOrderRecords()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET RecordData = 1, DataToRecord = 'Blood Sugar', DataToRecord2 = 'Pulse'");
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                var vitals = MenuAndGroupScreensTests.Runner.All(medPass).OfType<InputVitalsWithHistory>().Single();
                var boxes = MenuAndGroupScreensTests.Runner.All(vitals).OfType<RadTextBox>().ToList();
                Assert.Equal(2, boxes.Count);
                Assert.All(boxes, box => Assert.True(vitals.ClientRectangle.Contains(vitals.RectangleToClient(box.RectangleToScreen(box.ClientRectangle))), box.Parent.Bounds + " in " + vitals.Size));
            }));
        }

        /// <summary>
        /// Ada's dose given in tablets, on the confirmation page: its input panel given no result, then the result again, binds it
        /// again with its unit (the unit label's binding was not cleared, and binding its Text again threw).
        /// </summary>
        [Fact]
        public void MedPassInputPanelTakesItsResultAgain()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ObjectsDatabase.Exec("UPDATE tblTreatment SET GiveUnits = 'TABLET'");
                var medPass = OpenMedPass(screen);
                PickTheDoseAndNext(medPass);
                var input = MenuAndGroupScreensTests.Runner.All(medPass).OfType<InputPanelForOrders>().Single();
                var result = input.AdminResult;
                input.AdminResult = null;
                input.AdminResult = result;
                Assert.Equal("TABLET", ScreenHost.Field<Label>(input, "lblUnit").Text);
                // So does her ADL's panel, at a facility recording ADL durations, with its list of minutes once (each bind added it again).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET TreatmentType = 'ADLTreatment', OrderTypeCode = 'A'; UPDATE tblAssistedLivingCenter SET TrackADL = 1");
                EnvironmentInfo.CurrentFacility.RecordDurationADL = true;
                medPass = OpenMedPass(screen, MedPassMode.ADL);
                PickTheDoseAndNext(medPass);
                input = MenuAndGroupScreensTests.Runner.All(medPass).OfType<InputPanelForOrders>().Single();
                result = input.AdminResult;
                input.AdminResult = null;
                input.AdminResult = result;
                Assert.Equal(14, ScreenHost.Field<RadDropDownList>(input, "cbMoreOrLessTime").Items.Count);
            }));
        }

        /// <summary>
        /// Ada's dose's History shown as another kind of history and back: one offline-mark column, first and shown (each change
        /// inserted another of the same name, the earlier one hidden).
        /// </summary>
        [Fact]
        public void MedPassHistoryChangedTwiceKeepsOneOfflineMarkColumn()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var tile = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1").Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().Single();
                typeof(PickListItemButton).GetMethod("HistoryButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ScreenHost.Pump(1000);
                var history = DortaRex.GalsaNex.Controls.Forms.HistoryFrm.CurrenInstance;
                history.DisplayType = DortaRex.GalsaNex.Controls.HistoryGrid.HistoryDisplayType.PRNMedication;
                history.DisplayType = DortaRex.GalsaNex.Controls.HistoryGrid.HistoryDisplayType.MedicationTreatment;
                var grid = ScreenHost.Field<RadGridView>(ScreenHost.Field<DortaRex.GalsaNex.Controls.HistoryGrid>(history, "historyGrid"), "historyGridView");
                var marks = grid.Columns.Where(column => column.Name == "IsUpdatedLabel").ToList();
                Assert.Single(marks);
                Assert.True(marks[0].IsVisible && marks[0].Index == 0);
            }));
        }

        /// <summary>
        /// Ada's Tasks tab: a task typed and saved, [New], a second typed and saved: two tasks (New's blank task was bound to
        /// the saved one again, as the stand-in's grid made its first row current once more after the code cleared it). They
        /// reach the med pass of the hour (its list took only tasks whose completed time is NULL, where a task not
        /// completed holds 1753-01-01; its rows there were not to be given, "NO SCHEDULE") as both do. One picked there with its
        /// result, Next and Record All is completed, the other left for later (its "not picked" rule held the pass unsavable, and
        /// Record All saved nothing without a word); the pass again: the other completed. Her Tasks > View Completed names
        /// who completed them.
        /// </summary>
        [Fact]
        public void ResidentTasksAreAddedAndCompletedInTheMedPass()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(DortaRex.GalsaNex.Objects.Business.Security.UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                var main = (MainForm)screen.Window;
                // Her Tasks tab, opened from Residents.
                Func<DortaRex.GalsaNex.Controls.OrderMgmt.TaskMaintenance> openTasks = () =>
                {
                    main.ShowTreatmentManagement();
                    PatientControl residents = Residents(screen);
                    ScreenHost.Field<DortaRex.GalsaNex.Controls.PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                    ScreenHost.Field<RadPageView>(residents, "PatientTabStrip").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabTasks");
                    ScreenHost.Pump(300);
                    return MenuAndGroupScreensTests.Runner.All(residents).OfType<DortaRex.GalsaNex.Controls.OrderMgmt.TaskMaintenance>().Single();
                };
                var tasks = openTasks();
                foreach (var name in new[] { "Check feet", "Walk" })
                {
                    ScreenHost.Field<RadButton>(tasks, "newButton").PerformClick();
                    var box = ScreenHost.Field<TextBox>(tasks, "taskNameTextBox");
                    box.Text = name;
                    box.DataBindings[0].WriteValue();
                    ScreenHost.Field<RadButton>(tasks, "saveButton").PerformClick();
                    ScreenHost.Pump(300);
                    // Her one task, current: Save is enabled as its Details are typed (DataChanged was wired only by a row change,
                    // which one task never gets: Save and Cancel stayed greyed, and the Details typed were stored with a later edit).
                    if (name == "Check feet")
                    {
                        ScreenHost.Field<TextBox>(tasks, "taskDescriptionTextBox").Text = "Both feet";
                        Assert.True(ScreenHost.Field<RadButton>(tasks, "saveButton").Enabled);
                        ScreenHost.Field<RadButton>(tasks, "undoButton").PerformClick();
                    }
                }
                // The second renamed and saved again: its row shows the new name (the stand-in grid kept the older, equal TaskInfo).
                var walk = ScreenHost.Field<TextBox>(tasks, "taskNameTextBox");
                walk.Text = "Walk outside";
                walk.DataBindings[0].WriteValue();
                ScreenHost.Field<RadButton>(tasks, "saveButton").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Check feet,Walk outside", string.Join(",", ScreenHost.Field<RadGridView>(tasks, "taskListGridView").Rows.Select(r => r.Cells["TaskName0"].Value).OrderBy(n => n)));
                Assert.Equal("Check feet,Walk outside", ObjectsDatabase.Scalar("SELECT group_concat(TaskName) FROM (SELECT TaskName FROM tblTask ORDER BY TaskName)"));
                // Saved (Walk, twice) and picked after it (Check feet), a task has its name typed and undone: restored each time
                // (Mono's binding began no edit on a task bound after the first, nor after an Undo: Undo undid nothing).
                var grid = ScreenHost.Field<RadGridView>(tasks, "taskListGridView");
                string undone = "";
                foreach (var row in new[] { grid.CurrentRow, grid.CurrentRow, grid.Rows.First(r => r != grid.CurrentRow) })
                {
                    grid.CurrentRow = row;
                    walk.Text = "Run";
                    walk.DataBindings[0].WriteValue();
                    ScreenHost.Field<RadButton>(tasks, "undoButton").PerformClick();
                    undone += walk.Text + ";";
                }
                Assert.Equal("Walk outside;Walk outside;Check feet;", undone);
                // Opened again, the top row (picked at once) takes an edit: Save is enabled as its Details are typed (the stand-in made
                // the top row current while the grid's row-change handler was detached, so TaskMaintenance never wired DataChanged).
                main.ShowCartManagement();
                tasks = openTasks();
                var details = ScreenHost.Field<TextBox>(tasks, "taskDescriptionTextBox");
                details.Text = "Around the garden";
                Assert.True(ScreenHost.Field<RadButton>(tasks, "saveButton").Enabled);
                details.DataBindings[0].WriteValue();
                ScreenHost.Field<RadButton>(tasks, "saveButton").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Around the garden", ObjectsDatabase.Scalar("SELECT TaskDescription FROM tblTask WHERE TaskName = 'Walk outside'"));

                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                var slot = DortaRex.GalsaNex.Controls.Util.DataCache.GetTimeSlots(alc, TimeSlotGroup.MedPass).Single(s => s.TodayStartTime <= DateTime.Now && DateTime.Now <= s.TodayEndTime);
                slot.PassDate = DateTime.Today;
                // Ada's order ends yesterday and the tasks' tile is picked: from midnight to 10:30 the AM pass also shows her 8:00
                // dose, which Record would otherwise ask a reason for as not given.
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDate = @p0", DateTime.Today.AddDays(-1));
                // Check feet was due yesterday and not done: still due in this pass, as a task is up to the pass's end (the pass's
                // list took only tasks due within the pass: it was in no pass again).
                ObjectsDatabase.Exec("UPDATE tblTask SET ScheduledTime = @p0 WHERE TaskName = 'Check feet'", DateTime.Now.AddDays(-1));
                foreach (var completed in new[] { "1", "2" })
                {
                    main.ShowMedPass(slot, MedPassMode.NORMAL, DortaRex.GalsaNex.Objects.Business.Facility.CartGroup.Med, alc.GetPatientList(PatientList.Filter.Active)[0], false);
                    ScreenHost.Pump(1000);
                    var medPass = ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<DortaRex.GalsaNex.UserControls.MedPass>().Single();
                    var list = ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1");
                    var tile = list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>().First(t => t.PickListItem.IsTask);
                    typeof(PickListItemButton).GetMethod("MedPanel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                    ((RadButton)list.Controls.Find("DispenseButton", true)[0]).PerformClick();
                    ScreenHost.Pump(1000);
                    var result = ScreenHost.Field<RadDropDownList>(MenuAndGroupScreensTests.Runner.All(medPass).OfType<InputPanelForTasks>().Single(), "cbResult");
                    result.Text = "Done";
                    result.DataBindings[0].WriteValue();
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                    ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                    ScreenHost.Pump(1000);
                    Assert.Empty(screen.Errors);
                    Assert.Equal(completed, ObjectsDatabase.Scalar("SELECT count(*) FROM tblTask WHERE CompletedTime > '1900-01-01' AND CompletionResults = 'Done'"));
                }
                // Her Tasks > View Completed names who completed each (the schema's own empty tblTask.CompletedBy was read).
                tasks = openTasks();
                ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.ToggleButton>(tasks, "toggleCompleted").IsChecked = true;
                ScreenHost.Pump(300);
                Assert.Equal("Fran Admin,Fran Admin", string.Join(",", ScreenHost.Field<RadGridView>(tasks, "taskListGridView").Rows.Select(r => r.Cells["CompletedBy0"].Value)));
            }));
        }
    }
}
