/*
 * Converts face sheet group names between stored text and the FaceSheetGroup enum. Native2Model
 * compares case-insensitively against five names and maps anything else, including null, to
 * Unknown. Model2Native writes the same five names back in fixed casing and throws
 * NotImplementedException for any other value.
 */
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers
{
  public static class FaceSheetGroupHelper
  {
    public static FaceSheetGroup Native2Model(string groupName)
    {
      if (string.Equals(groupName, "Personal", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetGroup.Personal;
      if (string.Equals(groupName, "Provider", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetGroup.Provider;
      if (string.Equals(groupName, "Contact", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetGroup.Contact;
      if (string.Equals(groupName, "Insurance", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetGroup.Insurance;
      if (string.Equals(groupName, "Health", System.StringComparison.InvariantCultureIgnoreCase))
        return FaceSheetGroup.Health;

      // This group doesn't exist, or hasn't been supported yet.
      return FaceSheetGroup.Unknown;
    }

    public static string Model2Native(FaceSheetGroup group)
    {
      switch (group)
      {
        case FaceSheetGroup.Personal:
          return "Personal";
        case FaceSheetGroup.Provider:
          return "Provider";
        case FaceSheetGroup.Contact:
          return "Contact";
        case FaceSheetGroup.Insurance:
          return "Insurance";
        case FaceSheetGroup.Health:
          return "Health";
        // Unknown reaches this branch, so a group read as Unknown cannot be written back through
        // this helper.
        default:
          throw new System.NotImplementedException(string.Format("Not implemented for type '{0}'", group));
      }
    }
  }
}
