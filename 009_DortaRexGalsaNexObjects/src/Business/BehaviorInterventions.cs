/*
 * Holds the BehaviorIntervention children of one treatment. Get loads them through
 * DataPortal.Fetch, filtering on TreatmentGuid and sorting by the intervention-text column. Create
 * returns an empty list instead. Add and AddNewCore build each new item with
 * BehaviorIntervention.CreateChild and append it, and the list itself is marked as a child in its
 * constructor.
 */
using System;
using DortaRex.GalsaNex.Core;
using NHibernate;
using NHibernate.Transform;
using System.Linq.Expressions;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    
    public class BehaviorInterventions : BusinessListBase<BehaviorInterventions, BehaviorIntervention>
    {
        /// <summary>
        /// Returns the intervention with the specified guid
        /// </summary>
        public BehaviorIntervention this[Guid treatmentGuid]
        {
            // This is a linear scan that compares each item's IdValue with the argument. It
            // returns the first match, or null when no item matches or the list is empty.
            get
            {
                foreach (BehaviorIntervention i in Items)
                {
                    if (((IValmenexBusinessBase)i).IdValue.Equals(treatmentGuid))
                    {
                        return i;
                    }
                }

                return null;
            }
        }


        public BehaviorIntervention Add()
        {
            // Direct callers and list-binding adds both go through AddNewCore, so every new item
            // is created and appended the same way.
            return (BehaviorIntervention)AddNewCore();
        }

        protected override object AddNewCore()
        {
            BehaviorIntervention newObject = BehaviorIntervention.CreateChild();
            // Inserting at Items.Count appends the item: with three items, the new one lands at
            // index 3.
            InsertItem(Items.Count, newObject);
            return newObject;
        }

        #region Internals

        private Treatment _treatment;
        /// <summary>
        /// The constructor is private, so instances come only from Create or the data portal. It
        /// enables editing, adding and removing, and marks the whole list as a child.
        /// </summary>
        private BehaviorInterventions()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;

            MarkAsChild();
        }
        
        /// <summary>
        /// Creates an empty collection
        /// </summary>
        /// <returns></returns>
        internal static BehaviorInterventions Create()
        {
            return new BehaviorInterventions();
        }

        /// <summary>
        /// Fetches the interventions of the specified treatment.
        /// </summary>
        /// <param name="treatmentGuid"></param>
        /// <returns></returns>
        internal static BehaviorInterventions Get(Guid treatmentGuid)
        {
            // The filter matches rows whose TreatmentGuid equals the argument, and the rows come
            // back sorted ascending by the intervention-text column.
            return DataPortal.Fetch<BehaviorInterventions>(new ListCriteria(typeof(BehaviorInterventions))
            {
                Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid),
                Sorting = ExtraFilter.SortBy(Columns.tblPatientIntervention_InterventionText, SortOrder.Ascending)
            });
        }
        #endregion Factory Retrieval

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
        }
    }
}
