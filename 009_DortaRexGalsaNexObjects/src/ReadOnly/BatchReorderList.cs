/*
 * Loads the batch reorder rows for one patient and end date and keeps them twice: as an ordered
 * read-only list and as a dictionary keyed by treatment guid. Get wraps the two values in a
 * Criteria object and passes it to the data portal, which runs DataPortal_Fetch. That method fills
 * the list and the dictionary together, row by row. The dictionary is registered for
 * serialization, so lookups by guid still work after the list is restored.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.ComponentModel;
using System.Data;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Read-only list of <see cref="BatchReorderInfo"/>.
    /// </summary>
    [Serializable()]
    public class BatchReorderList : ValmenexHibernateROBusinessListBase<BatchReorderList, BatchReorderInfo>
    {
        #region Static Methods

        public static BatchReorderList Get(Guid patientGUID, DateTime endDate)
        {
            return Core.DataPortal.Fetch<BatchReorderList>(new Criteria(patientGUID, endDate));
        }

        #endregion

        #region Variables & Properties

        /// <summary>
        /// Index over the same items as the list. It is filled only in DataPortal_Fetch, so after a
        /// fetch it holds exactly the rows that were added to the list.
        /// </summary>
        private MobileDictionary<Guid, BatchReorderInfo> _byTreatmentGuid = new MobileDictionary<Guid, BatchReorderInfo>();

        /// <summary>
        /// Returns a reorder item from the collection.
        /// </summary>
        /// <param name="treatmentGuid"> The treatment item guid.</param>
        public BatchReorderInfo ByTreatmentGuid(Guid treatmentGuid)
        {
            // Plain dictionary lookup; call ContainsTreatment first when the guid may not be in
            // the list.
            return this._byTreatmentGuid[treatmentGuid];
        }
        /// <summary>
        /// Returns a value indicating whether
        /// the treatment item guid is a valid index value.
        /// </summary>
        /// <param name="treatmentGuid">The id value.</param>
        public bool ContainsTreatment(Guid treatmentGuid)
        {
            return _byTreatmentGuid.ContainsKey(treatmentGuid);
        }

        #endregion

        #region Server-Side Code
        #region Criteria Class
        /// <summary>
        /// Carries the patient guid and end date to DataPortal_Fetch and serializes them through
        /// RegisterState.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            private Guid _patientGuid;
            private DateTime _endDateActual;

            public Guid PatientGuid
            {
                get { return _patientGuid; }
            }
            public DateTime EndDateActual
            {
                get { return _endDateActual; }
            }
            /// <summary>
            /// Private, so outside code cannot create a criteria without values.
            /// </summary>
            private Criteria()
            { }
            public Criteria(Guid patientGuid, DateTime endDateActual)
            {
                _patientGuid = patientGuid;
                _endDateActual = endDateActual;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                this.GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                this.GetOrSet(info, "_endDateActual", ref _endDateActual, getState);
            }
        }
        #endregion
        #region Data Access
        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                // Turns off list change notifications while rows are added; the finally block
                // turns them back on even when the query throws.
                this.RaiseListChangedEvents = false;
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        // The query text comes from the project resources and uses the two named
                        // parameters bound just below.
                        cm.CommandText = Properties.Resources.SQLGetBatchReorderList;
                        Database.BuildCommandParameters(cm,
                                "@PatientGuid", criteria.PatientGuid,
                                "@EndDateActual", criteria.EndDateActual);
                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is opened for adding only while rows are read and locked
                            // again afterwards.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var item = new BatchReorderInfo(dr);
                                this.Add(item);
                                // Each item goes into the list and into the index in the same
                                // step, keyed by its treatment guid, so the two hold the same
                                // items.
                                _byTreatmentGuid.Add(item.TreatmentGuid, item);
                            }
                            IsReadOnly = true;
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

        #endregion
        #endregion

        #region Overrides

        /// <summary>
        /// Carries the treatment guid index along with the list's own state, so ByTreatmentGuid and
        /// ContainsTreatment work on a restored copy.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_byTreatmentGuid", ref _byTreatmentGuid, getState);
        }

        #endregion
    }
}
