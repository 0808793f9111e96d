using System;
using System.Linq;
using System.Windows.Forms;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>The Dashboard's System Status.</summary>
    public class StatusTests
    {
        /// <summary>
        /// System Status shows the last import's age from its UTC time, which the SQLite adapter now reads (the T-SQL's
        /// DECLARE with a value, DATEDIFF and CONVERT with a style made it throw).
        /// </summary>
        [Fact]
        public void SystemStatusShowsTheLastImportsAge()
        {
            // Its Export to CSV writes the list (it did nothing: the panel gave its base no grid).
            Assert.Equal("1 Hours 30 Minutes Ago;\"Date/Time\",\"Duration\",\"Facility\",\"Type\",\"Changes Made\";0 sec.,,Upload,--",
                AdminCenter.Run<Runner>(runner => runner.LastActivity()));
        }

        public class Runner : MarshalByRefObject
        {
            public string LastActivity()
            {
                ObjectsDatabase.Exec("INSERT INTO tblImportLog (Guid, PharmacyId, ImportStartDate, FinishDateTime, ImportType, TimeStamp) "
                    + "VALUES (@p0, 1, @p1, @p1, 'Upload', datetime('now', 'localtime', '-90 minutes'))", Guid.NewGuid(), DateTime.Now);
                return AdminCenter.Screen(form => form.ShowDashboard(), (form, dashboard) =>
                {
                    AdminCenter.Find<RadPageView>(dashboard, "tabStrip").SelectedPage = AdminCenter.Find<RadPageViewPage>(dashboard, "tabSystemStatus");
                    // The other tabs count their rows in the background: the test ends once they have.
                    var clock = System.Diagnostics.Stopwatch.StartNew();
                    while (MenuAndGroupScreensTests.Runner.All(dashboard).OfType<RadPageViewPage>().Count(p => p.Text.Contains("(")) < 9 && clock.Elapsed.TotalSeconds < 30) Application.DoEvents();
                    string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "status-" + Guid.NewGuid().ToString("N") + ".csv");
                    AdminCenter.When(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Save As"), () =>
                    {
                        Form save = Application.OpenForms.Cast<Form>().First(f => f.Visible && f.Text == "Save As");
                        MenuAndGroupScreensTests.Runner.All(save).OfType<ComboBox>().Single(c => c.Text.StartsWith("System Status")).Text = csv;
                        AdminCenter.Press(save, "Save");
                    });
                    var status = AdminCenter.Find<DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.SystemStatusControl>(dashboard, "systemStatusControl");
                    AdminCenter.Find<RadDropDownButton>(status, "btnPrint").Items[0].PerformClick();
                    string[] lines = System.IO.File.Exists(csv) ? System.IO.File.ReadAllLines(csv) : new[] { "none", "," };
                    System.IO.File.Delete(csv);
                    return AdminCenter.Find<Label>(dashboard, "lblLastActivity").Text + ";" + lines[0] + ";" + lines[1].Substring(lines[1].IndexOf(',') + 1);
                });
            }
        }
    }
}
