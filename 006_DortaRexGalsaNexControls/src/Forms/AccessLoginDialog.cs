/*
 * Drives a multi-step sign-in. Step one takes a username and, on a background worker, decides
 * whether the user needs a password, an offline PIN or a browser-based OpenID Connect login; step
 * two builds the matching screen. Password and PIN attempts run ValidLogin on
 * loginBackgroundWorker, which logs the session in or, for a witness, only checks credentials.
 * Identity attempts validate the returned token, map its email claim to a contact GUID and log in
 * by GUID. LoginStateIns carries typed credentials between steps, LoginFlow records the chosen
 * flow, and the completion handlers apply account and organisation checks before closing with OK.
 */
using AppUpdaterObjects;
using DPUruNet;
using IdentityModel;
using IdentityModel.Client;
using IdentityModel.OidcClient;
using IdentityModel.OidcClient.Browser;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Claims;
using Newtonsoft.Json;
using System.Security.Principal;

namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.Principal;
    using System.Windows.Forms;
    using DortaRex.GalsaNex.Controls.BaseControls;
    using DortaRex.GalsaNex.Controls.Properties;
    using DortaRex.GalsaNex.Controls.Util;
    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Objects;
    using DortaRex.GalsaNex.Objects.Business;
    using DortaRex.GalsaNex.Objects.Business.Security;
    using DortaRex.GalsaNex.Objects.Offline;
    using DortaRex.GalsaNex.Objects.ReadOnly;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Login screen
    /// </summary>
    public partial class AccessLoginDialog : ShapedForm
    {
        #region Fields
        /// <summary>
        /// Progress value fed to the bar by backgroundWorker1; it climbs from 0 to 100 and then
        /// wraps back to 0.
        /// </summary>
        private int automationCounter = 0;
        /// <summary>
        /// Principal handed to callers through LoggedInPrincipal. It is set at the end of a
        /// password or PIN login that passes every check, and for witness identity logins.
        /// </summary>
        private IPrincipal _loggedInPrincipal;
        /// <summary>
        /// Cleared when the user goes back to step one or chooses a different account.
        /// </summary>
        private WorkspaceUser _workspaceUser;
        /// <summary>
        /// True while re-confirming an already signed-in user through ShowReEnteringDialog. In that
        /// mode the typed name must match that user, the environment is left alone, and the
        /// username-check result does not rebuild the screen.
        /// </summary>
        private bool _reEnteringMod = false;
        /// <summary>
        /// Witness mode checks another person's credentials without replacing the session's user.
        /// It hides the diagnostics and different-account buttons and refuses the current user as
        /// witness.
        /// </summary>
        private bool _witnessLogin = false;
        /// <summary>
        /// When set, a successful password or PIN login must also pass
        /// ConfirmPhysicalLoginDialog.CheckID before the dialog closes.
        /// </summary>
        private bool _requirePhysicalId = false;
        /// <summary>
        /// Relogin mode blocks the Ctrl+E and Ctrl+D shortcuts and the demo/training environment
        /// switch.
        /// </summary>
        private bool _relogin = false;
        /// <summary>
        /// Set only by the two-argument constructor; when true, Load starts the browser identity
        /// login without waiting for a username.
        /// </summary>
        private readonly bool AutoLoginViaWorkspace;
        #endregion

        #region Local Fields

        /// <summary>
        /// Flow chosen for the current user. It starts as identity and is overwritten by the
        /// username check and by SetupOfflinePinScreen. It decides whether Login and CheckCreds use
        /// the PIN, and which invalid-credentials text is shown.
        /// </summary>
        LoginFlowTypeEnum LoginFlow = LoginFlowTypeEnum.LoginWithIdentity;

        /// <summary>
        /// Credentials typed so far, filled step by step: Username on Next, then Password or
        /// OfflinePin on Sign in.
        /// </summary>
        private LoginState LoginStateIns { get; set; }
        /// <summary>
        /// Cached local user record. SetOfflineUser fills it once, and ResetInMemoryUsers clears it
        /// so that a different username is looked up again.
        /// </summary>
        private OfflineUser OfflineUser { get; set; }

        #endregion

        #region Properties
        public System.Security.Principal.IPrincipal LoggedInPrincipal => this._loggedInPrincipal;

        /// <summary>
        /// Reads the identity of the principal stored by the completion handlers, cast to
        /// UserIdentity.
        /// </summary>
        public UserIdentity LoggedInUser => (UserIdentity)this._loggedInPrincipal.Identity;
        #endregion

        #region Constructors

        /// <summary>
        /// Looks up the local user for LoginStateIns.Username unless one is cached. Witness lookups
        /// are scoped to the current facility's organisation; when that finds nothing (empty
        /// ContactGUID) and the facility has a corporate organisation, the lookup is retried there.
        /// Other lookups use the username alone. Either way, an empty ContactGUID afterwards
        /// triggers one last lookup that treats the username as an email address. Each result is
        /// dereferenced, and an empty ContactGUID is read as not found.
        /// </summary>
        private void SetOfflineUser()
        {
            if (OfflineUser == null)
            {
                if (_witnessLogin == true)
                {
                    OfflineUser getIt = OfflineUser.GetOfflineUserByUsernameAndOrgId(LoginStateIns.Username, EnvironmentInfo.CurrentFacility.OrganizationId);
                    OfflineUser = getIt;

                    if (OfflineUser.ContactGUID == Guid.Empty)
                    {
                        if (EnvironmentInfo.CurrentFacility.CorporateOrganizationId.HasValue == true)
                        {
                            OfflineUser = OfflineUser.GetOfflineUserByUsernameAndOrgId(LoginStateIns.Username, EnvironmentInfo.CurrentFacility.CorporateOrganizationId.Value);
                        }
                    }
                }
                else
                {
                    OfflineUser = OfflineUser.GetOfflineUserByUsername(LoginStateIns.Username);
                }

            }

            if (OfflineUser.ContactGUID == Guid.Empty)
            {
                OfflineUser = OfflineUser.GetOfflineUserByEmail(LoginStateIns.Username);
            }
        }

        /// <summary>
        /// Chooses between PIN and password for offline use: a stored PIN hash means PIN, anything
        /// else means password. It throws when no local user matches, and the username-check worker
        /// passes that exception to its completion handler as e.Error, which shows it in a message
        /// box.
        /// </summary>
        public LoginFlowTypeEnum GetOfflineLoginType()
        {
            SetOfflineUser();

            // ensure this user is real. if not, then throw exception
            if (OfflineUser.ContactGUID == Guid.Empty)
            {
                throw new Exception("Login failed as the user doesn't exist or it was disabled!");
            }

            if (OfflineUser.PinHash.IsNullOrEmpty() == false)
            {
                return LoginFlowTypeEnum.LoginWithOfflinePin;
            }
            return LoginFlowTypeEnum.LoginWithOfflinePassword;
        }

        /// <summary>
        /// Chooses between identity and password sign-in while online, based on MigrationComplete.
        /// The flag comes from the local user if one was found, otherwise from the workspace user
        /// matched by username or email.
        /// </summary>
        public LoginFlowTypeEnum GetOnlineLoginType()
        {
            SetOfflineUser();
            if (this.OfflineUser.ContactGUID == Guid.Empty)
            {
                // try the workspace user to get the correct login type
                var workspaceUser = WorkspaceUser.GetByUsernameOrEmail(this.LoginStateIns.Username);
                return workspaceUser.MigrationComplete ? LoginFlowTypeEnum.LoginWithIdentity : LoginFlowTypeEnum.LoginWithPassword;
            }
            return OfflineUser.MigrationComplete ? LoginFlowTypeEnum.LoginWithIdentity : LoginFlowTypeEnum.LoginWithPassword;
        }

        /// <summary>
        /// Check if the user is already migrated to Workspace
        /// </summary>
        /// <returns></returns>
        public bool IsMigratedUser()
        {
            // Shares the cached lookup, so the answer reflects whichever user SetOfflineUser last
            // loaded.
            SetOfflineUser();
            return OfflineUser.MigrationComplete;
        }

        /// <summary>
        /// Shows or hides the checkbox. When it is checked, BackgroundLoginWorker_DoWork calls
        /// ValidLogin with attemptLocalOnFailure false.
        /// </summary>
        public bool EnableOfflineOptionDisplay
        {
            get
            {
                return this.chkRalteNixDisable.Visible;
            }
            set
            {
                this.chkRalteNixDisable.Visible = value;
            }
        }

        /// <summary>
        /// Load is hooked here and runs only when the form is shown. By then the chained
        /// constructors have already set AutoLoginViaWorkspace and the witness flag.
        /// </summary>
        public AccessLoginDialog()
        {
            InitializeComponent();

            Load += AccessLoginDialog_Load;

            // Created before SetupUserNameScreen runs, because that method writes empty values
            // into it.
            LoginStateIns = new LoginState();

            //Highlight the first step of the progress bar
            this.btnStep1.ForeColor = ColorTranslator.FromHtml("#099");
            this.SetupUserNameScreen();
            // Every keystroke re-runs validation, so ValidateUserName enables Next and step two as
            // soon as the box is non-empty rather than when focus leaves.
            txtUsername.TextChanged += (s, e) =>
            {
                ValidateChildren();
            };
        }

        /// <summary>
        /// Chains to the default constructor, then applies the witness settings.
        /// AutoLoginViaWorkspace is readonly, so it can only be assigned in a constructor like this
        /// one.
        /// </summary>
        public AccessLoginDialog(bool witnessLogin, bool autoLoginViaWorkspace = false)
            : this()
        {
            AutoLoginViaWorkspace = autoLoginViaWorkspace;
            this._witnessLogin = witnessLogin;
            if (this._witnessLogin)
            {
                this.UpdateUiForWitnessLogin();
            }
        }


        /// <summary>
        /// ShowDialog must be used with login dialog because missing of login fields - use ShowDialog instead and do not forget to add to the code this._relogin = true
        /// </summary>
        /// <param name="relogin"></param>
        /// <param name="witnessLogin"></param>
        /// <param name="requirePhysicalId"></param>
        public AccessLoginDialog(bool relogin, bool witnessLogin, bool requirePhysicalId)
            : this(witnessLogin)
        {
            // This constructor passes only witnessLogin on, so auto-login stays false on this
            // path.
            this._relogin = relogin;
            this._requirePhysicalId = requirePhysicalId;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Centres the form. In auto-login mode it first picks the first public environment if none
        /// is configured, then starts the browser identity login.
        /// </summary>
        private void AccessLoginDialog_Load(object sender, EventArgs e)
        {
            this.Location = new System.Drawing.Point(0, 0);
            this.CenterToScreen();

            if (AutoLoginViaWorkspace)
            {
                if (AppConfig.CurrentEnvironment.IsNullOrEmpty())
                {
                    this.SetDefaultEnvironment();
                }
                StartIdentityLogin();
            }
        }

        /// <summary>
        /// Witness logins hide the diagnostics and different-account buttons, centre over the
        /// parent form and change the caption.
        /// </summary>
        private void UpdateUiForWitnessLogin()
        {
            this.btnDiagnosticTool.Visible = false;
            this.btnDiffUser.Visible = false;
            StartPosition = FormStartPosition.CenterParent;
            lblCaption.Text = "Witness Login";
        }

        /// <summary>
        /// Round-trips the offline-disable checkbox through the ref argument. The caller's value is
        /// shown, and whatever the user left checked is written back after the dialog closes.
        /// </summary>
        public DialogResult ShowDialog(ref bool disableOffline)
        {
            this.chkRalteNixDisable.Checked = disableOffline;
            DialogResult result = this.ShowDialog();
            disableOffline = this.chkRalteNixDisable.Checked;
            return result;
        }

        /// <summary>
        /// Re-confirms the signed-in user. It disables navigation, picks the flow from the current
        /// online state and builds that screen before showing the dialog. With _reEnteringMod set,
        /// later username checks leave the screen alone and ValidLogin rejects any other username.
        /// </summary>
        public DialogResult ShowReEnteringDialog()
        {
            _reEnteringMod = true;
            btnLogout.Visible = true;
            btnDiffUser.Visible = false;
            btnStep1.Enabled = false;
            btnStep2.Enabled = false;

            // Uses the session's external username, or its name when that is empty, and writes it
            // to both the text box and LoginStateIns in one chained assignment.
            txtUsername.Text = LoginStateIns.Username = txtUsername.Text = string.IsNullOrEmpty(UserIdentity.LoggedInUser.ExternalUsername) ? UserIdentity.LoggedInUser.Name : UserIdentity.LoggedInUser.ExternalUsername;

            // check if any offline step in mode (mode update is in background process in ConfigurationManagerWindow so it can be finished after the login is open because of synchronization of data with the server)
            var inOfflineMode = OfflineChecker.AreWeOffline();

            LoginFlowTypeEnum typeEnum;

            if (inOfflineMode)
                typeEnum = GetOfflineLoginType();
            else
            {
                typeEnum = GetOnlineLoginType();
            }

            SetupScreenUsingEnum(typeEnum);

            return ShowDialog();

        }


        /// <summary>
        /// Overload that allows the local fallback on failure.
        /// </summary>
        private System.Security.Principal.IPrincipal ValidLogin()
        {
            return this.ValidLogin(true);
        }

        /// <summary>
        /// Verifies that the login credentials are valid.  This method
        /// only verifies that the login id and password are valid.  The
        /// caller must still verify that the user has access rights.
        /// </summary>
        /// <returns></returns>
        private System.Security.Principal.IPrincipal ValidLogin(bool attemptLocalOnFailure)
        {
            try
            {
                // In re-entering mode, a typed name that matches neither the session's UserName
                // nor its ExternalUsername yields null, which the completion handler reports as
                // invalid credentials.
                if (this._reEnteringMod == true)
                {   // if the entered login id does not match the logged in user then fail the login
                    if (UserIdentity.LoggedInUser.UserName != this.txtUsername.Text && UserIdentity.LoggedInUser.ExternalUsername != this.txtUsername.Text)
                    {
                        return null;
                    }
                }

                // override the current environment login system information if in the app.config file
                string extSysName = null;
                string extRealm = null;

                // When an application config file exists, its LoginSystem and LoginRealm settings
                // are passed through to the login calls; otherwise both stay null.
                if (AppConfigFile.Exists())
                {
                    AppConfigFile appConfigFile = new AppConfigFile();
                    extSysName = appConfigFile.GetCustomSetting("LoginSystem", null);
                    extRealm = appConfigFile.GetCustomSetting("LoginRealm", null);
                }

                // Witnesses are only checked, so the session keeps its user; everyone else is
                // logged in for real.
                if (this._witnessLogin)
                {
                    return this.CheckCreds(attemptLocalOnFailure, extSysName, extRealm);
                }
                else
                {
                    return this.Login(attemptLocalOnFailure, extSysName, extRealm);
                }
            }
            catch
            {
                // On any failure, if fallback is allowed and offline mode is ready, the online
                // state is refreshed and the call is retried once with fallback off. The retry
                // cannot recurse, because its catch rethrows. For example, the first call uses a
                // 20-second timeout with local fallback and the retry uses a 60-second timeout
                // without it.
                if (attemptLocalOnFailure && OfflineMonitor.OfflineReady)
                {
                    OfflineMonitor.CurrentMonitor.CheckOnlineState();
                    return ValidLogin(false);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Signs the session in and returns the thread's current principal. It relies on
        /// UserPrincipal.Login or LoginOffline having installed that principal on success.
        /// </summary>
        private IPrincipal Login(bool attemptLocalOnFailure, string extSysName, string extRealm)
        {
            // attempt the login
            bool loginSucceeded;

            // prevent Offline Login that the org is PIN based
            if (LoginFlow == LoginFlowTypeEnum.LoginWithOfflinePin)
            {
                loginSucceeded = UserPrincipal.LoginOffline(LoginStateIns.Username, LoginStateIns.OfflinePin);
            }
            else
            {
                // The timeout argument is 20 when local fallback is allowed and 60 on the retry
                // without fallback.
                loginSucceeded = UserPrincipal.Login(LoginStateIns.Username, LoginStateIns.Password, extSysName, extRealm, attemptLocalOnFailure ? 20 : 60, attemptLocalOnFailure);
            }

            if (loginSucceeded == false)
            {
                // Leaves the modal dialog open after a failed attempt.
                this.DialogResult = DialogResult.None;
                return null;
            }
            else
            {
                return System.Threading.Thread.CurrentPrincipal;
            }
        }

        /// <summary>
        /// Validates a witness's credentials without changing the session. The password check is
        /// scoped to the logged-in user's organisation; the PIN check takes no organisation.
        /// </summary>
        private IPrincipal CheckCreds(bool attemptLocalOnFailure, string extSysName, string extRealm)
        {
            UserPrincipal userPrincipal;

            // prevent Offline Login that the org is PIN based
            if (LoginFlow == LoginFlowTypeEnum.LoginWithOfflinePin)
            {
                if (UserPrincipal.CheckLoginCredentials(LoginStateIns.Username, LoginStateIns.OfflinePin, out userPrincipal) == false)
                {
                    return null;
                }
            }
            else
            {
                if (UserPrincipal.CheckLoginCredentials(LoginStateIns.Username, LoginStateIns.Password, extSysName, extRealm, UserIdentity.LoggedInUser.OrganizationId, out userPrincipal) == false)
                {
                    return null;
                }
            }

            return userPrincipal;
        }

        /// <summary>
        /// Identity-login counterpart for witnesses: checks the contact GUID obtained from the
        /// token and returns the resulting principal, or null.
        /// </summary>
        private IPrincipal CheckCredentialsIdentity(Guid userGuid)
        {
            if (!UserPrincipal.CheckLoginCredentials(userGuid, out var userPrincipal))
            {
                return null;
            }

            return userPrincipal;
        }

        #endregion

        /// <summary>
        /// Resets the form to step one. It clears every credential and error, restores the PIN
        /// prompt as unmasked grey text, and disables Next until a username is typed. All three
        /// Next handlers are removed before the username handler is added, so exactly one handler
        /// stays attached; removing a handler that was never subscribed does nothing.
        /// </summary>
        private void SetupUserNameScreen()
        {
            SetErrorMessage("");
            btnDiffUser.Visible = false;
            pnlPassword.Visible = false;
            pnlOfflinePin.Visible = false;
            LoginStateIns.Password = "";
            LoginStateIns.OfflinePin = "";
            LoginStateIns.Username = "";
            txtUsername.Text = "";
            txtPassword.Text = "";
            txtOfflinePin.Text = "Enter Your Offline Pin";
            txtOfflinePin.ForeColor = System.Drawing.Color.Gray;
            txtOfflinePin.PasswordChar = '\0';
            btnNext.Enabled = false;
            btnNext.Text = "Next";
            btnNext.Click -= NextButtonClickOnUserNameScreen;
            btnNext.Click -= LoginButtonClickHandlerOnPasswordScreen;
            btnNext.Click -= LoginButtonClickHandlerOnOfflinePinScreen;
            btnNext.Click += NextButtonClickOnUserNameScreen;
            txtUsername.Enabled = true;
            btnStep2.BackgroundImage = Resources.navigation_unselected_right;
            pnlEnvironment.Enabled = true;
            cmbEnvironment.SelectedIndexChanged += CmbEnvironment_SelectedIndexChanged;
        }

        /// <summary>
        /// Applies an environment picked in the combo straight away. Items read "[key] -
        /// description", so the key is the text between the first character and the first ']'. For
        /// "[abc] - Sample", IndexOf(']') is 4 and Substring(1, 3) gives "abc". Only an actual
        /// change resets offline monitoring: it is initialised when the new environment supports
        /// offline use and disabled otherwise.
        /// </summary>
        private void CmbEnvironment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // get the currently selected environment
            string selectedEnv = string.Empty;
            ComboBox cmb = (ComboBox)sender;

            if (cmb.Visible && cmb.SelectedItem != null)
            {
                selectedEnv = (string)this.cmbEnvironment.SelectedItem;
                selectedEnv = selectedEnv.Substring(1, selectedEnv.IndexOf(']') - 1);
            }

            if (!string.IsNullOrEmpty(selectedEnv) && AppConfig.CurrentEnvironment != selectedEnv)
            {
                AppConfig.SetCurrentEnvironment(selectedEnv, EnvironmentInfo.ApplicationVersion);
                if (OfflineMonitor.OfflineSupported)
                {
                    OfflineMonitor.Initialize();
                }
                else
                {
                    OfflineMonitor.Disable();
                }
            }
        }

        /// <summary>
        /// Fills the environment combo from the public environments and pre-selects the current
        /// one. The panel's visibility doubles as the already-loaded flag, so repeated Ctrl+E
        /// presses add no duplicate items.
        /// </summary>
        private void DisplayEnvironmentCombo()
        {
            // if the combo box is already visible then don't reload it
            if (this.pnlEnvironment.Visible == false)
            {
                // get all of the configure environments that are not production
                Dictionary<string, string> envDictionary = AppConfig.GetAllPublicEnvironments();

                // populate the combo box with all of the public environments
                foreach (string key in envDictionary.Keys)
                {
                    string envItemText = "[" + key + "] - " + envDictionary[key];
                    this.cmbEnvironment.Items.Add(envItemText);

                    // if this environment is already selected then mark it as such
                    if (key == AppConfig.CurrentEnvironment)
                    {
                        this.cmbEnvironment.SelectedItem = envItemText;
                    }
                }

                // make the combo box visible
                this.pnlEnvironment.Visible = true;
            }
        }

        /// <summary>
        /// Falls back to the first public environment when none is configured, and resets offline
        /// monitoring to match it.
        /// </summary>
        private void SetDefaultEnvironment()
        {
            // get all of the configure environments that are not production
            Dictionary<string, string> envDictionary = AppConfig.GetAllPublicEnvironments();

            // set the first environment as the default environment
            AppConfig.SetCurrentEnvironment(envDictionary?.First().Key, EnvironmentInfo.ApplicationVersion);

            if (OfflineMonitor.OfflineSupported)
            {
                OfflineMonitor.Initialize();
            }
            else
            {
                OfflineMonitor.Disable();
            }
        }

        /// <summary>
        /// Step one's Next: makes sure an environment is set, starts the progress animation, and
        /// asks checkWorkspaceUserBackgroundWorker which flow this user needs. The IsBusy guard
        /// ignores clicks while a lookup is still running.
        /// </summary>
        private void NextButtonClickOnUserNameScreen(object sender, EventArgs e)
        {
            if (AppConfig.CurrentEnvironment.IsNullOrEmpty())
            {
                this.SetDefaultEnvironment();
            }

            authenticatingBar.Value1 = 0;
            authenticatingBar.Visible = true;
            authenticatingBar.Refresh();
            StartAnimation();

            if (!checkWorkspaceUserBackgroundWorker.IsBusy)
            {
                checkWorkspaceUserBackgroundWorker.RunWorkerAsync();
            }

            LoginStateIns.Username = txtUsername.Text;
        }

        /// <summary>
        /// Switches step two to PIN entry by swapping the PIN panel into row 6 in place of the
        /// password panel. The error label is moved into the PIN panel, because a control has only
        /// one parent and the label would otherwise stay hidden with the password panel. LoginFlow
        /// is set so that Login and CheckCreds use the PIN and the error text mentions the PIN.
        /// </summary>
        private void SetupOfflinePinScreen()
        {
            MainTableLayout.Controls.Remove(this.pnlPassword);
            this.pnlOfflinePin.Controls.Add(lblErrorText);
            MainTableLayout.Controls.Add(this.pnlOfflinePin, 0, 6);
            pnlPassword.Visible = false;
            pnlOfflinePin.Visible = true;
            btnStep2.BackgroundImage = Resources.navigation_selected_right;
            txtUsername.Enabled = false;
            ToggleLogoutAndDiffUserButtons();
            btnNext.Text = "Sign In";
            btnNext.Click -= NextButtonClickOnUserNameScreen;
            btnNext.Click -= LoginButtonClickHandlerOnOfflinePinScreen;
            btnNext.Click += LoginButtonClickHandlerOnOfflinePinScreen;
            pnlEnvironment.Enabled = false;
            LoginFlow = LoginFlowTypeEnum.LoginWithOfflinePin;

        }

        /// <summary>
        /// Row 8 holds one of two buttons: Logout when re-confirming the session user, otherwise
        /// the different-account button.
        /// </summary>
        private void ToggleLogoutAndDiffUserButtons()
        {
            if (_reEnteringMod)
            {
                MainTableLayout.Controls.Remove(btnDiffUser);
                MainTableLayout.Controls.Add(btnLogout, 0, 8);
                btnLogout.Visible = true;
                btnDiffUser.Visible = false;
            }
            else
            {
                MainTableLayout.Controls.Remove(btnLogout);
                MainTableLayout.Controls.Add(btnDiffUser, 0, 8);
                btnLogout.Visible = false;
                btnDiffUser.Visible = true;
            }
        }

        /// <summary>
        /// Prompt handling. The grey prompt text is shown unmasked; on focus it is cleared and
        /// masking is turned on, and when focus leaves an empty box the prompt is restored.
        /// </summary>
        private void txtOfflinePin_GotFocus(object sender, EventArgs e)
        {
            if (this.txtOfflinePin.Text == "Enter Your Offline Pin")
            {
                this.txtOfflinePin.Text = string.Empty;
                this.txtOfflinePin.PasswordChar = '*';
                this.txtOfflinePin.ForeColor = System.Drawing.Color.Black;
            }

            this.lblOfflinePin.Visible = true;
            this.lblPassword.Visible = false;
        }

        private void txtOfflinePin_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtOfflinePin.Text))
            {
                this.txtOfflinePin.Text = "Enter Your Offline Pin";
                this.txtOfflinePin.ForeColor = System.Drawing.Color.Gray;
                this.txtOfflinePin.PasswordChar = '\0';
            }

            this.lblOfflinePin.Visible = true;
            this.lblPassword.Visible = false;
        }

        /// <summary>
        /// Validating handler, which also fires on every keystroke through ValidateChildren. An
        /// empty username disables both Next and step two.
        /// </summary>
        private void ValidateUserName(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtUsername.Text == string.Empty)
            {
                btnNext.Enabled = false;
                btnStep2.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
                btnStep2.Enabled = true;
            }
        }

        /// <summary>
        /// Switches step two to password entry, reversing SetupOfflinePinScreen's panel swap, and
        /// rewires Next to the password sign-in.
        /// </summary>
        private void SetupPasswordScreen()
        {

            this.MainTableLayout.Controls.Remove(this.pnlOfflinePin);
            this.MainTableLayout.Controls.Add(this.pnlPassword, 0, 6);
            this.pnlOfflinePin.Visible = false;
            this.pnlPassword.Visible = true;

            btnStep2.BackgroundImage = Resources.navigation_selected_right;
            ToggleLogoutAndDiffUserButtons();
            txtUsername.Enabled = false;
            btnNext.Text = "Sign in";
            btnNext.Click -= NextButtonClickOnUserNameScreen;
            btnNext.Click -= this.LoginButtonClickHandlerOnPasswordScreen;
            btnNext.Click += this.LoginButtonClickHandlerOnPasswordScreen;
            pnlEnvironment.Enabled = false;
            lblOfflinePin.Visible = false;
            lblPassword.Visible = true;
        }

        /// <summary>
        /// An empty message hides the label instead of leaving a blank one visible.
        /// </summary>
        private void SetErrorMessage(string message)
        {
            lblErrorText.Text = message;
            if (string.IsNullOrEmpty(message))
            {
                lblErrorText.Visible = false;
            }
            else
            {
                lblErrorText.Visible = true;
            }
        }

        /// <summary>
        /// Opens the diagnostics dialog modally over this form; any error is shown in the exception
        /// dialog instead of propagating.
        /// </summary>
        private void ShowDiagnosticScreen()
        {
            try
            {
                DiagnosticsDialog dlg = new DiagnosticsDialog();
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
        }

        private void ValidatePassword(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtUsername.Text == string.Empty)
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// PIN sign-in. User.ValidatePin checks the PIN locally first, and only a valid PIN starts
        /// loginBackgroundWorker. An invalid one shows the returned error and stops the animation
        /// at once.
        /// </summary>
        private void LoginButtonClickHandlerOnOfflinePinScreen(object sender, EventArgs e)
        {
            LoginStateIns.OfflinePin = this.txtOfflinePin.Text;

            authenticatingBar.Value1 = 0;
            authenticatingBar.Visible = true;
            authenticatingBar.Refresh();
            StartAnimation();

            if (User.ValidatePin(LoginStateIns.OfflinePin, out string error))
            {
                if (!loginBackgroundWorker.IsBusy)
                {
                    loginBackgroundWorker.RunWorkerAsync();
                }
            }
            else
            {
                SetErrorMessage(error);
                EndAnimation();
            }
        }
        /// <summary>
        /// Password sign-in: stores the password and, unless re-confirming, settles the environment
        /// before the worker logs in.
        /// </summary>
        private void LoginButtonClickHandlerOnPasswordScreen(object sender, EventArgs e)
        {
            LoginStateIns.Password = this.txtPassword.Text;

            if (this._reEnteringMod == false)
            {
                // save off the environment information they entered (if any)
                string envToSet = null;

                // Usernames starting with "demo_" or "training", in any case, select the feature
                // list's demo environment, except for witnesses and relogins. A selection in a
                // visible environment combo overrides that choice.
                if (_witnessLogin == false && !_relogin && (LoginStateIns.Username.StartsWith("demo_", StringComparison.CurrentCultureIgnoreCase) || LoginStateIns.Username.StartsWith("training", StringComparison.CurrentCultureIgnoreCase)))
                {
                    envToSet = EnvironmentInfo.FeatureList.DemoEnvironmentName;
                }

                if (this.cmbEnvironment.Visible && (this.cmbEnvironment.SelectedItem != null))
                {
                    envToSet = (string)this.cmbEnvironment.SelectedItem;
                    envToSet = envToSet.Substring(1, envToSet.IndexOf(']') - 1);
                }

                // The environment is changed, and offline monitoring re-initialised, only when the
                // chosen key differs from the current one.
                if (!string.IsNullOrEmpty(envToSet) && AppConfig.CurrentEnvironment != envToSet)
                {
                    AppConfig.SetCurrentEnvironment(envToSet, EnvironmentInfo.ApplicationVersion);
                    if (OfflineMonitor.OfflineSupported)
                    {
                        OfflineMonitor.Initialize();
                    }
                }
            }

            authenticatingBar.Value1 = 0;
            authenticatingBar.Visible = true;
            authenticatingBar.Refresh();
            StartAnimation();

            if (!loginBackgroundWorker.IsBusy)
            {
                loginBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Drops cached lookups so the next username is resolved afresh.
        /// </summary>
        private void ResetInMemoryUsers()
        {
            _workspaceUser = null;
            OfflineUser = null;
        }

        /// <summary>
        /// Returns to step one and forgets cached users so another account can be entered.
        /// </summary>
        private void btnDiffUser_Click(object sender, EventArgs e)
        {
            SetupUserNameScreen();
            ResetInMemoryUsers();
        }

        /// <summary>
        /// Abort is distinct from the Cancel reported by the close button.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// KeyPreview lets the form see these keys before the focused control does. Ctrl+E reveals
        /// the environment picker and Ctrl+D opens the connection check, both only when this is
        /// neither a relogin nor a witness login.
        /// </summary>
        private void LoginDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // only show the environment combobox if the key combination is pressed
            if (this._relogin == false && this._witnessLogin == false && e.Control && e.KeyCode == Keys.E)
            {
                this.DisplayEnvironmentCombo();
            }

            if (this._relogin == false && this._witnessLogin == false && e.Control && e.KeyCode == Keys.D)
            {
                ConnectionCheck check = new ConnectionCheck();
                check.Show();
            }
        }

        /// <summary>
        /// Going back to step one also drops the cached workspace user; OfflineUser is left as it
        /// is.
        /// </summary>
        private void NavigartionStep1_Click(object sender, EventArgs eventArgs)
        {
            this.SetupUserNameScreen();

            //Reset Workspace User
            _workspaceUser = null;
        }

        /// <summary>
        /// Step two's button does the same as Next; ValidateUserName enables it only while a
        /// username is present.
        /// </summary>
        private void NavigationStep2_Click(object sender, EventArgs eventArgs)
        {
            this.NextButtonClickOnUserNameScreen(sender, eventArgs);
        }

        private void btnDiagnosticTool_Click(object sender, EventArgs e)
        {
            this.ShowDiagnosticScreen();
        }

        /// <summary>
        /// Runs off the UI thread. Witness logins always use the offline lookup, which is the one
        /// that scopes witnesses to the facility's organisation. An unknown user makes
        /// GetOfflineLoginType throw, and the completion handler receives the exception as e.Error.
        /// </summary>
        private void checkWorkspaceUserBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (OfflineChecker.AreWeOffline() || _witnessLogin)
            {
                e.Result = GetOfflineLoginType();
            }
            else
            {
                e.Result = GetOnlineLoginType();
            }

            LoginFlow = (LoginFlowTypeEnum)e.Result;
        }

        /// <summary>
        /// Builds step two for the chosen flow. Identity goes straight to the browser login, both
        /// password flows share one screen, and any other value leaves the screen unchanged.
        /// </summary>
        private void SetupScreenUsingEnum(LoginFlowTypeEnum typeEnum)
        {
            switch (typeEnum)
            {
                case LoginFlowTypeEnum.LoginWithOfflinePin:
                    {
                        SetupOfflinePinScreen();
                        txtOfflinePin.Focus();
                        break;
                    }
                case LoginFlowTypeEnum.LoginWithIdentity:
                    {
                        StartIdentityLogin();
                        break;
                    }
                case LoginFlowTypeEnum.LoginWithPassword:
                case LoginFlowTypeEnum.LoginWithOfflinePassword:
                    {
                        SetupPasswordScreen();
                        txtPassword.Focus();
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Back on the UI thread. A lookup error is shown and the form stays on step one.
        /// Otherwise, unless re-confirming, the flow is stored and its screen built. The animation
        /// stops on every path, including when building the screen throws, in which case the
        /// exception is rethrown.
        /// </summary>
        private void checkWorkspaceUserBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    EndAnimation();
                    MessageBox.Show(e.Error.Message, "Medication Management", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (this._reEnteringMod == false)
                {
                    LoginFlow = (LoginFlowTypeEnum)e.Result;
                    SetupScreenUsingEnum(LoginFlow);
                }

                EndAnimation();
            }
            catch (Exception)
            {
                EndAnimation();
                throw;
            }

        }

        /// <summary>
        /// Runs off the UI thread: maps the validated token to a user and returns the contact GUID
        /// as a string. The username box is updated through Invoke because controls belong to the
        /// UI thread. Any failure, including the AggregateException that task.Result wraps around
        /// errors, yields an empty string.
        /// </summary>
        private void identityLoginBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            IdentityLoginUserData identityLoginUserData;
            try
            {
                var token = (string)e.Argument;
                var task = ConvertAccessTokenToUserV2(token);
                identityLoginUserData = task.Result;
                if (identityLoginUserData != null)
                {
                    txtUsername.Invoke(new Action(() => txtUsername.Text = identityLoginUserData.usernameOrEmail));
                    e.Result = identityLoginUserData.userGuid;
                }
            }
            catch (Exception)
            {
                e.Result = string.Empty;
            }
        }

        /// <summary>
        /// Finishes an identity login on the UI thread. An empty result shows a generic error, and
        /// an empty-GUID result counts as a failed login and clears cached users. A witness who
        /// matches the session's contact is refused before any check. Witnesses are checked without
        /// changing the session; others are logged in by GUID. Only when the account, the workspace
        /// organisation and the role setup all pass is the result OK and the form closed.
        /// </summary>
        private void identityLoginBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EndAnimation();

            var userGuid = (string)e.Result;
            if (string.IsNullOrEmpty(userGuid))
            {
                MessageBox.Show("There was an error logging in. Please try again!", "Error",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (userGuid == Guid.Empty.ToString())
            {
                this.DialogResult = DialogResult.None;
                System.Windows.Forms.MessageBox.Show("Your login has failed. Please contact your administrator.", "Medication Management", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);

                ResetInMemoryUsers();
                return;
            }

            if (_witnessLogin && userGuid == UserIdentity.LoggedInUser.ContactGUID.ToString())
            {
                MessageBox.Show("The Witness must not be the currently logged in user.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            UserPrincipal principal = null;

            bool loginSucceeded;

            if (_witnessLogin)
            {
                principal = (UserPrincipal)this.CheckCredentialsIdentity(Guid.Parse(userGuid));
                loginSucceeded = principal != null;
            }
            else
            {
                loginSucceeded = UserPrincipal.Login(Guid.Parse(userGuid));
            }

            if (userGuid != null && loginSucceeded)
            {
                // Assisted living centres that have a corporate organisation are checked against
                // the corporate workspace organisation instead of their own.
                var workspaceOrganization = WorkspaceOrganization.GetByMedsOrganizationId(UserIdentity.LoggedInUser.OrganizationId);

                if (EnvironmentInfo.CurrentOrganization is AssistedLivingCenter)
                {
                    if (EnvironmentInfo.CurrentFacility.CorporateOrganizationId.HasValue == true)
                    {
                        workspaceOrganization = WorkspaceOrganization.GetByMedsOrganizationId(EnvironmentInfo.CurrentFacility.CorporateOrganizationId.Value);
                    }
                }

                // Role details for the check below: a migrated user whose list holds exactly one
                // entry with IsRole false is refused as not configured.
                var physicianList = UserIdentity.LoggedInUser.UserWithRoleDetails?.RolesDetails;
                // Activity is read from the witness's own identity in witness mode, and from the
                // session user otherwise.
                if (!(_witnessLogin ? (UserIdentity)principal.Identity : UserIdentity.LoggedInUser).IsActive)
                {
                    this.DialogResult = DialogResult.None;
                    MessageBox.Show("Your account is not authorised. Please contact your administrator.", "Medication Management", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ResetInMemoryUsers();
                }
                else if (!workspaceOrganization.Active)
                {
                    this.DialogResult = DialogResult.None;

                    MessageBox.Show("Your Organisation is currently unavailable. Please talk to your admin.",
                                    "Medication Management",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ResetInMemoryUsers();
                }
                else if (UserIdentity.LoggedInUser.IsUserMigrated && physicianList != null && physicianList.Count == 1 && physicianList[0].IsRole == false)
                {
                    this.DialogResult = DialogResult.None;

                    MessageBox.Show("There are currently items that are not configured for your account. Please talk to your admin user.",
                                    "Medication Management",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ResetInMemoryUsers();
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                // In witness mode the checked principal is stored for LoggedInPrincipal.
                if (_witnessLogin)
                {
                    this._loggedInPrincipal = principal;
                }
            }
            else
            {
                MessageBox.Show("There was an error logging in. Please try again!", "Error",
                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs off the UI thread, and the offline-disable checkbox turns off the local fallback. A
        /// principal or null becomes the result, and an empty-PIN failure becomes a message string.
        /// Any other exception goes to the exception dialog and leaves the result null, which the
        /// completion handler shows as invalid credentials.
        /// </summary>
        private void BackgroundLoginWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                bool attemptLocalOnFailure = !chkRalteNixDisable.Checked;
                e.Result = this.ValidLogin(attemptLocalOnFailure);
            }
            catch (Exception ex)
            {
                // The user's error is the innermost one: this build's in-process data portal throws it as it is, where the
                // product's nested it twice.
                if (ex.GetBaseException().Message.Contains("EMPTY PIN"))
                {
                    e.Result = "Before logging in offline with Access Medication Management, you need to create an offline PIN within the admin user area of Access Medication Management";
                }
                else
                {
                    ExceptionDialog.DisplayException(ex, this, System.Threading.Thread.CurrentThread, true);
                }
            }
        }

        /// <summary>
        /// Finishes a password or PIN login on the UI thread. A string result is shown as a
        /// message. A UserPrincipal result is checked in order: account active, workspace
        /// organisation, legacy organisation status, role setup, password expiry, witness distinct
        /// from the session user, then physical ID if required. Only when all of these pass and the
        /// identity is authenticated is the principal stored, the result set to OK and the form
        /// closed.
        /// </summary>
        private void LoginWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            EndAnimation();
            if (e.Result is string)
            {
                System.Windows.Forms.MessageBox.Show((string)e.Result, "Medication Management", System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
            }
            else
            {
                object principal = e.Result;
                UserIdentity loggedInUser = null;
                if (e.Result is UserPrincipal)
                {
                    loggedInUser = (UserIdentity)((UserPrincipal)e.Result).Identity;
                }

                if (loggedInUser != null)
                {
                    var physicianList = UserIdentity.LoggedInUser.UserWithRoleDetails?.RolesDetails;
                    // deactivated logins are not allowed to login
                    if (!loggedInUser.IsActive)
                    {
                        this.DialogResult = DialogResult.None;

                        System.Windows.Forms.MessageBox.Show("Your account is not authorised. Please contact your administrator.", "Medication Management", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
                        ResetInMemoryUsers();
                        return;
                    }

                    // The workspace organisation's status is queried only while online.
                    bool onLine = OfflineChecker.AreWeOnline();

                    // disallowed login status is not allowed to login
                    // advanced security organizations are not allowed to login offline
                    bool migratedCheck = OrganizationAttributeList.IsInWorkspaceMigrationMode(EnvironmentInfo.CurrentOrganization.OrganizationGUID);
                    // Organisations in workspace migration mode are judged by their workspace
                    // organisation; others by their own active flag and status.
                    OrganizationBase curOrg = EnvironmentInfo.CurrentOrganization;
                    if (onLine)
                    {
                        var workspaceOrganization = WorkspaceOrganization.GetByMedsOrganizationId(UserIdentity.LoggedInUser.OrganizationId);

                        if (EnvironmentInfo.CurrentOrganization is AssistedLivingCenter)
                        {
                            if (EnvironmentInfo.CurrentFacility.CorporateOrganizationId.HasValue == true)
                            {
                                workspaceOrganization = WorkspaceOrganization.GetByMedsOrganizationId(EnvironmentInfo.CurrentFacility.CorporateOrganizationId.Value);
                            }
                        }

                        if (migratedCheck && !workspaceOrganization.Active)
                        {
                            this.DialogResult = DialogResult.None;

                            System.Windows.Forms.MessageBox.Show("Your Organisation is currently unavailable. Please talk to your admin.",
                                "Medication Management",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ResetInMemoryUsers();
                            return;
                        }
                    }

                    // For an inactive organisation that is not migrated, Archive status still
                    // allows a read-only login with edit rights removed; any other status refuses
                    // the login.
                    if (!migratedCheck && !curOrg.IsActive)
                    {
                        if (curOrg.Status != OrganizationStatus.Archive)
                        {
                            this.DialogResult = DialogResult.None;

                            System.Windows.Forms.MessageBox.Show("Login Failed. Organization '" + EnvironmentInfo.CurrentOrganization.Name +
                                "' is no longer active and all logins are disabled.", "Access Denied",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ResetInMemoryUsers();
                            return;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Organization '" + EnvironmentInfo.CurrentOrganization.Name +
                                "' is no longer active and all logins are read only.", "Read Only Access",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            loggedInUser.ExcludeEditRights();
                        }
                    }

                    // Same role-setup rule as the identity path: exactly one non-role entry for a
                    // migrated user blocks the login.
                    if (UserIdentity.LoggedInUser.IsUserMigrated && physicianList != null && physicianList.Count == 1 && physicianList[0].IsRole == false)
                    {
                        this.DialogResult = DialogResult.None;

                        MessageBox.Show("There are currently items that are not configured for your account. Please talk to your admin user.",
                                        "Medication Management",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // An expired password only warns and returns, which leaves the dialog open.
                    if (loggedInUser.IsPasswordExpired)
                    {
                        System.Windows.Forms.MessageBox.Show("The password is expired.  You must reset your password in your identity management system.", "Warning",
                                       System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }

                    // make sure witness is not logged in user
                    if (_witnessLogin == true)
                    {
                        // The witness and the session user are compared by ContactId.
                        int loggedInUserContactId = UserIdentity.LoggedInUser.ContactId;

                        if (loggedInUser.ContactId == loggedInUserContactId)
                        {
                            MessageBox.Show("The Witness must not be the currently logged in user.", "Warning",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // perform a physical id check if required
                    if (this._requirePhysicalId == true)
                    {
                        // A failed physical ID check clears principal, so the method ends without
                        // closing the form or showing a message.
                        if (ConfirmPhysicalLoginDialog.CheckID(this, this._witnessLogin ? "Witness" : "", loggedInUser.ContactGUID) == false)
                        {
                            principal = null;
                        }
                    }

                    if (principal != null)
                    {
                        // If the principal's identity is not authenticated, the flow-specific
                        // invalid text is shown instead.
                        if (loggedInUser.IsAuthenticated == true)
                        {
                            this._loggedInPrincipal = (IPrincipal)principal;
                            this.DialogResult = DialogResult.OK;
                            SetErrorMessage("");
                            Close();
                        }
                        else
                        {
                            if (LoginFlow == LoginFlowTypeEnum.LoginWithOfflinePin)
                            {
                                SetErrorMessage("Invalid Offline Pin");
                            }
                            else
                            {
                                SetErrorMessage("Invalid email address or password");
                            }
                        }
                    }
                }
                else
                {
                    // A null result, from failed credentials or a swallowed exception, keeps the
                    // dialog open and shows the text that matches the flow.
                    this.DialogResult = DialogResult.None;
                    if (LoginFlow == LoginFlowTypeEnum.LoginWithOfflinePin)
                    {
                        SetErrorMessage("Invalid Offline Pin");
                    }
                    else
                    {
                        SetErrorMessage("Invalid email address or password");
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the bar can be updated directly.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            authenticatingBar.Value1 = e.ProgressPercentage;
            authenticatingBar.Refresh();

        }
        /// <summary>
        /// Animation loop: reports 0 to 100 in steps of one every 10 ms and wraps to 0 after 100,
        /// so one sweep of 101 reports takes about a second. It runs until EndAnimation requests
        /// cancellation.
        /// </summary>
        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!backgroundWorker1.CancellationPending)
            {
                if (automationCounter > 100)
                {
                    automationCounter = 0;
                }

                backgroundWorker1.ReportProgress(automationCounter++);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The IsBusy guard stops a second loop from starting while one is running.
        /// </summary>
        private void StartAnimation()
        {
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Hides the bar and asks the loop to stop; the worker exits at its next
        /// CancellationPending check.
        /// </summary>
        private void EndAnimation()
        {
            authenticatingBar.Visible = false;
            backgroundWorker1.CancelAsync();

        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, so closing here reports Cancel.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Browser identity login. It runs the OpenID Connect flow, validates the returned access
        /// token, then shows the animation and hands the token to identityLoginBackgroundWorker. A
        /// failed or null result, or a token that fails validation, shows one generic error and
        /// stops. The awaits resume on the UI thread's synchronization context, so controls can be
        /// touched afterwards.
        /// </summary>
        private async void StartIdentityLogin()
        {
            LoginResult result = await PerformOIDCLogin();

            if (result?.IsError ?? true)
            {
                MessageBox.Show("There was an error logging in. Please try again!", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var token = result.AccessToken;

            try
            {
                await ValidateAccessToken(token);
            }
            catch (Exception)
            {
                MessageBox.Show("There was an error logging in. Please try again!", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            authenticatingBar.Value1 = 0;
            authenticatingBar.Visible = true;
            authenticatingBar.Refresh();
            StartAnimation();

            if (!identityLoginBackgroundWorker.IsBusy)
            {
                identityLoginBackgroundWorker.RunWorkerAsync(token);
            }
        }

        /// <summary>
        /// Fetches the authority's signing keys and checks the token against them, using the
        /// configured authority as the expected issuer; the parsed token is then discarded.
        /// </summary>
        private async System.Threading.Tasks.Task ValidateAccessToken(string token)
        {
            var config = AppConfig.GetConfigValue("Workspace", "Authority", "");
            var signingKeys = await GetSigningKeys();

            ValidateToken(token, config, signingKeys, out var jwt);
        }

        /// <summary>
        /// Reads the authority's standard OpenID Connect discovery document and returns the signing
        /// keys it publishes.
        /// </summary>
        private async static Task<ICollection<SecurityKey>> GetSigningKeys()
        {
            var config = AppConfig.GetConfigValue("Workspace", "Authority", "");
            var documentRetriever = new HttpDocumentRetriever();
            var configurationManager = new ConfigurationManager<OpenIdConnectConfiguration>(config + "/.well-known/openid-configuration", new OpenIdConnectConfigurationRetriever(), documentRetriever);
            var openIdConfig = await configurationManager.GetConfigurationAsync();
            return openIdConfig.SigningKeys;
        }

        /// <summary>
        /// Accepts the token only if one of the given keys signed it, the given issuer issued it,
        /// and it is within its lifetime; the audience is not checked. A
        /// SecurityTokenValidationException is rethrown as a plain Exception carrying the reason,
        /// and other exceptions propagate unchanged.
        /// </summary>
        public void ValidateToken(string token, string issuer, ICollection<SecurityKey> signingKeys, out JwtSecurityToken jwt)
        {
            var validationParameters = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidIssuer = issuer,
                ValidateAudience = false,
                ValidateIssuerSigningKey = true,
                IssuerSigningKeys = signingKeys,
                ValidateLifetime = true
            };

            try
            {
                var handler = new JwtSecurityTokenHandler();
                handler.ValidateToken(token, validationParameters, out SecurityToken validatedToken);
                jwt = (JwtSecurityToken)validatedToken;
            }
            catch (SecurityTokenValidationException e)
            {
                throw new Exception("Invalid token: " + e.Message);
            }
        }

        /// <summary>
        /// Opens the system browser against the configured authority and waits up to five minutes
        /// for the redirect to a local loopback listener, which is given the bounds 25400 and
        /// 25499. The listener's URL, without its trailing slash, becomes the redirect URI. Only
        /// the openid and email scopes are requested and no profile is loaded. prompt=login asks
        /// the provider to re-authenticate even when a browser session already exists.
        /// </summary>
        private async Task<LoginResult> PerformOIDCLogin()
        {
            using var listener = new LoopbackTcpListener(25400, 25499, null);
            var browser = new SystemBrowser(listener);

            var options = new OidcClientOptions()
            {
                Authority = AppConfig.GetConfigValue("Workspace", "Authority", ""),
                ClientId = AppConfig.GetConfigValue("Workspace", "ClientId", ""),
                ClientSecret = AppConfig.GetConfigValue("Workspace", "ClientSecret", ""),
                Scope = "openid email",
                LoadProfile = false,
                TokenClientCredentialStyle = ClientCredentialStyle.PostBody,
                BrowserTimeout = TimeSpan.FromMinutes(5),
                Browser = browser,
                RedirectUri = browser.Url.TrimEnd('/'),
            };

            OidcClient client = new OidcClient(options);
            var request = new LoginRequest()
            {
                FrontChannelExtraParameters = new Parameters()
                {
                    { "prompt", "login" }
                }
            };

            var result = await client.LoginAsync(request);
            return result;
        }

        /// <summary>
        /// Asks the medication management API to resolve the token, sending it as a bearer header.
        /// A non-success status throws with the response body as the message. Any exception is
        /// shown in a message box and turns into a null result.
        /// </summary>
        private async Task<IdentityLoginUserData> ConvertAccessTokenToUser(string token)
        {
            try
            {
                using var httpClient = new System.Net.Http.HttpClient();
                var url = AppConfig.GetConfigValue("Workspace", "MedicationManagementApi", "") + "/WorkspaceMigration/ConvertTokenToUser";

                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                var request = new HttpRequestMessage(HttpMethod.Get, url);
                var result = await httpClient.SendAsync(request);

                if (result == null)
                {
                    throw new Exception("There was an error logging in. Please try again!");
                }
                else if (!result.IsSuccessStatusCode)
                {
                    throw new Exception(result.Content.ReadAsStringAsync().Result);
                }
                else
                {
                    var userData = JsonConvert.DeserializeObject<IdentityLoginUserData>(result.Content.ReadAsStringAsync().Result);
                    return userData;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.IsNullOrEmpty() ? "There was an error logging in. Please try again!" : ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }


        /// <summary>
        /// Resolves the token locally: parses it without checking it again, takes the first email
        /// claim, and looks up the workspace user by that email. A missing email or an unknown user
        /// throws. When AuthentificationType is 1 the workspace username becomes the sign-in name;
        /// otherwise the workspace email does. There is no await, so it completes on the calling
        /// worker thread.
        /// </summary>
        private async Task<IdentityLoginUserData> ConvertAccessTokenToUserV2(string token)
        {
            var tokenContent = new JwtSecurityTokenHandler().ReadJwtToken(token);
            var email = tokenContent.Claims?.FirstOrDefault(x => x.Type == "email")?.Value;

            if (email.IsNullOrEmpty())
            {
                throw new ArgumentNullException("Couldn't extract email from Workspace");
            }
            else
            {
                var result = WorkspaceUser.GetByEmail(email);
                if (result == null || result.WorkspaceUserId == Guid.Empty)
                {
                    throw new ArgumentNullException("Couldn't find workspace user!");
                }
                else
                {
                    var medmUsername = result.AuthentificationType == 1 ? result.WorkspaceUsername : result.WorkspaceEmail;
                    var userData = new IdentityLoginUserData()
                    {
                        userGuid = result.UserContactGUID.ToString(),
                        usernameOrEmail = medmUsername
                    };
                    return userData;
                }
            }
        }

        /// <summary>
        /// Mutable holder for the values typed on each screen; SetupUserNameScreen empties all
        /// three.
        /// </summary>
        public class LoginState
        {
            public string Username { get; set; }

            public string Password { get; set; }

            public string OfflinePin { get; set; }
        }
    }
}
