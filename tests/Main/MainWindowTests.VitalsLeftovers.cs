using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>Follow-ups of 005's resident Vitals tab (Record and History).</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// An unmodified reading's modified-marker cell in the History is empty (Mono's image cell drew its red cross for
        /// a cell without image).
        /// </summary>
        [Fact]
        public void VitalHistoryShowsNoCrossForAnUnmodifiedReading()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                {
                    ScreenHost.Field<Control>(dialog, "ctlVitalsPanel").Controls.OfType<RadTextBox>().Single().Text = "120/80";
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                });
                ((RadButton)row.GetControlFromPosition(4, 0)).PerformClick();
                int red = -1;
                ScreenHost.Answer<PatientVitalHistoryDialog>(history =>
                {
                    var grid = ScreenHost.Field<RadGridView>(history, "grdData").Controls.OfType<DataGridView>().Single();
                    using (var face = new Bitmap(grid.Width, grid.Height))
                    {
                        grid.DrawToBitmap(face, new Rectangle(Point.Empty, grid.Size));
                        red = 0;
                        for (int x = 0; x < face.Width; x++)
                            for (int y = 0; y < face.Height; y++)
                            {
                                Color c = face.GetPixel(x, y);
                                if (c.R > 150 && c.G < 80 && c.B < 80) red++;
                            }
                    }
                    history.Close();
                });
                ((RadButton)row.GetControlFromPosition(5, 0)).PerformClick();
                Assert.Equal(0, red);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The Record dialog of a vital shows its Save and Cancel buttons whole (the dialog, made 350 pixels wide for the
        /// value alone, cut Save off and hid Cancel: the table's fixed columns before them take 320 pixels).
        /// </summary>
        [Fact]
        public void VitalRecordDialogShowsItsButtons()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var row = AdaVitals(screen);
                bool whole = false;
                ScreenHost.Answer<AddPatientVitalExtendedDialog>(dialog =>
                {
                    var save = ScreenHost.Field<RadButton>(dialog, "btnSave");
                    var cancel = ScreenHost.Field<RadButton>(dialog, "btnCancel");
                    whole = save.Parent.ClientRectangle.Contains(save.Bounds) && save.Parent.ClientRectangle.Contains(cancel.Bounds);
                    dialog.Close();
                });
                ((RadButton)row.GetControlFromPosition(4, 0)).PerformClick();
                Assert.True(whole);
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
