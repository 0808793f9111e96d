/*
 * Fetches the intervention descriptions recorded for a treatment between two dates, optionally
 * limited to one split. Get fills a public Criteria object and sends it through DataPortal.Fetch,
 * which reaches the DataPortal_Fetch override. That method opens a connection, runs the SQL stored
 * in the resource SQLGetResultInterventionInfo with four parameters and adds one
 * ResultInterventionInfo per row. The list accepts additions only while those rows are read and is
 * marked read-only again afterwards.
 */
using System;
using System.Security.Permissions;
using System.Data;
using System.Xml.Serialization;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;
using System.Security.Cryptography;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// List of Result Interventions
    /// </summary>
    [System.Serializable()]
    public class ResultInterventionInfoList : ValmenexHibernateROBusinessListBase<ResultInterventionInfoList, ResultInterventionInfo>
    {
        #region Constructors and Factory Methods
        private ResultInterventionInfoList()
        {
            
        }

        public static ResultInterventionInfoList Get(Guid treatmentGuid, Guid splitGuid, DateTime startDate, DateTime endDate)
        {
            return (ResultInterventionInfoList)DataPortal.Fetch<ResultInterventionInfoList>(new Criteria() { TreatmentGuid = treatmentGuid, SplitGuid = splitGuid, StartDate = startDate, EndDate = endDate });
        }
        #endregion


        /// <summary>
        /// The criteria arrives typed as object and is cast to Criteria; any other type throws
        /// InvalidCastException before a connection is opened.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            var info = (Criteria)criteria;
            string sql = Resources.SQLGetResultInterventionInfo;
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    Database.BuildCommandParameters(cmd, "@treatmentGuid", info.TreatmentGuid);
                    // An empty SplitGuid is sent as a null parameter instead of a GUID value, so
                    // callers pass Guid.Empty when no split applies.
                    Database.BuildCommandParameters(cmd, "@splitGUID", info.SplitGuid == Guid.Empty ? (Guid?)null : info.SplitGuid);
                    Database.BuildCommandParameters(cmd, "@startDate", info.StartDate);
                    Database.BuildCommandParameters(cmd, "@endDate", info.EndDate);

                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // The list is made writable only for the Add loop and locked again once
                        // the reader is exhausted; with no rows it ends up empty and read-only.
                        IsReadOnly = false;
                        while (dr.Read())
                            Add(new ResultInterventionInfo(dr));
                        IsReadOnly = true;
                    }
                }
            }
        }


        /// <summary>
        /// No list-level fields exist, so only the base state is registered.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        /// <summary>
        /// Public fields, set through an object initializer in Get; each one must also appear in
        /// RegisterState to reach the fetch intact.
        /// </summary>
        [Serializable]
        public class Criteria : MobileObject
        {
            public Guid TreatmentGuid;
            public Guid SplitGuid;

            public DateTime StartDate;
            public DateTime EndDate;

            public Criteria() { }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "TreatmentGuid", ref TreatmentGuid, getState);
                GetOrSet(info, "SplitGuid", ref SplitGuid, getState);
                GetOrSet(info, "StartDate", ref StartDate, getState);
                GetOrSet(info, "EndDate", ref EndDate, getState);
            }
        }

    }
}
