using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    public partial class MainWindowTests
    {
        /// <summary>
        /// The vital History's buttons, 21 pixels high, show their text (Mono drew none on a button that low: its text
        /// layout keeps only whole lines).
        /// </summary>
        [Fact]
        public void VitalHistoryButtonsShowTheirText()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowPatientManagement();
                PatientControl residents = Residents(screen);
                ScreenHost.Field<RadPageView>(residents, "tabStripPatientProfile").SelectedPage = ScreenHost.Field<RadPageViewPage>(residents, "tabItemVitals");
                ScreenHost.Field<PatientsControl>(residents, "patientsControl").SelectPatientByGuid(Ada);
                ScreenHost.Pump(300);
                var row = ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<PatientVitals>(residents, "patientVitals1"), "tblData");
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
    }
}
