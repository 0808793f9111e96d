/*
 * Read-only description of one input a report accepts, mapped by NHibernate attributes to
 * tblReportParameter. The data layer sets the fields through field access, and RegisterState sets
 * them on deserialization; no property setter exists. ParameterValues loads the allowed choices
 * from the current facility and caches them. Behavior picks the input control from AllowUserValue
 * and the ParameterType text.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  [Serializable]
  [Class(Table = "tblReportParameter", Lazy=false)]
  public class ReportParameter : ReadOnlyBase<ReportParameter>
  {
    /// <summary>
    /// Kind of input control used to edit a parameter, chosen by Behavior.
    /// </summary>
    public enum ParameterBehavior
    {
      YesNoComboBox,
      TextBox,
      NumericTextBox,
      ComboBox
    }

    #region Constants, Enums and Constructors

    /// <summary>
    /// Primary key. The guid.comb generator assigns it on insert while the field is still the empty
    /// Guid.
    /// </summary>
    [Id(1, Name = "_guid", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid",
      Access = "field")]
    [Generator(2, Class = "guid.comb")] private Guid _guid;

    [Property(Column = "ReportGUID", Type = "Guid", Access = "field")] 
    private Guid _reportGUID;

    [Property(Column = "ParameterName", Type = "String", Length = 100, Access = "field")] 
    private string _parameterName;

    [Property(Column = "ParameterTitle", Type = "String", Length = 100, Access = "field")] 
    private string _parameterTitle;

    [Property(Column = "ParameterType", Type = "String", Length = 20, Access = "field")] 
    private string _parameterType;

    [Property(Column = "DefaultValue", Type = "String", Length = 4000, Access = "field")] 
    private string _defaultValue;

    [Property(Column = "AllowUserValue", Type = "Boolean", Length = 100, Access = "field")] 
    private bool _allowUserValue;

    /// <summary>
    /// Not mapped to a column; ParameterValues fills it on first use.
    /// </summary>
    private ReportParameterValues _parameterValues;

    #endregion

    #region Cons

    /// <summary>
    /// This constructor is requied by both the data access and serialization
    /// to allow the object to be created. This constructor should not be removed.
    /// </summary>
    protected ReportParameter()
    {
    }


    #endregion

    #region Properties

    public string ParameterName
    {
      get { return _parameterName; }
    }

    public string ParameterTitle
    {
      get { return _parameterTitle; }
    }

    public string ParameterType
    {
      get { return _parameterType; }
    }

    public string DefaultValue
    {
      get { return _defaultValue; }
    }

    public bool AllowUserValue
    {
      get { return _allowUserValue; }
    }

    #endregion

    #region Navigational Properties

    public Guid Guid
    {
      get { return _guid; }
    }

    #endregion

    #region Behavioral Properties

    /// <summary>
    /// Cached after the first non-null result, so later reads return the same list even if the
    /// current facility changes. A null result is not cached, and the next read loads again.
    /// </summary>
    public ReportParameterValues ParameterValues
    {
      get
      {
        // Read on every access, even when the cached list is returned.
        var facility = EnvironmentInfo.CurrentFacility;
        return _parameterValues ?? (_parameterValues = facility.GetReportParameterValues(_guid));
      }
    }

    public ParameterBehavior Behavior
    {
      get
      {
        // Without user entry the value is always picked from a list, whatever its type.
        if (!_allowUserValue)
          return ParameterBehavior.ComboBox;

        // Compared ignoring case, so "Bool" gives YesNoComboBox. A null _parameterType throws
        // NullReferenceException here.
        if (_parameterType.Equals("bool", StringComparison.InvariantCultureIgnoreCase))
          return ParameterBehavior.YesNoComboBox;

        if (_parameterType.Equals("string", StringComparison.InvariantCultureIgnoreCase))
          return ParameterBehavior.TextBox;

        if (_parameterType.Equals("int", StringComparison.InvariantCultureIgnoreCase))
          return ParameterBehavior.NumericTextBox;

        // Reached when user entry is allowed but the type is none of bool, string or int, for
        // example "date".
        throw new NotImplementedException(String.Format("Not implemented for type '{0}'", _parameterType));
      }
    }

    #endregion

    protected override object GetIdValue()
    {
      return _guid;
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_guid", ref _guid, getState);
      GetOrSet(info, "_reportGUID", ref _reportGUID, getState);
      GetOrSet(info, "_parameterName", ref _parameterName, getState);
      GetOrSet(info, "_parameterTitle", ref _parameterTitle, getState);
      GetOrSet(info, "_parameterType", ref _parameterType, getState);
      GetOrSet(info, "_defaultValue", ref _defaultValue, getState);
      GetOrSet(info, "_allowUserValue", ref _allowUserValue, getState);
      // The cached choice list is registered too, so it travels with the object if already loaded.
      GetOrSet(info, "_parameterValues", ref _parameterValues, getState);
    }
  }
}
