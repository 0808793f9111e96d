/*
 * Lets a user set a new offline PIN. Init loads the User, either the logged-in one or one by
 * contact GUID, shows the username and wires both text boxes to the Changed event.
 * ValidateAndTriggerPinChange requires the new PIN to be exactly eight digits, passes both entries
 * to ChangePinCommand.ChangePin, and raises PinChanged only on success. Errors are shown in a
 * message box and then thrown, so the caller can stop. Init must run first, since _user is null
 * until then.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// Summary description for ChangePin.
    /// </summary>
    public partial class ChangePin : Base
    {
        /// <summary>
        /// Null until one of the Init overloads runs; ValidateAndTriggerPinChange hands it to
        /// ChangePinCommand.
        /// </summary>
        User _user = null;
        private const string SUCCESS_MESSAGE = "Pin Successfully changed.";
        private const string INVALID_PIN_MESSAGE = "Passwords must be 8 characters long, and contain only numeric values[0 - 9].";
        /// <summary>
        /// Exactly eight digits, anchored at both ends: "12345678" matches, while "1234567" and
        /// "1234567a" do not.
        /// </summary>
        private const string VALID_PIN_REGEX = @"^[0-9]{8}$";
        public event System.EventHandler PinChanged;
        public event System.EventHandler Cancelled;
        public event System.EventHandler Changed;

        public ChangePin()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public void Init()
        {
            _user = User.Get(UserIdentity.LoggedInUser.ContactGUID);
            lblUsernameVal.Text = _user.Username;
            // Inputs are cleared before the TextChanged handlers are attached, so this clearing
            // does not raise Changed.
            ClearInputs();

            txtConfirmPin.TextChanged += (s, e) => Change();
            txtNewPin.TextChanged += (s, e) => Change();
        }

        public void Init(Guid ContactGUID)
        {
            _user = User.Get(ContactGUID);
            lblUsernameVal.Text = _user.Username;
            ClearInputs();

            txtConfirmPin.TextChanged += (s, e) => Change();
            txtNewPin.TextChanged += (s, e) => Change();
        }

        public void ClearInputs()
        {
            txtNewPin.Text = "";
            txtConfirmPin.Text = "";
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            txtNewPin.Focus();
        }

        private void Change()
        {
            if (Changed != null)
                Changed(this, new System.EventArgs());
        }

        public void ValidateAndTriggerPinChange()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Regex regex = new Regex(VALID_PIN_REGEX);
                if (!regex.IsMatch(txtNewPin.Text))
                {
                    MessageBoxOK.ShowMessageBox("Error ", INVALID_PIN_MESSAGE, this.ParentForm, MessageBoxIcon.Error);
                    // The error has already been shown; throwing stops the method before
                    // ChangePinCommand runs and tells the caller the change failed.
                    throw new InformationalException(INVALID_PIN_MESSAGE);
                }
                try
                {
                    // Only the new PIN is checked against the pattern here; the confirmation is
                    // handed to the command as entered.
                    ChangePinCommand.ChangePin(_user, txtNewPin.Text, txtConfirmPin.Text);
                }
                catch (InformationalException infoEx)
                {
                    MessageBoxOK.ShowMessageBox("Error ", infoEx.Message, this.ParentForm, MessageBoxIcon.Error);
                    // Rethrown so PinChanged is not raised; exceptions of other types skip the
                    // message box and propagate directly.
                    throw;
                }

                MessageBoxOK.ShowMessageBox("Success", SUCCESS_MESSAGE, this.ParentForm);
                if (PinChanged != null)
                    PinChanged(this, new System.EventArgs());
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        public bool IsFormDirty()
        {
            if ( !string.IsNullOrEmpty(txtNewPin.Text) || !string.IsNullOrEmpty(txtConfirmPin.Text))
                return true;
            return false;
        }

        public void Cancel()
        {
            // Runs before Cancelled is raised; after Init, clearing non-empty boxes also raises
            // Changed.
            ClearInputs();

            if (Cancelled != null)
                Cancelled(this, new System.EventArgs());
        }
    }
}
