using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Enums;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Fills a combo box with the members of an enum (shown by their Description), selecting one.
    /// SelectedValue then reads and writes the enum value itself. A defaultText is shown for the
    /// selected (default) member instead of its description, as a "-- SELECT --" entry; members
    /// in blackList are left out.
    /// </summary>
    public static class ComboBoxHelper
    {
        private class EnumItem
        {
            public object Value { get; set; }
            public string Text { get; set; }
        }

        public static void BindEnum<T>(ComboBox combo, T selected, List<Enum> blackList) where T : struct
        {
            BindEnum(combo, selected, null, blackList);
        }

        public static void BindEnum<T>(ComboBox combo, T selected, string defaultText = null, List<Enum> blackList = null) where T : struct
        {
            combo.DataSource = null;
            combo.DisplayMember = nameof(EnumItem.Text);
            combo.ValueMember = nameof(EnumItem.Value);
            combo.DataSource = GetItems(Enum.GetValues(typeof(T)).Cast<T>(), selected, defaultText, blackList);
            combo.SelectedValue = selected;
        }

        public static void BindEnum<T>(RadDropDownList combo, T selected, List<Enum> blackList) where T : struct
        {
            BindEnum(combo, selected, null, blackList);
        }

        public static void BindEnum<T>(RadDropDownList combo, T selected, string defaultText = null, List<Enum> blackList = null) where T : struct
        {
            Bind(combo, GetItems(Enum.GetValues(typeof(T)).Cast<T>(), selected, defaultText, blackList), selected);
        }

        /// <summary>
        /// Only the values given are listed; a selected value not among them selects nothing.
        /// </summary>
        public static void BindEnum<T>(this RadDropDownList combo, IEnumerable<Enum> values, T selected) where T : struct
        {
            Bind(combo, GetItems(values.OfType<T>(), selected, null, null), selected);
        }

        private static void Bind<T>(RadDropDownList combo, List<EnumItem> items, T selected) where T : struct
        {
            combo.DataSource = null;
            combo.DisplayMember = nameof(EnumItem.Text);
            combo.ValueMember = nameof(EnumItem.Value);
            combo.DataSource = items;
            if (items.Any(i => i.Value.Equals(selected)))
            {
                combo.SelectedValue = selected;
            }
            else
            {
                combo.SelectedIndex = -1;
            }
        }

        private static List<EnumItem> GetItems<T>(IEnumerable<T> values, T selected, string defaultText, List<Enum> blackList) where T : struct
        {
            return values
                .Where(v => blackList == null || !blackList.Contains((Enum)(object)v))
                .Select(v => new EnumItem
                {
                    Value = v,
                    Text = defaultText != null && v.Equals(selected) ? defaultText : ((Enum)(object)v).Description()
                })
                .ToList();
        }
    }
}
