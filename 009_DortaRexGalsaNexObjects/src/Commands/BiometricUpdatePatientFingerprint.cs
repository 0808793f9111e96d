/*
 * Writes a fingerprint string onto one patient row. The public constructor captures the patient
 * GUID and the fingerprint, Execute hands the command to DataPortal.Execute, and
 * DataPortal_Execute runs a parameterized UPDATE on tblPatient keyed by PatientGuid.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [Core.Offline.OfflineClass(PreferSaveRemote = true)]
    public class BiometricUpdatePatientFingerprint : CommandBase
    {
        private Guid _patientId;
        private string _fingerprint;
        
        private BiometricUpdatePatientFingerprint()
        {
            
        }

        public BiometricUpdatePatientFingerprint(Guid patientId, string fingerprint)
        {
            this._patientId = patientId;
            this._fingerprint = fingerprint;
        }

        public void Execute()
        {
            DataPortal.Execute(this);
        }

        /// <summary>
        /// Both fields are registered under their own names so the patient id and fingerprint
        /// survive serialization; a field left out here would reach DataPortal_Execute with its
        /// default value.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_patientId", ref _patientId, getState);
            GetOrSet(info, "_fingerprint", ref _fingerprint, getState);            
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Concat("UPDATE tblPatient ", 
                        "SET Fingerprint = @Fingerprint ", 
                        "WHERE PatientGuid = @PatientId");
                    
                    // Arguments alternate parameter name and value, and the names must match the
                    // placeholders in the UPDATE text above.
                    Database.BuildCommandParameters(command, 
                        "@PatientId", this._patientId, 
                        "@Fingerprint", this._fingerprint );

                    // When no row has the given PatientGuid, the update changes nothing and the
                    // call still completes without error.
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }
    }
}
