/*
 * Drives Ada's resident Vitals tab from the main window. It records a blood pressure, opens its
 * History, lists the grid's readings, edits the reading there with a reason, and lists them again.
 * Each dialog is answered by a handler handed to ScreenHost.Answer before the click that opens it,
 * so handlers for nested dialogs are registered inside their parent's handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's resident Vitals tab.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// A blood pressure recorded from the resident's Vitals tab is listed by its History (whose chart Mono's
        /// chart control could not make: "not implemented" as its chart area was added), and an edit of it there, with
        /// its reason, is saved and listed.
        /// </summary>
        [Fact]
        public void VitalHistoryListsTheReadingsAndSavesAnEdit()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemVitals");
                // The Vitals page is selected before the patient, and the pump lets the tab load
                // her readings.
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                // In this row, column 4 holds Record and column 5 holds History.
                var row = ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<PatientVitals>(residents, "patientVitals1"), "tblData");
                // Fills the panel's single text box and saves. Single throws if the panel ever
                // holds more than one text box.
                ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                {
                    ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "120/80";
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ((RadButton)row.GetControlFromPosition(4, 0)).PerformClick();

                var listed = new List<string>();
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    var grid = ScreenHost.Field<RadGridView>(history, "grdData");
                    // This first listing is taken before any edit, while "120/80" is the only
                    // reading.
                    listed.AddRange(grid.ChildRows.Select(r => ((PatientVitalResultInfo)r.DataBoundItem).RawResult));
                    ScreenHost.Answer<AddPatientVitalExtendedDialog>(edit =>
                    {
                        ScreenHost.Field<RadButton>(edit, "btnEdit").PerformClick();
                        ScreenHost.Field<Control>(edit, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "122/78";
                        // The save of an edit asks for its reason, so this answer must be set
                        // before Save is pressed.
                        ScreenHost.Answer<GetInputDialog>(reason =>
                        {
                            ScreenHost.Field<RadTextBox>(reason, "txtData").Text = "wrong cuff";
                            ScreenHost.Field<RadButton>(reason, "OKButton").PerformClick();
                        });
                        ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                    });
                    ScreenHost.Field<RadButton>(history, "btnViewEdit").PerformClick();
                    // Read after View/Edit returns, so the grid shows the saved edit. The expected
                    // pair proves the edit replaced the row instead of adding one.
                    listed.AddRange(grid.ChildRows.Select(r => ((PatientVitalResultInfo)r.DataBoundItem).RawResult));
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Equal(new[] { "120/80", "122/78" }, listed);
                // With only one reading stored, the scalar query returns its value.
                Assert.Equal("122/78", ObjectsDatabase.Scalar("SELECT RawResult FROM tblPatientVitalResult WHERE PatientGUID = '" + Ada + "'"));
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
