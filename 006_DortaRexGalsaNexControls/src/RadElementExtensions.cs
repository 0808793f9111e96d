/*
 * Shows a Rad element when visible is true and collapses it, rather than hiding it, when false.
 */
using System.Windows.Forms;
using Telerik.WinControls;

namespace DortaRex.GalsaNex.Controls
{
	public static class RadElementExtensions
	{
		public static void SetVisible(this RadElement @this, bool visible)
		{
			@this.Visibility = visible ? ElementVisibility.Visible : ElementVisibility.Collapsed;
		}
	}
}
