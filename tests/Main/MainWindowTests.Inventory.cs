using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.UserControls;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Objects;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.Main
{
    /// <summary>005's Facility Settings and inventory screens, for the first data's facility administrator.</summary>
    public partial class MainWindowTests
    {
        /// <summary>
        /// Admin > Settings > Facility Settings (ShowFacilitySettings) opens on the first data (Mono refused its facility-type
        /// box's selection once the box had its list; Maple House's numbers were below its spinners' minimums), lists the drug
        /// databases and saves its tabs: inventory tracking turned on, the facility type and address. Reports Config's Facility Print Preferences
        /// list the facility's MAR, Face Sheet and TAR (its report list was fetched with no scope, so none). Contact Info's Primary
        /// Contacts drop-down shows its list of users with their tick boxes (the stand-in showed two blank entries, the list a sub-menu);
        /// a user ticked there is stored once at each save, and none once unticked (the cleared list deleted none of its stored ones).
        /// A required order field saved is unrequired again on a later visit; the Inventory tab's role list (Hide system inventory
        /// totals from) shows its roles from the first on a later visit. The resident's order, then tracked, saves with its form,
        /// and its menu's Transfer Inventory shows its Transfer and Cancel (they lay under the dialog's bottom edge) and a long
        /// order's name whole with its stock on hand (the line cut both off);
        /// flagged for review, it shows its banner's text whole. With order review on and meds received on approval, Approve of the
        /// order, new and waiting for review, opens Receive Meds with its last delivery. A new order whose form is not in the list takes a pick of its first row.
        /// </summary>
        [Fact]
        public void FacilitySettingsTurnInventoryTrackingOn()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                // A TAR parameter whose values are a fixed list offers them (the values' table had no ParameterGuid: 'could not execute query').
                ObjectsDatabase.Exec("INSERT INTO tblReportParameter VALUES ('5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', '4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f05', "
                    + "'SORT', 'Sort by', 'string', 'R', 0); INSERT INTO tblReportParameterValue VALUES ('5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a02', "
                    + "'5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', 'Room', 'R'), ('5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a03', '5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a01', 'Name', 'N'); "
                    + "INSERT INTO tblReportParameter VALUES ('5e6f7a8b-9c0d-4e1f-8a2b-3c4d5e6f7a04', '4d5e6f7a-8b9c-4d0e-9f1a-2b3c4d5e6f05', 'FONTSIZE', 'Font size', 'int', '9', 1)");
                // A setting changed since sign-in (at another workstation) is shown as stored, and the save keeps it (the tabs showed
                // the main window's copy of the facility, the save wrote it back: ShowNewFlagDays 3 to 7).
                // StopShowingDcMedsDaysCount 0, as a facility added in 038 stores it (below its spinner's minimum: the screen did not open).
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET ShowNewFlagDays = 3, StopShowingDcMedsDaysCount = 0");
                ALCSettings settings = TurnOnInventoryTracking(screen);
                Assert.Empty(screen.Errors);
                // The first save, with only the Inventory and Contact Info tabs changed, logs no change of the facility's numbers that
                // no one made (the first data's facility held none of those a new facility gets, and the General, Med Pass
                // Customization and Inventory tabs stored their shown ones: AutoHideIntervalInMin 0 to 1, PRNFollowUpMinutes 0 to 60...).
                Assert.Equal("", ObjectsDatabase.Scalar("SELECT group_concat(FieldName || ' ' || ifnull(FromValue, 'NULL') || ' to ' || ToValue, ', ') FROM tblChangeLogDetail "
                    + "WHERE FieldName IN ('AutoHideIntervalInMin', 'PRNFollowUpMinutes', 'ShowDispositionMedsDays', 'ShowNewFlagDays', 'ShowExpiringFlagDays', 'ShowDCdFlagDays')"));
                // Nor does it add pass times: the facility has the treatment and ADL passes a new facility gets (the first data had
                // none, so opening the screen added four of each, logged as DisplayName '' to AM, NOON, PM, NIGHT).
                Assert.Equal("0 4 4", ObjectsDatabase.Scalar("SELECT (SELECT COUNT(*) FROM tblChangeLogDetail WHERE FieldName = 'DisplayName') || ' ' "
                    + "|| (SELECT COUNT(*) FROM tblMedPassTimeSlot WHERE PassTypeGroup = 'TreatmentPass') || ' ' || (SELECT COUNT(*) FROM tblMedPassTimeSlot WHERE PassTypeGroup = 'ADL')"));
                Assert.Equal("Medi-Span", ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "ctlOrderManagement"), "cboDrugDatabase").Text);
                Assert.Equal("MAR,Face Sheet,TAR", string.Join(",", ScreenHost.Field<ListBox>(ScreenHost.Field<Control>(settings, "ctlReportsConfig"), "ReportTypesList")
                    .Items.Cast<DortaRex.GalsaNex.Objects.ReadOnly.ReportInfo>().Select(report => report.Title)));
                ScreenHost.Field<ListBox>(ScreenHost.Field<Control>(settings, "ctlReportsConfig"), "ReportTypesList").SelectedIndex = 2;
                Assert.Equal("Room,Name", string.Join(",", MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<Control>(settings, "ctlReportsConfig")).OfType<ComboBox>().Single().Items.Cast<string>()));
                // Its int parameter takes a whole number (10.5 typed was stored, and given to the report, as 10.5).
                MenuAndGroupScreensTests.Runner.All(ScreenHost.Field<Control>(settings, "ctlReportsConfig")).OfType<NumericUpDown>().Single().Value = 10.5m;
                Assert.Equal("1 AL 12 Elm Street", ObjectsDatabase.Scalar("SELECT a.TrackInventory || ' ' || a.FacilityType || ' ' || o.Address1 "
                    + "FROM tblAssistedLivingCenter a JOIN tblOrganization o ON o.GUID = a.AssistedLivingCenterGUID"));
                var contacts = ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "ctlContactInfo"), "mcbPrimaryContacts");
                var dropDown = ScreenHost.Field<RadDropDownButton>(contacts, "dropDownButton");
                dropDown.ShowDropDown();
                var users = ScreenHost.Field<ListView>(contacts, "_listView");
                var shown = Assert.Single(ScreenHost.Field<ContextMenuStrip>(dropDown.DropDownButtonElement.DropDownMenu, "strip").Items);
                Assert.Same(users, ((ToolStripControlHost)shown).Control);
                Assert.True(users.Visible && users.CheckBoxes && users.Items.Count == 2);
                users.Items[0].Checked = true;
                dropDown.HideDropDown();
                // A contact ticked is stored once however often the settings are saved, and unticked, no more.
                var save = ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "editorControl"), "ibtnSave"), "btnAction");
                save.PerformClick();
                save.PerformClick();
                string stored = ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblOrganizationContact");
                Assert.Equal("11", ObjectsDatabase.Scalar("SELECT d.Value FROM tblReportParameterDefault d JOIN tblReportParameter p ON p.GUID = d.ParameterGUID WHERE p.ParameterName = 'FONTSIZE'"));
                users.Items[0].Checked = false;
                save.PerformClick();
                Assert.Equal("1 0", stored + " " + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblOrganizationContact"));

                // Med Pass Customization scrolls to its last setting at the program's size (Mono measured no Fill-docked column).
                ScreenHost.Field<RadPageView>(settings, "radTabStrip1").SelectedPage = ScreenHost.Field<RadPageViewPage>(settings, "tabItemMedPassCustomization");
                ScreenHost.Pump(300);
                var table = ScreenHost.Field<TableLayoutPanel>(ScreenHost.Field<Control>(settings, "ctlMedPassCustomization"), "tlpMedPass");
                var last = ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "ctlMedPassCustomization"), "chkPPERequirements");
                table.AutoScrollPosition = new System.Drawing.Point(0, table.DisplayRectangle.Height);
                Assert.True(table.ClientRectangle.Contains(table.RectangleToClient(last.RectangleToScreen(last.ClientRectangle))), table.RectangleToClient(last.RectangleToScreen(last.ClientRectangle)).ToString());
                // Second Signature's roles box ("(none)") lies under no control above it (the radio beside it hid its start).
                var roles = ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "ctlMedPassCustomization"), "ctlRolesTeams");
                Assert.DoesNotContain(roles.Parent.Controls.Cast<Control>().TakeWhile(c => c != roles), c => c.Visible && c.Bounds.IntersectsWith(roles.Bounds));

                // Order Management's Prescriber, required and saved, is no longer required once unticked on the screen's next
                // visit (the facility read there compared none with its unread flags, and wrote nothing).
                ScreenHost.Field<RadCheckBox>(ScreenHost.Field<Control>(settings, "ctlOrderManagement"), "chkPrescriberRequired").Checked = true;
                save.PerformClick();
                stored = ObjectsDatabase.Scalar("SELECT RequiredOrderFields FROM tblAssistedLivingCenter");
                ((MainForm)screen.Window).ShowMedicationSupplierManagement();
                ((MainForm)screen.Window).ShowFacilitySettings();
                var again = Content<ALCSettings>(screen);
                ScreenHost.Field<RadCheckBox>(ScreenHost.Field<Control>(again, "ctlOrderManagement"), "chkPrescriberRequired").Checked = false;
                ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(again, "editorControl"), "ibtnSave"), "btnAction").PerformClick();
                Assert.Equal("Prescriber ", stored + " " + ObjectsDatabase.Scalar("SELECT RequiredOrderFields FROM tblAssistedLivingCenter"));

                // Shift Change customized, its totals hidden from the nurse: on the next visit the Inventory tab's role list shows
                // its three roles from the first (it was filled while 4 pixels high, and Mono kept it scrolled to the nurse, so
                // Facility Administrator lay above the grown list, which had no scroll bar).
                var inventory = ScreenHost.Field<Control>(again, "ctlInventory");
                ScreenHost.Field<RadCheckBox>(inventory, "chkCustomizeShiftChange").Checked = true;
                ScreenHost.Field<CheckedListBox>(inventory, "lstHideCountRoles").SetItemChecked(1, true);
                ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(again, "editorControl"), "ibtnSave"), "btnAction").PerformClick();
                ((MainForm)screen.Window).ShowMedicationSupplierManagement();
                ((MainForm)screen.Window).ShowFacilitySettings();
                var third = Content<ALCSettings>(screen);
                ScreenHost.Field<RadPageView>(third, "radTabStrip1").SelectedPage = ScreenHost.Field<RadPageViewPage>(third, "tabItemInventory");
                ScreenHost.Pump(300);
                var hideFrom = ScreenHost.Field<CheckedListBox>(ScreenHost.Field<Control>(third, "ctlInventory"), "lstHideCountRoles");
                Assert.Equal("NURSE 0 of 3: Facility Administrator", ObjectsDatabase.Scalar("SELECT HideInventoryFromRoles FROM tblAssistedLivingCenter") + " "
                    + hideFrom.TopIndex + " of " + hideFrom.Items.Count + ": " + hideFrom.GetItemText(hideFrom.Items[hideFrom.TopIndex]));
                // After Cancel, a signature pad option ticked is stored (Cancel added the pad's boxes again beneath the shown ones,
                // and the save stored the hidden box's untick after the tick: nothing changed). Order review's Required with
                // auto-approval, picked and cancelled, is not kept (the reload left both as picked: the save below refused its 0 hours).
                var review = ScreenHost.Field<Control>(third, "ctlOrderManagement");
                ScreenHost.Field<RadCheckBox>(review, "chckbxEnableOrderReview").Checked = true;
                ScreenHost.Field<RadioButton>(review, "rbtnReviewRequired").Checked = true;
                ScreenHost.Field<RadCheckBox>(review, "chkbxAutoApprove").Checked = true;
                // So is Separate passes for treatments (the reload unticked it and left Together unticked: the save stored PrintAllOnMAR NULL).
                ScreenHost.Field<RadioButton>(ScreenHost.Field<Control>(third, "ctlMedPassCustomization"), "medSeparate").Checked = true;
                ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(third, "editorControl"), "ibtnCancel"), "btnAction").PerformClick();
                Assert.Equal("False True", ScreenHost.Field<RadCheckBox>(review, "chkbxAutoApprove").Checked + " " + ScreenHost.Field<RadioButton>(review, "rbtnReviewEnable").Checked);
                var pad = ScreenHost.Field<Control>(ScreenHost.Field<Control>(third, "ctlMedPassCustomization"), "gbSignaturePad");
                ((RadCheckBox)pad.Controls.Find("signaturePad_1", false)[0]).Checked = true;
                // Order review turned on, with meds received as an order is approved (below: her order's last delivery).
                ScreenHost.Field<RadCheckBox>(ScreenHost.Field<Control>(third, "ctlOrderManagement"), "chckbxEnableOrderReview").Checked = true;
                ScreenHost.Field<RadCheckBox>(ScreenHost.Field<Control>(third, "ctlInventory"), "chkEnableReceiveMedsWhenApproving").Checked = true;
                ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(third, "editorControl"), "ibtnSave"), "btnAction").PerformClick();
                Assert.Equal("0 0", ObjectsDatabase.Scalar("SELECT SepTreatments || ' ' || ifnull(PrintAllOnMAR, 'NULL') FROM tblAssistedLivingCenter"));
                // Its Change Log names the options in the new value as in the old (it read signaturePad_1=True ...).
                Assert.Equal("3 1 Require Resident Signature during Med Pass=True ,Fingerprint at Start of MedPass=False ,Fingerprint at End of MedPass=False ",
                    pad.Controls.OfType<RadCheckBox>().Count() + " " + ObjectsDatabase.Scalar("SELECT COUNT(*) || ' ' || max(ToValue) FROM tblChangeLogDetail WHERE FieldName = 'Biometric' AND ToValue LIKE '%=True %'"));
                ObjectsDatabase.Exec("INSERT INTO tblMedInventoryLog (GUID, MedInventoryGUID, EntryDateTime, ContactGUID, EventType, Amount) "
                    + "SELECT @p0, GUID, '2024-03-01 10:00:00', '8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e03', 'DELIVERY', 30 FROM tblMedInventory", Guid.NewGuid());

                // Her order, tracked, with no form, saves with the form picked first in its list (Mono's box raised no TextChanged for
                // it: nothing was written, and the save asked for Form/Units).
                ObjectsDatabase.Exec("INSERT INTO tblUnitOfMeasure (GUID, UnitOfMeasure, AssistedLivingCenterGUID) VALUES (@p0, 'Tablet', (SELECT AssistedLivingCenterGUID FROM tblAssistedLivingCenter))", Guid.NewGuid());
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DrugForm = NULL, NeedsReview = 'Y', ImportNotes = 'Instructions must be entered.', ReviewType = 'New', ReviewStatus = 'Pending'");
                var orders = AdasOrders(screen);
                ScreenHost.Field<ListView>(orders, "lvwOrders").Items[0].Selected = true;
                ScreenHost.Pump(300);
                var edit = ScreenHost.Field<DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl>(orders, "treatmentEditControl1");
                // Flagged for review, its banner's text lies under no control (the flag's box, scaled by Mono past the banner's
                // indent, hid the first letter: "nstructions must be entered.").
                var notes = ScreenHost.Field<TextBox>(ScreenHost.Field<Control>(edit, "_currentCtl"), "txtImportNotes");
                Assert.True(notes.Visible);
                Assert.DoesNotContain(notes.Parent.Controls.Cast<Control>().TakeWhile(c => c != notes), c => c.Visible && c.Bounds.IntersectsWith(notes.Bounds));
                ScreenHost.Field<RadDropDownList>(ScreenHost.Field<Control>(edit, "_currentCtl"), "unitOfMeasureListRadComboBox").SelectedIndex = 0;
                string message = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { message = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                ScreenHost.Field<Button>(edit, "btnSave").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("1 Tablet ", ObjectsDatabase.Scalar("SELECT IsInventoryItem || ' ' || DrugForm FROM tblTreatment") + " " + message);
                // The order's menu > Transfer Inventory shows its Transfer and Cancel whole in its content.
                ScreenHost.Field<RadMenuItem>(edit, "mnuTransferInventory").PerformClick();
                var transfer = Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.OrderMgmt.InventoryTransfer>().Single();
                ScreenHost.Pump(300);
                var transferPanel = ScreenHost.Field<Panel>(transfer, "contentPanel");
                Assert.All(new[] { "btnTransfer", "btnCancel" }, name => Assert.True(transferPanel.ClientRectangle.Contains(ScreenHost.Field<Control>(transfer, name).Bounds),
                    name + " " + ScreenHost.Field<Control>(transfer, name).Bounds + " in " + transferPanel.ClientRectangle));
                transfer.Close();
                // A long name: the order it moves from stands whole with its stock on hand (the line cut both off after '500 mg-25 mg').
                var order = (DortaRex.GalsaNex.Objects.Business.MedicationTreatment)DortaRex.GalsaNex.Objects.Business.Treatment.GetByType(edit.Treatment.GUID, "MedicationTreatment");
                order.Description = "Acetaminophen/Diphenhydramine Hydrochloride 500 mg-25 mg chewable tablet, extended release";
                using (var longName = new DortaRex.GalsaNex.Controls.OrderMgmt.InventoryTransfer())
                {
                    longName.TransferMedicinalInventory(screen.Window, DortaRex.GalsaNex.Controls.Util.DataCache.GetPatientInfo(order.PatientGuid).Patient, order);
                    var from = ScreenHost.Field<Label>(longName, "lblFrom");
                    Assert.True(TextRenderer.MeasureText(from.Text, from.Font, new Size(from.Width, 0), TextFormatFlags.WordBreak).Height <= from.Height, from.Text + " in " + from.Size);
                }
                // New and waiting for review, its Approve opens Receive Meds with her last delivery (the query's WITH(NOLOCK), written
                // without the space, was refused on SQLite: "NOLOCK TABLE Hints are NOT supported", Last Received "<not available>").
                string lastReceived = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Inventory.ReceiveMedsDialog>(dialog =>
                {
                    var label = ScreenHost.Field<Label>(dialog, "txtLastReceived");
                    for (int wait = 0; wait < 50 && label.Text == "<not available>" && screen.Errors.Count == 0; wait++)
                        ScreenHost.Pump(100);
                    lastReceived = label.Text;
                    dialog.Close();
                });
                ScreenHost.Field<RadButton>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(edit, "_currentCtl"), "reviewOrderControl"), "btnApprove").PerformClick();
                ScreenHost.Pump(300);
                Assert.Empty(screen.Errors);
                Assert.Equal(new DateTime(2024, 3, 1).ToString("d") + " by Fran Admin | Approved", lastReceived + " | " + ObjectsDatabase.Scalar("SELECT ReviewStatus FROM tblTreatment"));
                // Waiting again and approved unchanged (its review logged, no save), its row's flag follows at once (it kept ReviewNew's).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET NeedsReview = 'N', ReviewStatus = 'Pending'");
                var list = ScreenHost.Field<ListView>(orders, "lvwOrders");
                orders.ForceReloadTreatmentList();
                list.Items[0].Selected = false;
                list.Items[0].Selected = true;
                ScreenHost.Pump(300);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Inventory.ReceiveMedsDialog>(dialog => dialog.Close());
                ScreenHost.Field<RadButton>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(edit, "_currentCtl"), "reviewOrderControl"), "btnApprove").PerformClick();
                ScreenHost.Pump(300);
                int flag = list.Items[0].ImageIndex;
                orders.ForceReloadTreatmentList();
                Assert.Equal("Approved " + list.Items[0].ImageIndex, ObjectsDatabase.Scalar("SELECT ReviewStatus FROM tblTreatment") + " " + flag);
                // Ended and still awaiting review, it stays listed without Show Discontinued, as her orders' criteria keep it (it was dropped).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET ReviewStatus = 'Pending', EndDate = '2024-06-30'");
                orders.ForceReloadTreatmentList();
                Assert.Equal(1, list.Items.Count);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET ReviewStatus = 'Approved', EndDate = '2049-12-31'");
                // A new order picked as Aspirin, whose form ("TABLET, CHEWABLE") is none of the list's, has no row of the list picked,
                // so a pick of its first row is taken (the row of the order before stayed picked, and picking it was no change).
                var aspirin = NewMedication(orders);
                Pick(aspirin, "Asp");
                ScreenHost.Field<RadDropDownList>(ScreenHost.Field<Control>(aspirin, "_currentCtl"), "unitOfMeasureListRadComboBox").SelectedIndex = 0;
                Assert.Equal("Tablet", ((DortaRex.GalsaNex.Objects.Business.MedicationTreatment)aspirin.Treatment).DrugForm);
            }));
        }

        /// <summary>
        /// Receive Meds (the source picked, the resident's order picked with Return and the quantity received, a med entered by hand with Return, Done) and Cycle Fill (the
        /// order moved in by a double-click with its quantity, Finished) add to the order's inventory once Facility Settings tracks it;
        /// Select Another... opens a fill picked with Return. The cart's fill lists the delivery received in Add Deliveries; one ticked
        /// there is not offered ticked in the fill Select Another... opens, and added there (the finished fill holding its order) leaves the stock as it was.
        /// Shift Change picked from the menu before Done asks before the delivery is left unsaved.
        /// Cycle Fill's report button opens its printout, MED_CHECK_CYCLE_FILL (missing from the first data: "not found"), for the fill.
        /// The order's units its form (GiveUnits stored NULL), Receive Meds' Units cell shows the form (its list read the column as stored: blank).
        /// The quantity's dialog shows the current inventory whole with a form as long as 'TABLET, CHEWABLE' (it was cut after 'TABLET,').
        /// </summary>
        [Fact]
        public void ReceivedAndCycleFilledMedsAddToInventory()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TurnOnInventoryTracking(screen);
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DrugForm = 'Tablet'; INSERT INTO tblReceivedMedFlag VALUES ('11111111-2222-4333-8444-555555555501', "
                    + "'3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Damaged', 1, 1), ('11111111-2222-4333-8444-555555555502', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'Wrong count', 1, 2)");
                var main = (MainForm)screen.Window;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.SelectItemFromListDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cboItems").SelectedIndex = 0;
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                main.ShowReceiveMeds();
                var receive = Content<ReceiveMedsControl>(screen);
                ScreenHost.Answer<PickMedDialog>(dialog =>
                {
                    ScreenHost.Field<ListView>(dialog, "lvMeds").Items[0].Selected = true;
                    // Add and Close lie inside the dialog's content below its title bar (they were cut off under its edge).
                    var panel = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    Assert.All(panel.Controls.OfType<Button>(), button => Assert.True(panel.ClientRectangle.Contains(button.Bounds), button.Text));
                    // Return takes the picked order as its Add does (the dialog named no accept button: Return did nothing).
                    ScreenHost.PressReturn(dialog);
                    dialog.Close();
                });
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Inventory.DrugQuantityDialog>(dialog =>
                {
                    // The quantity's text (0.00) stands whole before the spin buttons: Mono's box lies under the buttons too, and set
                    // right there its last characters were hidden (a typed 12.5, shown '12.5', stood as '12.5.00' and was stored 0).
                    var upDown = ScreenHost.Field<NumericUpDown>(dialog, "nudQuantity");
                    var text = (TextBox)typeof(UpDownBase).GetField("txtView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(upDown);
                    var spinner = upDown.Controls.Cast<Control>().Single(c => !(c is TextBox));
                    Assert.True(text.GetPositionFromCharIndex(text.Text.Length - 1).X + 6 <= spinner.Left,
                        text.Text + ": " + text.GetPositionFromCharIndex(text.Text.Length - 1) + " spinner " + spinner.Bounds);
                    Quantity(dialog, 30);
                });
                ((MedCheckListControl)ScreenHost.Field<Control>(receive, "_medCheckList")).PickupEntry();
                var received = ScreenHost.Field<RadGridView>(ScreenHost.Field<Control>(receive, "_medCheckList"), "gridView");
                Assert.Equal("Tablet", received.Rows.Single().Cells["GiveUnits"].Value);
                // 'Qty Recvd' stands on its two lines (the header row held one: 'Qty').
                var header = ScreenHost.Field<DataGridView>(received, "view");
                Assert.True(header.ColumnHeadersHeight >= 2 * header.Font.Height, header.ColumnHeadersHeight.ToString());
                // The Flag cell's list holds the facility's flags (the set of their names was no list to the stand-in: none), the one
                // picked is stored, and the list opened again shows it (not the first).
                received.CurrentColumn = received.Columns["Flag"];
                received.BeginEdit();
                ((ComboBox)ScreenHost.Field<DataGridView>(received, "view").EditingControl).SelectedIndex = 1;
                received.EndEdit();
                received.BeginEdit();
                Assert.Equal("Wrong count", ((ComboBox)ScreenHost.Field<DataGridView>(received, "view").EditingControl).SelectedItem);
                received.EndEdit();
                // A med no scan found, entered by hand (Invalid Scan's Add Manually): Return takes it as its Add does (the dialog named
                // no accept button: Return did nothing).
                ScreenHost.Answer<DrugInformationDialog>(dialog =>
                {
                    ScreenHost.Field<TextBox>(dialog, "tbDrugName").Text = "Vitamin D 1000 IU";
                    ScreenHost.Field<TextBox>(dialog, "tbRx").Text = "RX555";
                    ScreenHost.Field<NumericUpDown>(dialog, "udQuantity").Value = 30;
                    ScreenHost.PressReturn(dialog);
                    dialog.Close();
                });
                // A code no order holds, scanned: Invalid Scan's Add Manually (the first data's pharmacy had no barcode pattern,
                // NULL, not the empty one a new pharmacy gets: the scan died in Regex(null) with no message).
                ScreenHost.Answer<BarCodeErrorDialog>(dialog => MenuAndGroupScreensTests.Runner.All(dialog).OfType<Button>().Single(b => b.Text == "Add Manually").PerformClick());
                typeof(MedCheckListControl).GetMethod("ItemScanned", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(ScreenHost.Field<Control>(receive, "_medCheckList"), new object[] { null, new ScannedItemEventArgs("9876543210") });
                // The Delivery Report is handed both entries (a table's rows were counted as one).
                ScreenHost.Field<IButtonControl>(receive, "reportButton").PerformClick();
                var delivery = Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.LocalReportViewer>().Single();
                Assert.Contains("data DeliveredEntries: 2 row(s)", ScreenHost.Field<Control>(delivery, "reportViewer1").Controls[0].Text);
                delivery.Close();
                // Inventory > Shift Change picked before Done asks whether to leave the delivery unsaved (it did nothing: its guard named
                // Receive Meds' screen), and Cancel keeps it.
                string leave = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(box => { leave = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                main.ShowShiftChange();
                Assert.Equal("Are you sure you want to exit this screen without saving changes? True", leave + " " + (Content<ReceiveMedsControl>(screen) == receive));
                ScreenHost.Field<IButtonControl>(receive, "okButton").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("30 Wrong count", ObjectsDatabase.Scalar("SELECT CAST(CurrentQuantity AS INT) || ' ' || (SELECT FlagNotes FROM tblMedCheckEntry WHERE ReferenceNo <> 'RX555') FROM tblMedInventory"));
                Assert.Equal("Vitamin D 1000 IU 30", ObjectsDatabase.Scalar("SELECT MedicationTitle || ' ' || CAST(Quantity AS INT) FROM tblMedCheckEntry WHERE ReferenceNo = 'RX555'"));
                // The order's Inventory History names the delivery's source, its supplier (it showed the entry's type name, MedCheckEntry),
                // the inventory adjustment too (Receive Meds' own source, no supplier row), and no type name where no delivery is.
                Func<string> sources = () => string.Join(",", DortaRex.GalsaNex.Objects.Business.MedInventoryLogs.GetTreatmentInventoryLogs(
                    new Guid(ObjectsDatabase.Scalar("SELECT TreatmentGUID FROM tblMedInventory")), DateTime.Today).Select(l => l.Source));
                Assert.Equal("Main Street Pharmacy", sources());
                var supplier = ObjectsDatabase.Scalar("SELECT SupplierGUID FROM tblMedCheckDelivery");
                var shiftChange = Guid.NewGuid();
                ObjectsDatabase.Exec("UPDATE tblMedCheckDelivery SET SupplierGUID = 'aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaa1'");
                ObjectsDatabase.Exec("INSERT INTO tblMedInventoryLog (GUID, MedInventoryGUID, EntryDateTime, ReferenceType) SELECT @p0, MedInventoryGUID, EntryDateTime, 'ShiftChangeAttempt' FROM tblMedInventoryLog", shiftChange);
                Assert.Equal(",-Inventory Adjustment -", sources());
                ObjectsDatabase.Exec("UPDATE tblMedCheckDelivery SET SupplierGUID = @p0", supplier);
                ObjectsDatabase.Exec("DELETE FROM tblMedInventoryLog WHERE GUID = @p0", shiftChange);

                ScreenHost.Answer<ConfigDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cbMedCart").SelectedIndex = 1;
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                // A form as long as 'TABLET, CHEWABLE': the quantity's dialog shows the current inventory with it whole in its row
                // (the value kept the label's own 100 pixels of its two columns: '30.0 TABLET,', the rest wrapped out of the row).
                ObjectsDatabase.Exec("UPDATE tblTreatment SET DrugForm = 'TABLET, CHEWABLE'");
                main.ShowCycleFill();
                var fill = Content<CycleFillControl>(screen);
                // Add Deliveries lists the delivery received above for the cart's fill (a delivery names no cart: the list, filtered
                // by the fill's cart, was empty).
                string deliveries = null;
                ScreenHost.Answer<RetrieveMedCheckDeliveryDialog>(dialog =>
                {
                    deliveries = string.Join(",", ScreenHost.Field<ListView>(dialog, "lvDeliveries").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.SubItems[3].Text));
                    ScreenHost.Field<ListView>(dialog, "lvDeliveries").Items[0].Checked = true;
                    ScreenHost.PressReturn(dialog);
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(fill, "addDeliveryButton").PerformClick();
                Assert.Equal("Main Street Pharmacy 2", deliveries);
                // Its order, taken in with the delivery, is moved back to be counted in below.
                ScreenHost.Field<IButtonControl>(fill, "removeButton").PerformClick();
                var meds = ScreenHost.Field<RadGridView>(ScreenHost.Field<Control>(fill, "_medicationList"), "gridList");
                meds.MasterTemplate.ExpandAll();
                meds.CurrentRow = meds.Rows[0];
                string current = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Inventory.DrugQuantityDialog>(dialog =>
                {
                    var label = ScreenHost.Field<Label>(dialog, "txtCurrentQuantity");
                    current = label.Text + ": " + (TextRenderer.MeasureText(label.Text, label.Font).Width <= label.Width);
                    Quantity(dialog, 28);
                });
                int shown = ScreenHost.Field<System.Collections.Generic.List<GridViewRowInfo>>(meds, "shown").IndexOf(meds.Rows[0]);
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(ScreenHost.Field<DataGridView>(meds, "view"), new object[] { new DataGridViewCellEventArgs(2, shown) });
                Assert.Equal("30.0 TABLET, CHEWABLE: True", current);
                // Moved back with "<", the order shows again in the list (its row stayed 1 pixel high), and is moved in again.
                ScreenHost.Field<IButtonControl>(fill, "removeButton").PerformClick();
                Assert.Equal(ScreenHost.Field<DataGridView>(meds, "view").RowTemplate.Height, ScreenHost.Field<DataGridView>(meds, "view").Rows[shown].Height);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Inventory.DrugQuantityDialog>(dialog => Quantity(dialog, 28));
                typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(ScreenHost.Field<DataGridView>(meds, "view"), new object[] { new DataGridViewCellEventArgs(2, shown) });
                string printout = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ReportViewer>(viewer => { printout = ScreenHost.Field<Control>(viewer, "reportViewer1").Controls[0].Text; viewer.Close(); });
                ScreenHost.Field<IButtonControl>(fill, "reportButton").PerformClick();
                Assert.Contains("Report: /GalsaNexReports/CycleFill", printout);
                Assert.Matches("CYCLEFILLID = [0-9a-f-]{36}", printout);
                ScreenHost.Field<IButtonControl>(fill, "finishedButton").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("58", ObjectsDatabase.Scalar("SELECT CAST(CurrentQuantity AS INT) FROM tblMedInventory"));
                // Select Another... opens the fill picked with Return as its Open does (the dialog named no accept button).
                DialogResult opened = DialogResult.None;
                ScreenHost.Answer<RetrieveMedCheckCycleFillDialog>(dialog =>
                {
                    ScreenHost.Field<ListView>(dialog, "lvChecks").Items[0].Selected = true;
                    ScreenHost.PressReturn(dialog);
                    opened = dialog.DialogResult;
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(fill, "chooseButton").PerformClick();
                Assert.Equal(DialogResult.OK, opened);
                // Its report leaves the finished fill finished (the save before the report stored it not finished).
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ReportViewer>(viewer => viewer.Close());
                ScreenHost.Field<IButtonControl>(fill, "reportButton").PerformClick();
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT group_concat(Completed) FROM tblMedCheckCycleFill"));
                // The fill opened offers no delivery ticked (the one ticked for the other fill was, and Add took it in).
                ScreenHost.Answer<RetrieveMedCheckDeliveryDialog>(dialog =>
                {
                    deliveries = string.Join(",", ScreenHost.Field<ListView>(dialog, "lvDeliveries").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + " " + i.Checked));
                    ScreenHost.Field<ListView>(dialog, "lvDeliveries").Items[0].Checked = true;
                    ScreenHost.PressReturn(dialog);
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(fill, "addDeliveryButton").PerformClick();
                Assert.Equal("Main Street Pharmacy False", deliveries);
                // Added to the finished fill that holds its order, the delivery (counted when received) leaves the stock as it
                // was (its saved entry's 28 was taken off, and the merged entry added nothing back: 30).
                ScreenHost.Field<IButtonControl>(fill, "finishedButton").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("58", ObjectsDatabase.Scalar("SELECT CAST(CurrentQuantity AS INT) FROM tblMedInventory"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Cycle Fill where a physical ID is required: Finished, the ID check cancelled, then the order moved back with "<" is
        /// offered again and the fill, empty, can no longer be finished (the cancelled save had unhooked the list's events).
        /// </summary>
        [Fact]
        public void CycleFillKeepsItsListAfterTheIdCheckIsCancelled()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.RequirePhysicalID = true;
                ScreenHost.Answer<ConfigDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cbMedCart").SelectedIndex = 1;
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                ((MainForm)screen.Window).ShowCycleFill();
                var fill = Content<CycleFillControl>(screen);
                var meds = ScreenHost.Field<RadGridView>(ScreenHost.Field<Control>(fill, "_medicationList"), "gridList");
                meds.MasterTemplate.ExpandAll();
                meds.CurrentRow = meds.Rows[0];
                ScreenHost.Field<IButtonControl>(fill, "addButton").PerformClick();
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ConfirmPhysicalLoginDialog>(dialog => dialog.Close());
                ScreenHost.Field<IButtonControl>(fill, "finishedButton").PerformClick();
                ScreenHost.Field<IButtonControl>(fill, "removeButton").PerformClick();
                Assert.Equal("False 0", ScreenHost.Field<Control>(fill, "finishedButton").Enabled + " "
                    + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedCheckCycleFill"));
                // A badge scanned by a user given no ID in 038 is refused ("Specified cast is not valid." reading the ID); with hers, stored.
                ScreenHost.Field<IButtonControl>(fill, "addButton").PerformClick();
                foreach (var id in new[] { "", "FA1" })
                {
                    ObjectsDatabase.Exec("UPDATE Users SET PhysicalID = NULLIF(@p0, '') WHERE Username = 'facilityadmin'", id);
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ConfirmPhysicalLoginDialog>(dialog =>
                    {
                        dialog.GetType().GetField("_scannedString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dialog, "FA1");
                        ScreenHost.Field<IButtonControl>(dialog, "OKButton").PerformClick();
                        dialog.Close();
                    });
                    ScreenHost.Field<IButtonControl>(fill, "finishedButton").PerformClick();
                }
                Assert.Equal("1", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedCheckCycleFill"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>Counts the resident's order in Shift Change (0, once inventory is tracked), reconciles it and signs, with the nurse as witness.</summary>
        private static void ReconcileShiftChange(ScreenHost screen)
        {
            TurnOnInventoryTracking(screen);
            ((MainForm)screen.Window).ShowShiftChange();
            var shift = Content<ShiftChange>(screen);
            var grid = ScreenHost.Field<RadGridView>(shift, "radGridView1");
            grid.CurrentRow = grid.Rows.Single();
            grid.CurrentColumn = grid.Columns["ManualCount"];
            grid.BeginEdit();
            grid.ActiveEditor.Value = 0m;
            grid.EndEdit();
            ScreenHost.Field<IButtonControl>(shift, "btnReconcile").PerformClick();
            var sign = ScreenHost.Field<Control>(shift, "ctlReconcileAcknowledgment");
            ScreenHost.Field<TextBox>(sign, "tbUserPassword").Text = "Admin#2024";
            ScreenHost.Field<TextBox>(sign, "tbWitnessName").Text = "nurse";
            ScreenHost.Field<TextBox>(sign, "tbWitnessPassword").Text = "Nurse#2024";
            ScreenHost.Field<IButtonControl>(sign, "btnDone").PerformClick();
            ScreenHost.Pump(300);
        }

        /// <summary>
        /// A Shift Change left with Finish Later is offered once, and stays in its facility: after Switch Facility (the pharmacy's administrator, who
        /// is offered the facilities) Shift Change starts afresh, as a new sign-in does (it offered to resume the other facility's count).
        /// </summary>
        [Fact]
        public void ShiftChangeLeftForLaterStaysInItsFacility()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TurnOnInventoryTracking(screen);
                var main = (MainForm)screen.Window;
                main.ShowShiftChange();
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => box.Close());
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnFinishLater").PerformClick();
                // Resumed with Yes, it is not offered again (it was, and Yes put its counts over the stock of that moment); then left again.
                int offered = 0;
                using (var yes = new Timer { Interval = 100 })
                {
                    yes.Tick += (s, e) => Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>().Where(b => b.Visible).ToList()
                        .ForEach(b => { offered++; ScreenHost.Field<RadButton>(b, "btnOK").PerformClick(); });
                    yes.Start();
                    for (int i = 0; i < 2; i++, ScreenHost.Pump(500)) { main.ShowHome(); main.ShowShiftChange(); }
                }
                Assert.Equal(1, offered);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => box.Close());
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnFinishLater").PerformClick();
                // The pharmacy's administrator given Record Shift Change (21).
                ObjectsDatabase.Exec("UPDATE Role SET PermissionsMask = substr(PermissionsMask, 1, 21) || 'A' || substr(PermissionsMask, 23) WHERE Role = 'PHARMADMIN'");
                Assert.True(UserPrincipal.Login("pharmacyadmin", "Admin#2024", null, null, 20, true));
                DortaRex.GalsaNex.Objects.Commands.UpdateUserPreferenceCommand.SetUserPreference(UserPreferenceHelper.IGNORE_RESET_DATE, DateTime.Today.AddDays(7).ToString("yyyy-MM-dd"));
                ScreenHost.Answer<SelectLoginFacilityDialog>(dialog => ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick());
                ScreenHost.Answer<SecurityContactPreferences>(dialog => dialog.Close());
                typeof(MainForm).GetMethod("mnuLogOff_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                // Its Shift Change asks for a cart (none picked yet), then whether to resume a count left for later.
                string asked = "none";
                void Ask(DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel box)
                {
                    if (ScreenHost.Field<Label>(box, "message").Text.Contains("Cart")) ScreenHost.Field<RadButton>(box, "btnOK").PerformClick();
                    else { asked = ScreenHost.Field<Label>(box, "message").Text; box.Close(); }
                }
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(Ask);
                ScreenHost.Answer<ConfigDialog>(dialog =>
                {
                    ScreenHost.Field<ComboBox>(dialog, "cbMedCart").SelectedIndex = 1;
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(Ask);
                });
                main.ShowShiftChange();
                ScreenHost.Pump(500);
                Assert.Equal("none True", asked + " " + (Content<ShiftChange>(screen) != null));
            }));
        }

        /// <summary>
        /// Shift Change, once Facility Settings tracks inventory: the resident's order counted (as it stands, 0), reconciled and
        /// signed by the facility administrator with the nurse as witness, stored with its Med Filter ALL (all were counted; it read
        /// CTRL); its history then lists it.
        /// </summary>
        [Fact]
        public void ShiftChangeCountedAndSignedIsInItsHistory()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ReconcileShiftChange(screen);
                Assert.Equal("1 ALL Nurse", ObjectsDatabase.Scalar("SELECT s.IsSuccessful || ' ' || s.MedFilter || ' ' || c.LastName FROM tblShiftChangeAttempt s JOIN tblContact c ON c.GUID = s.WitnessGUID"));

                ((MainForm)screen.Window).ShowShiftChange();
                string history = null, allCarts = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.ShiftChangeHistoryDialog>(dialog =>
                {
                    var row = ScreenHost.Field<RadGridView>(dialog, "radGridView1").Rows.Single();
                    history = string.Join(" ", row.Cells.Select(c => c.Value));
                    // The cart list's "All Trolleys" lists it too (rebinding the columns of a grid holding rows threw "rowIndex").
                    try { ScreenHost.Field<ComboBox>(dialog, "cbCards").SelectedIndex = 0; allCarts = (string)ScreenHost.Field<RadGridView>(dialog, "radGridView1").Rows.Single().Cells["ResultDisplay"].Value; }
                    finally { dialog.Close(); }
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnHistory").PerformClick();
                Assert.Contains("Nora Nurse", history);
                Assert.Equal("OK", allCarts);

                // 20 counted of 30, not reconciled: Quick-Adjust's Reason cell, made current as a click makes it, opens its list
                // with the reasons' names (Mono's rebind on the first combo edit ended it at once, storing the first one's ID).
                // The order's units its form (GiveUnits stored NULL), its Units cell shows the form (the list read the column as stored).
                ObjectsDatabase.Exec("UPDATE tblMedInventory SET CurrentQuantity = 30; UPDATE tblTreatment SET DrugForm = 'Tablet'");
                ((MainForm)screen.Window).ShowHome();
                ((MainForm)screen.Window).ShowShiftChange();
                var grid = ScreenHost.Field<RadGridView>(Content<ShiftChange>(screen), "radGridView1");
                Assert.Equal("Tablet", grid.Rows.Single().Cells["GiveUnits"].Value);
                void CountAndReconcile(decimal counted)
                {
                    grid.CurrentRow = grid.Rows.Single();
                    grid.CurrentColumn = grid.Columns["ManualCount"];
                    grid.BeginEdit();
                    grid.ActiveEditor.Value = counted;
                    grid.EndEdit();
                    ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnReconcile").PerformClick();
                }
                CountAndReconcile(20m);
                // Its row, the current one, is drawn red as the count failed (the selection's white hid the colour).
                ScreenHost.Pump(300);
                var view = grid.Controls.OfType<DataGridView>().Single();
                Rectangle counted = view.RectangleToScreen(view.GetRowDisplayRectangle(view.RowCount - 1, true));
                Assert.True(ScreenHost.ShowsRed(counted));
                string reason = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.BatchAdjustInventoryDialog>(dialog =>
                {
                    var items = ScreenHost.Field<DataGridView>(ScreenHost.Field<Control>(dialog, "batchDisposeList1"), "gridItems");
                    items.CurrentCell = items[3, 0];
                    reason = items.IsCurrentCellInEditMode ? items.EditingControl.Text : null;
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnAdjustInventory").PerformClick();
                Assert.Equal("Discontinued", reason);
                // The failed count's details name its user as its history does (they showed her login name, facilityadmin).
                Assert.Equal("Fran Admin", DortaRex.GalsaNex.Objects.Commands.GetShiftChangeHistortyDetailsCommand.GetDetailsForFailed(
                    Guid.Parse(ObjectsDatabase.Scalar("SELECT GUID FROM tblShiftChangeAttempt WHERE FailedCount > 0"))).Single().UserName);

                // 40 counted of 30: Quick-Adjust receives the 10 over as a delivery of the inventory adjustment source with the
                // order's RX (it stored no source, blank in Cycle Fill's Add Deliveries, and no RX).
                CountAndReconcile(40m);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.BatchAdjustInventoryDialog>(dialog => ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick());
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnAdjustInventory").PerformClick();
                Assert.Equal("aaaaaaaa-aaaa-aaaa-aaaa-aaaaaaaaaaa1 RX100 10", ObjectsDatabase.Scalar("SELECT LOWER(d.SupplierGUID) || ' ' || IFNULL(e.ReferenceNo, '') || ' ' "
                    + "|| CAST(e.Quantity AS INT) FROM tblMedCheckDelivery d JOIN tblMedCheckEntry e ON e.MedCheckGUID = d.MedCheckGUID"));

                // A second order (Ibuprofen, 20 in stock) and both counted 5 short: Quick-Adjust's disposal list sorted by its Dispose
                // column as a header click sorts it, Ibuprofen unticked, Lisinopril given its reason and method, OK, the nurse witnessing:
                // Lisinopril alone is disposed (the sorted rows were read back in the items' order: the unticked Ibuprofen was disposed).
                ObjectsDatabase.Exec("CREATE TEMP TABLE t AS SELECT * FROM tblTreatment; UPDATE t SET GUID = @p0, Description = 'Ibuprofen 200 mg tablet', PharmacyRXCode = 'RX200'; "
                    + "INSERT INTO tblTreatment SELECT * FROM t; CREATE TEMP TABLE i AS SELECT * FROM tblMedInventory; UPDATE i SET GUID = @p1, TreatmentGUID = @p0, CurrentQuantity = 20; "
                    + "INSERT INTO tblMedInventory SELECT * FROM i; UPDATE tblMedInventory SET CurrentQuantity = 30 WHERE GUID <> @p1", Guid.NewGuid(), Guid.NewGuid());
                ((MainForm)screen.Window).ShowHome();
                ((MainForm)screen.Window).ShowShiftChange();
                grid = ScreenHost.Field<RadGridView>(Content<ShiftChange>(screen), "radGridView1");
                void CountBothAndReconcile(decimal off)
                {
                    foreach (var row in grid.Rows.ToList())
                    {
                        grid.CurrentRow = row;
                        grid.CurrentColumn = grid.Columns["ManualCount"];
                        grid.BeginEdit();
                        grid.ActiveEditor.Value = Convert.ToDecimal(row.Cells["CurrentQuantity"].Value) + off;
                        grid.EndEdit();
                    }
                    ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnReconcile").PerformClick();
                }
                // Quick-Adjust's list sorted by its medication column as a header click sorts it (again if once left it as it was): Ibuprofen's row.
                int SortedIbuprofenRow(DataGridView items, int column)
                {
                    Func<string> top = () => (string)items.Rows[0].Cells[column].Value;
                    var first = top();
                    for (var click = 0; click < 2 && top() == first; click++)
                        typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(items, new object[] { new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
                    return top().StartsWith("Ibuprofen") ? 0 : 1;
                }
                CountBothAndReconcile(-5m);
                AnswerTheNurseAsWitness(false);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.BatchAdjustInventoryDialog>(dialog =>
                {
                    var items = ScreenHost.Field<DataGridView>(ScreenHost.Field<Control>(dialog, "batchDisposeList1"), "gridItems");
                    var ibuprofen = SortedIbuprofenRow(items, 1);
                    items.Rows[ibuprofen].Cells[0].Value = false;
                    items.Rows[1 - ibuprofen].Cells[3].Value = "Discontinued";
                    items.Rows[1 - ibuprofen].Cells[4].Value = "Destroyed on site";
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnAdjustInventory").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Lisinopril 10 mg tablet 5 Discontinued", ObjectsDatabase.Scalar("SELECT t.Description || ' ' || CAST(d.DestroyedQuantity AS INT) || ' ' || d.Reason "
                    + "FROM tblMedDestruction d JOIN tblTreatment t ON t.GUID = d.MedicationGuid"));
                // Both counted 5 over: the receipts' list sorted as well, a note typed on Ibuprofen's row goes with Ibuprofen's receipt.
                CountBothAndReconcile(5m);
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.BatchAdjustInventoryDialog>(dialog =>
                {
                    var items = ScreenHost.Field<DataGridView>(ScreenHost.Field<Control>(dialog, "batchReceiveList1"), "gridItems");
                    items.Rows[SortedIbuprofenRow(items, 0)].Cells[2].Value = "Found in the drawer";
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnAdjustInventory").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Ibuprofen 200 mg tablet Found in the drawer", ObjectsDatabase.Scalar("SELECT t.Description || ' ' || l.Note FROM tblMedInventoryLog l "
                    + "JOIN tblMedInventory i ON i.GUID = l.MedInventoryGUID JOIN tblTreatment t ON t.GUID = i.TreatmentGUID WHERE IFNULL(l.Note, '') <> ''"));
                // Lisinopril 5 over, Ibuprofen 5 short: OK with the disposal's reason and method empty shows its rules and stores nothing (the
                // receipt was stored, then the disposal failed), OK with its witness login cancelled, then OK with the nurse, stores one receipt.
                var receipts = int.Parse(ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedCheckDelivery"));
                string rules = null;
                foreach (var row in grid.Rows.ToList())
                {
                    grid.CurrentRow = row;
                    grid.CurrentColumn = grid.Columns["ManualCount"];
                    grid.BeginEdit();
                    grid.ActiveEditor.Value = Convert.ToDecimal(row.Cells["CurrentQuantity"].Value) + (row.Index == 0 ? 5 : -5);
                    grid.EndEdit();
                }
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnReconcile").PerformClick();
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.BatchAdjustInventoryDialog>(dialog =>
                {
                    var items = ScreenHost.Field<DataGridView>(ScreenHost.Field<Control>(dialog, "batchDisposeList1"), "gridItems");
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box => { rules = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                    rules += " " + ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedCheckDelivery");
                    items.Rows[0].Cells[3].Value = "Discontinued";
                    items.Rows[0].Cells[4].Value = "Destroyed on site";
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.AccessLoginDialog>(login => login.Close());
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                    AnswerTheNurseAsWitness(false);
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<IButtonControl>(Content<ShiftChange>(screen), "btnAdjustInventory").PerformClick();
                Assert.Matches("Method required.*Reason required.* " + receipts + "$", rules.Replace("\r\n", " "));
                Assert.Equal((receipts + 1).ToString(), ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedCheckDelivery"));
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Advanced Shift Change: Cancel of its residents' picker shows the home screen, the picker asked once (Mono raised the
        /// screen's Load again once the cancel had disposed it, and the picker came back).
        /// </summary>
        [Fact]
        public void AdvancedShiftChangeCancelledAsksOnce()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TurnOnInventoryTracking(screen);
                DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.ShiftChangeMode = DortaRex.GalsaNex.Objects.Business.AssistedLivingCenter.ShiftChangeModeEnum.ShiftChangeAdvanced;
                int asked = 0;
                using (var cancel = new Timer { Interval = 100 })
                {
                    cancel.Tick += (s, e) => Application.OpenForms.OfType<AdvShiftChangeDialog>().Where(w => w.Visible && w.DialogResult == DialogResult.None)
                        .ToList().ForEach(picker => { asked++; picker.DialogResult = DialogResult.Cancel; });
                    cancel.Start();
                    ((MainForm)screen.Window).ShowShiftChange();
                    ScreenHost.Pump(1000);
                }
                Assert.Equal(1, asked);
                Assert.Single(ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<HomeControl>());
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Med Destruction (the control ShowMedDestruction makes for the witness who signs in, the nurse) for the facility
        /// administrator, once Facility Settings tracks inventory: saved without a reason it says what is missing; with the
        /// facility's method and first reason (in the order set) it records the disposal, its witness, and takes it from the order's inventory. The order's units
        /// its form (GiveUnits stored NULL), its Unit Type shows the form (the list read the column as stored: blank).
        /// </summary>
        [Fact]
        public void MedDestructionRecordsReasonMethodAndWitness()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                TurnOnInventoryTracking(screen);
                ObjectsDatabase.Exec("UPDATE tblMedInventory SET CurrentQuantity = 30; UPDATE tblTreatment SET SplitType = 'N', DrugForm = 'Tablet'");
                // A reason added after Discontinued (Drop-Down Menus' order, SeqNo) is offered after it (it came first, unsorted).
                ObjectsDatabase.Exec("INSERT INTO tblMedDestructionReason (GUID, MedDestructionReason, AssistedLivingCenterGUID, MedDestructionReasonType, Version, SeqNo)"
                    + " VALUES (@p0, 'Expired', '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', 'CustomMedDestructionReason', 1, 2)", Guid.NewGuid());
                Assert.True(UserPrincipal.CheckLoginCredentials("nurse", "Nurse#2024", null, null, 2, out UserPrincipal witness));
                var control = new MedDestructionControl((UserIdentity)witness.Identity, new PatientsControl.SortOrderHolder());
                using (var destruction = new ScreenHost(control))
                {
                    var residents = ScreenHost.Field<PatientsControl>(control, "patientsControl");
                    do ScreenHost.Pump(100); while (residents.IsLoading);
                    residents.SelectPatientByGuid(new Guid("6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02"));
                    ScreenHost.Pump(300);
                    var dispose = ScreenHost.Field<Control>(ScreenHost.Field<Control>(control, "destroyMeds1"), "ctlDisposeMed");
                    string message = null;
                    ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>(box =>
                    {
                        message = ScreenHost.Field<Label>(box, "message").Text;
                        box.Close();
                    });
                    ScreenHost.Field<IButtonControl>(dispose, "btnSave").PerformClick();
                    Assert.Contains("Reason required", message);

                    // The order saved unsplit ('N') is not listed as split; 40 past the stock, No, then Cancel puts back the last
                    // saved (none) without an error (Mono's binding wrote DBNull into the string Reason); the row picked again.
                    var orders = ScreenHost.Field<RadGridView>(ScreenHost.Field<Control>(control, "destroyMeds1"), "fridMedTreatmentList");
                    Assert.Equal("N Tablet", orders.Rows.Single().Cells["PRN"].Value + " " + orders.Rows.Single().Cells["DrugForm"].Value);
                    ScreenHost.Field<RadDropDownList>(dispose, "cbMedDestructionMethodList").SelectedIndex = 0;
                    ScreenHost.Field<RadDropDownList>(dispose, "cbMedDestructionReasonList").SelectedIndex = 0;
                    // 40 typed and Save, the negative-inventory warning answered No, then 1 typed, the box's up arrow clicked (2) and
                    // Save (Mono's box kept 40 until Return was pressed; its arrows left it unfocused, and Save recorded 1).
                    var quantity = ScreenHost.Field<NumericUpDown>(dispose, "nudMedDestroyedQuantity");
                    foreach (string typed in new[] { "40", "1" })
                    {
                        quantity.Focus();
                        quantity.Controls[1].Text = typed;
                        ScreenHost.Field<Control>(dispose, "btnSave").Focus();
                        if (typed == "1") ScreenHost.Press(quantity.Controls[0], quantity.Controls[0].Width / 2, 2);
                        ScreenHost.Field<Control>(dispose, "btnSave").Focus();
                        ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(box => box.Close());
                        ScreenHost.Field<IButtonControl>(dispose, "btnSave").PerformClick();
                        if (typed != "40") continue;
                        ScreenHost.Field<IButtonControl>(dispose, "btnCancel").PerformClick();
                        Assert.Empty(destruction.Errors);
                        orders.CurrentRow = orders.Rows.Single();
                        ScreenHost.Field<RadDropDownList>(dispose, "cbMedDestructionMethodList").SelectedIndex = 0;
                        ScreenHost.Field<RadDropDownList>(dispose, "cbMedDestructionReasonList").SelectedIndex = 0;
                    }
                    ScreenHost.Pump(300);
                    Assert.Empty(destruction.Errors);
                }
                Assert.Equal("Destroyed on site Discontinued Nurse 2 28", ObjectsDatabase.Scalar("SELECT d.Method || ' ' || d.Reason || ' ' || c.LastName || ' ' || CAST(d.DestroyedQuantity AS INT) || ' ' "
                    + "|| (SELECT CAST(CurrentQuantity AS INT) FROM tblMedInventory) FROM tblMedDestruction d JOIN tblContact c ON c.ContactId = d.WitnessContactId"));
            }));
        }

        /// <summary>
        /// Stock Inventory and Resident Cycle Changeover, whose menu items stay behind their licence features (StockInventory,
        /// CycleSettings, off for the first data's facility), opened as their menu items open them, for the facility administrator.
        /// Stock Inventory lists the facility's stock items, which are Orders Library items (no resident's: the list joined their
        /// resident and listed none). Its Admin History lists the item's doses given to any resident, by resident (the query took
        /// the residents' doses of the empty resident: none). Resident Cycle Changeover's Mark Resident Complete, with a quantity
        /// received for the next cycle, asks where it came from in a dialog that shows its Receive and Cancel (they lay under
        /// its bottom edge) and lists the facility's suppliers there (it listed none until a message had been shown over it), and
        /// Receive stores the delivery with the resident's review. Its Undo Merge shows its Undo and Close (they lay under its edge too).
        /// Another resident clicked with the quantity not yet received warns that it would be lost, and No keeps the resident and the
        /// quantity (the grid stand-in raised no SelectionChanging for a click: the other resident was shown, the quantity dropped).
        /// Her cart's own cycles starting next week, the screen opened again shows her complete for the current cycle. A shift
        /// change's failed count and reconciliation of the stock item list it in their details.
        /// </summary>
        [Fact]
        public void StockInventoryAndCycleChangeoverOpenBehindTheirLicence()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                // Her cart runs its own cycles, the first starting next week (so its current one began three weeks ago).
                ObjectsDatabase.Exec("UPDATE tblCart SET CycleStartDate = @p0", DateTime.Today.AddDays(7));
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.CyclesInfo.MultipleCycles = true;
                var main = (MainForm)screen.Window;
                Assert.False(DortaRex.GalsaNex.Objects.EnvironmentInfo.FeatureList.StockInventory || DortaRex.GalsaNex.Objects.EnvironmentInfo.FeatureList.CycleSettings);
                AddLibraryStockItem();
                ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, FName, LName, AssistedLivingCenterId, RoomNumber, CartGUID, IsActive, PresenceCode) VALUES "
                    + "('6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b03', 'Bea', 'Zimmer', 2, '102', '5e2f7a90-1d3c-4b6e-8a4f-9c0b2d3e4f02', 'Y', 'InFacility')");
                ObjectsDatabase.Exec("INSERT INTO tblTreatmentResult (GUID, Version, TreatmentGUID, PatientGUID, ScheduledTime, AdministeredTime, ContactGUID, Doses, IsStockItem) "
                    + "VALUES ('77777777-2222-4333-8444-555555555501', 1, 'f79ae894-7f57-45cb-8626-b52101595b14', '6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02', '9999-12-31 23:59:59', @p0, "
                    + "'8c1d2e3f-4a5b-4c6d-9e7f-0a1b2c3d4e02', 2, 1)", DateTime.Now.AddHours(-1));
                main.ShowStockInventory();
                var stock = ScreenHost.Field<RadGridView>(Content<StockInventoryControl>(screen), "grvStocks");
                Assert.Equal("Acetaminophen", string.Join(",", stock.Rows.Select(row => row.Cells["MedicationName"].Value)));
                string given = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.StockItemHistoryDialog>(dialog =>
                {
                    given = string.Join(",", ScreenHost.Field<RadGridView>(dialog, "grdHistory").Rows.Select(row => row.Cells["colOrderName"].Value + " " + row.Cells["colDoses"].Value));
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(Content<StockInventoryControl>(screen), "btnAdminHistory").PerformClick();
                Assert.Equal("Resident, Ada 2", given);
                // Its count failed and reconciled in a shift change, the history's details list it (they joined its resident: none).
                ObjectsDatabase.Exec("INSERT INTO tblShiftChangeAttempt (GUID) VALUES ('88888888-2222-4333-8444-555555555501');"
                    + "INSERT INTO tblShiftChangeAttemptDetail (AttemptGUID, TreatmentGUID, ManualCount, SystemCount) VALUES ('88888888-2222-4333-8444-555555555501', 'f79ae894-7f57-45cb-8626-b52101595b14', 3, 4);"
                    + "INSERT INTO tblMedInventory (GUID, TreatmentGUID) VALUES ('88888888-2222-4333-8444-555555555502', 'f79ae894-7f57-45cb-8626-b52101595b14');"
                    + "INSERT INTO tblMedInventoryLog (MedInventoryGUID, CurrentQuantity, ReferenceGUID) VALUES ('88888888-2222-4333-8444-555555555502', 3, '88888888-2222-4333-8444-555555555501')");
                var attempt = new Guid("88888888-2222-4333-8444-555555555501");
                Assert.Equal("Acetaminophen Acetaminophen", DortaRex.GalsaNex.Objects.Commands.GetShiftChangeHistortyDetailsCommand.GetDetailsForFailed(attempt).Single().Order
                    + " " + DortaRex.GalsaNex.Objects.Commands.GetShiftChangeHistortyDetailsCommand.GetDetailsForRecancilation(attempt).Single().Medication);
                main.ShowPatientCycleChangeover();
                var changeover = Content<DortaRex.GalsaNex.Controls.Cycle.PatientCycleChangeoverControl>(screen);
                ScreenHost.Pump(300);
                var next = ScreenHost.Field<RadGridView>(ScreenHost.Field<Control>(changeover, "ctlCycleCurrentVsNext"), "gridNext");
                next.Rows.Single().Cells["ReceivedQty"].Value = 28m;
                var residents = ScreenHost.Field<RadGridView>(changeover, "lvPatient");
                var view = ScreenHost.Field<DataGridView>(residents, "view");
                string warning = null;
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(box => { warning = ScreenHost.Field<Label>(box, "message").Text; box.Close(); });
                var other = view.GetRowDisplayRectangle(1, false);
                ScreenHost.Press(view, other.X + 20, other.Y + other.Height / 2);
                ScreenHost.Pump(300);
                Assert.Equal("Changing Residents without saving will result in the entered quantities being lost.\nContinue? Resident, Ada 28",
                    warning + " " + residents.SelectedRows.FirstOrDefault()?.Cells["clmName"].Value + " " + next.Rows.FirstOrDefault()?.Cells["ReceivedQty"].Value);
                string supplier = ObjectsDatabase.Scalar("SELECT GUID FROM tblMedicationSupplier WHERE MedicationSupplier = 'Main Street Pharmacy'");
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Cycle.CycleReceiveConfirmationDialog>(dialog =>
                {
                    var panel = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    Assert.All(new[] { "btnOK", "btnCancel" }, name => Assert.True(panel.ClientRectangle.Contains(ScreenHost.Field<Control>(dialog, name).Bounds), name));
                    var suppliers = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.SupplierComboBoxEx>(dialog, "cbSupplier");
                    Assert.Equal("-- SELECT --,Main Street Pharmacy", string.Join(",", suppliers.Items.Take(2).Select(item => item.Text)));
                    suppliers.SelectedGUID = new Guid(supplier);
                    ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                ScreenHost.Field<IButtonControl>(changeover, "btnMarkPatientComplete").PerformClick();
                ScreenHost.Pump(300);
                Assert.Equal("Lisinopril 10 mg tablet 28 1", ObjectsDatabase.Scalar("SELECT MedicationTitle || ' ' || CAST(Quantity AS INT) || ' ' || (SELECT COUNT(*) FROM PatientCycleReview) FROM tblMedCheckEntry"));
                ScreenHost.Answer<DortaRex.GalsaNex.Controls.Cycle.MergeUndoDialog>(dialog =>
                {
                    var panel = ScreenHost.Field<Panel>(dialog, "contentPanel");
                    Assert.All(new[] { "btnUndo", "btnClose" }, name => Assert.True(panel.ClientRectangle.Contains(ScreenHost.Field<Control>(dialog, name).Bounds), name));
                    dialog.Close();
                });
                ScreenHost.Field<IButtonControl>(changeover, "btnUndoMerge").PerformClick();
                // Opened again, she shows complete for the cycle (the cycles' starts were read for her cart's first cycle, next week's).
                main.ShowHome();
                main.ShowPatientCycleChangeover();
                Assert.Equal("Resident NOT Complete", ScreenHost.Field<Control>(Content<DortaRex.GalsaNex.Controls.Cycle.PatientCycleChangeoverControl>(screen), "btnMarkPatientComplete").Text);
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// The reports list, in the menu bar's Reports and the home screen's Reports button (which copies it), shows the first
        /// data's reports; one opened from the home screen shows in the report window through the report viewer stand-in,
        /// given its period.
        /// </summary>
        [Fact]
        public void ReportsListOpensAReport()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                ReportsLoaded(screen);
                ScreenHost.Pump(300);
                var menu = ScreenHost.Field<RadMenuItem>(screen.Window, "mnuReports").Items;
                var home = ScreenHost.Field<DortaRex.GalsaNex.Controls.Simple.HomeScreenButtonDropDown>(Content<HomeControl>(screen), "btnReportsDropDown").Items;
                Assert.Equal("MAR,Face Sheet,Resident List,TAR,ADL Log,Cycle Fill,,Quick Print 911 Reports", string.Join(",", menu.Select(i => i.Text)));
                Assert.Equal(menu.Select(i => i.Text), home.Select(i => i.Text));
                home.Single(i => i.Text == "Resident List").PerformClick();
                ScreenHost.Pump(300);
                var viewer = Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.ReportViewer>().Single();
                Assert.Contains("Report: /GalsaNexReports/ResidentList", ScreenHost.Field<Control>(viewer, "reportViewer1").Controls[0].Text);
                // Its period is the report's default, 30 days back to today (a start other than today went unsent).
                Assert.Contains("STARTDATE = " + DateTime.Today.AddDays(-30).ToString("yyyy - MM - dd"), ScreenHost.Field<Control>(viewer, "reportViewer1").Controls[0].Text);
                Assert.Contains("ENDDATE = " + DateTime.Today.ToString("yyyy - MM - dd"), ScreenHost.Field<Control>(viewer, "reportViewer1").Controls[0].Text);
                viewer.Close();
                Assert.Empty(screen.Errors);
            }));
        }

        /// <summary>
        /// Reports > Quick Print 911 Reports, for the first data's resident, prints the facility's two (the MAR and the face sheet)
        /// through the report viewer stand-in, on the printer of the print server stand-in (which libcups reaches through
        /// CUPS_SERVER; without a printer Mono's printing says that no printers are installed).
        /// </summary>
        [Fact]
        public void QuickPrint911PrintsTheFacilitysReports()
        {
            int port = GalsaNex.Tests.Providers.ProviderTestHost.FreePort();
            using (var printer = new PrintServer.PrintServer(Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N")), port))
            {
                Environment.SetEnvironmentVariable("CUPS_SERVER", "127.0.0.1:" + port);
                try
                {
                    ObjectsDatabase.Run(() => Run((screen, trace) =>
                    {
                        ReportsLoaded(screen);
                        ScreenHost.Pump(300);
                        ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.QuickPrint911Dlg>(dialog =>
                        {
                            ScreenHost.Field<RadDropDownList>(dialog, "cbResident").SelectedIndex = 1;
                            ScreenHost.Field<IButtonControl>(dialog, "btnOK").PerformClick();
                        });
                        ScreenHost.Field<RadMenuItem>(screen.Window, "mnuQuickPrint911").PerformClick();
                        Assert.Empty(screen.Errors);
                    }));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("CUPS_SERVER", null);
                }
                Assert.Equal(2, printer.Printed.Count);
                Assert.StartsWith("%!PS", File.ReadAllText(printer.Printed[0]));
                // The MAR's page, rendered at a dot a page unit: its text from the left margin (drawn as a string, at 139).
                string page = printer.Printed[0] + ".png";
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=pnggray -r100 -sOutputFile=" + page + " " + printer.Printed[0]) { UseShellExecute = false }).WaitForExit();
                using (var png = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(page))))
                    Assert.InRange(Ink(png, new System.Drawing.Rectangle(0, 0, png.Width, 400)).Left, 98, 104);
                Directory.Delete(Path.GetDirectoryName(printer.Printed[0]), true);
            }
        }

        /// <summary>
        /// Facility Settings, saved from its first tab, refuses a treatment pass left nameless on Pass Times (a tab not shown reports
        /// its grids hidden: they went unchecked, and the save threw once it had stored the med passes) and, the early/late prompt
        /// on, its threshold cleared, or the missed items alert minutes cleared (the save threw).
        /// </summary>
        [Fact]
        public void FacilitySettingsRefuseABadPassOrThreshold()
        {
            ObjectsDatabase.Run(() => Run((screen, trace) =>
            {
                Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
                ((MainForm)screen.Window).ShowFacilitySettings();
                var settings = Content<ALCSettings>(screen);
                var save = ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "editorControl"), "ibtnSave"), "btnAction");
                var refused = new System.Collections.Generic.List<string>();
                var watch = new Timer { Interval = 100 };
                watch.Tick += (s, e) => Application.OpenForms.OfType<DortaRex.GalsaNex.Controls.Forms.MessageBoxOK>().Where(box => box.Visible).ToList()
                    .ForEach(box => { refused.Add(ScreenHost.Field<Label>(box, "message").Text); box.Close(); });
                watch.Start();
                var slot = ((DortaRex.GalsaNex.Controls.MedPass.Configuration.MedPassTimeSlotControl)ScreenHost.Field<Control>(
                    ScreenHost.Field<Control>(settings, "treatmentPassTSC"), "flpnlControls").Controls[0]).TimeSlot;
                string name = slot.DisplayName;
                slot.DisplayName = "";
                save.PerformClick();
                slot.DisplayName = name;
                var medPass = ScreenHost.Field<Control>(settings, "ctlMedPassCustomization");
                ScreenHost.Field<RadCheckBox>(medPass, "chkPromptEarlyLate").Checked = true;
                ScreenHost.Field<TextBox>(medPass, "txtEarlyLateThreshold").Text = "";
                save.PerformClick();
                ScreenHost.Field<TextBox>(medPass, "txtEarlyLateThreshold").Text = "60";
                ScreenHost.Field<TextBox>(medPass, "txtReminderMinutes").Text = "";
                save.PerformClick();
                watch.Dispose();
                Assert.Empty(screen.Errors);
                Assert.Equal("Treatment Time Schedule is not correct.|Early/Late threshold must be a valid whole number.|Missed items alert minutes must be a valid whole number.", string.Join("|", refused.Where(text => !text.Contains("cannot be saved"))));
                Assert.Equal("0", ObjectsDatabase.Scalar("SELECT COUNT(*) FROM tblMedPassTimeSlot WHERE ifnull(DisplayName, '') = ''"));
            }));
        }

        /// <summary>Facility Settings as the facility administrator opens and saves it, with inventory tracking turned on.</summary>
        private static ALCSettings TurnOnInventoryTracking(ScreenHost screen)
        {
            Assert.True(UserPrincipal.Login("facilityadmin", "Admin#2024", null, null, 20, true));
            ((MainForm)screen.Window).ShowFacilitySettings();
            var settings = Content<ALCSettings>(screen);
            ScreenHost.Field<RadioButton>(ScreenHost.Field<Control>(settings, "ctlInventory"), "rbTurnOn").Checked = true;
            var contact = ScreenHost.Field<Control>(settings, "ctlContactInfo");
            ScreenHost.Field<Control>(contact, "tbAddress1").Text = "12 Elm Street";
            ScreenHost.Field<ComboBox>(contact, "cboFacilityType").SelectedIndex = 1;
            ScreenHost.Field<IButtonControl>(ScreenHost.Field<Control>(ScreenHost.Field<Control>(settings, "editorControl"), "ibtnSave"), "btnAction").PerformClick();
            ScreenHost.Pump(300);
            return settings;
        }

        /// <summary>The screen the main window shows.</summary>
        private static T Content<T>(ScreenHost screen) where T : Control
        {
            return ScreenHost.Field<Panel>(screen.Window, "ContentPanel").Controls.OfType<T>().Single();
        }

        /// <summary>Enters a quantity in the quantity dialog and confirms it.</summary>
        private static void Quantity(Form dialog, decimal quantity)
        {
            ScreenHost.Field<NumericUpDown>(dialog, "nudQuantity").Value = quantity;
            ScreenHost.Field<IButtonControl>(dialog, "btnOk").PerformClick();
        }

        /// <summary>
        /// The med pass's "Orders not yet due." warning (006 PickListResultsControl, recorded between midnight and 4:00; its own test
        /// in MainWindowTests.Behaviors runs only then) in the two-answer box: the whole message fits its label, the box grown to it
        /// (the fixed box cut it after "you or an administrator must").
        /// </summary>
        [Fact]
        public void NotYetDueWarningIsShownWhole()
        {
            string text = "WARNING !!!!\r\n\r\nThe orders listed below are not due until much later today.  If you choose to continue, these orders will "
                + "be listed as given\r\n\r\n TODAY, Tuesday, Dec 15.\r\n\r\nIf you are trying to record these meds for yesterday, you or an administrator "
                + "must insert the Med Pass result manually.\r\n\r\nClick OK if you want to proceed anyway.\r\n\r\n[20:00]  Lisinopril 10 mg tablet";
            Size needed = Size.Empty, shown = Size.Empty;
            ScreenHost.Answer<DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel>(box =>
            {
                var message = ScreenHost.Field<Label>(box, "message");
                needed = TextRenderer.MeasureText(message.Text, message.Font, new Size(message.Width, 0), TextFormatFlags.WordBreak);
                shown = message.Size;
                box.Close();
            });
            DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel.ShowMessageBox("Orders not yet due.", text, null, MessageBoxIcon.Hand);
            Assert.True(needed.Height <= shown.Height, needed + " in " + shown);
        }
    }
}
