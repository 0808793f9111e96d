/*
 * Asks the database whether a given string appears in the key column of the BannedPassword table.
 * Get wraps the string in a command, runs it through DataPortal.Execute and returns true when the
 * returned _result is non-empty. DataPortal_Execute issues a parameterized SELECT on [key] and
 * copies a matched key into _result. The class is marked with OfflineClass and ForceRemoteCall set
 * to true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class CheckBannedPasswordCommand : CommandBase
    {
        #region Properties

        /// <summary>
        /// Column read from each row; it must match the column named in the SELECT.
        /// </summary>
        private static string ColumnName = "key";
        /// <summary>
        /// One name is used both as the placeholder in the SQL text and as the parameter name, so
        /// the two stay in step.
        /// </summary>
        private static string PassParamName = "@pass";

        private string _pass;

        private string _result;

        #endregion Properties

        #region CommandBase Support

        /// <summary>
        /// Both the input and the outcome are registered, since DataPortal_Execute reads _pass and
        /// Get reads _result from the returned command.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_pass", ref _pass, getState);

            GetOrSet(info, "_result", ref _result, getState);
        }

        #endregion CommandBase Support

        #region Factory Methods

        public static bool Get(string pass)
        {
            // A null or empty _result means no row matched, so Get returns false; any matched key
            // gives true.
            if (!DataPortal.Execute(new CheckBannedPasswordCommand
            {
                _pass = pass
            })._result.IsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion Factory Methods

        #region Data Access

        protected override void DataPortal_Execute()
        {
            // string.Format only inserts the parameter name into the text; the value itself
            // travels as the @pass parameter.
            var sqlStatment = string.Format(@"
                SELECT [key]
                FROM BannedPassword WITH (NOLOCK)
                WHERE
                    [key] = {0}", PassParamName);

            // Any error in the connection or the query is passed on to the caller.
            try
            {
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;
                        cm.CommandText = sqlStatment;
                        var list = new List<object>
                        {
                            PassParamName, _pass
                        };
                        cm.BuildCommandParameters(list.ToArray());

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // If several rows match, the last one read is kept; Get only cares
                            // whether any matched.
                            while (dr.Read())
                            {
                                _result = dr.GetString(ColumnName);
                            }
                        }
                    }
                }
            }
            catch
            {
                //If the database call fails, the error is passed on
                throw;
            }
        }

        #endregion Data Access
    }
}
