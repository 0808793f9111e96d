/*
 * Keeps the caret in a masked edit box from landing past the characters already typed. Both
 * entering the control and a mouse click in its inner text box call AdjustCursorPosition, which
 * moves the caret back to the end of the typed input when it is further right.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class CustomMaskedEditBox : RadMaskedEditBox
    {
        public CustomMaskedEditBox()
        {
            // The handler is attached to the inner text item, because that is where mouse clicks
            // happen.
            MaskedEditBoxElement.TextBoxItem.MouseUp += this.TextBoxItem_MouseUp;
            Enter += CustomMaskedEditBox_Enter;
        }


        private void CustomMaskedEditBox_Enter(object sender, EventArgs e)
        {
            var editBox = (RadMaskedEditBox)sender;
            AdjustCursorPosition(editBox);
        }

        //Bugfix fo RadMaskedEditBox of Telerik framework
        private void TextBoxItem_MouseUp(object sender, MouseEventArgs e)
        {
            //when going to fast from one control to another in Masked editors, cursor startig disapear.
            //based on http://www.telerik.com/community/forums/winforms/maskededitbox/text-box-cursor-disappear-after-moving-to-another-winform.aspx (15.07.2013)
            RadMaskedEditBox editBox = (RadMaskedEditBox)((RadHostItem)sender).ElementTree.Control;
            AdjustCursorPosition(editBox);
        }


        private void AdjustCursorPosition(RadMaskedEditBox editBox)
        {
            int getStringValueLength()
            {
                // An empty value gives 0, so the caret goes to the start of an empty mask.
                if ((this.Value?.ToString()?.Length ?? 0) == 0)
                    return 0;
                // The first '_' is taken as the first unfilled mask position; with Text "12_-__"
                // that is index 2.
                var stringWithoutMask = this.Text.IndexOf('_');
                if (stringWithoutMask >= 0)
                    return stringWithoutMask;
                return this.Text.Length;
            }
            int index = editBox.SelectionStart;
            int maxIndex = getStringValueLength();

            // The caret moves left only: with SelectionStart 5 and limit 2 it becomes 2, while 1
            // stays 1.
            editBox.SelectionStart = index < maxIndex ? index : maxIndex;
        }
    }
}
