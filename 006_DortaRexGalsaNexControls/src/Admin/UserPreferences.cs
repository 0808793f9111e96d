/*
 * Lets the logged-in user edit their own profile and contact preferences. LoadCurrentUser must run
 * first: in UK mode it hides and unbinds the SMS and security-question fields, otherwise it fills
 * their combo lists, and then it fetches the user and calls BindUser. BindUser puts the user and
 * its contact preferences into the two binding sources. The _loading flag makes propertyChanged
 * ignore events raised while controls or lists are being set up, so Save and Cancel are enabled
 * only by real edits. Save validates, commits and stores the objects, then rebinds; Undo cancels
 * the edits and reloads from the store.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;

namespace DortaRex.GalsaNex.Controls.Admin
{
    public partial class UserPreferences : BaseControls.Base
    {
        /// <summary>
        /// The user object behind cMUserBindingSource; Save and Undo replace it with a newly
        /// returned or refetched instance.
        /// </summary>
        private User _user;
        private UserContactPreferences _userContactPreferences;
        /// <summary>
        /// While true, propertyChanged skips ToggleButtons; it is set during construction, list
        /// filling and binding.
        /// </summary>
        private bool _loading;

        public UserPreferences()
        {
            _loading = true;
            try
            {
                // Setting up the designer bindings and handlers can raise change events, and the
                // flag keeps those from touching button state.
                InitializeComponent();
            }
            finally
            {
                _loading = false;
            }
        }

        public User CurrentUser
        {
            // Fetches a new copy on every read, separate from the _user instance this control
            // edits.
            get { return User.Get(Objects.Business.Security.UserIdentity.LoggedInUser.ContactId); }
        }

        public void LoadCurrentUser()
        {
            if (Objects.EnvironmentInfo.FeatureList.UKOperatingMode)
            {
                HideNonUKControls();
            }
            else
            {
                PrepareComboBoxes();
            }

            _user = User.Get(Objects.Business.Security.UserIdentity.LoggedInUser.ContactId);

            // The initials note is shown unless the organization type contains "Pharmacy";
            // string.Contains is case-sensitive.
            lblInitialsOnMAR.Visible = !_user.OrganizationType.Contains("Pharmacy");

            BindUser();            
        }

      

        private void HideNonUKControls()
        {
            mobilePhoneLabel.Visible = mobilePhoneTextBox.Visible = false;
            label1.Visible = lblSMSChargesWarning.Visible = false;

            mobileProviderLabel.Visible = mobileProviderComboBox.Visible = false;
            lblSecurityQuestion.Visible = cboSecurityQuestion.Visible = false;
            lblAnswer.Visible = txtAnswer.Visible = false;

            // With their bindings cleared, the hidden fields neither show values nor write
            // anything back to the objects.
            mobilePhoneTextBox.DataBindings.Clear();
            mobileProviderComboBox.DataBindings.Clear();
            cboSecurityQuestion.DataBindings.Clear();
            txtAnswer.DataBindings.Clear();
        }

        private void BindUser()
        {
            _userContactPreferences = null;
            // Keeps the caller's flag value and restores it in finally, instead of forcing it to
            // false.
            var stateHolder = _loading;
            try
            {
                _loading = true;

                if (_user != null)
                {
                    cMUserBindingSource.DataSource = _user;
                    errorProvider1.DataSource = cMUserBindingSource;

                    lblUsername.Text = _user.Username;
                    lblInitials.Text = _user.UserInitials;

                    var userRolesList = UserRoleDetailsList.GetForUser(_user.ContactGUID);

                    // Only the first role record is used; its role titles are joined with commas,
                    // such as "A,B" for two roles.
                    UserRoleDetails userRole = userRolesList.FirstOrDefault();
                    if (userRole == null)
                    {
                        lblRole.Text = "";
                    }
                    else
                    {
                    lblRole.Text = string.Join(",", userRole.RolesDetails.Select(x => x.RoleTitle));
                    }

                    _userContactPreferences = UserContactPreferences.Get(_user.ContactGUID);
                    // With no stored preferences, a new object is created from the contact GUID
                    // and the role, which may be null.
                    if (_userContactPreferences == null) _userContactPreferences = UserContactPreferences.Create(_user.ContactGUID, userRole);

                    userContactPreferencesBindingSource.DataSource = _userContactPreferences;
                    // Lets pending binding events run while _loading is still true, so they cannot
                    // enable the buttons.
                    Application.DoEvents();
                }
            }
            catch (Exception exception)
            {
                ExceptionDialog.DisplayException(exception, this.ParentForm);
            }
            finally
            {
                _loading = stateHolder;
            }
            // Runs after the flag is restored, so the buttons reflect the newly bound objects.
            ToggleButtons();
        }

        private void PrepareComboBoxes()
        {
            _loading = true;
            try
            {
                // Clearing DataSource before assigning the new list drops the old items; the
                // change events this raises are ignored while _loading is true.
                mobileProviderComboBox.DataSource = null;
                mobileProviderComboBox.DataSource = SMSProviderList.Get();

                cboSecurityQuestion.DataSource = null;
                cboSecurityQuestion.DataSource = PasswordResetQuestionList.Get();
            }
            finally
            {
                _loading = false;
            }
        }

        private void propertyChanged(object sender, EventArgs e)
        {
            if (_loading == false) ToggleButtons();
        }

        private void ToggleButtons()
        {
            if (_user != null && _userContactPreferences != null)
            {
                var isDirty = _user.IsDirty || _userContactPreferences.IsDirty;
                // Save and Cancel are enabled together, only when either object is dirty and
                // _offline is false.
                editorControl1.SaveButtonEnable = (isDirty == true && _offline == false);
                editorControl1.CancelButtonEnable = (isDirty == true && _offline == false);
            }
            else
            {
                editorControl1.CancelButtonEnable = false;
                editorControl1.SaveButtonEnable = false;
            }
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Outside UK mode a question with a non-empty GUID and a non-blank answer are both
                // required, and a phone number is optional but must pass the format check. Each
                // early return leaves the edits pending, and finally still restores the cursor.
                if (Objects.EnvironmentInfo.FeatureList.UKOperatingMode == false)
                {
                    PasswordResetQuestionInfo selected = cboSecurityQuestion.SelectedItem as PasswordResetQuestionInfo;
                    if (selected == null || selected.GUID == Guid.Empty)
                    {
                        MessageBoxOK.ShowMessageBox("Required Field Missing", "Please, select the Security Question.", this.ParentForm);
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(txtAnswer.Text))
                    {
                        MessageBoxOK.ShowMessageBox("Required Field Missing", "Please, enter the answer on security question.", this.ParentForm);
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(mobilePhoneTextBox.Text) && !ValidatePhone(mobilePhoneTextBox.Text))
                    {
                        return;
                    }
                }

                // An email address is required only when at least one email notification is
                // selected.
                if (string.IsNullOrWhiteSpace(eMailAddressTextBox.Text) && _userContactPreferences.AnyEmailNotificationSelected == true)
                {
                    MessageBoxOK.ShowMessageBox("Required Field Missing", "You must enter a valid email address to subscribe to notifications.", ParentForm);
                    return;
                }


                if (_user != null && _userContactPreferences != null)
                {
                    // Edits are committed before IsSavable is checked.
                    _user.ApplyEdit();
                    _userContactPreferences.ApplyEdit();

                    if (_user.IsSavable || _userContactPreferences.IsSavable)
                    {
                        // The user is replaced by the object that Save returns; the preferences
                        // are refetched by BindUser.
                        if (_user.IsSavable) _user = _user.Save();
                        if (_userContactPreferences.IsSavable) _userContactPreferences.Save();

                        // Blocks the UI thread for two seconds before BindUser reloads both
                        // objects' bound data.
                        Thread.Sleep(2000);
                        _userContactPreferences = null;
                        BindUser();
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved(_user, "User", this.ParentForm);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionDialog.DisplayException(exception, this.ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private bool ValidatePhone(string phone)
        {
            string message;
            // The validator supplies the text of the message shown to the user.
            if (!Formats.ValidatePhoneNumber(phone, out message))
            {
                MessageBoxOK.ShowMessageBox("Invalid Format", message, this.ParentForm);
                return false;
            }
            return true;
        }

        private void OnUndoButtonClick(object sender, EventArgs e)
        {
            // Preferences are cancelled first; if a user is loaded it is refetched and rebound,
            // and BindUser then reloads the preferences too.
            if (_userContactPreferences != null) _userContactPreferences.CancelEdit();
            if (_user != null)
            {
                _user.CancelEdit();
                _userContactPreferences = null;
                _user = User.Get(Objects.Business.Security.UserIdentity.LoggedInUser.ContactId);
                BindUser();
            }
        }

        private void cboSecurityQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSecurityQuestion.SelectedItem != null)
            {
                // The tooltip shows the selected item's ToString text.
                ttMain.SetToolTip(cboSecurityQuestion, cboSecurityQuestion.SelectedItem.ToString());
            }
        }
    }
}
