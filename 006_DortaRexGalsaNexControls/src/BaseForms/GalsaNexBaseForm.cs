using System.Drawing;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.BaseForms
{
    /// <summary>
    /// Base of the application's own borderless windows: a shaped form drawn with the skin's
    /// border colour. SkinnedFormBase adds the title bar and content panel of the dialogs.
    /// </summary>
    public class GalsaNexBaseForm : ShapedForm
    {
        /// <summary>
        /// The colour of the skin: window borders and the frame around a dialog's content.
        /// </summary>
        public static readonly Color SkinColor = Color.FromArgb(73, 80, 87);

        public GalsaNexBaseForm()
        {
            BorderColor = SkinColor;
        }
    }
}
