/*
 * Query options holding contact ids in one string rather than a collection.
 */
namespace TeltaLor.Contacts.Models.Domain
{
   public class ResidentbyContactIdsQueryOptions
    {
        public string ContactIds { get; set; }
    }
}
