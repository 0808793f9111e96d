/*
 * Loads read-only lists of organizations through the data portal. Each public factory wraps its
 * arguments in a criteria object, and DataPortal.Fetch routes that object to the DataPortal_Fetch
 * overload that takes its type. That overload fills a SqlCommand with a resource query and its
 * parameters. Every overload ends in the private Fetch, which opens a connection from DBMgr, runs
 * the command and turns each row into an OrganizationInfo. GetOrganizationInfo skips the portal
 * and calls Fetch directly with inline SQL. ExceptStatus filters a list that is already loaded, in
 * memory, with no database call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Properties;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Only the private constructor creates instances, always empty, and Fetch fills them. Outside
    /// Fetch and ExceptStatus the list is kept read-only; those two lift IsReadOnly only while they
    /// add items.
    /// </summary>
    [Serializable]
    public class OrganizationList : ReadOnlyListBase<OrganizationList, OrganizationInfo>
    {
        /// <summary>
        /// Asks for active pharmacies only. The inactive flag is fixed to false, unlike the two ALC
        /// factories, which pass theirs through.
        /// </summary>
        public static OrganizationList GetPharmacyListForALC(int alcId)
        {
            return DataPortal.Fetch<OrganizationList>(new PharmacyListForALCCriteria(alcId, false));
        }
        
        /// <summary>
        /// Returns a list with ALCs.
        /// </summary>
        /// <param name="pharmacyId">Pharmacy id.</param>
        /// <param name="includeInactive">Include inactive ALCs.</param>
        public static OrganizationList GetACLListForPharmacy(int pharmacyId, bool includeInactive)
        {
            return DataPortal.Fetch<OrganizationList>(new ALCListForPharmacyCriteria(pharmacyId, includeInactive));
        }
        /// <summary>
        /// Works like GetACLListForPharmacy, but is keyed by a corporation id and runs
        /// Resources.SQLGetALCListForCorp.
        /// </summary>
        public static OrganizationList GetACLListForCorp(int corpId, bool includeInactive)
        {
            return DataPortal.Fetch<OrganizationList>(new ALCListForCorpCriteria(corpId, includeInactive));
        }

        public static OrganizationList GetAll()
        {
            return DataPortal.Fetch<OrganizationList>();
        }

        /// <summary>
        /// An id of zero or below returns null without a database call. Otherwise it returns the
        /// first row of the by-id query, or null when no row matches.
        /// </summary>
        public static OrganizationInfo Get(int id)
        {
            return id > 0? DataPortal.Fetch<OrganizationList>(new OrgIdCriteria(id)).FirstOrDefault(): null;
        }
        
        /// <summary>
        /// Guid.Empty returns null without a query. Any other guid takes the by-guid branch of the
        /// OrgIdCriteria fetch.
        /// </summary>
        public static OrganizationInfo Get(Guid guid)
        {
            return guid != Guid.Empty? DataPortal.Fetch<OrganizationList>(new OrgIdCriteria(guid)).FirstOrDefault(): null;
        }

        /// <summary>
        /// Reads one tblOrganization row directly and adds an empty PharmacyReference column to the
        /// select list. The corpId argument is matched against OrganizationId. Any failure ends in
        /// the catch and returns null. That includes no matching row, where result[0] throws.
        /// </summary>
        public static OrganizationInfo GetOrganizationInfo(int corpId)
        {
            var command = new SqlCommand();
            try
            {
                command.CommandType = CommandType.Text;
                command.CommandText = "SELECT tblOrganization.*, '' as PharmacyReference FROM tblOrganization WHERE OrganizationId = @orgId";
                command.Parameters.AddWithValue("@orgId", corpId);

                var result = new OrganizationList();
                // Fetch attaches its own connection, so this command needs none set here.
                result.Fetch(command);

                return result[0];
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                // The finally disposes the command on the return path and on the exception path
                // alike.
                command.Dispose();
            }
        }

        private OrganizationList()
        { }

        private void DataPortal_Fetch(ALCListForPharmacyCriteria criteria)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Resources.SQLGetALCListForPharmacy;
                cmd.Parameters.AddWithValue("@pharmacyId", criteria.PharmacyId);
                cmd.Parameters.AddWithValue("@IncludeInactive", criteria.IncludeInactive);
                this.Fetch(cmd);
            }
        }

        private void DataPortal_Fetch(ALCListForCorpCriteria criteria)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Resources.SQLGetALCListForCorp;
                cmd.Parameters.AddWithValue("@corpId", criteria.CorpId);
                cmd.Parameters.AddWithValue("@IncludeInactive", criteria.IncludeInactive);
                this.Fetch(cmd);
            }
        }

        private void DataPortal_Fetch(PharmacyListForALCCriteria criteria)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Resources.SQLGetPharmacyListForALC;
                cmd.Parameters.AddWithValue("@alcId", criteria.AlcId);
                cmd.Parameters.AddWithValue("@IncludeInactive", criteria.IncludeInactive);
                this.Fetch(cmd);
            }
        }

        /// <summary>
        /// A guid takes precedence over an id. Each public OrgIdCriteria constructor sets only one
        /// of them, so only that one branch supplies the query.
        /// </summary>
        private void DataPortal_Fetch(OrgIdCriteria criteria)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;

                if (criteria.OrgGuid.HasValue)
                {
                    cmd.CommandText = Resources.SQLGetOrganizationInfoByGuid;
                    cmd.Parameters.AddWithValue("@orgGuid", criteria.OrgGuid.Value);
                }
                else if (criteria.OrgId.HasValue)
                {
                    cmd.CommandText = Resources.SQLGetOrganizationInfoById;
                    cmd.Parameters.AddWithValue("@orgId", criteria.OrgId.Value);
                }
                this.Fetch(cmd);
            }
        }

        private void DataPortal_Fetch()
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = Resources.SQLGetALCList;
                cmd.Parameters.AddWithValue("@isActive", true);
                this.Fetch(cmd);
            }
        }

        /// <summary>
        /// Appends rows to this list; it does not replace them, so running it twice on one list
        /// adds the rows twice. List-change events are off for the whole load, so bound views see
        /// no event per row.
        /// </summary>
        private void Fetch(IDbCommand cm)
        {
            this.RaiseListChangedEvents = false;
            using (var conn = DBMgr.GetDBConnection())
            {
                if (!(conn is SqlConnection))
                {
                    // A SqlCommand takes only a SQL Server connection: on another database its
                    // text and parameters go to a command of that connection.
                    var dbCm = conn.CreateCommand();
                    dbCm.CommandText = cm.CommandText;
                    foreach (IDataParameter p in cm.Parameters)
                        Utils.Database.BuildCommandParameters(dbCm, p.ParameterName, p.Value);
                    // Only the local cm is replaced. The caller's SqlCommand is still disposed by
                    // the caller's own using block.
                    cm = dbCm;
                }
                cm.Connection = conn;
                // CommandType is set again here because the command copied on the non-SQL Server
                // path carries over only the text and the parameters.
                cm.CommandType = CommandType.Text;
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    this.IsReadOnly = false;
                    while (dr.Read())
                    {
                        var child = new OrganizationInfo(dr);
                        this.Add(child);
                    }
                    this.IsReadOnly = true;
                }

                conn.Close();
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Returns a new list of the items whose Status is not in statusList; this list is left
        /// unchanged. With no statuses given, the array is empty and IndexOf returns -1 for every
        /// item, so every item is kept. Example: ExceptStatus(a) on items with statuses a, b, a
        /// keeps only the b item.
        /// </summary>
        public OrganizationList ExceptStatus(params OrganizationStatus[] statusList)
        {
            var result = new OrganizationList();
            result.IsReadOnly = false;

            foreach (var organizationInfo in this)
            {
                if (Array.IndexOf( statusList, organizationInfo.Status) < 0)
                    result.Add(organizationInfo);
            }

            result.IsReadOnly = true;
            return result;
        }

        #region Internal Fields

        /// <summary>
        /// Criteria for GetACLListForPharmacy. Its fields are set only by the constructor and cross
        /// the data portal through RegisterState.
        /// </summary>
        [Serializable]
        internal class ALCListForPharmacyCriteria : MobileObject
        {
            private int _pharmacyId;
            private bool _includeInactive = false;

            private ALCListForPharmacyCriteria()
            { }

            public ALCListForPharmacyCriteria(int pharmacyId, bool includeInactive)
            {
                _pharmacyId = pharmacyId;
                _includeInactive = includeInactive;
            }

            public int PharmacyId
            {
                get { return _pharmacyId; }
            }

            public bool IncludeInactive
            {
                get { return _includeInactive; }
            }

            /// <summary>
            /// One call both stores and restores each field, depending on getState. The string key
            /// must therefore be the same whichever way the state moves.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
                GetOrSet(info, "_includeInactive", ref _includeInactive, getState);
            }
        }

        /// <summary>
        /// Criteria for GetACLListForCorp, built the same way as the pharmacy criteria.
        /// </summary>
        [Serializable]
        private class ALCListForCorpCriteria : MobileObject
        {
            private int _corpId;
            private bool _includeInactive = false;

            private ALCListForCorpCriteria()
            {
            }

            public ALCListForCorpCriteria(int corpId, bool includeInactive)
            {
                _corpId = corpId;
                _includeInactive = includeInactive;
            }

            public int CorpId
            {
                get { return _corpId; }
            }

            public bool IncludeInactive
            {
                get { return _includeInactive; }
            }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_corpId", ref _corpId, getState);
                GetOrSet(info, "_includeInactive", ref _includeInactive, getState);
            }
        }

        /// <summary>
        /// Criteria for GetPharmacyListForALC. Its inactive flag has no initializer, so the private
        /// constructor leaves it false.
        /// </summary>
        [Serializable]
        private class PharmacyListForALCCriteria : MobileObject
        {
            private int _alcId;
            private bool _includeInactive;

            private PharmacyListForALCCriteria()
            {
            }

            public PharmacyListForALCCriteria(int alcId, bool includeInactive)
            {
                _alcId = alcId;
                _includeInactive = includeInactive;
            }

            public int AlcId
            {
                get { return _alcId; }
            }

            public bool IncludeInactive
            {
                get { return _includeInactive; }
            }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_alcId", ref _alcId, getState);
                GetOrSet(info, "_includeInactive", ref _includeInactive, getState);
            }
        }

        /// <summary>
        /// Holds an id or a guid; the public constructors never set both. The nullable fields let
        /// DataPortal_Fetch tell which of the two was given.
        /// </summary>
        [Serializable]
        private class OrgIdCriteria : MobileObject
        {
            private int? _orgId;
            private Guid? _orgGuid;
            
            private OrgIdCriteria()
            {
            }

            public OrgIdCriteria(int id)
            {
                _orgId = id;
            }

            public OrgIdCriteria(Guid guid)
            {
                _orgGuid = guid;
            }

            public int? OrgId
            {
                get { return _orgId; }
            }

            public Guid? OrgGuid
            {
                get { return _orgGuid; }
            }

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_orgId", ref _orgId, getState);
                GetOrSet(info, "_orgGuid", ref _orgGuid, getState);
            }
        }

        #endregion
    }
}
