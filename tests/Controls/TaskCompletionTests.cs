using System;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Controls
{
    /// <summary>
    /// Completing a facility task that records no data needs no result dialog while the task is not
    /// overdue; an overdue one opens it, as it needs the reason (006 AquireInputForCompletionFactory).
    /// </summary>
    public class TaskCompletionTests
    {
        [Fact]
        public void OnlyAnOverdueTaskOpensTheResultDialog()
        {
            ObjectsDatabase.Run(() =>
            {
                var task = DataPortal.Create<OrganizationTask>();
                var notYetDue = OrganizationTaskCluster.CreateAdHoc(task, DateTime.Now.AddHours(2), 30, 30, "Fridge temperature", "");
                var due = OrganizationTaskCluster.CreateAdHoc(task, DateTime.Now.AddMinutes(10), 30, 30, "Fridge temperature", "");
                var overdue = OrganizationTaskCluster.CreateAdHoc(task, DateTime.Now.AddHours(-2), 30, 30, "Fridge temperature", "");

                Assert.IsType<DontNeedInputForCompletion>(AquireInputForCompletionFactory.Create(notYetDue));
                Assert.IsType<DontNeedInputForCompletion>(AquireInputForCompletionFactory.Create(due));
                Assert.IsType<AquireInputForCompletion>(AquireInputForCompletionFactory.Create(overdue));
            });
        }
    }
}
