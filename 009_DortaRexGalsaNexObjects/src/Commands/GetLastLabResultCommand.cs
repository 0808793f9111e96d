/*
 * Returns the entries of a lab result as a single line of text. GetLastLabResult sends the id
 * through DataPortal.Execute and reads the joined string from the returned command.
 * DataPortal_Execute runs the SQLGetLastLabResult resource with the id bound to @treatmentGuid and
 * reads each row's EntryName and RawResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Data;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    public class GetLastLabResultCommand : CommandBase
    {
        private Guid _id;
        private string _result;
        private GetLastLabResultCommand()
        { }

        private GetLastLabResultCommand(Guid labId)
        {
            _id = labId;
        }

        public static string GetLastLabResult(Guid labId)
        {
            GetLastLabResultCommand cmd = new GetLastLabResultCommand(labId);
            cmd = DataPortal.Execute<GetLastLabResultCommand>(cmd);
            return cmd._result;
        }

        #region Data Access

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Resources.SQLGetLastLabResult;

                    Database.BuildCommandParameters(cmd,
                        "@treatmentGuid", _id);

                    // Pairs are collected first and joined once after the reader is closed.
                    List<string> resultList = new List<string>();
                    using (var reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (reader.Read())
                        {
                            string name = reader.GetString("EntryName");
                            string result = reader.GetString("RawResult");
                            // Each row becomes "EntryName:RawResult", in the order the query
                            // returns them.
                            resultList.Add(name + ":" + result);
                        }
                    }
                    // Rows are joined with ", ", e.g. (Na, 140) and (K, 4.1) give "Na:140, K:4.1";
                    // with no rows the result is an empty string.
                    _result = string.Join(", ", resultList);
                }
            }
        }
        #endregion
    }
}
