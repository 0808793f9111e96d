/*
 * Loads the pending data review items for one center and date range by running a stored procedure
 * and folding its rows into DataReviewInfo items. Get packs the arguments into Criteria and passes
 * them to the data portal, which calls DataPortal_Fetch. Rows that share a GUID are merged: the
 * first becomes an item, and later ones only add their changed field to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Extensions;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DataReviewList : ValmenexHibernateROBusinessListBase<DataReviewList, DataReviewInfo>
    {
        /// <summary>
        /// Carries the fetch arguments through the data portal; RegisterState lists all four fields
        /// so the mobile serializer carries them.
        /// </summary>
        [Serializable]
        internal class Criteria : MobileObject
        {
            private Guid _alcGuid;
            private DateTime _startDate;
            private DateTime _endDate;
            private MobileList<DataReviewType> _filterList;

            private Criteria() { }

            public Guid AlcGuid { get { return _alcGuid; } }
            public DateTime StartDate { get { return _startDate; } }
            public DateTime EndDate { get { return _endDate; } }
            public IEnumerable<DataReviewType> FilterList { get { return _filterList; } }

            public Criteria(Guid alcGuid, DateTime startDate, DateTime endDate, DataReviewType[] filterList)
            {
                this._alcGuid = alcGuid;
                this._startDate = startDate;
                this._endDate = endDate;
                this._filterList = new MobileList<DataReviewType>(filterList);
            }

            /// <summary>
            /// Joins the filter types' names with commas and no spaces for the procedure's event
            /// filter parameter. Two filters give two names with one comma between them, and an
            /// empty array gives an empty string.
            /// </summary>
            public string FilterListString
            {
                get
                {
                    return string.Join(",", _filterList.Select(x => x.ToString()));
                }
            }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, nameof(_alcGuid), ref _alcGuid, getState);
                GetOrSet(info, nameof(_startDate), ref _startDate, getState);
                GetOrSet(info, nameof(_endDate), ref _endDate, getState);
                GetOrSet(info, nameof(_filterList), ref _filterList, getState);
            }
        }

        public static DataReviewList Get(Guid alcGuid, DateTime startDate, DateTime endDate, DataReviewType[] filterList)
        {
            return DataPortal.Fetch<DataReviewList>(new Criteria(alcGuid, startDate, endDate, filterList));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // List change notifications are off while rows load and are turned back on in the
                // finally block, even if the query throws.
                RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = "EXEC GetPendingDataReviewItems @AssistedLivingCenterGUID, @StartDate, " +
                            "@EndDate, @EventFilter";
                        cm.BuildCommandParameters(
                            "@AssistedLivingCenterGUID", criteria.AlcGuid,
                            "@StartDate", criteria.StartDate,
                            "@EndDate", criteria.EndDate,
                            "@EventFilter", criteria.FilterListString);

                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is made writable only for the load and is locked again
                            // after the last row.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var drItem = new DataReviewInfo(dr);
                                // Contains and IndexOf use DataReviewInfo's GUID-based equality. A
                                // repeated GUID hands this row's changed field to the item already
                                // in the list, and the newly built item is dropped. Three rows for
                                // one GUID give one item with up to three changed fields.
                                if (Contains(drItem))
                                {
                                    this[IndexOf(drItem)].AppendChangedField(dr);
                                }
                                else
                                {
                                    Add(drItem);
                                }
                            }
                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }
    }
}
