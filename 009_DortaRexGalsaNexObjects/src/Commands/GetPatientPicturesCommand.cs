/*
 * Fetches stored patient pictures for a set of patient GUIDs in a single query. GetPictures wraps
 * the GUIDs in a MobileList and runs the command through DataPortal.Execute. DataPortal_Execute
 * turns the list into an IN filter, compiles it to SQL whose parameters are collected in a list,
 * binds those parameters, and copies each non-empty Picture into a dictionary keyed by
 * PatientGuid. Patients with no row, a null picture or a zero-length picture are simply absent
 * from the result, so callers must check with ContainsKey instead of assuming one entry per GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(CanUpdate = true, PreferSaveLocal = true, IncrementCount = false)]
    public class GetPatientPicturesCommand : CommandBase
    {
        #region Factory Methods

        /// <summary>
        /// Get the picture associated with the patient
        /// </summary>
        /// <param name="patientGuids">Guids of the patients the user has selected</param>
        /// <returns></returns>
        public static MobileDictionary<Guid, byte[]> GetPictures(Guid[] patientGuids)
        {
            // The GUID array is copied into a MobileList so it can be registered in the command's
            // state.
            var cmd = new GetPatientPicturesCommand { _patientGuids = new MobileList<Guid>(patientGuids) };
            var retCmd = DataPortal.Execute(cmd) as GetPatientPicturesCommand;

            // The dictionary read off the returned command is handed back as is, without copying.
            return retCmd._pictures;
        }

        #endregion //Factory Methods

        #region Properties
        
        //List of patient Guids
        private MobileList<Guid> _patientGuids;

        //Dictionary of the Patient Guids and the picture associated w/it
        private MobileDictionary<Guid, byte[]> _pictures;

        #endregion //Properties

        #region Private Methods

        /// <summary>
        /// Execute the command
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // Recreated on every run, so no result carries over from an earlier execution.
            _pictures = new MobileDictionary<Guid, byte[]>();

            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                // Build guid IN(....) list from _patientGuids
                var patientIn = ExtraFilter.In("PatientGuid", _patientGuids);

                // Get patient pictures
                List<IFilterParameter> parms = new List<IFilterParameter>();
                cmd.CommandType = CommandType.Text;
                // CompileToMsSqlQuery returns the condition text and adds its parameters to parms.
                // That is why the parameters are bound only after this line, using the same list.
                cmd.CommandText = "SELECT PatientGuid, Picture FROM tblPatient WHERE " + patientIn.CompileToMsSqlQuery(parms);
                Database.BuildCommandParameters(cmd, parms, false);

                using (var dataReader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (!dataReader.IsClosed && dataReader.Read())
                    {
                        // Patients whose Picture is null are skipped, so they have no entry in the
                        // result.
                        if (dataReader["Picture"] != null)
                        {
                            byte[] imageBytes;
                            // The buffer size is taken from the length of the column's byte array.
                            // A zero-length picture gives an empty buffer and is skipped below.
                            imageBytes = new byte[((byte[])dataReader["Picture"]).Length];
                            if (imageBytes.Length > 0)
                            {
                                // Copies the whole picture into the buffer before it is stored
                                // under the patient's GUID.
                                dataReader.GetBytes("Picture", 0, imageBytes, 0, imageBytes.Length);
                                _pictures.Add(dataReader.GetGuid("PatientGuid"), imageBytes);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Save the state for Offline
        /// </summary>
        /// <param name="info">Holds ObjectState</param>
        /// <param name="getState">Indicates the operation</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            // Both the requested GUIDs and the picture results are registered, so the returned
            // command carries the pictures that GetPictures reads.
            base.RegisterState(info, getState);
            GetOrSet(info, "_patientGuids", ref _patientGuids, getState);
            GetOrSet(info, "_pictures", ref _pictures, getState);
        }

        #endregion //Privat Methods
    }
}
