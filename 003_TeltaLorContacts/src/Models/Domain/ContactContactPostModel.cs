/*
 * Parent-child link between two contacts; the Put form adds a nullable Id and an IsDeleted flag.
 */
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactContactPostModel
    {
        public Guid ParentContactId { get; set; }
        public Guid ChildContactId { get; set; }
    }

    public class ContactContactPutModel : ContactContactPostModel
    {
        public Guid? Id { get; set; }
        public bool IsDeleted { get; set; }
    }
}
