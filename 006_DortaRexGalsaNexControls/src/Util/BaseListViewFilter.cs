using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Represents a filter construct with a List View and the filter that represents it.
    /// </summary>
    internal class BaseListViewFilter<TControl> where TControl : Control
    {
        public TControl Control
        {
            get; set;
        }
        /// <summary>
        /// LoadData returns object, so each caller casts the result to the type its control
        /// expects.
        /// </summary>
        public Func<object> LoadData { get; set; }
        public Guid? SelectedItem
        {
            get; set;
        }
    }

}
