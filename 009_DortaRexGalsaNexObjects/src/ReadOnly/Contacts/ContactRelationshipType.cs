/*
 * Read-only lookup entity for a relationship type, mapped by NHibernate attributes to the
 * RelationshipType table with a Guid id and a name. Its fields are mapped with field access, so
 * NHibernate reads and writes them directly rather than through the property setters.
 * RegisterState lists the same two fields for serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Represents RelationshipType objects.
    /// </summary>
    [Serializable]
    [Class(Table = "RelationshipType", Lazy = false, SelectBeforeUpdate = true)]
    public class ContactRelationshipType : ReadOnlyBase<ContactRelationshipType>
    {
        #region Data Access Code

        #region Property: Id


        /// <summary>
        /// guid.comb generates new ids on insert; UnsavedValue names the id that marks an entity as
        /// not yet saved.
        /// </summary>
        [Id(0, Type = "Guid", Name = "_id", Column = "ID", Access = "field",
            UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        // ReSharper disable once InconsistentNaming
        private Guid _id;

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion

        #region Property: Name

        /// <summary>
        /// Name is limited to 250 characters in the mapping and starts as an empty string rather
        /// than null.
        /// </summary>
        [Property(Column = "Name", Type = "String", Length = 250, Access = "field")]
        // ReSharper disable once InconsistentNaming
        private string _name = string.Empty;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #endregion

        /// <summary>
        /// The id serves as the identity value handed to the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_name", ref _name, getState);
        }

        #endregion
    }
}
