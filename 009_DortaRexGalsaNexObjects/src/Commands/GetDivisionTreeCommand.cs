/*
 * Reads every division of one organization and returns them as a GuidTree of division GUID and
 * parent GUID pairs. GetList sets the corporate id, runs the command through DataPortal.Execute
 * and takes _returnList from the instance that comes back. That is why RegisterState carries both
 * the input id and the result tree.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetDivisionTreeCommand : CommandBase
    {
        private int _corporateId;
        private GuidTree _returnList;

        #region Serialization & Properties

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_corporateId", ref _corporateId, getState);
            GetOrSet(info, "_returnList", ref _returnList, getState);
        }
        #endregion

        private GetDivisionTreeCommand( ) { }

        public static GuidTree GetList(int corpId)
        {
            // The result is read from the instance DataPortal.Execute returns, not from the one
            // built on this line.
            GetDivisionTreeCommand returnObj = DataPortal.Execute(new GetDivisionTreeCommand { _corporateId = corpId });
            return returnObj._returnList;
        }


        protected override void DataPortal_Execute()
        {
            // WITH (NOLOCK) reads without shared locks, so rows changed by uncommitted
            // transactions can be returned.
            const string query = @"
SELECT    od.GUID, od.ParentDivisionGUID
FROM    tblOrganizationDivision od WITH (NOLOCK)
    INNER JOIN tblOrganization o WITH (NOLOCK) ON o.GUID = od.OrganizationGUID
WHERE    o.OrganizationId = @CorporateId";
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;
                    Database.BuildCommandParameters(cmd, "@CorporateId", _corporateId);
                    // A new tree is made on each run, so an organization with no divisions yields
                    // an empty tree rather than null.
                    _returnList = new GuidTree();
                    using (SafeDataReader reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (reader.Read())
                        {
                            // ParentDivisionGUID is passed as null when the column is NULL, so
                            // such divisions are added with no parent. The Guid.Empty default on
                            // GUID keeps .Value from throwing if that column were NULL.
                            _returnList.Add(reader.GetGuid("GUID", Guid.Empty).Value, reader.GetGuid("ParentDivisionGUID", null));
                        }
                    }
                }
            }
        }

    }
}
