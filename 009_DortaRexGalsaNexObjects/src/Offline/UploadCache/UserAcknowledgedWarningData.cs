using System;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
  /// <summary>
  /// Cached acknowledgement that reuses the business info type; new instances start as new with
  /// version 1.
  /// </summary>
  public class UserAcknowledgedWarningData : UserAcknowledgedWarningInfo,
    ICachedItem
  {
    internal UserAcknowledgedWarningData()
    {
    }

    /// <summary>
    /// The copied acknowledgement time is given the Unspecified kind so later comparisons with
    /// local system times do not fail.
    /// </summary>
    public UserAcknowledgedWarningData(UserAcknowledgedWarningInfo warnInfo)
      : base(warnInfo)
    {
      //force this to be unspecified because it is being compared to system 
      //datetime which is unspecified and will error later
      AcknowledgedTime = DateTime.SpecifyKind(warnInfo.AcknowledgedTime, DateTimeKind.Unspecified);
    }

    #region Properties
    // __ GUID _______________
    public Guid GUID
    { get; set; }
    public int Version { get; set; } = 1;

    public bool IsNew { get; set; } = true;
    #endregion

    #region ICachedItem
    /// <summary>
    /// Filtered by the acknowledging user rather than by the record itself.
    /// </summary>
    public Guid FilterGUID
    {
      get { return UserId; }
    }
    /// <summary>
    /// Getter-only auto property with no initializer, so it is always false.
    /// </summary>
    public bool IsReadOnly { get; }
    #endregion
  }
}
