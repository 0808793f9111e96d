using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNexPharmacyAdmin.Forms;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Interface screen's Configure... of an added interface, cancelled: the interface's settings stay as saved.
    /// </summary>
    public class InterfaceCancelTests
    {
        /// <summary>
        /// A File Writer added with its output folder; Configure..., another folder typed and Cancel: Configure... again shows
        /// the saved folder, and its OK keeps it in the pharmacy's interface configuration.
        /// </summary>
        [Fact]
        public void CancelledInterfaceSettingsAreNotKept()
        {
            Assert.Equal("/tmp/kept;<OutputFolder>/tmp/kept<", AdminCenter.Run<Runner>(runner => runner.CancelConfigure()));
        }

        public class Runner : MarshalByRefObject
        {
            static void Configure(Control screen, string folder, string button)
            {
                AdminCenter.WhenShown<EditProviderConfig>(config =>
                {
                    var box = AdminCenter.Find<TextBox>(config, "txtOutputFolder");
                    box.Text = folder ?? box.Text;
                    config.ValidateChildren();
                    AdminCenter.Find<Button>(config, button).PerformClick();
                });
            }

            public string CancelConfigure() => AdminCenter.Screen(form => form.ShowInterface(), (form, screen) =>
            {
                AdminCenter.WhenShown<SelectItemFromListDialog>(dialog =>
                {
                    var items = AdminCenter.Find<ComboBox>(dialog, "cboItems");
                    items.SelectedItem = items.Items.Cast<DataProviderInfo>().Single(p => p.FriendlyName == "File Writer");
                    Configure(screen, "/tmp/kept", "FormOkButton");
                    AdminCenter.Find<Button>(dialog, "btnOK").PerformClick();
                });
                AdminCenter.Find<Button>(screen, "btnAddProvider").PerformClick();
                AdminCenter.Press(screen, "Save");

                Configure(screen, "/tmp/typed", "FormCancelButton");
                AdminCenter.Find<Button>(screen, "btnConfigInterface").PerformClick();
                string shown = null;
                AdminCenter.WhenShown<EditProviderConfig>(config =>
                {
                    shown = AdminCenter.Find<TextBox>(config, "txtOutputFolder").Text;
                    AdminCenter.Find<Button>(config, "FormOkButton").PerformClick();
                });
                AdminCenter.Find<Button>(screen, "btnConfigInterface").PerformClick();

                string config = PharmacyInterfaceConfigCommand.GetConfig(EnvironmentInfo.CurrentPharmacy.OrganizationGUID).InterfaceConfigXml;
                return shown + ";" + config.Substring(config.IndexOf("<OutputFolder>"), 24);
            });
        }
    }
}
