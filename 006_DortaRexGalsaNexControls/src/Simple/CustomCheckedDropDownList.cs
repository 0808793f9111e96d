/*
 * Extends the checked drop-down list with a popup that the user can resize, a Reset that clears
 * both the checked tokens and the items, and a Validate that closes typed text with a ';'
 * separator.
 */
using System.Drawing;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public partial class CustomCheckedDropDownList : RadCheckedDropDownList
    {
        public CustomCheckedDropDownList()
        {
        }

        //this Function makes DropDown resizable.
        protected override void OnLoad(Size desiredSize)
        {
            base.OnLoad(desiredSize);
            // The first child of the popup's sizing-grip layout is taken as the grip and made
            // visible and paintable, with resizing from the bottom-right corner.
            var elem = Popup.SizingGripDockLayout.Children[0] as SizeGripElement;
            elem.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            elem.SizingMode = SizingMode.RightBottom;
            elem.ShouldPaint = true;
        }

        public void Reset()
        {
            // The token list in the autocomplete box is cleared first, then the items themselves.
            CheckedDropDownListElement.AutoCompleteEditableAreaElement.AutoCompleteTextBox.CheckedAutoCompleteBoxListElement.Items.Clear();
            this.Items.Clear();
        }

        public void Validate()
        {
            var text = this.Text;
            if (string.IsNullOrEmpty(text))
                return;
            var edit = CheckedDropDownListElement.AutoCompleteEditableAreaElement.AutoCompleteTextBox;
            var inputText = edit.Text;
            if (string.IsNullOrEmpty(inputText))
                return;
            // A ';' is appended only when the list text is non-empty, the typed text is non-empty
            // and the text does not already end with ';'; for example, "A;B" gets "A;B;".
            if (text.LastIndexOf(';') != text.Length - 1)
                edit.Text = edit.Text + ";";
        }
    }
}
