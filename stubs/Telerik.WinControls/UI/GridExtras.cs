// Stands in for Telerik's WinForms controls (Telerik.WinControls.UI, .Data): the grid's groups,
// group-by expressions, conditional formatting, relations and cell editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    public class Group<T> : IEnumerable<T>
    {
        public Group(object key, IList<T> items) { Key = key; Items = items; }
        public object Key { get; }
        public IList<T> Items { get; }
        public int ItemCount => Items.Count;
        public T this[int index] => Items[index];
        public virtual string Header { get; set; }
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Telerik.WinControls.UI
{
    public class DataGroup : Group<GridViewRowInfo>
    {
        public DataGroup(object key, GroupDescriptor groupDescriptor, IList<GridViewRowInfo> items) : base(key, items) { GroupDescriptor = groupDescriptor; }
        public GroupDescriptor GroupDescriptor { get; }
        public GridViewGroupRowInfo GroupRow { get; internal set; }
        public int Level { get; internal set; }
    }

    /// <summary>Orders groups by their key, in the direction of the group's first sort name.</summary>
    public class GroupComparer : IComparer<Group<GridViewRowInfo>>
    {
        public int Compare(Group<GridViewRowInfo> x, Group<GridViewRowInfo> y)
        {
            int c = GridViewTemplate.CompareValues(x?.Key, y?.Key);
            return (x as DataGroup)?.GroupDescriptor?.GroupNames.FirstOrDefault()?.Direction == ListSortDirection.Descending ? -c : c;
        }
    }

    /// <summary>"Field format '{1}' GroupBy Field": groups by Field with the given header format.</summary>
    public class GridGroupByExpression : GroupDescriptor
    {
        public GridGroupByExpression(string expression)
        {
            Expression = expression;
            var format = Regex.Match(expression, @"format\s+'([^']*)'", RegexOptions.IgnoreCase);
            if (format.Success) Format = format.Groups[1].Value;
            // Only one group-by field is read, because the pattern stops at the first comma or
            // space. A list such as "GroupBy A, B" therefore groups by A alone in this stub,
            // unlike Telerik, which groups by each field listed.
            var groupBy = Regex.Match(expression, @"GroupBy\s+\[?([\w.]+)\]?(\s+(ASC|DESC))?", RegexOptions.IgnoreCase);
            if (groupBy.Success)
                GroupNames.Add(new SortDescriptor(groupBy.Groups[1].Value,
                    groupBy.Groups[3].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase) ? ListSortDirection.Descending : ListSortDirection.Ascending));
        }

        public string Expression { get; }
    }

    public class GroupSummaryEvaluationEventArgs : EventArgs
    {
        public GroupSummaryEvaluationEventArgs(object value, DataGroup group, string formatString, object context)
        {
            Value = value; Group = group; FormatString = formatString; Context = context;
        }

        public object Value { get; set; }
        public DataGroup Group { get; }
        public string FormatString { get; set; }
        public object Context { get; }
        public object SummaryItem => null;
    }

    public delegate void GroupSummaryEvaluationEventHandler(object sender, GroupSummaryEvaluationEventArgs e);

    public enum ConditionTypes { None, Equal, NotEqual, StartsWith, EndsWith, Contains, NotContains, Greater, GreaterOrEqual, Less, LessOrEqual, Between, NotBetween }

    /// <summary>Colours the cell (or its whole row) whose value meets the condition.</summary>
    public class ConditionalFormattingObject
    {
        public ConditionalFormattingObject() { }

        public ConditionalFormattingObject(string name, ConditionTypes type, string value1, string value2, bool applyToRow)
        {
            Name = name; ConditionType = type; TValue1 = value1; TValue2 = value2; ApplyToRow = applyToRow;
        }

        public string Name { get; set; }
        public ConditionTypes ConditionType { get; set; }
        public string TValue1 { get; set; }
        public string TValue2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool ApplyOnSelectedRows { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public Color RowBackColor { get; set; }
        public Color RowForeColor { get; set; }
        public Color CellBackColor { get; set; }
        public Color CellForeColor { get; set; }
        public Font RowFont { get; set; }
        public Font CellFont { get; set; }

        internal bool Matches(object value)
        {
            if (!Enabled) return false;
            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            int Compare(string other)
            {
                if (value == null) return -1;
                try
                {
                    var converter = TypeDescriptor.GetConverter(value.GetType());
                    var typed = converter.ConvertFromString(null, CultureInfo.CurrentCulture, other);
                    if (value is IComparable c) return c.CompareTo(typed);
                }
                catch (Exception) { }
                return string.Compare(text, other, StringComparison.CurrentCultureIgnoreCase);
            }
            switch (ConditionType)
            {
                case ConditionTypes.Equal: return Compare(TValue1) == 0;
                case ConditionTypes.NotEqual: return Compare(TValue1) != 0;
                case ConditionTypes.StartsWith: return text.StartsWith(TValue1 ?? "", StringComparison.CurrentCultureIgnoreCase);
                case ConditionTypes.EndsWith: return text.EndsWith(TValue1 ?? "", StringComparison.CurrentCultureIgnoreCase);
                case ConditionTypes.Contains: return text.IndexOf(TValue1 ?? "", StringComparison.CurrentCultureIgnoreCase) >= 0;
                case ConditionTypes.NotContains: return text.IndexOf(TValue1 ?? "", StringComparison.CurrentCultureIgnoreCase) < 0;
                case ConditionTypes.Greater: return Compare(TValue1) > 0;
                case ConditionTypes.GreaterOrEqual: return Compare(TValue1) >= 0;
                case ConditionTypes.Less: return Compare(TValue1) < 0;
                case ConditionTypes.LessOrEqual: return Compare(TValue1) <= 0;
                case ConditionTypes.Between: return Compare(TValue1) >= 0 && Compare(TValue2) <= 0;
                case ConditionTypes.NotBetween: return Compare(TValue1) < 0 || Compare(TValue2) > 0;
                default: return false;
            }
        }
    }

    public class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parentTemplate) { ParentTemplate = parentTemplate; }
        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate) : this(parentTemplate) { ChildTemplate = childTemplate; }
        public GridViewTemplate ParentTemplate { get; }
        public GridViewTemplate ChildTemplate { get; set; }
        public string RelationName { get; set; }
        public List<string> ParentColumnNames { get; } = new List<string>();
        public List<string> ChildColumnNames { get; } = new List<string>();

        /// <summary>The child template's rows whose child columns hold the parent row's values.</summary>
        internal IEnumerable<GridViewRowInfo> ChildRowsOf(GridViewRowInfo parent)
            => ChildTemplate?.Rows.Where(child => ParentColumnNames.Zip(ChildColumnNames, (p, c) => (p, c))
                .All(pair => ListBinding.SameValue(parent.ValueOf(pair.p), child.ValueOf(pair.c)))) ?? Enumerable.Empty<GridViewRowInfo>();
    }

    public class GridViewRelationCollection : Collection<GridViewRelation> { }

    public interface IValueEditor : IInputEditor { }

    /// <summary>The numeric editor: a typed value is read as ValueType, rounded to DecimalPlaces and kept within MinValue..MaxValue.</summary>
    public class GridSpinEditor : BaseGridEditor
    {
        public decimal Step { get; set; } = 1;
        public int DecimalPlaces { get; set; }
        public decimal MinValue { get; set; } = decimal.MinValue;
        public decimal MaxValue { get; set; } = decimal.MaxValue;
        public Type ValueType { get; set; } = typeof(decimal);

        internal override object Convert(object value)
        {
            if (value == null || value is string s && string.IsNullOrWhiteSpace(s)) return null;
            if (!decimal.TryParse(System.Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out var number)) return null;
            number = Math.Max(MinValue, Math.Min(MaxValue, Math.Round(number, DecimalPlaces)));
            return System.Convert.ChangeType(number, Nullable.GetUnderlyingType(ValueType) ?? ValueType, CultureInfo.CurrentCulture);
        }
    }

    public class GridGroupExpanderCellElement : GridCellElement
    {
        public GridGroupExpanderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
        public RadElement Expander { get; } = new LightVisualElement();
    }

    public class GridDetailViewCellElement : GridCellElement
    {
        public GridDetailViewCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
    }
}
