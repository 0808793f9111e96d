/*
 * Loads medication inventory log rows into a read-only list and then derives two values for each
 * row. A treatment fetch runs a stored SQL text with treatment and start-date parameters and adds
 * rows with a running number. It then assigns group indexes by comparing each row with the first
 * row of its group. Finally it fills in each row's current quantity by walking the rows from
 * newest to oldest. The last-delivery lookup builds its own single-row query from a filter and a
 * descending sort, and the criteria classes carry the lookup keys through RegisterState.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    #region LastDelivery
    [Serializable]
    public class MedInventoryLogs : ValmenexHibernateROBusinessListBase<MedInventoryLogs, MedInventoryLog>
    {
        #region Business Methods

        /// <summary>
        /// Serialized through RegisterState under the key "_treatment"; nothing in this class
        /// assigns it.
        /// </summary>
        private Treatment _treatment;

        public MedInventoryLog this[Guid medInventoryGuid]
        {
            get
            {
                // A linear scan that compares each log's IdValue; it returns null rather than
                // throwing when no log has the given guid, so callers must check for null.
                foreach (MedInventoryLog item in this)
                {
                    if (item.IdValue.Equals(medInventoryGuid))
                    {
                        return item;
                    }
                }

                return null;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so lists come only from the static fetch methods; edit, add and remove are all
        /// switched off because callers get a read-only list.
        /// </summary>
        private MedInventoryLogs()
        {
            /* require use of factory methods */
            this.AllowEdit = false;
            this.AllowNew = false;
            this.AllowRemove = false;
        }

        #region Retrieval

        /// <param name="treatmentGuid"></param>
        /// <param name="startDate"></param>
        public static MedInventoryLogs GetTreatmentInventoryLogs(Guid treatmentGuid, DateTime startDate)
        {
            // Passing a TreatmentCriteria routes the fetch to the DataPortal_Fetch(object)
            // overload, which runs the stored treatment inventory query.
            return DataPortal.Fetch<MedInventoryLogs>(new TreatmentCriteria(treatmentGuid, startDate));
        }

        /// <summary>
        /// Method to create a Logs List from an Inventory Guid
        /// ATTENTION: Changed on USA scope
        /// </summary>
        /// <param name="medInventoryGuid">The MedInventoryGuid</param>
        internal static MedInventoryLogs Get(Guid medInventoryGuid)
        {
            var inventoryGuidFilter = ExtraFilter.Equals("MedInventoryGuid", medInventoryGuid);
            ListCriteria criteria = new ListCriteria(typeof(MedInventoryLogs));
            criteria.Filter = inventoryGuidFilter;
            return DataPortal.Fetch<MedInventoryLogs>(criteria);
        }

        /// <summary>
        /// Get the last Delivery of this treatment
        /// </summary>
        public static MedInventoryLog GetLastDelivery(Guid treatmentId)
        {
            LastDeliveryCriteria criteria = new LastDeliveryCriteria(treatmentId);
            // The "mi." and "mil." prefixes must match the table aliases written in
            // DataPortal_Fetch(LastDeliveryCriteria), or the compiled WHERE clause will not bind
            // to those tables.
            criteria.Filter = ExtraFilter.And(
                ExtraFilter.Equals("mi.TreatmentGUID", treatmentId),
                ExtraFilter.Equals("mil.EventType", "DELIVERY"));
            // Sorting newest EntryDateTime first, combined with that query's TOP 1, gives the most
            // recent DELIVERY row.
            criteria.Sorting = ExtraFilter.SortBy(Columns.EntryDateTime, SortOrder.Descending);

            // FirstOrDefault returns null when the treatment has no delivery rows.
            return DataPortal.Fetch<MedInventoryLogs>(criteria).FirstOrDefault();
        }

        [Serializable]
        internal class TreatmentCriteria : MobileObject
        {
            public Guid TreatmentGuid;
            public DateTime StartDate;

            private TreatmentCriteria() { }

            public TreatmentCriteria(Guid treatmentGuid, DateTime startDate)
            {
                TreatmentGuid = treatmentGuid;
                StartDate = startDate;
            }

            /// <summary>
            /// The same calls both write and read state depending on getState, so the keys
            /// "TreatmentGuid" and "StartDate" must stay identical for a round trip to restore the
            /// fields.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "TreatmentGuid", ref TreatmentGuid, getState);
                GetOrSet(info, "StartDate", ref StartDate, getState);
            }
        }

        #endregion

        #endregion

        #region Data Access



        /// <summary>
        /// Its distinct type lets the data portal pick the LastDeliveryCriteria fetch overload; the
        /// treatment id is kept apart from the base list criteria and serialized under
        /// "_treatmentId".
        /// </summary>
        [Serializable()]
        protected class LastDeliveryCriteria : ListCriteria
        {

            private Guid _treatmentId;
            public Guid TreatmentId
            {
                get { return _treatmentId; }
            }

            private LastDeliveryCriteria() { }

            public LastDeliveryCriteria(Guid treatmentId) : base(typeof(MedInventoryLog))
            {
                _treatmentId = treatmentId;
            }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_treatmentId", ref _treatmentId, getState);
            }
        }

        #endregion

        private void DataPortal_Fetch(LastDeliveryCriteria criteria)
        {
            List<IFilterParameter> parameterList = new List<IFilterParameter>();


            // Compile Criteria
            StringBuilder selectCommand = new StringBuilder();
            selectCommand.Append(@"SELECT TOP 1 mil.* ");
            selectCommand.Append(@"FROM tblMedInventoryLog mil WITH(NOLOCK)");
            selectCommand.Append(@"JOIN tblMedInventory mi WITH(NOLOCK) ON mi.GUID = mil.MedInventoryGUID ");
            selectCommand.Append(@"WHERE ");
            // The filter is compiled before the ORDER BY is appended because compiling fills
            // parameterList, which is then passed with the finished SQL text to the string-based
            // fetch.
            selectCommand.Append(criteria.Filter.CompileToNHibernateQuery(parameterList));
            selectCommand.Append(" ORDER BY ");
            selectCommand.Append(criteria.Sorting.CompileToString());

            // Execute Query
            DataPortal_Fetch(selectCommand.ToString(), parameterList);
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Events stay off while rows are added and are switched back on in the finally
                // block even when the query throws, so a failed load does not leave the list
                // silent.
                RaiseListChangedEvents = false;

                using (IDbConnection connection = DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        // Expects a TreatmentCriteria; the direct cast throws InvalidCastException
                        // for any other criteria object that reaches this overload.
                        TreatmentCriteria treatmentCriteria = (TreatmentCriteria)criteria;
                        // Setup Parent Query
                        command.CommandType = CommandType.Text;
                        command.CommandText = Properties.Resources.SQLGetTreatmentInventoryLogs;

                        Database.BuildCommandParameters(command, "@treatmentGuid", treatmentCriteria.TreatmentGuid, "@startDate", treatmentCriteria.StartDate);

                        using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                        {
                            // The list is opened for writing only around the Add loop and is
                            // closed again once the reader is exhausted.
                            IsReadOnly = false;
                            // grp counts rows from 1 in reader order and is handed to each new
                            // log, so the first row gets 1 and the second gets 2.
                            int grp = 0;
                            while (reader.Read())
                            {
                                grp++;
                                Add(new MedInventoryLog(grp, reader));
                            }
                            IsReadOnly = true;
                        }
                    }

                    connection.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }

            // Both recalculations run only when the load completes without an exception, because
            // an exception leaves the method from the finally block.
            this.RecalculateIndexes();
            this.RecalculateInventoryQuantity();
        }

        /// <summary>
        /// Walks the rows in list order and starts a new group number whenever a row cannot group
        /// with the first row of the current group; the first row's Index is not set here. Example:
        /// for rows A, B and C, where B groups with A but C does not, B gets 1 and C gets 2.
        /// </summary>
        private void RecalculateIndexes()
        {
            if (this.Count > 0)
            {
                int currentIndex = 1;
                MedInventoryLog refItem = this[0];
                for (int idx = 1; (idx < this.Count); idx++)
                {
                    if (!this[idx].CanGroup(refItem))
                    {
                        currentIndex++;
                        refItem = this[idx];
                    }
                    this[idx].Index = currentIndex;
                }
            }
        }

        private void RecalculateInventoryQuantity()
        {
            //Sort by DateDescent
            var sortedByDate = this.OrderByDescending(item => item.EntryDateTime).ToList();

            // The running value is seeded from the newest row's LogCurrentQuantity, or else from
            // its InvCurrentQuantity. If both are null, the value stays null, that row's quantity
            // becomes null, and seeding is tried again on the next row.
            decimal? previousQuantity = null;
            foreach (MedInventoryLog item in sortedByDate)
            {
                //Calculate an Unsigned Quantity
                if (!previousQuantity.HasValue)
                {
                    //Just get the value for the first time
                    previousQuantity = item.LogCurrentQuantity.HasValue ? item.LogCurrentQuantity : item.InvCurrentQuantity;
                }
                // A row with a logged quantity uses it and resets the running value; otherwise the
                // row takes the running value, and that value then drops by the row's Amount.
                // Example: a newest row with InvCurrentQuantity 50 and Amount 10 gives 50 and
                // leaves 40; the next row with Amount 5 gives 40 and leaves 35; a row that logged
                // 100 gives 100.
                item.CurrentQuantity = item.LogCurrentQuantity.HasValue ? item.LogCurrentQuantity : previousQuantity;

                //Recalculates for the next Items
                previousQuantity = item.LogCurrentQuantity.HasValue ? item.LogCurrentQuantity : previousQuantity - item.Amount;
            }

        }

        /// <summary>
        /// Only _treatment is added to the state registered by the base class.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet<Treatment>(info, "_treatment", ref _treatment, getState);
        }
    }
    #endregion
}
