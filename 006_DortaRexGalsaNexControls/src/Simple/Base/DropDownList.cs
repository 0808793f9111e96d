using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple.Base
{
    /// <summary>
    /// A drop-down list of objects of one type, bound to a list of them: SelectedItem and Items
    /// are typed.
    /// </summary>
    public class DropDownList<T> : ComboBox where T : class
    {
        public DropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Lists the items, showing displayMember and valued by valueMember; the list is rebuilt
        /// and nothing stays selected but the first item.
        /// </summary>
        public void InitDataSource(IEnumerable<T> data, string displayMember, string valueMember)
        {
            DataSource = null;
            DisplayMember = displayMember;
            ValueMember = valueMember;
            DataSource = data == null ? new List<T>() : data.ToList();
        }

        public new IEnumerable<T> Items
        {
            get { return base.Items.Cast<object>().OfType<T>(); }
        }

        public new T SelectedItem
        {
            get { return base.SelectedItem as T; }
            set
            {
                if (value == null)
                {
                    SelectedIndex = -1;
                }
                else
                {
                    base.SelectedItem = value;
                }
            }
        }
    }
}
