/*
 * Maps an OrganizationContactType to the FieldsForExportEmails member of the same name. Only the
 * three cases listed are handled; any other value throws, with the value's name in the message.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public static class EnumHelper
    {

        public static FieldsForExportEmails ToFields(this OrganizationContactType type)
        {
            switch (type)
            {
                case OrganizationContactType.BusinessContact:
                    return FieldsForExportEmails.BusinessContact;
                case OrganizationContactType.PrimaryContact:
                    return FieldsForExportEmails.PrimaryContact;
                case OrganizationContactType.ItContact:
                    return FieldsForExportEmails.ItContact;
                default:

                    throw new Exception($"Unknown type of OrganizationContactType: {type.ToString()}");
            }
        }
    }
}
