/*
 * Resolves the GUID of the organization linked to a patient by joining the patient's
 * AssistedLivingCenterId to the organization table. Execute builds the command with the patient
 * id, runs it through the data portal and reads OrganizationGuid from the instance that comes
 * back. RegisterState carries both ids across the data portal.
 */
using GalsaNex.Security;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(CanUpdate = true)]
    public class GetOrganizationGuidByPatientId : CommandBase
    {
        #region Constructors
        private GetOrganizationGuidByPatientId() { }
        private GetOrganizationGuidByPatientId(Guid patientId)
        {
            _patientId = patientId;
        }
        #endregion

        #region Properties

        private Guid _patientId;
        private Guid _organizationGuid;

        /// <summary>
        /// Stays at its default value when no patient or organization row matches, because
        /// DataPortal_Execute assigns it only when the scalar result is a Guid.
        /// </summary>
        public Guid OrganizationGuid
        {
            get { return _organizationGuid; }
            private set { _organizationGuid = value; }
        }

        public Guid PatientId { get { return _patientId; } }
        #endregion

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_organizationGuid", ref _organizationGuid, getState);
        }

        /// <summary>
        /// Returns the org guid for the patient
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        public static Guid Execute(Guid patientId)
        {
            var result = DataPortal.Execute(new GetOrganizationGuidByPatientId(patientId));
            return result.OrganizationGuid;
        }

        protected override void DataPortal_Execute()
        {
            using (var conn = DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = @"SELECT
    o.GUID AS OrganizationGuid
FROM tblPatient p WITH (NOLOCK)
INNER JOIN tblOrganization o WITH (NOLOCK) ON p.AssistedLivingCenterId = o.OrganizationId
WHERE p.PatientGUID = @patientId";

                    DortaRex.GalsaNex.Objects.Utils.Database.BuildCommandParameters(cmd, "@patientId", PatientId);
                    var result = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches and DBNull when the column
                    // value is null. The type test skips both cases and leaves the default in
                    // place.
                    if(result is Guid)
                        OrganizationGuid = (Guid)result;
                }
                conn.Close();
            }

        }
    }
}
