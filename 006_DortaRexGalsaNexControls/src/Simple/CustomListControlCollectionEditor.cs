/*
 * Extends Telerik's list collection editor so that the item types offered for new entries include
 * CustomListDataItem as well as the base types.
 */
using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class CustomListControlCollectionEditor : Telerik.WinControls.UI.Design.RadListControlCollectionEditor
    {
        public CustomListControlCollectionEditor(Type itemType)
            : base(itemType)
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            var ar = base.CreateNewItemTypes();
            var newAr = new Type[ar.Length + 1];
            ar.CopyTo(newAr, 0);
            // Appended after the base types, which keep their order.
            newAr[ar.Length] = typeof(DortaRex.GalsaNex.Controls.Simple.CustomListDataItem);
            return newAr;
        }
    }
}
