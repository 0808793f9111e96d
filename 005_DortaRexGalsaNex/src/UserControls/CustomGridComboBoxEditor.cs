using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// The flag column's editor of the med check grid: a drop-down of the flag texts in use that
    /// also takes a text typed in (a new flag), which the grid keeps for the next rows.
    /// </summary>
    public class CustomGridComboBoxEditor : RadDropDownListEditor
    {
        public CustomGridComboBoxEditor(IEnumerable<string> items)
        {
            var element = (RadDropDownListEditorElement)EditorElement;
            element.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDown;
            element.DataSource = items.OrderBy(item => item).ToList();
        }
    }
}
