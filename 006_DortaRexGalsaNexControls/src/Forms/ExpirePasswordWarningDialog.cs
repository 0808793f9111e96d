/*
 * Shows a password expiry notice and reports through ChangePassword whether the caller should
 * start a password change. The two-argument constructor chooses between a forced mode, where
 * Continue is hidden and the flag is preset, and a warning mode that shows the remaining days. The
 * change-password handler sets the flag and closes with OK. Continue also closes with OK, so
 * callers must check ChangePassword rather than the dialog result. The parameterless constructor
 * keeps the designer text and leaves the flag false.
 */
namespace DortaRex.GalsaNex.Controls.Forms
{
    using System;
    using System.Windows.Forms;
    using DortaRex.GalsaNex.Controls.BaseForms;

    /// <summary>
    /// Warns the user that the password expires soon or has expired.
    /// </summary>
    public class ExpirePasswordWarningDialog : SkinnedFormBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadLabel lblWarningText;
        private Telerik.WinControls.UI.RadButton btnChangePassword;
        private Telerik.WinControls.UI.RadButton btnContinue;
        /// <summary>
        /// Starts false and becomes true either in forced mode or when the change-password button
        /// is clicked.
        /// </summary>
        private bool _changePassword;
        private const string ExpiredPassword = "Your password has expired.\r\n You must change it now to continue.";
        /// <summary>
        /// The {0} placeholder takes the day count; 5 gives "Your password expires in 5 days."
        /// </summary>
        private const string WarningTemplate = @"Your password expires in {0} days.";

        /// <summary>
        /// Gets a value indicating whether ChangePassword.
        /// </summary>
        public bool ChangePassword
        {
            get
            {
                return _changePassword;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpirePasswordWarningDialog"/> class.
        /// </summary>
        public ExpirePasswordWarningDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpirePasswordWarningDialog"/> class.
        /// </summary>
        /// <param name="expireInDays">Expiredays value.</param>
        /// <param name="forcePasswordChange">forcePasswordChange value.</param>
        public ExpirePasswordWarningDialog(int expireInDays, bool forcePasswordChange)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Zero or negative days, or an explicit force, takes the expired path even when days
            // remain; for example (10, true) shows the expired message.
            if (expireInDays <= 0 || forcePasswordChange)
            {
                lblWarningText.Text = ExpiredPassword;
                this.Text = "Password Expired";
                // Leaves the change-password button as the only visible choice.
                btnContinue.Visible = false;
                // Preset so that ChangePassword reads true even if the form closes without the
                // change-password click.
                _changePassword = true;
            }
            else if (expireInDays > 0)
            {
                // Reached only for positive day counts.
                lblWarningText.Text = String.Format(WarningTemplate, expireInDays);
                this.Text = "Password Expiring Soon";
            }
        }

        private void OnChangePasswordClick(object sender, EventArgs e)
        {
            _changePassword = true;
            // This is the same result Continue produces, so only ChangePassword tells the two
            // choices apart.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWarningText = new Telerik.WinControls.UI.RadLabel();
            this.btnContinue = new Telerik.WinControls.UI.RadButton();
            this.btnChangePassword = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblWarningText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnContinue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePassword)).BeginInit();
            this.SuspendLayout();
            //
            // contentPanel
            //
            this.contentPanel.Controls.Add(this.btnChangePassword);
            this.contentPanel.Controls.Add(this.btnContinue);
            this.contentPanel.Controls.Add(this.lblWarningText);
            this.contentPanel.Size = new System.Drawing.Size(331, 130);
            //
            // lblWarningText
            //
            this.lblWarningText.Location = new System.Drawing.Point(32, 25);
            this.lblWarningText.Name = "lblWarningText";
            this.lblWarningText.Size = new System.Drawing.Size(172, 18);
            this.lblWarningText.TabIndex = 0;
            this.lblWarningText.Text = "Your password expires in {0} days";
            this.lblWarningText.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnContinue
            //
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(112, 99);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(75, 23);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Continue";
            //
            // btnChangePassword
            //
            this.btnChangePassword.Location = new System.Drawing.Point(193, 99);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(130, 23);
            this.btnChangePassword.TabIndex = 1;
            this.btnChangePassword.Text = "Change password now";
            this.btnChangePassword.Click += OnChangePasswordClick;
            //
            // ExpirePasswordWarningDialog
            //
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Password has Expired";
            this.ClientSize = new System.Drawing.Size(343, 186);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ExpirePasswordWarningDialog";
            this.Text = "Password has Expired";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblWarningText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnContinue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangePassword)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
