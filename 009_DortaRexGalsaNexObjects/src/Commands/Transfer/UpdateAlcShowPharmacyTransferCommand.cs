/*
 * Builds a session command that sets tblAssistedLivingCenter.ShowPharmacyTransfer for one facility
 * and, when turning it off, also marks a staging organization inactive. Update and Delete only
 * construct and return the command. InitCommand fills in the SQL text and parameters on the
 * IDbCommand it is given, and RegisterState carries the three fields with the command.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands.Transfer
{
    [Serializable, OfflineClass(ForceRemoteCall = true)]
    public class UpdateAlcShowPharmacyTransferCommand : SessionCommand
    {
        private Guid _alcId;
        private Guid? _stagingFacilityId;
        private bool _showPharmacyTransfer;

        private UpdateAlcShowPharmacyTransferCommand() : base()
        {
        }

        private UpdateAlcShowPharmacyTransferCommand(Guid alcId, bool showPharmacyTransfer, Guid? stagingFacilityId = null) : base()
        {
            _alcId = alcId;
            _showPharmacyTransfer = showPharmacyTransfer;
            _stagingFacilityId = stagingFacilityId;
        }

        public static SessionCommand Update(Guid facilityId, bool showPharmacyTransfer)
        {
            return new UpdateAlcShowPharmacyTransferCommand(facilityId, showPharmacyTransfer);
        }

        /// <summary>
        /// Always turns the flag off and deactivates the given staging organization in the same
        /// batch, because both UPDATEs are in one command text.
        /// </summary>
        public static SessionCommand Delete(Guid facilityId, Guid? stagingFacilityId)
        {
            return new UpdateAlcShowPharmacyTransferCommand(facilityId, false, stagingFacilityId);
        }

        protected override void InitCommand(IDbCommand command)
        {
            // The flag picks the whole SQL text: true is a single UPDATE that sets the column to
            // 1, while false sets it to 0 and then sets IsActive = 0 on the tblOrganization row
            // whose GUID is @stagingId.
            command.CommandText = _showPharmacyTransfer ?
@"
UPDATE dbo.tblAssistedLivingCenter
SET ShowPharmacyTransfer = 1
WHERE AssistedLivingCenterGUID = @alcId" : @"
UPDATE dbo.tblAssistedLivingCenter
SET ShowPharmacyTransfer = 0
WHERE AssistedLivingCenterGUID = @alcId

UPDATE dbo.tblOrganization
SET IsActive = 0
WHERE GUID = @stagingId
";

            // Both parameters are bound on either branch; the true branch never refers to
            // @stagingId.
            Database.BuildCommandParameters(command, new object[] { "@alcId", _alcId, "@stagingId", _stagingFacilityId }, true);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_stagingFacilityId", ref _stagingFacilityId, getState);
            GetOrSet(info, "_showPharmacyTransfer", ref _showPharmacyTransfer, getState);
        }
    }
}
