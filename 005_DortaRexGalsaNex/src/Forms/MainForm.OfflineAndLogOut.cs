/*
 * Extends the main window with its background and session plumbing. It registers menu items for
 * feature gating and runs a timed emergency MAR download that shows its status in a menu tooltip.
 * It responds to idle-screen events, configures auto-update, and reflects offline connectivity in
 * the status bar and menus. It also handles keyboard shortcuts, logout, the unread-message bubble,
 * and opening the reminders and messaging windows. OfflineMonitor, updater and timer callbacks can
 * arrive off the UI thread, so they are posted to the form's thread with BeginInvoke before they
 * touch controls. SetupOffline must run before any offline status events reach the form, because
 * it subscribes the handlers. LogOut stops the monitors, may wait on a sync prompt, starts a fresh
 * copy of the executable when returning to login, and then ends the current process.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using System.Resources;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using System.Web.UI;
using System.Net.Http;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Utilities;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Threading.Tasks;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.UserControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Core.Extensions;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Data;
using DataCache = DortaRex.GalsaNex.Controls.Util.DataCache;
using Task = System.Threading.Tasks.Task;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using static DortaRex.GalsaNex.Objects.Business.Message;
using DortaRex.GalsaNex.Objects.Messaging;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Telerik.WinControls.UI.ShapedForm, IItemScannedEventReceiver

    {
        #region Helpers
        //////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Checks if the currently selected cart is one of the cart in the clearing house.
        /// shouldClearCart is set to true if the cart does not exist
        /// </summary>
        /// <param name="currentGuid"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private bool IsCartSelected(Guid currentGuid, CartGroup group, out bool shouldClearCart)
        {
            // The out parameter must be set on every path. Examples: an empty guid gives (false,
            // shouldClearCart false); a guid found in the list gives (true, false); a guid missing
            // from the list gives (false, true).
            shouldClearCart = false;
            if (currentGuid != Guid.Empty)
            {
                // The cart list for _alc and the given group comes from DataCache, and Any stops
                // at the first cart whose CartGuid matches.
                if (DataCache.GetCartList(_alc, group).Any(cart => cart.CartGuid == currentGuid))
                    return true;
                shouldClearCart = true;
            }
            return false;
        }

        /// <summary>
        /// Registers each menu item with featureGUI1 under a feature key, so the item's
        /// availability follows that feature. Both order-library items share the OrderLibrary key.
        /// </summary>
        private void ApplyFeatureList()
        {
            featureGUI1.AddControl(miOrdersLibrary, FeatureItemEnum.OrderLibrary);
            featureGUI1.AddControl(miInfoOrdersLibrary, FeatureItemEnum.OrderLibrary);

            featureGUI1.AddControl(miFaceSheetDesign, FeatureItemEnum.FaceSheet);

            featureGUI1.AddControl(mnuAdminRoles, FeatureItemEnum.CustomRoles);
            featureGUI1.AddControl(mnuHelpEmergencyMARs, FeatureItemEnum.EmergencyMAR);

            featureGUI1.AddControl(mnuAdminUtil, FeatureItemEnum.UtilityMenu);

            featureGUI1.AddControl(mnuUtilityExportRXpertise, FeatureItemEnum.RxPertise);
            featureGUI1.AddControl(mnuUtilExportToFile, FeatureItemEnum.ExportData);
            featureGUI1.AddControl(miADLLibrary, FeatureItemEnum.ADL);

            // Runs after the registrations above, so the separator takes whatever visibility
            // mnuAdminUtil has once it has been registered.
            mnuAdminSep2.Visibility = mnuAdminUtil.Visibility;
        }

        /// <summary> Updating Menu </summary>
        public void UpdateMedPassesMenu()
        {
            // Rebuilds the pass-meds menu from the MedPass time slot group.
            FillMedPasses(TimeSlotGroup.MedPass, mnuPassMeds);
        }

        #endregion

        #region Emergency MAR

        /// <summary>
        /// Each run asks BeginInvoke to post the status update, so the tooltip is changed on the
        /// form's own thread.
        /// </summary>
        private void _delayMARDownloadTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping first keeps Elapsed from firing again during a long download; the
                // finally block always restarts the timer.
                _delayMARDownloadTimer.Stop();
                // A download is attempted only when a remote config exists, it names an emergency
                // MAR location, and _alc allows MAR downloads.
                if (RemoteSystemConfig.CurrentConfig != null &&
                    !string.IsNullOrEmpty(RemoteSystemConfig.CurrentConfig.EmergencyMARLocation) &&
                    _alc.DownloadMARs)
                {
                    BeginInvoke(new DisplayEmergencyMARStatusDelegate(DisplayEmergencyMARStatus), "Downloading Now...", false);
                    // Queues the download for the med cart list; completion is reported through
                    // EmergencyMARDownloader_QueueProcessingCompleted.
                    EmergencyMARDownloader.DownloadMAR(_alc.GetCartList(CartGroup.Med));
                }
            }
            catch (Exception ex)
            {
                ExceptionLoggingCommand.LogException(ex, Thread.CurrentThread);
                // Passing true makes DisplayEmergencyMARStatus paint the menu text red.
                BeginInvoke(new DisplayEmergencyMARStatusDelegate(DisplayEmergencyMARStatus), "Downloading Failed!", true);
            }
            finally
            {
                //retry after an hr...
                _delayMARDownloadTimer.Interval = 1 * 60 * 60 * 1000;
                // The interval is 1*60*60*1000 = 3,600,000 ms. It is reset in finally whether the
                // download ran, was skipped or failed, so every later run is an hour apart.
                _delayMARDownloadTimer.Start();
            }
        }

        private void EmergencyMARDownloader_QueueProcessingCompleted(object sender, EventArgs e)
        {
            // Any recorded exception in the downloader marks the whole batch as an error, even if
            // some downloads succeeded.
            bool error = EmergencyMARDownloader.Exceptions.Count > 0;
            BeginInvoke(
                new DisplayEmergencyMARStatusDelegate(DisplayEmergencyMARStatus),
                EmergencyMARDownloader.Status, error);

            // Emergency MAR can be downloaded while offline
            // Update client info for facility.
            try
            {
                // Records the download time on the client info and logs the session; any failure
                // here is swallowed so it cannot disturb the status already posted.
                ClientComputerInfo.Instance.EmergencyMARDownloadTime = DateTime.Now;
                LogClientSessionCommand.Log();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Either shows the given message, or, when it is empty, builds one from the newest file in
        /// the application's EmergencyMAR folder. The error flag alone picks the colour.
        /// </summary>
        public void DisplayEmergencyMARStatus(string statusMsg, bool error)
        {
            try
            {
                if (!string.IsNullOrEmpty(statusMsg))
                {
                    //for current session pending message use this.
                    mnuHelpEmergencyMARs.ToolTipText = statusMsg;
                }
                else
                {
                    //after first time this will come in play and message maintains the state
                    DateTime? lastUpdateTime = EmergencyMARDownloader.GetMostRecentDownloadTime(Path.Combine(AppConfig.ApplicationDirectory, "EmergencyMAR"));
                    // A null time means no downloaded files were found. Otherwise the time is
                    // formatted with the default DateTime conversion.
                    string msg = lastUpdateTime.HasValue ? string.Format("Last Downloaded {0}", lastUpdateTime) : "No MAR Files present";

                    mnuHelpEmergencyMARs.ToolTipText = msg;
                }

                // Red marks an error; black restores the normal colour after a later successful
                // status.
                mnuHelpEmergencyMARs.ForeColor = error ? Color.Red : Color.Black;
            }
            catch (Exception ex)
            {
                // Lookup failures are only traced, leaving the tooltip and colour as they were.
                Trace.Write(
                    "Unable to determine last Emergency MAR download time.  Error:" + ex.ToString());
            }
        }
        #endregion

        #region Idle screen monitor
        /// <summary>
        /// HideScreen locks the privacy screen. Every other event type only adjusts the active
        /// proxy's ping timeout, if a proxy exists.
        /// </summary>
        private void InnactivityEvent(object sender, IdleScreenMonitor.MonitorEventArgs e)
        {
            if (e.EventType == IdleScreenMonitor.EventType.HideScreen)
            {
                ShowPrivacyScreen();
            } 
            else
            {
                if (OfflineProxy.ActiveProxy != null)
                {
                    // Long ping timeouts are used only while the idle monitor reports the work
                    // suspended (no activity); any other non-security event switches them back off.
                    OfflineProxy.ActiveProxy.UseLongPingTimeout = e.EventType == IdleScreenMonitor.EventType.SuspendWork;
                }
            }
        }
        #endregion        

        #region AutoUpdate
        void autoUpdateControl1_NewUpdateAvailable(object sender, EventArgs e)
        {
            // The update control may raise this event off the UI thread, so the handler re-posts
            // itself through BeginInvoke and returns.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(autoUpdateControl1_NewUpdateAvailable), sender, e);
                return;
            }
            // Passing false is the same call pattern as the menu path; the check itself runs in
            // the update control.
            autoUpdateControl1.CheckNowForUpdates(false);
        }

        /// <summary>
        /// Configure automatic updates
        /// </summary>
        private void SetupAutoUpdate()
        {
            // Loads the control's defaults first. The remaining settings are applied only when
            // those defaults supply a ProductID.
            autoUpdateControl1.LoadDefaults(true);

            if (!string.IsNullOrEmpty(autoUpdateControl1.ProductID))
            {
                autoUpdateControl1.CustomerGUID = _alc.GetALCGuid();
                autoUpdateControl1.UpdateServerUrl = EnvironmentInfo.ReportSettings.UpdatesUrl;
                autoUpdateControl1.Enabled = EnvironmentInfo.AppUpdatesEnabled;
                autoUpdateControl1.AppName = EnvironmentInfo.ApplicationProductName;
                autoUpdateControl1.CurrentVersion = EnvironmentInfo.ApplicationVersion;

                // The subscription is added only when a ProductID exists, so without one no update
                // notifications reach the form.
                autoUpdateControl1.NewUpdateAvailable += new EventHandler(autoUpdateControl1_NewUpdateAvailable);
            }

            // The menu item follows Enabled, which is whatever LoadDefaults left when no ProductID
            // was set.
            mnuHelpCheckForUpdates.Visibility = autoUpdateControl1.Enabled ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }

        #endregion

        #region Offline
        /// <summary>
        /// Throws only when offline mode is enabled, the app is currently offline, and the target
        /// facility differs from the one being monitored. Online, or on the same facility, it
        /// returns without checking files.
        /// </summary>
        internal static void CheckCanSwithToFacilityWhileOffline(int newFacilId)
        {
            if (OfflineMonitor.OfflineEnabled && OfflineMonitor.CurrentlyOffline && OfflineMonitor.CurrentMonitor.OrganizationId != newFacilId)
            {
                // The local database for the target facility is found by the monitor's file-name
                // rule for that facility id.
                FileInfo fileInfo = new FileInfo(OfflineMonitor.GetLocalDBFileName(newFacilId));

                //Check if the DB was created at least 7 days ago, it has all the metadata we'll need
                if (fileInfo.Exists == false || fileInfo.LastWriteTime.AddDays(7) < DateTime.Now)
                {
                    throw new InformationalException(String.Format("The Local RalteNix file for facility {0} either does not exist or has not been updated in the past 7 days.  You cannot switch to this facility while offline.", newFacilId));
                }
            }
        }

        private void SetupOffline(int FacilityId, Guid facilityGuid, string serverGroup, int syncMode)
        {
            if (OfflineMonitor.OfflineSupported)
            {
                //This will throw an exception and sign user out if facility is not available while offline
                CheckCanSwithToFacilityWhileOffline(FacilityId);

                // The int sync mode is cast directly to the enum, so it must hold a defined
                // SyncMode value.
                OfflineMonitor.OfflineSyncMode = (OfflineMonitor.SyncMode)syncMode;

                // Its a UI Main Thread, Classes will try to query schema when trying to determine cached types
                // this probably need to be refactored more properly, but curent design is how to initialize
                // this static offline monitor class
                var schemaTask = new Task(() =>
                {
                    // The schema version is loaded on a separate task, and Initialize below does
                    // not wait for it to finish.
                    OfflineMonitor.SchemaVersion = ClientSchemaVersion.Get(AppConfig.GetAppVersion());
                });
                schemaTask.Start();

                OfflineMonitor.Initialize();
                // A facility id of 0 skips monitoring setup, but the status event handlers are
                // still subscribed below.
                if (FacilityId != 0)
                {
                    if (OfflineProxy.ActiveProxy == null)
                    {
                        SpecialLogEntry("Waiting for ActiveProxy to be created");
                        DateTime waitUntil = DateTime.Now.AddSeconds(2);
                        // Polls every 50 ms for up to 2 seconds, blocking the calling thread.
                        // Execution continues even if the proxy never appears; the log line
                        // records which case occurred.
                        while (DateTime.Now < waitUntil && OfflineProxy.ActiveProxy == null)
                        {
                            Thread.Sleep(50);
                        }

                        SpecialLogEntry(string.Format("After Waiting for ActiveProxy, is ActiveProxy created? {0}", OfflineProxy.ActiveProxy != null));
                    }

                    // The organization must be set before monitoring starts, and the cart is
                    // assigned only after the monitor is running.
                    OfflineMonitor.CurrentMonitor.SetOrganizationId(FacilityId, facilityGuid, serverGroup, (OfflineMonitor.SyncMode)syncMode);
                    OfflineMonitor.StartMonitoring();
                    OfflineMonitor.SetCart(AppUserPreferences.CartGuid);
                }

                // Both handlers marshal back to the UI thread themselves, so the monitor may raise
                // these events from any thread.
                OfflineMonitor.OfflineStatusNotify += new OfflineMonitor.OfflineStatusNotifyEventHandler(OfflineMonitor_OfflineStatusNotify);
                OfflineMonitor.ConnectionStateChanged += new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged);
            }
            else
            {
                // With offline unsupported, the monitor is disabled and no handlers are attached.
                OfflineMonitor.Disable();
            }
        }

        void OfflineMonitor_ConnectionStateChanged(OfflineMonitor sender, bool connected)
        {
            if (InvokeRequired)
            {
                // Re-posts the same call on the UI thread, then returns so the body below runs
                // only there.
                BeginInvoke(new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged), sender, connected);
                return;
            }
            CheckAndShowOfflineWarning(connected, false);
            // The form is considered offline exactly when the connection is down.
            UpdateFormOfflineState(!connected);
        }

        private void UpdateFormOfflineState(bool offline)
        {
            // Each item here is enabled only while online. Some items also need a security right
            // on top of that.
            this.mnuReports.Enabled = !offline;

            UpdateInventoryMenuOffline(offline);

            this.miOrdersLibrary.Enabled = !offline;
            this.miInfoOrdersLibrary.Enabled = !offline;
            this.miDropDownMenus.Enabled = !offline;
            this.miADLLibrary.Enabled = !offline;
            this.miFaceSheetDesign.Enabled = !offline;
            this.miChangePassword.Enabled = !offline;
            // Facility tasks additionally require the logged-in user to hold EditOrgTask.
            this.mnuFacilityTasks.Enabled = !offline && UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.EditOrgTask);
            this.mnuUserPreferences.Enabled = !offline;
            this.UsersMaintMenuItem.Enabled = !offline;
            this.mnuAdminRoles.Enabled = !offline;
            this.mnuHelpOnlineSupport.Enabled = !offline;
            this.mnuHelpTestConnection.Enabled = !offline;
            this.mnuHelpCheckForUpdates.Enabled = !offline;
        }

        private void UpdateInventoryMenuOffline(Boolean offline)
        {
            // Cycle fill needs the ReceiveMeds right, a non-restricted user and a connection.
            // Receive meds needs only the right and a connection.
            this.mnuInvCycleFill.Enabled = UserControls.BaseControl.IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds) && !UserIdentity.LoggedInUser.IsRestrictedUser && !offline;
            this.DestroyMedsMenuItem.Enabled = !offline;
            this.mnuInvReceiveMeds.Enabled = UserControls.BaseControl.IsAllowed(global::GalsaNex.Security.SecurityRight.ReceiveMeds) && !offline;
            this.mnuShiftChangeHistory.Enabled = !offline;
            this.mnuStockInventory.Enabled = !offline;
        }

        private void DisableOffline()
        {
            OfflineMonitor.Disable();
            // Removing a newly built delegate for the same method still unsubscribes, because
            // delegates compare by target and method.
            OfflineMonitor.OfflineStatusNotify -= new OfflineMonitor.OfflineStatusNotifyEventHandler(OfflineMonitor_OfflineStatusNotify);

            // Hides both status-bar indicators and the offline details menu entries.
            lblOfflineStatus.Visible = picNetworkDisconnected.Visible = false;
            mnuOfflineDetails.Visible = false;
            mnuHelpOfflineDetails.Visibility = ElementVisibility.Collapsed;
        }

        void OfflineMonitor_OfflineStatusNotify(OfflineMonitor sender, bool connected, string status, int pendingUpdates, bool dataUpToDate, bool currentlyUpdating, string errorMessage)
        {
            if (InvokeRequired)
            {
                // make sure we are in UI thread
                BeginInvoke(new OfflineMonitor.OfflineStatusNotifyEventHandler(OfflineMonitor_OfflineStatusNotify), sender, connected, status, pendingUpdates, dataUpToDate, currentlyUpdating, errorMessage);
                return;
            }

            // While online, a failed device activation check stops the handler before any status
            // display is updated.
            if (connected && !CheckDeviceActivation(true))
            {
                return;
            }

            // Starting colour is green when connected and light gray when not. The tooltip icon
            // and error checks below may override it.
            Color statusColor = connected ? Color.FromArgb(59, 228, 95) : Color.LightGray;
            Image icon = currentlyUpdating ? Properties.Resources.arrow_overlay : null;
            var lastSyncDateTime = sender.LastSyncDateTime;

            ToolTipIcon toolTipIcon;
            // The balloon works out the icon severity from the connection, pause, last sync, error
            // and pending count; that severity drives the colour switch below.
            offlineNotifyBalloon.SetOfflineStatus(connected, sender.Paused, lastSyncDateTime, errorMessage, pendingUpdates, out toolTipIcon);

            offlineNotifyBalloon.Title = "Currently " + (connected ? "Online" : "Offline");
            // The warning is shown only for a non-empty error that differs from the balloon's
            // stored ErrorMessage, so a repeated error does not show it again.
            if (!string.IsNullOrEmpty(errorMessage) && offlineNotifyBalloon.ErrorMessage != errorMessage)
            {
                CheckAndShowOfflineWarning(connected, false);
            }

            string message = connected ? "Online" : "Offline";

            // Example: connected, not updating, 3 pending and paused gives "Online ( 3 Pending
            // Items ) [Paused]". Connected and updating gives "Online ( Synchronizing ... )".
            if (currentlyUpdating && connected)
            {
                message += " ( Synchronizing ... )";
            }
            else
            {
                // An update reported while offline is treated as not updating, so the error and
                // pause icons below can apply and the sync arrow is not kept.
                currentlyUpdating = false;
                if (pendingUpdates > 0)
                {
                    message = message + " ( " + pendingUpdates.ToString() + " Pending Items )";
                }
                if (sender.Paused)
                {
                    message += " [Paused]";
                }
            }

            // Error severity turns the status red and warning severity yellow; Info keeps the
            // connection colour.
            switch (toolTipIcon)
            {
                case ToolTipIcon.Error:
                    statusColor = Color.Red;
                    break;
                case ToolTipIcon.Warning:
                    statusColor = Color.FromArgb(249, 242, 104);
                    break;
                default:
                    break;
            }

            // if run offline or fail to sync, show red icon and warning
            if (!currentlyUpdating)
            {
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    statusColor = Color.Red;
                    icon = Properties.Resources.exclamation_overlay;
                }
                if (sender.Paused)
                {
                    icon = Properties.Resources.pause_overlay;
                }
            }

            // Both branches set the same colour; the image is cleared when no overlay applies.
            if (icon != null)
            {
                picNetworkDisconnected.BackColor = statusColor;
                picNetworkDisconnected.Image = icon;
            }
            else
            {
                picNetworkDisconnected.BackColor = statusColor;
                picNetworkDisconnected.Image = null;
            }

            lblOfflineStatus.Text = message;

            // The indicators are shown only while offline mode is enabled, even though their
            // contents were updated above.
            lblOfflineStatus.Visible = picNetworkDisconnected.Visible = OfflineMonitor.OfflineEnabled;
        }

        /// <summary>
        /// Builds the balloon text and severity. A sync year of 2000 or earlier counts as never
        /// synced and adds no elapsed line. Examples: 45 minutes since sync gives Warning; 25 hours
        /// gives Error; 10 minutes stays Info. Any error message forces Error.
        /// </summary>
        private string getOfflineTooltipText(bool connected, bool isPaused, DateTime lastSyncDateTime, string lastError, int pendingUpdatesCount, out ToolTipIcon toolTipIcon)
        {
            var balloonMessage = connected ? "Currently Online" : "Currently Offline";
            toolTipIcon = ToolTipIcon.Info;
            if (lastSyncDateTime.Year > 2000)
            {
                var elapsedTime = DateTime.Now.Subtract(lastSyncDateTime);
                if (elapsedTime.TotalHours > 24)
                {
                    toolTipIcon = ToolTipIcon.Error;
                }
                else if (elapsedTime.TotalMinutes > 30)
                {
                    toolTipIcon = ToolTipIcon.Warning;
                }

                string elapsedTimeText = OfflineMonitor.GetElapsedTimeString(elapsedTime);

                balloonMessage += "\r\nLast Sync " + elapsedTimeText + " ago.";
            }

            if (!string.IsNullOrEmpty(lastError))
            {
                toolTipIcon = ToolTipIcon.Error;
                balloonMessage += "\r\nError: " + lastError;
            }

            return balloonMessage;
        }
        #endregion

        #region Events

        /// <summary>
        /// OnLogOut; event handler for Logging out.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLogoutClick(object sender, System.EventArgs e)
        {
            LogOut();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl+H or F12 locks the privacy screen. The key still falls through to the base
            // handler afterwards, as do Ctrl+Shift+D and Ctrl+Shift+B.
            if (keyData == (Keys.H | Keys.Control) || keyData == Keys.F12)
            {
                ShowPrivacyScreen();
            }

            if (keyData == (Keys.D | Keys.Shift | Keys.Control))
            {
                DebugDialog.ShowDebugWindow(this);
            }

            if (keyData == (Keys.B | Keys.Shift | Keys.Control))
            {
                // Flips a shared flag, so the change affects alert bubbles everywhere that flag is
                // read.
                ControlsCommon.DisableMedAlertBubbles = !ControlsCommon.DisableMedAlertBubbles;
                MessageBox.Show("Alert Text Bubbles have been " + (ControlsCommon.DisableMedAlertBubbles ? "Disabled." : "Enabled."));
            }

            if (keyData == (Keys.C | Keys.Shift | Keys.Control))
            {
                CopySystemInformationIntoClipboard();
                MessageBox.Show("System information was successfully copied into clipboard.");
                // Only this shortcut reports the key as handled and skips the base processing.
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void CopySystemInformationIntoClipboard()
        {
            var user = UserIdentity.LoggedInUser;

            var userLineText = $"User: {user.FullName}";
            var userNameLineText = $"Username: {user.UserName}";
            // If the user's role details or role list is null, an empty array is joined, leaving
            // "Roles: " with nothing after it.
            var roleListLineText = $"Roles: { string.Join(", ", user.UserWithRoleDetails?.RolesDetails?.Select(rd => rd.RoleTitle) ?? new string[0])}";
            var facilityIdLineText = $"Facility Id: {user.OrganizationId}";
            var environmentLineText = $"Environment: {AppConfig.CurrentEnvironment}";
            var applicationVersion = $"Application Version: {EnvironmentInfo.ApplicationVersion}";
            var serverVersion = $"Server Version: {EnvironmentInfo.ServerAssemblyVersion}";

            var text = string.Join(
                Environment.NewLine,
                "--- System Information ---",
                userLineText,
                userNameLineText,
                roleListLineText,
                facilityIdLineText,
                environmentLineText,
                applicationVersion,
                serverVersion);

            // The text always contains at least the header line, so it is never empty when placed
            // on the clipboard.
            Clipboard.SetText(text);
        }

        public void ShowPrivacyScreen()
        {
            PrivacyScreen.Instance.Lock();
        }

        protected void RegisterFormForPrivacyScreen(Form form)
        {
            // Each call adds another handler to the form, so registering the same form twice
            // attaches the handler twice.
            form.VisibleChanged += PrivacyScreen.Instance.LoadFormHandler;
        }

        public void LogOut()
        {
            // Logging out from the menu always asks for confirmation and returns to the login
            // screen.
            LogOut(true);
        }

        public void LogOut(bool showLogin)
        {
            if (showLogin)
            {
                // When offline with unsynced items, a warning replaces the Yes/No confirmation;
                // any result other than OK cancels the logout. Answering No to the confirmation
                // also cancels.
                if (OfflineMonitor.CurrentlyOffline && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0)
                {
                    var msg = "Please login again once your internet connection is restored to sync your data.";
                    var dlgOfflineAbort = MessageBoxOK.ShowMessageBoxWithResult("Warning", msg, this, MessageBoxIcon.Warning, 500, 200);
                    if (dlgOfflineAbort != DialogResult.OK)
                    {
                        //signout cancelled, anyway user will be asked for login again
                        //this is just a hack for user to come back to online mode atleast temporarily to signout properly
                        return;
                    }
                }
                else
                {
                    var msg = "Are you sure you want to Log Off?";
                    if (MessageBoxYesNo.ShowMessageBox("Ready to Log Off", msg, this, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;                        
                    }
                }
            }

            // From here on the logout cannot be cancelled.
            this.Hide();

            // Background monitors are stopped before any final sync prompt, so they no longer run
            // during the remaining steps.
            ReminderMonitor.Stop();
            MessagingMonitor.Stop();
            Objects.Business.UserDataAccessActivity.UserActivityLogger.Stop();

            SpecialLogEntry("Logout() called");

            // When updates are pending and sync is not paused, a modal prompt blocks logout until
            // the pending updates finish.
            if (OfflineMonitor.OfflineEnabled && OfflineMonitor.CurrentMonitor.PendingUpdatesCount > 0 && !OfflineMonitor.CurrentMonitor.Paused)
            {
                OfflineSyncPrompt prompt = new OfflineSyncPrompt();
                
                prompt.Note = "Logout will continue when complete.";
                this.Hide();
                prompt.ShowDialog(OfflineMonitor.CurrentMonitor.PendingUpdatesCount, this);
            }

            ConfigurationMonitors.Instance.Stop();
            OrganizationTaskMonitor.Instance.StopMonitoring();

            // Only a logout that returns to login starts a new copy of the executable, with the
            // "nosplash" argument, before this process ends.
            if (showLogin)
            {
                if (RemindersDlg.CurrentInstance != null)
                {
                    RemindersDlg.CurrentInstance.Close();
                }

                // Restart the application without the splash screen
                ProcessStartInfo startInfo =
                    new ProcessStartInfo(Application.ExecutablePath, "nosplash");
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }

            // clear credentials principals
            UserPrincipal.Logout();
            _loggedIn = false;
            DBMgr.ResetMSSQLCEConnection();
            Application.Exit();

            //super-hacking the thing, any other control still on the form causes the this.Close() not to kill it, tweak for now
            Process.GetCurrentProcess().Kill();
        }
        #endregion
        #region Messaging
        /// <summary>
        /// Refreshes the message button with no error, using the current unread list.
        /// </summary>
        private void ToggleMessagesButton()
        {
            ToggleMessagesButton(null);
        }

        private void ToggleMessagesButton(Exception ex)
        {
            // With no exception, the total and urgent unread counts are taken from
            // MessagingMonitor's unread list. With an exception, the error bubble and the error
            // text are shown instead.
            if (ex == null)
            {
                int unreadTotalMsgCount = MessagingMonitor.UnreadMessages.Count;
                int unreadUrgentCount = 0;

                foreach (MessageInfo msg in MessagingMonitor.UnreadMessages)
                {
                    if (msg.Priority == MessagePriority.Urgent)
                    {
                        unreadUrgentCount++;
                    }
                }

                // _unreadUrgentMsgCount is null only before the first successful refresh, so the
                // urgent banner can appear once at most. Example: 2 urgent on the first call shows
                // it; 3 urgent later does not.
                if (_unreadUrgentMsgCount == null && unreadUrgentCount > 0)
                {
                    ShowMenuNotification(string.Format(UNREAD_MESSAGES_NOTIFICATION, unreadUrgentCount));
                }
                _unreadUrgentMsgCount = unreadUrgentCount;

                // A count of zero clears the bubble instead of showing "0".
                picMessageIcon.BubbleText = unreadTotalMsgCount > 0 ? unreadTotalMsgCount.ToString() : "";
                ttInfo.SetToolTip(
                    picMessageIcon,
                    string.Format("{0} Unread Messages.\r\nClick to open Message Center.", unreadTotalMsgCount));
            }
            else
            {
                // The error branch puts its tooltip on ttMain, while the normal branch uses
                // ttInfo.
                picMessageIcon.BubbleText = BUBBLE_TEXT_ERROR;
                ttMain.SetToolTip(picMessageIcon,
                    "Unable to retrieve messages due to the following error:\r\n\r\n" + ex.Message);
            }
        }

        private void ShowMenuNotification(string message, Color? color = null)
        {
            // A null colour keeps the label's current colour.
            lblNotificationMsg.ForeColor = color ?? lblNotificationMsg.ForeColor;
            lblNotificationMsg.Text = message;
            // If the panel is already open, only the text changes and the auto-close timer is not
            // restarted.
            if (!pnlNotification.IsExpanded)
            {
                pnlNotification.BringToFront();
                pnlNotification.Expand();
                tmrAutoCloseNotification.Start();
            }
        }

        private void OnCloseUrgentMsgNotification(object sender, EventArgs args)
        {
            // Collapsing and then sending the panel back puts it behind the other controls again.
            pnlNotification.Collapse();
            pnlNotification.SendToBack();
        }
        #endregion

        #region Display Forms
        public void ShowReminders()
        {
            try
            {
                // The wait cursor is restored in finally whether the window opens or an exception
                // is shown.
                Cursor = Cursors.WaitCursor;

                // Each call registers the reminders window with the privacy screen again before
                // showing it.
                RegisterFormForPrivacyScreen(RemindersDlg.CurrentInstance);

                RemindersDlg.CurrentInstance.Show();
                RemindersDlg.CurrentInstance.Focus();
                SoftwareFeatureUsage.AddUse(SoftwareFeature.Alerts);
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

        public void ShowMessageManager()
        {
            // The feature check gates the whole method; when it fails, no window is opened.
            if (featureGUI1.CheckFeature(FeatureItemEnum.Messaging, this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    MessagingFrm msgFrm = MessagingFrm.Instance;

                    // The single messaging window is shown with this form as owner only when it is
                    // hidden; otherwise it is just brought to the front.
                    if (!msgFrm.Visible)
                    {
                        msgFrm.Show(this);
                    }

                    msgFrm.BringToFront();
                    SoftwareFeatureUsage.AddUse(SoftwareFeature.Messages);
                }
                catch (Exception ex)
                {
                    ExceptionDialog.DisplayException(ex, this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        #endregion Display Forms
    }
}
