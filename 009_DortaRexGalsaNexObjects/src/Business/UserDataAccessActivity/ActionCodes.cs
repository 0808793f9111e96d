namespace DortaRex.GalsaNex.Objects.Business.UserDataAccessActivity;

/// <summary>
/// table DocAccessActionCodes codes
/// </summary>
public enum ActionCodes
{
    /// <summary>
    /// View the content of data resource.
    /// </summary>
    VIEWED,
    /// <summary>
    /// Download data resource.
    /// </summary>
    DOWNLOADED
}
