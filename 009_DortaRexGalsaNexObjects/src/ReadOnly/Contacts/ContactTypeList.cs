/*
 * Read-only list of contact types, loaded whole or filtered by category through DataPortal.Fetch
 * with a ListCriteria. PhysicianContactType searches the loaded items for the type whose Name
 * matches the description of CareProviderType.Physician.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Represents a list of ContactTypeObject objects.
    /// </summary>
    [Serializable]
    public class ContactTypeList :
        ValmenexHibernateROBusinessListBase<ContactTypeList, ContactTypeObject>
    {
        #region Factory Methods

        public static ContactTypeList GetAll()
        {
            var criteria = new ListCriteria(typeof(ContactTypeList));
            var list = DataPortal.Fetch<ContactTypeList>(criteria);
            return list;
        }

        public static ContactTypeList GetByCategory(Guid categoryId)
        {
            // The filter names the ContactCategoryId property and matches it for equality against
            // the given id.
            var criteria = new ListCriteria(typeof(ContactTypeList)) { Filter = ExtraFilter.Equals("ContactCategoryId", categoryId) };
            var list = DataPortal.Fetch<ContactTypeList>(criteria);
            return list;
        }

        #endregion

        #region Data Access

        private ContactTypeList()
        {
            // Prevent direct creation
        }

        #region Contatc categories and types

        /// <summary>
        /// Searches the items already loaded, so on a list fetched by a category without that type
        /// it returns null.
        /// </summary>
        public ContactTypeObject PhysicianContactType
        {
            get { return FindContactCategory(Objects.Business.Enums.CareProviderType.Physician); }
        }

        private ContactTypeObject FindContactCategory(CareProviderType categoryType)
        {
            // The name comparison ignores case; the first match wins, and null comes back when
            // nothing matches or the list is empty.
            return this.FirstOrDefault(x => string.Equals(x.Name, categoryType.Description(), StringComparison.OrdinalIgnoreCase));
        }

        #endregion


        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
