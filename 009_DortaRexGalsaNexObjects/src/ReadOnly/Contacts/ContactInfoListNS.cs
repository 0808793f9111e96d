using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.DataPortalClient;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Read-only list of the contact information of an organization.
    /// </summary>
    [Serializable]
    public class ContactInfoListNS : ReadOnlyListBase<ContactInfoListNS, ContactInfoNS>
    {
        /// <summary>
        /// Loads every contact of the organization, optionally narrowed to one category;
        /// specialties are always loaded and the active-only flag stays false.
        /// </summary>
        public static ContactInfoListNS GetByOrganization(Guid orgId, Guid? categoryId = null)
        {
            return DataPortal.Fetch<ContactInfoListNS>(new Criteria(orgId, categoryId));
        }

        /// <summary>
        /// Same as the overload above, but lets the caller ask for active contacts only;
        /// specialties are still loaded.
        /// </summary>
        public static ContactInfoListNS GetByOrganization(Guid orgId, Guid? categoryId, bool activeOnly)
        {
            return DataPortal.Fetch<ContactInfoListNS>(new Criteria(orgId, categoryId, activeOnly, true));
        }

        /// <summary>
        /// Constructor is left private to force use of the factory method.
        /// </summary>
        private ContactInfoListNS() { /* force use of factory methods */ }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // List change events are suppressed while rows are added, so listeners see one
                // finished list instead of one event per row; the finally block turns them back on
                // even when the query throws.
                this.RaiseListChangedEvents = false;
                using (var connection = DBMgr.GetDBConnection())
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = Resources.SQLGetContactInfoListForOrganization;
                        // The category parameter may be null, which the query text is expected to
                        // treat as no category filter.
                        Database.BuildCommandParameters(command, "@orgId", criteria.OrganizationId, "@catId", criteria.CategoryId, "@activeOnly", criteria.ActiveOnly);
                        using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                        {
                            // The list has to be writable before Add is called on it.
                            this.IsReadOnly = false;
                            while (dr.Read())
                            {
                                var contactInfo = new ContactInfoNS(dr);
                                this.Add(contactInfo);
                            }
                            // This sets the flag back to read-only, so the list is not writable
                            // after loading.
                            this.IsReadOnly = true;
                            // The second result set holds the specialty rows; it is read only when
                            // contacts came back and the criteria asks for specialties.
                            if (this.Count > 0 && criteria.LoadSpecialties)
                            {
                                var currentId = Guid.Empty;
                                var specialtyId = Guid.Empty;
                                // ToDictionary throws if two contact rows share an Id, so the
                                // first result set must not repeat a contact.
                                var dictionary = this.ToDictionary(x => x.Id);
                                // Moves to the specialty result set; the columns read below belong
                                // to it, not to the contact rows.
                                dr.NextResult();
                                while (dr.Read())
                                {
                                    currentId = dr.GetGuid("Id");
                                    specialtyId = dr.GetGuid("SpecialtyId");
                                    // Specialty rows for a contact that is not in the first result
                                    // set are skipped without an error.
                                    if (dictionary.ContainsKey(currentId))
                                    {
                                        dictionary[currentId].AddSpecialtyId(specialtyId);
                                    }
                                }
                            }
                        }
                        // The connection is closed explicitly here even though the using block
                        // disposes it as well.
                        DBMgr.CloseConnection(connection);
                    }
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }

        }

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
        }

        #endregion

        #region Nested classes...

        /// <summary>
        /// Fetch criteria for ContactInfoListNS; it registers its fields so it can travel over the
        /// mobile data portal.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            #region Member Variables

            private Guid _orgId;
            private Guid? _categoryId;
            private bool _activeOnly;
            /// <summary>
            /// Defaults to true, so the two-argument constructor always loads specialties.
            /// </summary>
            private bool _loadSpecialties = true;

            #endregion

            #region Construction and Initialization

            /// <summary>
            /// Constructor is left private to force use of the factory method.
            /// </summary>
            private Criteria() { /* require use of factory methods */ }

            public Criteria(Guid orgId, Guid? categoryId)
            {
                _orgId = orgId;
                _categoryId = categoryId;
            }

            public Criteria(Guid orgId, Guid? categoryId, bool activeOnly, bool loadSpecialties = true)
            {
                _orgId = orgId;
                _categoryId = categoryId;
                _activeOnly = activeOnly;
                _loadSpecialties = loadSpecialties;
            }

            #endregion

            #region Public Properties

            public Guid OrganizationId { get { return _orgId; } }
            public Guid? CategoryId { get { return _categoryId; } }
            public bool ActiveOnly { get { return _activeOnly; } }
            public bool LoadSpecialties { get { return _loadSpecialties; } }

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
                // Every field must be registered here; a field left out arrives at its default
                // value after crossing the data portal.
                GetOrSet(info, () => _orgId, @get => _orgId = @get, getState, false);
                GetOrSet(info, () => _categoryId, @get => _categoryId = @get, getState, false);
                GetOrSet(info, () => _activeOnly, @get => _activeOnly = @get, getState, false);
                GetOrSet(info, () => _loadSpecialties, @get => _loadSpecialties = @get, getState, false);
            }

            #endregion

        }

        #endregion
    }
}
