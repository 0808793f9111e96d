/*
 * Builds the visual element for a group row in the detailed list view and adds a three-state check
 * box beside the group text. Clicking the box writes its state into the group's data.
 * SynchronizeProperties copies the data's state back to the box with the handler detached, so the
 * two directions cannot feed each other.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    internal class CustomVisualGroupItem : DetailListViewGroupVisualItem
    {
        private ListViewItemCheckbox checkBox;

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // The 16-pixel negative left margin pulls the box into the 16-pixel left padding set
            // next, placing it left of the group text.
            this.checkBox = new ListViewItemCheckbox
            {
                Alignment = ContentAlignment.MiddleLeft,
                MaxSize = new Size(16, 16),
                Margin = new Padding(-16, 0, 0, 0),
                IsThreeState = true
            };
            this.Padding = new Padding(16, 0, 0, 0);
            this.Children.Add(this.checkBox);
            this.checkBox.ToggleStateChanged += checkBox_ToggleStateChanged;
        }

        private void checkBox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Data can be null while the element is not bound to a group, so the click is then
            // ignored.
            if (this.Data != null)
            {
                this.SuspendPropertyNotifications();
                // For a CustomListViewGroupItem, this assignment sets every item in the group.
                this.Data.CheckState = args.ToggleState;
                this.ResumePropertyNotifications();
            }
        }

        protected override void SynchronizeProperties()
        {
            base.SynchronizeProperties();
            // The handler is detached while the box is refreshed from the data, so the refresh is
            // not written back to Data.
            this.checkBox.ToggleStateChanged -= checkBox_ToggleStateChanged;
            this.checkBox.ToggleState = this.Data.CheckState;
            this.checkBox.ToggleStateChanged += checkBox_ToggleStateChanged;
        }

        protected override System.Type ThemeEffectiveType
        {
            get
            {
                // Reports the base element type so this element takes the theme styling of
                // DetailListViewGroupVisualItem.
                return typeof(DetailListViewGroupVisualItem);
            }
        }
    }
}
