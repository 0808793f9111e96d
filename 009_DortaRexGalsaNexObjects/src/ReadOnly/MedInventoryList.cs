/*
 * Loads the medication inventory lines for one cart. Get builds filters for treatments that are
 * still active or recently discontinued, for residents who are still present or recently
 * discharged, and for optional controlled-only and resident restrictions. DataPortal_Fetch
 * compiles those filters into parameterized SQL, reads the rows into MedInventoryInfo objects and,
 * in offline mode, overlays quantities from the local repository. The list also records when it
 * was fetched and can report whether every line has a manual count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [OfflineClass(CanUpdate = true, PreferSaveLocal = false, PreferFetchLocal = false)]
    public class MedInventoryList : ValmenexHibernateROBusinessListBase<MedInventoryList, MedInventoryInfo>
    {
        DateTime _dateFetched;

        public bool AllManualValuesEntered
        {
            // An empty list reports true, because the fold starts at true and no row ever turns it
            // to false.
            get { return this.Aggregate(true, (current, med) => current && med.ManualCount.HasValue); }
        }

        public DateTime DateFetched
        {
            get { return this._dateFetched; }
        }

        public static MedInventoryList Get(Guid cartGuid, bool inventoryPromptCtrlOnly, IList<Guid> residentFilter)
        {
            IList<IFilterExpression> optionalFilters = new List<IFilterExpression>();
            // The controlled-only option and the resident list only narrow the result. A null
            // resident filter means all residents on the cart.
            if (inventoryPromptCtrlOnly)
            {
                optionalFilters.Add(ExtraFilter.Equals("tr.IsControlled", 1));
            }
            if (residentFilter != null)
            {
                optionalFilters.Add(ExtraFilter.In("p.PatientGUID", residentFilter));
            }

            DateTime today = DateTime.Today;

            // An override end date takes precedence over the planned end date, and a treatment
            // counts as active when that end falls after the start of today.
            IFilterExpression activeTreatmentsFilter = ExtraFilter.GreaterThan("COALESCE(tr.EndDateOverride, tr.EndDate)", today);
            AssistedLivingCenter facility = EnvironmentInfo.CurrentFacility;
            if (facility.IncludeDcMedsInShiftChange)
            {
                DateTime now = DateTime.Now;
                if (facility.StopShowingDcMeds)
                {
                    // Discontinued treatments that still have stock are added back, but only if
                    // they ended within the last N days. For example, with N = 7 a treatment must
                    // have ended after today minus 7 days and before now.
                    activeTreatmentsFilter = ExtraFilter.Or(activeTreatmentsFilter, ExtraFilter.And(ExtraFilter.GreaterThan("mi.CurrentQuantity", 0), ExtraFilter.LessThan("COALESCE(tr.EndDateOverride, tr.EndDate)", now), ExtraFilter.GreaterThan("COALESCE(tr.EndDateOverride, tr.EndDate)", ParameterizableValue.Create("DATEADD(day, -{0}, {1})", facility.StopShowingDcMedsDaysCount, today))));
                }
                else
                {
                    // Without the day limit, every discontinued treatment with a positive quantity
                    // stays in the list however long ago it ended.
                    activeTreatmentsFilter = ExtraFilter.Or(activeTreatmentsFilter, ExtraFilter.And(ExtraFilter.GreaterThan("mi.CurrentQuantity", 0), ExtraFilter.LessThan("COALESCE(tr.EndDateOverride, tr.EndDate)", now)));
                }
            }

            // Active residents are always included. A departed resident is included only while
            // stock remains and the departure falls within the facility's day window. A missing
            // departure date becomes 1900-01-01, so such an inactive resident passes the date test
            // only with a very large window.
            IFilterExpression dischargedResidentFilter = ExtraFilter.Or(ExtraFilter.Equals("p.IsActive", "Y"), ExtraFilter.And(ExtraFilter.GreaterThanOrEqual("COALESCE(p.DepartureDate, '1900-01-01')", ParameterizableValue.Create("DATEADD(day, -{0}, {1})", facility.ShowDischargedResidentInShiftChangeForDays, today)), ExtraFilter.GreaterThan("mi.CurrentQuantity", 0)));
            optionalFilters.Add(dischargedResidentFilter);

            // All conditions are joined with AND under the cart condition, so each optional filter
            // can only reduce the rows.
            MedInventoryList list = DataPortal.Fetch<MedInventoryList>(new ListCriteria(typeof(MedInventoryList)) { Filter = ExtraFilter.And(ExtraFilter.Equals("p.CartGUID", cartGuid), activeTreatmentsFilter, optionalFilters.ToArray()) });
            // The fetch time is stamped after the data portal returns, so it marks when the list
            // reached the caller.
            list._dateFetched = DateTime.Now;
            return list;
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            // List-change events are held back while rows are added and offline quantities
            // applied, and are switched on again only at the end. An exception on the way leaves
            // them off.
            this.RaiseListChangedEvents = false;

            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = dbConnection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    var listCriteria = criteria as ListCriteria;

                    if (!(criteria is ListCriteria))
                        throw new ArgumentException("The criteria cannot be anything other than ListCriteria", "criteria");

                    IList<IFilterParameter> parameters = new List<IFilterParameter>();
                    string conditions = listCriteria.Filter.CompileToMsSqlQuery(parameters);
                    // The conditions are appended after " AND ", so the SQL resource has to end
                    // inside a WHERE clause that accepts more predicates.
                    command.CommandText = Resources.SQLGetMedInventoryList + " AND " + conditions;
                    Database.BuildCommandParameters(command, parameters, false);

                    using (var dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // The list is made writable only while rows are read and is locked again
                        // afterwards.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            var info = new MedInventoryInfo(dr);
                            Add(info);
                        }
                        IsReadOnly = true;
                    }
                }
                dbConnection.Close();
            }

            UpdateLocalInventoryQty();
            this.RaiseListChangedEvents = true;
        }

        private void UpdateLocalInventoryQty()
        {
            if (OfflineMonitor.OfflineEnabled)
            {
                var inventoryDictionary = new Dictionary<Guid, decimal>();
                // The dictionary is keyed by the offline item's GUID and looked up by each row's
                // treatment Guid. Two local items with the same GUID make Add throw.
                foreach (InventoryData inventory in ((Core.Offline.UploadCache.ISplitRepository)OfflineMonitor.LocalRepository).GetItems<InventoryData>())
                {
                    inventoryDictionary.Add(inventory.GUID, inventory.CurrentQuantity);
                }

                // When there are no local items, the fetched quantities are left untouched.
                if (inventoryDictionary.Count > 0)
                {
                    foreach (MedInventoryInfo inventory in this)
                    {
                        if (inventoryDictionary.ContainsKey(inventory.TreatmentGUID))
                        {
                            inventory.UpdateOfflineQuantity(inventoryDictionary[inventory.TreatmentGUID]);
                        }
                    }
                }
            }
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Only the fetch time is added to the base state. The rows themselves are handled by
            // the base list.
            GetOrSet(info, "_dateFetched", ref _dateFetched, getState);
        }
    }
}
