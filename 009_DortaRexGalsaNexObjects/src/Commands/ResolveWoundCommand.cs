/*
 * Resolves a wound with one parameterized SQL call. ResolveData carries the wound and patient
 * GUIDs, the new and old status, the resolution reason, a date, notes, an object version and a
 * list of treatment GUIDs in TreatmentsToDC. Resolve pairs that data with a contact GUID and sends
 * the command through DataPortal.Execute. DataPortal_Execute then runs the SQLResolveWound
 * resource text with every value bound as a parameter. Enum values are sent as their Description()
 * strings and the treatment GUIDs as one comma-separated string, so the SQL receives text rather
 * than enum numbers or a table.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using System;
using System.Data;
using System.Linq;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Plain data holder with no validation; every value is bound as given by ResolveWoundCommand.
    /// </summary>
    [Serializable]
    public class ResolveData : MobileObject
    {
        #region Properties

        private Guid _woundGuid;
        private WoundStatus _status;
        private WoundResolutionReason _resolutionReason;
        private DateTime _date;
        private string _notes;
        /// <summary>
        /// Must be non-null when the command runs, because string.Join throws on a null sequence.
        /// An empty list binds an empty string.
        /// </summary>
        private MobileList<Guid> _treatmentsToDC;
        private Guid _patientGuid;
        private WoundStatus _oldStatus;
        private int _objectVersion;

        public Guid WoundGuid
        {
            get { return _woundGuid; }
            set { _woundGuid = value; }
        }

        public WoundStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public WoundResolutionReason ResolutionReason
        {
            get { return _resolutionReason; }
            set { _resolutionReason = value; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public MobileList<Guid> TreatmentsToDC
        {
            get { return _treatmentsToDC; }
            set { _treatmentsToDC = value; }
        }

        public Guid PatientGuid
        {
            get { return _patientGuid; }
            set { _patientGuid = value; }
        }

        public WoundStatus OldStatus
        {
            get { return _oldStatus; }
            set { _oldStatus = value; }
        }

        public int ObjectVersion
        {
            get { return _objectVersion; }
            set { _objectVersion = value; }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// All nine fields are registered by name; a property added without a GetOrSet line here
        /// reaches the server with its default value.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_woundGuid", ref _woundGuid, getState);
            GetOrSet(info, "_status", ref _status, getState);
            GetOrSet(info, "_resolutionReason", ref _resolutionReason, getState);
            GetOrSet(info, "_date", ref _date, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_treatmentsToDC", ref _treatmentsToDC, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_oldStatus", ref _oldStatus, getState);
            GetOrSet(info, "_objectVersion", ref _objectVersion, getState);
        }

        #endregion
    }

    [Serializable]
    public class ResolveWoundCommand : CommandBase
    {
        #region Properties & Serialization

        /// <summary>
        /// Dereferenced without a null check in DataPortal_Execute, so Resolve must be given a
        /// non-null ResolveData.
        /// </summary>
        private ResolveData _data;
        private Guid _contactGuid;

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_data", ref _data, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }

        #endregion

        #region Constructors

        private ResolveWoundCommand() { }
        private ResolveWoundCommand(ResolveData data, Guid contactGuid)
        {
            _data = data;
            _contactGuid = contactGuid;
        }

        #endregion

        #region Execute Method

        /// <summary>
        /// Nothing is returned; the command result is discarded and any outcome of the SQL is not
        /// read back.
        /// </summary>
        public static void Resolve(ResolveData data, Guid contactGuid)
        {
            DataPortal.Execute(new ResolveWoundCommand(data, contactGuid));
        }

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = Resources.SQLResolveWound;
                    // Names and values alternate in the array. The treatment GUIDs are joined in
                    // Guid's default hyphenated 36-character form: two treatments become one
                    // string of 73 characters, with a single comma between them. Status,
                    // ResolutionReason and OldStatus are bound as their Description() text, so the
                    // SQL must compare against those strings.
                    Database.BuildCommandParameters(cmd, new object[] {
                                                    "@TreatmentGuids", string.Join(",", _data.TreatmentsToDC),
                                                    "@WoundId", _data.WoundGuid,
                                                    "@Status", _data.Status.Description(),
                                                    "@ResolutionReason", _data.ResolutionReason.Description(),
                                                    "@Date", _data.Date,
                                                    "@Notes", _data.Notes,
                                                    "@ContactGuid", _contactGuid,
                                                    "@PatientGuid", _data.PatientGuid,
                                                    "@OldStatus", _data.OldStatus.Description(),
                                                    "@ObjectVersion", _data.ObjectVersion }, true);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        #endregion
    }
}
