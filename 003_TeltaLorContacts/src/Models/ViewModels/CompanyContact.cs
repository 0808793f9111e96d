/*
 * CareTeamContact that also carries a separate billing address.
 */
namespace TeltaLor.Contacts.Models.ViewModels
{
    public class CompanyContact : CareTeamContact
    {
        public ContactAddress BillingAddress { get; set; }
    }
}
