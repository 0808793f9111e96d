using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Pharmacy Conf screen of the Pharmacy Admin Center: the pharmacy's settings, its interface's settings.
    /// </summary>
    public class PharmacyConfTests
    {
        /// <summary>
        /// The pharmacy's settings, edited and saved twice, are listed by Change History above an earlier change, numbered after it: each
        /// save with its own fields (a second save of the screen's pharmacy kept the first save's time, and its fields
        /// were logged with the first save as well), and no empty box tabbed through. A zone left unsaved on the screen is not given to a facility added next; a name saved is the window's title.
        /// </summary>
        [Fact]
        public void SavedSettingsAreListedByChangeHistory()
        {
            Assert.Equal("002: City,State;001: PhoneNumber;Springfield Springfield False;True EASTERN EASTERN;Pharmacy Admin Center - Main Street Pharmacy West", AdminCenter.Run<Runner>(runner => runner.SaveAndHistory()));
        }

        /// <summary>
        /// Advanced Configuration opens the settings of the pharmacy's interface (012's file monitor's panel), which OK
        /// saves in the pharmacy's interface configuration; a right-click on its Authorization Code opens the code's menu, whose
        /// Select from a User... puts the picked user's id in the box.
        /// </summary>
        [Fact]
        public void AdvancedConfigurationSavesTheInterfacesSettings()
        {
            Assert.Equal("Edit Roles... False 0 True Reports 0;File Monitor Provider /tmp;delay 1;<DelaySeconds>5</DelaySeconds>;Select from a User...,Display User assigned to this Code...;"
                + "0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01;Users False", AdminCenter.Run<Runner>(runner => runner.InterfaceSettings()));
        }

        /// <summary>
        /// Edit Roles...: Add, a title, a right ticked (View Dashboard) and Save store the pharmacy's new role with that right;
        /// Select Members... with the administrator moved to its members makes him its member.
        /// </summary>
        [Fact]
        public void EditRolesAddsARoleWithARightAndAMember()
        {
            Assert.Equal("Pass Tech True Administrator", AdminCenter.Run<Runner>(runner => runner.EditRoles()));
        }

        public class Runner : MarshalByRefObject
        {
            public string SaveAndHistory()
            {
                var change = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblChangeLog (GUID, ContactGuid, ObjectGuid, ObjectType, ChangeType, ChangeDateTime) VALUES (@p0, '0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', '6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Pharmacy', 'U', @p1)",
                    change, DateTime.Now.AddDays(-1));
                ObjectsDatabase.Exec("INSERT INTO tblChangeLogDetail (ChangeGUID, FieldName, FromValue, ToValue) VALUES (@p0, 'PhoneNumber', '', '555-0100')", change);
                return AdminCenter.Screen(form => form.ShowPharmacyAdmin(), (form, screen) =>
                {
                    var profile = MenuAndGroupScreensTests.Runner.All(screen).OfType<PharmacyProfile>().Single();
                    var save = ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(profile, "editorControl1"), "ibtnSave"), "btnAction");
                    // The empty boxes tabbed through (General Info's and Advanced Configuration's) change nothing (Mono's binding wrote
                    // "" over their null, stored and logged as changes).
                    var tabs = ScreenHost.Field<TabControl>(profile, "tabMain");
                    tabs.SelectedTab = ScreenHost.Field<TabPage>(profile, "tpConfig");
                    foreach (var box in new[] { "edServerInstanceName", "txtPharmSoftware", "txtWebAlias", "address1TextBox", "address2TextBox", "zipCodeTextBox", "txtWebSiteURL", "txtEmail", "txtUploadComputer" })
                        ScreenHost.Field<TextBox>(profile, box).DataBindings["Text"].WriteValue();
                    tabs.SelectedIndex = 0;
                    foreach (var typed in new[] { Tuple.Create("cityTextBox", "Springfield"), Tuple.Create("stateTextBox", "IL") })
                    {
                        // The box's binding writes what was typed as the box is left.
                        var box = ScreenHost.Field<TextBox>(profile, typed.Item1);
                        box.Text = typed.Item2;
                        box.DataBindings["Text"].WriteValue();
                        save.PerformClick();
                    }
                    // Saved, a city typed and cancelled, twice, is undone each time (Mono's binding begins no edit after a save or a
                    // Cancel: Cancel undid nothing); a logo picked and cancelled is no longer shown.
                    var city = ScreenHost.Field<TextBox>(profile, "cityTextBox");
                    // The logo as Change Logo... takes the picked file (Mono's file dialog is not driven here).
                    ScreenHost.Field<PictureBox>(profile, "picLogo").Image = profile.Pharmacy.CompanyLogo = new System.Drawing.Bitmap(40, 20);
                    for (int i = 0; i < 2; i++)
                    {
                        city.Text = "Shelbyville";
                        city.DataBindings["Text"].WriteValue();
                        ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(profile, "editorControl1"), "ibtnCancel"), "btnAction").PerformClick();
                    }
                    string cancelled = city.Text + " " + profile.Pharmacy.City + " " + (ScreenHost.Field<PictureBox>(profile, "picLogo").Image != null);
                    ScreenHost.Field<RadButton>(profile, "btnChangeLog").PerformClick();
                    using (var dialog = Application.OpenForms.OfType<ChangeHistoryDialog>().Single())
                    {
                        var groups = MenuAndGroupScreensTests.Runner.All(dialog).OfType<RadGridView>().Single().MasterTemplate.ChildRows.Cast<GridViewGroupRowInfo>();
                        // A change's groups by its number (its header's minute splits the two saves when they straddle one).
                        string history = string.Join(";", groups.GroupBy(g => g.HeaderText.Substring(0, 3)).Select(n => n.Key + ": "
                            + string.Join(",", n.SelectMany(g => g.ChildRows).Select(r => ((ChangeHistoryInfo)r.DataBoundItem).FieldName).OrderBy(f => f))));
                        // The Time Zone box without a zone lets the validation (the focus's leave, the window's close) pass; a
                        // zone picked is saved with the pharmacy.
                        bool left = form.ValidateChildren();
                        var name = ScreenHost.Field<TextBox>(profile, "nameTextBox");
                        name.Text = "Main Street Pharmacy West";
                        name.DataBindings["Text"].WriteValue();
                        ScreenHost.Field<TimezoneComboBox>(profile, "timezoneComboBox1").SelectedCode = "EASTERN";
                        form.ValidateChildren();
                        save.PerformClick();
                        string title = form.Text;
                        // A zone picked and left unsaved as the screen is left: a facility added next takes the zone saved.
                        ScreenHost.Field<TimezoneComboBox>(profile, "timezoneComboBox1").SelectedCode = "CENTRAL";
                        form.ValidateChildren();
                        form.ShowALCAdmin();
                        var facility = ScreenHost.Field<ALCManagementControl>(MenuAndGroupScreensTests.Runner.All(screen).OfType<ALCAdmin>().Single(), "alcManagementControl1");
                        ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(facility, "editorControl1"), "ibtnNew"), "btnAction").PerformClick();
                        return history + ";" + cancelled + ";" + left + " " + ObjectsDatabase.Scalar("SELECT TimezoneCode FROM tblOrganization WHERE GUID = '6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01'")
                            + " " + facility.ALC.TimezoneCode + ";" + title;
                    }
                });
            }

            public string EditRoles() => AdminCenter.Screen(form => form.ShowPharmacyAdmin(), (form, screen) =>
            {
                string result = null;
                AdminCenter.WhenShown<GalsaNexPharmacyAdmin.Forms.RoleMaintenance>(dialog =>
                {
                    var roles = MenuAndGroupScreensTests.Runner.All(dialog).OfType<RoleAdminControl>().Single();
                    ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(roles, "ctlEditRoles"), "ibtnNew"), "btnAction").PerformClick();
                    ScreenHost.Field<TextBox>(roles, "txtRoleName").Text = "Pass Tech";
                    ScreenHost.Field<RadPageView>(roles, "radTabStrip1").SelectedPage = ScreenHost.Field<RadPageViewPage>(roles, "tpPermissions");
                    ScreenHost.Field<ListView>(roles, "lvwPermissions").Items.Cast<ListViewItem>().Single(i => (global::GalsaNex.Security.SecurityRight)i.Tag == global::GalsaNex.Security.SecurityRight.ViewDashboard).Checked = true;
                    ScreenHost.Field<RadButton>(roles, "btnSave").PerformClick();
                    AdminCenter.WhenShown<TwoWaySelectionDialog>(members =>
                    {
                        ScreenHost.Field<RadListView>(members, "lvwLefttems").Items.Single(i => i.Text.StartsWith("Administrator")).Selected = true;
                        ScreenHost.Field<RadButton>(members, "btnRight").PerformClick();
                        ScreenHost.Field<RadButton>(members, "btnOK").PerformClick();
                    });
                    ScreenHost.Field<RadButton>(roles, "btnSelectMembers").PerformClick();
                    var role = DortaRex.GalsaNex.Objects.Business.Security.Role.Get(new Guid(ObjectsDatabase.Scalar("SELECT Id FROM Role WHERE Title = 'Pass Tech'")));
                    result = role.Title + " " + role.GetIsAllowed(global::GalsaNex.Security.SecurityRight.ViewDashboard) + " "
                        + string.Join(",", GetUsersForRoleCommand.GetUsersInfo(role).Select(c => c.LastName));
                    dialog.Close();
                });
                AdminCenter.Press(screen, "Edit Roles...");
                return result;
            });

            public string InterfaceSettings()
            {
                // The administrator's role without Edit Roles (its 15th right): Edit Roles... is greyed, its text drawn grey (the
                // stand-in drew it in a shade of the white behind it, near black, as if on); nor any report: Reports lists none.
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = '....AA...AAA..............AAAA...........A.A..A', AllowAllReports = 0 WHERE Role = 'PHARMADMIN'");
                return AdminCenter.Screen(form => form.ShowPharmacyAdmin(), (form, screen) =>
            {
                var edit = MenuAndGroupScreensTests.Runner.All(screen).OfType<RadButton>().Single(b => b.Text == "Edit Roles...");
                var shades = ScreenHost.Shades(edit);
                string folder = null, roles = "Edit Roles... " + edit.Enabled + " " + shades.Count(b => b < 0.5f) + " " + (shades.Count(b => b < 0.9f) > 10)
                    + " Reports " + ScreenHost.Field<RadMenuItem>(form, "mnuReports").Items.Count + ";";
                AdminCenter.When(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "File Monitor Provider"), () =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().Single(f => f.Text == "File Monitor Provider");
                    var panel = MenuAndGroupScreensTests.Runner.All(dialog).OfType<UserControl>().Single();
                    folder = ScreenHost.Field<TextBox>(panel, "txtMonitorFolder").Text;
                    // A delay of 0 typed and left: the monitor's timer takes no 0 interval (the service's file monitor
                    // scanned once and never again), so the box keeps 1 at least.
                    var delay = ScreenHost.Field<NumericUpDown>(panel, "numDelaySeconds");
                    delay.Text = "0";
                    dialog.ValidateChildren();
                    folder += ";delay " + delay.Value;
                    delay.Value = 5;
                    AdminCenter.Press(dialog, "OK");
                });
                var profile = MenuAndGroupScreensTests.Runner.All(screen).OfType<PharmacyProfile>().Single();
                ScreenHost.Field<TabControl>(profile, "tabMain").SelectedTab = ScreenHost.Field<TabPage>(profile, "tpConfig");
                AdminCenter.Press(screen, "Settings...");
                string config = PharmacyInterfaceConfigCommand.GetConfig(EnvironmentInfo.CurrentPharmacy.OrganizationGUID).InterfaceConfigXml;
                // The right-click's message to the Authorization Code box: the menu it opens (Mono's TextBox showed its own
                // Cut/Copy/Paste menu instead, emptied here as it opens so that it closes at once).
                var code = ScreenHost.Field<TextBox>(profile, "txtAuthCode");
                string opened = null;
                var editMenu = (ContextMenu)typeof(TextBox).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(code);
                editMenu.Popup += (s, e) => { opened += "Cut/Copy/Paste"; editMenu.MenuItems.Clear(); };
                code.ContextMenuStrip.Opening += (s, e) => opened += string.Join(",", code.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(code, new object[] { Message.Create(code.Handle, 0x7B /* WM_CONTEXTMENU */, code.Handle, new IntPtr(-1)) });
                code.ContextMenuStrip.Close();
                AdminCenter.WhenShown<SelectItemFromListDialog>(dialog =>
                {
                    AdminCenter.Find<ComboBox>(dialog, "cboItems").SelectedItem = "pharmacyadmin";
                    AdminCenter.Press(dialog, "OK");
                });
                code.ContextMenuStrip.Items[0].PerformClick();
                string result = roles + "File Monitor Provider " + folder + ";" + config.Substring(config.IndexOf("<DelaySeconds>"), 30) + ";" + opened + ";" + code.Text;
                // Nor Edit Users: Facilities opens (it met the alert 'not authorized (EditUsers)'), its Users tab greyed.
                form.ShowALCAdmin();
                return result + ";Users " + ScreenHost.Field<Control>(MenuAndGroupScreensTests.Runner.All(form).OfType<ALCAdmin>().Single(), "alcUserAdmin1").Enabled;
            });
            }
        }
    }
}
