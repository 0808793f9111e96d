using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.HelpAndPersonalJobsTests.Runner;
using static GalsaNex.Tests.Main.MenuAndGroupScreensTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// Dialogs whose OK checks the entry keep it open for a correction (Mono closed a dialog as soon as its button's
    /// result was set, before the check ran) and close with OK once it is right, as the program makes them.
    /// </summary>
    public class DialogsTests
    {
        [Fact]
        public void DialogsStayOpenForACorrection()
        {
            Assert.Equal("OK;Invalid Entry;Needs a fall review|OK;Invalid Entry|OK;Missing Title;Check the fire doors", ProgramStartTests.InProgram<Runner>(r => r.Dialogs()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// A resident's Mark for Re-Assessment with no reason, her Expected Return ending before it starts, and an
            /// new facility task with no title; each then put right.
            /// </summary>
            public string Dialogs() => SignedIn("facilityadmin", "Admin#2024", () =>
            {
                var assess = new MarkPatientAssessDialog();
                var ok = ScreenHost.Field<RadButton>(assess, "btnOK");
                string reason = null;
                string shown = Modal(assess, () => assess.ShowDialog(null, "Resident, Ada", out reason),
                    ok.PerformClick, () => { ScreenHost.Field<TextBox>(assess, "txtReason").Text = "Needs a fall review"; ok.PerformClick(); });

                var leave = new SupendTreatmentsDialog("Ada Resident", Guid.Empty) { PeriodStart = DateTime.Today, PeriodEnd = DateTime.Today.AddDays(-1), RequireEndDate = true };
                ok = ScreenHost.Field<RadButton>(leave, "btnOK");
                shown += ";" + reason + "|" + Modal(leave, leave.ShowDialog, ok.PerformClick, () => { leave.PeriodEnd = DateTime.Today.AddDays(2); ok.PerformClick(); });

                var task = new AdHocAddingOrgTaskDialog();
                ok = ScreenHost.Field<RadButton>(task, "btnOK");
                shown += "|" + Modal(task, task.ShowDialog, () => { ScreenHost.Field<RadioButton>(task, "optNew").Checked = true; ok.PerformClick(); },
                    () =>
                    {
                        ScreenHost.Field<Control>(task, "txtTitle").Text = "Check the fire doors";
                        ScreenHost.Field<Control>(task, "txtInstructions").Text = "Each door closes by itself.";
                        ok.PerformClick();
                    });
                return shown + ";" + task.TaskCluster?.Title;
            });
        }
    }
}
