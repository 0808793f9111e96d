/*
 * Loads the report parameter settings of one organization into a read-only list of
 * ReportDefaultInfo items. Get wraps the organization GUID in a ReportDefaultListCriteria and
 * hands it to DataPortal.Fetch, which reaches the private DataPortal_Fetch. That method runs an
 * inline query joining each stored setting to its parameter definition and adds one item per row.
 * List change events are silenced for the load and restored afterward.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class ReportDefaultList : ValmenexHibernateROBusinessListBase<ReportDefaultList, ReportDefaultInfo>
    {
        public static ReportDefaultList Get(Guid orgGuid)
        {
            return DataPortal.Fetch<ReportDefaultList>(new ReportDefaultListCriteria(orgGuid));
        }

        private void DataPortal_Fetch(ReportDefaultListCriteria criteria)
        {
            try
            {
                // Events are turned off so that adding rows does not raise a change notification
                // per item; the finally block turns them back on even if the query throws.
                RaiseListChangedEvents = false;

                // The NOLOCK hints on both tables let the read go ahead without waiting for locks
                // held by writers. The inner join drops any setting whose ParameterGuid has no
                // matching parameter row.
                const string query = "SELECT\r\n    rpd.*,\r\n    rp.ParameterName,\r\n    rp.ParameterType,\r\n    rp.DefaultValue,\r\n    rp.AllowUserValue\r\nFROM dbo.tblReportParameterDefault AS rpd WITH (NOLOCK)\r\nINNER JOIN dbo.tblReportParameter AS rp WITH (NOLOCK) ON rp.Guid = rpd.ParameterGuid\r\nWHERE rpd.OrganizationGuid = @OrganizationGuid";

                using (var cn = DBMgr.GetDBConnection())
                {

                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = query;
                        Database.BuildCommandParameters(cmd,
                            "@OrganizationGuid", criteria.OrganizationGuid);

                        using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                                Add(new ReportDefaultInfo(dr));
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

        [Serializable]
        internal class ReportDefaultListCriteria : MobileObject
        {
            /// <summary>
            /// This is a public field rather than a property, and it is passed by ref to GetOrSet
            /// under the key OrganizationGuid.
            /// </summary>
            public Guid OrganizationGuid;
            public ReportDefaultListCriteria(Guid organizationGuid)
            {
                OrganizationGuid = organizationGuid;
            }

            private ReportDefaultListCriteria()
            {}

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "OrganizationGuid", ref OrganizationGuid, getState);
            }

        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }

}
