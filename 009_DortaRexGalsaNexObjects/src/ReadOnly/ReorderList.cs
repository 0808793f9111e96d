/*
 * Fetches reorder rows into a read-only list of ReorderInfo in one of three ways. It can list a
 * facility's reorders over a date range with an optional cart, one treatment's reorders over a
 * date range, or a treatment's last few reorders. Each static factory builds the matching Criteria
 * and hands it to the data portal. DataPortal_Fetch then picks the SQL from whichever criteria
 * fields were filled in. The class is marked so it cannot be fetched offline.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Offline;
using System.ComponentModel;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable, OfflineClass(CanFetch = false)]
    public class ReorderList : ValmenexHibernateROBusinessListBase<ReorderList, ReorderInfo>
    {
        /// <summary>
        /// The constructor used decides the query: a treatment with a count, a treatment with a
        /// date range, or a facility with a date range. Fields a constructor leaves unset keep
        /// their defaults (0, null or Guid.Empty).
        /// </summary>
        [Serializable]
        public class Criteria : MobileObject
        {
            #region Properties

            int _aLCId;
            DateTime _startDate;
            DateTime _endDate;
            Guid? _treatmentId;
            int? _lastCount;
            Guid _cartGuid;
            public int ALCId
            {
                get { return _aLCId; }
                private set { _aLCId = value; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
                private set { _startDate = value; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
                private set { _endDate = value; }
            }

            public Guid? TreatmentId
            {
                get { return _treatmentId; }
                private set { _treatmentId = value; }
            }

            public int? LastCount
            {
                get { return _lastCount; }
                private set { _lastCount = value; }
            } 

            public Guid CartGuid
            {
                get { return _cartGuid; }
                private set { _cartGuid = value; }
            }

            #endregion

            private Criteria() { }
            public Criteria(Guid treatmentId, DateTime startDate, DateTime endDate)
            {
                StartDate = startDate;
                EndDate = endDate;
                TreatmentId = treatmentId;
            }

            public Criteria(Guid treatmentId, int lastCount)
            {
                TreatmentId = treatmentId;
                LastCount = lastCount;
            }

            /// <summary>
            /// The default cart of Guid.Empty means no cart filter, and DataPortal_Fetch sends it
            /// as DBNull.
            /// </summary>
            public Criteria(int alcId, DateTime startDate, DateTime endDate, Guid cartGuid = default(Guid))
            {
                this.ALCId = alcId;
                StartDate = startDate;
                EndDate = endDate;
                CartGuid = cartGuid;
            }

            /// <summary>
            /// Registers every field by name, including those the chosen constructor left at their
            /// defaults.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_aLCId", ref _aLCId, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_treatmentId", ref _treatmentId, getState);
                GetOrSet(info, "_lastCount", ref _lastCount, getState);
                GetOrSet(info, "_cartGuid", ref _cartGuid, getState);
            }
        }

        public static ReorderList Get(int alcId, DateTime startDate, DateTime endDate, Guid cartGuid = default(Guid))
        {
            return DataPortal.Fetch<ReorderList>(new Criteria(alcId, startDate, endDate, cartGuid));
        }

        public static ReorderList GetTreatmentHistory(Guid treatmentId, DateTime startDate, DateTime endDate)
        {
            return DataPortal.Fetch<ReorderList>(new Criteria(treatmentId, startDate, endDate));
        }

        /// <summary>
        /// The count is written into the SQL text by DataPortal_Fetch.
        /// </summary>
        public static ReorderList GetTreatmentLastHistory(Guid treatmentId, int count = 1)
        {
            return DataPortal.Fetch<ReorderList>(new Criteria(treatmentId, count));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // List change events stay off while rows are added, and the finally block turns
                // them back on even if the query throws.
                this.RaiseListChangedEvents = false;
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        // TreatmentId and LastCount are both set only by the treatment-and-count
                        // constructor.
                        if (criteria.TreatmentId.HasValue && criteria.LastCount.HasValue)
                        {
                            // The count is inserted into the command text through string.Format
                            // rather than bound as a parameter.
                            cm.CommandText = string.Format(Properties.Resources.SQLGetTreatmentReorderLastHistory,
                                criteria.LastCount.Value);
                            // TreatmentId always has a value in this branch, so the DBNull
                            // fallback is not used here.
                            Database.BuildCommandParameters(cm, 
                                "@treatmentId", criteria.TreatmentId ?? (object) DBNull.Value);
                        }
                        else
                        {
                            // Both range queries get every parameter. The facility id is 0 when
                            // searching by treatment, and the treatment is DBNull when searching
                            // by facility; the cart is DBNull unless one was given.
                            cm.CommandText = criteria.TreatmentId.HasValue
                                ? Properties.Resources.SQLGetTreatmentReorderHistory
                                : Properties.Resources.SQLGetTreatmentReorderSentList;

                            Database.BuildCommandParameters(cm,
                                "@startDate", criteria.StartDate,
                                "@endDate", criteria.EndDate,
                                "@cartGuid", criteria.CartGuid != Guid.Empty ? criteria.CartGuid : (object)DBNull.Value,
                                "@assistedLivingCenterId", criteria.ALCId,
                                "@treatmentId", criteria.TreatmentId ?? (object) DBNull.Value);
                        }
                        // The list is writable only while rows are added, then made read-only
                        // again once the reader is exhausted.
                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            this.IsReadOnly = false;
                            while (dr.Read())
                            {
                                // One ReorderInfo per row, in the order the query returns them.
                                Add(new ReorderInfo(dr));
                            }
                            this.IsReadOnly = true;
                        }
                    }
                    cn.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// The list registers no fields of its own; its state is whatever the base class registers.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
