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
            Assert.Equal("1 Hours 30 Minutes Ago", AdminCenter.Run<Runner>(runner => runner.LastActivity()));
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
                    return AdminCenter.Find<Label>(dashboard, "lblLastActivity").Text;
                });
            }
        }
    }
}
