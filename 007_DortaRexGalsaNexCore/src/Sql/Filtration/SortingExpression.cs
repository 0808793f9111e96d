using System;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
#if ClientApp || ServerApp
  [Serializable]
  public sealed class SortingExpression : MobileObject, ISortingExpression
  {
    private MobileDictionary<Columns, SortOrder> _sortingColumns = new MobileDictionary<Columns, SortOrder>();

    public static ISortingExpression Create(Columns column, SortOrder order = SortOrder.Asc)
    {
      return new SortingExpression { _sortingColumns = { { column, order } } };
    }

    public void AddSorting(Columns column, SortOrder order = SortOrder.Asc)
    {
      _sortingColumns[column] = order;
    }

    public ISortingExpression ThenBy(Columns column, SortOrder order = SortOrder.Asc)
    {
      AddSorting(column, order);
      return this;
    }

    public string CompileToString()
    {
      if (_sortingColumns.Count == 0)
        return string.Empty;

      return string.Join(", ", _sortingColumns.Select(c => $"{c.Key.AsString()} {c.Value.AsString()}"));
    }

    public override string ToString()
    {
      return CompileToString();
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      // Private fields section

      GetOrSet(info, nameof(_sortingColumns), ref _sortingColumns, getState);
    }
  }
#endif
}
