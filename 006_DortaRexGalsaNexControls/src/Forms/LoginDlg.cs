/*
 * Shows a modal login form that collects a username and password, checks them on a background
 * worker, and hands back the authenticated principal when the dialog closes with OK. The
 * constructor flags choose the mode: a normal login, a relogin, or a witness login in which a
 * second user confirms an action. ShowReEnteringDialog adds a mode that locks the username to the
 * current user. The OK click validates the fields, may switch the configured environment, then
 * starts two workers: one animates the progress bar and the other runs ValidLogin. The completion
 * handler then checks password expiry, the witness identity, the user and organization status and
 * an optional physical ID before it stores the principal and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Core;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using AppUpdaterObjects;

using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Business.Security.Auth;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class LoginDlg : ShapedForm
    {
        /// <summary>
        /// Progress value for the animation worker; DoWork reports 0 to 100 and wraps back to 0
        /// after reporting 100.
        /// </summary>
        private int AutomationCounter	= 0;

        /// <summary>
        /// Assigned only by LoginWorker_RunWorkerCompleted on success; LoggedInPrincipal and
        /// LoggedInUser read it.
        /// </summary>
        private IPrincipal _loggedInPrincipal;
        /// <summary>
        /// Set by ShowReEnteringDialog; makes ValidLogin accept only the current user's name and
        /// stops the demo-prefix environment switch.
        /// </summary>
        private bool _reEnteringMod;
        /// <summary>
        /// Relogin and witness modes hide the diagnostics icon and disable the Ctrl+E / Ctrl+D
        /// shortcuts.
        /// </summary>
        private bool _relogin;
        private bool _witnessLogin;
        /// <summary>
        /// When true, a successful login must also pass ConfirmPhysicalLoginDialog.CheckID before
        /// the dialog closes.
        /// </summary>
        private bool _requirePhysicalId;

        private IContainer components;
        private RadTextBox UserNameTextBox;
        private RadTextBox PasswordTextBox;
        private RadButton FormOkButton;
        private RadButton FormCancelButton;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private ErrorProvider errorProvider1;
        private ErrorProvider errorProvider2;
        private Label InvalidCredentialsLabel;
        private RadProgressBar AuthenticatingBar;
        private BackgroundWorker backgroundWorker1;
        private BackgroundWorker LoginWorker;
        private RadLabel _lblEnvironment;
        private ComboBox cboEnvironment;
        private CheckBox chkDisableOffline;
        private RadButton LogoutButton;
        private PictureBox picDiag;
        private ToolTip ttMain;
        private Panel contentPanel;
        public RadTitleBar TitleBar;
        private LinkLabel lblSystemStatus;
        private LinkLabel lblForgotPassword;

        public LoginDlg() : this(false, false, false)
        {
        }

        /// <summary>
        /// Stores the mode flags before any handler can read them, then adjusts the title, position
        /// and visible extras to match the mode.
        /// </summary>
        public LoginDlg(bool relogin, bool witnessLogin, bool requirePhysicalId)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _relogin = relogin;
            _witnessLogin = witnessLogin;
            _requirePhysicalId = requirePhysicalId;

            // OK stays disabled until ToggleOkButton sees text in both boxes.
            FormOkButton.Enabled = false;

            AppConfig.SetAppVersion(EnvironmentInfo.ApplicationVersion);
            
            picDiag.Visible = (!relogin && !_witnessLogin);

             // A witness dialog is opened over the working form, so it is centred on its parent
             // and the system-status link is hidden.
             if (_witnessLogin)
            {
                TitleBar.Text = "Witness Login";
                this.StartPosition = FormStartPosition.CenterParent;
                lblSystemStatus.Visible = false;
            }
            else
            {
                string TrademarkSymbol = "™";
                TitleBar.Text = EnvironmentInfo.ApplicationProductName + " " + TrademarkSymbol;
            }

            // Applies the shared dialog skin, then collapses the offline checkbox to zero height;
            // DisplayEnvironmentCombo later grows the form to reveal it.
            SkinnedFormBase.InitDialogStyle(this, contentPanel);

            //hide until dlg is setup to choose appropriate option
            EnableOfflineOptionDisplay = false;
        }

        /// <summary>
        /// The ref flag works both ways: its incoming value sets the checkbox, and after the modal
        /// loop ends it receives the user's final choice.
        /// </summary>
        public DialogResult ShowDialog(ref bool disableOffline)
        {
            chkDisableOffline.Checked = disableOffline;
            DialogResult dlgResult = base.ShowDialog();

            disableOffline = chkDisableOffline.Checked;
            
            return dlgResult;
        }

        /// <summary>
        /// The username is prefilled with the external username when one exists, or else with Name,
        /// and the box is locked. The Logout button becomes visible so the user can leave with
        /// Abort instead.
        /// </summary>
        public DialogResult ShowReEnteringDialog()
        {
            _reEnteringMod = true;
            LogoutButton.Visible = true;

            UserNameTextBox.Text = string.IsNullOrEmpty(UserIdentity.LoggedInUser.ExternalUsername) ?
                    UserIdentity.LoggedInUser.Name :
                    UserIdentity.LoggedInUser.ExternalUsername;
            UserNameTextBox.Enabled = false;

            PasswordTextBox.Focus();

            return ShowDialog();
        }

        /// <summary>
        /// Visibility is expressed through height: a height above 0 counts as shown, and the setter
        /// uses 20 or 0.
        /// </summary>
        public bool EnableOfflineOptionDisplay
        {
            get { return chkDisableOffline.Height > 0; }
            set { chkDisableOffline.Height = value? 20 : 0; }
        }

        public IPrincipal LoggedInPrincipal
        {
            get { return _loggedInPrincipal; }
        }

        /// <summary>
        /// Casts the stored principal's identity; use it only after the dialog returned OK, because
        /// before that the principal is still null.
        /// </summary>
        public UserIdentity LoggedInUser
        {
            get { return (UserIdentity)_loggedInPrincipal.Identity; }
        }

        /// <summary>
        /// Validating only sets or clears the error icon and never cancels, so focus can always
        /// leave the box.
        /// </summary>
        private void UserNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (UserNameTextBox.Text == string.Empty)
            {
                errorProvider2.SetError(UserNameTextBox, "User Name must not be blank.");
            }
            else
            {
                errorProvider2.SetError(UserNameTextBox, string.Empty);
            }
        }

        private void PasswordTextBox_Validating(object sender, CancelEventArgs e)
        {
            if (PasswordTextBox.Text == string.Empty)
            {
                errorProvider1.SetError(PasswordTextBox, "Password must not be blank.");
            }
            else
            {
                errorProvider1.SetError(PasswordTextBox, string.Empty);
            }

            // Unlike the username handler, this one also re-evaluates the OK button.
            ToggleOkButton();
        }


        private void ToggleOkButton()
        {
            // Whitespace counts as text here; FormOkButton_Click trims and rejects blank entries
            // separately.
            FormOkButton.Enabled = (UserNameTextBox.Text.Length > 0 && PasswordTextBox.Text.Length > 0);
        }

        private IPrincipal ValidLogin()
        {
            return ValidLogin(true);
        }

        /// <summary>
        /// Returns the principal, or null when the credentials are rejected. The flag allows a
        /// local attempt that can fail over to offline. In re-entering mode, a name that matches
        /// neither UserName nor ExternalUsername of the current user is rejected before any call is
        /// made.
        /// </summary>
        private IPrincipal ValidLogin(bool attemptLocalOnFailure)
        {
            try
            {
                if (_reEnteringMod && UserIdentity.LoggedInUser.UserName != UserNameTextBox.Text && 
                    UserIdentity.LoggedInUser.ExternalUsername != UserNameTextBox.Text)
                {
                    return null;
                }

                // LoginSystem to use for the login from AppUpdaterObjects
                string loginSystem = null;
                string loginRealm = null;
                // LoginSystem and LoginRealm come from the updater config file when it exists;
                // otherwise both stay null and are passed through as null.
                if (AppUpdaterObjects.AppConfigFile.Exists())
                {
                    AppUpdaterObjects.AppConfigFile appConfigFile = new AppUpdaterObjects.AppConfigFile();
                    loginSystem = appConfigFile.GetCustomSetting("LoginSystem", null);
                    loginRealm = appConfigFile.GetCustomSetting("LoginRealm", null);
                }


                UserPrincipal principal;     //calls long running method box through the webservice, or test connection results...

                // A witness is checked against the logged-in user's organization, and the
                // principal comes back through the out parameter.
                if (_witnessLogin)
                {
                    if (UserPrincipal.CheckLoginCredentials(UserNameTextBox.Text,
                        PasswordTextBox.Text, loginSystem, loginRealm,
                        UserIdentity.LoggedInUser.OrganizationId,
                        out principal))
                    {
                        return principal;
                    }

                }
                else
                {
                    // A normal login reports only success, so the principal is read from
                    // Thread.CurrentPrincipal. The timeout argument is 20 on the first attempt and
                    // 60 on the retry.
                    if (UserPrincipal.Login(UserNameTextBox.Text, 
                        PasswordTextBox.Text, loginSystem, loginRealm,
                        attemptLocalOnFailure ? 20 : 60,
                        attemptLocalOnFailure))   //try local first (can fail over)
                    {
                        return Thread.CurrentPrincipal;
                    }
                }


                return null;
            }
            catch (Exception)
            {
                // On an exception during the first attempt with offline ready, the online state is
                // refreshed and the login is retried once with attemptLocalOnFailure false. The
                // recursion is therefore at most two levels deep, and an exception on the retry is
                // rethrown.
                if (attemptLocalOnFailure && OfflineMonitor.OfflineReady)
                {
                    OfflineMonitor.CurrentMonitor.CheckOnlineState();
                    return ValidLogin(false);
                }

                throw;
            }
        }

        public string LoginTitle
        {
            get { return TitleBar.Text; }
            set { TitleBar.Text = value;  }
        }

        #region Workers

        /// <summary>
        /// The IsBusy guard keeps a second click from starting the animation worker while it is
        /// already running.
        /// </summary>
        private void StartAnimation()
        {
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
        }

        private void EndAnimation()
        {
            // Only requests cancellation; the DoWork loop stops at its next CancellationPending
            // check.
            backgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the UI thread, so the bar can be updated here
        /// directly.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            AuthenticatingBar.Value1 = e.ProgressPercentage;
        
            AuthenticatingBar.Text = "Authenticating...";
            AuthenticatingBar.Refresh();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // One step every 10 ms, so a sweep of 101 values takes about one second before it
            // wraps.
            while (!backgroundWorker1.CancellationPending)
            {
                if (AutomationCounter > 100)
                {
                    AutomationCounter = 0;
                }

                backgroundWorker1.ReportProgress(AutomationCounter++);
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Offline failover is allowed unless the Disable Offline box is checked. An exception is
        /// shown here and leaves e.Result null, so the completion handler treats it as invalid
        /// credentials.
        /// </summary>
        private void LoginWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                bool AllowOffline = !(chkDisableOffline.Checked);
                e.Result = ValidLogin(AllowOffline);
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this, Thread.CurrentThread, true);
            }
        }

        private void LoginWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The animation is stopped and the bar hidden before any message box appears.
            EndAnimation();

            AuthenticatingBar.Visible = false;

            //default it as a principal... or let it error out on login if not
            object o = e.Result;

            UserIdentity user = null;
            // The type test also excludes null; any result that is not a UserPrincipal takes the
            // invalid-credentials branch.
            if (e.Result is UserPrincipal && e.Result != null)
            {
                user = (UserIdentity)((UserPrincipal)e.Result).Identity;
            }

            if (user != null)
            {
                // An expired password returns early with the dialog still open; the
                // invalid-credentials label stays hidden.
                if (user.IsPasswordExpired)
                {
                    System.Windows.Forms.MessageBox.Show("The password is expired.  You must reset your password in your identity management system.",
                        "Warning",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return;
                }
                else if (_witnessLogin)
                {
                    // The witness must be a different contact from the logged-in user, which is
                    // compared by ContactId.
                    int currentUserContactId = UserIdentity.LoggedInUser.ContactId;

                    if (user.ContactId == currentUserContactId)
                    {
                        System.Windows.Forms.MessageBox.Show("The Witness must not be the currently logged in user.",
                            "Warning",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return;
                    }
                }

                // An inactive user sets o to null, so the success block is skipped and the dialog
                // stays open.
                if (!user.IsActive)
                {
                    MessageBoxOK.ShowMessageBox("Access Denied", "User no longer active in GalsaNex.\r\nLogin Failed.", this);
                    o = null;
                }
                else if (!EnvironmentInfo.CurrentOrganization.IsActive)
                {
                    // An archived (read-only) organization still logs in, but edit rights are removed
                    // from the identity before it is handed back.
                    if (EnvironmentInfo.CurrentOrganization.Status != OrganizationStatus.Archive)
                    {
                        MessageBoxOK.ShowMessageBox("Access Denied", "Organization '" + EnvironmentInfo.CurrentOrganization.Name + "' is no longer active and all logins are disabled.\r\nLogin Failed.", this);
                        o = null;
                    }
                    else
                    {
                        MessageBoxOK.ShowMessageBox("Read Only Access", "Organization '" + EnvironmentInfo.CurrentOrganization.Name + "' is no longer active and all logins are read only.", this);
                        user.ExcludeEditRights();
                        user.ExcludeDocumentEditRights();
                    }
                }

                // Runs even after an earlier check cleared o; the prompt is labelled "Witness" in
                // witness mode and is empty otherwise.
                if (_requirePhysicalId && 
                    !ConfirmPhysicalLoginDialog.CheckID(this, (_witnessLogin) ? "Witness" : "", user.ContactGUID))
                {
                    o = null;
                }

                // Success path: clear the error labels, store the principal, set DialogResult to
                // OK and close the form.
                if (o != null)
                {
                    InvalidCredentialsLabel.Visible = false;
                    lblForgotPassword.Visible = false;

                    _loggedInPrincipal = (IPrincipal) o;
                    this.DialogResult = DialogResult.OK;
                    
                    this.Close();

                    return;
                }
            }
            else
            {
                // The forgot-password link is offered only when no auth client config exists and
                // the PasswordReset feature is on. OK is disabled until the text changes again.
                InvalidCredentialsLabel.Visible = true;
                if (!DortaRex.GalsaNex.Objects.Business.Security.Auth.Controller.ClientConfig.Exists && EnvironmentInfo.FeatureList.PasswordReset)
                    lblForgotPassword.Visible = true;

                this.Visible = true;
                FormOkButton.Enabled = false;
            }
        }

        #endregion

        private void FormOkButton_Click(object sender, EventArgs e)
        {
            // Trimmed checks reject entries made only of spaces, which ToggleOkButton lets
            // through.
            if (UserNameTextBox.Text.Trim().Length == 0)
            {
                MessageBoxOK.ShowMessageBox("Invalid Login", "Username must be entered.", this, MessageBoxIcon.Warning);
                return;
            }

            if (PasswordTextBox.Text.Trim().Length == 0)
            {
                MessageBoxOK.ShowMessageBox("Invalid Login", "Password must be entered.", this, MessageBoxIcon.Warning);
                return;
            }

            string environment = null;
            // The demo switch applies only to a fresh normal login. A case-insensitive prefix such
            // as "Demo_x" or "TRAINING2" selects the demo environment.
            if (!_witnessLogin && !_reEnteringMod && !_relogin)  
            {
                if (UserNameTextBox.Text.StartsWith("demo_", StringComparison.CurrentCultureIgnoreCase) ||
                    UserNameTextBox.Text.StartsWith("training", StringComparison.CurrentCultureIgnoreCase))
                {
                    environment = EnvironmentInfo.FeatureList.DemoEnvironmentName;
                }
            }

            // A selection in the visible combo overrides the demo choice. Items read "[KEY] -
            // description", so for "[QA] - Test", IndexOf(']') is 3 and Substring(1, 2) gives
            // "QA".
            if (cboEnvironment.Visible && cboEnvironment.SelectedItem != null)
            {
                environment = (string)cboEnvironment.SelectedItem;
                environment = environment.Substring(1, environment.IndexOf(']') - 1);
            }

            // see if we need to switch the configured environment
            if (!string.IsNullOrEmpty(environment) && 
                AppConfig.CurrentEnvironment != environment)
            {
                // The environment is switched only when it differs from the current one, and the
                // offline monitor is reinitialized for it when offline is supported.
                AppConfig.SetCurrentEnvironment(environment, EnvironmentInfo.ApplicationVersion);

                if (OfflineMonitor.OfflineSupported)
                {
                    OfflineMonitor.Initialize();
                }
            }

            InvalidCredentialsLabel.Visible = false;
            lblForgotPassword.Visible = false;

			// The bar is reset to 0 and shown before the workers start, so the user sees feedback
			// at once.
			AuthenticatingBar.Value1 = 0;
			AuthenticatingBar.Visible = true;
			AuthenticatingBar.Refresh();
            StartAnimation();

            //validate credentials in the background, automatically calls RunWorkerCompleted at the end.
            if (!LoginWorker.IsBusy)
            {
                LoginWorker.RunWorkerAsync();
            }
        }

        private void PasswordTextBox_Leave(object sender, EventArgs e)
        {
            ToggleOkButton();
        }


        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            ToggleOkButton();
        }

        private void LoginDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Hidden shortcuts work only in a normal login: Ctrl+E shows the environment picker
            // and Ctrl+D opens a modeless connection check.
            if (!_relogin && !_witnessLogin)
            {
                if (e.Control && e.KeyCode == Keys.E)
                {
                    DisplayEnvironmentCombo();
                }
                else if (e.Control && e.KeyCode == Keys.D)
                {
                    ConnectionCheck dlg = new ConnectionCheck();
                    dlg.Show();
                }
            }
        }

        private void DisplayEnvironmentCombo()
        {
            // The Visible guard fills the combo only once. The current environment is preselected,
            // and the form grows by the gap between the password box and the offline checkbox to
            // show the extra rows.
            if (!cboEnvironment.Visible)
            {
                Dictionary<string, string> allEnvironments = AppConfig.GetAllPublicEnvironments();
                foreach (string key in allEnvironments.Keys)
                {
                    string title = "[" + key + "] - " + allEnvironments[key];
                    cboEnvironment.Items.Add(title);

                    if (key == AppConfig.CurrentEnvironment)
                    {
                        cboEnvironment.SelectedItem = title;
                    }
                }

                this.Height = this.Height + (chkDisableOffline.Bottom - PasswordTextBox.Bottom);

                _lblEnvironment.Visible = cboEnvironment.Visible = chkDisableOffline.Visible = true;
            }
        }

        private void OnLogoutButtonClick(object sender, EventArgs e)
        {
            // Abort lets the caller tell a logout from a cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.Close();
        }

        private void picDiag_Click(object sender, EventArgs e)
        {
            try
            {
                DiagnosticsDialog dlg = new DiagnosticsDialog();
                dlg.ShowDialog(this);
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this);
            }
        }

        private void systemStatus_Click(object sender, EventArgs e)
        {
            try
            {
                // The status page is opened through the shell after glossary substitution; the
                // finally block always restores the cursor.
                Cursor = Cursors.WaitCursor;

                System.Diagnostics.Process p = System.Diagnostics.Process.Start(DortaRex.GalsaNex.Controls.Localization.Glossary.ApplyGlossary("$(https://status.example/)"));
            }
            catch (Exception exc)
            {
                ExceptionDialog.DisplayException(exc, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void lblForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same environment selection as the OK click, with two differences: the demo
            // name is the literal "DEMO", and it switches even when the environment is unchanged.
            if (UserNameTextBox.Text.Trim().Length == 0)
            {
                MessageBoxOK.ShowMessageBox("Invalid Login", "Username must be entered.", this, MessageBoxIcon.Warning);
                return;
            }

            string environment = null;
            if (!_witnessLogin && !_reEnteringMod && !_relogin)
            {
                if (UserNameTextBox.Text.StartsWith("demo_", StringComparison.CurrentCultureIgnoreCase) ||
                    UserNameTextBox.Text.StartsWith("training", StringComparison.CurrentCultureIgnoreCase))
                {
                    environment = "DEMO";
                }

                
            }

            if (cboEnvironment.Visible && cboEnvironment.SelectedItem != null)
            {
                environment = (string)cboEnvironment.SelectedItem;
                environment = environment.Substring(1, environment.IndexOf(']') - 1);
            }

            // see if we need to switch the configured environment
            if (!string.IsNullOrEmpty(environment))
            {
                AppConfig.SetCurrentEnvironment(environment, EnvironmentInfo.ApplicationVersion);

                // The offline monitor is initialized only when it is supported and not already
                // enabled.
                if (OfflineMonitor.OfflineSupported && !OfflineMonitor.OfflineEnabled)
                {
                    OfflineMonitor.Initialize();
                }
            }


            // LoginSystem to use for the login from AppUpdaterObjects
            string loginSystem = null;
            string loginRealm = null;
            if (AppUpdaterObjects.AppConfigFile.Exists())
            {
                AppUpdaterObjects.AppConfigFile appConfigFile = new AppUpdaterObjects.AppConfigFile();
                loginSystem = appConfigFile.GetCustomSetting("LoginSystem", null);
                loginRealm = appConfigFile.GetCustomSetting("LoginRealm", null);
            }

            UserForgotPassword user = null;


            // Looks up reset settings by username with the same login system and realm as
            // ValidLogin; an inactive account ends the flow.
            user = DortaRex.GalsaNex.Objects.Business.Security.UserForgotPassword.GetUserForgotPassword(
                UserNameTextBox.Text, loginSystem, loginRealm);

            if (!user.IsActive)
            {
                System.Windows.Forms.MessageBox.Show("This user account has been disabled.  Please contact a Facility Administrator for assistance.");
                return;
            }

            // Select options to reset password based on user settings and feature settings
            if (user.ReceiveResetPassword ||
                user.ReceiveResetPasswordSMS)
            {
                Form ResetPasswordModeForm = new ResetPasswordModeDialog(user) { StartPosition = FormStartPosition.CenterParent };
                ResetPasswordModeForm.ShowDialog(this);
            }
            else 
            {
                if (user.DontHaveQuestionOrAnswer)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to reset password because you have not provided a way to contact you.  Please contact Facility Administrator for assistance.");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Unable to reset password because you have not provided a way to contact you.  Please contact Facility Administrator or GalsaNex support for assistance with resetting password.");

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and its components, then the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
