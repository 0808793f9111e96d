using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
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
            int port = GalsaNex.Tests.Providers.ProviderTestHost.FreePort();
            using (var printer = new PrintServer.PrintServer(Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N")), port))
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                try
                {
                    ObjectsDatabase.Run(() => Run((screen, trace) =>
                    {
                        ReconcileShiftChange(screen);

                        ((MainForm)screen.Window).ShowShiftChange();
                        ScreenHost.Answer<ShiftChangeHistoryDialog>(dialog =>
                        {
                            // Mono's print dialog (its form is CommonDialog's DialogForm) answered OK, with its printer.
                            var watch = new Timer { Interval = 100 };
                            watch.Tick += (s, e) =>
                            {
                                var print = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                                if (print == null) return;
                                watch.Dispose();
                                AdminSettingsTests.Runner.All(print).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                            };
                            watch.Start();
                            typeof(ShiftChangeHistoryDialog).GetMethod("btnPrint_PrintClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                            dialog.Close();
                        });
                        ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnHistory").PerformClick();
                        Assert.Empty(screen.Errors);
                    }));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                }
                // The page's texts: the strings of its PostScript text operators, joined.
                string text = string.Concat(Regex.Matches(File.ReadAllText(printer.Printed.Single()), @"\(([^()]*)\)").Cast<Match>().Select(m => m.Groups[1].Value));
                Assert.Contains("Shift Change History Log", text);
                Assert.Contains("Fran Admin", text);
                Directory.Delete(Path.GetDirectoryName(printer.Printed[0]), true);
            }
        }
    }
}
