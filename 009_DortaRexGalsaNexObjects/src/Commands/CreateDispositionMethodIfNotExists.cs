/*
 * Asks the data portal to run a SQL resource that creates a disposition method for an assisted
 * living center if one does not already exist. The class carries OfflineClass with ForceRemoteCall
 * set. The static entry point fills the private fields through an object initializer,
 * RegisterState carries them across, and DataPortal_Execute binds them as @alcId,
 * @medDestructionName and @medDestructionType.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class CreateDispositionMethodIfNotExists : CommandBase
    {
        private Guid _assistedLivingCenterGUID;
        private string _defaultName;
        private string _type;

        private CreateDispositionMethodIfNotExists() { }

        public static void CreateDefaultDispMethodIfNotExists(Guid assistedLivingCenterGUID, string defaultName, string type)
        {
            // The only constructor is private and takes no arguments, so the fields are set
            // through an initializer here. No validation runs before the portal call.
            DataPortal.Execute(new CreateDispositionMethodIfNotExists() { _assistedLivingCenterGUID = assistedLivingCenterGUID, _defaultName = defaultName, _type = type });
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, nameof(_assistedLivingCenterGUID), ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, nameof(_defaultName), ref _defaultName, getState);
            GetOrSet(info, nameof(_type), ref _type, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var connection = DBMgr.GetDBConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                // The SQL text comes from the project resources, so the existence check lives
                // there; this method only supplies the three parameters.
                command.CommandText = Properties.Resources.SQLCreateDispositionMethodIfNotExists;
                Database.BuildCommandParameters(command, new object[] {
                    "@alcId", _assistedLivingCenterGUID,
                    "@medDestructionName", _defaultName,
                    "@medDestructionType", _type }, true);

                command.ExecuteNonQuery();
            }
        }

    }

}
