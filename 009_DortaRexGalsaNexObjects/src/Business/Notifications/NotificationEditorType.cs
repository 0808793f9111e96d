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
    Recipient,
    // The editors the rule screen opens for a condition (NotificationCenter.OpenEditor and the
    // parameter editor dialog switch on these); the condition type's EditorType text names them.
    Array,
    Role,
    Factor,
    Enumeration,
    Frequency,
    Hours,
    Minutes,
    Location,
    PrnReason,
    Configuration
}
