using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppUpdaterObjects;
using AppUpdaterObjects.Data;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls
{
    /// <summary>
    /// Class in charge to manage the auto update version
    /// </summary>
    public class AutoUpdateControl : Component
    {
        #region members & properties

        private AppUpdaterObjects.UpdateMonitor _monitor;
        public bool _errorAlreadyLogged = false;
        private System.ComponentModel.IContainer components;
        public bool _promptUserDialog = true;

        /// <summary>
        /// Parent form that contains this control.
        /// </summary>
        public Form ParentForm { get; set; }

        /// <summary>
        /// Name of the application that is using the Control.
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// Is Optional/Required if the user should be able to ugrade to the official "released" version if 
        /// the version has been determined by Product Management to be a "stable version".
        /// </summary>
        public bool AllowUpgradeToStableVersion { get; set; }

        protected string AppExeFile
        {
            get
            {
                // Paths resolve from the program's executable (under Mono the process's main module is
                // mono itself), so the Updates folder and GalsaNexUpdater.exe must sit beside it.
                return Application.ExecutablePath;
            }
        }
        protected string AppRunningDirectory
        {
            get
            {
                return new FileInfo(AppExeFile).DirectoryName;
            }
        }
        protected string InstallRootDirectory
        {
            get
            {
                return Path.Combine(this.AppRunningDirectory, "Updates");
            }
        }

        /// <summary>
        /// Updater.exe executable
        /// </summary>
        protected string InstallerExe
        {
            get
            {
                return Path.Combine(this.AppRunningDirectory, "GalsaNexUpdater.exe");
            }
        }

        /// <summary>
        /// How often we check for software updates
        /// </summary>
        public int CheckInterval
        {
            get
            {
                return _monitor.CheckInterval;
            }
            set
            {
                _monitor.CheckInterval = value;
            }
        }

        /// <summary>
        /// The unique identifier used by the update server to determine which application 
        /// we are checking for updates for.
        /// </summary>
        public string ProductID
        {
            get
            {
                return _monitor.ProductID;
            }
            set
            {
                _monitor.ProductID = value;
            }
        }

        /// <summary>
        /// Where does the software get its updates from?
        /// </summary>
        public string UpdateServerUrl
        {
            get
            {
                return _monitor.UpdateCheckURL;
            }
            set
            {
                _monitor.UpdateCheckURL = value;
            }
        }

        /// <summary>
        /// Unique identifier assigned to this customer
        /// </summary>
        public System.Guid CustomerGUID
        {
            get
            {
                return _monitor.CustomerGUID;
            }
            set
            {
                _monitor.CustomerGUID = value;
            }
        }

        /// <summary>
        /// The name of the customer this software is intended for
        /// </summary>
        public string CustomerName
        {
            get
            {
                return _monitor.CustomerName;
            }
            set
            {
                _monitor.CustomerName = value;
            }
        }

        /// <summary>
        /// The current customer version in the format:  1.000, etc.
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                return _monitor.CurrentVersion;
            }
            set
            {
                _monitor.CurrentVersion = value;
            }
        }

        /// <summary>
        /// Is prompting the user allowed at all?
        /// </summary>
        public bool EnablePrompt
        {
            get
            {
                return _promptUserDialog;
            }
            set
            {
                _promptUserDialog = value;
            }
        }

        /// <summary>
        /// Gets/sets if AutoUpdates should be checked or not.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (_monitor == null)
                {
                    return false;
                }
                else
                {
                    return _monitor.Enabled;
                }
            }
            set
            {
                // LoadDefaults runs only when Enabled changes from false to true. Setting the same
                // value again does nothing, and an existing ProductID is kept.
                if (value != this.Enabled)
                {
                    _monitor.Enabled = value;
                    if (value == true)
                    {
                        LoadDefaults(false);
                    }
                }
            }
        }

        public event EventHandler NewUpdateAvailable;
        public event EventHandler UpdateUrlRequired;
        public delegate void BeforeInstallEventHandler(bool requiredUpdate, ref bool Cancel);
        /// <summary>
        /// Fires before the application shuts down so that the application can carry out any "local cleanup" prior to the installation running.
        /// If Cancel is set to true, the AutoUpdate process will be terminated (To abort messy situations).
        /// </summary>
        public event BeforeInstallEventHandler BeforeInstall;

        #endregion

        #region constructors

        /// <summary>
        /// Instantiates this object
        /// </summary>
        public AutoUpdateControl()
        {
            InitializeComponent();

            _monitor = new UpdateMonitor();

            _monitor.AfterUpdateCheck += _monitor_AfterUpdateCheck;
            _monitor.BeforeUpdateCheck += _monitor_BeforeUpdateCheck;
            _monitor.ErrorOcurred += _monitor_ErrorOcurred;
            _monitor.UpdateAvailable += _monitor_UpdateAvailable;
            _monitor.UpdateDownloaded += _monitor_UpdateDownloaded;
            _monitor.UpdateDownloadProgressChanged += _monitor_UpdateDownloadProgressChanged;
            // The install directory is fixed at construction from the running executable's
            // location.
            _monitor.LocalInstallDir = this.InstallRootDirectory;
        }

        #endregion

        #region methods/functions

        /// <summary>
        /// If nothing has been configured on AutoUpdate, loads the settings from default Autoupdate.config file if it exists.
        /// </summary>
        public void LoadDefaults(bool overrideExisting)
        {
            AppConfigFile configFile = new AppConfigFile();
            if (string.IsNullOrEmpty(this.ProductID) || overrideExisting)
            {
                this.ProductID = configFile.ProductID;
            }
            // The prompt setting is always replaced from the config file, even when
            // overrideExisting is false. A value set through EnablePrompt before enabling is
            // therefore lost.
            this._promptUserDialog = configFile.EnablePrompt;
        }

        private bool CheckForUrlConfig(bool throwError = false)
        {
            if (string.IsNullOrWhiteSpace(this.UpdateServerUrl))
            {
                this.UpdateUrlRequired?.Invoke(this, new EventArgs());

            }
            // This is checked a second time because an UpdateUrlRequired handler may set
            // UpdateServerUrl. Only a URL that is still blank counts as missing.
            if (string.IsNullOrWhiteSpace(this.UpdateServerUrl))
            {
                if (throwError)
                {
                    throw new ArgumentException("The Update URL cannot be determined.");
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks for updates and automatically handles what is to be done (checks if there is a new update, checks with the user, downloads, starts upgrade, etc...)
        /// Returns immediately and continues to run in the background.
        /// </summary>
        public void CheckForUpdatesAsync()
        {
            if (CheckForUrlConfig(false))
            {
                _monitor.GetAvailableUpdatesAsync(AppUpdaterObjects.AppUpdaterServer.StringFormat.XML);
            }
        }

        /// <summary>
        /// Immediately checks for updates and blocks until it finds a new update and handles the "popping up" the new upgrade dialog with RELEASE NOTES, etc...
        /// </summary>
        /// <param name="showUiAlways">Setting this to TRUE will ignore the following 2 settings from the UpdateProperties table:
        /// IsPromptDisabled - if this is TRUE will not display any prompt but will still download the update ready for upgrade on app startup
        /// UpgradeAutomaticallyOnStartup - if this is TRUE no dialog is displayed and app will automatically upgrade on app startup if a newer version is found
        /// </param>
        public void CheckNowForUpdates(bool showUiAlways)
        {
            // This throws ArgumentException if no URL is known even after UpdateUrlRequired has
            // been raised. The async variant instead skips the check silently.
            CheckForUrlConfig(true);
            Product prodInfo = _monitor.GetAvailableUpdates(AppUpdaterObjects.AppUpdaterServer.StringFormat.XML);

            bool displayRcUpdates = false;
            if (UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.GlobalReleaseManager))
            {
                displayRcUpdates = true;
            }

            ProductUpdate customerUpdate;
            ProductUpdate orgUpdate = null;
            if (displayRcUpdates == true)
            {
                // The Version constructor throws on a null or malformed string. It compares parts
                // as numbers, so "1.10" is greater than "1.9".
                Version orgReleaseVersion = new Version(prodInfo.OrganizationVersion);
                Version customerVersion = new Version(this._monitor.CurrentVersion);
                Version stableVersion = new Version(prodInfo.CurrentVersion);

                // Users with the right get the stable-version entry when they are behind it, or
                // when they are ahead of the organization version. Example: org 1.2, customer 1.3,
                // stable 1.4 gives both entries; with all three at 1.4, neither is offered.
                if ((customerVersion < stableVersion) || (orgReleaseVersion < customerVersion))
                {
                    // The match is an exact string comparison, so a differently formatted version
                    // string yields null even when the Version values are equal. customerUpdate
                    // and orgUpdate may both be null when passed to the dialog.
                    customerUpdate = prodInfo.Updates.FirstOrDefault(u => u.UpdateVersion == prodInfo.CurrentVersion);
                }
                else
                {
                    customerUpdate = null;
                }

                if (orgReleaseVersion < customerVersion)
                {
                    orgUpdate = prodInfo.Updates.FirstOrDefault(u => u.UpdateVersion == prodInfo.OrganizationVersion);
                }
                else
                {
                    orgUpdate = null;
                }
            }
            else
            {
                // Users without the right are only offered the organization version, and orgUpdate
                // stays null.
                customerUpdate = prodInfo.Updates.FirstOrDefault(u => u.UpdateVersion == prodInfo.OrganizationVersion);
            }
            
            if (showUiAlways)
            {
                bool updateExists = false;
                // The required check comes first. The optional check also counts updates visible
                // only to users with the internal-updates right.
                if (prodInfo.RequiredUpdateExistsForVersion(this.CurrentVersion))
                {
                    updateExists = true;
                }
                else if (prodInfo.OptionalUpdateExistsForVersion(this.CurrentVersion, displayRcUpdates))
                {
                    updateExists = true;
                }

                if (updateExists == true)
                {
                    //If all updates are required, show the dialog. 
                    //If any optional update is found but all available updates are NOT required show the dialog.
                    AppUpdateForm.ShowUpdateDialog(_monitor, prodInfo, customerUpdate, orgUpdate, this);
                }
                else if (AllowUpgradeToStableVersion && (prodInfo.StableVersionUpdate != null))
                {
                    if (MessageBoxYesNo.ShowMessageBox("Upgrade Available", "Upgrade Available.\r\n\r\n  There is an available upgrade.  If you choose to upgrade to this new version, everyone in your organization will also be prompted to upgrade as well.\r\n\r\n  Do you want to upgrade to this latest version?", ParentForm) == DialogResult.Yes)
                    {
                        AppUpdateForm.ShowUpdateDialog(_monitor, prodInfo, prodInfo.StableVersionUpdate, null, this, true);
                    }
                }
                else
                {
                   MessageBoxOK.ShowMessageBox("Check for upgrade", "Application is up-to-date.  No upgrades available at this time.", ParentForm);
                }
            }
            else if (prodInfo.RequiredUpdateExistsForVersion(this.CurrentVersion))
            {
                if (this.EnablePrompt)
                {
                    //If all updates are required, show the dialog. 
                    //If any optional update is found but all available updates are NOT required show the dialog.
                    AppUpdateForm.ShowUpdateDialog(_monitor, prodInfo, customerUpdate, orgUpdate, this);
                }
            }
        }

        internal void AcceptCustomerUpgrade(ProductUpdate update)
        {
            _monitor.AssignCustomerVersion(update.UpdateVersion, false);
        }

        private void FireNewUpdateAvailableEvent()
        {
            // The null check avoids raising the event when there are no subscribers.
            if (this.NewUpdateAvailable != null)
            {
                this.NewUpdateAvailable(this, new EventArgs());
            }
        }

        #endregion

        #region UpdateCheckMonitor Events

        private void _monitor_UpdateDownloadProgressChanged(UpdateMonitor sender, int percentComplete)
        {
        }

        private void _monitor_UpdateDownloaded(UpdateMonitor sender, ProductUpdate update, string fileLocation)
        {
            FireNewUpdateAvailableEvent();
        }

        private void _monitor_UpdateAvailable(UpdateMonitor sender, Product product, ProductUpdate update, bool required)
        {
            // The update argument is ignored, and only the organization version's entry is acted
            // on. If that entry is already downloaded, listeners are told at once. Otherwise the
            // download is started, and its completion reaches NewUpdateAvailable through
            // _monitor_UpdateDownloaded.
            ProductUpdate organizationVersionUpdate = product.Updates.FirstOrDefault(x => x.UpdateVersion == product.OrganizationVersion);
            if (organizationVersionUpdate != null)
            {
                if (sender.InstallDownloaded(organizationVersionUpdate))
                    this.FireNewUpdateAvailableEvent();
                else
                    sender.DownloadUpdateAsync(organizationVersionUpdate, 400);
            }
        }

        private void _monitor_ErrorOcurred(UpdateMonitor sender, System.Exception ex, bool displayToUser)
        {
            try
            {
                // The throw and catch wraps the error in an AutoUpdateException before logging it.
                // Only the first error is logged, because nothing in this class resets
                // _errorAlreadyLogged; later errors are dropped. The displayToUser flag is not
                // used.
                if (!_errorAlreadyLogged)
                {
                    throw new AutoUpdateException(ex);
                }
            }
            catch(Exception e)
            {
                //don't display error message during periodic update check
                ExceptionLoggingCommand.LogException(e, System.Threading.Thread.CurrentThread);
                _errorAlreadyLogged = true;
            }
        }

        private void _monitor_BeforeUpdateCheck(UpdateMonitor sender, ref bool cancel)
        {
        }

        private void _monitor_AfterUpdateCheck(UpdateMonitor sender, Product product)
        {
        }

        #endregion

        #region other functions

        internal void InstallUpdate(ProductUpdate update)
        {
            // The installer is built before BeforeInstall fires, but it is started only if no
            // handler cancels. A cancel surfaces as an Exception, so callers of InstallUpdate must
            // expect one.
            Installer installer = new Installer(_monitor.GetUpdateDownloadLocation(update), this.AppExeFile, this.InstallerExe, this.AppName);

            if (BeforeInstall != null)
            {
                bool cancel = false;
                BeforeInstall(update.Required, ref cancel);
                if (cancel)
                {
                    throw new Exception("Install Cancelled.");
                }
            }
            installer.Start(true);
        }

        #endregion

        #region component designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// A reference to this AutoUpdate's container.
        /// </summary>
        public override ISite Site
        {
            get
            {
                return base.Site;
            }

            set
            {
                base.Site = value;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }

    public class AutoUpdateException : Exception
    {
        /// <summary>
        /// The message is copied from the wrapped exception, so the log shows the original text
        /// with the original exception as inner.
        /// </summary>
        public AutoUpdateException(Exception innerEx) : base(innerEx.Message, innerEx) { }
    }
}
