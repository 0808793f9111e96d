/*
 * Fetches stock item treatment results for one patient and a time range. It runs in one of two
 * modes: a single medication with full row data, or a list of medications with only basic columns.
 * Get and GetOnlyBasicData each build a Criteria with the matching constructor and hand it to the
 * data portal, which runs DataPortal_Fetch. That method chooses the live table alone or both the
 * live and archive tables, and fills query templates from the resources. It then appends every row
 * as a StockResultInfo marked with the table it came from.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Read-only list of <see cref="StockResultInfo"/>.
    /// </summary>
    [Serializable()]
    public class StockResultList : ValmenexHibernateROBusinessListBase<StockResultList, StockResultInfo>
    {
        #region Constructors
        /// <summary>
        /// Private, so lists come only from the static fetch methods.
        /// </summary>
        private StockResultList()
        {
            /* require use of factory method */
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Returns a list of read-only <see cref="StockResultInfo"/> objects
        /// filtered by the specified criteria.
        /// </summary>
        /// <param name="patientGuid">Patient</param>
        /// <param name="medGuid">Medication</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        public static StockResultList Get(Guid patientGuid, Guid medGuid, DateTime startDate, DateTime endDate, bool adlResults)
        {
            // Full-data fetch for one medication; adlResults selects the "=" or "!=" operator that
            // goes into the query template.
            return Core.DataPortal.Fetch<StockResultList>(new Criteria(patientGuid, medGuid, startDate, endDate, adlResults));
        }


        /// <summary>
        /// Basic-data fetch for several medications at once; an empty medGuid list gives an empty
        /// list without running a query.
        /// </summary>
        public static StockResultList GetOnlyBasicData(Guid patientGuid, List<Guid> medGuid, DateTime startDate, DateTime endDate)
        {
            return Core.DataPortal.Fetch<StockResultList>(new Criteria(patientGuid, medGuid, startDate, endDate));
        }

        #endregion
        
        #region Server-Side Code
        #region Criteria Class
        /// <summary>
        /// Holds the fetch arguments for DataPortal_Fetch. The constructor that built it decides
        /// the mode through GetOnlyBasicData.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            private Guid _patientGUID;
            private Guid _medGUID;
            /// <summary>
            /// Set only by the basic-data constructor; the full-data constructor leaves it null and
            /// uses the single medication guid instead.
            /// </summary>
            private MobileList<Guid> _medGUIDs;
            private DateTime _startDate;
            private DateTime _endDate;
            private bool _ADLResults;
            private bool _getOnlyBasicData;
            /// <summary>
            /// Start date.
            /// </summary>
            public DateTime StartDate
            {
                get { return _startDate; }
            }
            /// <summary>
            /// End date.
            /// </summary>
            public DateTime EndDate
            {
                get { return _endDate; }
            }
            public Guid PatientGUID
            {
                get { return _patientGUID; }
            }
            public bool ADLResults
            {
                get { return _ADLResults; }
            }
            public Guid MedGUID
            {
                get { return _medGUID; }
            }
            public List<Guid> MedGuids
            {
                get { return _medGUIDs; }
            }
            public bool GetOnlyBasicData
            {
                get { return _getOnlyBasicData; }
            }
            private Criteria()
            { }
            /// <summary>
            /// Full-data mode: one medication guid and no guid list.
            /// </summary>
            public Criteria(Guid patientGuid, Guid medGuid, DateTime startDate, DateTime endDate, bool ADLResults = false)
            {
                _patientGUID = patientGuid;
                _medGUID = medGuid;
                _startDate = startDate;
                _endDate = endDate;
                _ADLResults = ADLResults;
                _getOnlyBasicData = false;
            }
            /// <summary>
            /// Used for faster result collection
            /// </summary>
            public Criteria(Guid patientGuid, List<Guid> medGuids, DateTime startDate, DateTime endDate)
            {
                _patientGUID = patientGuid;
                _medGUIDs = new MobileList<Guid>(medGuids);
                _startDate = startDate;
                _endDate = endDate;
                _ADLResults = ADLResults;
                // Marks the criteria for basic mode, so DataPortal_Fetch uses the basic query and
                // StockResultInfo reads only its four basic columns.
                _getOnlyBasicData = true;
            }

            /// <summary>
            /// Carries both the single guid and the guid list; only the one used by the chosen mode
            /// is filled.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                this.GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
                this.GetOrSet(info, "_medGUID", ref _medGUID, getState);
                this.GetOrSet(info, "_medGUIDs", ref _medGUIDs, getState);
                this.GetOrSet(info, "_startDate", ref _startDate, getState);
                this.GetOrSet(info, "_endDate", ref _endDate, getState);
                this.GetOrSet(info, "_ADLResults", ref _ADLResults, getState);
                this.GetOrSet(info, "_getOnlyBasicData", ref _getOnlyBasicData, getState);
            }
        }
        #endregion

        #region Data Access

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (IDbConnection cn = DBMgr.GetDBConnection(true))
            {
                string[] tables;
                // Also reads the archive table only when StartDate is more than 30 days before
                // today and the connection is not SQL Server Compact. A start date 45 days back
                // queries both tables; a start date 10 days back queries only the live table.
                if (criteria.StartDate.AddDays(30) < DateTime.Today && !(cn is SqlCeConnection))
                {
                    tables = new string[] { "tblTreatmentResult", "qm_archive_tblTreatmentResult" };
                }
                else
                {
                    tables = new string[] { "tblTreatmentResult" };
                }
                foreach (string table in tables)
                {
                    // Rows from a table whose name contains "archive" are flagged through
                    // FromArchive on each item.
                    bool isArchive = table.Contains("archive");
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        if (criteria.GetOnlyBasicData)
                        {
                            // With no medication guids there is nothing to look for, so the method
                            // closes the connection and returns before any query, leaving the list
                            // empty.
                            if (criteria.MedGuids.Count == 0)
                            {
                                cn.Close();
                                return;
                            }
                            // Fills three placeholders in the basic query text: the table name,
                            // "=" or "!=" from ADLResults, and the guids as a quoted comma list,
                            // so two guids become '<guid1>','<guid2>'. The guids are written into
                            // the text, while the dates and patient guid are bound as parameters.
                            cm.CommandText = Properties.Resources.SQLGetTreatmentResultList_StockItemsBasic.Replace("%ResultTable%", table).Replace("%Operator%", criteria.ADLResults ? "=" : "!=").Replace("%MedGuids%", String.Join(",", criteria.MedGuids.Select(x => "'" + x.ToString() + "'")));
                            Database.BuildCommandParameters(cm,
                                    "@StartTime", criteria.StartDate,
                                    "@EndTime", criteria.EndDate,
                                    "@PatientGUID", criteria.PatientGUID);
                        }
                        else
                        {
                            // Same template approach without the guid list; the single medication
                            // guid is bound as @MedGUID.
                            cm.CommandText = Properties.Resources.SQLGetTreatmentResultList_StockItems.Replace("%ResultTable%", table).Replace("%Operator%", criteria.ADLResults ? "=" : "!=");
                            Database.BuildCommandParameters(cm,
                                    "@StartTime", criteria.StartDate,
                                    "@EndTime", criteria.EndDate,
                                    "@PatientGUID", criteria.PatientGUID,
                                    "@MedGUID", criteria.MedGUID);
                        }
                        // Notifications are switched off, and the list is unlocked, only while
                        // this table's rows are added; both are restored after the reader
                        // finishes.
                        this.RaiseListChangedEvents = false;
                        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                // Tables are read in order, so all rows from the live table come
                                // before any rows from the archive table.
                                StockResultInfo item = new StockResultInfo(dr, criteria.GetOnlyBasicData);
                                item.FromArchive = isArchive;
                                this.Add(item);
                            }
                            IsReadOnly = true;
                        }
                        this.RaiseListChangedEvents = true;
                    }
                }
                cn.Close();
            }
        }

        #endregion
        #endregion
        #region Overrides

        /// <summary>
        /// Registers nothing beyond the base state; unlike BatchReorderList, this list keeps no
        /// extra index to carry.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
