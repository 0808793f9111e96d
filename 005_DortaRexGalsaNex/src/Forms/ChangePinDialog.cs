using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.UserControls;

namespace DortaRex.GalsaNex.Forms
{
    /// <summary>
    /// The signed-in user's PIN change as a dialog (a PIN reset asked at sign-in). OK validates and
    /// changes the PIN through the ChangePin screen, which shows what is wrong and leaves the dialog
    /// open; the dialog closes with OK once the PIN is changed, with Cancel when cancelled.
    /// </summary>
    public class ChangePinDialog : SkinnedFormBase
    {
        public ChangePinDialog()
        {
            Caption = "Change PIN";
            var ctl = new ChangePin { Dock = DockStyle.Fill };
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            var btnOk = new Button { Text = "OK", Size = new Size(90, 30), Location = new Point(ctl.Width - 196, 7) };
            var btnCancel = new Button { Text = "Cancel", Size = new Size(90, 30), Location = new Point(ctl.Width - 100, 7) };
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Controls.Add(btnCancel);
            ClientSize = new Size(ctl.Width + Padding.Horizontal, ctl.Height + pnlButtons.Height + TitleBar.Height + Padding.Vertical);
            ctl.PinChanged += (s, e) => DialogResult = DialogResult.OK;
            ctl.Cancelled += (s, e) => DialogResult = DialogResult.Cancel;
            btnOk.Click += (s, e) =>
            {
                try
                {
                    ctl.ValidateAndTriggerPinChange();
                }
                catch (InformationalException)
                {
                    // ChangePin has shown the reason; the user corrects the PIN.
                }
            };
            btnCancel.Click += (s, e) => ctl.Cancel();
            contentPanel.Controls.Add(ctl);
            contentPanel.Controls.Add(pnlButtons);
            AcceptButton = btnOk;
            ctl.Init();
        }
    }
}
