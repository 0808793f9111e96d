/*
 * Renames medication supplier entries after a pharmacy's name changes. The caller constructs the
 * command with the pharmacy's Guid and its old name, then calls Execute, which passes the command
 * to DataPortal.Execute; DataPortal_Execute runs a single UPDATE. OfflineClass sets
 * ForceRemoteCall, and RegisterState carries both fields.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class UpdateMedicationSuppliersCommand : CommandBase
    {
        private Guid _pharmId;
        private string _pharmName;

        private UpdateMedicationSuppliersCommand()
        {
        }

        public UpdateMedicationSuppliersCommand(Guid pharmId, string oldPharmacyName)
        {
            _pharmId = pharmId;
            _pharmName = oldPharmacyName;
        }

        /// <summary>
        /// Runs this instance, built by the public constructor, and ignores the object that
        /// DataPortal.Execute returns.
        /// </summary>
        public void Execute()
        {
            DataPortal.Execute(this);
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    // Changes only tblMedicationSupplier rows whose MedicationSupplier text
                    // exactly equals the old name and whose assisted living center has a
                    // PharmacyId pointing at the pharmacy organization with this GUID and
                    // IsPharmacy = 1; each such row takes the organization's current
                    // OrganizationName. For example, with old name "A" and current name "B", rows
                    // for those centers that still read "A" become "B" and rows with any other
                    // supplier text stay unchanged.
                    command.CommandText = @"
                    UPDATE ms
                    SET ms.MedicationSupplier = org.OrganizationName
                    FROM tblMedicationSupplier ms WITH(NOLOCK)
                    JOIN tblAssistedLivingCenter alc WITH(NOLOCK) ON alc.AssistedLivingCenterGUID = ms.AssistedLivingCenterGUID
                    JOIN tblOrganization org WITH(NOLOCK) ON org.OrganizationId = alc.PharmacyId
                    WHERE
                        IsPharmacy = 1
                        AND org.GUID = @pharmId
                        AND ms.MedicationSupplier = @pharmName";

                    Database.BuildCommandParameters(command, new object[] { "@pharmId", _pharmId, "@pharmName", _pharmName }, true);
                    // The affected-row count is discarded, so zero matching rows is not an error.
                    command.ExecuteNonQuery();
                }
            }
        }

        #region serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_pharmId", ref _pharmId, getState);
            GetOrSet(info, "_pharmName", ref _pharmName, getState);
        }

        #endregion
    }

}
