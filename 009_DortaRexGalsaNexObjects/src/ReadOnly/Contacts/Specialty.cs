/*
 * Read-only specialty entity mapped to the Specialty table, holding an id, the id of the contact
 * type it belongs to, a name and a description. Its fields are mapped with field access, and the
 * same four are listed in RegisterState. SpecialtyList filters these rows on ContactTypeId.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Represents Specialty objects.
    /// </summary>
    [Serializable]
    [Class(Table = "Specialty", Lazy = false, SelectBeforeUpdate = true)]
    public class Specialty : ReadOnlyBase<Specialty>
    {
        #region Data Access Code

        #region Property: Id


        /// <summary>
        /// guid.comb generates new ids; UnsavedValue identifies an entity that has not yet been
        /// saved.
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

        #region Property: ContactTypeId

        /// <summary>
        /// Mapped as not null and held as a single Guid, so each specialty belongs to exactly one
        /// contact type.
        /// </summary>
        [Property(Column = "ContactTypeId", Type = "Guid", Access = "field", NotNull = true)]
        // ReSharper disable once InconsistentNaming
        private Guid _contactTypeId;

        public Guid ContactTypeId
        {
            get { return _contactTypeId; }
            set { _contactTypeId = value; }
        }

        #endregion

        #region Property: Name

        /// <summary>
        /// Limited to 250 characters in the mapping; it starts as an empty string, so a new
        /// instance has a non-null Name.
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

        #region Property: Description

        /// <summary>
        /// No length is given in the mapping for Description.
        /// </summary>
        [Property(Column = "Description", Type = "String", Access = "field")]
        // ReSharper disable once InconsistentNaming
        private string _description = string.Empty;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion

        /// <summary>
        /// Returns the id as the object's identity value for the base class.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_contactTypeId", ref _contactTypeId, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_description", ref _description, getState);
        }

        #endregion
    }
}
