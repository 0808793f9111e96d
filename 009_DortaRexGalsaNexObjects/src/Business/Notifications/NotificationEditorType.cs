using System;

namespace DortaRex.GalsaNex.Objects.Business.Notifications;

/// <summary>
/// Editor kind used for a notification setting.
/// </summary>
[Serializable]
public enum NotificationEditorType
{
    DataGridView,
    Date,
    DateTime,
    Integer,
    Decimal,
    Boolean,
    String,
    Time,
    Vital,
    LateMed,
    Recipient
}
