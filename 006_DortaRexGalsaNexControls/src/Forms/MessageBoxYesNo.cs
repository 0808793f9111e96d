using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Yes/No question: the answer is DialogResult.Yes or DialogResult.No (closing the window answers No).
    /// </summary>
    public static class MessageBoxYesNo
    {
        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm)
        {
            return ShowMessageBox(caption, text, parentForm, MessageBoxIcon.Question);
        }

        public static DialogResult ShowMessageBox(string caption, string text, Form parentForm, MessageBoxIcon icon)
        {
            return MessageBoxOKCancel.ShowMessageBox(caption, text, parentForm, DialogResult.Yes, DialogResult.No, icon);
        }
    }
}
