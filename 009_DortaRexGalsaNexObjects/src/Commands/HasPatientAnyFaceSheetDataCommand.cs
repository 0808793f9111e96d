/*
 * Reports whether a patient has any face-sheet data by running the SQL stored in the resource
 * SQLHasPatientAnyFaceSheetData. HasPatientAnyFaceSheetData builds the command with the patient
 * Guid and runs it through DataPortal.Execute. It then reads _hasData from the returned object.
 * The flag is set by DataPortal_Execute and carried back by RegisterState.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;
using Resources = DortaRex.GalsaNex.Objects.Properties.Resources;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class HasPatientAnyFaceSheetDataCommand : CommandBase
    {
        private Guid _patientGuid;

        private bool _hasData;

        private HasPatientAnyFaceSheetDataCommand()
        {
        }

        /// <summary>
        /// Only way to set the patient Guid; the static method uses it.
        /// </summary>
        protected HasPatientAnyFaceSheetDataCommand(Guid patientGuid)
        {
            _patientGuid = patientGuid;
        }

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_hasData", ref _hasData, getState);
        }

        public static bool HasPatientAnyFaceSheetData(Guid patientGuid)
        {
            var result = DataPortal.Execute(new HasPatientAnyFaceSheetDataCommand(patientGuid));

            return result._hasData;
        }

        protected override void DataPortal_Execute()
        {
            using (var cnn = DBMgr.GetDBConnection())
            using (var cmd = cnn.CreateCommand())
            {
                cmd.CommandText = Resources.SQLHasPatientAnyFaceSheetData;

                Database.BuildCommandParameters(cmd, new object[] { "@PatientGuid", _patientGuid }, true);
                // The direct cast requires the query's scalar to be a non-null int; a null or any
                // other numeric type makes the cast throw.
                var recs = (int) cmd.ExecuteScalar();

                // Any positive count, for example 1 or 12, gives true; 0 gives false.
                _hasData = recs > 0;
            }
        }
    }
}
