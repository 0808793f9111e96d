/*
 * Soft-deletes a document attachment. The static Delete method sends a command that carries only
 * the attachment GUID through the data portal. DataPortal_Execute then marks the matching row as
 * deleted and stamps the current time, so the row stays in the table.
 */
using DortaRex.GalsaNex.Core;
using GalsaNex.Security;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using Permissions = DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class DeleteDocumentCommand : CommandBase
    {
        private Guid _docId;

        public static void Delete(Guid docId)
        {
            DataPortal.Execute(new DeleteDocumentCommand() { _docId = docId });
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // The GUID has to be registered here so it reaches the place where DataPortal_Execute
            // runs; otherwise the update would have no id to match on.
            GetOrSet(info, "_docId", ref _docId, getState);
        }

        protected override void DataPortal_Execute()
        {

            using (var cnn = DBMgr.GetDBConnection())
            {
                using (var cmd = cnn.CreateCommand())
                {
                    cmd.CommandText = "UPDATE tblDocumentAttachment SET IsDeleted = 1, UpdatedDateTime = @UpdateTime WHERE GUID = @GUID";
                    Database.BuildCommandParameters(cmd, new object[] { "@UpdateTIme", DateTime.Now, "@GUID", _docId }, true);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
