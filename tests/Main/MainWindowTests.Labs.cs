using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Dashboard;
using DortaRex.GalsaNex.Controls.Dashboard.Facility;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.MedPass.Results;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Facility;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's lab management, once Facility Settings turns it on, on the first data's resident.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Ada's Labs tab: a lab order of the first data's default lab types (Blood, Complete Blood Count) saves, daily at
        /// 8:00 (there were no lab types: "Please, select the Lab Type."), and her lab orders are listed (setting a sub-item's
        /// colours while drawing it repainted the list without end: the window froze); collected in today's AM pass, it stands
        /// on the Dashboard's Lab Results with its components (its period, shown as the last 15 days, left today out), and its results entered in her Labs history show there; Other
        /// Result lists the components of the lab type picked (their table lacked the IsDeleted its list reads), and its
        /// result saved is listed in her history (the history's query left out a result marked "Outside Result"); the order editor's
        /// Enter Result... records her blood count's collection (it offered a lab type and saved a new outside order); her Labs
        /// reopened on that result's PRN order, a new order's schedule has its Add in sight (it stood past the right edge).
        /// </summary>
        [Fact]
        public void LabOrderIsCollectedAndItsResultsRecorded()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientControl residents = AdasPage(screen, alc => alc.EnableLabManagement = true, "PatientTabStrip", "tabLabs");
                var orders = ScreenHost.Field<RadPageViewPage>(residents, "pageLabOrders").Controls.OfType<LabOrdersControl>().Single();
                ScreenHost.Field<Button>(orders, "btnAddNew").PerformClick();
                ScreenHost.Pump(300);
                var edit = ScreenHost.Field<TreatmentEditControl>(orders, "treatmentEditControl1");
                Control order = ScreenHost.Field<Control>(edit, "_currentCtl");
                ScreenHost.Field<ComboBox>(order, "cbSpecimentType").SelectedItem = SpecimenTypes.BloodDraw;
                ScreenHost.Field<ComboBox>(order, "cbLabType").SelectedIndex = 1;
                edit.Treatment.Description = "Complete Blood Count";
                edit.Treatment.Instructions = "Draw before breakfast";
                edit.Treatment.StartDateTime = DateTime.Today;
                ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(order).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule").PerformClick();
                orders.Save();
                ScreenHost.Pump(300);
                Assert.Equal("c8d9e0f1-2a3b-4c4d-9e5f-6a7b8c9d0e01", ObjectsDatabase.Scalar("SELECT LabTypeId FROM tblTreatment WHERE OrderTypeCode = 'L'"));

                var medPass = OpenMedPass(screen);
                var list = ScreenHost.Field<PickListItemButtonList>(medPass, "pickListItemButtonList1");
                foreach (var tile in list.Controls.Find("PickListItemButton", true).OfType<PickListItemButton>())
                    typeof(PickListItemButton).GetMethod("MedPanel_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { tile, EventArgs.Empty });
                ((RadButton)list.Controls.Find("DispenseButton", true)[0]).PerformClick();
                ScreenHost.Pump(1000);
                ScreenHost.Answer<MedPassConfirmationDialog>(dialog => ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<RadButton>(ScreenHost.Field<PickListResultsControl>(medPass, "pickListResultsControl1"), "btnRecord").PerformClick();
                ScreenHost.Pump(1000);

                var results = new LabsResultsControl();
                using (var dashboard = new ScreenHost(results))
                {
                    var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                    PeriodComboBoxItem.GetDatesForPeriod((PeriodComboBoxItem.PeriodInterval)typeof(LabsResultsControl).GetProperty("SelectedInverval",
                        BindingFlags.NonPublic | BindingFlags.Instance).GetValue(results), out var from, out var to);
                    var due = LabAdminList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, from, to, false);
                    results.ReloadData(due);
                    ScreenHost.Pump(300);
                    Assert.Equal("Complete Blood Count: HGB,WBC", due.Single().LabName + ": " + string.Join(",", due.Single().Components.Select(c => c.Name)));
                    // Its Enter Result... enters the collection's first result, so titled (it was titled Edit Lab Result).
                    string title = null;
                    ScreenHost.Answer<LabResultsUpdateFrm>(dialog => { title = dialog.Caption; dialog.Close(); });
                    ScreenHost.Field<RadButton>(results, "btnEnterResult").PerformClick();
                    Assert.Equal("Enter Lab Result", title);
                    // Its Require Result Document ticked, it is listed under Show Only Result Required (the list read the follow-up flag).
                    ObjectsDatabase.Exec("UPDATE tblTreatment SET RequireLabResult = 1 WHERE OrderTypeCode = 'L'");
                    Assert.True(LabAdminList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, from, to, true).Single().ResultRequired);
                    // A collection of 40 days ago is not listed under the box's Last 15 days (SQLite took the period's start as text).
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, TreatmentGUID, ScheduledTime, AdministeredTime, Version) SELECT '" + Guid.NewGuid()
                        + "', GUID, @p0, @p0, 1 FROM tblTreatment WHERE OrderTypeCode = 'L'", DateTime.Today.AddDays(-40).AddHours(8));
                    EnterAsTheProgram();
                    results.BindData();
                    Assert.Equal("Last 15 days 1", ScreenHost.Field<RadDropDownList>(results, "cbDate").Text + " " + results.GetDataMeasure());
                    ObjectsDatabase.Exec("DELETE FROM tblTreatmentResult WHERE AdministeredTime < @p0", DateTime.Today.AddDays(-30));
                    // Labs due in the next days: her blood counts, not a task of hers due tomorrow.
                    ObjectsDatabase.Exec("INSERT INTO tblTask (GUID, PatientGUID, TaskName, ScheduledTime, CompletedTime, Version, ReminderMinutes) VALUES ('"
                        + Guid.NewGuid() + "', '" + Ada + "', 'Recheck BP', '" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 09:00:00', '1753-01-01', 1, -15)");
                    Assert.Equal("Complete Blood Count", string.Join(",", LabList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(7)).Select(l => l.LabName).Distinct()));
                    // Record... on a blood count due later today (23:59) offers that collection, as it is listed as one to record.
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentSchedule (GUID, Version, Time, Dosage, Daily, NNumberOfDays, ReminderMinutes, TreatmentGUID) SELECT '" + Guid.NewGuid()
                        + "', 1, '" + DateTime.Today.ToString("yyyy-MM-dd") + " 23:59:00', Dosage, Daily, NNumberOfDays, 0, TreatmentGUID FROM tblTreatmentSchedule WHERE TreatmentGUID = (SELECT GUID FROM tblTreatment WHERE OrderTypeCode = 'L')");
                    var later = LabList.Get(alc.OrganizationId, alc.OrganizationGUID, Guid.Empty, DateTime.Today, DateTime.Today.AddDays(7)).Single(l => l.DueTime == DateTime.Today.AddMinutes(1439));
                    var insert = new MedPassResultInfoControl();
                    using (new ScreenHost(insert))
                    {
                        insert.InsertNewItem(later.TreatmentGuid, null);
                        Assert.True(later.CanBeCompleted && insert.TryToSelectSchedTime(later.DueTime));
                    }
                    Assert.Empty(dashboard.Errors);
                }

                residents = AdasPage(screen, alc => { }, "PatientTabStrip", "tabLabs");
                ScreenHost.Field<RadPageView>(residents, "tabViewLab").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "pgvLabHistory");
                var history = ScreenHost.Field<LabHistoryControl>(residents, "ctlLabHistory");
                string outside = null;
                ScreenHost.Answer<LabResultsUpdateFrm>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cboLabType").SelectedIndex = 2;
                    outside = string.Join(",", ScreenHost.Field<DataGridView>(dialog, "gridComponents").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    // A result before its collection is refused plainly (it failed its order's save).
                    ScreenHost.Field<DateTimePicker>(dialog, "dtpResult").Value = ScreenHost.Field<DateTimePicker>(dialog, "dtpCollected").Value.AddHours(-1);
                    ScreenHost.Answer<MessageBoxOK>(box => { outside += " " + ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    try { ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick(); } catch (Exception e) { outside += " " + e.Message; }
                    dialog.Close();
                });
                ScreenHost.Field<RadButton>(history, "btnOtherResult").PerformClick();
                Assert.Equal("Appearance,Protein The result time cannot be before the collection time.", outside);
                var labs = ScreenHost.Field<RadGridView>(history, "grdHistory");
                labs.Rows[0].IsSelected = labs.Rows[0].IsCurrent = true;
                ScreenHost.Answer<LabResultsUpdateFrm>(dialog =>
                {
                    var values = ScreenHost.Field<DataGridView>(dialog, "gridComponents");
                    values.Rows[0].Cells[1].Value = "13.5";
                    values.Rows[1].Cells[1].Value = "7.2";
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(history, "btnEnterResult").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("HGB 13.5,WBC 7.2", string.Join(",", ((PatientLabInfo)labs.Rows.Single().DataBoundItem).Components.Select(c => c.EntryName + " " + c.RawResult)));
                // Its Attach Document stores the file as the first data's lab result kind's first type (there was no such kind: no type).
                string report = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "urinalysis.txt");
                System.IO.File.WriteAllText(report, "Appearance clear.");
                ScreenHost.Answer<LabResultsUpdateFrm>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cboLabType").SelectedIndex = 2;
                    ScreenHost.Field<DataGridView>(dialog, "gridComponents").Rows[0].Cells[1].Value = "Clear";
                    ScreenHost.Answer<LabResultAttachmentInfo>(info => ScreenHost.Field<RadButton>(info, "btnSave").PerformClick());
                    PickFile(report);
                    ScreenHost.Field<RadButton>(dialog, "btnAttach").PerformClick();
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(history, "btnOtherResult").PerformClick();
                ScreenHost.Pump(300);
                Assert.Contains("Appearance Clear", labs.Rows.SelectMany(r => ((PatientLabInfo)r.DataBoundItem).Components).Select(c => c.EntryName + " " + c.RawResult));
                // The outside result's new order is in her Lab Orders at once (the loader kept the list of the same resident).
                Assert.Contains("Urinalysis", ScreenHost.Field<ListView>(ScreenHost.Field<RadPageViewPage>(residents, "pageLabOrders").Controls.OfType<LabOrdersControl>().Single(),
                    "lvwLabOrders").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text));
                Assert.Equal("urinalysis.txt Lab Report", ObjectsDatabase.Scalar("SELECT FileName || ' ' || IFNULL(DocumentType, '') FROM tblDocumentAttachment"));

                // Under a newer collection without results, a result saved on the second row leaves View/Edit on (the grid selected
                // it beside the first row, whose state the buttons took), and the blood count's row shows both its results' lines.
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, PatientGUID, TreatmentGUID, ScheduledTime, AdministeredTime) SELECT '" + Guid.NewGuid()
                    + "', PatientGUID, TreatmentGUID, ScheduledTime, '" + DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") + "' FROM tblTreatmentResult WHERE TreatmentGUID = (SELECT GUID FROM tblTreatment WHERE OrderTypeCode = 'L')");
                var ada = history.Patient;
                history.Patient = null;
                history.Patient = ada;
                labs.ChildRows[1].IsSelected = labs.ChildRows[1].IsCurrent = true;
                ScreenHost.Answer<LabResultsUpdateFrm>(dialog => ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick());
                ScreenHost.Field<RadButton>(history, "btnViewEdit").PerformClick();
                ScreenHost.Pump(300);
                Assert.True(ScreenHost.Field<RadButton>(history, "btnViewEdit").Enabled);
                var shown = MenuAndGroupScreensTests.Runner.All(labs).OfType<DataGridView>().Single();
                int count = labs.ChildRows.ToList().FindIndex(r => ((PatientLabInfo)r.DataBoundItem).Results.Contains("\n"));
                Assert.True(shown.Rows[count].Height >= 2 * shown.Font.Height, shown.Rows[count].Height + " px");

                // The blood count opened in her lab orders, the editor's Enter Result... records its newer collection with its lab type's
                // components, listed in her history (the dialog offered a lab type and saved a new outside order).
                var editor = ScreenHost.Field<RadPageViewPage>(AdasPage(screen, alc => { }, "PatientTabStrip", "tabLabs"), "pageLabOrders").Controls.OfType<LabOrdersControl>().Single();
                ScreenHost.Field<ListView>(editor, "lvwLabOrders").Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text != "PRN").Selected = true;
                ScreenHost.Pump(300);
                string asked = null;
                ScreenHost.Answer<LabResultsUpdateFrm>(dialog =>
                {
                    var values = ScreenHost.Field<DataGridView>(dialog, "gridComponents");
                    asked = ScreenHost.Field<ComboBox>(dialog, "cboLabType").Visible + " " + string.Join(",", values.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                    foreach (DataGridViewRow row in values.Rows) row.Cells[1].Value = "5.4";
                    if (values.Rows.Count == 0) dialog.Close(); else ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(ScreenHost.Field<TreatmentEditControl>(editor, "treatmentEditControl1"), "btnEnterResult").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("False HGB,WBC", asked);
                Assert.Equal("2 HGB 5.4,WBC 5.4", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblTreatment WHERE OrderTypeCode = 'L'") + " " + string.Join(",",
                    PatientLabInfoList.Get(Ada).First().Components.Select(c => c.EntryName + " " + c.RawResult)));

                // Her Labs reopened on the outside result's PRN order: a new order's schedule keeps Add in sight (Mono had left it
                // where the PRN label first hid it, past the right edge).
                OpenMedPass(screen);
                var labOrders = ScreenHost.Field<RadPageViewPage>(AdasPage(screen, alc => { }, "PatientTabStrip", "tabLabs"), "pageLabOrders").Controls.OfType<LabOrdersControl>().Single();
                ScreenHost.Field<ListView>(labOrders, "lvwLabOrders").Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == "PRN").Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Field<Button>(labOrders, "btnAddNew").PerformClick();
                ScreenHost.Pump(300);
                var add = ScreenHost.Field<Button>(MenuAndGroupScreensTests.Runner.All(labOrders).OfType<TreatmentSchedulesControl>().Single(), "addTreatmentSchedule");
                Assert.True(add.Right <= add.Parent.ClientSize.Width, add.Bounds + " in " + add.Parent.ClientSize);
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
