/*
 * Stores a new med package data string on one patient row. UpdatePackList fills the command with
 * the patient GUID and the data and sends it through DataPortal.Execute. RegisterState carries
 * both values, and DataPortal_Execute runs a single UPDATE keyed on PatientGUID.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [Core.Offline.OfflineClass(ForceRemoteCall=true)]
    public class UpdatePatientPackagesCommand : CommandBase
    {
        private Guid _patientGuid;
        private string _medPackList;

        public static void UpdatePackList(Guid patientGuid, string newData)
        {
            DataPortal.Execute<UpdatePatientPackagesCommand>(new UpdatePatientPackagesCommand { _patientGuid = patientGuid, _medPackList = newData});
        }

        protected override void RegisterState(SerializationInfo info,bool getState = false)
        {
            base.RegisterState(info,getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid,getState);
            GetOrSet(info, "_medPackList", ref _medPackList,getState);
        }

        /// <summary>
        /// This gets executed locally or on the Application's Server depending on 
        /// the deployment scenario.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // The statement replaces the whole MedPackageData value. A GUID with no matching
            // patient updates no rows and raises no error.
            const string command = @"
UPDATE    tblPatient
SET        MedPackageData = @MedPackData
WHERE    PatientGUID = @PatientGUID";

			using (var connection = Core.NHibernate.DBMgr.GetDBConnection())
			{

                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = command;

                    Database.BuildCommandParameters(cmd, new object[] {
                      "@PatientGUID", _patientGuid,
                      "@MedPackData",_medPackList}, true);

                    cmd.ExecuteNonQuery();
				}
			}
		}

    }
}
