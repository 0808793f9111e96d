using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Admin;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNexPharmacyAdmin.Forms;
using GalsaNexPharmacyAdmin.UserControls;
using Telerik.WinControls.UI;

namespace GalsaNexPharmacyAdmin
{
    /// <summary>
    /// The main window of the Pharmacy Admin Center. On load it signs the user in (a user who may
    /// log in to any pharmacy then picks the pharmacy), then shows the home screen, whose buttons
    /// open the dashboard, the pharmacy configuration, the interface settings and the facilities
    /// in the content area; the Reports menu lists the pharmacy reports.
    /// </summary>
    public class AdminForm : Form
    {
        private RadMenu mnuMain;
        private RadMenuItem mnuHome;
        private RadMenuItem mnuReports;
        private Panel pnlContent;

        public AdminForm()
        {
            CurrentInstance = this;
            InitializeComponent();
        }

        /// <summary>
        /// The running main window, which the home screen and the dashboard reach.
        /// </summary>
        public static AdminForm CurrentInstance { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                if (!Login())
                {
                    Close();
                    return;
                }
                Text = "Pharmacy Admin Center - " + EnvironmentInfo.CurrentPharmacy.Name;
                LoadReportsMenu();
                ShowHome();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to Launch application due to the following Error:\r\n\r\n" + ex.GetType().Name + " : " + ex.Message,
                    "Error Starting Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private bool Login()
        {
            UserPrincipal.Logout();
            AppConfig.SetAppVersion(EnvironmentInfo.ApplicationVersion);

            var loginForm = new AccessLoginDialog(false) { StartPosition = FormStartPosition.CenterScreen };
            if (loginForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // The user's own organization: CurrentPharmacy would give a facility's user her facility's pharmacy.
            Pharmacy pharmacy = EnvironmentInfo.CurrentOrganization as Pharmacy;
            if (pharmacy == null)
            {
                MessageBox.Show("User '" + UserIdentity.LoggedInUser.UserName + "' is not a pharmacy user.", "Pharmacy Admin Center",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Support users may work in any pharmacy, their own one preselected.
            if (UserIdentity.LoggedInUser.IsAllowed(GalsaNex.Security.SecurityRight.LoginAnyPharmacy)
                && new SelectLoginPharmacyDialog().ShowDialog(this, ref pharmacy) != DialogResult.OK)
            {
                return false;
            }

            EnvironmentInfo.CurrentPharmacy = pharmacy;
            AppConfig.SetEnvironmentParameters(pharmacy.ServerInstance, 0, pharmacy.OrganizationId);
            ControlsCommon.InitControls(pharmacy);
            return true;
        }

        private void LoadReportsMenu()
        {
            mnuReports.Items.Clear();
            foreach (ReportInfo report in ReportList.Get(true, ReportList.ReportScope.Pharmacy))
            {
                // Only the reports the user's roles allow, as 005's Reports menu lists them (ShowReport refuses the others).
                if (!UserIdentity.LoggedInUser.IsReportAllowed(report)) continue;
                var item = new RadMenuItem(report.Title, report) { ToolTipText = report.Description };
                item.Click += (s, e) => ShowReport((ReportInfo)((RadMenuItem)s).Tag);
                mnuReports.Items.Add(item);
            }
        }

        private void ShowHome()
        {
            var home = new PharmacyAdminCenter();
            home.SynchronizeReportsMenu(mnuReports.Items);
            ShowControl(home);
        }

        public void ShowDashboard()
        {
            ShowControl(new PharmacyDashboard());
        }

        public void ShowALCAdmin()
        {
            ShowControl(new ALCAdmin(EnvironmentInfo.CurrentPharmacy));
        }

        /// <summary>
        /// The pharmacy's own settings, with its roles edited in their own window; its Advanced
        /// Configuration opens the settings of the pharmacy's interface.
        /// </summary>
        public void ShowPharmacyAdmin()
        {
            // The pharmacy as stored: the Interface screen saves a copy of its own (an added interface turns
            // integrated reorders on), which a save of the sign-in's older copy here would undo.
            var pharmacy = EnvironmentInfo.CurrentPharmacy = OrganizationBase.Get<Pharmacy>(EnvironmentInfo.CurrentPharmacy.OrganizationId);
            var profile = new PharmacyProfile { ShowActiveCheckBox = false, Dock = DockStyle.Fill };
            profile.ValidDataProviderNames = DataProviderInfo.GetDataProviderNames();
            profile.Pharmacy = pharmacy;

            var btnRoles = new RadButton { Text = "Edit Roles...", Dock = DockStyle.Bottom };
            btnRoles.Click += (s, e) => new RoleMaintenance().ShowDialog(this, pharmacy);
            // The right its window (RoleAdminControl) takes: without it the click met its alert.
            btnRoles.Enabled = UserIdentity.LoggedInUser.IsAllowed(GalsaNex.Security.SecurityRight.EditRoles);

            // Beside the interface of Advanced Configuration.
            Control cboInterface = profile.Controls.Find("cboInterface", true)[0];
            var btnInterface = new RadButton { Text = "Settings...", AutoSize = true, Location = new System.Drawing.Point(cboInterface.Right + 6, cboInterface.Top - 1) };
            btnInterface.Click += (s, e) => RunAction(() => EditInterfaceSettings(pharmacy));
            cboInterface.Parent.Controls.Add(btnInterface);
            // Mono's TextBox keeps its Cut/Copy/Paste menu as its context menu and shows it ahead of a ContextMenuStrip: the
            // Authorization Code's menu (Select from a User..., Display User Assigned to this Code) never showed.
            profile.Controls.Find("txtAuthCode", true)[0].ContextMenu = null;
            // The window's title names the pharmacy as saved (it kept the name read at sign-in).
            ((DortaRex.GalsaNex.Controls.BaseControls.EditorControl)profile.Controls.Find("editorControl1", true)[0]).SaveButtonClicked +=
                (s, e) => Text = "Pharmacy Admin Center - " + OrganizationBase.Get<Pharmacy>(pharmacy.OrganizationId).Name;

            // The panel starts at the profile's size: docked into a smaller one, Mono's layout loses
            // the profile's anchoring and its Save button falls below the screen.
            var screen = new Panel { Size = profile.Size };
            screen.Controls.Add(profile);
            screen.Controls.Add(btnRoles);
            // The pharmacy stays current once the screen is left: what was typed and not saved is dropped then (a facility
            // added next took the pharmacy's unsaved time zone).
            pharmacy.BeginEdit();
            screen.ParentChanged += (s, e) => { if (screen.Parent == null) pharmacy.CancelEdit(); };
            ShowControl(screen);
        }

        /// <summary>
        /// The settings panel of the pharmacy's interface (its data provider), in a window of its
        /// own; OK saves them in the pharmacy's interface configuration.
        /// </summary>
        private void EditInterfaceSettings(Pharmacy pharmacy)
        {
            var provider = DataProviderInfo.LoadProvider<IDataProvider>(pharmacy.DataProviderName);
            provider.Config.LoadXml(PharmacyInterfaceConfigCommand.GetConfig(pharmacy.OrganizationGUID).InterfaceConfigXml);
            UserControl panel = provider.ConfigurationPanel;
            var ok = new RadButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new RadButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            using (var dialog = new Form { Text = provider.Title, ClientSize = new System.Drawing.Size(panel.Width, panel.Height + buttons.Height),
                AcceptButton = ok, CancelButton = cancel, StartPosition = FormStartPosition.CenterParent })
            {
                panel.Dock = DockStyle.Fill;
                dialog.Controls.Add(panel);
                dialog.Controls.Add(buttons);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The panel takes each value as its box is left (validated), the closed panel's too.
                    dialog.ValidateChildren();
                    PharmacyInterfaceConfigCommand.UpdateInterfaceConfig(pharmacy.OrganizationGUID, provider.Config.ToXmlString());
                }
            }
        }

        /// <summary>
        /// The pharmacy's import settings and interfaces, saved here; the buttons open the
        /// interface service's install, a manual upload, its transaction log and its log files
        /// (read in this process when the service runs on this computer, else asked of it).
        /// </summary>
        public void ShowInterface()
        {
            var pharmacy = EnvironmentInfo.CurrentPharmacy;
            var configDoc = new XmlDocument();
            configDoc.LoadXml(PharmacyInterfaceConfigCommand.GetConfig(pharmacy.OrganizationGUID).InterfaceConfigXml ?? "<DataProviderList/>");

            var settings = new ImportSettingsControl { Dock = DockStyle.Fill };
            settings.InterfaceConfigChanged += (s, e) => PharmacyInterfaceConfigCommand.UpdateInterfaceConfig(pharmacy.OrganizationGUID, configDoc.OuterXml);
            // Listened to, as the control locks its facility list on an edit only for a host whose Save (below) unlocks it.
            settings.ValuesChanged += (s, e) => { };
            settings.LoadPreferences(pharmacy.OrganizationGUID, pharmacy.OrganizationId, pharmacy.DataProviderName, configDoc);

            string serviceUri = "http://" + pharmacy.InterfaceUploadComputer + ":" + pharmacy.InterfaceServicePort + "/";
            bool isLocal = string.IsNullOrEmpty(pharmacy.InterfaceUploadComputer) || ProviderUtils.IsLocalComputer(pharmacy.InterfaceUploadComputer);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32 };
            var actions = new Dictionary<string, Action>
            {
                { "Save", () => settings.SavePreferences() },
                // The settings as stored again: an edit locks the facility list until a save or this reload.
                { "Cancel", () => settings.LoadPreferences(pharmacy.OrganizationGUID, pharmacy.OrganizationId, pharmacy.DataProviderName, configDoc) },
                { "Install Service...", () => new InstallInterfaceService().ShowDialog(this) },
                { "Upload Now...", () => new UploadProcessingDialog().ShowDialog(this) },
                { "Transaction Log...", () => new TransactionLogViewer().Show(this, serviceUri, isLocal) },
                { "Log Files...", () => new LogFileViewer().Show(this, serviceUri, isLocal) }
            };
            foreach (var action in actions)
            {
                var button = new RadButton { Text = action.Key, AutoSize = true };
                button.Click += (s, e) => RunAction(action.Value);
                buttons.Controls.Add(button);
            }

            // The panel starts at the content area's size: made smaller, its button row is moved down
            // once shown, and Mono does not draw the moved row until the window next repaints.
            var screen = new Panel { Size = pnlContent.ClientSize };
            screen.Controls.Add(settings);
            screen.Controls.Add(buttons);
            ShowControl(screen);
        }

        public void ShowReport(ReportInfo report)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (UserIdentity.LoggedInUser.IsReportAllowed(report) == false)
                {
                    throw new InformationalException("Sorry, you are not authorized to view the " + report.Title);
                }

                var parameters = new Dictionary<string, string>
                {
                    { "PHARMACYID", EnvironmentInfo.CurrentPharmacy.OrganizationId.ToString() },
                    { "USERID", UserIdentity.LoggedInUser.ContactGUID.ToString() },
                    // The report's dates in the fixed report formats, whatever the culture (as 006 GetStandardReportParams).
                    { "STARTDATE", DateTime.Today.AddDays(report.StartDateOffset).ToString(DateFormat.DateFormatForReport) },
                    { "ENDDATE", DateTime.Today.AddDays(report.EndDateOffset).ToString(DateFormat.DateFormatForReport) },
                    { "CURRENTDATETIME", DateTime.Now.ToString(DateFormat.DateTimeFormatForReport) },
                    { "REPORTTITLE", report.Title }
                };
                new ReportViewer(report.Path, report.Title, parameters, EnvironmentInfo.ReportSettings, report.InInstanceFolder) { Owner = this }.Show();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void RunAction(Action action)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                action();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The content area holds one screen at a time.
        /// </summary>
        private void ShowControl(Control control)
        {
            pnlContent.SuspendLayout();
            DortaRex.GalsaNex.Controls.BaseControls.Base.ClearChildControls(pnlContent);
            control.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(control);
            // Glossary terms in the screen's texts ("$(Facility)", ...) read as their words.
            DortaRex.GalsaNex.Controls.BaseControls.Base.LocalizeControl(control);
            pnlContent.ResumeLayout();
        }

        private void InitializeComponent()
        {
            this.mnuMain = new RadMenu();
            this.mnuHome = new RadMenuItem();
            this.mnuReports = new RadMenuItem();
            this.pnlContent = new Panel();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new Telerik.WinControls.RadItem[] { this.mnuHome, this.mnuReports });
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuHome
            // 
            this.mnuHome.Text = "Home";
            this.mnuHome.Click += (s, e) => ShowHome();
            // 
            // mnuReports
            // 
            this.mnuReports.Text = "Reports";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Name = "pnlContent";
            // 
            // AdminForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.mnuMain);
            this.Name = "AdminForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pharmacy Admin Center";
            this.ResumeLayout(false);
        }
    }
}
