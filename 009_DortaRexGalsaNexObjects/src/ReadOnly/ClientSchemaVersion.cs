/*
 * Looks up the sync schema version that matches a client version string by calling a SQL scalar
 * function through the data portal. Get puts the client version into a new command object and
 * hands it to DataPortal.Execute. That runs DataPortal_Execute, which fills _schemaVersion, and
 * Get then reads the value off the object the portal returns. RegisterState lists both fields so
 * their values travel with the object when it is serialized. Any exception that reaches Get is
 * turned into -1, so callers must treat -1 as "no answer".
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using NHibernate.Linq;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Returns the sync schema version for a client version.
    /// </summary>
    /// <returns><c>-1</c> in case of an exception.</returns>
    [Serializable]
    [DortaRex.GalsaNex.Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class ClientSchemaVersion : CommandBase, DortaRex.GalsaNex.Core.Security.INoAuthRequired
    {

        /// <summary>
        /// Input, set only by Get through the object initializer and read by DataPortal_Execute.
        /// </summary>
        string _clientVersion;
        /// <summary>
        /// Output, written by DataPortal_Execute and read back by Get.
        /// </summary>
        int _schemaVersion;

        /// <summary>
        /// Get the underlying database schema version
        /// for a given client version.
        /// </summary>
        /// <remarks>Converted from the <code>GetClientSchemaVersion</code> 
        /// stored procedure.</remarks>
        public static int Get(string clientVersion)
        {
            try
            {
                // The version is read from the returned cmd rather than from the instance built
                // here, because the data portal hands back the object it executed.
                var cmd = DataPortal.Execute<ClientSchemaVersion>(
                                                            new ClientSchemaVersion()
                                                            {
                                                                _clientVersion = clientVersion
                                                            });

                return cmd._schemaVersion;

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Error in ClientSchemaVersion.Get(): "+ex.Message);
                // Any exception caught here, including a failed cast of the query result, comes
                // out as -1, never as a thrown error.
                return -1;
            }
        }


        protected override void DataPortal_Execute()
        {
            using (var dbConnection = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (var commandObject = dbConnection.CreateCommand())
                {
                    commandObject.CommandType = System.Data.CommandType.Text;
                    commandObject.CommandText = "SELECT sync.GetClientSchemaVersion(@ClientVersion) AS ClientSchemaVersion";
                    // A null client version is sent as an empty string rather than as a null
                    // parameter.
                    Utils.Database.BuildCommandParameters(commandObject, "@ClientVersion", _clientVersion ?? String.Empty);
                    
                    var result = commandObject.ExecuteScalar();
                    // This is an unboxing cast, so the scalar must be a boxed int; a NULL or a
                    // differently typed number throws instead of converting.
                    _schemaVersion = (int)result;
                }
                dbConnection.Close();
            }


        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Each key is taken from the field expression itself, so renaming a field keeps its
            // serialized name in step.
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _clientVersion), ref _clientVersion, getState);
            GetOrSet(info, MemberInfoGetter.GetMemberName(() => _schemaVersion), ref _schemaVersion, getState);
            
        }

    }
}
