/*
 * Read-only choice for a report parameter: a title with its stored value, mapped to
 * tblReportParameterValue. NHibernate fills the fields through field access, and RegisterState
 * carries them through serialization; no property sets them. ReportParameterValues loads these
 * objects for a parameter by its Guid.
 */
using System;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  [Serializable]
  [Class(Table = "tblReportParameterValue", Lazy = false)]
  public class ReportParameterValue : ReadOnlyBase<ReportParameterValue>
  {
    #region Constants, Enums and Constructors

    /// <summary>
    /// Primary key, which GetIdValue returns as this object's identity.
    /// </summary>
    [Id(1, Name = "_guid", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid",
      Access = "field")]
    [Generator(2, Class = "guid.comb")] private Guid _guid;

    [Property(Column = "Title", Type = "String", Length = 100, Access = "field")] 
    private string _title;

    /// <summary>
    /// The mapping allows up to 4000 characters here, against 100 for Title.
    /// </summary>
    [Property(Column = "Value", Type = "String", Length = 4000, Access = "field")] 
    private string _value;

    /// <summary>
    /// This constructor is requied by both the data access and serialization
    /// to allow the object to be created. This constructor should not be removed.
    /// </summary>
    protected ReportParameterValue()
    {
    }

    #endregion

    #region Properties

    public string Title
    {
      get { return _title; }
    }

    public string Value
    {
      get { return _value; }
    }

    #endregion

    #region Overrides

    protected override object GetIdValue()
    {
      return _guid;
    }

    #endregion

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_guid", ref _guid, getState);
      GetOrSet(info, "_title", ref _title, getState);
      GetOrSet(info, "_value", ref _value, getState);
    }
  }
}
