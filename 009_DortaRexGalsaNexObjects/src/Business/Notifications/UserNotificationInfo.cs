/*
 * Holds one notification's details, read from a data row, for showing to the logged-in user and
 * acting on it. The row constructor fills the fields, and leaves optional columns at their default
 * values when the reader returns null for them. ReloadValues copies changeable state from a
 * freshly loaded instance, so this one keeps its Id. Dismiss and DismissAll stamp the
 * acknowledgement fields locally, and then they and PostComment hand the object to
 * UpdateNotificationCommand. RegisterState carries every field through serialization.
 */
using System;
using System.ComponentModel;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Notifications
{
  /// <summary>
  /// This is a simple non-persisteble business object that is similar to regular notification objects
  ///   in how it stores the details of notifications, but it doesn't link itself to one for Record Of Notifications.
  /// 
  /// The Guid being used as the ID, is the Id for the actual Notification, not the ROW Id for the RowofNotification table.
  /// </summary>
  [Serializable]
  public class UserNotificationInfo : BusinessBase<UserNotificationInfo>
  {
    #region Fields

    /// <summary>
    /// Empty string by default from the row constructor, and null from the parameterless one.
    /// </summary>
    private string _sourceServer;

    private Guid _id;
    private Guid _notificationRuleId;
    private DateTime _rowTimeStampUTC;
    private Guid _contactGuid;
    private string _message;
    private int _priority;
    /// <summary>
    /// This and the other optional date and Guid fields hold DateTime.MinValue or Guid.Empty when
    /// the row value was null.
    /// </summary>
    private DateTime _firstViewedByContactUTC;
    private bool _acknowledged;
    private Guid _acknowledgedByContactGuid;
    private DateTime _acknowledgedTimeStampUTC;
    private DateTime _autoExpireDateTimeUTC;
    private int _increment;
    private DateTime _lastIncrementTimeStampUTC;
    private DateTime _lastUpdatedUTC;
    private string _acknowledgeComment;
    /// <summary>
    /// Neither constructor sets this. The DefaultValue attribute on ShortDateTimeFormat does not
    /// assign it, so it stays null until a caller sets it.
    /// </summary>
    private string _shortDateTimeFormat;

    #endregion

    #region Constructor

    public UserNotificationInfo()
    {
    }

    /// <summary>
    /// Required columns are cast or converted directly, so a null in any of them makes the unboxing
    /// cast or ToString throw.
    /// </summary>
    public UserNotificationInfo(SafeDataReader notificationRow, string sourceServer = "")
    {
      _sourceServer = sourceServer;

      _id = (Guid) notificationRow["Id"];
      // Optional column: the cast runs only when the reader returns a value, and otherwise the
      // field keeps Guid.Empty.
      if (notificationRow["NotificationRuleId"] != null)
        _notificationRuleId = (Guid) notificationRow["NotificationRuleId"];
      _rowTimeStampUTC = (DateTime) notificationRow["RowTimeStampUTC"];
      _contactGuid = (Guid) notificationRow["ContactGuid"];
      _message = notificationRow["Message"].ToString();
      _priority = (int) notificationRow["Priority"];
      _acknowledged = (bool) notificationRow["Acknowledged"];
      _lastUpdatedUTC = (DateTime) notificationRow["LastUpdatedUTC"];
      if (notificationRow["FirstViewedByContactUTC"] != null)
        _firstViewedByContactUTC = (DateTime) notificationRow["FirstViewedByContactUTC"];
      if (notificationRow["AcknowledgedByContactGuid"] != null)
        _acknowledgedByContactGuid = (Guid) notificationRow["AcknowledgedByContactGuid"];
      if (notificationRow["AcknowledgedTimeStampUTC"] != null)
        _acknowledgedTimeStampUTC = (DateTime) notificationRow["AcknowledgedTimeStampUTC"];
      if (notificationRow["AutoExpireDateTimeUTC"] != null)
        _autoExpireDateTimeUTC = (DateTime) notificationRow["AutoExpireDateTimeUTC"];
      if (notificationRow["Increment"] != null)
        _increment = (int) notificationRow["Increment"];
      if (notificationRow["LastIncrementTimeStampUTC"] != null)
        _lastIncrementTimeStampUTC = (DateTime) notificationRow["LastIncrementTimeStampUTC"];
      if (notificationRow["AcknowledgeComment"] != null)
        _acknowledgeComment = notificationRow["AcknowledgeComment"].ToString();

    }

    #endregion

    #region Properties

    public string SourceServer
    {
      get { return _sourceServer; }
    }

    public Guid Id
    {
      get { return _id; }
    }

    public Guid NotificationRuleId
    {
      get { return _notificationRuleId; }
    }

    public DateTime RowTimeStampUTC
    {
      get { return _rowTimeStampUTC; }
    }

    public Guid ContactGuid
    {
      get { return _contactGuid; }
    }

    public string Message
    {
      get { return _message; }
    }

    public int Priority
    {
      get { return _priority; }
    }

    public DateTime FirstViewedByContactUTC
    {
      get { return _firstViewedByContactUTC; }
      set { _firstViewedByContactUTC = value; }
    }

    public bool Acknowledged
    {
      get { return _acknowledged; }
      set { _acknowledged = value; }
    }

    public Guid AcknowledgedByContactGuid
    {
      get { return _acknowledgedByContactGuid; }
      set { _acknowledgedByContactGuid = value; }
    }

    public DateTime AcknowledgedTimeStampUTC
    {
      get { return _acknowledgedTimeStampUTC; }
      set { _acknowledgedTimeStampUTC = value; }
    }

    public DateTime AutoExpireDateTimeUTC
    {
      get { return _autoExpireDateTimeUTC; }
    }

    public int Increment
    {
      get { return _increment; }
    }

    public DateTime LastIncrementTimeStampUTC
    {
      get { return _lastIncrementTimeStampUTC; }
      set { _lastIncrementTimeStampUTC = value; }
    }

    public DateTime LastUpdatedUTC
    {
      get { return _lastUpdatedUTC; }
    }

    public string AcknowledgeComment
    {
      get { return _acknowledgeComment; }
      set { _acknowledgeComment = value; }
    }

    [DefaultValue("MMM dd, yy")]
    public string ShortDateTimeFormat
    {
      get { return _shortDateTimeFormat; }
      set { _shortDateTimeFormat = value; }
    }

    #endregion

    #region Overrides

    /// <summary>
    /// Reports the notification Id, not any row id, as this object's identity to the base class.
    /// </summary>
    protected override object GetIdValue()
    {
      return Id;
    }

    #endregion

    /// <summary>
    /// This is used to reload the changes made in notificationInfoList, so that the GUID doesn't need to change.
    /// This will allow the timer to automatically refresh to it's tick interval after a notification has been acknowledged.
    /// </summary>
    /// <param name="node">This should be a loaded UserNotificationInfo object.</param>
    public void ReloadValues(UserNotificationInfo node)
    {
      // Id, NotificationRuleId, RowTimeStampUTC, ContactGuid and ShortDateTimeFormat are not
      // copied, so this instance keeps its identity, its age and its display format.
      _message = node.Message;
      _priority = node.Priority;
      _acknowledged = node.Acknowledged;
      _lastUpdatedUTC = node.LastUpdatedUTC;
      _firstViewedByContactUTC = node.FirstViewedByContactUTC;
      _acknowledgedByContactGuid = node.AcknowledgedByContactGuid;
      _acknowledgedTimeStampUTC = node.AcknowledgedTimeStampUTC;
      _autoExpireDateTimeUTC = node.AutoExpireDateTimeUTC;
      _increment = node.Increment;
      _lastIncrementTimeStampUTC = node.LastIncrementTimeStampUTC;
      _acknowledgeComment = node.AcknowledgeComment;
      _sourceServer = node.SourceServer;
    }

    /// <summary>
    /// This dismisses a single notification
    /// </summary>
    public void Dismiss()
    {
      // The fields are set before the command runs, so the command sees the acknowledged state.
      // The two timestamps each read DateTime.UtcNow separately, so they can differ by a tick.
      _acknowledged = true;
      // Needs a logged-in user, because LoggedInUser is dereferenced without a check.
      _acknowledgedByContactGuid = UserIdentity.LoggedInUser.ContactGUID;
      _acknowledgedTimeStampUTC = DateTime.UtcNow;
      _lastIncrementTimeStampUTC = DateTime.UtcNow;
      UpdateNotificationCommand.Dismiss(this);
    }

    /// <summary>
    /// Does the same local stamping as Dismiss, then passes only this instance to
    /// UpdateNotificationCommand.DismissAll.
    /// </summary>
    public void DismissAll()
    {
      _acknowledged = true;
      _acknowledgedByContactGuid = UserIdentity.LoggedInUser.ContactGUID;
      _acknowledgedTimeStampUTC = DateTime.UtcNow;
      _lastIncrementTimeStampUTC = DateTime.UtcNow;
      UpdateNotificationCommand.DismissAll(this);
    }

    /// <summary>
    /// This posts a comment... It doesn't do anything to the summary aspect of this object.
    /// </summary>
    /// <param name="comment">The comment to add to the RowOf Notification.</param>
    public void PostComment(string comment)
    {
      // None of this object's fields change here; the comment goes straight to the command.
      UpdateNotificationCommand.PostComment(this, comment);
    }

    public string AgeOrShortDate
    {
      get
      {
        // Age is measured in local time: the UTC timestamp is converted with ToLocalTime and
        // subtracted from DateTime.Now.
        var now = DateTime.Now;
        // A timestamp in the future gives a negative age, which falls to the elapsed-text branch.
        var age = now - RowTimeStampUTC.ToLocalTime();
        string strAgeOrDate;
        // Days counts whole days only. For example, 9 days shows the date in ShortDateTimeFormat,
        // while 6 days 23 hours shows elapsed text. A null format makes ToString use the general
        // date format.
        if (age.Days >= 7)
          strAgeOrDate = RowTimeStampUTC.ToLocalTime().ToString(ShortDateTimeFormat);
        else
        {
          strAgeOrDate = OfflineMonitor.GetElapsedTimeString(age);
          strAgeOrDate += " ago";
        }
        return strAgeOrDate;
      }
    }

    /// <summary>
    /// One call registers each field in both directions, chosen by getState, so any new field needs
    /// a line here or it is lost when serialized.
    /// </summary>
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);
      GetOrSet(info, "_sourceServer", ref _sourceServer, getState);
      GetOrSet(info, "_id", ref _id, getState);
      GetOrSet(info, "_notificationRuleId", ref _notificationRuleId, getState);
      GetOrSet(info, "_rowTimeStampUTC", ref _rowTimeStampUTC, getState);
      GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
      GetOrSet(info, "_message", ref _message, getState);
      GetOrSet(info, "_priority", ref _priority, getState);
      GetOrSet(info, "_firstViewedByContactUTC", ref _firstViewedByContactUTC, getState);
      GetOrSet(info, "_acknowledged", ref _acknowledged, getState);
      GetOrSet(info, "_acknowledgedByContactGuid", ref _acknowledgedByContactGuid, getState);
      GetOrSet(info, "_acknowledgedTimeStampUTC", ref _acknowledgedTimeStampUTC, getState);
      GetOrSet(info, "_autoExpireDateTimeUTC", ref _autoExpireDateTimeUTC, getState);
      GetOrSet(info, "_increment", ref _increment, getState);
      GetOrSet(info, "_lastIncrementTimeStampUTC", ref _lastIncrementTimeStampUTC, getState);
      GetOrSet(info, "_lastUpdatedUTC", ref _lastUpdatedUTC, getState);
      GetOrSet(info, "_acknowledgeComment", ref _acknowledgeComment, getState);
      GetOrSet(info, "_shortDateTimeFormat", ref _shortDateTimeFormat, getState);
    }
  }
}
