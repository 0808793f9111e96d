/*
 * Carries one patient vital result as a serializable data object and applies it to
 * tblPatientVitalResult as an update, a delete or an insert, then writes a change-log entry.
 * Callers fill a PatientVitalUpdateData and pass it, with a reason, to one of the three static
 * factories on PatientVitalUpdateCommand. DataPortal runs the command, and the two flags the
 * factory set choose the operation in DataPortal_Execute. Each statement is sent with
 * Resources.SQLUpdatePatientVital appended in the same batch. Insert returns the key generated on
 * the executing side, which travels back in the serialized _newGuid field.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Plain holder of one vital result's values. It does no validation, so every check on these
    /// values is left to the caller or to the database.
    /// </summary>
    [Serializable]
    public class PatientVitalUpdateData : MobileObject
    {
        private Guid _guid;
        private string _rawResult;
        /// <summary>
        /// The value before an edit. It serves only as the old side of the RawResult change-log
        /// entry and is never written to the table.
        /// </summary>
        private string _oldRawResult;
        private decimal? _numericResult1;
        private decimal? _numericResult2;
        private DateTime _recordedDateTime;
        private Guid _contactGuid;
        private Guid _patientGuid;
        private string _vitalCode;
        private Guid _caregiverGuid;
        private string _note;
        /// <summary>
        /// Only InsertRecord writes this to the table. UpdateRecord always stores 1, whatever this
        /// value is.
        /// </summary>
        private bool _isModified;

        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public string RawResult
        {
            get { return _rawResult; }
            set { _rawResult = value; }
        }

        public string OldRawResult
        {
            get { return _oldRawResult; }
            set { _oldRawResult = value; }
        }

        public decimal? NumericResult1
        {
            get { return _numericResult1; }
            set { _numericResult1 = value; }
        }

        public decimal? NumericResult2
        {
            get { return _numericResult2; }
            set { _numericResult2 = value; }
        }

        public DateTime RecordedDateTime
        {
            get { return _recordedDateTime; }
            set { _recordedDateTime = value; }
        }

        public Guid ContactGuid
        {
            get { return _contactGuid; }
            set { _contactGuid = value; }
        }

        public Guid PatientGuid
        {
            get { return _patientGuid; }
            set { _patientGuid = value; }
        }

        public string VitalCode
        {
            get { return _vitalCode; }
            set { _vitalCode = value; }
        }

        public Guid CaregiverGuid
        {
            get { return _caregiverGuid; }
            set { _caregiverGuid = value; }
        }

        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        #region Serialization

        /// <summary>
        /// Every field is registered, including the before-value and the flag, so the data object
        /// arrives whole after serialization. A field left out here would reach the executing side
        /// at its default value.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_rawResult", ref _rawResult, getState);
            GetOrSet(info, "_oldRawResult", ref _oldRawResult, getState);
            GetOrSet(info, "_numericResult1", ref _numericResult1, getState);
            GetOrSet(info, "_numericResult2", ref _numericResult2, getState);
            GetOrSet(info, "_recordedDateTime", ref _recordedDateTime, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_vitalCode", ref _vitalCode, getState);
            GetOrSet(info, "_caregiverGuid", ref _caregiverGuid, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_isModified", ref _isModified, getState);
        }

        #endregion
    }

    /// <summary>
    /// Runs one of three operations on a single vital result row. The operation is fixed by the
    /// factory that builds the command, because the only constructor is private.
    /// </summary>
    [Serializable]
    public class PatientVitalUpdateCommand : CommandBase
    {
        private PatientVitalUpdateData _data;
        private string _reason;
        /// <summary>
        /// The factories never set both flags. If both were true, DataPortal_Execute would delete.
        /// </summary>
        private bool _shouldBeDeleted;
        private bool _shouldBeInserted;
        /// <summary>
        /// Only InsertRecord sets this. It is registered for serialization so Insert can read it
        /// from the command that DataPortal.Execute returns.
        /// </summary>
        private Guid _newGuid;


        private PatientVitalUpdateCommand() { }
        #region Factory methods

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_data", ref _data, getState);
            GetOrSet(info, "_reason", ref _reason, getState);
            GetOrSet(info, "_shouldBeDeleted", ref _shouldBeDeleted, getState);
            GetOrSet(info, "_shouldBeInserted", ref _shouldBeInserted, getState);
            GetOrSet(info, "_newGuid", ref _newGuid, getState);
        }

        public static void Delete(PatientVitalUpdateData data, string enteredReason)
        {
            DataPortal.Execute(new PatientVitalUpdateCommand()
            {
                _data = data,
                _reason = enteredReason,
                _shouldBeDeleted = true,
                _shouldBeInserted = false
            });

        }

        public static void Update(PatientVitalUpdateData data, string enteredReason)
        {
            DataPortal.Execute(new PatientVitalUpdateCommand()
            {
                _data = data,
                _reason = enteredReason,
                _shouldBeDeleted = false,
                _shouldBeInserted = false
            });

        }

        /// <summary>
        /// The returned key is the one generated inside InsertRecord. data.Guid is ignored on this
        /// path.
        /// </summary>
        public static Guid Insert(PatientVitalUpdateData data, string enteredReason)
        {
            return DataPortal.Execute(new PatientVitalUpdateCommand()
            {
                _data = data,
                _reason = enteredReason,
                _shouldBeDeleted = false,
                _shouldBeInserted = true
            })._newGuid;
        }



        /// <summary>
        /// Delete is checked before insert. Update is the fallback when neither flag is set, which
        /// is what the Update factory produces.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            if (_shouldBeDeleted)
            {
                DeleteRecord();
                return;
            }

            if (_shouldBeInserted)
            {
                InsertRecord();
                return;
            }

            UpdateRecord();
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Overwrites the row identified by _data.Guid with the new values, then logs the
        /// raw-result change under _reason. The row count is not checked, so a GUID that matches no
        /// row updates nothing but still gets a log entry.
        /// </summary>
        private void UpdateRecord()
        {
            // The ContactGUID column receives CaregiverGuid, while the change log below is keyed
            // by _data.ContactGuid. IsModified is forced to 1 on every edit.
            string cmdTextUpdateRecord =
                    @"UPDATE tblPatientVitalResult
                SET RawResult = @NewRawResult
                    ,NumericResult1 = @NewNumericResult1
                    ,NumericResult2 = @NewNumericResult2
                    ,ContactGUID = @CaregiverGUID
                    ,RecordedDateTime = @NewRecordedDateTime
                    ,Note = @Note
                    ,IsModified = 1
                WHERE GUID = @RecordGUID";

            using (IDbConnection c = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = c.CreateCommand())
                {
                    // The resource script follows a blank line in the same batch and receives the
                    // same parameters. The UPDATE itself does not reference @PatientGuid or
                    // @vitalCode.
                    command.CommandText = cmdTextUpdateRecord + "\n\n" + Resources.SQLUpdatePatientVital;
                    Utils.Database.BuildCommandParameters(command, new object[] { "@RecordGUID", _data.Guid, "@PatientGuid", 
                        _data.PatientGuid, "@vitalCode", _data.VitalCode,
                        "@NewRawResult", _data.RawResult, "@NewNumericResult1", _data.NumericResult1, 
                        "@NewNumericResult2", _data.NumericResult2, "@CaregiverGUID", _data.CaregiverGuid,
                        "@NewRecordedDateTime", _data.RecordedDateTime, "@Note", _data.Note});
                    command.ExecuteNonQuery();

                    //Log vital updates
                    var logChangesCommand = new LogChangesCommand(_data.Guid, null, "PatientVital", "U", _data.PatientGuid, _data.ContactGuid, _reason, DateTime.Now);
                    // The log is written only after ExecuteNonQuery returns, so a failing
                    // statement leaves no log entry. VitalCode is logged as the old value with
                    // null as the new one, which records which vital was touched rather than a
                    // change to it.
                    logChangesCommand.AddItem("RawResult", _data.OldRawResult, _data.RawResult);
                    logChangesCommand.AddItem("VitalCode", _data.VitalCode, null);
                    logChangesCommand.Log();
                }
            }
        }

        /// <summary>
        /// Deletes the row by GUID and logs what it held. The row is gone after the delete, so the
        /// logged raw result, code and time come from the caller's data object and not from the
        /// database.
        /// </summary>
        private void DeleteRecord()
        {
            string cmdTextUpdateRcord = @"DELETE FROM tblPatientVitalResult WHERE GUID = @RecordGuid";

            using (IDbConnection c = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = c.CreateCommand())
                {
                    command.CommandText = cmdTextUpdateRcord + "\n\n" + Resources.SQLUpdatePatientVital;
                    Utils.Database.BuildCommandParameters(command, new object[] { "@RecordGUID", _data.Guid, "@PatientGuid", 
                        _data.PatientGuid, "@vitalCode", _data.VitalCode});

                    command.ExecuteNonQuery();

                    //Log deletion of vital
                    var logChangesCommand = new LogChangesCommand(_data.Guid, null, "PatientVital", "D", _data.PatientGuid, _data.ContactGuid, _reason, DateTime.Now);
                    logChangesCommand.AddItem("RawResult", _data.OldRawResult, null);
                    logChangesCommand.AddItem("VitalCode", _data.VitalCode, null);
                    // The recorded time is stored as the current culture's short date and short
                    // time joined by a space, so seconds are not kept in the log.
                    logChangesCommand.AddItem("RecordedDateTime", _data.RecordedDateTime.ToShortDateString() + " " + _data.RecordedDateTime.ToShortTimeString(), null);
                    logChangesCommand.Log();
                }
            }
        }

        /// <summary>
        /// Inserts a new row under a freshly generated key and never uses _data.Guid.
        /// </summary>
        private void InsertRecord()
        {
            string cmdTextUpdateRecord =
                    @"
INSERT tblPatientVitalResult (GUID, PatientGUID, VitalCode, RawResult, NumericResult1, NumericResult2, ContactGUID, RecordedDateTime, Note, IsModified)
VALUES (@RecordGUID, @PatientGuid, @vitalCode, @NewRawResult, @NewNumericResult1, @NewNumericResult2, @CaregiverGUID, @NewRecordedDateTime, @Note, @IsModified)";

            using (IDbConnection c = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = c.CreateCommand())
                {
                    command.CommandText = cmdTextUpdateRecord + "\n\n" + Resources.SQLUpdatePatientVital;
                    // The key is stored in _newGuid before the statement runs, so the same value
                    // is bound as @RecordGUID, used as the log key and returned by Insert.
                    _newGuid = Database.GenerateCombGUID();
                    Utils.Database.BuildCommandParameters(command, new object[] { "@RecordGUID", _newGuid, "@PatientGuid", _data.PatientGuid, "@vitalCode", _data.VitalCode,
                        "@NewRawResult", _data.RawResult, "@NewNumericResult1", _data.NumericResult1, 
                        "@NewNumericResult2", _data.NumericResult2, "@CaregiverGUID", _data.CaregiverGuid,
                        "@NewRecordedDateTime", _data.RecordedDateTime, "@Note", _data.Note, "@IsModified", _data.IsModified});

                    command.ExecuteNonQuery();

                    //Log vital insertion
                    if (_reason == null)
                        return;

                    // The insert log is keyed by the new GUID, with null as the old raw result.
                    var logChangesCommand = new LogChangesCommand(_newGuid, null, "PatientVital", "I", _data.PatientGuid, _data.ContactGuid, _reason, DateTime.Now);
                    logChangesCommand.AddItem("RawResult", null, _data.RawResult);
                    logChangesCommand.AddItem("VitalCode", _data.VitalCode, null);
                    logChangesCommand.Log();
                }
            }
        }
        #endregion
    }
}
