using System.Drawing;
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
    /// <summary>006's vital History dialog, opened from 005's resident Vitals tab.</summary>
    public partial class MainWindowTests
    {
        /// <summary>The Vitals tab's Blood Pressure row (Record..., History...) of Ada, signed in as the facility administrator.</summary>
        private static TableLayoutPanel AdaVitals(ScreenHost screen)
        {
            Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
            ((MainForm)screen.Window).ShowPatientManagement();
            PatientControl residents = Residents(screen);
            ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemVitals");
            ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
            ScreenHost.Pump(300);
            return ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<PatientVitals>(residents, "patientVitals1"), "tblData");
        }

        /// <summary>
        /// The History's buttons, 21 pixels high, show their text (Mono drew none on a button that low: its text layout
        /// keeps only whole lines); the row's Record and History hold their words 4 pixels inside each edge (their columns
        /// cut them to the designer's 50 pixels, narrower than Mono's font draws them).
        /// </summary>
        [Fact]
        public void VitalHistoryButtonsShowTheirText()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                foreach (var button in new[] { 4, 5 }.Select(column => (RadButton)row.GetControlFromPosition(column, 0)))
                    Assert.True(TextRenderer.MeasureText(button.Text, button.Font).Width <= button.Width - 8, button.Text + " in " + button.Width);
                int dark = -1;
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    var close = ScreenHost.Field<RadButton>(history, "btnClose");
                    using (var face = new Bitmap(close.Width, close.Height))
                    {
                        close.DrawToBitmap(face, new Rectangle(Point.Empty, close.Size));
                        dark = 0;
                        for (int x = 4; x < close.Width - 4; x++)
                            for (int y = 4; y < close.Height - 4; y++)
                                if (face.GetPixel(x, y).GetBrightness() < 0.4f) dark++;
                    }
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.True(dark > 20, "dark pixels in Close: " + dark);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// After an edit of the older of two readings (the second row, newest first) is saved, that reading stays selected
        /// (the row's place in the unsorted rows was taken for its place in the sorted ones, so the other was selected).
        /// Both taken by the nurse, the edit (its value alone) keeps her as their caregiver (View/Edit showed the one signed in
        /// as the caregiver, and the save stored her).
        /// </summary>
        [Fact]
        public void VitalHistoryKeepsTheEditedReadingSelected()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                foreach (var reading in new[] { "120/80", "134/86" })
                {
                    ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                    {
                        ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = reading;
                        ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    });
                    ((RadButton)row.GetControlFromPosition(4, 0)).PerformClick();
                    ScreenHost.Pump(1100);
                }
                ObjectsDatabase.Exec("UPDATE tblPatientVitalResult SET ContactGUID = '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02'");
                string selected = null;
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    var grid = ScreenHost.Field<RadGridView>(history, "grdData");
                    grid.ClearSelection();
                    grid.ChildRows[1].IsSelected = true;
                    ScreenHost.Answer<AddPatientVitalExtendedDialog>(edit =>
                    {
                        ScreenHost.Field<RadButton>(edit, "btnEdit").PerformClick();
                        ScreenHost.Field<Control>(edit, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "122/78";
                        ScreenHost.Answer<GetInputDialog>(reason =>
                        {
                            ScreenHost.Field<RadTextBox>(reason, "txtData").Text = "wrong cuff";
                            ScreenHost.Field<RadButton>(reason, "OKButton").PerformClick();
                        });
                        ScreenHost.Field<RadButton>(edit, "btnSave").PerformClick();
                    });
                    ScreenHost.Field<RadButton>(history, "btnViewEdit").PerformClick();
                    selected = string.Join(",", grid.SelectedRows.Select(r => ((PatientVitalResultInfo)r.DataBoundItem).RawResult));
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Equal("122/78", selected);
                Assert.Equal("8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02", ObjectsDatabase.Scalar("SELECT group_concat(DISTINCT ContactGUID) FROM tblPatientVitalResult"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The History opens on its first range, Last 30 Days, and lists the readings of those days alone: one taken 45 days
        /// ago is left out (the first load covered 60 days).
        /// </summary>
        [Fact]
        public void VitalHistoryOpensOnTheLastThirtyDays()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                foreach (var (reading, taken) in new[] { ("128/84", System.DateTime.Now.AddDays(-45)), ("120/80", System.DateTime.Now.AddHours(-1)) })
                    ObjectsDatabase.Exec("INSERT INTO tblPatientVitalResult (GUID, PatientGUID, VitalCode, RawResult, NumericResult1, NumericResult2, ContactGUID, "
                        + "RecordedDateTime, IsModified) VALUES (@p0, @p1, 'BP', @p2, 120, 80, '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', @p3, 0)",
                        System.Guid.NewGuid(), Ada, reading, taken);
                string listed = null;
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    listed = ScreenHost.Field<ComboBox>(history, "cboTimeRange").Text + ": " + string.Join(",",
                        ScreenHost.Field<RadGridView>(history, "grdData").ChildRows.Select(r => ((PatientVitalResultInfo)r.DataBoundItem).RawResult));
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Equal("Last 30 Days: 120/80", listed);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// History > Graph > Print: the chart's page is headed by the resident's name and the period, below the top margin, and
        /// the chart stands inside the side margins (Mono's page settings give no printable area, whose twentieth the margins are:
        /// with none, the name stood above the page and the chart ran to its edges).
        /// </summary>
        [Fact]
        public void VitalChartPrintoutIsHeadedByTheResident()
        {
            using (var page = PrintedPage(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    ScreenHost.Field<RadPageView>(history, "tabHistory").SelectedPage = ScreenHost.Field<RadPageViewPage>(history, "tabGraph");
                    using (PrintDialogAnswered())
                        ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.PrintExportButton>(history, "btnPrint").PerformClick();
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Empty(screen.Errors);
            })))
            {
                var head = Ink(page, new Rectangle(0, 0, page.Width, 70));
                var chart = Ink(page, new Rectangle(0, 80, page.Width, 400));
                Assert.Equal("True True True", (head.Top >= 20) + " " + (head.Height > 30) + " " + (chart.Left >= 40 && chart.Right <= page.Width - 40));
            }
        }

        /// <summary>
        /// History > Print of a reading with a long note: the note's last line stands above the row's rule (Mono measures a
        /// string's lines a little closer than its outline's, and the row took the measured height: the eighth line was struck
        /// through by the rule).
        /// </summary>
        [Fact]
        public void VitalHistoryPrintoutHoldsALongNoteInItsRow()
        {
            using (var page = PrintedPage(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                ObjectsDatabase.Exec("INSERT INTO tblPatientVitalResult (GUID, PatientGUID, VitalCode, RawResult, NumericResult1, NumericResult2, ContactGUID, "
                    + "RecordedDateTime, Note, IsModified) VALUES (@p0, @p1, 'BP', '128/84', 128, 84, '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', @p2, @p3, 0)",
                    System.Guid.NewGuid(), Ada, System.DateTime.Now.AddHours(-1), "Taken after lunch, sitting in her chair by the window; she said her head "
                    + "ached a little and asked for a glass of water before the second reading, which was the same");
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    using (PrintDialogAnswered())
                        ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.PrintExportButton>(history, "btnPrint").PerformClick();
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Empty(screen.Errors);
            })))
            {
                // The row's rule (grey, below the header's black one; drawn over the text), and the note's column, the last: no
                // black on it or just below it.
                int rule = Enumerable.Range(120, 400).First(y => page.GetPixel(60, y).R > 100 && page.GetPixel(60, y).R < 200);
                Assert.Equal(Rectangle.Empty, Ink(page, new Rectangle(650, rule, 150, 6)));
            }
        }
    }
}
