using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.OrderMgmt.WoundManagement;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's wound management, once Facility Settings turns it on, on the first data's resident.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Ada's screen in Manage Residents for the facility administrator, on the given page of the given tab strip, once
        /// the facility's feature is turned on (as Facility Settings' General tab does).
        /// </summary>
        private static PatientControl AdasPage(ScreenHost screen, Action<AssistedLivingCenter> turnOn, string strip, string page)
        {
            Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
            turnOn(((MainForm)screen.Window).ALC);
            ((MainForm)screen.Window).ShowPatientManagement();
            PatientControl residents = Residents(screen);
            ScreenHost.Field<RadPageView>(residents, strip).SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, page);
            ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
            ScreenHost.Pump(300);
            return residents;
        }

        /// <summary>Answers the next file dialog (Mono's: the file's name typed, then Open) with the given file.</summary>
        private static void PickFile(string file)
        {
            var watch = new Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal
                    && MenuAndGroupScreensTests.Runner.All(f).OfType<Button>().Any(b => b.Text == "Open"));
                if (dialog == null) return;
                watch.Dispose();
                MenuAndGroupScreensTests.Runner.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                MenuAndGroupScreensTests.Runner.All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
            watch.Start();
        }

        /// <summary>
        /// Ada's Wounds tab: a skin tear added at a location of the first data (Front, Arm, Left forearm); an assessment that
        /// makes it Healing and Stage II (listed by that name; its status list, as View/Edit's, without Undefined, which Change Status could not then open) is listed (the wound list's reload handed the reselected wound to a new tab as it looked like
        /// another, and the assessments' wound was lost: Application Error), with a file attached through its Select File...,
        /// whose type defaults to 'Wound Assessment'; the Attachments tab's Add takes a file of the type Other and lists both
        /// (the first data had no document kinds Wound and WoundAssessment: Add was greyed, the type list empty); the care
        /// plan's Add links her Lisinopril, which Change Status > Resolved offers to discontinue; an observation added in the
        /// Care History tab (its OK and Cancel whole in its content: they lay under its bottom edge) is listed and can be edited there (its View/Edit stayed greyed: the stand-in grid raised no
        /// SelectionChanged as the reload selected it); one from her Charting button and one from the home Charting (her
        /// picked, then her wound) are stored under the wound at the time shown; leaving her screen shows no error (the page
        /// view's selected page once its pages were gone).
        /// </summary>
        [Fact]
        public void WoundIsAssessedObservedAndGivenItsCarePlan()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var main = (MainForm)screen.Window;
                PatientControl residents = AdasPage(screen, alc => alc.EnableWoundManagement = true, "PatientTabStrip", "tabWounds");
                var wounds = ScreenHost.Field<RadPageViewPage>(residents, "tabWounds").Controls.OfType<PatienWoundManagementControl>().Single();

                ScreenHost.Answer<AddWoundDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cbWoundType").SelectedValue = WoundType.SkinTear;
                    ScreenHost.Field<ToggleButton>(dialog, "optFront").IsChecked = true;
                    ScreenHost.Field<ComboBox>(dialog, "cbMainLocation").SelectedIndex = 1;
                    ScreenHost.Field<ComboBox>(dialog, "cbDetailedLocation").SelectedIndex = 1;
                    ScreenHost.Field<ComboBox>(dialog, "cbSuspectedSource").SelectedValue = WoundSuspectedSource.Accident;
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(wounds, "btnAddWound").PerformClick();
                ScreenHost.Pump(300);
                string wound = ObjectsDatabase.Scalar("SELECT Id FROM PatientWound");
                Assert.Equal("Front - Arm - Left forearm", ObjectsDatabase.Scalar("SELECT LocationArea || ' - ' || LocationGeneral || ' - ' || LocationDetail FROM PatientWound"));

                var pages = ScreenHost.Field<RadPageView>(wounds, "tabViewLab");
                pages.SelectedPage = ScreenHost.Field<RadPageViewPage>(wounds, "pageAssessments");
                var assessments = ScreenHost.Field<AssessmentsControl>(wounds, "ctlAssessments");
                string notes = Path.Combine(Path.GetTempPath(), "assessment.txt"), photo = Path.Combine(Path.GetTempPath(), "forearm.png");
                File.WriteAllText(notes, "Tear 2 cm, edges clean.");
                File.WriteAllBytes(photo, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
                string assessmentType = null, offered = null;
                Func<ComboBox, string> statuses = box => string.Join(",", box.Items.Cast<object>().Select(box.GetItemText));
                ScreenHost.Answer<AddWoundAssessmentDialog>(dialog =>
                {
                    offered = statuses(ScreenHost.Field<RadDropDownList>(dialog, "cboWoundStatus"));
                    ScreenHost.Answer<WoundAttachmentInfoDialog>(info =>
                    {
                        assessmentType = info.DocumentType;
                        if (assessmentType == "Wound Assessment") ScreenHost.Field<RadButton>(info, "btnSave").PerformClick();
                        else info.Close();
                    });
                    PickFile(notes);
                    ScreenHost.Field<RadButton>(dialog, "btnAttach").PerformClick();
                    ScreenHost.Field<RadDropDownList>(dialog, "cboWoundStatus").SelectedValue = WoundStatus.Healing;
                    ScreenHost.Field<RadTextBox>(dialog, "txtCompletedBy").Text = "Fran";
                    ScreenHost.Field<ToggleButton>(dialog, "optStageII").IsChecked = true;
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(assessments, "btnAdd").PerformClick();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal(1, ScreenHost.Field<RadGridView>(assessments, "grdAssessments").Rows.Count);
                // Its stage is listed by its name, as the dialog shows it (the column's converter gave the member name, StageII).
                var listed = ScreenHost.Field<RadGridView>(assessments, "grdAssessments").Controls.OfType<DataGridView>().Single();
                Assert.Equal("Stage II", listed.Rows[0].Cells[listed.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Stage").Index].FormattedValue);
                Assert.Equal("Wound Assessment", assessmentType);
                // Its status list offers no Undefined (the status Change Status leaves out: picked, it failed to open).
                Assert.Equal("-Select-,Healing,Not Healing", offered);
                pages.SelectedPage = ScreenHost.Field<RadPageViewPage>(wounds, "pageAttachments");
                var attachments = ScreenHost.Field<WoundAttachmentsControl>(wounds, "ctlWoundAttachments");
                Assert.True(ScreenHost.Field<RadButton>(attachments, "btnAdd").Enabled);
                ScreenHost.Answer<WoundAttachmentInfoDialog>(info =>
                {
                    var types = ScreenHost.Field<RadDropDownList>(info, "cboDocumentType");
                    types.SelectedIndex = types.FindStringExact("Other");
                    ScreenHost.Field<RadButton>(info, "btnSave").PerformClick();
                });
                PickFile(photo);
                ScreenHost.Field<RadButton>(attachments, "btnAdd").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("assessment.txt Wound Assessment,forearm.png Other", string.Join(",", ScreenHost.Field<RadGridView>(attachments, "grdAttachment").Rows
                    .Select(r => (WoundAttachmentInfo)r.DataBoundItem).Select(a => a.AttachmentFileName + " " + a.DocumentType).OrderBy(a => a)));
                File.Delete(notes);
                File.Delete(photo);
                // View/Edit, so titled, shows the status the assessment gave the wound, and Save keeps it.
                string status = null;
                ScreenHost.Answer<AddWoundDialog>(dialog =>
                {
                    status = dialog.Caption + ": " + ScreenHost.Field<ComboBox>(dialog, "cbWoundStatus").Text;
                    offered = statuses(ScreenHost.Field<ComboBox>(dialog, "cbWoundStatus"));
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(wounds, "btnViewEditWound").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("View/Edit Wound: Healing,Healing", status + "," + ObjectsDatabase.Scalar("SELECT Status FROM PatientWound"));
                Assert.Equal("New,Healing,Not Healing,Resolved", offered);

                pages.SelectedPage = ScreenHost.Field<RadPageViewPage>(wounds, "pageCarePlan");
                var plan = ScreenHost.Field<PatientTreatmentsControl>(ScreenHost.Field<CarePlanControl>(wounds, "ctlCarePlan"), "ctlTreatment");
                ScreenHost.Answer<LinkExistingOrdersToWoundDialog>(dialog =>
                {
                    ScreenHost.Field<RadGridView>(dialog, "grdOrders").Rows[0].Cells["clmSelected"].Value = true;
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ScreenHost.Field<RadButton>(plan, "btnAddNew").PerformClick();
                Assert.Equal("Lisinopril 10 mg tablet", ScreenHost.Field<ListView>(plan, "lvwOrders").Items.Cast<ListViewItem>().Single().Text);
                string discontinued = null;
                ScreenHost.Answer<ChangeStatusWoundDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cbWoundStatus").SelectedValue = WoundStatus.Resolved;
                    discontinued = string.Join(",", ScreenHost.Field<RadGridView>(dialog, "grdOrders").Rows.Select(r => r.Cells["colTitle"].Value));
                    dialog.Close();
                });
                ScreenHost.Field<RadButton>(wounds, "btnChangeStatusWound").PerformClick();
                Assert.Equal("Lisinopril 10 mg tablet", discontinued);

                string observed = null, cut = null;
                Action<AddWoundObservationDialog> observe = dialog =>
                {
                    observed = ScreenHost.Field<Control>(dialog, "dtpObserved").Text;
                    var content = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    cut = string.Join(",", new[] { "btnOK", "btnCancel" }.Select(name => ScreenHost.Field<Control>(dialog, name))
                        .Where(button => !content.ClientRectangle.Contains(button.Bounds)).Select(button => button.Name + " " + button.Bounds + " in " + content.ClientRectangle));
                    ScreenHost.Field<RadDropDownList>(dialog, "cboObservation").SelectedValue = WoundObservationCode.Same;
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                };
                pages.SelectedPage = ScreenHost.Field<RadPageViewPage>(wounds, "pageCareHistory");
                var history = ScreenHost.Field<CareHistoryControl>(wounds, "ctlCareHistory");
                ScreenHost.Answer(observe);
                ScreenHost.Field<RadButton>(history, "btnAdd").PerformClick();
                ScreenHost.Pump(300);
                // Its OK and Cancel stand whole in its content (they lay under the dialog's bottom edge).
                Assert.Equal("", cut);
                Assert.True(ScreenHost.Field<RadButton>(history, "btnViewEdit").Enabled);
                ScreenHost.Answer<AddWoundObservationDialog>(dialog =>
                {
                    ScreenHost.Field<RadDropDownList>(dialog, "cboObservation").SelectedValue = WoundObservationCode.Better;
                    ScreenHost.Field<RadButton>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<RadButton>(history, "btnViewEdit").PerformClick();
                Assert.Equal("Better", ObjectsDatabase.Scalar("SELECT ObservationCode FROM PatientWoundObservation"));
                ScreenHost.Field<RadPageView>(residents, "PatientTabStrip").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabProfile");
                ScreenHost.Pump(300);
                ScreenHost.Answer(observe);
                ScreenHost.Field<ChartingMenus>(ScreenHost.Field<PatientProfile>(residents, "patientProfile"), "mnuCharting").OfType<RadMenuItem>().Single(i => i.Text == "Wound Observation").PerformClick();
                main.ShowHome(true);
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                ScreenHost.Answer<AddWoundObservationDialog>(dialog =>
                {
                    ScreenHost.Field<RadDropDownList>(dialog, "cboResident").SelectedIndex = 1;
                    observe(dialog);
                });
                ScreenHost.Field<HomeScreenButtonDropDown>(Content<HomeControl>(screen), "btnCharting").Items.Single(i => i.Text == "Wound Observation").PerformClick();
                Assert.Equal(wound + "," + wound + "," + wound, ObjectsDatabase.Scalar("SELECT group_concat(PatientWoundId) FROM PatientWoundObservation"));
                Assert.Equal(DateTime.Parse(observed).ToString("yyyy-MM-dd HH:mm"), ObjectsDatabase.Scalar("SELECT max(substr(ObservedDateTime, 1, 16)) FROM PatientWoundObservation"));
                // The Dashboard's Wounds list shows her wound's overdue Next Assessment red at its first paint (the grid showed the
                // colour its paint handler set only once the cell was painted again).
                ObjectsDatabase.Exec("UPDATE PatientWoundAssessment SET NextDueDateTime = @p0", DateTime.Today.AddDays(-3));
                EnterAsTheProgram();
                main.ShowFacilityDashboard();
                ScreenHost.Pump(300);
                var strip = ScreenHost.Field<RadPageView>(ScreenHost.Field<Panel>(main, "ContentPanel").Controls.OfType<FacilityDashboard>().Single(), "tabStrip");
                strip.SelectedPage = strip.Pages.Single(p => p.Text.StartsWith("Wounds"));
                var view = MenuAndGroupScreensTests.Runner.All(strip.SelectedPage).OfType<DataGridView>().Single(v => v.Visible);
                for (int wait = 0; wait < 50 && view.RowCount == 0; wait++) ScreenHost.Pump(100);
                ScreenHost.Pump(300);
                Rectangle next = view.RectangleToScreen(view.GetCellDisplayRectangle(view.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Next Assessment").Index, 0, false));
                Assert.True(ScreenHost.ShowsRed(next));
            }));
        }
    }
}
