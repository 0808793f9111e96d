using System.Collections.Generic;

namespace DortaRex.GalsaNex.Controls.Dashboard
{
    /// <summary>
    /// What a period picker binds to: its entries and the names of their display and value members.
    /// </summary>
    public interface IComboBoxData
    {
        string DisplayMember { get; }

        string ValueMember { get; }

        IList<IComboBoxItem> Data { get; }
    }
}
