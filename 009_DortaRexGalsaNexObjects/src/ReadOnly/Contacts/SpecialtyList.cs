/*
 * Read-only list of specialties. GetAll fetches them whole, and GetByContactType narrows them to
 * one contact type; each goes through DataPortal.Fetch with a ListCriteria for this list type.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Represents a list of Specialty objects.
    /// </summary>
    [Serializable]
    public class SpecialtyList :
        ValmenexHibernateROBusinessListBase<SpecialtyList, Specialty>
    {
        #region Factory Methods

        public static SpecialtyList GetAll()
        {
            var criteria = new ListCriteria(typeof (SpecialtyList));
            var list = DataPortal.Fetch<SpecialtyList>(criteria);
            return list;
        }

        public static SpecialtyList GetByContactType(Guid contactTypeId)
        {
            // The filter names the ContactTypeId property of Specialty and the id to match, so the
            // string must stay in step with that property.
            var criteria = new ListCriteria(typeof(SpecialtyList)) {Filter = ExtraFilter.Equals("ContactTypeId", contactTypeId)};
            var list = DataPortal.Fetch<SpecialtyList>(criteria);
            return list;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Private, so the factory methods are the way to get a list.
        /// </summary>
        private SpecialtyList()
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
