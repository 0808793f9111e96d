/*
 * Converts between the ContactType enum and its stored text name in both directions. Native2Model
 * matches "Contact" or "Provider" ignoring case, and Model2Native writes those names back with
 * fixed casing, so a round trip normalizes case.
 */
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers
{
  public static class ContactTypeHelper
  {
    public static ContactType Native2Model(string contactTypeName)
    {
      if (string.Equals(contactTypeName, "Contact", System.StringComparison.InvariantCultureIgnoreCase))
        return ContactType.Contact;
      if (string.Equals(contactTypeName, "Provider", System.StringComparison.InvariantCultureIgnoreCase))
        return ContactType.Provider;

      // Any other name lands here, null included, because string.Equals with null matches neither
      // check.
      throw new System.NotImplementedException(string.Format("Not implemented for type '{0}'", contactTypeName));
    }

    public static string Model2Native(ContactType contactType)
    {
      switch (contactType)
      {
        case ContactType.Contact:
          return "Contact";
        case ContactType.Provider:
          return "Provider";
        default:
          throw new System.NotImplementedException(string.Format("Not implemented for type '{0}'", contactType));
      }
    }
  }
}
