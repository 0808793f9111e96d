using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// Screens of 005 and 006 on the Telerik stand-in, run on the first data as the program runs them: the menu
    /// bar's Pass Meds, Shift Change's group headers and the Change History dialog's groups.
    /// </summary>
    public class MenuAndGroupScreensTests
    {
        [Fact]
        public void PassMedsMenuShowsThePassesFilledAfterTheMenuBar()
        {
            Assert.Equal("AM,NOON,PM,NIGHT", ProgramStartTests.InProgram<Runner>(runner => runner.PassMedsMenu()));
        }

        [Fact]
        public void ShiftChangeHeadsEachResidentsGroupWithHerRoom()
        {
            Assert.Equal("Resident, Ada (101);Resident, Ada (101)", ProgramStartTests.InProgram<Runner>(runner => runner.ShiftChangeGroups()));
        }

        [Fact]
        public void ChangeHistorySizesEachGroupToItsHeader()
        {
            Assert.Equal("002) CHANGED  by Pharmacy Administrator (Main Street Pharmacy);True", ProgramStartTests.InProgram<Runner>(runner => runner.ChangeHistoryGroup()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>The main window's menu bar is filled before the sign-in fills its Pass Meds (MainForm.UpdateMedPassesMenu).</summary>
            public string PassMedsMenu() => SignedIn("nurse", "Nurse#2024", () =>
            {
                var form = new MainForm();
                MainForm.CurrentInstance = form;
                form.UpdateMedPassesMenu();
                // The menu bar is shown on a window of its own (the main window's Load would sign in again).
                using (var window = new Form())
                {
                    window.Controls.Add(All(form).OfType<RadMenu>().Single());
                    window.Show();
                    var passMeds = All(window).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripMenuItem>()).Single(i => i.Text == "Pass Meds");
                    passMeds.ShowDropDown();
                    passMeds.HideDropDown();
                    return string.Join(",", passMeds.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                }
            });

            /// <summary>
            /// The nurse, given the Record Shift Change right (21), counts her cart with one inventory item, grouped by last
            /// name ("{1} ({2})": the resident, then her room, an aggregate) and by room ("{2} ({3})").
            /// </summary>
            public string ShiftChangeGroups()
            {
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = '.AA......A......A....A.............A' WHERE Role = 'NURSE'");
                ObjectsDatabase.Exec("UPDATE tblTreatment SET IsInventoryItem = 1");
                ObjectsDatabase.Exec("INSERT INTO tblMedInventory (GUID, TreatmentGUID, CurrentQuantity) VALUES (@p0, '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02', 30)", Guid.NewGuid());
                return SignedIn("nurse", "Nurse#2024", () =>
                {
                    using (var form = new Form())
                    {
                        var screen = new ShiftChange(new Guid("5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02"), null);
                        form.Controls.Add(screen);
                        form.Show();
                        var sortBy = All(screen).OfType<ComboBox>().Single(c => c.Name == "cboSortBy");
                        var grid = All(screen).OfType<RadGridView>().Single();
                        var headers = new List<string>();
                        foreach (int sort in new[] { 1, 0 })
                        {
                            sortBy.SelectedIndex = sort;
                            headers.Add(((GridViewGroupRowInfo)grid.MasterTemplate.ChildRows[0]).HeaderText);
                        }
                        return string.Join(";", headers);
                    }
                });
            }

            /// <summary>The pharmacy's Change History (038 Pharmacy Conf) over one change of its phone number.</summary>
            public string ChangeHistoryGroup()
            {
                var change = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblChangeLog (GUID, ContactGuid, ObjectGuid, ObjectType, ChangeType, ChangeDateTime) VALUES (@p0, '0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', '6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Pharmacy', 'U', @p1)",
                    change, DateTime.Now.AddDays(-1));
                ObjectsDatabase.Exec("INSERT INTO tblChangeLogDetail (ChangeGUID, FieldName, FromValue, ToValue) VALUES (@p0, 'Phone', '', '555-0100')", change);
                // An older change: numbered first, listed after the newer one; the stored letters read as words (the query gave 'U').
                ObjectsDatabase.Exec("INSERT INTO tblChangeLog (GUID, ContactGuid, ObjectGuid, ObjectType, ChangeType, ChangeDateTime) VALUES (@p0, '0b6e8d3c-5f2a-4e71-8c9d-3a4b5c6d7e01', '6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01', 'Pharmacy', 'I', @p1)",
                    Guid.NewGuid(), DateTime.Now.AddDays(-2));
                return SignedIn("pharmacyadmin", "Admin#2024", () =>
                {
                    ChangeHistoryDialog.ShowHistory(null, "Main Street Pharmacy", "Pharmacy", new Guid("6f1c2b7e-4d1a-4c55-9a0e-2d7b9b1f0a01"), false);
                    using (var dialog = Application.OpenForms.OfType<ChangeHistoryDialog>().Single())
                    {
                        var group = (GridViewGroupRowInfo)All(dialog).OfType<RadGridView>().Single().MasterTemplate.ChildRows[0];
                        return group.HeaderText.Substring(0, 4) + group.HeaderText.Substring(group.HeaderText.IndexOf(']') + 1) + ";" + (group.Height > 8);
                    }
                });
            }

            internal static string SignedIn(string user, string password, Func<string> screen)
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                try
                {
                    UserPrincipal.Login(user, password, null, null, 20, true);
                    return screen();
                }
                finally
                {
                    // The login would follow the test's thread back out of the test's domain.
                    Thread.CurrentPrincipal = outside;
                }
            }

            internal static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
