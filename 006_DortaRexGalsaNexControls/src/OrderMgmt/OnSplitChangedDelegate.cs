using System;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// Raised by SplitRadioButtonSwitcher with the GUID of the split (part) of an order the user
    /// switched to.
    /// </summary>
    public delegate void OnSplitChangedDelegate(Guid splitGuid);
}
