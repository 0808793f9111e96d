namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

/// <summary>
/// Values are fixed; the comment forbids changes or additions.
/// </summary>
public enum ContactType
{//Do not change these values or add new
    Contact,
    Provider,
    Unknown
}
