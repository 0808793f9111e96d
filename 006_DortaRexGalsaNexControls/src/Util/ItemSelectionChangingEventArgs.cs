/*
 * Cancellable event arguments carrying an item's index, its proposed selection value and its
 * current one; ToString lists all three.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Util
{
    public class ItemSelectionChangingEventArgs : CancelEventArgs
    {
        public int Index { get; private set; }
        public bool NewValue { get; private set; }
        public bool CurrentValue { get; private set; }

        public ItemSelectionChangingEventArgs(int index, bool newValue, bool currentValue)
        {
            Index = index;
            NewValue = newValue;
            CurrentValue = currentValue;
        }

        public override string ToString()
        {
            return $"Index={Index}, NewValue={NewValue}, CurrentValue={CurrentValue}";
        }
    }
}
