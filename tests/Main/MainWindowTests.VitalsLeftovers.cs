using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core.NHibernate;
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

        /// <summary>
        /// Once the Residents screen has listed the residents, another connection may write ("database is locked" for
        /// every save until the program restarted: the review settings' reader, never closed, kept its read lock until
        /// the collector finalized it, which for an object it had kept could be a long time: here the finalizer is held).
        /// </summary>
        [Fact]
        public void ResidentsScreenLeavesTheDatabaseFreeToWrite()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                WithFinalizerHeld(() =>
                {
                    AdaVitals(screen);
                    using (var other = new SQLiteConnection(DBMgr.ConnectionString))
                    using (var write = new SQLiteCommand("BEGIN EXCLUSIVE; ROLLBACK;", other) { CommandTimeout = 1 })
                    {
                        other.Open();
                        write.ExecuteNonQuery();
                    }
                });
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>Runs the steps with the finalizer held, as the collector may keep an object it has not finalized a long time.</summary>
        internal static void WithFinalizerHeld(Action steps)
        {
            HoldFinalizer();
            try
            {
                GC.Collect();
                Assert.True(FinalizerHeld.In.WaitOne(5000));
                steps();
            }
            finally { FinalizerHeld.Go.Set(); GC.WaitForPendingFinalizers(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HoldFinalizer() => new FinalizerHeld();

        /// <summary>Its finalizer waits for Go, so that no other object is finalized meanwhile (and is out of it before the test's domain goes).</summary>
        private class FinalizerHeld
        {
            public static readonly ManualResetEvent In = new ManualResetEvent(false), Go = new ManualResetEvent(false);
            ~FinalizerHeld() { In.Set(); Go.WaitOne(); }
        }
    }
}
