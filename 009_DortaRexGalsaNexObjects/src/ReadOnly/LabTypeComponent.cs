/*
 * Represents one row of the LabTypeComponent table as a read-only object. NHibernate maps it field
 * by field through attributes with field access, so it writes the private fields directly. The
 * stored EntryType string is turned into ComponentTypes on first read and cached in _type.
 * RegisterState carries every field, the cache included, across serialization.
 */
using System;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly {

  [Serializable]
  [NHibernate.Mapping.Attributes.Class(0, Lazy = false, Table = "LabTypeComponent")]
  public class LabTypeComponent : ReadOnlyBase<LabTypeComponent> {
    #region Private

    /// <summary>
    /// The assigned generator means NHibernate never creates this key; the value comes from the Id
    /// column.
    /// </summary>
    [NHibernate.Mapping.Attributes.Id(Name = "_id", Access = "field", Column = "Id", Type = "Guid")]
    [NHibernate.Mapping.Attributes.Generator(1, Class = "assigned")]
    private Guid _id;

    [NHibernate.Mapping.Attributes.Property(2, Access = "field", Column = "LabTypeId", Type = "Guid")]
    private Guid _labTypeId;

    [NHibernate.Mapping.Attributes.Property(3, Access = "field", Column = "EntryName", Type = "String")]
    private string _entryName;

    [NHibernate.Mapping.Attributes.Property(4, Access = "field", Column = "EntryTitle", Type = "String")]
    private string _entryTitle;

    [NHibernate.Mapping.Attributes.Property(5, Access = "field", Column = "EntryType", Type = "String")]
    private string _entryType;

    /// <summary>
    /// Not mapped to any column; stays null until EntryType is first read and then holds the parsed
    /// value.
    /// </summary>
    private ComponentTypes? _type;

    [NHibernate.Mapping.Attributes.Property(6, Access = "field", Column = "ValueList", Type = "String")]
    private string _valueList;

    [NHibernate.Mapping.Attributes.Property(7, Access = "field", Column = "MinValue", Type = "Decimal")]
    private decimal _minValue;

    [NHibernate.Mapping.Attributes.Property(8, Access = "field", Column = "MaxValue", Type = "Decimal")]
    private decimal _maxValue;

    #endregion

    /// <summary>
    /// The object's identity is the row's Guid key, read through Id.
    /// </summary>
    protected override object GetIdValue() {
      return Id;
    }

    #region Properties

    public Guid LabTypeId { get { return _labTypeId; } }
    public string EntryName { get { return _entryName; } }
    public string EntryTitle { get { return _entryTitle; } }
    /// <summary>
    /// Parses only once and then caches the result; a string that does not parse yields the
    /// ComponentTypes.Unknown fallback passed to TryParse, and that fallback is cached too.
    /// </summary>
    public ComponentTypes EntryType { get { if (!_type.HasValue) {_type = _entryType.TryParse<ComponentTypes>(ComponentTypes.Unknown);} return _type.Value; } }
    public string ValueList { get { return _valueList; } }
    public decimal MinValue { get { return _minValue; } }
    public decimal MaxValue { get { return _maxValue; } }
    public Guid Id { get { return _id; } }

    #endregion

    /// <summary>
    /// Each key name must match on the sending and receiving side; _type goes along so a cached
    /// parse is not repeated after deserialization.
    /// </summary>
    protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)  {
    base.RegisterState(info, getState);
    GetOrSet<Guid>(info, "_id", ref _id, getState);
    GetOrSet<Guid>(info, "_labTypeId", ref _labTypeId, getState);
    GetOrSet<string>(info, "_entryName", ref _entryName, getState);
    GetOrSet<string>(info, "_entryTitle", ref _entryTitle, getState);
    GetOrSet<string>(info, "_entryType", ref _entryType, getState);
    GetOrSet<ComponentTypes?>(info, "_type", ref _type, getState);
    GetOrSet<string>(info, "_valueList", ref _valueList, getState);
    GetOrSet<decimal>(info, "_minValue", ref _minValue, getState);
    GetOrSet<decimal>(info, "_maxValue", ref _maxValue, getState);
  }
  }
}
