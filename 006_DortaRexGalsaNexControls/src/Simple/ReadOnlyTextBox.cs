using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    //USED: Support of ReadOnly mode for RadTextBox controls
    //Implemented as some  boiler plate code that wraps RadTextBox class of Telerik framework
    public partial class ReadOnlyTextBox : RadTextBox
    {
        public ReadOnlyTextBox()
        {
            base.ReadOnly = true;
            BackColor = SystemColors.Control;
            this.TextBoxElement.Border.ForeColor = SystemColors.ControlDark;
        }

        [DefaultValue(true)]
        public new bool ReadOnly
        {
            // There is no setter, so callers can't turn read-only mode off.
            get { return base.ReadOnly; }
        }

        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Empty text disables the box, so the disabled look shows that there is no value.
                Enabled =  !string.IsNullOrEmpty(base.Text);
            }
        }
    }
}
