using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Offline;
using NHibernate.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// This Behaviors class is made up entirely of Behavior
    /// objects. It serves as a factory object and also provides a way to
    /// have collection-level behavior.
    /// </summary>
    [Serializable]
    
    public class Behaviors : MobileList<Behavior>
    {
        /// <summary>
        /// Private so instances come only from Get through the data portal.
        /// </summary>
        private Behaviors() { /* require use of factory method */ }
        #region Factory Methods

        /// <summary>
        /// Fetches the behaviors of the specified patient.
        /// </summary>
        /// <param name="patientGuid">The patient guid.</param>
        /// <returns></returns>
        public static Behaviors Get(Guid patientGuid)
        {
            // LazyListCriteria is given false, and that value is handed to each Behavior through
            // LazyInit.
            return DataPortal.Fetch<Behaviors>(new LazyListCriteria(typeof(Behaviors), false)
            {
                Filter = ExtraFilter.In("PatientGuid", new List<Guid>(){ patientGuid })
            });
        }

        #endregion // Factory Methods

        #region Data Access

        /// <summary>
        /// Loads the behaviors matching the criteria.
        /// </summary>
        protected void DataPortal_Fetch(object criteria)
        {
            // Cast throws InvalidCastException if another criteria type is passed.
            LazyListCriteria crit = (LazyListCriteria)criteria;

            foreach (Behavior info in Treatments.QueryDatabase(crit))
            {
                // Each Behavior is initialized before being added so the list never holds an
                // uninitialized item.
                info.Init(crit.LazyInit); 
                Add(info);
            }
        }

        #endregion // Data Access
    }
}
