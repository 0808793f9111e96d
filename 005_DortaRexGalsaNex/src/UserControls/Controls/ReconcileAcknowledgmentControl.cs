/*
 * Collects the logged-in user's password or pin and a witness's name and password, checks both,
 * and raises PassedCredentialsCheck with the witness's contact GUID when every check passes. The
 * check runs when Done is clicked, or when Enter is pressed in the witness password box, which
 * clicks Done. IsInAcknowledgemntState shows or hides the input panel and the Done button
 * together. Any failed check shows an error message box and leaves the event unraised.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Security;
using AppUpdaterObjects;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.UserControls.Controls;
using DortaRex.GalsaNex.Objects.Business.Base;
using Telerik.WinControls;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.UserControls.Controls;

namespace DortaRex.GalsaNex.UserControls.Controls
{
    public partial class ReconcileAcknowledgmentControl : UserControl
    {
        /// <summary>
        /// Holds the witness GUID that PassedCredentialsCheck sends out; on success it always ends
        /// up as the looked-up witness record's ContactGUID.
        /// </summary>
        private Guid _witnessGuid;
        private bool _isInAcknowledgemntState;


        public event Action<Guid> PassedCredentialsCheck;

        public ReconcileAcknowledgmentControl()
        {
            InitializeComponent();
            // Falls back to placeholder text when nobody is logged in at construction time.
            lbUserName.Text = UserIdentity.LoggedInUser != null ? UserIdentity.LoggedInUser.FullName : "Full Name";
            // Migrated users sign in with a pin and others with a password, matching the two user
            // branches in CheckCredentials.
            lbPassword.Text = UserIdentity.LoggedInUser != null && UserIdentity.LoggedInUser.IsUserMigrated ? "Pin" : "Password";
        }

        public bool IsInAcknowledgemntState
        {
            get { return _isInAcknowledgemntState; }
            set
            {
                _isInAcknowledgemntState = value;
                btnDone.Visible = _isInAcknowledgemntState;
                pnlUsers.Visible = _isInAcknowledgemntState;
                // Only when entering the state is focus moved, ending on the user password box.
                if (_isInAcknowledgemntState)
                {
                    pnlUsers.Focus();
                    tbUserPassword.Focus();
                }
            }
        }

        public void SetFocusOnFinishBtn()
        {
            btnDone.Focus();
        }
        /// <summary>
        /// Runs the checks in a fixed order: witness differs from the user, then the user's own
        /// credentials, then the witness exists, then the witness's credentials. The first failure
        /// shows its message and returns false.
        /// </summary>
        bool CheckCredentials()
        {

            var user = UserIdentity.LoggedInUser.UserName;
            int orgId = UserIdentity.LoggedInUser.OrganizationId;
            // The witness is looked up by the typed name within the current facility's
            // organization; a null result is rejected only after the user's own credentials pass.
            var witness = OfflineUser.GetWitness(tbWitnessName.Text, EnvironmentInfo.CurrentFacility.OrganizationId);
            var witnessUser = witness?.Username;
            string loginSystem = null;
            string loginRealm = null;

            // Without an app config file, LoginSystem and LoginRealm are passed on as null.
            if (AppConfigFile.Exists())
            {
                var appConfigFile = new AppConfigFile();
                loginSystem = appConfigFile.GetCustomSetting("LoginSystem", null);
                loginRealm = appConfigFile.GetCustomSetting("LoginRealm", null);
            }

            bool reqPhysId = EnvironmentInfo.CurrentFacility.RequirePhysicalID;

            try
            {
                // The comparison ignores case, so a witness name of "JDOE" is rejected for user
                // "jdoe".
                if (string.Equals(user, witnessUser, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBoxOK.ShowMessageBox("Wrong credentials", "The witness name must be different from logged in username", ParentForm, MessageBoxIcon.Error);
                    return false;
                }

                if (!UserIdentity.LoggedInUser.IsUserMigrated)
                {
                    // Because of short-circuiting, the physical ID dialog opens only when the
                    // facility requires it and the password check has already passed.
                    if (!UserPrincipal.CheckLoginCredentials(user, tbUserPassword.Text, loginSystem, loginRealm)
                        || (reqPhysId && !ConfirmPhysicalLoginDialog.CheckID(ParentForm, null, UserIdentity.LoggedInUser.ContactGUID)))
                    {
                        MessageBoxOK.ShowMessageBox("Wrong credentials", "The user password is wrong", ParentForm, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (!User.AuthenticateWithPin(user, tbUserPassword.Text)
                        || (reqPhysId && !ConfirmPhysicalLoginDialog.CheckID(ParentForm, null, UserIdentity.LoggedInUser.ContactGUID)))
                    {
                        MessageBoxOK.ShowMessageBox("Wrong credentials", "The user pin is wrong", ParentForm, MessageBoxIcon.Error);
                        return false;
                    }
                }

                //witness name isn't found
                if (witness == null)
                {
                    MessageBoxOK.ShowMessageBox("Wrong credentials", "Witnesses username or password / pin is wrong", ParentForm, MessageBoxIcon.Error);
                    return false;
                }

                // Non-migrated witnesses use the organization-scoped overload, which writes
                // _witnessGuid for the ID dialog; migrated witnesses use the principal's identity
                // ContactGUID instead.
                if (!witness.MigrationComplete)
                {
                    //witness not migrated
                    if (witnessUser == null || !UserPrincipal.CheckLoginCredentials(witnessUser, tbWitnessPassword.Text, loginSystem, loginRealm, orgId, out _witnessGuid)
                        || (reqPhysId && !ConfirmPhysicalLoginDialog.CheckID(ParentForm, "Witness", _witnessGuid)))
                    {

                        MessageBoxOK.ShowMessageBox("Wrong credentials", "Witnesses username or password / pin is wrong", ParentForm, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    if (witnessUser == null || !UserPrincipal.CheckLoginCredentials(witnessUser, tbWitnessPassword.Text, out var principal)
                        || (reqPhysId && !ConfirmPhysicalLoginDialog.CheckID(ParentForm, "Witness", ((UserIdentity)principal.Identity).ContactGUID)))
                    {
                        MessageBoxOK.ShowMessageBox("Wrong credentials", "Witnesses username or password / pin is wrong", ParentForm, MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Whichever branch ran, listeners receive the GUID from the lookup record.
                _witnessGuid = witness.ContactGUID;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception thrown by the lookup, the authentication calls or the dialogs is
                // shown as a credentials error and counts as a failure.
                MessageBoxOK.ShowMessageBox("Wrong credentials", ex.Message, ParentForm, MessageBoxIcon.Error);
                return false;
            }
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // The event fires only on success, and only when something is subscribed.
            if (CheckCredentials())
                if (PassedCredentialsCheck != null)
                    PassedCredentialsCheck(_witnessGuid);
        }



        private void OnWitnessPasswordKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnDone.PerformClick();
                // Marks the Enter key as consumed so the text box does not also process it.
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }
    }
}
