using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    /// <summary>
    /// Base's translation of glossary terms ("$(Cart)") called on a form or control itself.
    /// </summary>
    public static class LocalizationExtensions
    {
        public static void LocalizeForm(this Form form, RadTitleBar titleBar = null)
        {
            Base.LocalizeForm(form, titleBar);
        }

        public static void LocalizeControl(this Control control)
        {
            Base.LocalizeControl(control);
        }
    }
}
