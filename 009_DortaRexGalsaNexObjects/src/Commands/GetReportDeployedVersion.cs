/*
 * Reports deployment details for a report file and for the other rows the deployment query returns
 * with it. GetReportInfo strips the path down to a bare file name, sends it through the data
 * portal and turns the returned list into an array. DataPortal_Execute runs the
 * SQLGetReportDeploymentInfo resource query and maps each row into a nested DeployedFileInfo. Each
 * DeployedFileInfo registers its own fields, so the list can be serialized back.
 */
using DortaRex.GalsaNex.Core;
using System;
using System.Data;
using System.IO;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetReportDeployedVersion : CommandBase
    {
        #region local properties
        private string _rptFileName;
        private MobileList<DeployedFileInfo> _files;
        #endregion

        #region serialization

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_rptFileName", ref _rptFileName, getState);
            GetOrSet(info, "_files", ref _files, getState);
        }

        #endregion



        public static DeployedFileInfo[] GetReportInfo(string rptPath)
        {
            var result = DataPortal.Execute(new GetReportDeployedVersion
            {
                _rptFileName = Path.GetFileName(rptPath),
            });
            // DataPortal_Execute assigns _files when it completes, so this ToArray call receives a
            // list, which is empty if no row matched.
            return result._files.ToArray();
        }

        /// <summary>
        /// Finds the report and subreports
        /// </summary>
        protected override void DataPortal_Execute()
        {
            string cmdText = Properties.Resources.SQLGetReportDeploymentInfo;

            // The list is built in a local variable and assigned to the field only after the
            // reader has finished, so a failure partway through never leaves a partial list in
            // _files.
            var files = new MobileList<DeployedFileInfo>();
            using (IDbConnection cnn = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cmdText;
                    Utils.Database.BuildCommandParameters(cmd, "@FileName", _rptFileName);
                    using (var dr = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            files.Add(new DeployedFileInfo()
                            {
                                Id = dr.GetGuid("Id"),
                                DeployedBuildNo = dr.IsDBNull("DeployedBuildNo") ? 0 : dr.GetInt32("DeployedBuildNo"),
                                Name = dr.GetString("Name"),
                                Extension = dr.GetString("Extension"),
                                Level = dr.GetInt32("Level"),
                                DeployedDateTime = dr.IsDBNull("DeployedDateTime") ? new DateTime(1900, 1, 1) : dr.GetDateTime("DeployedDateTime"),
                            });
                        }
                    }
                }
            }
            _files = files;
        }

        /// <summary>
        /// A plain holder for one result row. Each public field is registered by name in
        /// RegisterState so it can cross the data portal.
        /// </summary>
        [Serializable]
        public class DeployedFileInfo : MobileObject
        {
            public Guid Id;
            public string Name;
            public string Extension;
            public DateTime DeployedDateTime;
            public int DeployedBuildNo;
            public int Level;

            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "Id", ref Id, getState);
                GetOrSet(info, "Name", ref Name, getState);
                GetOrSet(info, "Extension", ref Extension, getState);
                GetOrSet(info, "DeployedDateTime", ref DeployedDateTime, getState);
                GetOrSet(info, "DeployedBuildNo", ref DeployedBuildNo, getState);
                GetOrSet(info, "Level", ref Level, getState);
            }
        }
    }
}
