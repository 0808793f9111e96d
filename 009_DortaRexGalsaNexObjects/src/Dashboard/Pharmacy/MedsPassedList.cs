/*
 * Loads per-organization medication-administration counts for a pharmacy dashboard.
 * MedsPassedList.Get wraps only the pharmacy id in a PharmacyCriteria. DataPortal_Fetch runs the
 * statistics SQL resource with that id and the current date, turning each row into a
 * MedsPassedInfo. Each item holds an organization name, an active-patient count and three
 * administration counts, which its properties label today, one day ago and two days ago. The
 * values are read once from the reader and exposed read-only, with the organization id as the item
 * key.
 */
#region

using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Utils;

#endregion

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable()]
    public class MedsPassedInfo : MultiServerItem<MedsPassedInfo>
    {
        #region Variables & Properties

        #region Private

        /// <summary>
        /// No public property exposes the organization id; it is used as the item key through
        /// GetIdValue.
        /// </summary>
        private int _organizationId;
        private string _organizationName;
        /// <summary>
        /// Filled from the PatientsCount column; the field name differs from the column name.
        /// </summary>
        private int _activePatientsCount;
        private int _administerCount;
        private int _administerCount1DayAgo;
        private int _administerCount2DaysAgo;

        #endregion

        #region Public
             
        public string OrganizationName
        {
            get { return _organizationName; }
        }

        public int ActivePatientsCount
        {
            get { return _activePatientsCount; }
        }

        public int AdministerToday
        {
            get { return _administerCount; }
        }

        public int Administer1DayAgo
        {
            get { return _administerCount1DayAgo; }
        }

        public int Administer2DaysAgo
        {
            get { return _administerCount2DaysAgo; }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="MedsPassedInfo"/> type
        /// </summary>
        private MedsPassedInfo()
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="MedsPassedInfo"/> type
        /// </summary>
        /// <param name="dr">The data reader allowing the object to
        /// populate itself.</param>
        internal MedsPassedInfo(SafeDataReader dr)
        {
            // Each column name must match an alias in SQLGetPharmacyMedsPassedStatistics, since
            // the reader looks values up by name.
            _organizationId = dr.GetInt32("OrganizationId");
            _organizationName = dr.GetString("OrganizationName");
            _activePatientsCount = dr.GetInt32("PatientsCount");
            _administerCount = dr.GetInt32("AdministerCount");
            _administerCount1DayAgo = dr.GetInt32("AdministerCount1DayAgo");
            _administerCount2DaysAgo = dr.GetInt32("AdministerCount2DaysAgo");
        }


        #endregion

        #region Business Logic  /  BO Implementations

        /// <summary>
        /// Returns the key on which the item is to be uniquely identified
        /// within its collection.
        /// </summary>
        protected override object GetIdValue()
        {
            // Keyed by organization, so two result rows for the same organization would carry the
            // same id in the list.
            return _organizationId;
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_organizationId", ref _organizationId, getState);
            GetOrSet(info, "_organizationName", ref _organizationName, getState);
            GetOrSet(info, "_activePatientsCount", ref _activePatientsCount, getState);
            GetOrSet(info, "_administerCount", ref _administerCount, getState);
            GetOrSet(info, "_administerCount1DayAgo", ref _administerCount1DayAgo, getState);
            GetOrSet(info, "_administerCount2DaysAgo", ref _administerCount2DaysAgo, getState);
        }

        #endregion
    }

    [Serializable()]
    public class MedsPassedList : MultiServerList<MedsPassedList, MedsPassedInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets the meds passed statistics
        /// </summary>
        /// <returns>A <see cref="MedsPassedList"></see> collection containing the all info.</returns>
        public static MedsPassedList Get(int pharmacyId)
        {
            // Uses the single-argument PharmacyCriteria; only the pharmacy id reaches
            // DataPortal_Fetch.
            var criteria = new PharmacyCriteria(pharmacyId);

            return DataPortal.Fetch<MedsPassedList>(criteria);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Called when a new <see cref="MedsPassedList"/> object
        /// is being created.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Suppresses change notifications during loading; the finally block restores them
                // even when the query fails.
                RaiseListChangedEvents = false;

                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        var c = (PharmacyCriteria)criteria;

                        cm.CommandType = System.Data.CommandType.Text;
                        cm.CommandText = Properties.Resources.SQLGetPharmacyMedsPassedStatistics;
                        // @Today is DateTime.Today, the local midnight of whichever machine runs
                        // the fetch, so "today" follows that machine's clock. A pharmacy id of 0
                        // is sent as DBNull.
                        Utils.Database.BuildCommandParameters(cm, new object[] { "@PharmacyId", c.PharmacyId != 0 ? (object)c.PharmacyId : DBNull.Value, "@Today", DateTime.Today });

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is opened for writing only while rows are added, then made
                            // read-only again.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                Add(new MedsPassedInfo(dr));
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

        #endregion
    }
}
