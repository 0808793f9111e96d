using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;
using static GalsaNex.Tests.Main.AdminSettingsTests.Runner;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005 Admin's Notifications and Documents, as the first data's facility administrator uses them (AdminSettingsTests'
    /// screen host answers the dialogs).
    /// </summary>
    public class AdminTests
    {
        [Fact]
        public void NotificationRuleFromTheWizardIsSavedAndListed()
        {
            Assert.Equal("Medication refused;Category: Template: Rule name:;Medication refused;;Medication refused 1",
                ProgramStartTests.InProgram<Runner>(runner => runner.NotificationRule()));
        }

        [Fact]
        public void DocumentIsAttachedToTheFacility()
        {
            Assert.Equal("Fire drill policy Policy policy.png;", ProgramStartTests.InProgram<Runner>(runner => runner.Documents()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// The Notification Center's rules: New Rule's wizard (its first template, OK) lists the rule, which its Enabled box,
            /// clicked off and on, saves; the center opened again lists it.
            /// </summary>
            public string NotificationRule() => Admin(() =>
            {
                // The program's version (the condition types are those of its version), which a domain without the program
                // as its entry assembly does not know.
                typeof(EnvironmentInfo).GetField("_appVersion", BindingFlags.Static | BindingFlags.NonPublic)
                    .SetValue(null, Assembly.Load("DortaRex.GalsaNex").GetName().Version.ToString());
                var center = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                string made = OnForm(center, () =>
                {
                    center.DisplayRulesTab();
                    Click(Named<Control>(center, "btnNewRule"));
                    MethodInfo enabledClick = typeof(NotificationCenter).GetMethod("dgvRules_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
                    for (int i = 0; i < 2; i++) enabledClick.Invoke(center, new object[] { null, new DataGridViewCellEventArgs(0, 0) });
                    return Rules(center);
                });
                var again = new NotificationCenter(EnvironmentInfo.CurrentFacility);
                return made + ";" + OnForm(again, () => { again.DisplayRulesTab(); return Rules(again); })
                    + ";" + ObjectsDatabase.Scalar("SELECT Name || ' ' || Enabled FROM NotificationRule");
            });

            static string Rules(NotificationCenter center)
                => string.Join(",", Named<DataGridView>(center, "dgvRules").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

            /// <summary>Admin > Documents of the facility: New (the file picked in its file dialog), a title, Save.</summary>
            public string Documents() => Admin(() =>
            {
                string file = Path.Combine(Path.GetTempPath(), "policy.png");
                File.WriteAllBytes(file, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
                var screen = new DocumentAttachmentsControl();
                return OnForm(screen, () =>
                {
                    screen.Init(EnvironmentInfo.CurrentFacility.OrganizationGUID, DocumentReferenceType.Facility, "Maple House");
                    Click(Named<Control>(screen, "btnNew"));
                    Named<Control>(screen, "txtTitle").Text = "Fire drill policy";
                    Click(Named<Control>(screen, "btnSave"));
                    return string.Join(",", Named<RadGridView>(screen, "grdDocuments").Rows.Select(r => r.Cells["Title"].Value + " " + r.Cells["DocumentType"].Value))
                        + " " + ObjectsDatabase.Scalar("SELECT FileName FROM tblDocumentAttachment");
                }, dialog =>
                {
                    // Mono's file dialog: the file's name typed, then Open.
                    var name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name == null) return false;
                    name.Text = file;
                    All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    return true;
                });
            });
        }
    }
}
