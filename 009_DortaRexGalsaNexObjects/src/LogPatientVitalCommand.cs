/*
 * Writes one vital sign reading for a patient straight to SQL through a data portal command,
 * either as a new result or as an edit of an existing one. The static methods fill the private
 * fields, which RegisterState carries across serialization. DataPortal_Execute then builds one SQL
 * batch that touches both the per-reading table tblPatientVitalResult and the per-patient,
 * per-code summary row in tblPatientVital. Only LogForPatient returns anything: the GUID generated
 * for the new result row.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable()]
    public class LogPatientVitalCommand : CommandBase
    {
        public LogPatientVitalCommand()
        { }

        /// <summary>
        /// Inserts a new result and returns its GUID. note defaults to null, and resultGuid and
        /// treatmentGuid may be null; all are written as given.
        /// </summary>
        public static Guid LogForPatient(Guid patientGuid,
            string vitalCode, string rawValue, decimal? numericVal1, decimal? numericVal2,
            Guid contactGuid,
            Guid? resultGuid, Guid? treatmentGuid, DateTime enteredTime,
            Guid caregiverGuid, string note = null)
        {
            return DataPortal.Execute(new LogPatientVitalCommand
            {
                _patientGuid = patientGuid,
                _vitalCode = vitalCode,
                _rawValue = rawValue,
                _numValue1 = numericVal1,
                _numValue2 = numericVal2,
                _contactGuid = contactGuid,
                _caregiverGuid = caregiverGuid,
                _resultGuid = resultGuid,
                _treatmentGuid = treatmentGuid,
                _enteredTime = enteredTime,
                _updateExisting = false,
                _note = note
            })._newGuid;
        }

        /// <summary>
        /// Edits the result identified by resultGuid and vitalCode. Caregiver, treatment and note
        /// are not set here, and the update query does not reference them.
        /// </summary>
        public static void UpdateExisting(Guid patientGuid,  string vitalCode, string rawValue, decimal? numericVal1, decimal? numericVal2,
            Guid contactGuid, Guid resultGuid, DateTime enteredTime)
        {
            DataPortal.Execute(new LogPatientVitalCommand
            {
                _patientGuid = patientGuid,
                _vitalCode = vitalCode,
                _rawValue = rawValue,
                _numValue1 = numericVal1,
                _numValue2 = numericVal2,
                _contactGuid = contactGuid,
                _resultGuid = resultGuid,
                _enteredTime = enteredTime,
                _updateExisting = true,
            });
        }

        private bool _updateExisting;
        private Guid _patientGuid;
        private string _vitalCode;
        private string _rawValue;
        private decimal? _numValue1;
        private decimal? _numValue2;
        private Guid _contactGuid;
        private Guid _caregiverGuid;
        private DateTime _enteredTime;
        private Guid? _treatmentGuid;
        private Guid? _resultGuid;
        /// <summary>
        /// Generated on every execution, but only the insert path writes it to a row.
        /// </summary>
        private Guid _newGuid;
        private string _note;

        #region State Registration
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_updateExisting", ref _updateExisting, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_vitalCode", ref _vitalCode, getState);
            GetOrSet(info, "_rawValue", ref _rawValue, getState);
            GetOrSet(info, "_numValue1", ref _numValue1, getState);
            GetOrSet(info, "_numValue2", ref _numValue2, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_caregiverGuid", ref _caregiverGuid, getState);
            GetOrSet(info, "_enteredTime", ref _enteredTime, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_resultGuid", ref _resultGuid, getState);
            GetOrSet(info, "_newGuid", ref _newGuid, getState);
            GetOrSet(info, "_note", ref _note, getState);
        }
        #endregion

        protected override void DataPortal_Execute()
        {
            using (var connection = DBMgr.GetDBConnection())
            {
                string query = "";

                if (_updateExisting)
                {
                    // The summary row changes only while its LastRecordedResultGUID still points
                    // at this result. If a later reading has since become the latest, only the
                    // result row is edited. Both statements run in one batch.
                    query = @"
UPDATE tblPatientVitalResult
SET        RawResult = @RawResult
        ,NumericResult1 = @NumericResult1
        ,NumericResult2 = @NumericResult2
        ,ContactGUID = @ContactGUID
        ,RecordedDateTime = @RecordedDateTime
WHERE    TreatmentResultGUID = @ResultGUID
        AND VitalCode = @VitalCode

    UPDATE    tblPatientVital
    SET        RawResult = @RawResult
            ,NumericResult1 = @NumericResult1
            ,NumericResult2 = @NumericResult2
            ,LastRecordedByContactGUID = @ContactGUID
            ,LastRecordedDateTime = @RecordedDateTime
            ,Timestamp = GETDATE()
    WHERE    PatientGUID = @PatientGUID
        AND LastRecordedResultGUID = @ResultGUID
    AND VitalCode = @VitalCode";
                }
                else
                {
                    // The new result row takes @CaregiverGUID in its ContactGUID column, while the
                    // summary uses @ContactGUID. The first reading of a code creates the summary
                    // row, and after that the row is replaced only when the new time is strictly
                    // later. Example: the summary was last recorded at 10:00 and a reading is
                    // entered for 09:30. The result row is inserted but the summary keeps its
                    // 10:00 values. A reading at exactly 10:00 also leaves the summary unchanged.
                    query = @"
INSERT tblPatientVitalResult (GUID,PatientGUID,VitalCode,RawResult,NumericResult1,NumericResult2,ContactGUID,RecordedDateTime,TreatmentResultGUID,TreatmentGUID,Note)
VALUES (@GUID,@PatientGUID,@VitalCode,@RawResult,@NumericResult1,@NumericResult2,@CaregiverGUID,@RecordedDateTime,@ResultGUID,@TreatmentGUID, @Note)


IF NOT EXISTS (SELECT 1 FROM tblPatientVital WHERE PatientGUID = @PatientGUID AND VitalCode = @VitalCode)
BEGIN
    INSERT tblPatientVital (GUID,PatientGUID,VitalCode,RawResult,NumericResult1,NumericResult2,LastRecordedByContactGUID,LastRecordedDateTime,LastRecordedResultGUID,Timestamp)
    VALUES (NEWID(),@PatientGUID,@VitalCode,@RawResult,@NumericResult1,@NumericResult2,@ContactGUID,@RecordedDateTime,@ResultGUID,GETDATE())
END
ELSE
BEGIN
    UPDATE    tblPatientVital
    SET        RawResult = @RawResult
            ,NumericResult1 = @NumericResult1
            ,NumericResult2 = @NumericResult2
            ,LastRecordedByContactGUID = @ContactGUID
            ,LastRecordedDateTime = @RecordedDateTime
            ,LastRecordedResultGUID = @ResultGUID
            ,Timestamp = GETDATE()
    WHERE    PatientGUID = @PatientGUID
        AND VitalCode = @VitalCode
        AND LastRecordedDateTime < @RecordedDateTime
END
";
                }

                using (var command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    _newGuid = Utils.Database.GenerateCombGUID();
                    // Parameters are given as alternating name and value pairs. Every name is
                    // supplied in both modes, and each query uses only the ones it references.
                    Utils.Database.BuildCommandParameters(command, new object[] {
                        "@GUID", _newGuid,
                        "@PatientGUID", _patientGuid,
                        "@VitalCode", _vitalCode,
                        "@RawResult", _rawValue,
                        "@NumericResult1", _numValue1,
                        "@NumericResult2", _numValue2,
                        "@ContactGUID", _contactGuid,
                        "@CaregiverGUID", _caregiverGuid,
                        "@RecordedDateTime", _enteredTime,
                        "@TreatmentGUID", _treatmentGuid,
                        "@ResultGUID", _resultGuid,
                        "@Note", _note }, true);
                    // Runs the whole batch. The affected row count is discarded, so an update that
                    // matches no rows ends without an error.
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
