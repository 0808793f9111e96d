/*
 * Edits the one custom schedule of a schedule list through HOAListEditControl: the edit dialog
 * gets a day count that is no number, its OK is refused with a message box that a timer closes,
 * and Cancel then closes the dialog. The backing XML must end exactly as it began.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GalsaNex.Pharmacy.DataInterface.Data;
using GalsaNex.Pharmacy.DataInterface.Forms;
using GalsaNex.Pharmacy.DataInterface.UserControls;
using GalsaNex.Tests.Controls;
using Xunit;

namespace GalsaNex.Tests.PharmacyInterface
{
    /// <summary>
    /// A provider's custom schedules (SIG codes), edited in its configuration panel's list.
    /// </summary>
    public class HOAScheduleEditTests
    {
        /// <summary>
        /// An edit whose OK is refused (a day count that is no number) and then cancelled leaves the schedule as it was.
        /// </summary>
        [Fact]
        public void CancelAfterARefusedOkKeepsTheSchedule()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<SchedList><Sched><Sched>BID</Sched><Daily>Y</Daily><TimesOfDay>08:00|20:00</TimesOfDay></Sched></SchedList>");
            // HOAScheduleList is built over this document's element, so the final check compares
            // the document itself against this snapshot.
            string stored = doc.OuterXml;
            var control = new HOAListEditControl();
            control.Init(null, new HOAScheduleList(doc.DocumentElement, "Sched"), true);
            using (var host = new ScreenHost(control))
            {
                ScreenHost.Field<ListView>(control, "lvwSchedules").Items[0].Selected = true;
                // The dialog's steps are set up here, before btnEdit is clicked below, since that
                // click is what opens the dialog.
                ScreenHost.Answer<HOAScheduleEditDialog>(dialog =>
                {
                    ScreenHost.Field<RadioButton>(dialog, "optEveryNDays").Checked = true;
                    ScreenHost.Field<TextBox>(dialog, "txtNDays").Text = "two";
                    // OK's refusal shows a message box; the timer polls every 100 ms, closes the
                    // first visible one and disposes itself, so it closes only that box.
                    var refused = new Timer { Interval = 100 };
                    refused.Tick += (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null) return;
                        refused.Dispose();
                        box.Close();
                    };
                    refused.Start();
                    // With "two" as the day count, OK is refused and the dialog stays open, so
                    // Cancel is what closes it.
                    ScreenHost.Field<Button>(dialog, "btnOK").PerformClick();
                    ScreenHost.Field<Button>(dialog, "btnCancel").PerformClick();
                });
                ScreenHost.Field<Button>(control, "btnEdit").PerformClick();
            }
            Assert.Equal(stored, doc.OuterXml);
        }
    }
}
