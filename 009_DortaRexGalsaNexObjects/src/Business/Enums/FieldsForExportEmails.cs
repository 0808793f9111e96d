/*
 * Email fields an export can include: four notification categories, then three organization
 * contact kinds.
 */
namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum FieldsForExportEmails
    {
        ProductInfo ,
        MarketingInfo,
        TechnicalBulletin,
        SystemNotifications,

        //Organization email;
        BusinessContact,
        PrimaryContact,
        ItContact
    }
}
