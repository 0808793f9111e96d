using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Yes/No/Cancel question, as asked before leaving unsaved changes: Yes, No, or Cancel (also when
    /// the window is closed).
    /// </summary>
    public static class MessageBoxYesNoCancel
    {
        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm)
        {
            return MessageBoxOKCancel.ShowMessageBox(caption, text, parentForm, DialogResult.Yes, DialogResult.No,
                                                     DialogResult.Cancel, MessageBoxIcon.Question, 0);
        }
    }
}
