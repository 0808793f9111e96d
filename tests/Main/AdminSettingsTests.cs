using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.FaceSheet.Configuration;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.MedPass.Configuration;
using DortaRex.GalsaNex.Controls.OrderMgmt;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>
    /// 005 Admin > Settings, as the facility administrator of the first data uses each screen: an entry added, edited
    /// and listed. A dialog a screen opens is answered (Yes or OK) and its words end the result.
    /// </summary>
    public class AdminSettingsTests
    {
        [Fact]
        public void OrdersLibraryMakesATemplateOfEachKindAndEditsOne()
        {
            Assert.Equal("Agitation plan Behavior,BP check Vital Sign,Pain relief Medication,Wound dressing Treatment;Take with food Pain relief;True;"
                + "Agitation,Blood pressure,Change dressing,Ibuprofen 200 mg tablet,Lisinopril 10 mg tablet;Agitation,Blood pressure,Change dressing,Ibuprofen 200 mg tablet Take with food;4;0;",
                ProgramStartTests.InProgram<Runner>(runner => runner.OrdersLibrary()));
        }

        [Fact]
        public void AdlLibraryMakesAnItemOfAService()
        {
            Assert.Equal("Shower Assisted shower ADL [Bathing] Family: Daughter Jo Y Family: Daughter Jo;4 inside;Assisted shower;[Bathing];", ProgramStartTests.InProgram<Runner>(runner => runner.AdlLibrary()));
        }

        [Fact]
        public void InfoOrdersLibraryAddsAnOrderToACategory()
        {
            Assert.Equal("Diet: Low sodium diet (MAR, Med Pass) Low sodium diet A order with the same name already exists.;0 Diet;A order with the same name already exists.", ProgramStartTests.InProgram<Runner>(runner => runner.InfoOrdersLibrary()));
        }

        [Fact]
        public void DropDownMenusSiteIsAddedAndEdited()
        {
            Assert.Equal("LA - Left arm (upper);True Refused Refused;MOOD Values: H,S H=Happy,S=Sad;Fridge Fridge MessageBoxOK 1Fridge,3Lights,4Cold;Received med flag with the same name already existsTrue;True;True 08:00 False -------------- True 08:00;14:00-16:30 AFTERNOON AFTERNOON;True 08:00;The time '' is used in some schedules.\nDo you want to update these schedules?Returned to Main Street Pharmacy Co0;0;0;0;0 Saved;", ProgramStartTests.InProgram<Runner>(runner => runner.Sites()));
        }

        /// <summary>
        /// Carts: a new cart made the default with its room range reversed, Save refused, Cancel; another cart saved: the
        /// first data's cart is still the default (the refused save had cleared its flag, and the next save stored that).
        /// </summary>
        [Fact]
        public void CartRefusedAsDefaultLeavesTheDefaultCart()
        {
            Assert.Equal("Cart 1;Min room number must precede max room number.", ProgramStartTests.InProgram<Runner>(runner => runner.CartRefusedAsDefault()));
        }

        [Fact]
        public void VitalAddedThenCancelledIsNotStored()
        {
            Assert.Equal("MOOD;", ProgramStartTests.InProgram<Runner>(runner => runner.VitalCancelled()));
        }

        [Fact]
        public void FaceSheetDesignShowsTheFacilitysFields()
        {
            Assert.Equal("True;Primary Physician;Emergency Contact;", ProgramStartTests.InProgram<Runner>(runner => runner.FaceSheetDesign()));
        }

        [Fact]
        public void InterventionSavedThenPickedShowsItsDescription()
        {
            Assert.Equal("no row;WL Take for a walk;<None>|Take for a walk,<None>;1;These changes will affect all historical data. Continue?|This intervention is in use. You cannot remove it.", ProgramStartTests.InProgram<Runner>(runner => runner.Interventions()));
        }

        /// <summary>
        /// A behavior order's intervention box, on the facility's list (it has no custom entry), gives the intervention typed
        /// in, then the first one picked (the typed one was read as none, and the pick as the next one listed).
        /// </summary>
        [Fact]
        public void BehaviorInterventionBoxGivesTheTypedThenThePickedIntervention()
        {
            Assert.Equal("Sing a song|Redirect;", ProgramStartTests.InProgram<Runner>(runner => runner.InterventionTypedThenPicked()));
        }

        [Fact]
        public void InterventionPickedAfterNewIsEdited()
        {
            Assert.Equal("WL Take a long walk;These changes will affect all historical data. Continue?", ProgramStartTests.InProgram<Runner>(runner => runner.InterventionPickedAfterNew()));
        }

        [Fact]
        public void SideEffectIsAddedAndEdited()
        {
            const string edited = "Drowsiness in the daytime, with dizziness on standing and blurred vision";
            Assert.Equal(edited + ",Rash;9999;True;True;True;|" + edited + ",Rash;", ProgramStartTests.InProgram<Runner>(runner => runner.SideEffects(edited)));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// A category, then a template of each kind the Add New buttons make (their titles, descriptions and, for a vital
            /// sign, what to record, for a behaviour its first intervention), each saved; then the medication's instructions edited, cancelled, edited
            /// again and saved (its title kept). The first intervention box of the
            /// behaviour editor settles at one height (it and its table cell undid each other's height under Mono).
            /// Then Ada's Manage Orders, Add > From Library...: the four ticked, Add makes her an order of each (the templates stay), starting at the top of the hour.
            /// </summary>
            public string OrdersLibrary() => Admin(() =>
            {
                var screen = new AdminOrderTemplatesControl(OrderTemplateCategoryGroup.Order);
                string library = OnForm(screen, () =>
                {
                    var editor = NewTemplates(screen, "Pain", ("btnNewMedTreatment", "Pain relief", "Ibuprofen 200 mg tablet"),
                        ("btnNewVitalsTreatment", "BP check", "Blood pressure"), ("btnNewPhysicalTreatment", "Wound dressing", "Change dressing"),
                        ("btnNewBehaviorTreatment", "Agitation plan", "Agitation"));
                    var templates = Named<ListView>(screen, "lvwTreatments");
                    string listed = string.Join(",", templates.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text));
                    var behaviour = templates.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "Agitation plan");
                    if (behaviour == null) return listed;
                    behaviour.Selected = true;
                    // A box still resized after 20 resizes in all is taken off its table (they would go on without end).
                    int resized = 0;
                    foreach (var box in All(screen).OfType<InterventionComboBox>().ToList())
                        box.Resize += (s, e) => { if (++resized >= 20) box.Parent?.Controls.Remove(box); };
                    Application.DoEvents();
                    bool settled = resized < 20;
                    templates.Items.Cast<ListViewItem>().First(i => i.Text == "Pain relief").Selected = true;
                    // An edit cancelled keeps the template's title (Cancel emptied it, and the next save stored the description).
                    editor.Treatment.Instructions = "Take with water";
                    Click(Named<Control>(editor, "btnCancel"));
                    editor.Treatment.Instructions = "Take with food";
                    editor.Save();
                    return listed + ";" + ObjectsDatabase.Scalar("SELECT t.Instructions || ' ' || o.OrderTitle FROM tblTreatment t JOIN tblOrderTemplate o ON o.TreatmentGUID = t.GUID"
                        + " WHERE t.Description = 'Ibuprofen 200 mg tablet'") + ";" + settled;
                });
                var orders = new PatientTreatmentsControl { Patient = ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(DortaRex.GalsaNex.Objects.ReadOnly.PatientList.Filter.Active)[0] };
                return library + OnForm(orders, () =>
                {
                    ScreenHost.Field<ContextMenuStrip>(orders, "mnuAddNew").Items.Cast<ToolStripItem>().Single(i => i.Text == "From Library...").PerformClick();
                    return string.Join(",", Named<ListView>(orders, "lvwOrders").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t)) + ";"
                        + ObjectsDatabase.Scalar("SELECT group_concat(d, ',') FROM (SELECT TRIM(Description || ' ' || COALESCE(Instructions, '')) AS d FROM tblTreatment"
                        + " WHERE PatientGUID = '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02' AND Description <> 'Lisinopril 10 mg tablet' ORDER BY d)") + ";"
                        + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblOrderTemplate o JOIN tblTreatment t ON t.GUID = o.TreatmentGUID WHERE t.PatientGUID = '00000000-0000-0000-0000-000000000000'") + ";"
                        // Her new orders start at the top of the hour, as a new order of Add does (so that hour's dose is in the pass).
                        + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblTreatment WHERE PatientGUID = '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02' AND strftime('%M:%f', StartDate) <> '00:00.000'");
                }, dialog =>
                {
                    if (!(dialog is AddOrderTemplatesDialog)) return false;
                    Click(Named<Control>(dialog, "btnSelectAll"));
                    Click(Named<Control>(dialog, "btnOK"));
                    return true;
                });
            });

            /// <summary>
            /// The ADL library (a facility that tracks ADLs): a service, an ADL item of it; then the resident's ADLs tab, Pick from
            /// List...: Add ADL Orders shows its four buttons inside (they were added at the base dialog's size and carried past
            /// its edges), and Select All, Add makes her order of the item.
            /// </summary>
            public string AdlLibrary() => Admin(() =>
            {
                // The services an ADL order's Service box offers (read through the data cache), as an ADL order opened before reads them.
                Func<string> services = () => string.Join(",", DataCache.GetTemplateCategories((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization, OrderTemplateCategoryGroup.ADL).Select(c => c.CategoryName));
                services();
                var screen = new AdminOrderTemplatesControl(OrderTemplateCategoryGroup.ADL);
                string library = OnForm(screen, () =>
                {
                    var editor = NewTemplates(screen, "Bathing", ("btnNewADLTreatment", "Shower", "Assisted shower"));
                    var item = Named<ListView>(screen, "lvwTreatments").Items.Cast<ListViewItem>().Single();
                    // Opened again, Done by ticked, Family with her name typed in its popup, saved: both stored (only the tick was).
                    item.Selected = true;
                    Named<CheckBox>(editor, "chkGivenBy").Checked = true;
                    using (var popup = Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Simple.ResponsibleParty.ResponsiblePartyPopup>().Single())
                        Named<TextBox>(popup, "txtFamilyDesc").Text = "Daughter Jo";
                    editor.Save();
                    item = Named<ListView>(screen, "lvwTreatments").Items.Cast<ListViewItem>().Single();
                    item.Selected = true;
                    return item.Text + " " + item.SubItems[1].Text + " " + item.SubItems[2].Text + " [" + services() + "] "
                        + All(editor).OfType<DortaRex.GalsaNex.Controls.Simple.GivenByControl>().Single().Text + " " + ObjectsDatabase.Scalar("SELECT SelfAdminister || ' ' || ifnull(ResponsiblePartyType, '-') || ': ' || ifnull(ResponsiblePartyName, '-') FROM tblTreatment WHERE OrderTypeCode = 'A'");
                });
                var adls = new ADLOrdersControl { Patient = ((AssistedLivingCenter)EnvironmentInfo.CurrentOrganization).GetPatientList(DortaRex.GalsaNex.Objects.ReadOnly.PatientList.Filter.Active)[0] };
                int inside = 0;
                return library + OnForm(adls, () =>
                {
                    Click(Named<Control>(adls, "btnPick"));
                    return inside + " inside;" + ObjectsDatabase.Scalar("SELECT group_concat(Description) FROM tblTreatment WHERE OrderTypeCode = 'A' AND PatientGUID = '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02'")
                        + ";" + string.Join(",", PickList.GetForPatient(adls.Patient.PatientGUID, Guid.Empty, false, DateTime.Today, DateTime.Today.AddDays(1).AddSeconds(-1), 0, PickList.TypeFilter.ALL)
                            .Where(i => i.TypeOfTreatment == PickListItem.PickListTypeEnum.ADLTreatment).Select(i => "[" + i.Category + "]"));
                }, dialog =>
                {
                    if (!(dialog is AddADLOrdersDialog)) return false;
                    var buttons = new[] { "btnSelectAll", "btnSelectNone", "btnOK", "btnCancel" }.Select(name => Named<Control>(dialog, name)).ToList();
                    inside = buttons.Count(b => b.Parent.ClientRectangle.Contains(b.Bounds));
                    Click(buttons[0]);
                    // Add taken with Return (the dialog's accept button).
                    ScreenHost.PressReturn(dialog);
                    if (dialog.DialogResult == DialogResult.None) dialog.Close();
                    return true;
                });
            });

            /// <summary>A category (New Category's name), then each template saved with its editor's Save.</summary>
            static TreatmentEditControl NewTemplates(AdminOrderTemplatesControl screen, string category, params (string button, string title, string description)[] templates)
            {
                typeof(AdminOrderTemplatesControl).GetMethod("SaveCategory", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { category });
                Named<ListView>(screen, "lvwCategories").Items[0].Selected = true;
                var editor = Named<TreatmentEditControl>(screen, "treatmentEditControl1");
                foreach (var (button, title, description) in templates)
                {
                    Click(Named<Control>(screen, button));
                    Named<TextBox>(screen, "txtTemplateName").Text = title;
                    editor.Treatment.Description = description;
                    if (editor.Treatment is VitalSignTreatment)
                    {
                        // Record: the vitals picker (with the facility's chart note categories), BP its first vital.
                        All(screen).OfType<VitalSignEntry>().Single().ShowPopupControl();
                        using (var picker = Application.OpenForms.OfType<VitalDataToCollectPopup>().Single())
                            All(picker).OfType<ComboBox>().First(c => c.Enabled).Text = "BP";
                    }
                    if (editor.Treatment is Behavior behavior) behavior.Intervention1 = new Behavior.DataInfo { Text = "Take for a walk" };
                    editor.Save();
                }
                return editor;
            }

            /// <summary>
            /// A category and an order of it, each named in the New dialog; the order given to Ada (as Pick from List stores it),
            /// then its text changed through Edit (confirmed): the library's order and hers read the new text.
            /// </summary>
            public string InfoOrdersLibrary() => Admin(() =>
            {
                var screen = new AdminInfoOrdersControl();
                var names = new Queue<string>(new[] { "Diet", "Low salt diet", "Low sodium diet", "Low sodium diet", "Activity" });
                string alert = "";
                return OnForm(screen, () =>
                {
                    Click(Named<Control>(Named<Control>(screen, "categoryButtons"), "ibtnNew"));
                    Named<RadPageView>(screen, "radTabStrip1").SelectedPage = (RadPageViewPage)Named<Control>(screen, "tpOrders");
                    Click(Named<Control>(Named<Control>(screen, "valueButtons"), "ibtnNew"));
                    ObjectsDatabase.Exec("INSERT INTO tblStandingOrder (GUID, PatientGUID, Title, Description, CategoryValueGUID) "
                        + "SELECT '5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', 'Diet', OrderText, GUID FROM tblInfoCategoryValue");
                    Click(Named<Control>(Named<Control>(screen, "valueButtons"), "ibtnEdit"));
                    // A new order of the same name: the screen's alert (it was an Application Error).
                    Click(Named<Control>(Named<Control>(screen, "valueButtons"), "ibtnNew"));
                    string shown = string.Join(",", Named<RadGridView>(screen, "valueList").Rows.Select(value =>
                        value.Cells["CategoryName"].Value + ": " + value.Cells["OrderText"].Value + " (" + value.Cells["Settings"].Value + ")"))
                        + " " + ObjectsDatabase.Scalar("SELECT Description FROM tblStandingOrder") + alert;
                    // The order deleted (Yes), then a category added and deleted: both leave the database (they stayed, listed at the next start).
                    Click(Named<Control>(Named<Control>(screen, "valueButtons"), "ibtnDelete"));
                    Named<RadPageView>(screen, "radTabStrip1").SelectedPage = (RadPageViewPage)Named<Control>(screen, "tpCategories");
                    Click(Named<Control>(Named<Control>(screen, "categoryButtons"), "ibtnNew"));
                    var categories = Named<RadGridView>(screen, "categoryList");
                    categories.CurrentRow = categories.Rows.First(r => (string)r.Cells["CategoryName"].Value == "Activity");
                    Click(Named<Control>(Named<Control>(screen, "categoryButtons"), "ibtnDelete"));
                    return shown + ";" + ObjectsDatabase.Scalar("SELECT (SELECT COUNT(*) FROM tblInfoCategoryValue) || ' ' || (SELECT group_concat(CategoryName) FROM tblInfoCategory)");
                }, dialog =>
                {
                    if (dialog is MessageBoxOKCancel) { Click(Named<Control>(dialog, "btnOK")); return true; }
                    if (dialog is MessageBoxOK) alert = " " + Named<Label>(dialog, "message").Text;
                    else if (All(dialog).OfType<Button>().FirstOrDefault(b => b.Text == "Yes") is Button yes) { yes.PerformClick(); return true; }
                    if (!(dialog is CreateOrdersOrCategory)) return false;
                    Named<RadTextBox>(dialog, "DescriptionText").Text = names.Dequeue();
                    Click(Named<Control>(dialog, "ibtnSave"));
                    return true;
                });
            });

            public string CartRefusedAsDefault() => Admin(() =>
            {
                var screen = new DortaRex.GalsaNex.UserControls.Controls.CartsControl();
                return OnForm(screen, () =>
                {
                    var editor = Named<Control>(screen, "ecCart");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<Control>(screen, "tbCartName").Text = "Cart 2";
                    Named<CheckBox>(screen, "chkIsDefaultCart").Checked = true;
                    Named<Control>(screen, "tbMinRoomNumber").Text = "20";
                    Named<Control>(screen, "tbMaxRoomNumber").Text = "10";
                    Click(Named<Control>(editor, "ibtnSave"));
                    Click(Named<Control>(editor, "ibtnCancel"));
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<Control>(screen, "tbCartName").Text = "Cart 3";
                    Click(Named<Control>(editor, "ibtnSave"));
                    return ObjectsDatabase.Scalar("SELECT group_concat(CartName) FROM tblCart WHERE IsDefault = 1");
                });
            });

            /// <summary>Drop-Down Menus' Sites: a site added, then its description edited.</summary>
            public string Sites() => Admin(() =>
            {
                var screen = new BodyLocationControl();
                return OnForm(screen, () =>
                {
                    var editor = Named<Control>(screen, "editorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "txtCode").Text = "LA";
                    Named<TextBox>(screen, "txtDescription").Text = "Left arm";
                    Click(Named<Control>(editor, "ibtnSave"));
                    // A new site left for another row is dropped (the next Save stored it, nameless).
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "txtCode").Text = "RA";
                    var sites = Named<ListBox>(screen, "bodyLocationList");
                    sites.SelectedIndex = 0;
                    Click(sites);
                    Named<TextBox>(screen, "txtDescription").Text = "Left arm (upper)";
                    Click(Named<Control>(editor, "ibtnSave"));
                    return string.Join(",", sites.Items.Cast<BodyLocation>().Select(s => s.CodeAndDescription));
                }) + Exceptions() + Vitals() + ReceivedMedFlags() + TimesButtons() + PharmacysDispositionMethod()
                    + LeftForAnotherRow(new MedDestructionReasonControl(), "medDestructionReasonListListBox", "reasonTextBox", "tblMedDestructionReason", "MedDestructionReason")
                    + LeftForAnotherRow(new MedDestructionMethodControl(), "lbMedDestructionMethods", "tbMethod", "tblMedDestructionMethod", "MedDestructionMethod")
                    + LeftForAnotherRow(new UnitsOfMeasureControl(), "customUnitOfMeasuresListBox", "txtDrugForm", "tblUnitOfMeasure", "UnitOfMeasure")
                    + LeftForAnotherRow(new DortaRex.GalsaNex.UserControls.Controls.CartsControl(), "lbCart", "tbCartName", "tblCart", "CartName", "ecCart")
                    + LeftForAnotherRow(new DortaRex.GalsaNex.UserControls.Controls.ADLCategoriesControl(), "lbCategories", "tbCategory", "tblOrderTemplateCategory", "CategoryName", delete: true);
            });

            /// <summary>A Drop-Down Menus list: an entry saved, a new one left for another row, another saved; the rows stored with no
            /// name (the one left was).</summary>
            static string LeftForAnotherRow(Control screen, string list, string box, string table, string column, string buttons = "editorControl", bool delete = false) => OnForm(screen, () =>
            {
                var editor = Named<Control>(screen, buttons);
                foreach (var name in new[] { "Kept", "Left", "Saved" })
                {
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<Control>(screen, box).Text = name;
                    if (name != "Left") Click(Named<Control>(editor, "ibtnSave"));
                    else { Named<ListBox>(screen, list).SelectedIndex = 0; Click(Named<ListBox>(screen, list)); }
                }
                // Kept, in use by nothing, deleted (an ADL service's count of orders threw: SQLite's count is a long).
                if (delete) { Named<ListBox>(screen, list).SelectedIndex = 0; Click(Named<ListBox>(screen, list)); Click(Named<Control>(editor, "ibtnDelete")); }
                return ObjectsDatabase.Scalar("SELECT count(*) FROM " + table + " WHERE ifnull(" + column + ", '') = ''")
                    + (delete ? " " + ObjectsDatabase.Scalar("SELECT group_concat(" + column + ") FROM " + table) : "");
            });

            /// <summary>Drop-Down Menus' Disposition Methods: the pharmacy's method, made on the first visit, is stored as the pharmacy's,
            /// so renamed it is not made again (stored as an ordinary method, it came back on each visit after a rename).</summary>
            static string PharmacysDispositionMethod()
            {
                var alc = (AssistedLivingCenter)EnvironmentInfo.CurrentOrganization;
                alc.GetCustomMedDestructionMethods();
                ObjectsDatabase.Exec("UPDATE tblMedDestructionMethod SET MedDestructionMethod = MedDestructionMethod || ' Co' WHERE MedDestructionMethod LIKE 'Returned to %'");
                alc.GetCustomMedDestructionMethods();
                return ObjectsDatabase.Scalar("SELECT group_concat(MedDestructionMethod) FROM tblMedDestructionMethod WHERE MedDestructionMethod LIKE 'Returned to %'");
            }

            /// <summary>Drop-Down Menus' Times/Schedules, Times: Move Up and Move Down inside the times' screen (Mono's font scaled
            /// them, not the screen, which its tab docks at the designer's width: "Move D"); a time with its To time saved, then, taken
            /// by a schedule, renamed and saved with it (right after the question whether its schedules change too); Text/Schedules
            /// schedule row's To time offered.</summary>
            static string TimesButtons()
            {
                var screen = new DropDownMenusSettings();
                return OnForm(screen, () =>
                {
                    var times = Named<Control>(screen, "commonTimesControl");
                    // Text/Schedules: the schedule list's Add stands right of Routine (Mono scaled Routine, not the list, over it) and
                    // inside the screen.
                    var texts = Named<Control>(screen, "commonSchedulesControl1");
                    Control list = Named<Control>(texts, "treatmentSchedulesControl"), add = Named<Control>(list, "addTreatmentSchedule");
                    int addLeft = list.Parent.Left + list.Left + add.Left;
                    string placed = (Named<Control>(times, "btMoveDown").Right <= times.Width).ToString() + ";"
                        + (addLeft >= list.Parent.Left + Named<Control>(texts, "optRoutine").Right && addLeft + add.Width <= texts.Width);
                    // Times: a new time from 2:00 PM; To's tick box, clicked, shows a time to set (it stayed dashes, which take
                    // no time), set to 4:30 PM and saved.
                    Named<RadPageView>(screen, "tabSettings").SelectedPage = Named<RadPageViewPage>(screen, "tpTimes");
                    Application.DoEvents();
                    var editor = Named<Control>(times, "editorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<System.Windows.Forms.DateTimePicker>(times, "dtpFrom").Value = DateTime.Today.AddHours(14);
                    var to = Named<System.Windows.Forms.DateTimePicker>(times, "dtpTo");
                    ScreenHost.Press(to, 8, to.Height / 2);
                    string shown = to.Checked + " " + to.Text;
                    // Cleared and ticked again with Space, it shows the dashes, then the time (Mono: the time, ticked or not).
                    for (int i = 0; i < 2; i++)
                    {
                        to.Focus();
                        typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(to, new object[] { new KeyPressEventArgs(' ') });
                        typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(to, new object[] { new KeyEventArgs(Keys.Space) });
                        shown += " " + to.Checked + " " + to.Text;
                    }
                    to.Value = DateTime.Today.AddHours(16.5);
                    Click(Named<Control>(editor, "ibtnSave"));
                    string stored = ObjectsDatabase.Scalar("SELECT strftime('%H:%M', Time) || '-' || strftime('%H:%M', TimeEnd) FROM tblCommonTime");
                    // Taken by the resident's schedule, renamed and saved: asked whether its schedules change too (Yes), it is stored
                    // with them (the question's reader, left open, kept the database's read lock until the collector finalized it).
                    ObjectsDatabase.Exec("UPDATE tblTreatmentSchedule SET CommonTimeGUID = (SELECT GUID FROM tblCommonTime)");
                    Named<ListView>(times, "listView").Items[0].Selected = true;
                    MainWindowTests.WithFinalizerHeld(() =>
                    {
                        Named<RadTextBox>(times, "tbAlias").Text = "AFTERNOON";
                        Click(Named<Control>(editor, "ibtnSave"));
                    });
                    stored += " " + ObjectsDatabase.Scalar("SELECT Alias || ' ' || CommonTimeAlias FROM tblCommonTime, tblTreatmentSchedule");
                    // Text/Schedules: a new text's schedule row, its To (optional) box ticked as a mouse does, shows a time to set.
                    var schedules = Named<RadPageViewPage>(screen, "tiCommonSchedules");
                    All(screen).OfType<RadPageView>().First(v => v.Pages.Contains(schedules)).SelectedPage = schedules;
                    ScreenHost.Pump(300);
                    Click(Named<Control>(Named<Control>(texts, "editorControl"), "ibtnNew"));
                    Named<RadCheckBox>(texts, "chkIncludeSchedule").Checked = true;
                    Click(add);
                    var end = Named<System.Windows.Forms.DateTimePicker>(All(list).OfType<TreatmentScheduleControl>().Single(), "dtEndTime");
                    ScreenHost.Press(end, 8, end.Height / 2);
                    return placed + ";" + shown + ";" + stored + ";" + end.Checked + " " + end.Text;
                });
            }

            /// <summary>Drop-Down Menus' Received Med Flags: opened with no flags (its cleared description ended the program), a
            /// flag added and listed; one added after one deleted from the middle sorts last (it shared the last one's number); one
            /// left for another row is not stored.</summary>
            static string ReceivedMedFlags()
            {
                var screen = new ReceivedMedFlagsControl();
                string alert = "none";
                return OnForm(screen, () =>
                {
                    var editor = Named<Control>(screen, "editorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<RadTextBox>(screen, "tbDescription").Text = "Fridge";
                    Click(Named<Control>(editor, "ibtnSave"));
                    string listed = string.Join(",", Named<RadGridView>(screen, "gridList").Rows.Select(r => r.Cells["Description"].Value));
                    // The name again: the screen's alert, as the program shows what a click throws (it was an Application Error).
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<RadTextBox>(screen, "tbDescription").Text = "Fridge";
                    try { Click(Named<Control>(editor, "ibtnSave")); }
                    catch (Exception x) { ExceptionDialog.DisplayException(x, null); }
                    listed += " " + ObjectsDatabase.Scalar("SELECT group_concat(Description) FROM tblReceivedMedFlag");
                    // Renamed Heat, Light added, Heat deleted from between them: the next flag added, Cold, comes after Light (it took Light's number).
                    Named<RadTextBox>(screen, "tbDescription").Text = "Heat";
                    Click(Named<Control>(editor, "ibtnSave"));
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<RadTextBox>(screen, "tbDescription").Text = "Light";
                    Click(Named<Control>(editor, "ibtnSave"));
                    var flags = Named<RadGridView>(screen, "gridList");
                    flags.CurrentRow = flags.Rows.First(r => (string)r.Cells["Description"].Value == "Heat");
                    Click(Named<Control>(editor, "ibtnDelete"));
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<RadTextBox>(screen, "tbDescription").Text = "Cold";
                    Click(Named<Control>(editor, "ibtnSave"));
                    // A new flag typed, then left for Light, which is renamed and saved: the new one is not stored (it was, nameless).
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<RadTextBox>(screen, "tbDescription").Text = "Echo";
                    flags.CurrentRow = flags.Rows.First(r => (string)r.Cells["Description"].Value == "Light");
                    Named<RadTextBox>(screen, "tbDescription").Text = "Lights";
                    Click(Named<Control>(editor, "ibtnSave"));
                    return listed + " " + alert + " " + ObjectsDatabase.Scalar("SELECT group_concat(Number || Description) FROM (SELECT * FROM tblReceivedMedFlag ORDER BY Number, Description)");
                }, dialog => { alert = dialog.GetType().Name; return false; });
            }

            /// <summary>Drop-Down Menus' Vitals (loaded as its tab does): a Pick from List vital, its two values typed in the values
            /// grid's new row (the grid offered none), saved, then picked again with its values.</summary>
            static string Vitals()
            {
                var screen = new VitalSignsControl();
                return OnForm(screen, () =>
                {
                    screen.LoadVitals();
                    var editor = Named<Control>(screen, "VitalsEditorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "tbCode").Text = "MOOD";
                    Named<RadioButton>(screen, "optList").Checked = true;
                    var grid = Named<RadGridView>(screen, "grdValues");
                    var values = All(grid).OfType<DataGridView>().Single();
                    int row = 0;
                    foreach (var (column, text) in new[] { (0, "H"), (1, "Happy"), (0, "S"), (1, "Sad") })
                    {
                        values.CurrentCell = values[column, row = column == 0 ? values.NewRowIndex : row];
                        values.BeginEdit(true);
                        values.EditingControl.Text = text;
                        values.EndEdit();
                    }
                    Click(Named<Control>(editor, "ibtnSave"));
                    var mood = Named<ListView>(screen, "listView").Items.Cast<ListViewItem>().Last();
                    mood.Selected = true;
                    return mood.Text + " " + mood.SubItems[2].Text + " " + string.Join(",", grid.Rows.Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
                });
            }

            /// <summary>Drop-Down Menus' Vitals: a new vital typed, then cancelled; another added and saved: only it is stored (the
            /// cancelled one stayed in the kept list, and the next save stored it with no name).</summary>
            public string VitalCancelled() => Admin(() =>
            {
                var screen = new VitalSignsControl();
                return OnForm(screen, () =>
                {
                    screen.LoadVitals();
                    var editor = Named<Control>(screen, "VitalsEditorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "tbCode").Text = "PAIN";
                    Click(Named<Control>(editor, "ibtnCancel"));
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "tbCode").Text = "MOOD";
                    Named<RadioButton>(screen, "optText").Checked = true;
                    Click(Named<Control>(editor, "ibtnSave"));
                    return ObjectsDatabase.Scalar("SELECT group_concat(ifnull(nullif(Code, ''), '(none)')) FROM tblVitalSign");
                });
            });

            /// <summary>Drop-Down Menus' Exceptions: its editor buttons and its list inside the screen (Mono's group box took the
            /// designer's size of its order types' table as its own, and pushed them below the screen's end).</summary>
            static string Exceptions()
            {
                var screen = new CustomExceptionsControl();
                return OnForm(screen, () =>
                {
                    string inside = (Named<Control>(screen, "gvExceptions").Bottom <= Named<Control>(screen, "pnlMain").Height).ToString();
                    // Held (the second row) deleted: the row above it, Refused, is selected and shown (its editor stayed empty).
                    var grid = Named<RadGridView>(screen, "gvExceptions");
                    grid.CurrentRow = grid.Rows[1];
                    Click(Named<Control>(screen, "ibtnDelete"));
                    return inside + " " + Named<Control>(screen, "tbDescription").Text + " " + ObjectsDatabase.Scalar("SELECT group_concat(Exception) FROM tblTreatmentException");
                });
            }

            /// <summary>The face sheet design of the facility: its standard fields and its provider and contact fields.</summary>
            public string FaceSheetDesign() => Admin(() =>
            {
                var screen = new FaceSheetDesignControl();
                return OnForm(screen, () => Named<RadCheckBox>(screen, "chckbxName").IsChecked
                    + ";" + Titles(All(screen).OfType<ProvidersGridControl>().Single()) + ";" + Titles(All(screen).OfType<ContactsGridControl>().Single()));
            });

            static string Titles(Control fields) => string.Join(",", All(fields).OfType<RadGridView>().Single().Rows.Select(r => r.Cells["Title"].Value));

            /// <summary>An intervention saved (the list then has no row picked), then picked in the list; a behavior order's
            /// intervention box, opened before and after, offers it after (the box read the list kept from before the save).
            /// Then, in use by a behavior order, Delete keeps it.</summary>
            public string Interventions() => Admin(() =>
            {
                var screen = new InterventionsControl();
                Func<string> offered = () => string.Join(",", Named<ComboBox>(new InterventionComboBox(), "cboList").Items.Cast<Behavior.DataInfo>().Select(i => i.DisplayText));
                var before = offered();
                return OnForm(screen, () =>
                {
                    var editor = Named<Control>(screen, "editorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "txtCode").Text = "WL";
                    Named<TextBox>(screen, "description").Text = "Take for a walk";
                    Click(Named<Control>(editor, "ibtnSave"));
                    var list = Named<RadGridView>(screen, "gridList");
                    string picked = list.CurrentRow == null ? "no row" : "a row";
                    list.CurrentRow = list.Rows[0];
                    string shown = picked + ";" + Named<TextBox>(screen, "txtCode").Text + " " + Named<TextBox>(screen, "description").Text + ";" + before + "|" + offered();
                    ObjectsDatabase.Exec("INSERT INTO tblBehaviorTreatmentIntervention (GUID, InterventionGUID) SELECT @p0, GUID FROM tblBehaviorIntervention", Guid.NewGuid());
                    Click(Named<Control>(editor, "ibtnDelete"));
                    return shown + ";" + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblBehaviorIntervention");
                });
            });

            /// <summary>Two interventions of the facility; a behavior order's intervention box: one typed in, then the first listed
            /// picked.</summary>
            public string InterventionTypedThenPicked() => Admin(() =>
            {
                foreach (var (code, description) in new[] { ("RD", "Redirect"), ("WL", "Take for a walk") })
                    ObjectsDatabase.Exec("INSERT INTO tblBehaviorIntervention (GUID, AssistedLivingCenterGUID, Description, IsMed, Version, Code, Number, Prompt) "
                        + "VALUES (@p0, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', @p1, 0, 1, @p2, 1, 0)", Guid.NewGuid(), description, code);
                var box = new InterventionComboBox();
                return OnForm(box, () =>
                {
                    var entry = Named<ComboBox>(box, "cboEntry");
                    entry.Text = "Sing a song";
                    string typed = box.SelectedIntervention.Text;
                    entry.SelectedIndex = 0;
                    return typed + "|" + box.SelectedIntervention.Text;
                });
            });

            /// <summary>Interventions: an entry saved, New clicked, then the entry picked instead of Cancel, its description edited
            /// and saved (Save worked on the new entry left open: "Code 'WL' Already in use.").</summary>
            public string InterventionPickedAfterNew() => Admin(() =>
            {
                var screen = new InterventionsControl();
                return OnForm(screen, () =>
                {
                    var editor = Named<Control>(screen, "editorControl");
                    Click(Named<Control>(editor, "ibtnNew"));
                    Named<TextBox>(screen, "txtCode").Text = "WL";
                    Named<TextBox>(screen, "description").Text = "Take for a walk";
                    Click(Named<Control>(editor, "ibtnSave"));
                    Click(Named<Control>(editor, "ibtnNew"));
                    var list = Named<RadGridView>(screen, "gridList");
                    list.CurrentRow = list.Rows[0];
                    Named<TextBox>(screen, "description").Text = "Take a long walk";
                    Click(Named<Control>(editor, "ibtnSave"));
                    return ObjectsDatabase.Scalar("SELECT group_concat(Code || ' ' || Description) FROM tblBehaviorIntervention");
                });
            });

            /// <summary>A side effect added (New, its text, Save), then picked (Save greyed while nothing is changed), edited and saved;
            /// the list ends inside the screen at 005's window size (it ran 103 pixels under the window's foot, its last entries hidden),
            /// and an entry wider than the list gets its scroll bar (Mono's ListBox's own, which it shows only when asked for one).
            /// The med pass's side effect box, filled before and after, offers it after (it read the list kept from before the save).</summary>
            public string SideEffects(string edited) => Admin(() =>
            {
                Func<string> offered = () =>
                {
                    var box = new SideEffectsComboBox();
                    box.Reset();
                    return string.Join(",", box.Items.Cast<object>().Skip(1).Select(i => box.GetItemText(i)));
                };
                var before = offered();
                var screen = new SideAffectsControl();
                return OnForm(screen, () =>
                {
                    var text = All(screen).OfType<TextBox>().Single(t => !(t.Parent is UpDownBase));
                    var list = All(screen).OfType<ListBox>().Single();
                    Func<string, Button> button = name => All(screen).OfType<Button>().Single(b => b.Text == name);
                    button("New").PerformClick();
                    text.Text = "Drowsiness";
                    button("Save").PerformClick();
                    list.SelectedIndex = 0;
                    // Picked, nothing changed: Save is greyed (pressed, it said the list was invalid).
                    bool greyed = !button("Save").Enabled;
                    if (!greyed) button("Save").PerformClick();
                    text.Text = edited;
                    button("Save").PerformClick();
                    var scrollBar = (Control)typeof(ListBox).GetField("hscrollbar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                    // An entry numbered 9999, the highest the box takes: the next new entry is offered 9999.
                    var number = All(screen).OfType<NumericUpDown>().Single();
                    button("New").PerformClick();
                    number.Value = 9999;
                    text.Text = "Rash";
                    button("Save").PerformClick();
                    return string.Join(",", list.Items.Cast<object>().Select(i => list.GetItemText(i))) + ";" + number.Value + text.Text + ";" + greyed
                        + ";" + (list.Bottom <= list.Parent.ClientSize.Height) + ";" + scrollBar.Visible + ";" + before + "|" + offered();
                });
            });

            /// <summary>The first data's facility administrator (and Maple House, which tracks ADLs) at the main window.</summary>
            internal static string Admin(Func<string> screen)
            {
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET TrackADL = 1");
                return MenuAndGroupScreensTests.Runner.SignedIn("facilityadmin", "Admin#2024", () =>
                {
                    MainForm.CurrentInstance = new MainForm();
                    return screen();
                });
            }

            /// <summary>
            /// Runs the steps on the screen shown in a ScreenHost, answering each dialog they open: 'answer' may take it (true),
            /// else it is answered Yes or OK. Returns the steps' result, then the words of each dialog answered and the errors shown.
            /// </summary>
            internal static string OnForm(Control screen, Func<string> steps, Func<Form, bool> answer = null)
            {
                var dialogs = new List<string>();
                using (var host = new ScreenHost(screen))
                using (var answering = new Timer { Interval = 100 })
                {
                    answering.Tick += (sender, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != host.Window && f.Visible && f.Modal && !(f is ExceptionDialog)).ToList())
                        {
                            try { if (answer != null && answer(dialog)) continue; }
                            catch (Exception x) { dialogs.Add(x.Message); }
                            dialogs.Add(string.Join(" ", All(dialog).OfType<Label>().Select(l => l.Text).Where(t => t.Length > 0)));
                            var yes = All(dialog).OfType<Button>().FirstOrDefault(b => b.Visible && (b.Text == "Yes" || b.Text == "OK"));
                            if (yes == null) dialog.Close();
                            else yes.PerformClick();
                        }
                    };
                    answering.Start();
                    string result = steps();
                    return result + ";" + string.Join("|", dialogs.Concat(host.Errors));
                }
            }

            internal static T Named<T>(Control parent, string name) where T : Control => All(parent).OfType<T>().First(c => c.Name == name);

            internal static IEnumerable<Control> All(Control parent) => MenuAndGroupScreensTests.Runner.All(parent);

            /// <summary>A click on a shown, enabled button (the one inside an image button of the editor bars) or list.</summary>
            internal static void Click(Control control)
            {
                if (!control.Enabled || !control.Visible) throw new InvalidOperationException(control.Name + " is not shown enabled");
                var button = control as Button ?? All(control).OfType<Button>().SingleOrDefault();
                if (button is RadButton radButton) radButton.PerformClick();
                else if (button != null) button.PerformClick();
                else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            }
        }
    }
}
