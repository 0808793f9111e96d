/*
 * Merge request: one full contact view model and the ids of the old contacts to merge.
 */
using TeltaLor.Contacts.Models.ViewModels;
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class MergeContactsPostModel
    {
        public ContactViewModel NewContact { get; set; }
        public IEnumerable<Guid> OldContactIds { get; set; }
    }
}
