/*
 * Counts the treatments in one order-template category, limited to patients of the organization
 * that owns that category. GetTreatmentsCount stores the category Guid in a new command and runs
 * it through DataPortal.Execute, and the count is read back from the returned command.
 * DataPortal_Execute runs on the executing side and fills _treatmentsCount. That count reaches the
 * caller only because RegisterState carries both fields. The class is marked OfflineClass with
 * ForceRemoteCall set.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetTreatmentsCountByCategoryCommand : CommandBase
    {
        private Guid _categoryGuid;
        private int _treatmentsCount;

        /// <summary>
        /// Returns the count from the command object that DataPortal.Execute hands back, not from
        /// the instance built here.
        /// </summary>
        public static int GetTreatmentsCount(Guid categoryGuid)
        {
            return DataPortal.Execute<GetTreatmentsCountByCategoryCommand>(
                new GetTreatmentsCountByCategoryCommand
                {
                    _categoryGuid = categoryGuid
                })._treatmentsCount;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_categoryGuid", ref _categoryGuid, getState);
            GetOrSet(info, "_treatmentsCount", ref _treatmentsCount, getState);
        }

        protected override void DataPortal_Execute()
        {
            // The first statement finds the owning organization's id through the category's
            // AssistedLivingCenterGUID. If no category row matches, @alcId stays NULL, the
            // equality test matches no patient, and the count is 0. For example, a category with 3
            // treatments, 2 of them for patients of that organization, yields 2.
            string commandText = @"DECLARE @alcId int

SELECT @alcId = o.OrganizationId
FROM dbo.tblOrderTemplateCategory AS otc
INNER JOIN dbo.tblOrganization AS o ON o.GUID = otc.AssistedLivingCenterGUID
WHERE otc.GUID = @CategoryGuid

SELECT COUNT(*)
FROM dbo.tblTreatment AS t
INNER JOIN dbo.tblPatient AS p ON p.PatientGuid = t.PatientGuid
WHERE p.AssistedLivingCenterId = @alcId AND t.CategoryGuid = @CategoryGuid";


            // The connection and command are disposed by the using blocks even if the query
            // throws.
            using (IDbConnection cnn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = cnn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = commandText;
                    Database.BuildCommandParameters(cmd, "@CategoryGUID", _categoryGuid);

                    // COUNT(*) always returns one row, never null: an int, a long on SQLite.
                    _treatmentsCount = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }

        } // end method


    }
}
