/*
 * Runs the sign-in sequence for the main form: it picks the configuration environment, shows the
 * login dialog, offers workspace migration to users not yet migrated, and ends with a facility
 * (`AssistedLivingCenter`) chosen and initialised. If the logged-in organization is itself a
 * facility, it is used directly. Otherwise a facility-selection dialog supplies one.
 * Device-activation, PIN, password and clock checks run against the chosen facility through the
 * shared `_alc` field. Any step that rejects the user clears `_loggedIn` and `_alc` and closes the
 * form. Only a login that still holds `DialogResult.OK` at the end reaches
 * `InitializeApplication`.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Common;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using Telerik.WinControls.UI;
using AppUpdaterObjects;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http.Headers;
using DortaRex.GalsaNex.Objects.Business.Security;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Forms
{
    public partial class MainForm : ShapedForm, IItemScannedEventReceiver
    {
        #region Construction
        /// <summary>
        /// Starts from a logged-out principal and records startup metrics, then drives every login
        /// dialog in order. The locals are filled in as the flow advances and are read again after
        /// the try block to decide whether the application is initialised.
        /// </summary>
        private void Login()
        {
            DortaRex.GalsaNex.Objects.Business.Common.ClientMetrics.StartMetric("AppStartup_Initial");
            UserPrincipal.Logout();

            bool isOnline = false;
            DialogResult result = DialogResult.Cancel;
            bool callBackEnvironmentAssigned = false;
            bool useTwoStepLogin = false;
            MetricValue loginMetric = null;
            try
            {
                //Conversion to WorkspaceLogin Extended logic
                AppConfig.SetAppVersion(EnvironmentInfo.ApplicationVersion);
                // A stored workspace environment is used only if the config file exists, the name
                // is non-empty and the environment is known. Otherwise the config file's default
                // environment is applied, but only when no debugger is attached; with a debugger
                // attached, no environment is set here.
                if (AppConfigFile.Exists() && !string.IsNullOrEmpty(WorkspaceEnvironment) && AppConfig.EnvironmentExists(WorkspaceEnvironment))
                {
                    AppConfig.SetCurrentEnvironment(WorkspaceEnvironment, EnvironmentInfo.ApplicationVersion);
                }
                else if (AppConfigFile.Exists() && !Debugger.IsAttached)
                {
                    var appConfig = new AppConfigFile();

                    if (!string.IsNullOrEmpty(appConfig.DefaultEnvironment))
                    {
                        AppConfig.SetCurrentEnvironment(appConfig.DefaultEnvironment, EnvironmentInfo.ApplicationVersion);
                    }
                }


                // Runs before any facility is known, so it gets key 0 and an empty GUID. It is
                // repeated later with the facility picked in the selection dialog when that dialog
                // reports offline use.
                SetupOffline(0, Guid.Empty, null, 1);

                //this initializes the NH Factory for the selected environment.
                if (AppUserPreferences.OfflineEnabled && !AppConfig.RunLocal && AppConfig.OfflineEnabled)
                {
                    DBMgr.InitFactoryAsync();
                }

                Form loginForm = new AccessLoginDialog(false, UseWorkspaceLogin)
                {
                    StartPosition = FormStartPosition.CenterScreen,
                    EnableOfflineOptionDisplay = EnvironmentInfo.FeatureList.Offline && OfflineMonitor.OfflineSupported
                };

                // Only this first call uses the overload that writes `isOnline`. The retries below
                // call the plain `ShowDialog`, so `isOnline` keeps the value from the first close.
                result = (loginForm as AccessLoginDialog).ShowDialog(ref isOnline);

                while (result == DialogResult.None)
                {
                    result = loginForm.ShowDialog();
                }

                if (result == DialogResult.OK)
                {
                    // For a user not yet migrated, the deadline is read before the migration
                    // dialog. If the user accepts migration, the returned URL is opened when one
                    // came back and the app exits. If the user declines and the deadline has
                    // passed, the app exits as well.
                    if (!UserIdentity.LoggedInUser.IsUserMigrated)
                    {
                        bool deadlineExceeded = IsDeadlineExceded();
                        var openURL = MigrateToWorkspace();
                        if (openURL)
                        {
                            var url = GetMigrationUrl();
                            if(url != null)
                            {
                                Process.Start(new ProcessStartInfo(url));
                            }

                            CloseNoWarning();
                        }
                        else if (deadlineExceeded)
                        {
                            CloseNoWarning();
                        }
                    }

                    
                    
                    loginMetric = ClientMetrics.StartMetric("AppStartup_AfterLogin", combine: false);

                    var currentOrg = EnvironmentInfo.CurrentOrganization;
                    // A facility login is used as is. Any other organization type goes to the
                    // facility-selection branch.
                    if (currentOrg is AssistedLivingCenter alc)
                    {
                        InitAlc(alc);

                        if (!isOnline && OfflineMonitor.CurrentMonitor != null)
                            OfflineMonitor.CurrentMonitor.CheckOnlineState(true);

                        AppConfig.SetEnvironmentParameters(_alc.ServerGroup, _alc.OrganizationId, _alc.PharmacyId);

                        CheckRalteNixEnabledOrForced();

                        // True only when the login dialog left `isOnline` false and the offline
                        // monitor does not report being offline. This value gates both the
                        // device-activation check and password expiry.
                        bool isAppOnline = !isOnline && !OfflineMonitor.CurrentlyOffline;

                        CheckDeviceActivation(isAppOnline);
                        CheckPinReset(UserIdentity.LoggedInUser);
                        CheckPasswordReset(UserIdentity.LoggedInUser, isAppOnline);

                        // Runs after the user and facility checks, so the clock warning appears
                        // last.
                        CheckLocalTime();
                    }
                    else
                    {
                        CheckPinReset(UserIdentity.LoggedInUser);
                        CheckPasswordReset(UserIdentity.LoggedInUser, false);

                        CheckLocalTime();

                        // Marks that the environment parameters are assigned after facility
                        // selection; the flag is passed on to `InitializeApplication`.
                        callBackEnvironmentAssigned = true;

                        // Two-step login applies only to a `Pharmacy` organization. The same value
                        // seeds `isOnline` before the selection dialog can overwrite it by ref.
                        useTwoStepLogin = currentOrg is Pharmacy;
                        isOnline = useTwoStepLogin;

                        SelectLoginFacilityDialog facilityDialog = new SelectLoginFacilityDialog();
                        int selectedFacilityKey = -1;
                        // Cancelling facility selection resets the login state and closes the
                        // form. It returns before `InitializeApplication`, which is skipped.
                        if (facilityDialog.ShowDialog(currentOrg, this, ref isOnline, out selectedFacilityKey) == DialogResult.Cancel)
                        {
                            result = DialogResult.Cancel;
                            _loggedIn = false;
                            _alc = null;
                            Close();

                            return;
                        }

                        if (!isOnline)
                        {
                            SetupOffline(selectedFacilityKey, Guid.Empty, null, 1);
                        }

                        InitAlc(OrganizationBase.Get<AssistedLivingCenter>(selectedFacilityKey));

                        AppConfig.SetEnvironmentParameters(_alc.ServerGroup, _alc.OrganizationId, _alc.PharmacyId);

                        CheckRalteNixEnabledOrForced();
                    }
                }
                else
                {
                    _loggedIn = false;
                    _alc = null;
                    Close();

                    return;
                }
            }
            catch (Exception ex)
            {
                // The error is shown if a facility was already set or the login did not succeed.
                // If the login was OK but no facility was set yet, the error is not shown: the
                // current organization is used as the facility when it is one. Because `result` is
                // still OK, `InitializeApplication` then runs below.
                if (_alc != null || result != DialogResult.OK)
                {
                    MessageBox.Show("Failed to Launch application due to the following Error:\r\n\r\n" + ex.GetType().Name + " : " + ex.Message, "Error Starting Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    var currentOrg = EnvironmentInfo.CurrentOrganization;
                    if (currentOrg is AssistedLivingCenter alc)
                    {
                        _alc = alc;
                    }
                }
            }

            // Reached with OK only when no branch above returned early. The login metric is logged
            // after the main form is shown.
            if (result == DialogResult.OK)
            {
                InitializeApplication(isOnline, callBackEnvironmentAssigned, useTwoStepLogin, false);
                if (CurrentInstance != null)
                {
                    CurrentInstance.Show();
                }

                if (loginMetric != null)
                {
                    loginMetric.LogElapsed();
                }
            }
        }

        private void CloseNoWarning()
        {
            Application.Exit();
        }

        private bool IsDeadlineExceded()
        {
            // Checks the migration deadline attribute of the current organization, identified by
            // its GUID.
            return OrganizationAttributeList.IsMigrationDeadlineDateExceded(EnvironmentInfo.CurrentOrganization.OrganizationGUID);
        }

        /// <summary>
        /// Posts JSON of the form `{"uid": "&lt;contact GUID&gt;"}` to the migration route under
        /// the configured `MedicationManagementApi` address. It waits synchronously for the reply.
        /// A success status returns the response body as the URL. A failure status throws the body
        /// text, which the catch shows in a message box before returning null. The finally block
        /// disposes the response, request and client whether or not the call succeeded.
        /// </summary>
        private string GetMigrationUrl()
        {

            HttpClient client = new HttpClient();
            HttpRequestMessage request = null;
            HttpResponseMessage response = null;

            try
            {

                var migrationRequest = JsonConvert.SerializeObject(new
                {
                    uid = UserIdentity.LoggedInUser.ContactGUID.ToString()
                });

                
                ByteArrayContent byteArrayContent = new ByteArrayContent(Encoding.UTF8.GetBytes(migrationRequest));
                byteArrayContent.Headers.ContentType = new MediaTypeWithQualityHeaderValue("application/json");
                string apiAddress = AppConfig.GetConfigValue("Workspace", "MedicationManagementApi", "", false);
                request = new HttpRequestMessage(HttpMethod.Post, apiAddress + "/WorkspaceMigration/InitUserMigration");
                request.Content = byteArrayContent;

                response = client.SendAsync(request).Result;

                if(response == null)
                {
                    throw new Exception("An error occurred. The migration process failed.");
                }

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception(response.Content.ReadAsStringAsync().Result);
                }

                return response.Content.ReadAsStringAsync().Result;

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                response?.Dispose();
                request?.Dispose();
                client.Dispose();
            }
            
        }

        /// <summary>
        /// Returns true only when the organization is in migration mode and the user accepted the
        /// migration dialog with OK. When offline, or when the user is already migrated, no dialog
        /// is shown. The dialog is also skipped when a workspace user record exists with
        /// `MigrationComplete` set, because `result` then stays Cancel.
        /// </summary>
        private bool MigrateToWorkspace()
        {
            if (OfflineChecker.AreWeOffline())
            {
                return false;
            }

            if (UserIdentity.LoggedInUser.IsUserMigrated)
            {
                return false;
            }

            try
            {
                var org = EnvironmentInfo.CurrentOrganization;
                bool hasRelease = OrganizationAttributeList.IsInWorkspaceMigrationMode(EnvironmentInfo.CurrentOrganization.OrganizationGUID);

                DialogResult result = DialogResult.Cancel;

                var migrationUser = WorkspaceUser.GetByUserContactGuid(UserIdentity.LoggedInUser.ContactGUID);

                if (hasRelease && (migrationUser == null || (migrationUser != null && !migrationUser.MigrationComplete)))
                {
                    var migrationForm = new Controls.Forms.MigrationDialog()
                    {
                        StartPosition = FormStartPosition.CenterScreen,
                        DeadlineExceeded = IsDeadlineExceded()
                    };
                    result = migrationForm.ShowDialog();

                    // `DialogResult.None` reopens the dialog, so only OK or another explicit
                    // result ends the loop.
                    while (result == DialogResult.None)
                    {
                        result = migrationForm.ShowDialog();
                    }
                        
                }

                return (hasRelease && result == DialogResult.OK);
            }
            catch (Exception ex)
            {
                // Errors from retrieving the workspace user skip the error dialog. Every exception
                // is rethrown and reaches the catch in `Login`.
                if (!ex.Message.Contains("Retrieve WorkspaceUser"))
                {
                    ExceptionDialog.DisplayException(ex, this);
                };
                throw;
            }
        }

        /// <summary>
        /// `IsCheckingDeviceActivation` guards against re-entry: a nested call returns false at
        /// once. Only the call that set the flag clears it in finally, so a nested call cannot
        /// clear the outer call's flag. Every other path returns true, including the kick-out path,
        /// so the return value does not tell whether the device was accepted.
        /// </summary>
        private bool CheckDeviceActivation(bool isOnLine)
        {
            var localCheckingDeviceActivation = false;
            try
            {
                if (IsCheckingDeviceActivation)
                {
                    return false;
                }

                localCheckingDeviceActivation = true;
                IsCheckingDeviceActivation = true;


                // A cached `Allowed` status skips the server call. A Blocked status closes the
                // form after a message. An Unknown status does so only if the admin activation
                // dialog does not return OK. When activation is required but the app is offline,
                // `OfflineProxy.IsWaitingDeviceActivation` is left unchanged.
                if (_alc.RequireDeviceActivation && isOnLine)
                {
                    if (_deviceStatus == DeviceStatus.Allowed)
                    {
                        return true;
                    }

                    var processorId = ProcessorInfo.ProcessorId;

                    _deviceStatus = GetDeviceStatusCommand.GetDeviceStatus(processorId, _alc.OrganizationGUID);

                    bool kickout = false;

                    if (_deviceStatus == DeviceStatus.Blocked)
                    {
                        var message = "This device has been denied access to this facility. Please contact your administrator for assistance.";
                        MessageBoxOK.ShowMessageBox("Information", message, ParentForm);

                        kickout = true;
                    }
                    else if (_deviceStatus == DeviceStatus.Unknown)
                    {
                        kickout = !AskAdminToActivateDevice();
                    }

                    if (kickout)
                    {
                        _loggedIn = false;
                        _alc = null;
                        Close();

                        return true;
                    }

                    OfflineProxy.IsWaitingDeviceActivation = false;
                }
                else if (!_alc.RequireDeviceActivation)
                {
                    OfflineProxy.IsWaitingDeviceActivation = false;
                }
            }
            finally
            {
                if (localCheckingDeviceActivation)
                {
                    IsCheckingDeviceActivation = false;
                }
            }

            return true;
        }

        private bool AskAdminToActivateDevice()
        {
            // Succeeds only when the admin login dialog closes with OK; any other result counts as
            // refusal.
            Form adminLoginDialog = new DeviceActivationLoginDialog();

            var result = adminLoginDialog.ShowDialog();
            return result == DialogResult.OK;
        }

        /// <summary>
        /// Only migrated users are checked. A reset is forced when the user record asks for one or
        /// has no PIN hash stored. An `InformationalException` from the PIN dialog is ignored,
        /// leaving the session open.
        /// </summary>
        private void CheckPinReset(UserIdentity userIdentity)
        {
            bool forcePinReset = false;

            if (userIdentity.IsUserMigrated)
            {
                User user = User.Get(userIdentity.ContactGUID);

                forcePinReset = user.ForcePinReset || string.IsNullOrEmpty(user.PinHash);
            }
            
            if (forcePinReset)
            {
                try
                {
                    Form pinForm = new ChangePinDialog();
                    if (pinForm.ShowDialog(this) != DialogResult.OK)
                    {
                        _loggedIn = false;
                        _alc = null;
                        Close();
                    }
                }
                catch (InformationalException) { }
            }
        }

        /// <summary>
        /// External users are skipped. Otherwise an explicit forced change shows an
        /// expired-password notice and requires a change. For a facility using expiration, a
        /// warning opens 5 days before expiry when online: with 90 expiration days and a last
        /// change on day D, it opens from D+85 on. `Math.Max` keeps the offset at zero or more, so
        /// with 3 days the warning starts on day D itself.
        /// </summary>
        private void CheckPasswordReset(UserIdentity user, bool isOnLine)
        {
            if (!user.IsExternalUser)
            {
                bool forceChange = false;

                if (user.ForcePasswordChange)
                {
                    new ExpirePasswordWarningDialog(0, true)
                    .ShowDialog();

                    forceChange = true;
                }
                else if (_alc?.UsePasswordExpiration == true)
                {
                    var differenceDate = user.LastPasswordChangeDate.Date.AddDays(Math.Max(0, _alc.PasswordExpirationDays - 5));
                    var closeToExpired = differenceDate <= DateTime.Today & isOnLine;

                    // Offline users get `OfflinePasswordProlongation` extra days past expiry.
                    // After that they must connect before changing the password.
                    var prolongedDate = user.LastPasswordChangeDate.Date.AddDays(_alc.PasswordExpirationDays + OfflinePasswordProlongation);
                    var prolongedExpired = prolongedDate <= DateTime.Today && !isOnLine;

                    if (closeToExpired || prolongedExpired)
                    {
                        if (prolongedExpired)
                        {
                            var msg = string.Format(
                                "Your password expired more than {0} days ago, and you are not connected to the internet." +
                                " Please connect to the internet before continuing to reset your password.",
                                OfflinePasswordProlongation);
                            MessageBoxOK.ShowMessageBox("Warning", msg, this);
                            forceChange = true;
                        }
                        else
                        {
                            // The days left until expiry are passed to the warning dialog. The
                            // change is then required only if the user chose to change the
                            // password there.
                            var expirationDate = user.LastPasswordChangeDate.Date.AddDays(_alc.PasswordExpirationDays);

                            ExpirePasswordWarningDialog dialog = new ExpirePasswordWarningDialog(
                                (expirationDate - DateTime.Today).Days, false);

                            dialog.ShowDialog();

                            forceChange = dialog.ChangePassword;
                        }
                    }
                }

                if (forceChange)
                {
                    Form passwordForm = new ChangePasswordDialog();

                    if (passwordForm.ShowDialog(this) != DialogResult.OK)
                    {
                        _loggedIn = false;
                        _alc = null;
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when no client auth config exists and the password-reset feature is enabled. A
        /// user lacking security information is prompted once `IgnoreResetDate` has passed.
        /// </summary>
        private void CheckSecurityQuestions(UserIdentity user)
        {
            if (!Objects.Business.Security.Auth.Controller.ClientConfig.Exists && EnvironmentInfo.FeatureList.PasswordReset)
            {
                if (user.LackOfSecurityInformation)
                {
                    if (user.Preferences.IgnoreResetDate <= DateTime.Now)
                    {
                        DisplayPasswordResetConfig(user);
                    }
                }
            }
        }
        private void CheckRalteNixEnabledOrForced()
        {
            // With offline mode on in user preferences, the command is skipped and
            // _isRalteNixForced keeps its earlier value.
            if (AppUserPreferences.OfflineEnabled)
            {
                return;
            }
            _isRalteNixForced = GetRalteNixInfoForThisMachineCommand.IsForced();
        }
        /// <summary>
        /// Any exception from the preferences dialog is swallowed, so it cannot stop the caller.
        /// </summary>
        private void DisplayPasswordResetConfig(UserIdentity user)
        {
            try
            {
                var configForm = new SecurityContactPreferences(user.ContactGUID);
                configForm.ShowDialog(this);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stores the facility on the form and in `EnvironmentInfo`, then passes it on to the
        /// shared controls and the reminder monitor.
        /// </summary>
        public void InitAlc(AssistedLivingCenter alc)
        {
            _alc = alc;
            EnvironmentInfo.CurrentFacility = alc;
            ControlsCommon.InitControls(_alc);
            ReminderMonitor.UpdateFacility(_alc);
        }

        #endregion

        #region Checks

        /// <summary>
        /// Compares the server UTC time stored on the identity with the local UTC time. For
        /// example, server 12:00 and local 12:20 differ by 20 minutes, which exceeds 15, so a
        /// warning shows both times in local form with the current zone name. `Math.Abs` catches
        /// clocks that are either ahead or behind.
        /// </summary>
        private void CheckLocalTime()
        {
            try
            {
                if (Core.ApplicationContext.User.Identity is UserIdentity user)
                {
                    if (user.ServerUTCTime != null)
                    {
                        DateTime serverTime = user.ServerUTCTime.Value;
                        DateTime localTime = DateTime.Now.ToUniversalTime();

                        if (Math.Abs(serverTime.Subtract(localTime).TotalMinutes) > 15)
                        {
                            DateTime localDateTime = DateTime.Now;
                            DateTime serverDateTime = serverTime.ToLocalTime();

                            TimeZoneInfo zone = TimeZoneInfo.Local;
                            string zoneName = zone.IsDaylightSavingTime(localDateTime) ? zone.DaylightName : zone.StandardName;

                            MessageBoxOKIncorrectTime.ShowMessageBox(
                                new MessageBoxOKIncorrectTime()
                                {
                                    ComputerTime = string.Format("{0:d-MMM-yyyy h:mm tt}", (localDateTime)) + "(" + zoneName + ")",
                                    CorrectTime = string.Format("{0:d-MMM-yyyy h:mm tt}", (serverDateTime))
                                },
                                this);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the Windows Date and Time control panel. It shows a wait cursor while starting,
        /// and finally restores the default cursor even if starting fails.
        /// </summary>
        private void MessageBoxHyperLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                System.Diagnostics.Process.Start("timedate.cpl");

            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void SpecialLogEntry(string value)
        {
        }

        #endregion
    }
}
