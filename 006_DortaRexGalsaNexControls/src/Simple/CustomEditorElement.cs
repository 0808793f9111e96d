using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    /// <summary>
    /// The element of a CustomDropDownList; callers that reach the list through its element (the
    /// popup's owner element) refresh the box's text with SynchronizeText.
    /// </summary>
    public class CustomEditorElement : RadDropDownListElement
    {
        private readonly CustomDropDownList _owner;

        public CustomEditorElement(CustomDropDownList owner)
        {
            _owner = owner;
        }

        public void SynchronizeText()
        {
            _owner.SynchronizeText();
        }
    }
}
