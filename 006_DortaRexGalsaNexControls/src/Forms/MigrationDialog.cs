using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Offers a user not yet moved to the workspace sign-in to move now (OK: the caller opens the
    /// migration page and closes the program) or later (Cancel). Once the organization's deadline
    /// has passed there is no later: the second button only closes the program.
    /// </summary>
    public class MigrationDialog : SkinnedFormBase
    {
        private readonly Label lblMessage;
        private readonly Button btnLater;

        public MigrationDialog()
        {
            Caption = "Move to the New Sign-In";
            ClientSize = new Size(460 + Padding.Horizontal, 190 + TitleBar.Height + Padding.Vertical);
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(436, 100), Font = new Font("Microsoft Sans Serif", 10F) };
            var btnMigrate = new Button { Text = "Move Now", Location = new Point(244, 140), Size = new Size(100, 30), DialogResult = DialogResult.OK };
            btnLater = new Button { Location = new Point(350, 140), Size = new Size(100, 30), DialogResult = DialogResult.Cancel };
            contentPanel.Controls.AddRange(new Control[] { lblMessage, btnMigrate, btnLater });
            AcceptButton = btnMigrate;
            DeadlineExceeded = false;
        }

        /// <summary>
        /// Set by the caller before showing: past the deadline, moving is the only way to go on.
        /// </summary>
        public bool DeadlineExceeded
        {
            get { return btnLater.Text == "Exit"; }
            set
            {
                btnLater.Text = value ? "Exit" : "Later";
                lblMessage.Text = value
                    ? "Your organization has moved to the new workspace sign-in and its deadline has passed.\r\n\r\nMove your account now to go on using the program."
                    : "Your organization is moving to the new workspace sign-in.\r\n\r\nMove your account now, or choose Later to be asked at the next sign-in.";
            }
        }
    }
}
