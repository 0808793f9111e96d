namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

/// <summary>
/// Values are fixed; reordering changes meaning.
/// </summary>
public enum FaceSheetFieldType //Do not change values
{
    ShortText,
    LongText,
    YesNo,
    List,
    Unknown
}
