/*
 * Holds one lab component line of a patient's lab, read from a data reader row: the component id,
 * the raw and optional numeric result, the entry name and type, and whether a stored result
 * exists. DetailedResults formats the name and raw result for display, and RegisterState
 * serializes the fields.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly {

  [Serializable]
  public class PatientLabComponentInfo : ReadOnlyBase<PatientLabComponentInfo> {
    #region Constructors

    private PatientLabComponentInfo() { }

    public PatientLabComponentInfo(SafeDataReader dr) {
      _labTypeComponentId = dr.GetGuid("LabTypeComponentId");
      _numericResult = dr.IsDBNull("NumericResult") ? (decimal?)null : dr.GetDecimal("NumericResult");
      // HasResult comes from whether the result component id column is null, and it must be set
      // before the next line reads it; with no result, that id stays null.
      _hasResult = !dr.IsDBNull("PatientLabResultComponentId");
      _patientLabResultComponentId = !HasResult ? (Guid?)null : dr.GetGuid("PatientLabResultComponentId");
      _rawResult = dr.GetString("RawResult");
      _entryName = dr.GetString("EntryName");
      var entryTypeStr = dr.GetString("EntryType");
      // A string that does not parse falls back to ComponentTypes.Unknown.
      _entryType = entryTypeStr.TryParse(ComponentTypes.Unknown);
    }

    #endregion
    private Guid _labTypeComponentId;
    private decimal? _numericResult;
    private bool _hasResult;
    private Guid? _patientLabResultComponentId;
    private string _rawResult;
    private string _entryName;
    private ComponentTypes _entryType;
    #region Properties
    public Guid LabTypeComponentId { get {return _labTypeComponentId; } }
    public decimal? NumericResult { get {return _numericResult;} }
    public bool HasResult { get {return _hasResult;}}
    public Guid? PatientLabResultComponentId { get {return _patientLabResultComponentId;} }
    public string RawResult { get {return _rawResult;} }
    public string EntryName { get { return _entryName; } }
    public ComponentTypes EntryType { get { return _entryType; } }
    /// <summary>
    /// Joins with a colon and a space: EntryName A and RawResult 5 give "A: 5". string.Join treats
    /// a null element as empty.
    /// </summary>
    public string DetailedResults { get { return string.Join(": ", new string[] { EntryName, RawResult }); } }

    #endregion

    #region Common
    /// <summary>
    /// Identity is the lab type component id, not the result id, so a component with no stored
    /// result still has a key.
    /// </summary>
    protected override object GetIdValue() {return _labTypeComponentId;}
    #endregion
    
    #region шаг5 Serialization

    protected override void RegisterState(SerializationInfo info, bool getState = false) {
      base.RegisterState(info,getState);
      GetOrSet(info, "_labTypeComponentId", ref _labTypeComponentId, getState);
      GetOrSet(info, "_numericResult", ref _numericResult, getState);
      GetOrSet(info, "_hasResult", ref _hasResult, getState);
      GetOrSet(info, "_patientLabResultComponentId", ref _patientLabResultComponentId, getState);
      GetOrSet(info, "_rawResult", ref _rawResult, getState);
      GetOrSet(info, "_entryName", ref _entryName, getState);
      GetOrSet(info, "_entryType", ref _entryType, getState);
    }

    #endregion

  }
}
