/*
 * Fetches the SyncSharedKey bytes stored on the tblAssistedLivingCenter row whose
 * AssistedLivingCenterGUID matches the given Guid. Get runs the command through DataPortal.Execute
 * and returns it, and its Data property then holds the key or null. Equals compares two such
 * commands by their key bytes, and RegisterState carries both the org id and the bytes with the
 * command.
 */
using System;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetSyncSharedKey : CommandBase
    {

        #region Constructor(s)

        public GetSyncSharedKey()
        {

        }

        private GetSyncSharedKey(Guid orgId)
        {
            this._orgId = orgId;
        }
        #endregion


        #region Business Methods
        public static GetSyncSharedKey Get(Guid orgId)
        {
            // Callers read the key from Data on the returned command, not from the instance passed
            // in.
            return DataPortal.Execute(new GetSyncSharedKey(orgId));
        }

        /// <summary>
        /// True only when both sides hold non-null Data of the same length with equal bytes in the
        /// same order; if either key is null the result is false, even when an instance is compared
        /// with itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is GetSyncSharedKey
            && this.Data != null 
            && ((GetSyncSharedKey) obj).Data != null
            && Data.SequenceEqual(((GetSyncSharedKey)obj).Data);
        }

        public byte[] Data
        {
            get { return _data; }
        }
        #endregion
        #region Data Access methods

        protected override void DataPortal_Execute()
        {
            const string sql = @"select SyncSharedKey from tblAssistedLivingCenter where AssistedLivingCenterGUID = @OrgId";

            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    Database.BuildCommandParameters(command, "@OrgId", _orgId);
                    // With no matching row ExecuteScalar returns null and Data stays null; a NULL
                    // column comes back as DBNull, which also leaves Data null.
                    object result = command.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        // The cast throws InvalidCastException if the column value is not a byte
                        // array.
                        _data = (byte[])result;
                    }
                }
            }
        }

        #endregion

        #region Data members
        Guid? _orgId;
        byte[] _data;
        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The string keys pair each field with its stored value, so storing and restoring must
            // use the same keys.
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_data", ref _data, getState);
        }




    }
}
