/*
 * Maps face sheet field types between stored text names, the FaceSheetFieldType enum and display
 * labels. Reading is lenient: unmatched names, null included, become Unknown instead of throwing.
 * Writing back with Model2Native throws for Unknown, so an Unknown field cannot be written back
 * through this helper. Model2HumanReadable gives a fixed label for most types, and for List fields
 * it gives the stored choices joined for display.
 */
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers
{
  public static class FaceSheetFieldTypeHelper
  {
    /// <summary>
    /// Separator between the possible values of a List field in its stored text, for example
    /// "Red|Green|Blue".
    /// </summary>
    public const string PossibleValuesSplitter = "|";

    public static FaceSheetFieldType Native2Model(string fieldName)
    {
      if (string.Equals(fieldName, "ShortText", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetFieldType.ShortText;
      if (string.Equals(fieldName, "LongText", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetFieldType.LongText;
      if (string.Equals(fieldName, "YesNo", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetFieldType.YesNo;
      if (string.Equals(fieldName, "List", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetFieldType.List;

      // This FieldType doesn't exist, or hasn't been supported yet.
      return FaceSheetFieldType.Unknown;
    }

    public static string Model2Native(FaceSheetFieldType fieldType)
    {
      switch (fieldType)
      {
        case FaceSheetFieldType.ShortText:
          return "ShortText";
        case FaceSheetFieldType.LongText:
          return "LongText";
        case FaceSheetFieldType.YesNo:
          return "YesNo";
        case FaceSheetFieldType.List:
          return "List";
        default:
          throw new System.NotImplementedException(string.Format("Not implemented for type '{0}'", fieldType));
      }
    }

    public static string Model2HumanReadable(FaceSheetFieldType fieldType, string valuesList)
    {
      switch (fieldType)
      {
        case FaceSheetFieldType.ShortText:
          return "Short Text";
        case FaceSheetFieldType.LongText:
          return "Long Text";
        case FaceSheetFieldType.YesNo:
          return "Y/N";
        case FaceSheetFieldType.List:
          // A null or empty list gives null, not an empty string.
          if (string.IsNullOrEmpty(valuesList))
            return null;
          // Example: "Red|Green|Blue" becomes "Red, Green, Blue"; a single value with no splitter
          // is returned unchanged.
          return valuesList.Replace(PossibleValuesSplitter, ", ");
        // Unknown is handled explicitly so it yields null instead of reaching the throwing default
        // branch.
        case FaceSheetFieldType.Unknown:
          return null;
        default:
          throw new System.NotImplementedException(string.Format("Not implemented for type '{0}'", fieldType));
      }
    }
  }
}
