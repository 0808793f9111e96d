using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Read-only list of all contact categories, fetched through NHibernate.
    /// </summary>
    [Serializable]
    public class ContactCategoryList : ValmenexHibernateROBusinessListBase<ContactCategoryList, ContactCategory>
    {
        public static ContactCategoryList GetAll()
        {
            return DataPortal.Fetch<ContactCategoryList>(new ListCriteria(typeof(ContactCategoryList)));
        }

        /// <summary>
        /// Queries the database for the single category named after the Personal type and returns
        /// null if none exists; the properties below search a list that is already loaded instead.
        /// </summary>
        public static ContactCategory GetPersonalCategory()
        {
            // The match is done by the database on the Description text of the enum value, so
            // renaming a category row breaks this lookup.
            return DataPortal.Fetch<ContactCategoryList>(new ListCriteria(typeof(ContactCategoryList))
            {
                Filter = ExtraFilter.Equals("Name", ContactCategoryType.Personal.Description())
            }).FirstOrDefault();
        }

        public ContactCategory PersonalCategory
        {
            get { return FindContactCategory(ContactCategoryType.Personal); }
        }

        public ContactCategory CareProviderCategory
        {
            get { return FindContactCategory(ContactCategoryType.CareProvider); }
        }

        public ContactCategory CompanyCategory
        {
            get { return FindContactCategory(ContactCategoryType.Company); }
        }

        /// <summary>
        /// Finds a category by comparing its Name with the Description text of the enum value,
        /// ignoring case; returns null when no category matches.
        /// </summary>
        private ContactCategory FindContactCategory(ContactCategoryType categoryType)
        {
            string description = categoryType.Description();
            return this.FirstOrDefault(x => string.Equals(x.Name, description, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Constructor is left private to force use of the factory method.
        /// </summary>
        private ContactCategoryList() { /* force use of factory methods */ }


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
    }
}
