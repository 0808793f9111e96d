using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// A facility added on the Pharmacy Admin Center's Facilities screen (Oak Lodge): its users and residents.
    /// </summary>
    public class NewFacilityTests
    {
        /// <summary>
        /// Oak Lodge has no roles of its own: its Users tab offers the built-in ones (the first data had none, and the
        /// role picker opened empty), no user is bound or shown while it lists none, and a user saved with one signs in with its rights.
        /// With Maple House and Oak Lodge both requiring a physical ID, Oak Lodge's users shown after Maple House's take a
        /// Scan ID (the Scan ID box, still bound for Maple House, was bound again: 'The binding is already in the collection').
        /// A user restricted by resident is offered Oak Lodge's residents (Maple House's, listed before, were kept).
        /// </summary>
        [Fact]
        public void NewFacilitysUserIsGivenABuiltInRoleAndSignsInWithIt()
        {
            ObjectsDatabase.Run(() =>
            {
                using (var screen = OakLodge(out ALCAdmin admin, "tpUsers"))
                {
                    var users = ScreenHost.Field<ManageUsers>(admin, "alcUserAdmin1");
                    ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET RequirePhysicalID = 1");
                    // Fran, shown first on Maple House's users, is restricted to its residents (her list shows Ada).
                    ObjectsDatabase.Exec("UPDATE Users SET RestrictionTypeCode = 'P' WHERE UserName = 'facilityadmin'");
                    var facilities = ScreenHost.Field<ListBox>(admin, "organizationListListBox");
                    foreach (var facility in new[] { "Maple House", "Oak Lodge" })
                    {
                        facilities.SelectedIndex = facilities.FindStringExact(facility);
                        ScreenHost.Pump(300);
                    }
                    Assert.Equal("Oak Lodge", users.Alc.Name);
                    // No user is bound while Oak Lodge lists none (the pharmacy's administrator, listed before, stayed bound and editable).
                    Assert.Null(users.User);
                    Assert.Equal("", ScreenHost.Field<TextBox>(users, "usernameTextBox").Text + ScreenHost.Field<TextBox>(users, "firstNameTextBox").Text);
                    Press(users, "ibtnNew");
                    foreach (var field in new[] { "firstNameTextBox:Olive", "lastNameTextBox:Oak", "txtInitials:OO", "usernameTextBox:oliveoak", "tbPassword:Olive#2024", "tbReenterPassword:Olive#2024", "ScanIDTextbox:OO1" })
                        ScreenHost.Field<TextBox>(users, field.Split(':')[0]).Text = field.Split(':')[1];
                    // The Scan ID's binding writes as the box is left.
                    ScreenHost.Field<TextBox>(users, "ScanIDTextbox").DataBindings["Text"].WriteValue();
                    ScreenHost.Field<PerformedByControl>(users, "ctlRolesTeams").AllRoles.Single(r => r.Name == "Pharmacy Data Entry").Selected = true;
                    // Restricted by resident, she is offered Oak Lodge's residents (none), not Maple House's Ada.
                    ScreenHost.Field<CheckBox>(users, "chkRestrictUser").Checked = true;
                    Assert.Empty(ScreenHost.Field<ListView>(users, "lvRestrictions").Items.Cast<ListViewItem>().Select(i => i.Text));
                    ScreenHost.Field<CheckBox>(users, "chkRestrictUser").Checked = false;
                    Press(users, "ibtnSave");
                    Assert.Empty(screen.Errors);
                }
                Assert.Equal("OO1", ObjectsDatabase.Scalar("SELECT PhysicalID FROM Users WHERE UserName = 'oliveoak'"));
                Assert.True(UserPrincipal.Login("oliveoak", "Olive#2024", null, null, 20, true));
                Assert.True(UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditResidents));
            });
        }

        /// <summary>
        /// On Oak Lodge's Residents tab, a new resident's empty Cart box lets the focus go: Mono's binding wrote the empty
        /// selection into the resident's cart on leaving it, failed, and cancelled the leave, so no click or key got out.
        /// </summary>
        [Fact]
        public void NewFacilitysEmptyCartBoxLetsTheFocusGo()
        {
            ObjectsDatabase.Run(() =>
            {
                using (var screen = OakLodge(out ALCAdmin admin, "tpResidents"))
                {
                    var residents = ScreenHost.Field<ALCResidentManagementControl>(admin, "alcResidentManagementControl1");
                    Press(residents, "ibtnNew");
                    ScreenHost.Field<ComboBox>(residents, "cmbCartList").Focus();
                    ScreenHost.Field<TextBox>(residents, "firstNameTextBox").Focus();
                    ScreenHost.Pump(300);
                    Assert.True(ScreenHost.Field<TextBox>(residents, "firstNameTextBox").Focused);
                    Assert.Empty(screen.Errors);
                }
            });
        }

        /// <summary>Signs in as the pharmacy's administrator, adds Oak Lodge on the Facilities screen, which keeps it selected, and opens the given tab.</summary>
        static ScreenHost OakLodge(out ALCAdmin admin, string tab)
        {
            ScreenHost.SignIn("pharmacyadmin", "Admin#2024");
            ControlsCommon.InitControls(EnvironmentInfo.CurrentPharmacy);
            admin = new ALCAdmin(EnvironmentInfo.CurrentPharmacy);
            var screen = new ScreenHost(admin);
            var profile = ScreenHost.Field<ALCManagementControl>(admin, "alcManagementControl1");
            Press(profile, "ibtnNew");
            ScreenHost.Field<TextBox>(profile, "nameTextBox").Text = "Oak Lodge";
            ScreenHost.Field<TextBox>(profile, "pharmacyALCCodeTextBox").Text = "OAK";
            Press(profile, "ibtnSave");
            // The saved facility stays selected and shown (the list's selection was cleared, the first facility shown).
            Assert.Equal("Oak Lodge", ScreenHost.Field<ListBox>(admin, "organizationListListBox").Text);
            Assert.Equal("Oak Lodge", profile.ALC.Name);
            ScreenHost.Field<TabControl>(admin, "tabControl1").SelectedTab = ScreenHost.Field<TabPage>(admin, tab);
            ScreenHost.Pump(300);
            return screen;
        }

        static void Press(Control editor, string button)
        {
            ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(editor, "editorControl1"), button), "btnAction").PerformClick();
            ScreenHost.Pump(300);
        }
    }
}
