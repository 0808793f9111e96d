using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Tests.Controls;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using GalsaNexPharmacyAdmin;
using GalsaNexPharmacyAdmin.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace GalsaNex.Tests.PharmacyAdmin
{
    /// <summary>
    /// The Interface screen of the Pharmacy Admin Center, as its buttons and dialogs are used.
    /// </summary>
    public class InterfaceTests
    {
        /// <summary>
        /// The import settings (an edit cancelled first), a data ownership rule (stored alone) and an added interface (the reorder file writer with its output
        /// folder and events) are saved: the settings and the interface in the pharmacy's import settings, the
        /// interface's own settings in the pharmacy's interface configuration, as they stay after a cancelled Configure....
        /// </summary>
        [Fact]
        public void ImportSettingsOwnershipAndAnAddedInterfaceAreSaved()
        {
            Assert.Equal("True False;False>True;True;PharmUploadOnly>Pharmacy;FileReorderProvider 256;<OutputFolder>/tmp/reorders</OutputFolder>;Y;P/-", AdminCenter.Run<Runner>(runner => runner.Settings()));
        }

        /// <summary>
        /// The service's commands, read in the program as the service runs on this computer (the first data names no other):
        /// Install Service goes through the Windows service control manager, Upload Now uploads the facility included in
        /// scheduled uploads (a resident's leave and room change, an order's DC and schedule change, one item each for its
        /// change log's rows, written by an added File Writer, the orders under the order's id, and marked done), the
        /// transaction log lists a provider's transaction and Log Files shows the activity log; their row of buttons is drawn
        /// as the screen shows.
        /// </summary>
        [Fact]
        public void ServiceCommandsRunInTheProgram()
        {
            Assert.Equal("Installing Service....Install Failed with Error NotImplementedException;** Maple House **;PATIENT Ada Resident;True;True True;"
                + "\"1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02\" \"1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02\" \"CHANGE\" \"LEAVE\" 0 New",
                AdminCenter.Run<Runner>(runner => runner.ServiceCommands()));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>Adds a File Writer interface writing to the folder with the methods and every patient field checked, and saves the settings.</summary>
            static void AddFileWriter(Control screen, string folder, params int[] methods)
            {
            AdminCenter.WhenShown<SelectItemFromListDialog>(dialog =>
            {
                var items = AdminCenter.Find<ComboBox>(dialog, "cboItems");
                items.SelectedItem = items.Items.Cast<DataProviderInfo>().Single(p => p.FriendlyName == "File Writer");
                AdminCenter.WhenShown<EditProviderConfig>(config =>
                {
                    AdminCenter.Find<TextBox>(config, "txtOutputFolder").Text = folder;
                    foreach (int method in methods) AdminCenter.Find<CheckedListBox>(config, "lstMethods").SetItemChecked(method, true);
                    var fields = AdminCenter.Find<CheckedListBox>(config, "lstPatFields");
                    for (int i = 0; i < fields.Items.Count; i++) fields.SetItemChecked(i, true);
                    config.ValidateChildren();
                    AdminCenter.Find<Button>(config, "FormOkButton").PerformClick();
                });
                AdminCenter.Find<Button>(dialog, "btnOK").PerformClick();
            });
            AdminCenter.Find<Button>(screen, "btnAddProvider").PerformClick();
            AdminCenter.Press(screen, "Save");
            }

            public string Settings() => AdminCenter.Screen(form => form.ShowInterface(), (form, screen) =>
            {
                // A ticked setting locks the facility list until its Save (another facility picked dropped the tick), or Cancel,
                // which shows the settings as stored.
                var facilities = AdminCenter.Find<ListBox>(screen, "lstFacility");
                AdminCenter.Find<CheckBox>(screen, "chkUseCommonTimes").Checked = true;
                AdminCenter.Press(screen, "Cancel");
                string locked = facilities.Enabled + " " + AdminCenter.Find<CheckBox>(screen, "chkUseCommonTimes").Checked + ";";
                AdminCenter.Find<CheckBox>(screen, "chkEnableSmartFlip").Checked = true;
                locked += facilities.Enabled + ">";
                string opened = null;
                AdminCenter.WhenShown<EditFieldOwnership>(dialog =>
                {
                    // A click selects the first row's Owner cell, a click on its arrow begins its edit, its list on the row's owner,
                    // where Pharmacy is picked (the grid's first combo edit, making the dialog's BindingContext, rebound the grid and
                    // dropped that edit).
                    var grid = AdminCenter.Find<DataGridView>(dialog, "grdFields");
                    var arrow = grid.GetCellDisplayRectangle(1, 0, false);
                    for (int click = 0; click < 2; click++)
                        typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                            .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, arrow.Right - 6, arrow.Y + arrow.Height / 2, 0) });
                    var list = grid.EditingControl as ComboBox;
                    opened = list?.SelectedItem + ">";
                    if (list != null) list.SelectedItem = ImportSettings.FieldOwnership.Pharmacy.ToString();
                    AdminCenter.Find<Button>(dialog, "btnOK").PerformClick();
                });
                AdminCenter.Find<Button>(screen, "btnFieldOwnership").PerformClick();
                AddFileWriter(screen, "/tmp/reorders", 0);
                locked += facilities.Enabled;
                // Configure..., another folder typed and Cancel, then Configure... and OK: the saved folder stays (Cancel left the typed one in the screen's settings).
                AdminCenter.WhenShown<EditProviderConfig>(config => { AdminCenter.Find<TextBox>(config, "txtOutputFolder").Text = "/tmp/typed"; config.ValidateChildren(); AdminCenter.Find<Button>(config, "FormCancelButton").PerformClick(); });
                AdminCenter.Find<Button>(screen, "btnConfigInterface").PerformClick();
                AdminCenter.WhenShown<EditProviderConfig>(config => AdminCenter.Find<Button>(config, "FormOkButton").PerformClick());
                AdminCenter.Find<Button>(screen, "btnConfigInterface").PerformClick();
                // Removed and added again: its configuration is kept (the removal's interface configuration, without it, was
                // held by the settings and saved over the added one's; the upload then wrote into the program's folder).
                AdminCenter.WhenShown<MessageBoxOKCancel>(box => AdminCenter.Press(box, "Yes"));
                AdminCenter.Find<Button>(screen, "btnRemoveInterface").PerformClick();
                AddFileWriter(screen, "/tmp/reorders", 0);

                var pharmacy = EnvironmentInfo.CurrentPharmacy;
                var settings = ImportSettings.Get(pharmacy.OrganizationGUID);
                var provider = settings.Providers.Single();
                string config = PharmacyInterfaceConfigCommand.GetConfig(pharmacy.OrganizationGUID).InterfaceConfigXml;
                // The added interface turned the pharmacy's integrated reorders on; Pharmacy Conf, opened next and saved with a
                // phone number typed, keeps them on (it saved the sign-in's copy of the pharmacy, and they were off again).
                form.ShowPharmacyAdmin();
                var profile = MenuAndGroupScreensTests.Runner.All(form.Controls["pnlContent"]).OfType<PharmacyProfile>().Single();
                var phone = ScreenHost.Field<TextBox>(profile, "txtPhone");
                phone.Text = "555-0123";
                phone.DataBindings["Text"].WriteValue();
                ScreenHost.Field<RadButton>(ScreenHost.Field<ImageButton4Editor>(ScreenHost.Field<EditorControl>(profile, "editorControl1"), "ibtnSave"), "btnAction").PerformClick();
                return locked + ";" + settings.SmartFlipEnabled + ";" + opened + settings.GetPatientFieldOwnership(ImportSettings.PatientFields.FirstName) + ";"
                    + provider.ProviderName + " " + provider.SupportedMethods + ";" + config.Substring(config.IndexOf("<OutputFolder>"), 42) + ";"
                    + ObjectsDatabase.Scalar("SELECT IntegratedReorders FROM tblPharmacy") + ";"
                    + ObjectsDatabase.Scalar("SELECT ifnull(PatientFieldOwnership, '-') || '/' || ifnull(OrderFieldOwnership, '-') FROM tblImportSettings");
            });

            public string ServiceCommands()
            {
                // Maple House is included in scheduled uploads (Facilities); a provider logged a transaction and an activity.
                ObjectsDatabase.Exec("UPDATE tblAssistedLivingCenter SET AutoUploadData = 1");
                string run = Guid.NewGuid().ToString("N");
                TransactionLog.LogPatientTx(DateTime.Now, true, run, "Ada Resident", null, "PID|1||" + run);
                string activity = "Checked " + run;
                ActivityLog.Trace(0, activity);
                // Ada's leave and room, and her order's DC and schedule, as their saves log them: data review items, uploaded by the File Writer added below.
                string change = Guid.NewGuid().ToString(), dc = Guid.NewGuid().ToString(), schedule = Guid.NewGuid().ToString(), output = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "upload-" + run);
                // The order's save writes its end (a DC: today) before its change log.
                ObjectsDatabase.Exec("UPDATE tblTreatment SET EndDateOverride = @p0 WHERE GUID = '1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02'", DateTime.Today.AddHours(17).ToString("yyyy-MM-dd HH:mm:ss"));
                ObjectsDatabase.Exec("INSERT INTO tblChangeLog (GUID, ObjectGuid, ParentObjectGuid, ObjectType, ChangeType, ChangeDateTime) VALUES (@p0, @p1, NULL, 'Patient', 'U', @p2), "
                    + "(@p3, @p4, NULL, 'Treatment', 'U', @p2), (@p5, '2b3c4d5e-6f7a-4b8c-9d0e-1f2a3b4c5d02', @p4, 'Schedule', 'U', @p2)",
                    change, "6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02", DateTime.Now, dc, "1a2b3c4d-5e6f-4a7b-8c9d-0e1f2a3b4c02", schedule);
                ObjectsDatabase.Exec("INSERT INTO tblChangeLogDetail VALUES (@p0, 'RoomNumber', '101', '102'), (@p0, 'PresenceCode', 'InFacility', 'OutOfFacility'), "
                    + "(@p1, 'EndDateOverride', '<NULL>', '15 Dec 2026 5:00 PM'), (@p2, 'Schedule', 'QTY 1 DAILY AT 8 AM ', 'QTY 2 DAILY AT 8 AM ')", change, dc, schedule);
                System.IO.Directory.CreateDirectory(output);
                // The button row lies at the content area's bottom as the screen joins the window: Mono drew no row moved there later.
                bool rowAtBottom = false;
                return AdminCenter.Screen(form =>
                {
                    Control content = form.Controls["pnlContent"];
                    content.ControlAdded += (s, e) => rowAtBottom = e.Control.Controls.OfType<FlowLayoutPanel>().Single().Bottom == content.ClientSize.Height;
                    form.ShowInterface();
                }, (form, screen) =>
                {
                    string install = null, upload = null;
                    AdminCenter.WhenShown<InstallInterfaceService>(dialog =>
                    {
                        var users = AdminCenter.Find<ComboBox>(dialog, "cboUser");
                        users.SelectedIndex = 0;
                        AdminCenter.Find<Button>(dialog, "btnInstall").PerformClick();
                        install = AdminCenter.Find<TextBox>(dialog, "txtStatus").Text;
                        dialog.Close();
                    });
                    AdminCenter.Press(screen, "Install Service...");
                    AddFileWriter(screen, output, 3, 6, 7, 11);
                    AdminCenter.WhenShown<UploadProcessingDialog>(dialog =>
                    {
                        AdminCenter.Find<NumericUpDown>(dialog, "txtTraceLevel").Value = 3;
                        var start = AdminCenter.Find<Button>(dialog, "btnStart");
                        start.PerformClick();
                        while (!start.Enabled) Application.DoEvents();
                        upload = string.Join("\n", AdminCenter.Find<ListView>(dialog, "lvwSummary").Items.Cast<ListViewItem>().Select(i => i.Text.Substring(12)));
                        dialog.Close();
                    });
                    AdminCenter.Press(screen, "Upload Now...");
                    // A first Log Files: Upload File with no log picked, confirmed, its upload from this computer taken (Yes), "No Log
                    // file selected.", closed. The closed window stayed on the upload's events: the upload below stored nothing.
                    Func<string, Func<bool>> asked = first => () => Application.OpenForms.OfType<MessageBoxOKCancel>().Any(b => b.Visible && AdminCenter.Find<Button>(b, "btnOK").Text == first);
                    AdminCenter.When(asked("OK"), () => AdminCenter.Press(Application.OpenForms.OfType<MessageBoxOKCancel>().First(b => b.Visible), "OK"));
                    AdminCenter.When(asked("Yes"), () => AdminCenter.Press(Application.OpenForms.OfType<MessageBoxOKCancel>().First(b => b.Visible), "Yes"));
                    AdminCenter.When(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "MessageBoxForm"),
                        () => Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MessageBoxForm").Close());
                    AdminCenter.Press(screen, "Log Files...");
                    using (var first = Application.OpenForms.OfType<LogFileViewer>().Single())
                        AdminCenter.Find<Button>(first, "btnUpload").PerformClick();
                    AdminCenter.Press(screen, "Transaction Log...");
                    AdminCenter.Press(screen, "Log Files...");
                    using (var transactions = Application.OpenForms.OfType<TransactionLogViewer>().Single())
                    using (var logs = Application.OpenForms.OfType<LogFileViewer>().Single())
                    {
                        var entry = AdminCenter.Find<ListView>(transactions, "lvwLog").Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == run);
                        var logFiles = AdminCenter.Find<ComboBox>(logs, "cboLogFile");
                        logFiles.SelectedItem = logFiles.Items.Cast<GalsaNex.Pharmacy.DataInterface.ServiceCommands.LogFileInfo>().First(f => f.Name.StartsWith("ActivityLog_"));
                        // Upload File, confirmed: the log is stored named with the time of its upload on the 24-hour clock (at 23:19 it was
                        // named 1119, and a morning's upload of the same log at 11:19 made the service's upload refuse it, the name taken).
                        AdminCenter.WhenShown<MessageBoxOKCancel>(box => AdminCenter.Press(box, "OK"));
                        AdminCenter.WhenShown<MessageBoxOK>(box => AdminCenter.Press(box, "OK"));
                        var times = new[] { DateTime.Now, DateTime.Now };
                        AdminCenter.Find<Button>(logs, "btnUpload").PerformClick();
                        times[1] = DateTime.Now;
                        string uploads = System.IO.Path.Combine(DortaRex.GalsaNex.Core.AppConfig.ConfigDirectory, "Upload", EnvironmentInfo.CurrentOrganization.OrganizationId.ToString());
                        Func<bool> stored = () => System.IO.Directory.Exists(uploads) && System.IO.Directory.GetFiles(uploads).Any(f => times.Any(t => f.EndsWith("." + t.ToString("yyyyMMddHHmm") + ".log")));
                        for (var wait = System.Diagnostics.Stopwatch.StartNew(); !stored() && wait.Elapsed.TotalSeconds < 10; ) System.Threading.Thread.Sleep(200);
                        bool uploaded = stored();
                        if (System.IO.Directory.Exists(uploads)) System.IO.Directory.Delete(uploads, true);
                        return install.Substring(0, install.IndexOf(" - ")) + ";" + upload.Split('\n').First(l => l.Contains("Maple House")).Trim() + ";"
                            + entry.SubItems[2].Text + " " + entry.SubItems[4].Text + ";" + AdminCenter.Find<RichTextBox>(logs, "rtbFileContents").Text.Contains(activity)
                            + ";" + rowAtBottom + " " + uploaded + ";" + string.Join(" ", System.IO.Directory.GetFiles(output).Select(f => System.IO.File.ReadAllText(f).Split(',')[6]).OrderBy(e => e))
                            + " " + ObjectsDatabase.Scalar("SELECT count(*) FROM tblDataReview WHERE ReviewStatus = 'New'") + " New";
                    }
                });
            }
        }
    }
}
