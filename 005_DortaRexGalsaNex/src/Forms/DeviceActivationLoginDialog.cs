using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// Activates this computer for the facility when the facility requires activated devices: an
    /// administrator signs in here, and the device is allowed when the server accepts that
    /// administrator's right to change the facility's settings. OK only after the activation.
    /// </summary>
    public class DeviceActivationLoginDialog : SkinnedFormBase
    {
        private readonly TextBox tbUsername;
        private readonly TextBox tbPassword;

        public DeviceActivationLoginDialog()
        {
            Caption = "Device Activation";
            ClientSize = new Size(400, 200 + TitleBar.Height + Padding.Vertical);
            var lblInfo = new Label
            {
                Text = "This computer is not activated for this facility. An administrator must sign in to activate it.",
                Location = new Point(12, 10),
                Size = new Size(376, 36)
            };
            tbUsername = new TextBox { Location = new Point(110, 54), Size = new Size(276, 22) };
            tbPassword = new TextBox { Location = new Point(110, 86), Size = new Size(276, 22), UseSystemPasswordChar = true };
            var btnOk = new Button { Text = "Activate", Location = new Point(200, 150), Size = new Size(90, 30) };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(296, 150), Size = new Size(90, 30), DialogResult = DialogResult.Cancel };
            btnOk.Click += OnActivateClick;
            contentPanel.Controls.AddRange(new Control[]
            {
                lblInfo,
                new Label { Text = "Username:", Location = new Point(12, 57), AutoSize = true }, tbUsername,
                new Label { Text = "Password:", Location = new Point(12, 89), AutoSize = true }, tbPassword,
                btnOk, btnCancel
            });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void OnActivateClick(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                UserPrincipal admin;
                if (!UserPrincipal.CheckLoginCredentials(tbUsername.Text, tbPassword.Text, null, null, null, out admin))
                {
                    MessageBoxOK.ShowMessageBox("Device Activation", "The username or password is not correct.", this, MessageBoxIcon.Warning);
                    return;
                }

                if (!ActivateDeviceCommand.ActivateDevice(ProcessorInfo.ProcessorId, EnvironmentInfo.CurrentFacility.OrganizationGUID,
                        (UserIdentity)admin.Identity, DeviceStatus.Allowed))
                {
                    MessageBoxOK.ShowMessageBox("Device Activation", "This user may not activate devices for this facility.", this, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult = DialogResult.OK;
            }
            catch (SecurityException ex)
            {
                MessageBoxOK.ShowMessageBox("Device Activation", ex.Message, this, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
