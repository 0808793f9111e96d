using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Forms
{
    public partial class MainForm
    {
        /// <summary>
        /// The main window: title bar, the menu row (menu, search box, university link, task and
        /// notification buttons, alerts and messages), the content area where each screen is shown,
        /// and the status row (cart and user, offline state, sync status, support phone, trial).
        /// Each menu item runs the click handler of the same name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttMain = new ToolTip(this.components);
            this.ttInfo = new ToolTip(this.components);
            this.featureGUI1 = new DortaRex.GalsaNex.Controls.Util.FeatureGUI(this.components);
            this.autoUpdateControl1 = new DortaRex.GalsaNex.Controls.AutoUpdateControl();
            this.galsaNex_Default1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.tmrAutoCloseNotification = new System.Timers.Timer(10000) { AutoReset = false, SynchronizingObject = this };
            this.tmrAutoCloseNotification.Elapsed += this.OnCloseUrgentMsgNotification;

            // Menus
            this.mnuPassMeds = new RadMenuItem(DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("$(Pass Meds)"));
            this.mnuResidents = new RadMenuItem(DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("$(Residents)"));
            this.manageResidentsMenuItem = Item("Manage $(Residents)", this.manageResidentsMenuItem_Click);
            this.manageOrdersMenuItem = Item("Manage Orders", this.manageOrdersMenuItem_Click);
            this.MARReportMenuItem = Item("MAR Report", this.MARReportMenuItem_Click);
            this.mnuResidents.Items.AddRange(this.manageResidentsMenuItem, this.manageOrdersMenuItem, this.MARReportMenuItem);

            this.mnuInventory = new RadMenuItem("Inventory");
            this.mnuInvReceiveMeds = Item("Receive Meds", this.mnuReceiveMeds_Click);
            this.mnuInvCycleFill = Item("$(Cycle Fill)", this.mnuCycleFill_Click);
            this.mnuInvShiftChange = Item("Shift Change", this.mnuInvShiftChange_Click);
            this.mnuShiftChangeHistory = Item("Shift Change History", this.mnuShiftChangeHistory_Click);
            this.mnuStockInventory = Item("Stock Inventory", this.mnuStockInventory_Click);
            this.DestroyMedsMenuItem = Item("Med Destruction", this.DestroyMedsMenuItem_Click);
            this.mnuPatientCycleChangeover = Item("$(Resident) Cycle Changeover", this.mnuPatientCycleChangeover_Click);
            this.mnuInventory.Items.AddRange(this.mnuInvReceiveMeds, this.mnuInvCycleFill, this.mnuInvShiftChange, this.mnuShiftChangeHistory,
                this.mnuStockInventory, this.DestroyMedsMenuItem, this.mnuPatientCycleChangeover);

            this.mnuReports = Item("Reports", this.mnuReports_Click);
            this.mnuQuickPrint911 = Item("Quick Print 911 Reports", this.mnuQuickPrint911_Click);

            this.mnuAdmin = new RadMenuItem("Admin");
            this.UsersMaintMenuItem = Item("Manage Users", this.UsersMaintMenuItem_Click);
            this.mnuAdminRoles = Item("Roles", this.mnuAdminRoles_Click);
            this.miSettings = new RadMenuItem("Settings");
            this.miFacilitySettings = Item("$(Facility) Settings", this.FacilitySettingsClick);
            this.miOrdersLibrary = Item("Orders Library", this.OrdersLibraryClick);
            this.miInfoOrdersLibrary = Item("Info Orders Library", this.InfoOrdersClick);
            this.miDropDownMenus = Item("Drop-Down Menus", this.DropDownMenusClick);
            this.miFaceSheetDesign = Item("Face Sheet Design", this.FaceSheetDesignClick);
            this.miADLLibrary = Item("ADL Library", this.ADLLibraryClick);
            this.radMenuItem1 = Item("Interventions", this.intervantionsAdmin_Click);
            this.radMenuItem2 = Item("Side Effects", this.sideEffectAdmin_Click);
            this.radMenuItem3 = Item("Medication Suppliers", this.mnuSettingsSuppliers_Click);
            this.miSettings.Items.AddRange(this.miFacilitySettings, this.miOrdersLibrary, this.miInfoOrdersLibrary, this.miDropDownMenus,
                this.miFaceSheetDesign, this.miADLLibrary, this.radMenuItem1, this.radMenuItem2, this.radMenuItem3);
            this.mnuAdminNotification = Item("Notifications", this.mnuAdminNotification_Click);
            this.mnuAdminDocuments = Item("Documents", this.mnuAdminDocuments_Click);
            this.mnuFacilityTasks = Item("$(Facility) Tasks", this.btnFacilityTasks_ShowTaskCenter);
            this.mnuDeploymentManager = Item("Deployment Manager", this.OnMenuItemDeploymentManagerClick);
            this.mnuAdminSep1 = new RadMenuSeparatorItem();
            this.mnuAdminOptions = Item("Computer Options", this.mnuAdminOptions_Click);
            this.ConfigMenuItem = Item("Select $(Cart)", this.ConfigMenuItem_Click);
            this.mnuUserPreferences = Item("User Preferences", this.mnuUserPreferences_Click);
            this.miChangePassword = Item("Change Password", this.ChangePasswordClick);
            this.mnuAdminSep2 = new RadMenuSeparatorItem();
            this.mnuAdminUtil = new RadMenuItem("Utilities");
            this.mnuUtilityExportRXpertise = Item("Export to RxPertise...", this.mnuUtilityExportRXpertise_Click);
            this.mnuUtilExportToFile = Item("Export Data to File...", this.mnuUtilExportToFile_Click);
            this.mnuAdminUtil.Items.AddRange(this.mnuUtilityExportRXpertise, this.mnuUtilExportToFile);
            this.mnuAdmin.Items.AddRange(this.UsersMaintMenuItem, this.mnuAdminRoles, this.miSettings, this.mnuAdminNotification, this.mnuAdminDocuments,
                this.mnuFacilityTasks, this.mnuDeploymentManager, this.mnuAdminSep1, this.mnuAdminOptions, this.ConfigMenuItem, this.mnuUserPreferences,
                this.miChangePassword, this.mnuAdminSep2, this.mnuAdminUtil);

            this.MessageCenterMenuItem = Item("Messages", this.MessageCenterMenuItem_Click);
            this.HomeMenuItem = Item("Home", this.HomeMenuItem_Click);

            this.mnuHelp = new RadMenuItem("Help");
            this.mnuHelpOnlineSupport = Item("Help...", this.mnuHelpOnlineSupport_Click);
            this.mnuHelpContactUs = Item("Contact Us", this.mnuHelpContactUs_Click);
            this.mnuHelpLaunchSupport = Item("Launch Remote Support", this.mnuHelpLaunchSupport_Click);
            this.radMenuItem4 = Item("Upload Files...", this.mnuHelpUploadFiles_Click);
            this.mnuHelpSep1 = new RadMenuSeparatorItem();
            this.mnuHelpTestConnection = Item("Test Connection", this.mnuHelpTestConnection_Click);
            this.mnuHelpOfflineDetails = Item("RalteNix Details", this.mnuHelpOfflineDetails_Click);
            this.mnuHelpEmergencyMARs = Item("Emergency MARs", this.mnuHelpEmergencyMARs_Click);
            this.mnuHelpSep2 = new RadMenuSeparatorItem();
            this.mnuHelpCheckForUpdates = Item("Check for Updates", this.mnuHelpCheckForUpdates_Click);
            this.mnuHelpDiag = Item("Diagnostics", this.mnuHelpDiag_Click);
            this.mnuHelpLoadTheme = Item("Load Theme...", this.mnuHelpLoadTheme_Click);
            this.mnuHelpSep3 = new RadMenuSeparatorItem();
            this.mnuHelpAbout = Item("About", this.mnuHelpAbout_Click);
            this.mnuHelp.Items.AddRange(this.mnuHelpOnlineSupport, this.mnuHelpContactUs, this.mnuHelpLaunchSupport, this.radMenuItem4, this.mnuHelpSep1,
                this.mnuHelpTestConnection, this.mnuHelpOfflineDetails, this.mnuHelpEmergencyMARs, this.mnuHelpSep2, this.mnuHelpCheckForUpdates,
                this.mnuHelpDiag, this.mnuHelpLoadTheme, this.mnuHelpSep3, this.mnuHelpAbout);

            this.mnuLogOff = Item("Log Off", this.mnuLogOff_Click);

            this.radMenu1 = new RadMenu { Dock = DockStyle.Fill };
            this.radMenu1.Items.AddRange(this.HomeMenuItem, this.mnuPassMeds, this.mnuResidents, this.mnuInventory, this.mnuReports, this.mnuAdmin,
                this.MessageCenterMenuItem, this.mnuHelp, this.mnuLogOff);

            // Menu row
            this.txtSearchBox = new DortaRex.GalsaNex.Controls.Simple.SearchDropDownTextBox { Dock = DockStyle.Fill };
            this.txtSearchBox.ItemClicked += this.onSearchDropDownItemClicked;
            this.picUniversity = new PictureBox { Dock = DockStyle.Fill, Image = Properties.Resources.fa_university_24, SizeMode = PictureBoxSizeMode.CenterImage, Cursor = Cursors.Hand };
            this.picUniversity.Click += this.picUniversity_Click;
            this.btnFacilityTasks = new DortaRex.GalsaNex.Controls.FacilityTasks.FacilityTasksDropDownButton { Dock = DockStyle.Fill, Image = Properties.Resources.tasks_ffffff_32 };
            this.btnFacilityTasks.ShowTaskCenter += this.btnFacilityTasks_ShowTaskCenter;
            this.btnNotification = new DortaRex.GalsaNex.Controls.Notifications.NotificationDropDownButton { Dock = DockStyle.Fill, Image = Properties.Resources.WhiteBell_32x321 };
            this.btnNotification.ShowNotificationConsole += this.btnNotification_ShowNotificationConsole;
            this.btnMedAlerts = new DortaRex.GalsaNex.Controls.Simple.PictureBoxWithTextBubble { Dock = DockStyle.Fill, Image = Properties.Resources.WhiteBell_32x32, SizeMode = PictureBoxSizeMode.CenterImage, Cursor = Cursors.Hand };
            this.btnMedAlerts.Click += this.btnMedAlerts_Click;
            this.picMessageIcon = new DortaRex.GalsaNex.Controls.Simple.PictureBoxWithTextBubble { Dock = DockStyle.Fill, Image = Properties.Resources.messages_32, SizeMode = PictureBoxSizeMode.CenterImage, Cursor = Cursors.Hand };
            this.picMessageIcon.Click += this.lblMessageIcon_Click;
            this.tlpMenu = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 8, RowCount = 1, Margin = Padding.Empty };
            foreach (var width in new[] { -1f, 220f, 36f, 40f, 40f, 40f, 40f, 40f })
                this.tlpMenu.ColumnStyles.Add(width < 0 ? new ColumnStyle(SizeType.Percent, 100f) : new ColumnStyle(SizeType.Absolute, width));
            this.tlpMenu.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tlpMenu.Controls.Add(this.radMenu1, 0, 0);
            this.tlpMenu.Controls.Add(this.txtSearchBox, 1, 0);
            this.tlpMenu.Controls.Add(this.picUniversity, 2, 0);
            this.tlpMenu.Controls.Add(this.btnFacilityTasks, 4, 0);
            this.tlpMenu.Controls.Add(this.btnNotification, 5, 0);
            this.tlpMenu.Controls.Add(this.btnMedAlerts, 6, 0);
            this.tlpMenu.Controls.Add(this.picMessageIcon, 7, 0);
            this.menuPanel = new RadPanel { Dock = DockStyle.Fill, Margin = Padding.Empty };
            this.menuPanel.Controls.Add(this.tlpMenu);

            // Content, with the urgent-message notice over its top
            this.ContentPanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Margin = Padding.Empty };
            this.lblNotificationMsg = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold), ForeColor = Color.DarkRed };
            this.icoNotificationMsg = new Label { Dock = DockStyle.Right, Width = 24, Text = "X", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
            this.icoNotificationMsg.Click += this.OnCloseUrgentMsgNotification;
            this.pnlNotification = new RadCollapsiblePanel { Dock = DockStyle.Top, Height = 36 };
            this.pnlNotification.Controls.Add(this.lblNotificationMsg);
            this.pnlNotification.Controls.Add(this.icoNotificationMsg);
            this.ContentPanel.Controls.Add(this.pnlNotification);
            this.pnlNotification.Collapse();

            // Status row
            this.mnuOfflineDetails = new ToolStripMenuItem("Details...", null, this.mnuOfflineDetails_Click);
            this.mnuOfflineUpdateNow = new ToolStripMenuItem("Update Now", null, this.mnuOfflineUpdateNow_Click);
            this.mnuOfflineCancelUpdate = new ToolStripMenuItem("Cancel Update", null, this.mnuOfflineCancelUpdate_Click);
            this.mnuOfflineTestConnection = new ToolStripMenuItem("Test Connection", null, this.mnuOfflineTestConnection_Click);
            this.mnuPauseSync5min = new ToolStripMenuItem("5 minutes", null, this.mnuPauseSync5min_Click);
            this.mnuPauseSync15min = new ToolStripMenuItem("15 minutes", null, this.mnuPauseSync15min_Click);
            this.mnuPauseSync30min = new ToolStripMenuItem("30 minutes", null, this.mnuPauseSync30min_Click);
            this.pauseSyncingToolStripMenuItem = new ToolStripMenuItem("Pause Syncing", null, this.mnuPauseSync5min, this.mnuPauseSync15min, this.mnuPauseSync30min);
            this.mnuGoOffline = new ToolStripMenuItem("Go Offline", null, this.mnuGoOffline_Click);
            this.mnuOfflineContext = new ContextMenuStrip(this.components);
            this.mnuOfflineContext.Items.AddRange(new ToolStripItem[] { this.mnuOfflineDetails, this.mnuOfflineUpdateNow, this.mnuOfflineCancelUpdate,
                this.mnuOfflineTestConnection, this.pauseSyncingToolStripMenuItem, this.mnuGoOffline });
            this.lblCartUserInfo = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White };
            this.picNetworkDisconnected = new PictureBox { Dock = DockStyle.Left, Width = 24, Visible = false, SizeMode = PictureBoxSizeMode.CenterImage, ContextMenuStrip = this.mnuOfflineContext };
            this.picNetworkDisconnected.VisibleChanged += this.picNetworkDisconnected_VisibleChanged;
            this.lblOfflineStatus = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, ContextMenuStrip = this.mnuOfflineContext };
            this.lblOfflineStatus.MouseMove += this.lblOfflineStatus_MouseMove;
            this.lblRepStatus = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White };
            this.lblTrialExpiration = new Label { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.Yellow, Visible = false };
            this.lblSupportPhone = new Label { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.White };
            this.lblBETA = new Label { Dock = DockStyle.Right, AutoSize = true, TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.White };
            this.btnHide = new PictureBox { Dock = DockStyle.Right, Width = 20, Cursor = Cursors.Hand, Image = Properties.Resources.arrow_overlay, SizeMode = PictureBoxSizeMode.CenterImage };
            this.btnHide.Click += this.btnHide_Click;
            this.pnlLowerLeft = new Panel { Dock = DockStyle.Fill, Margin = Padding.Empty };
            this.pnlLowerLeft.Controls.AddRange(new Control[] { this.lblRepStatus, this.lblOfflineStatus, this.picNetworkDisconnected, this.lblCartUserInfo,
                this.lblTrialExpiration, this.lblSupportPhone, this.lblBETA, this.btnHide });
            this.offlineNotifyBalloon = new DortaRex.GalsaNex.Controls.OfflineNotifyToolTip { Visible = false };

            this.radTitleBar1 = new RadTitleBar { Dock = DockStyle.Fill, Text = "GalsaNex" };
            this.tableLayoutPanel2 = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4, Margin = Padding.Empty };
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            this.tableLayoutPanel2.Controls.Add(this.radTitleBar1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.menuPanel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ContentPanel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.pnlLowerLeft, 0, 3);

            // 
            // MainForm
            // 
            this.SuspendLayout();
            this.ClientSize = new Size(1100, 730);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.offlineNotifyBalloon);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GalsaNex";
            this.Load += this.MainForm_Load;
            this.Shown += this.MainForm_Shown;
            this.FormClosing += this.MainForm_FormClosing;
            this.KeyDown += this.onMainFormKeyDown;
            this.ResumeLayout(false);
        }

        private static RadMenuItem Item(string text, EventHandler click)
        {
            var item = new RadMenuItem(DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary(text));
            item.Click += click;
            return item;
        }
    }
}
