using System;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// A contact category row from the ContactCategory table; it is read-only in this layer but
    /// mapped for NHibernate.
    /// </summary>
    [Serializable]
    [Class(Table = "ContactCategory", Lazy = false, SelectBeforeUpdate = true)]
    public class ContactCategory : ReadOnlyBase<ContactCategory>
    {
        #region Mapped properties

        /// <summary>
        /// An all-zero id marks an unsaved row; new ids come from the guid.comb generator, which
        /// produces ids that sort in roughly sequential order and so keep index inserts cheap.
        /// </summary>
        [Id(0, Name = "_id", Access = "field", Column = "ID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _id = Guid.Empty;

        /// <summary>
        /// Gets or sets the id of this <see cref="ContactCategory"/>.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }


        /// <summary>
        /// The Name column is limited to 250 characters, and ContactCategoryList matches categories
        /// by this value.
        /// </summary>
        [Property(Column = "Name", Access = "field", Type = "String", Length = 250)]
        private String _name = string.Empty;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }


        [Property(Column = "Description", Access = "field", Type = "String")]
        private String _description = string.Empty;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion

        /// <summary>
        /// Utilized for MOB Serialization for matching MOB object on the mobile device and the server instance.
        /// </summary>
        /// <returns>Returns the (string) encoded value of the id members of this composite Business Object identity</returns>
        protected override object GetIdValue()
        {
            // The id is what pairs the mobile copy of this object with the server instance, so it
            // must stay stable once it is assigned.
            return _id;
        }

        #region Init/Ctor

        /// <summary>
        /// Constructor is left public to enable NHibernate proxy.
        /// </summary>
        public ContactCategory() { }

        #endregion

        #region Register Properties and state (FindBugs)

        /// <summary>
        /// Called when an object should capture its current state
        /// into the specified Info object. The supplied SerializationInfo object
        /// contains a named collection of values that will be serialized/deserialized
        /// by Mobile Object Server
        /// </summary>
        /// <param name="info"></param>
        /// <param name="getState">Indicates whether to get state (true) or set it (false).</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The order and field set here must match on both ends of mobile serialization.
            GetOrSet(info, () => _id, @get => _id = @get, getState, false);
            GetOrSet(info, () => _name, @get => _name = @get, getState, false);
            GetOrSet(info, () => _description, @get => _description = @get, getState, false);
        }
        #endregion
    }
}
