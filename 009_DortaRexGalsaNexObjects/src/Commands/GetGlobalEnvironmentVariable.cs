/*
 * Looks up one global setting's text by its Guid and returns it as a string. GetValueById builds
 * the command with the id, runs it through DataPortal.Execute, and reads _value from the command
 * object that comes back. DataPortal_Execute fills _value with a text query against
 * GlobalEnvironmentVariable that skips rows flagged IsDeleted, and RegisterState carries both the
 * id and the result with the command.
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
    /// <summary>
    /// Gets an environment variable from the database.
    /// These environment variables are also known as Global settings,
    /// as they are shared across all the clinet applications.
    /// </summary>
    [Serializable]
    public class GetGlobalEnvironmentVariable : CommandBase
    {
        #region Constructors

        private GetGlobalEnvironmentVariable()
        {
        }

        private GetGlobalEnvironmentVariable(Guid valueId)
        {
            _valueId = valueId;
        }

        #endregion

        #region Business Methods

        public static string GetValueById(Guid id)
        {
            var cmd = DataPortal.Execute(new GetGlobalEnvironmentVariable(id));
            // Null when no live row matches the id or its Value is NULL, because _value is only
            // assigned inside the Read check below.
            return cmd._value;
        }

        #endregion

        #region Data Access

        protected override void DataPortal_Execute()
        {
            // Soft-deleted rows (IsDeleted = 1) are filtered out here, so a deleted setting reads
            // the same as a missing one.
            var sql = @"SELECT Value FROM [dbo].[GlobalEnvironmentVariable] WHERE Id = @id AND IsDeleted = 0";
            using (var connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    Database.BuildCommandParameters(command, "@id", _valueId);
                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // Read returns false when nothing matches, and only the first row is used
                        // if the id matched several.
                        if (dr.Read() && !dr.IsDBNull("Value"))
                        {
                            _value = dr.GetString("Value");
                        }
                    }
                }
            }
        }

        #endregion

        #region Data Members

        private Guid _valueId;
        private string _value;

        #endregion

        #region Override methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The string keys pair each field with its stored value, so storing and restoring must
            // use the same keys.
            GetOrSet(info, "_valueId", ref _valueId, getState);
            GetOrSet(info, "_value", ref _value, getState);
        }

        #endregion
    }

}
