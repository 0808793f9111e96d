/*
 * Read-only list of all relationship types. GetAll passes DataPortal.Fetch a ListCriteria that
 * names this list type and sets no filter.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Represents a list of ContactRelationshipType objects.
    /// </summary>
    [Serializable]
    public class ContactRelationshipTypeList :
        ValmenexHibernateROBusinessListBase<ContactRelationshipTypeList, ContactRelationshipType>
    {
        public static ContactRelationshipTypeList GetAll()
        {
            // The criteria carries only the list type; no filter is set here.
            var criteria = new ListCriteria(typeof (ContactRelationshipTypeList));
            var list = DataPortal.Fetch<ContactRelationshipTypeList>(criteria);
            return list;
        }

        #region Data Access

        /// <summary>
        /// Private, so GetAll is the way to obtain a list.
        /// </summary>
        private ContactRelationshipTypeList()
        {
            // Prevent direct creation
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
