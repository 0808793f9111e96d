using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Read-only list of every contact duty, fetched through NHibernate.
    /// </summary>
    [Serializable]
    public class ContactDutyList : ValmenexHibernateROBusinessListBase<ContactDutyList, ContactDuty>
    {
        public static ContactDutyList GetAll()
        {
            return DataPortal.Fetch<ContactDutyList>(new ListCriteria(typeof(ContactDutyList)));
        }

        /// <summary>
        /// Constructor is left private to force use of the factory method.
        /// </summary>
        private ContactDutyList() { /* force use of factory methods */ }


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
