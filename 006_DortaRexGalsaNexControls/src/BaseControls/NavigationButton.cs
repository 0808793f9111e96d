/*
 * Button that always tells the base class it is not the default button, whatever value the form
 * passes, so it never takes the default-button look; painting is left to the base Button.
 */
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    public class NavigationButton : Button
    {
        public NavigationButton()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public override void NotifyDefault(bool value)
        {
            base.NotifyDefault(false);
        }

        private void InitializeComponent()
        {

        }
    }
}
