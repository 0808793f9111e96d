using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's intake/output, once Facility Settings turns it on, on the first data's resident.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Ada's Intake/Output tab: fluids of 240 ml recorded, then edited (showing 240) to 300 ml, are stored and listed with
        /// the volume typed (the volume box's Value binding writes back on its ValueChanged, which 006's NumericTextBox lacked:
        /// 0 ml). A bowel activity recorded is listed too (the list read the intake/output table alone).
        /// </summary>
        [Fact]
        public void IntakeOutputStoresTheVolumeTyped()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                PatientControl residents = AdasPage(screen, alc => alc.EnableIntakeOutput = true, "tabStripPatientProfile", "tabIntakeOutput");
                var records = ScreenHost.Field<PatientIntakeOutputControl>(residents, "ctlPatientIntakeOutputControl");
                var shown = new System.Collections.Generic.List<string>();
                foreach (var (button, volume) in new[] { ("btnRecordIntakeOutput", "240"), ("btnViewEditRecord", "300") })
                {
                    ScreenHost.Answer<RecordIntakeOutputDialog>(dialog =>
                    {
                        shown.Add(ScreenHost.Field<NumericTextBox>(dialog, "txtIntakeFluidVolume").Text);
                        ScreenHost.Field<NumericTextBox>(dialog, "txtIntakeFluidVolume").Text = volume;
                        ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    });
                    ScreenHost.Field<RadButton>(records, button).PerformClick();
                    ScreenHost.Pump(300);
                    Assert.Equal(volume, ObjectsDatabase.Scalar("SELECT VolumeInML FROM PatientIntakeOutput"));
                    var list = ScreenHost.Field<RadGridView>(records, "lstRecords").Controls.OfType<DataGridView>().Single();
                    Assert.Equal(volume + " ml", list.Rows.Cast<DataGridViewRow>().Single().Cells[list.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Volume").Index].FormattedValue);
                }
                Assert.Equal("0,240", string.Join(",", shown));
                // Record Bowel Activity saved as it opens (no witness picked: its list leaves out the default, None).
                ScreenHost.Answer<EditBowelItemDialog>(dialog =>
                {
                    ScreenHost.Field<RadDropDownList>(dialog, "cbSizeAmount").SelectedValue = DortaRex.GalsaNex.Objects.Business.BowelMovement.SizeType.Medium;
                    ScreenHost.Field<RadButton>(dialog, "btnSave").PerformClick();
                    if (dialog.Visible) dialog.Close();
                });
                ScreenHost.Field<RadButton>(records, "btnRecordBowelActivity").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("None", ObjectsDatabase.Scalar("SELECT WitnessCode FROM PatientBowelResult"));
                var rows = ScreenHost.Field<RadGridView>(records, "lstRecords").Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, rows.Rows.Count);
                // The bowel activity's row shows its size as its amount (the list's column, read as the intake's number, showed 0).
                Assert.Contains("Medium", rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[rows.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Amount").Index].FormattedValue));
                // Show: Output clicked in its list leaves Intake ticked and lists the fluids alone, also once the list is opened again
                // (Mono's box picked the item that the selection shown begins with, Intake, as the list opened or closed).
                var show = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.CustomDropDownList>(records, "cbFilter");
                show.DroppedDown = true;
                ScreenHost.Pump(300);
                var popup = (Control)typeof(ComboBox).GetField("listbox_ctrl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(show);
                var click = new MouseEventArgs(MouseButtons.Left, 1, 20, show.ItemHeight + show.ItemHeight / 2, 0);
                foreach (var name in new[] { "OnMouseDown", "OnMouseUp" })
                    popup.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(popup, new object[] { click });
                ScreenHost.Pump(300);
                show.DroppedDown = true;
                ScreenHost.Pump(300);
                show.DroppedDown = false;
                Assert.Equal("Intake;True,False;1", ScreenHost.Field<string>(show, "_text") + ";" + string.Join(",", show.Items.Select(i => i.Selected)) + ";"
                    + ScreenHost.Field<RadGridView>(records, "lstRecords").Controls.OfType<DataGridView>().Single().Rows.Count);
                // Charting > Intake/Output, no resident given: the resident picker stands in its wide column.
                using (var dialog = new RecordIntakeOutputDialog((System.Guid?)null, null))
                {
                    dialog.Show();
                    ScreenHost.Pump(300);
                    Assert.InRange(ScreenHost.Field<RadDropDownList>(dialog, "cboResident").Left, 0, ScreenHost.Field<Label>(dialog, "lblResident").Right + 10);
                }
                Assert.Empty(screen.Errors);
            }));
        }
    }
}
