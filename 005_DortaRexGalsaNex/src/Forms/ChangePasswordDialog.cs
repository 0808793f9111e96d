using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.UserControls;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// The signed-in user's password change as a dialog (a forced change at sign-in): OK once the
    /// ChangePassword screen has changed it, Cancel when the user cancels there.
    /// </summary>
    public class ChangePasswordDialog : SkinnedFormBase
    {
        public ChangePasswordDialog()
        {
            Caption = "Change Password";
            var ctl = new ChangePassword { Dock = DockStyle.Fill };
            ClientSize = new Size(ctl.Width + Padding.Horizontal, ctl.Height + TitleBar.Height + Padding.Vertical);
            ctl.PasswordChanged += (s, e) => DialogResult = DialogResult.OK;
            ctl.Cancelled += (s, e) => DialogResult = DialogResult.Cancel;
            contentPanel.Controls.Add(ctl);
            ctl.Init();
        }
    }
}
