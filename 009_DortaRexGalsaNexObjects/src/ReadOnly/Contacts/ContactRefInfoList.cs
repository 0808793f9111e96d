/*
 * Loads a read-only list of contacts linked to a reference, either all contacts for a resident or
 * the entries for one contact. Each contact also gets its duty, specialty and parent-contact ids
 * attached. Both factories build a Criteria with the Patient reference type and call
 * DataPortal.Fetch, which reaches DataPortal_Fetch. That method runs the SQL in
 * Resources.SQLGetContactRefInfoListByReference and reads its result sets in a fixed order:
 * contacts first, then duties, specialties and parents, each row keyed by contact Id. List-changed
 * events are off during the load and restored in a finally block, even if the load throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    [Serializable]
    public class ContactRefInfoList : ReadOnlyListBase<ContactRefInfoList, ContactInfoNS>
    {
        /// <summary>
        /// Only the reference id and type are set, so ContactId stays null in the criteria.
        /// </summary>
        public static ContactRefInfoList GetByResidentId(Guid residentId)
        {
            var criteria = new Criteria(residentId, ContactReferenceType.Patient);
            var contacts = DataPortal.Fetch<ContactRefInfoList>(criteria);
            return contacts;
        }

        /// <summary>
        /// residentId may be null; how a null reference id is matched is decided by the SQL.
        /// </summary>
        public static ContactRefInfoList GetByContactId(Guid contactId, Guid? residentId = null)
        {
            var criteria = new Criteria(contactId, residentId, ContactReferenceType.Patient);
            var contacts = DataPortal.Fetch<ContactRefInfoList>(criteria);
            return contacts;
        }

        /// <summary>
        /// Carries the filter values to DataPortal_Fetch; all three are nullable so each
        /// constructor can leave some unset.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            private Guid? _contactId;
            private Guid? _referenceId;
            private ContactReferenceType? _referenceType;

            public Guid? ContactId => _contactId;
            public Guid? ReferenceId => _referenceId;
            public ContactReferenceType? ReferenceType => _referenceType;

            private Criteria()
            {
            }

            public Criteria(Guid referenceId, ContactReferenceType referenceType)
            {
                _referenceId = referenceId;
                _referenceType = referenceType;
            }

            /// <summary>
            /// Here contactId is required, while the reference id and type may be null.
            /// </summary>
            public Criteria(Guid contactId, Guid? referenceId, ContactReferenceType? referenceType)
            {
                _contactId = contactId;
                _referenceId = referenceId;
                _referenceType = referenceType;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_contactId", ref _contactId, getState);
                GetOrSet(info, "_referenceId", ref _referenceId, getState);
                GetOrSet(info, "_referenceType", ref _referenceType, getState);
            }
        }

        #region Data Access

        private ContactRefInfoList()
        {
            /* require use of factory method */
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // Change notifications are turned off while many items are added; the finally
                // block turns them back on.
                RaiseListChangedEvents = false;

                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = Resources.SQLGetContactRefInfoListByReference;

                        // The enum is sent as its name string; a null type gives a null string
                        // through the ?. operator.
                        cm.BuildCommandParameters(new object[]
                        {
                            "@refId", criteria.ReferenceId, "@refType", criteria.ReferenceType?.ToString(),
                            "@contactId", criteria.ContactId
                        });

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is unlocked only while rows are added and is locked again
                            // right after.
                            IsReadOnly = false;

                            while (dr.Read())
                            {
                                var contact = new ContactInfoNS(dr);
                                Add(contact);
                            }

                            IsReadOnly = true;

                            // The extra result sets are read only when at least one contact came
                            // back; with no contacts they are left unread.
                            if (this.Count > 0)
                            {
                                var lastContact = Guid.Empty;
                                var lastRef = Guid.Empty;

                                // ToDictionary throws on a duplicate key, so the first result set
                                // must hold each contact Id at most once.
                                var dicContacts = this.ToDictionary(x => x.Id);

                                //1. ContactDuty
                                dr.NextResult();
                                // Moving to the next result set, the duty, specialty and parent
                                // sets must arrive from the SQL in this order, or ids would be
                                // attached to the wrong collection.
                                while (dr.Read())
                                {
                                    // A contact with several duties appears on several rows, and
                                    // each row adds one id.
                                    lastContact = dr.GetGuid("Id");
                                    lastRef = dr.GetGuid("DutyId");

                                    //Add to where context id==contactId
                                    if (dicContacts.ContainsKey(lastContact))
                                        dicContacts[lastContact].AddDutyId(lastRef);
                                }

                                //2. ContactSpecialty
                                dr.NextResult();
                                while (dr.Read())
                                {
                                    // Same row shape as the duty set: one contact Id and one
                                    // specialty id per row.
                                    lastContact = dr.GetGuid("Id");
                                    lastRef = dr.GetGuid("SpecialtyId");

                                    //Add to where context id==contactId
                                    if (dicContacts.ContainsKey(lastContact))
                                        dicContacts[lastContact].AddSpecialtyId(lastRef);
                                }

                                //3. ContactParent
                                dr.NextResult();
                                while (dr.Read())
                                {
                                    // Same row shape again, here linking a contact to a parent
                                    // contact id.
                                    lastContact = dr.GetGuid("Id");
                                    lastRef = dr.GetGuid("ParentId");

                                    //Add to where context id==contactId
                                    if (dicContacts.ContainsKey(lastContact))
                                        dicContacts[lastContact].AddParentContactId(lastRef);
                                }
                            }
                        }
                    }
                    // Closed explicitly after the reader and command are disposed, before the
                    // connection's using block ends.
                    DBMgr.CloseConnection(cn);
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// The list adds no state of its own beyond what the base registers.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
