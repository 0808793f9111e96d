/*
 * Holds one wound assessment row read from a SafeDataReader: its id, wound id, status, completion
 * time and optional next due time, exposed through read-only properties and carried through
 * RegisterState.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
  /// <summary>
  /// One completed wound assessment row; the base type is parameterized with this class.
  /// </summary>
  [Serializable]
  public class WoundAssessmentInfo : ReadOnlyBase<WoundAssessmentInfo>
  {
    private Guid _id;
    private Guid _woundId;
    private WoundStatus _woundStatus;
    private DateTime _completedDateTime;
    private DateTime? _nextDueDateTime;

    private WoundAssessmentInfo() { }

    /// <summary>
    /// Expects the reader on a row with Id, PatientWoundId, WoundStatus, CompletedDateTime and
    /// NextDueDateTime columns.
    /// </summary>
    public WoundAssessmentInfo(SafeDataReader dr)
    {
      _id = dr.GetGuid("Id");
      _woundId = dr.GetGuid("PatientWoundId");
      // The status comes as text and is parsed into the enum, with WoundStatus.Undefined passed as
      // the fallback value.
      _woundStatus = EnumExtensions.TryParse<WoundStatus>(dr.GetString("WoundStatus"),WoundStatus.Undefined);
      _completedDateTime = dr.GetDateTime("CompletedDateTime");
      // A missing next due time stays null rather than taking a default date.
      _nextDueDateTime = dr.GetDateTimeOrNull("NextDueDateTime");
    }



    public Guid Id
    {
      get { return _id; }
    }

    public Guid WoundId
    {
      get { return _woundId; }
    }

    public WoundStatus WoundStatus
    {
      get { return _woundStatus; }
    }

    public DateTime CompletedDateTime
    {
      get { return _completedDateTime; }
    }

    public DateTime? NextDueDateTime
    {
      get { return _nextDueDateTime; }
    }

    /// <summary>
    /// Identity comes from the assessment Id, not the wound Id, so two assessments of one wound
    /// stay distinct.
    /// </summary>
    protected override object GetIdValue()
    {
      return Id;
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_woundId", ref _woundId, getState);
      GetOrSet(info, "_woundStatus", ref _woundStatus, getState);
      GetOrSet(info, "_completedDateTime", ref _completedDateTime, getState);
      GetOrSet(info, "_nextDueDateTime", ref _nextDueDateTime, getState);
    }
  }
}
