using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>Leaving a lookup box with Tab, as the facility administrator.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// A drug name not in the Medication box's list, left with Tab (which its list's drop-down takes): the order keeps
        /// the name, the Strength box takes the focus, and no drop-down holds the keyboard (Mono's kept it: the keys went to
        /// the closed list, or nowhere, and a dialog opened from the box ended the program). A Show All drug left with Tab is
        /// linked (the focus moved before the list closed dropped the full list: NullReferenceException). A new name left by
        /// a click on another box is kept.
        /// </summary>
        [Fact]
        public void TabLeavesTheMedicationBoxWithANewName()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TreatmentEditControl edit = NewMedication(AdasOrders(screen));
                Control medication = ScreenHost.Field<Control>(edit, "_currentCtl");
                var lookup = ScreenHost.Field<DrugLookupBox>(medication, "txtDrugNameLookup");
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Focus();
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Text = "Q";
                ScreenHost.Pump(300);
                ScreenHost.Field<TextBox>(lookup, "txtEntryForDrop").Text = "Qwertine";
                var popup = ScreenHost.Field<ToolStripDropDown>(lookup, "_popup");
                typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { Keys.Tab });
                ScreenHost.Pump(300);
                Assert.Equal("Qwertine", edit.Treatment.Description);
                Assert.True(ScreenHost.Field<TextBox>(medication, "DrugStrengthTextBox").Focused);
                Assert.Null(typeof(Application).GetProperty("KeyboardCapture", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null));
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Text = "Insul";
                ScreenHost.Pump(300);
                typeof(DrugLookupBox).GetMethod("lblShowAll_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lookup, new object[] { null, System.EventArgs.Empty });
                typeof(ToolStripDropDown).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(popup, new object[] { Keys.Tab });
                ScreenHost.Pump(300);
                Assert.Equal("100 UNIT/ML", ScreenHost.Field<TextBox>(medication, "DrugStrengthTextBox").Text);
                // A new name left by a click on another box is kept too (the binding read the box under the drop-down: 'Z').
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Focus();
                ScreenHost.Field<TextBox>(lookup, "txtEntry").Text = "Z";
                ScreenHost.Pump(300);
                ScreenHost.Field<TextBox>(lookup, "txtEntryForDrop").Text = "Zinc tablet";
                ScreenHost.Field<TextBox>(medication, "DrugStrengthTextBox").Focus();
                ScreenHost.Pump(300);
                Assert.Equal("Zinc tablet", edit.Treatment.Description);
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
