/*
 * Holds the BehaviorTreatmentResultIntervention children of treatment results. Get loads those for
 * one result GUID, and GetByTreatmentResults loads those for a list of GUIDs, sorted by
 * intervention text. Create and an empty input both give an unfetched empty list. Add appends new
 * items through AddNewCore and stamps each with a running sequence number. That counter is
 * serialized in RegisterState, so numbering carries across a mobile round trip.
 */
using System;
using System.Collections.Generic;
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
    
    public class BehaviorTreatmentResultInterventions : BusinessListBase<BehaviorTreatmentResultInterventions, BehaviorTreatmentResultIntervention>
    {
        /// <summary>
        /// Returns the result intervention with the specified guid
        /// </summary>
        public BehaviorTreatmentResultIntervention this[Guid resultGuid]
        {
            // This is a linear scan that compares each item's IdValue with the argument. It
            // returns the first match, or null when no item matches or the list is empty.
            get
            {
                foreach (BehaviorTreatmentResultIntervention i in Items)
                {
                    if (((IValmenexBusinessBase)i).IdValue.Equals(resultGuid))
                    {
                        return i;
                    }
                }

                return null;
            }
        }
        /// <summary>
        /// The counter starts at -1 so the first Add yields 0. It is never computed from items
        /// already in the list.
        /// </summary>
        private int _sequenceNumber = -1;

        public BehaviorTreatmentResultIntervention Add()
        {
            // The counter is incremented before the item is created, so successive calls give 0,
            // 1, 2. Removing an item never lowers it, which can leave gaps in the numbers.
            _sequenceNumber++;
            BehaviorTreatmentResultIntervention o = (BehaviorTreatmentResultIntervention)AddNewCore();
            // SeqNo is set only on this path, after the item is already in the list. Anything that
            // reaches AddNewCore without calling Add leaves SeqNo at -1.
            o.SeqNo = _sequenceNumber;
            return o;
        }

        protected override object AddNewCore()
        {
            BehaviorTreatmentResultIntervention newObject = BehaviorTreatmentResultIntervention.CreateChild();
            // Inserting at Items.Count appends the new item at the end of the list.
            InsertItem(Items.Count, newObject);
            return newObject;
        }

        #region Internals

        /// <summary>
        /// Unlike BehaviorInterventions, this constructor does not call MarkAsChild, and the class
        /// exposes a public Save.
        /// </summary>
        private BehaviorTreatmentResultInterventions()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
        }

        /// <summary>
        /// Creates an empty collection
        /// </summary>
        /// <returns></returns>
        internal static BehaviorTreatmentResultInterventions Create()
        {
            return new BehaviorTreatmentResultInterventions();
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The counter is kept in the serialized state, so Add continues numbering after a
            // round trip instead of restarting at 0.
            GetOrSet(info, "_sequenceNumber", ref _sequenceNumber, getState);
        }
        #endregion Internals

        #region Factory Retrieval

        internal static BehaviorTreatmentResultInterventions Get(Guid resultGuid)
        {
            // The filter matches rows whose ResultGuid equals the argument, and no sorting is
            // requested.
            return DataPortal.Fetch<BehaviorTreatmentResultInterventions>(new ListCriteria(typeof(BehaviorTreatmentResultInterventions))
            {
                Filter    = ExtraFilter.Equals("ResultGuid", resultGuid)
            });
        }

        /// <summary>
        /// Fetches the interventions of the specified treatment results,
        /// or an empty collection when no results are given.
        /// </summary>
        /// <param name="treatmentResultGuids"></param>
        /// <returns></returns>
        public static BehaviorTreatmentResultInterventions GetByTreatmentResults(List<Guid> treatmentResultGuids)
        {
            // The argument must not be null, since its Count is read first. An empty list returns
            // a fresh collection without calling the data portal.
            if (treatmentResultGuids.Count == 0)
            {
                return new BehaviorTreatmentResultInterventions();
            }



            // The In filter matches any of the given result GUIDs, and the rows come back sorted
            // ascending by the intervention-text column.
            return DataPortal.Fetch<BehaviorTreatmentResultInterventions>(new ListCriteria(typeof(BehaviorTreatmentResultInterventions))
            {
                Filter = ExtraFilter.In("ResultGuid", treatmentResultGuids),
                Sorting = ExtraFilter.SortBy(Columns.tblPatientIntervention_InterventionText, SortOrder.Ascending)
            });
        }
        #endregion Factory Retrieval

        #region Data Access

        /// <summary>
        /// Saves the collection.
        /// </summary>
        /// <returns></returns>
        public override BehaviorTreatmentResultInterventions Save()
        {
            // Saving goes straight to the base implementation, which returns the collection as
            // saved.
            return base.Save();
        }
        #endregion Data Access
    }
}
