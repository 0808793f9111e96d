/*
 * Records that a treatment merge was undone by stamping the undo time and the contact on the
 * tblTreatmentMerged row with the given merge Guid. UndoMerge builds the command and sends it
 * through DataPortal.Update. RegisterState carries the three fields to where DataPortal_Execute
 * runs the UPDATE.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class TreatmentMergeUndoCommand : CommandBase
    {
        private Guid _mergeGuid;
        private DateTime _undoDateTime;
        private Guid _undoContactGuid;

        private TreatmentMergeUndoCommand()
        {
        }

        internal TreatmentMergeUndoCommand(Guid mergeGuid, Guid contactGuid)
        {
            _mergeGuid = mergeGuid;
            _undoContactGuid = contactGuid;
            // DateTime.Now is taken in local time when the command is built on the calling side;
            // because RegisterState carries it, the stored time is the creation time, not the time
            // the UPDATE ran.
            _undoDateTime = DateTime.Now;
        }

        public static void UndoMerge(Guid mergeGuid, Guid contactGuid)
        {
            DataPortal.Update(new TreatmentMergeUndoCommand(mergeGuid, contactGuid));
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_mergeGuid", ref _mergeGuid, getState);
            GetOrSet(info, "_undoDateTime", ref _undoDateTime, getState);
            GetOrSet(info, "_undoContactGuid", ref _undoContactGuid, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Changes only the row whose GUID matches; calling it again for the same merge
            // overwrites the earlier undo time and contact.
            Database.ExecSQL(
                default(DBConnectionGroup),
                "UPDATE tblTreatmentMerged SET UndoDateTime = @UndoDateTime, UndoContactGUID = @UndoContactGUID WHERE GUID = @GUID",
                "@UndoDateTime", _undoDateTime,
                "@UndoContactGUID", _undoContactGuid,
                "@GUID", _mergeGuid
            );
        }
    }
}
