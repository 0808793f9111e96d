using System.Drawing;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    /// <summary>
    /// A group header cell with a check box before the group's text; ticking or clearing it raises
    /// GroupCheckboxStateChanged with the new state, for the owner to apply to the group's rows.
    /// </summary>
    public class CheckboxGridGroupContentCellElement : GridGroupContentCellElement
    {
        private readonly RadCheckBoxElement _checkBox = new RadCheckBoxElement();

        public event StateChangedEventHandler GroupCheckboxStateChanged;

        public CheckboxGridGroupContentCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            Children.Add(_checkBox);
            _checkBox.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(RadCheckBoxElement.ToggleState))
                {
                    GroupCheckboxStateChanged?.Invoke(this, new StateChangedEventArgs(_checkBox.ToggleState));
                }
            };
        }
    }

    /// <summary>
    /// The same group header cell, its text kept at the left beside the check box.
    /// </summary>
    public class CheckboxGridGroupLeftAlignedContentCellElement : CheckboxGridGroupContentCellElement
    {
        public CheckboxGridGroupLeftAlignedContentCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            TextAlignment = ContentAlignment.MiddleLeft;
        }
    }
}
