/*
 * Shows one reused dialog where the user picks an application upgrade or downgrade, reads its
 * notes and installs it now or after a download. ShowUpdateDialog keeps a single static form and
 * calls the private Show. Show stores the monitor, the two candidate updates and the update
 * control in fields. It then asks AppUpdateHelper which operations are allowed and puts the
 * matching ProductUpdate objects into the radio buttons' Tag. The Upgrade property reads the
 * chosen update back from those tags or fields, and the install, link and detail code all go
 * through it. Download results arrive as monitor events, which are marshalled to the UI thread and
 * unsubscribed when done or on Dispose.
 */
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace DortaRex.GalsaNex.Controls.Forms
{
	public class AppUpdateForm : Controls.BaseForms.SkinnedFormBase
	{
		/// <summary>
		/// Shared instance: a visible one is refreshed in place, a hidden or disposed one is
		/// replaced.
		/// </summary>
		private static AppUpdateForm _globalForm;
		private bool _acceptUpgrade;
		private AppUpdaterObjects.Data.ProductUpdate _downgradeUpdate;
		private AppUpdaterObjects.UpdateMonitor _monitor;
		private AppUpdaterObjects.Data.Product _product;
		private AutoUpdateControl _updateCtl;
		private AppUpdaterObjects.Data.ProductUpdate _upgradeUpdate;
		/// <summary>
		/// Set by Show once the upgrade deadline has passed; from then on every close attempt is
		/// cancelled and Application.Exit is requested instead.
		/// </summary>
		private bool _forceUpgrade;

		private System.ComponentModel.IContainer components;
		private Telerik.WinControls.UI.RadButton btnInstall;
		private Label lblNote;
		private Label lblTitle;
		private GroupBox grpDetails;
		private Label lblUpdatedVersion;
		private Label lblUpdatedVersionTitle;
		private Label lblCurrentVersion;
		private Label lblCurrentVersionTitle;
		private LinkLabel lnkReleaseNotes;
		private Panel pnlDownloadProgress;
		private Label lblDownloading;
		private ProgressBar pbDownloading;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private Telerik.WinControls.UI.RadPageView pageView;
		private Telerik.WinControls.UI.RadPageViewPage pageNewFeatures;
		private Telerik.WinControls.UI.RadPageViewPage pageBugsFixed;
		private RichTextBox rtbNewFeatures;
		private RichTextBox rtbBugsFixed;
		private Panel pnlTop;
		private Panel pnlTopManageProgramUpgrades;
		private Label lblUpdatedVersion2;
		private Label lblUpdatedVersionTitle2;
		private Label lblCurrentVersion2;
		private Label lblCurrentVersionTitle2;
		private Label lblOrgVersion;
		private Label lblOrgVersionTitle;
		private ToolTip ttMain;
		private Panel pnlBottomManageProgramUpgrades;
		private RadioButton rbtnJustMyComputer;
		private RadioButton rbtnAllComputers;
		private Label labelRemainingTimeWarning;
		private Label labelUpgradeDeadline;

		public AppUpdateForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			FormClosing += AppUpdateForm_FormClosing;
		}

		private void AppUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_forceUpgrade)
			{
				e.Cancel = true;
				Application.Exit();
			}
		}

		/// <summary>
		/// With the option panel shown, All Computers wins only if it is both checked and enabled;
		/// otherwise the Just My Computer tag is used, which can be null. Without the panel, the
		/// upgrade is used, else the downgrade. A child's Visible reads false while the form is
		/// hidden, so before first display the fields are used.
		/// </summary>
		protected AppUpdaterObjects.Data.ProductUpdate Upgrade => pnlBottomManageProgramUpgrades.Visible ? (AppUpdaterObjects.Data.ProductUpdate)((rbtnAllComputers.Checked && rbtnAllComputers.Enabled) ? rbtnAllComputers.Tag : rbtnJustMyComputer.Tag) : _upgradeUpdate ?? _downgradeUpdate;


		public static void ShowUpdateDialog(AppUpdaterObjects.UpdateMonitor monitor, AppUpdaterObjects.Data.Product product,
			AppUpdaterObjects.Data.ProductUpdate upgradeUpdate, AppUpdaterObjects.Data.ProductUpdate downgradeUpdate, AutoUpdateControl updControl)
		{
			ShowUpdateDialog(monitor, product, upgradeUpdate, downgradeUpdate, updControl, acceptUpgrade: false);
		}

		/// <summary>
		/// A form that exists but is hidden is disposed and rebuilt, so a stale dialog is never
		/// reshown with old controls.
		/// </summary>
		public static void ShowUpdateDialog(AppUpdaterObjects.UpdateMonitor monitor, AppUpdaterObjects.Data.Product product,
			AppUpdaterObjects.Data.ProductUpdate upgradeUpdate, AppUpdaterObjects.Data.ProductUpdate downgradeUpdate, AutoUpdateControl updControl, bool acceptUpgrade)
		{
			if (_globalForm == null || _globalForm.IsDisposed || !_globalForm.Visible)
			{
				if (_globalForm != null && !_globalForm.IsDisposed)
				{
					_globalForm.Dispose();
					_globalForm = null;
				}
				_globalForm = new AppUpdateForm();
			}
			_globalForm.Show(monitor, product, upgradeUpdate, downgradeUpdate, updControl, acceptUpgrade);
		}

		/// <summary>
		/// UpdateDownloaded is subscribed before the download starts so completion cannot be
		/// missed. The install then continues in OnUpdateDownloaded. The Install button stays
		/// disabled until that handler rejects a bad file.
		/// </summary>
		private void DownloadAndInstallUpdate(AppUpdaterObjects.Data.ProductUpdate update)
		{
			Cursor = Cursors.WaitCursor;

			_monitor.UpdateDownloaded += OnUpdateDownloaded;
			_monitor.DownloadUpdateAsync(update, 240);

			btnInstall.Enabled = false;
			pnlDownloadProgress.Visible = true;
			pbDownloading.Value = 1;
		}

		private void lnkReleaseNotes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				// The URL is handed to the shell; any failure is shown in the exception dialog
				// instead of escaping the handler.
				System.Diagnostics.Process.Start(Upgrade.ReleaseNotesURL);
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

		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			Close();
		}

		private void OnBtnInstallClick(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				// only allow security users the ability to upgrade the entire organization
				//  - unless we prohibited this option already in which we have the upgrade to just this computer option
				if (_acceptUpgrade || (UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ManageProgramUpgrades)  && rbtnAllComputers.Checked))
				{
					// _acceptUpgrade bypasses the rights check, so a caller can record the
					// selection for the organization even without the All Computers option.
					_updateCtl.AcceptCustomerUpgrade(Upgrade);
				}

				// make sure that we don't already have the right version installed
				if (_monitor.CurrentVersion != Upgrade.UpdateVersion)
				{
					// Returns false when the package is not already local; in that case
					// installation is deferred to the download callback.
					bool availableLocally = _monitor.InstallDownloaded(Upgrade);
					if (!availableLocally)
					{
						DownloadAndInstallUpdate(Upgrade);
					}
					else
					{
						_updateCtl.InstallUpdate(Upgrade);
						Close();
					}
				}
				else
				{
					Close();
				}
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

		private void OnUpdateDownloaded(AppUpdaterObjects.UpdateMonitor sender, AppUpdaterObjects.Data.ProductUpdate update,
			string fileLocation)
		{
			// Monitor events may arrive off the UI thread, so the call is reposted with the same
			// arguments and handled on the next pass.
			if (InvokeRequired)
			{
				BeginInvoke(new AppUpdaterObjects.UpdateMonitor.UpdateDownloadedEventHandler(OnUpdateDownloaded), sender,
					update, fileLocation);
			}
			else
			{
				pbDownloading.Value = 100;
				pnlDownloadProgress.Visible = true;
				Application.DoEvents();

				// Both handlers are dropped so a later download by the same monitor does not
				// install or close through this form again.
				_monitor.UpdateDownloadProgressChanged -= OnUpdateDownloadProgressChanged;
				_monitor.UpdateDownloaded -= OnUpdateDownloaded;

				var file = new FileInfo(fileLocation);
				// A missing file or one under 100 bytes counts as a failed download; Install is
				// re-enabled so the user can retry.
				if (!file.Exists || file.Length < 100L)
				{
					MessageBoxOK.ShowMessageBox("Download Failed", "Downloaded Upgrade is not valid.  Retry operation.", this,
						MessageBoxIcon.Hand);
					btnInstall.Enabled = true;
					return;
				}

				_updateCtl.InstallUpdate(update);
				Close();
			}
		}

		private void OnUpdateDownloadProgressChanged(AppUpdaterObjects.UpdateMonitor sender, int percentComplete)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AppUpdaterObjects.UpdateMonitor.UpdateDownloadProgressEventHandler(OnUpdateDownloadProgressChanged), sender,
					percentComplete);
			}
			else
			{
				// The value is assigned directly, so percentComplete must lie within the progress
				// bar's range, 0 to 100 by default.
				pbDownloading.Value = percentComplete;

				pnlDownloadProgress.Visible = true;
				pnlDownloadProgress.BringToFront();

				lblDownloading.Text = (percentComplete == 100) ? "Done!" : "Downloading...";
			}
		}

		/// <summary>
		/// Switching options raises this for both radio buttons, once unchecking and once checking,
		/// so the panes end up showing the final selection.
		/// </summary>
		private void OnUpgradeOptionCheckedChanged(object sender, EventArgs e)
		{
			rtbNewFeatures.Clear();
			rtbNewFeatures.Rtf = Upgrade?.NewFeatures;

			rtbBugsFixed.Clear();
			rtbBugsFixed.Rtf = Upgrade?.BugsFixed;
		}

		private void Show(AppUpdaterObjects.UpdateMonitor monitor, AppUpdaterObjects.Data.Product product,
			AppUpdaterObjects.Data.ProductUpdate upgradeUpdate, AppUpdaterObjects.Data.ProductUpdate downgradeUpdate, AutoUpdateControl updControl,
			bool acceptUpgrade)
		{
			_monitor = monitor;
			_upgradeUpdate = upgradeUpdate;
			_downgradeUpdate = downgradeUpdate;
			_updateCtl = updControl;
			_acceptUpgrade = acceptUpgrade;

			var isManageUpdateSelected = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ManageProgramUpgrades);

			// Version parsing throws on a null or malformed string, so the product and monitor
			// versions must be valid version text.
			var organizationVersion = new Version(product.OrganizationVersion);

			lblNote.Text = lblNote.Text.Replace("{AppName}", updControl.AppName);

			rbtnAllComputers.Tag = null;
			rbtnJustMyComputer.Tag = null;

			var appHelper = new AppUpdateHelper(updControl.AppName, isManageUpdateSelected);
			var localMonitorVersion = new Version(_monitor.CurrentVersion);
			var upgradeOperations = appHelper.GetUpgradeOperations(organizationVersion, localMonitorVersion, new Version(product.CurrentVersion));

			lblTitle.Text = upgradeOperations.UpgradeMessage;
			rbtnAllComputers.Enabled = upgradeOperations.CanUpgradeOrganization;
			rbtnAllComputers.Text = upgradeOperations.UpgradeOrganizationMessage;

			rbtnJustMyComputer.Enabled = upgradeOperations.UpgradeComputerVersion != localMonitorVersion;
			rbtnJustMyComputer.Text = upgradeOperations.UpgradeComputerMessage;

			// Updates are looked up by the version's string form.
			rbtnAllComputers.Tag = upgradeOperations.UpgradeOrganizationVersion != null
				? product.Updates[upgradeOperations.UpgradeOrganizationVersion?.ToString()]
				: null;
			rbtnJustMyComputer.Tag = upgradeOperations.UpgradeComputerVersion != null
				? product.Updates[upgradeOperations.UpgradeComputerVersion?.ToString()]
				: null;


			// Just My Computer is preferred; All Computers is checked only when it is the sole
			// enabled option.
			rbtnJustMyComputer.Checked = rbtnJustMyComputer.Enabled;
			rbtnAllComputers.Checked = rbtnAllComputers.Enabled && !rbtnJustMyComputer.Checked;

			// Remove-then-add keeps a reused form from handling each progress event twice.
			_monitor.UpdateDownloadProgressChanged -= OnUpdateDownloadProgressChanged;
			_monitor.UpdateDownloadProgressChanged += OnUpdateDownloadProgressChanged;

			// The deadline comes from the update chosen for this computer; without one, 30 days
			// from now is used, so no lock applies.
			var forceUpgradeDate = product.Updates[upgradeOperations.UpgradeComputerVersion?.ToString()]?.UpdateDeadlineDateTime;

			DateTime validForceUpgradeDate = (DateTime)(forceUpgradeDate.HasValue ? forceUpgradeDate : DateTime.Now.AddDays(30));

			labelUpgradeDeadline.Text = validForceUpgradeDate.ToString("dd/MM/yyyy");


			// The warning label auto-sizes, so the date is placed right after its actual width.
			labelUpgradeDeadline.Left = labelRemainingTimeWarning.Left + labelRemainingTimeWarning.Width;

			// Past the deadline, every way out is removed: control box, Cancel and the title bar
			// close button.
			if ((DateTime.Now) > validForceUpgradeDate)
			{
				this.ControlBox = false;
				btnCancel.Enabled = false;
				_forceUpgrade = true;
				TitleBar.TitleBarElement.CloseButton.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
			}

			// A reused visible form is brought forward; otherwise the form is shown owned by the
			// update control's parent form.
			if (Visible)
				Activate();
			else
				Show(updControl.ParentForm);

			// Runs after showing because Upgrade depends on the option panel's Visible, which
			// reads false while the form is hidden.
			UpdateTopPanels(isManageUpdateSelected, product);
		}

		/// <summary>
		/// Users with the ManageProgramUpgrades right get the header with organization version plus
		/// the radio options; others get the simple header with the release notes link.
		/// </summary>
		private void UpdateTopPanels(bool isManageProgramUpgrades, AppUpdaterObjects.Data.Product product)
		{
			pnlTopManageProgramUpgrades.Visible = pnlBottomManageProgramUpgrades.Visible = isManageProgramUpgrades;
			pnlTop.Visible = !isManageProgramUpgrades;

			if (pnlTop.Visible)
			{
				lblCurrentVersion.Text = _monitor.CurrentVersion;
				lblUpdatedVersion.Text = Upgrade?.UpdateVersion;
				// The link is shown only when the chosen update has a non-empty release notes URL.
				lnkReleaseNotes.Visible = !string.IsNullOrEmpty(Upgrade?.ReleaseNotesURL);
			}
			else
			{
				lblCurrentVersion2.Text = _monitor.CurrentVersion;
				lblUpdatedVersion2.Text = Upgrade?.UpdateVersion;
				lblOrgVersion.Text = product.OrganizationVersion;
			}

			rtbNewFeatures.Clear();
			rtbNewFeatures.Rtf = Upgrade?.NewFeatures;

			rtbBugsFixed.Clear();
			rtbBugsFixed.Rtf = Upgrade?.BugsFixed;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Unsubscribing stops the monitor, which outlives this form, from calling into a
			// disposed form.
			if (disposing && _monitor != null)
			{
				_monitor.UpdateDownloadProgressChanged -= OnUpdateDownloadProgressChanged;
				_monitor.UpdateDownloaded -= OnUpdateDownloaded;
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The {AppName} placeholder in the note is replaced in Show, and the title text is
		/// overwritten with the helper's message there.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			btnInstall = new Telerik.WinControls.UI.RadButton();
			lblNote = new Label();
			lblTitle = new Label();
			grpDetails = new GroupBox();
			pageView = new Telerik.WinControls.UI.RadPageView();
			pageNewFeatures = new Telerik.WinControls.UI.RadPageViewPage();
			rtbNewFeatures = new RichTextBox();
			pageBugsFixed = new Telerik.WinControls.UI.RadPageViewPage();
			rtbBugsFixed = new RichTextBox();
			pnlTopManageProgramUpgrades = new Panel();
			lblOrgVersion = new Label();
			lblOrgVersionTitle = new Label();
			lblUpdatedVersion2 = new Label();
			lblUpdatedVersionTitle2 = new Label();
			lblCurrentVersion2 = new Label();
			lblCurrentVersionTitle2 = new Label();
			pnlTop = new Panel();
			lnkReleaseNotes = new LinkLabel();
			lblUpdatedVersion = new Label();
			lblUpdatedVersionTitle = new Label();
			lblCurrentVersion = new Label();
			lblCurrentVersionTitle = new Label();
			pnlBottomManageProgramUpgrades = new Panel();
			rbtnJustMyComputer = new RadioButton();
			rbtnAllComputers = new RadioButton();
			pnlDownloadProgress = new Panel();
			lblDownloading = new Label();
			pbDownloading = new ProgressBar();
			btnCancel = new Telerik.WinControls.UI.RadButton();
			ttMain = new ToolTip(components);
			labelRemainingTimeWarning = new Label();
			labelUpgradeDeadline = new Label();
			contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)TitleBar).BeginInit();
			((System.ComponentModel.ISupportInitialize)btnInstall).BeginInit();
			grpDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pageView).BeginInit();
			pageView.SuspendLayout();
			pageNewFeatures.SuspendLayout();
			pageBugsFixed.SuspendLayout();
			pnlTopManageProgramUpgrades.SuspendLayout();
			pnlTop.SuspendLayout();
			pnlBottomManageProgramUpgrades.SuspendLayout();
			pnlDownloadProgress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
			SuspendLayout();
			//
			// contentPanel
			//
			contentPanel.Controls.Add(labelUpgradeDeadline);
			contentPanel.Controls.Add(labelRemainingTimeWarning);
			contentPanel.Controls.Add(btnCancel);
			contentPanel.Controls.Add(pnlDownloadProgress);
			contentPanel.Controls.Add(grpDetails);
			contentPanel.Controls.Add(lblTitle);
			contentPanel.Controls.Add(lblNote);
			contentPanel.Controls.Add(btnInstall);
			contentPanel.Location = new Point(9, 60);
			contentPanel.Margin = new Padding(4, 4, 4, 4);
			contentPanel.Padding = new Padding(12, 0, 0, 18);
			contentPanel.Size = new Size(582, 452);
			//
			// titleBar
			//
			TitleBar.Location = new Point(9, 3);
			TitleBar.Size = new Size(582, 57);
			TitleBar.Text = "Application Upgrade Available";
			//
			// btnInstall
			//
			btnInstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnInstall.Location = new Point(369, 406);
			btnInstall.Name = "btnInstall";
			btnInstall.Size = new Size(94, 28);
			btnInstall.TabIndex = 1;
			btnInstall.Text = "Upgrade Now";
			btnInstall.Click += OnBtnInstallClick;
			//
			// lblNote
			//
			lblNote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lblNote.Location = new Point(12, 406);
			lblNote.Name = "lblNote";
			lblNote.Size = new Size(351, 31);
			lblNote.TabIndex = 9;
			lblNote.Text = "Note: {AppName} will have to be shutdown and restarted in order to run this update. ";
			//
			// lblTitle
			//
			lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblTitle.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblTitle.Location = new Point(12, 5);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(561, 44);
			lblTitle.TabIndex = 10;
			lblTitle.Text = "{A Required} upgrade is available for {AppName}";
			//
			// grpDetails
			//
			grpDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grpDetails.Controls.Add(pageView);
			grpDetails.Controls.Add(pnlTopManageProgramUpgrades);
			grpDetails.Controls.Add(pnlTop);
			grpDetails.Controls.Add(pnlBottomManageProgramUpgrades);
			grpDetails.Location = new Point(14, 87);
			grpDetails.Name = "grpDetails";
			grpDetails.Size = new Size(558, 311);
			grpDetails.TabIndex = 0;
			grpDetails.TabStop = false;
			grpDetails.Text = "Details";
			//
			// pageView
			//
			pageView.Controls.Add(pageNewFeatures);
			pageView.Controls.Add(pageBugsFixed);
			pageView.Dock = DockStyle.Fill;
			pageView.Location = new Point(3, 74);
			pageView.Name = "pageView";
			pageView.SelectedPage = pageNewFeatures;
			pageView.Size = new Size(552, 173);
			pageView.TabIndex = 4;
			//
			// pageNewFeatures
			//
			pageNewFeatures.Controls.Add(rtbNewFeatures);
			pageNewFeatures.ItemSize = new SizeF(84F, 28F);
			pageNewFeatures.Location = new Point(10, 37);
			pageNewFeatures.Name = "pageNewFeatures";
			pageNewFeatures.Size = new Size(531, 125);
			pageNewFeatures.Text = "New Features";
			//
			// rtbNewFeatures
			//
			rtbNewFeatures.Dock = DockStyle.Fill;
			rtbNewFeatures.Location = new Point(0, 0);
			rtbNewFeatures.Name = "rtbNewFeatures";
			rtbNewFeatures.ReadOnly = true;
			rtbNewFeatures.Size = new Size(531, 125);
			rtbNewFeatures.TabIndex = 0;
			rtbNewFeatures.Text = "";
			//
			// pageBugsFixed
			//
			pageBugsFixed.Controls.Add(rtbBugsFixed);
			pageBugsFixed.ItemSize = new SizeF(70F, 28F);
			pageBugsFixed.Location = new Point(10, 41);
			pageBugsFixed.Name = "pageBugsFixed";
			pageBugsFixed.Size = new Size(537, 67);
			pageBugsFixed.Text = "Bugs Fixed";
			//
			// rtbBugsFixed
			//
			rtbBugsFixed.Dock = DockStyle.Fill;
			rtbBugsFixed.Location = new Point(0, 0);
			rtbBugsFixed.Name = "rtbBugsFixed";
			rtbBugsFixed.ReadOnly = true;
			rtbBugsFixed.Size = new Size(537, 67);
			rtbBugsFixed.TabIndex = 0;
			rtbBugsFixed.Text = "";
			//
			// pnlTopManageProgramUpgrades
			//
			pnlTopManageProgramUpgrades.Controls.Add(lblOrgVersion);
			pnlTopManageProgramUpgrades.Controls.Add(lblOrgVersionTitle);
			pnlTopManageProgramUpgrades.Controls.Add(lblUpdatedVersion2);
			pnlTopManageProgramUpgrades.Controls.Add(lblUpdatedVersionTitle2);
			pnlTopManageProgramUpgrades.Controls.Add(lblCurrentVersion2);
			pnlTopManageProgramUpgrades.Controls.Add(lblCurrentVersionTitle2);
			pnlTopManageProgramUpgrades.Dock = DockStyle.Top;
			pnlTopManageProgramUpgrades.Location = new Point(3, 48);
			pnlTopManageProgramUpgrades.Name = "pnlTopManageProgramUpgrades";
			pnlTopManageProgramUpgrades.Size = new Size(552, 26);
			pnlTopManageProgramUpgrades.TabIndex = 7;
			//
			// lblOrgVersion
			//
			lblOrgVersion.AutoSize = true;
			lblOrgVersion.Location = new Point(454, 4);
			lblOrgVersion.Name = "lblOrgVersion";
			lblOrgVersion.Size = new Size(51, 20);
			lblOrgVersion.TabIndex = 9;
			lblOrgVersion.Text = "1.x.x.x";
			ttMain.SetToolTip(lblOrgVersion, "Version of the software assigned to all users at your organization");
			//
			// lblOrgVersionTitle
			//
			lblOrgVersionTitle.AutoSize = true;
			lblOrgVersionTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblOrgVersionTitle.Location = new Point(335, 4);
			lblOrgVersionTitle.Name = "lblOrgVersionTitle";
			lblOrgVersionTitle.Size = new Size(192, 20);
			lblOrgVersionTitle.TabIndex = 8;
			lblOrgVersionTitle.Text = "Organization Version:";
			ttMain.SetToolTip(lblOrgVersionTitle, "Version of the software assigned to all users at your organization");
			//
			// lblUpdatedVersion2
			//
			lblUpdatedVersion2.AutoSize = true;
			lblUpdatedVersion2.Location = new Point(276, 4);
			lblUpdatedVersion2.Name = "lblUpdatedVersion2";
			lblUpdatedVersion2.Size = new Size(51, 20);
			lblUpdatedVersion2.TabIndex = 7;
			lblUpdatedVersion2.Text = "1.x.x.x";
			ttMain.SetToolTip(lblUpdatedVersion2, "Newest version of the software available to you");
			//
			// lblUpdatedVersionTitle2
			//
			lblUpdatedVersionTitle2.AutoSize = true;
			lblUpdatedVersionTitle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblUpdatedVersionTitle2.Location = new Point(171, 4);
			lblUpdatedVersionTitle2.Name = "lblUpdatedVersionTitle2";
			lblUpdatedVersionTitle2.Size = new Size(154, 20);
			lblUpdatedVersionTitle2.TabIndex = 6;
			lblUpdatedVersionTitle2.Text = "Updated Version:";
			ttMain.SetToolTip(lblUpdatedVersionTitle2, "Newest version of the software available to you");
			//
			// lblCurrentVersion2
			//
			lblCurrentVersion2.AutoSize = true;
			lblCurrentVersion2.Location = new Point(106, 4);
			lblCurrentVersion2.Name = "lblCurrentVersion2";
			lblCurrentVersion2.Size = new Size(51, 20);
			lblCurrentVersion2.TabIndex = 5;
			lblCurrentVersion2.Text = "1.x.x.x";
			ttMain.SetToolTip(lblCurrentVersion2, "Version currently running on this computer");
			//
			// lblCurrentVersionTitle2
			//
			lblCurrentVersionTitle2.AutoSize = true;
			lblCurrentVersionTitle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCurrentVersionTitle2.Location = new Point(7, 4);
			lblCurrentVersionTitle2.Name = "lblCurrentVersionTitle2";
			lblCurrentVersionTitle2.Size = new Size(148, 20);
			lblCurrentVersionTitle2.TabIndex = 4;
			lblCurrentVersionTitle2.Text = "Current Version:";
			ttMain.SetToolTip(lblCurrentVersionTitle2, "Version currently running on this computer");
			//
			// pnlTop
			//
			pnlTop.Controls.Add(lnkReleaseNotes);
			pnlTop.Controls.Add(lblUpdatedVersion);
			pnlTop.Controls.Add(lblUpdatedVersionTitle);
			pnlTop.Controls.Add(lblCurrentVersion);
			pnlTop.Controls.Add(lblCurrentVersionTitle);
			pnlTop.Dock = DockStyle.Top;
			pnlTop.Location = new Point(3, 22);
			pnlTop.Name = "pnlTop";
			pnlTop.Size = new Size(552, 26);
			pnlTop.TabIndex = 6;
			//
			// lnkReleaseNotes
			//
			lnkReleaseNotes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lnkReleaseNotes.AutoSize = true;
			lnkReleaseNotes.Cursor = Cursors.Hand;
			lnkReleaseNotes.Location = new Point(416, 4);
			lnkReleaseNotes.Name = "lnkReleaseNotes";
			lnkReleaseNotes.Size = new Size(152, 20);
			lnkReleaseNotes.TabIndex = 0;
			lnkReleaseNotes.TabStop = true;
			lnkReleaseNotes.Text = "View Release Notes";
			lnkReleaseNotes.LinkClicked += lnkReleaseNotes_LinkClicked;
			//
			// lblUpdatedVersion
			//
			lblUpdatedVersion.AutoSize = true;
			lblUpdatedVersion.Location = new Point(276, 4);
			lblUpdatedVersion.Name = "lblUpdatedVersion";
			lblUpdatedVersion.Size = new Size(51, 20);
			lblUpdatedVersion.TabIndex = 3;
			lblUpdatedVersion.Text = "1.x.x.x";
			//
			// lblUpdatedVersionTitle
			//
			lblUpdatedVersionTitle.AutoSize = true;
			lblUpdatedVersionTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblUpdatedVersionTitle.Location = new Point(171, 4);
			lblUpdatedVersionTitle.Name = "lblUpdatedVersionTitle";
			lblUpdatedVersionTitle.Size = new Size(154, 20);
			lblUpdatedVersionTitle.TabIndex = 2;
			lblUpdatedVersionTitle.Text = "Updated Version:";
			//
			// lblCurrentVersion
			//
			lblCurrentVersion.AutoSize = true;
			lblCurrentVersion.Location = new Point(106, 4);
			lblCurrentVersion.Name = "lblCurrentVersion";
			lblCurrentVersion.Size = new Size(51, 20);
			lblCurrentVersion.TabIndex = 1;
			lblCurrentVersion.Text = "1.x.x.x";
			//
			// lblCurrentVersionTitle
			//
			lblCurrentVersionTitle.AutoSize = true;
			lblCurrentVersionTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblCurrentVersionTitle.Location = new Point(7, 4);
			lblCurrentVersionTitle.Name = "lblCurrentVersionTitle";
			lblCurrentVersionTitle.Size = new Size(148, 20);
			lblCurrentVersionTitle.TabIndex = 0;
			lblCurrentVersionTitle.Text = "Current Version:";
			//
			// pnlBottomManageProgramUpgrades
			//
			pnlBottomManageProgramUpgrades.Controls.Add(rbtnJustMyComputer);
			pnlBottomManageProgramUpgrades.Controls.Add(rbtnAllComputers);
			pnlBottomManageProgramUpgrades.Dock = DockStyle.Bottom;
			pnlBottomManageProgramUpgrades.Location = new Point(3, 247);
			pnlBottomManageProgramUpgrades.Name = "pnlBottomManageProgramUpgrades";
			pnlBottomManageProgramUpgrades.Size = new Size(552, 61);
			pnlBottomManageProgramUpgrades.TabIndex = 8;
			//
			// rbtnJustMyComputer
			//
			rbtnJustMyComputer.AutoSize = true;
			rbtnJustMyComputer.Location = new Point(10, 35);
			rbtnJustMyComputer.Name = "rbtnJustMyComputer";
			rbtnJustMyComputer.Size = new Size(302, 24);
			rbtnJustMyComputer.TabIndex = 1;
			rbtnJustMyComputer.TabStop = true;
			rbtnJustMyComputer.Text = "Downgrade just my computer to x.x.x.x";
			rbtnJustMyComputer.UseVisualStyleBackColor = true;
			rbtnJustMyComputer.CheckedChanged += OnUpgradeOptionCheckedChanged;
			//
			// rbtnAllComputers
			//
			rbtnAllComputers.AutoSize = true;
			rbtnAllComputers.Location = new Point(10, 7);
			rbtnAllComputers.Name = "rbtnAllComputers";
			rbtnAllComputers.Size = new Size(389, 24);
			rbtnAllComputers.TabIndex = 0;
			rbtnAllComputers.TabStop = true;
			rbtnAllComputers.Text = "Upgrade all computers at my organization to x.x.x.x";
			rbtnAllComputers.UseVisualStyleBackColor = true;
			rbtnAllComputers.CheckedChanged += OnUpgradeOptionCheckedChanged;
			//
			// pnlDownloadProgress
			//
			pnlDownloadProgress.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pnlDownloadProgress.Controls.Add(lblDownloading);
			pnlDownloadProgress.Controls.Add(pbDownloading);
			pnlDownloadProgress.Location = new Point(10, 405);
			pnlDownloadProgress.Name = "pnlDownloadProgress";
			pnlDownloadProgress.Size = new Size(353, 29);
			pnlDownloadProgress.TabIndex = 12;
			pnlDownloadProgress.Visible = false;
			//
			// lblDownloading
			//
			lblDownloading.Anchor = AnchorStyles.Left;
			lblDownloading.AutoSize = true;
			lblDownloading.Location = new Point(3, 7);
			lblDownloading.Name = "lblDownloading";
			lblDownloading.Size = new Size(113, 20);
			lblDownloading.TabIndex = 2;
			lblDownloading.Text = "Downloading...";
			//
			// pbDownloading
			//
			pbDownloading.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			pbDownloading.Location = new Point(87, 7);
			pbDownloading.Name = "pbDownloading";
			pbDownloading.Size = new Size(260, 14);
			pbDownloading.TabIndex = 0;
			//
			// btnCancel
			//
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(474, 406);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(94, 28);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.Click += OnBtnCancelClick;
			//
			// labelRemainingTimeWarning
			//
			labelRemainingTimeWarning.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			labelRemainingTimeWarning.AutoSize = true;
			labelRemainingTimeWarning.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
			labelRemainingTimeWarning.Location = new Point(12, 49);
			labelRemainingTimeWarning.Name = "labelRemainingTimeWarning";
			labelRemainingTimeWarning.Size = new Size(394, 25);
			labelRemainingTimeWarning.TabIndex = 13;
			labelRemainingTimeWarning.Text = "You must upgrade to the updated version by";
			//
			// labelUpgradeDeadline
			//
			labelUpgradeDeadline.AutoSize = true;
			labelUpgradeDeadline.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelUpgradeDeadline.ForeColor = Color.Red;
			labelUpgradeDeadline.Location = new Point(406, 48);
			labelUpgradeDeadline.Name = "labelUpgradeDeadline";
			labelUpgradeDeadline.Size = new Size(130, 26);
			labelUpgradeDeadline.TabIndex = 14;
			labelUpgradeDeadline.Text = "01/01/2199";
			//
			// AppUpdateForm
			//
			CancelButton = btnCancel;
			Caption = "Application Upgrade Available";
			ClientSize = new Size(600, 536);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Margin = new Padding(4, 4, 4, 4);
			MinimumSize = new Size(600, 500);
			Name = "AppUpdateForm";
			Padding = new Padding(9, 3, 9, 24);
			Text = "Application Upgrade Available";
			contentPanel.ResumeLayout(false);
			contentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)TitleBar).EndInit();
			((System.ComponentModel.ISupportInitialize)btnInstall).EndInit();
			grpDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)pageView).EndInit();
			pageView.ResumeLayout(false);
			pageNewFeatures.ResumeLayout(false);
			pageBugsFixed.ResumeLayout(false);
			pnlTopManageProgramUpgrades.ResumeLayout(false);
			pnlTopManageProgramUpgrades.PerformLayout();
			pnlTop.ResumeLayout(false);
			pnlTop.PerformLayout();
			pnlBottomManageProgramUpgrades.ResumeLayout(false);
			pnlBottomManageProgramUpgrades.PerformLayout();
			pnlDownloadProgress.ResumeLayout(false);
			pnlDownloadProgress.PerformLayout();
			((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}
