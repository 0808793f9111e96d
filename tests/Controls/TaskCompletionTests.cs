using System;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business.Enums;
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

        /// <summary>
        /// A task added on the dashboard before the task monitor's first load (its first check runs 2 minutes after the start)
        /// is counted (the monitor's task list was still empty: it threw).
        /// </summary>
        [Fact]
        public void ATaskAddedBeforeTheMonitorsFirstLoadIsCounted()
        {
            ObjectsDatabase.Run(() =>
            {
                var monitor = (OrganizationTaskMonitor)Activator.CreateInstance(typeof(OrganizationTaskMonitor), true);
                int? all = null;
                monitor.NumberOfDueTaskHasChanged += (allTask, dueTask, overDueTask) => all = allTask;
                var task = DataPortal.Create<OrganizationTask>();
                monitor.AddNewTask(OrganizationTaskCluster.CreateAdHoc(task, DateTime.Now.AddMinutes(10), 30, 30, "Fridge temperature", ""));
                Assert.Equal(1, all);
            });
        }

        /// <summary>
        /// A task added (Add...) to a daily task, listed again and completed, leaves the daily task's overdue occurrence listed (the
        /// completion moved the schedule's last due time to the added one's, which hid every occurrence due before it).
        /// </summary>
        [Fact]
        public void AnAddedTaskCompletedLeavesTheScheduledOneDue()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("facilityadmin", "Admin#2024");
                var org = new Guid("3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02");
                var taskId = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO OrganizationTask (Id, Version, OrganizationId, Title, Description, StartDateTime, EndDateTime, IsPRN, IsOneTime, IsDeleted, RequireWitness) "
                    + "VALUES (@p0, 1, @p1, 'Sign the visitor log', '', @p2, '2099-12-31', 0, 0, 0, 0)", taskId, org, DateTime.Today.AddDays(-1));
                ObjectsDatabase.Exec("INSERT INTO OrganizationTaskSchedule (Id, Version, TaskId, RepeatCode, RepeatTimes, MaxEarlyMinutes, PastDueMinutes, RequireEachTime, IsFloatingSchedule, StartDateTime, EndDateTime) "
                    + "VALUES (@p0, 1, @p1, 'QD', @p2, 60, 60, 0, 0, @p3, '2099-12-31')", Guid.NewGuid(), taskId, "00:00", DateTime.Today.AddDays(-1));
                OrganizationTaskCluster.CreateAdHoc(DataPortal.Fetch<OrganizationTask>(new IdentityCriteria(typeof(OrganizationTask), taskId)), DateTime.Now, 60, 60, "", "");
                var added = OrganizationTaskClusterList.GetTaskClustersForOrganization(org, true, QueryingPeriodType.Now).Single(c => c.DueDateTime > DateTime.Now.AddMinutes(-5));
                added.MakeFinished(new DontNeedInputForCompletion());
                added.ApplyChanges();
                Assert.Equal(DateTime.Today.AddDays(-1) + " Overdue",
                    string.Join(",", OrganizationTaskClusterList.GetTaskClustersForOrganization(org, true, QueryingPeriodType.Now).Select(c => c.DueDateTime + " " + c.State)));
            });
        }
    }
}
