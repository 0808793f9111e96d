/*
 * Lets the logged-in user change their password. Init loads that user and must run before OK is
 * clicked, because OKButtonClick uses the stored user for every check. OK checks the current
 * password, rejects reuse of the old one, and applies the facility's strength rule if one is on.
 * It then hands all three texts to ChangePasswordCommand and raises PasswordChanged. Cancel only
 * raises Cancelled, so the host decides what happens next in both cases.
 */
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class ChangePassword : BaseControl
    {
        /// <summary>
        /// Set only in Init; it stays null until Init runs.
        /// </summary>
        private User _user;
        public static int _errorSeqNo;

        public event EventHandler PasswordChanged;
        public event EventHandler Cancelled;

        /// <summary>
        /// Not a usable pattern until OKButtonClick fills both placeholders: {0} is the minimum
        /// length, and {1} is how many digit or non-word characters are needed.
        /// </summary>
        private const string StrongPasswordPattern = @"^.*(?=.{{0},})(?=.*[a-zA-Z])(?=(?:.*[\d\W]){{1},}).*$";

        public ChangePassword()
        {
            this.InitializeComponent();
        }

        public void Init()
        {
            // Reloads the user by contact GUID, so the checks run against stored data rather than
            // the identity object.
            _user = User.Get(UserIdentity.LoggedInUser.ContactGUID);
            this.lblUsername.Text = _user.Username;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.pnlVertCenter.Focus();
        }

        private void OKButtonClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The checks run in order, and the first one that fails shows its message and
                // returns. The finally block still restores the cursor.
                if (!_user.PasswordMatches(this.tbCurrentPassword.Text))
                {
                    MessageBoxOK.ShowMessageBox("Error ",  "Current password is not correct.", this.ParentForm, MessageBoxIcon.Hand);
                    return;
                }

                if (_user.PasswordMatches(this.tbNewPassword.Text))
                {
                    MessageBoxOK.ShowMessageBox("Error ", "New password cannot match old password.", this.ParentForm, MessageBoxIcon.Hand);
                    return;
                }

                // With no current facility, the strong rule still applies, using the defaults of 6
                // characters and 1 non-alpha character.
                if (EnvironmentInfo.CurrentFacility?.UseStrongPassword ?? true)
                {
                    int strongPasswordLength = EnvironmentInfo.CurrentFacility?.StrongPasswordLength ?? 6;
                    int strongPasswordNonAlphaCount = EnvironmentInfo.CurrentFacility?.StrongPasswordNonAlphaCount ?? 1;
                    // The doubled braces let Replace fill the counts, e.g. with 6 and 1 "{{0},}"
                    // becomes "{6,}" and "{{1},}" becomes "{1,}", so the text must be at least 6
                    // characters long and contain that many digits or symbols, anywhere in it.
                    Regex stringPasswordRegex = new Regex(StrongPasswordPattern.Replace("{0}", strongPasswordLength.ToString()).Replace("{1}", strongPasswordNonAlphaCount.ToString()));

                    if (!stringPasswordRegex.IsMatch(this.tbNewPassword.Text))
                    {
                        MessageBoxOK.ShowMessageBox("Error ", string.Format("Passwords must be at least {0} characters long, and contain at least {1} non-alpha character.", strongPasswordLength, strongPasswordNonAlphaCount), this.ParentForm, MessageBoxIcon.Hand);
                        return;
                    }
                }
                
                // The confirmation text goes only to the command. Any error it throws is shown by
                // the catch block, and PasswordChanged is then not raised.
                ChangePasswordCommand.ChangePassword(_user, tbCurrentPassword.Text, tbNewPassword.Text, tbConfirmPassword.Text);
                MessageBoxOK.ShowMessageBox("Success", "Password successfully changed.", this.ParentForm);

                if (PasswordChanged != null)
                    PasswordChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);              
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
         
        }

        private void CancelBtnClick(object sender, EventArgs e)
        {
            if (Cancelled != null)
                Cancelled(this, new EventArgs());
        }

        private void tbConfirmPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press stops the Return from reaching the text box before the
                // OK click runs.
                e.SuppressKeyPress = true;
                e.Handled = true;
                this.btnOk.PerformClick();
            }
        }

        private void ChangePassword_Enter(object sender, EventArgs e)
        {
            // Focus goes to the first field whenever the control is entered.
            this.tbCurrentPassword.Focus();
        }
    }
}
