/*
 * Editable stored default value for one report parameter within one organization, mapped to
 * tblReportParameterDefault. New instances come from CreateChild, which creates the object through
 * the data portal, marks it as a child and sets its organization, report and parameter links.
 * After that only Value can change, through SetPropertyValue. DataPortal_Create is overridden with
 * an empty body.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.PrintReportParameters
{
  [Serializable]
  [Class(Table = "tblReportParameterDefault", Lazy=false)]
  public class ReportParameterDefault : BusinessBase<ReportParameterDefault>
  {
    #region Constants, Enums and Constructors

    /// <summary>
    /// Stays Guid.Empty until saved, when guid.comb assigns it, so every unsaved instance reports
    /// Guid.Empty from GetIdValue.
    /// </summary>
    [Id(1, Name = "_guid", Column = "GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Type = "Guid",
      Access = "field")]
    [Generator(2, Class = "guid.comb")] 
    private Guid _guid;

    [Property(Column = "OrganizationGUID", Type = "Guid", Access = "field")] 
    private Guid _organizationGUID;

    [Property(Column = "ReportGUID", Type = "Guid", Access = "field")] 
    private Guid _reportGUID;

    [Property(Column = "ParameterGUID", Type = "Guid", Access = "field")] 
    private Guid _parameterGuid;

    [Property(Column = "Value", Type = "String", Length = 4000, Access = "field")] 
    private string _value;

    internal ReportParameterDefault()
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Value is the only settable member; the links fixed by CreateChild have no setters.
    /// </summary>
    public string Value
    {
      get { return _value; }
      set { SetPropertyValue(ref _value, value, "Value"); }
    }

    #endregion

    #region Navigational Properties

    public Guid ParameterGuid
    {
      get { return _parameterGuid; }
    }

    #endregion

    public static ReportParameterDefault CreateChild(Guid organiztionGUID, Guid reportGUID, Guid parameterGUID)
    {
      var child = DataPortal.Create<ReportParameterDefault>();
      // The object is marked as a child before being returned, ready to be added to a parent list.
      child.MarkAsChild();
      // Links are written straight to the fields, not through SetPropertyValue like Value.
      child._organizationGUID = organiztionGUID;
      child._reportGUID = reportGUID;
      child._parameterGuid = parameterGUID;
      return child;
    }

    #region Overrides

    protected override object GetIdValue()
    {
      return _guid;
    }


    protected override void DataPortal_Create()
    {
    }

    #endregion

    /// <summary>
    /// All five mapped fields are registered, so the links and the value survive serialization.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_guid", ref _guid, getState);
      GetOrSet(info, "_organizationGUID", ref _organizationGUID, getState);
      GetOrSet(info, "_reportGUID", ref _reportGUID, getState);
      GetOrSet(info, "_parameterGuid", ref _parameterGuid, getState);
      GetOrSet(info, "_value", ref _value, getState);
    }
  }
}
