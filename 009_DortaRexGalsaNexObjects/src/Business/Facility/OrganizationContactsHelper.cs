using System;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    public class OrganizationContactsHelper
    {
        private OrganizationContactsHelper()
        {
        }

        // This was coded to be single/multi-tenant agnostic.  In a multi-tenant environment,
        // it would also need to take the contactType (Primary/Tech/Business) into account
        public static bool OrganizationHasContacts(AssistedLivingCenter alc, OrganizationContactType forContactType)
        {
            bool result = false;

            if (alc == null)
                return result;

            switch (forContactType)
            {
                case OrganizationContactType.BusinessContact:
                    result = !string.IsNullOrEmpty(alc.BusinessEmail);
                    break;
                case OrganizationContactType.PrimaryContact:
                    result = !string.IsNullOrEmpty(alc.ContactEmail);
                    break;
                case OrganizationContactType.ItContact:
                    result = !string.IsNullOrEmpty(alc.TechEmail);
                    break;
                default:
                    // Any other enum value throws rather than silently returning false.
                    throw new ArgumentOutOfRangeException("forContactType");
            }

            // Go check for new structure of contacts.
            if (result) return result;

            var contacts = OrganizationContacts.GetByType(alc.OrganizationGUID, forContactType);
            result = contacts.Count > 0;

            return result;
        }
    }
}
