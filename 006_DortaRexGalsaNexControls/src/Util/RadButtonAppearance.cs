using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Looks shared by the image buttons of the result rows and note popups.
    /// </summary>
    public static class RadButtonAppearance
    {
        /// <summary>
        /// Hides the button's border and fill, so only its image shows on the parent's background.
        /// </summary>
        public static void MakeFlat(this RadButton button)
        {
            button.ButtonElement.ShowBorder = false;
            button.ButtonElement.ButtonFillElement.Visibility = ElementVisibility.Collapsed;
            button.BackColor = Color.Transparent;
        }
    }
}
