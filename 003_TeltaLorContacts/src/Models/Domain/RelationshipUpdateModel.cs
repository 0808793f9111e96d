/*
 * Named relationship record by id, paired with the ModelActionState to apply.
 */
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class RelationshipUpdateModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Enumerations.ModelActionState Action { get; set; }
    }
}
