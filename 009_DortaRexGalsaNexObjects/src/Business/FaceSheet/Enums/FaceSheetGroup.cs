namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

/// <summary>
/// Values are fixed; Unknown is 0.
/// </summary>
public enum FaceSheetGroup //Do not change values
{
    Unknown,

    Personal,

    Provider,

    Contact,

    Insurance,

    Health
}
