using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Controls.Notifications;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.AdminSettingsTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>005 Admin > Notifications' new rule and Admin > Settings > Info Orders Library's categories, as the facility administrator makes them.</summary>
    public class AdminNotificationsAndInfoOrdersTests
    {
        [Fact]
        public void NewNotificationRuleIsKeptRenamedAndSelected()
        {
            Assert.Equal("Refusals;;Refusals;;Refusals",
                ProgramStartTests.InProgram<Runner>(runner => runner.NotificationRule()));
        }

        /// <summary>A rule stored without its creator (the column takes null) is listed (its load threw).</summary>
        [Fact]
        public void ARuleStoredWithoutItsCreatorIsListed()
        {
            ObjectsDatabase.Run(() =>
            {
                ObjectsDatabase.Exec("INSERT INTO NotificationRule (Id, Version, Name, HtmlDescription, Enabled, OrderIndex, OrganizationId, NotificationTemplateId) "
                    + "VALUES (@p0, 1, 'Refusals', '', 1, 1, 2, '7a8b9c0d-1e2f-4a3b-8c4d-5e6f7a8b9c01')", Guid.NewGuid());
                Assert.Equal("Refusals", string.Join(",", DortaRex.GalsaNex.Objects.Business.Notifications.NotificationRules.Get(2).Select(r => r.Name)));
            });
        }

        [Fact]
        public void DateTimeParameterKeptByOkOpensAgain()
        {
            // The dialog's OK keeps a date and time as "yyyyMMdd HH:mm:00"; opened again on it, the picker shows it (the
            // parse failed and the picker was set to the earliest date, which it refuses: the dialog did not open).
            Assert.Equal("2024-01-05 14:30", ProgramStartTests.InProgram<Runner>(runner => runner.DateTimeParameter("20240105 14:30:00")));
        }

        [Fact]
        public void InfoOrdersLibraryAddsASecondCategory()
        {
            Assert.Equal("General,Diet;;2", ProgramStartTests.InProgram<Runner>(runner => runner.Categories("General", "Diet")));
        }

        [Fact]
        public void InfoOrdersNewOrderListsTheCategoriesByName()
        {
            Assert.Equal("Diet;;1", ProgramStartTests.InProgram<Runner>(runner => runner.Categories("Diet")));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// New Rule's wizard (its first template, OK), the rule renamed in the list and its row entered again; the center
            /// opened again lists it.
            /// </summary>
            public string NotificationRule() => Admin(() =>
            {
                typeof(EnvironmentInfo).GetField("_appVersion", BindingFlags.Static | BindingFlags.NonPublic)
                    .SetValue(null, Assembly.Load("DortaRex.GalsaNex").GetName().Version.ToString());
                var center = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                void Invoke(string handler) => typeof(NotificationCenter).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(center, new object[] { null, new DataGridViewCellEventArgs(1, 0) });
                string made = OnForm(center, () =>
                {
                    center.DisplayRulesTab();
                    Click(Named<Control>(center, "btnNewRule"));
                    Named<DataGridView>(center, "dgvRules").Rows[0].Cells[1].Value = "Refusals";
                    Invoke("dgvRules_CellEndEdit");
                    Invoke("dgvRules_RowEnter");
                    return Rules(center);
                }, dialog =>
                {
                    // The wizard taken with Return (its OK, the dialog's accept button).
                    if (!(dialog is DortaRex.GalsaNex.Controls.Notifications.NotificationRuleWizardDialog)) return false;
                    ScreenHost.PressReturn(dialog);
                    if (dialog.Visible) dialog.Close();
                    return true;
                });
                var again = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                return made + ";" + OnForm(again, () => { again.DisplayRulesTab(); return Rules(again); })
                    + ";" + ObjectsDatabase.Scalar("SELECT Name FROM NotificationRule");
            });

            /// <summary>The parameter editor of a date-and-time condition opened on the stored value: the picker's value.</summary>
            public string DateTimeParameter(string stored) => Admin(() =>
            {
                var type = (NotificationConditionTypeInfo)Activator.CreateInstance(typeof(NotificationConditionTypeInfo), true);
                typeof(NotificationConditionTypeInfo).GetProperty("EditorType").SetValue(type, NotificationEditorType.DateTime);
                using (var dialog = new NotificationParameterEditorDialog(null, type, "When", null, stored))
                {
                    dialog.Show();
                    ScreenHost.Pump(300);
                    return ((DateTimePicker)Named<Control>(dialog, "EditBox")).Value.ToString("yyyy-MM-dd HH:mm");
                }
            });

            static string Rules(NotificationCenter center)
                => string.Join(",", Named<DataGridView>(center, "dgvRules").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

            /// <summary>
            /// Categories made one after another through New, then the New order dialog: the categories listed, and (with one
            /// category) the names the dialog's category list shows.
            /// </summary>
            public string Categories(params string[] categories) => Admin(() =>
            {
                var screen = new AdminInfoOrdersControl();
                var names = new Queue<string>(categories);
                string offered = null;
                string made = OnForm(screen, () =>
                {
                    foreach (var _ in categories) Click(Named<Control>(Named<Control>(screen, "categoryButtons"), "ibtnNew"));
                    if (categories.Length > 1) return string.Join(",", Named<RadGridView>(screen, "categoryList").Rows.Select(r => r.Cells["CategoryName"].Value));
                    Named<RadPageView>(screen, "radTabStrip1").SelectedPage = (RadPageViewPage)Named<Control>(screen, "tpOrders");
                    Click(Named<Control>(Named<Control>(screen, "valueButtons"), "ibtnNew"));
                    return offered;
                }, dialog =>
                {
                    if (!(dialog is CreateOrdersOrCategory)) return false;
                    if (names.Count == 0)
                    {
                        offered = string.Join(",", Named<RadDropDownList>(dialog, "categorySelector").Items.Select(i => i.Text));
                        dialog.Close();
                        return true;
                    }
                    Named<RadTextBox>(dialog, "DescriptionText").Text = names.Dequeue();
                    Click(Named<Control>(dialog, "ibtnSave"));
                    return true;
                });
                return made + ";" + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblInfoCategory");
            });
        }
    }
}
