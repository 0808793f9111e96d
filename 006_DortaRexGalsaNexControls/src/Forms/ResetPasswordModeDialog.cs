/*
 * Lets a user who forgot their password choose e-mail or a text message, each enabled by the
 * user's reset settings. Send first resolves the address. For a text message, the address comes
 * from the user's provider in SMSProviderList. It then calls ResetPasswordCommand.ResetPassword,
 * confirms, and closes with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Forgotten password: the user picks where the new password goes, by e-mail or by text message
    /// (the mobile number at its provider's e-mail gateway), among the ways the user set up.
    /// </summary>
    public class ResetPasswordModeDialog : SkinnedFormBase
    {
        private readonly UserForgotPassword _user;
        private Label lblPrompt;
        private RadioButton rbEmail;
        private RadioButton rbSms;
        private RadButton btnOK;
        private RadButton btnCancel;

        public ResetPasswordModeDialog(UserForgotPassword user)
        {
            _user = user;
            InitializeComponent();
            rbEmail.Text = "E-mail to " + user.EMail;
            rbEmail.Enabled = user.ReceiveResetPassword;
            rbSms.Text = "Text message to " + user.SmsNumber;
            rbSms.Enabled = user.ReceiveResetPasswordSMS;
            // E-mail is preselected when allowed, and SMS only when e-mail is off but SMS is on.
            // If both are off, neither option is checked, and Send takes the SMS path.
            rbEmail.Checked = user.ReceiveResetPassword;
            rbSms.Checked = !user.ReceiveResetPassword && user.ReceiveResetPasswordSMS;
        }

        private string GetSmsAddress()
        {
            // Matches the provider by Code against the user's SMSProviderName; the first match
            // wins.
            var provider = SMSProviderList.Get().FirstOrDefault(p => p.Code == _user.SMSProviderName);
            if (provider == null)
            {
                // A null address makes btnOK_Click warn and keep the dialog open.
                return null;
            }
            // Keeps only the digits, so "(555) 123-4567" becomes "5551234567".
            var number = new string(_user.SmsNumber.Where(char.IsDigit).ToArray());
            // Inserts "@" only when the suffix lacks it, so a suffix with or without a leading "@"
            // gives digits@suffix.
            return number + (provider.EmailSuffix.StartsWith("@") ? "" : "@") + provider.EmailSuffix;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var address = rbEmail.Checked ? _user.EMail : GetSmsAddress();
            // Returns without setting DialogResult, so the user can pick the other option or
            // cancel.
            if (string.IsNullOrEmpty(address))
            {
                MessageBoxOK.ShowMessageBox("Reset Password", "The mobile provider of this user is unknown. Please contact a Facility Administrator for assistance.", this, MessageBoxIcon.Warning);
                return;
            }

            ResetPasswordCommand.ResetPassword(_user.ContactGuid, _user.UserName, address);
            MessageBoxOK.ShowMessageBox("Reset Password", "A new password has been sent. You must change it at your next login.", this, MessageBoxIcon.Information);
            // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.rbEmail = new System.Windows.Forms.RadioButton();
            this.rbSms = new System.Windows.Forms.RadioButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Location = new System.Drawing.Point(12, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(360, 20);
            this.lblPrompt.Text = "Send a new password by:";
            // 
            // rbEmail
            // 
            this.rbEmail.Location = new System.Drawing.Point(24, 36);
            this.rbEmail.Name = "rbEmail";
            this.rbEmail.Size = new System.Drawing.Size(348, 22);
            this.rbEmail.TabIndex = 0;
            // 
            // rbSms
            // 
            this.rbSms.Location = new System.Drawing.Point(24, 62);
            this.rbSms.Name = "rbSms";
            this.rbSms.Size = new System.Drawing.Size(348, 22);
            this.rbSms.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Send";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.rbEmail);
            this.contentPanel.Controls.Add(this.rbSms);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // ResetPasswordModeDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Reset Password";
            this.ClientSize = new System.Drawing.Size(392, 190);
            this.Name = "ResetPasswordModeDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
