/*
 * Full ContactViewModel with an integer Count added.
 */
namespace TeltaLor.Contacts.Models.ViewModels
{
    public class DuplicateContact : ContactViewModel
    {
        public int Count { get; set; }
    }
}
