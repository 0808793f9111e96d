using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Simple.FuncRoles;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>Screens drawn through the Telerik stand-in: the recipients' pop-up, the med pass's titles.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// New Message, its organization picked, To (reached with Tab, opened with Space): the recipients' pop-up gives its Name column its width (the pop-up,
        /// sized to its columns, kept its children at their first size: Mono lays out no children of a form that sizes itself);
        /// its Selected Users list holds only the users ticked (it listed every user: the list was filtered with its filtering
        /// off), under their organization; a click on the Users group header's box ticks nothing (it threw: no user under it).
        /// </summary>
        [Fact]
        public void RecipientsPopupShowsTheNames()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                using (var dialog = new NewMessageDlg())
                using (new ScreenHost(dialog))
                {
                    var organization = ScreenHost.Field<OrganizationEntry>(dialog, "cboOrganization");
                    organization.SelectOrganizations(new[] { EnvironmentInfo.CurrentFacility.OrganizationId });
                    // Tab from Organization to To, and Space, as the keyboard opens it.
                    dialog.SelectNextControl(organization, true, true, true, true);
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(dialog.ActiveControl is ContainerControl to ? to.ActiveControl : dialog.ActiveControl, new object[] { new KeyEventArgs(Keys.Space) });
                    ScreenHost.Pump(300);
                    var popup = Application.OpenForms.OfType<UserFuncRolesPopup>().Single();
                    var form = ScreenHost.Field<UserFuncRolesFrm>(popup, "frmUserFuncRoles");
                    var name = ScreenHost.Field<ListViewDetailColumn>(form, "colName");
                    var rows = new[] { "lvItems", "lvSelection" }.Select(list => ScreenHost.Field<RadListView>(form, list).Controls.OfType<ListView>().Single().Items).ToArray();
                    System.Func<string> selected = () => string.Join(";", rows[1].Cast<ListViewItem>().Select(r => r.Text));
                    string none = selected();
                    rows[0].Cast<ListViewItem>().First(r => r.Text.Contains("Nurse")).Checked = true;
                    string nurse = selected();
                    var header = rows[0].Cast<ListViewItem>().First(r => r.Tag is ListViewDataItemGroup);
                    header.Checked = true;
                    Assert.False(header.Checked);
                    popup.Close();
                    Assert.True(name.Width >= name.MinWidth, name.Width.ToString());
                    Assert.Equal("/- Maple House;Nurse Nora", none + "/" + nurse);
                }
            }));
        }

        /// <summary>
        /// Ada's med pass: the Diagnoses title strip is drawn in its own colour (the stand-in gave its strip the parents'
        /// transparent one, which Mono draws black, under black text), and the page fills the tab control, its tabs hidden.
        /// </summary>
        [Fact]
        public void MedPassShowsItsTitlesAndNoTabs()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                var list = ScreenHost.Field<PickListItemButtonList>(OpenMedPass(screen), "pickListItemButtonList1");
                var title = ScreenHost.Field<RadStatusStrip>(list, "titleBar");
                using (var shown = new Bitmap(title.Width, title.Height))
                {
                    using (var g = Graphics.FromImage(shown)) g.CopyFromScreen(title.PointToScreen(Point.Empty), Point.Empty, title.Size);
                    Assert.NotEqual(Color.Black.ToArgb(), shown.GetPixel(title.Width - 5, title.Height / 2).ToArgb());
                }
                var tabs = ScreenHost.Field<TabControl>(list, "tabCtrlForReviewing");
                Assert.Equal(tabs.ClientRectangle, tabs.SelectedTab.Bounds);
            }));
        }
    }
}
