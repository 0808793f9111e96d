using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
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
        /// Shift Change > History > Print, once a shift change is signed, on the print server stand-in's printer: the page has
        /// the history's text, its title (its glossary term applied) and its row (each text was clipped to its measured
        /// rectangle, which Mono's printer graphics placed at another scale than the text: the page had its lines only).
        /// </summary>
        [Fact]
        public void ShiftChangeHistoryPrintsItsRows()
        {
            // Ink where the title and the row's user (Fran Admin) are.
            using (var page = PrintShiftChangeHistory())
            {
                Assert.False(Ink(page, new Rectangle(300, 50, 250, 20)).IsEmpty);
                Assert.False(Ink(page, new Rectangle(450, 104, 100, 15)).IsEmpty);
            }
        }

        /// <summary>Shift Change counted and signed, then its History > Print on the print server stand-in's printer: the page it got.</summary>
        private static Bitmap PrintShiftChangeHistory()
        {
            return PrintedPage(() => Run((screen, trace) =>
            {
                string menu = null;
                ReconcileShiftChange(screen);

                ((MainForm)screen.Window).ShowShiftChange();
                ScreenHost.Answer<ShiftChangeHistoryDialog>(dialog =>
                {
                    using (PrintDialogAnswered())
                    {
                        // Print pressed on its arrow (its menu, Export to CSV, and no print: the stand-in raised no arrow press,
                        // so each press printed), then on its face.
                        var button = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.PrintExportButton>(dialog, "btnPrint");
                        foreach (int x in new[] { button.Width - 6, 6 })
                        {
                            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
                            button.PerformClick();
                            menu = menu ?? button.IsPopupOpen + " " + string.Join(",", ScreenHost.Field<ContextMenuStrip>(button.DropDownButtonElement.DropDownMenu, "strip").Items.Cast<ToolStripItem>().Select(i => i.Text));
                            button.HideDropDown();
                        }
                    }
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnHistory").PerformClick();
                Assert.Equal("True Export to CSV", menu);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>Mono's print dialog (its form is CommonDialog's DialogForm) answered OK, with its printer, while the timer lives.</summary>
        private static Timer PrintDialogAnswered()
        {
            var watch = new Timer { Interval = 100 };
            watch.Tick += (s, e) =>
            {
                var print = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (print == null) return;
                AdminSettingsTests.Runner.All(print).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            watch.Start();
            return watch;
        }

        /// <summary>
        /// The one page the test prints (run in a domain of its own over the first data) on the print server stand-in's printer,
        /// rendered by Ghostscript at 100 dots an inch: a dot a page unit (1/100 inch).
        /// </summary>
        private static Bitmap PrintedPage(Action test)
        {
            int port = GalsaNex.Tests.Providers.ProviderTestHost.FreePort();
            using (var printer = new PrintServer.PrintServer(Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N")), port))
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                try
                {
                    // On a thread of its own: libcups keeps, a thread, the print server it reached first (another test's).
                    Exception failure = null;
                    var thread = new System.Threading.Thread(() => { try { ObjectsDatabase.Run(test); } catch (Exception ex) { failure = ex; } });
                    thread.SetApartmentState(System.Threading.ApartmentState.STA);
                    thread.Start();
                    thread.Join();
                    if (failure != null) throw failure;
                }
                finally
                {
                    Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                }
                string page = printer.Printed.Single() + ".png";
                var gs = new ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pnggray -r100 -sOutputFile=" + page + " " + printer.Printed[0]) { UseShellExecute = false };
                Process.Start(gs).WaitForExit();
                var png = new Bitmap(new MemoryStream(File.ReadAllBytes(page)));
                Directory.Delete(Path.GetDirectoryName(page), true);
                return png;
            }
        }
    }
}
