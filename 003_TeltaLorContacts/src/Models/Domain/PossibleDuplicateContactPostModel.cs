namespace TeltaLor.Contacts.Models.Domain
{
    /// <summary>
    /// Details of a contact being entered, checked against the stored contacts before saving.
    /// </summary>
    public class PossibleDuplicateContactPostModel
    {
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string WorkPhone { get; set; }
        public string Fax { get; set; }
        public string City { get; set; }
        public string State { get; set; }
    }
}
