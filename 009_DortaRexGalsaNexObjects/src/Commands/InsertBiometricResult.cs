/*
 * Inserts one BiometricResult as a database row, using the SQL text held in the resource
 * SQLAddBiometricResult. Execute wraps the result in a command and runs it through
 * DataPortal.Execute. The BiometricResult goes along in _signature, which RegisterState carries.
 * DataPortal_Execute copies each of its properties into a named parameter and runs the insert
 * without reading anything back.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.Biometrics;
using DortaRex.GalsaNex.Objects.Utils;
using Resources = DortaRex.GalsaNex.Objects.Properties.Resources;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class InsertBiometricResult : CommandBase
    {
        /// <summary>
        /// The whole record to insert; every parameter value is read from it, so it must be
        /// non-null when DataPortal_Execute runs.
        /// </summary>
        private BiometricResult _signature;

        private InsertBiometricResult()
        {
        }

        private InsertBiometricResult(BiometricResult signature)
        {
            _signature = signature;
        }

        /// <summary>
        /// Returns nothing, so the caller gets no id or row count; a failed insert can only surface
        /// as an exception.
        /// </summary>
        public static void Execute(BiometricResult signature)
        {
            DataPortal.Execute(new InsertBiometricResult(signature));
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_signature", ref _signature, getState);
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = DBMgr.GetDBConnection())
            using (var cmd = cnn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.CommandText = Resources.SQLAddBiometricResult;

                // Parameters are passed as alternating name and value arguments, so each name must
                // stay next to its value and match a parameter in the resource SQL.
                Database.BuildCommandParameters(cmd,
                    "@SigPadUsageId", _signature.SigPadUsageId,
                    "@SignatureData", _signature.SignatureData,
                    "@SignatureImage", _signature.SignatureImage ?? new byte[0],
                    "@ReferenceType", _signature.ReferenceType,
                    "@ReferenceId", _signature.ReferenceId,
                    "@OrganizationId", _signature.OrganizationId,
                    "@CreatedByUserId", _signature.CreatedByUserId,
                    "@TabletModel", _signature.TabletModel,
                    "@TabletSerial", _signature.TabletSerial,
                    "@CreatedDateTime", _signature.CreatedDateTime,
                    "@ReferenceItemType", _signature.ReferenceItemType,
                    "@ReferenceItemIds", _signature.ReferenceItemIds,
                    "@FingerprintValidated", _signature.FingerprintValidated,
                    "@SignatureAccepted", _signature.SignatureAccepted,
                    "@FingerprintEnrolled", _signature.FingerprintEnrolled,
                    "@OperatorCancelledWithContinue", _signature.OperatorCancelledWithContinue,
                    "@UserClickedAccept", _signature.UserClickedAccept
                );

                // The affected-row count is discarded.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
