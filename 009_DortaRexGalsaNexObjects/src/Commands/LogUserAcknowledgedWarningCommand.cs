/*
 * Inserts one row per acknowledged warning. It uses either its own database connection or the
 * connection and transaction of an NHibernate session passed to Log. Setting TreatmentResultId
 * pushes its value into every warning. Because BuildCommandParameters reads each warning's own
 * TreatmentResultId, it must be set before Log for the rows to carry it. The session is kept only
 * in a field that RegisterState does not register.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Util;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Saves user acknowledged warnings to the database.
    /// For each item in Warnings one row is inserted.
    /// </summary>
    [Serializable]
    [OfflineClass(CanCreate = true, CanUpdate = false, IncrementCount = false, ForceRemoteCall = true)]
    public class LogUserAcknowledgedWarningCommand : CommandBase
    {
        private MobileList<UserAcknowledgedWarningInfo> _warnings;
        private Guid? _treatmentResultId;

        /// <summary>
        /// Marked NonSerialized and absent from RegisterState, so it is not part of the serialized
        /// state. Wherever it is null, DataPortal_Execute takes the own-connection branch.
        /// </summary>
        [NonSerialized]
        private NHibernate.ISession _session;


        private LogUserAcknowledgedWarningCommand()
        {
        }
        /// <summary>
        /// Creates the command for the given warnings.
        /// </summary>
        public LogUserAcknowledgedWarningCommand(IEnumerable<UserAcknowledgedWarningInfo> warnings)
        {
            _warnings = new MobileList<UserAcknowledgedWarningInfo>(warnings);
        }

        /// <summary>
        /// Setting this property also applies the value to every item in Warnings.
        /// </summary>
        public Guid? TreatmentResultId
        {
            get { return _treatmentResultId; }
            internal set
            {
                _treatmentResultId = value;

                // Assigning null also clears TreatmentResultId on each warning.
                foreach (UserAcknowledgedWarningInfo warning in _warnings)
                    warning.TreatmentResultId = _treatmentResultId;
            }
        }

        /// <summary>
        /// Collection of UserAcknowledgedWarningInfo items that contains actual values that,
        /// when DataPortal_Execute is invoked, are inserted to database
        /// </summary>
        public IEnumerable<UserAcknowledgedWarningInfo> Warnings
        {
            get { return _warnings; }
        }

        /// <summary>
        /// Adds the Warnings items to the database.
        /// When a session is given its connection is used and its transaction, if any, is enlisted.
        /// </summary>
        public void Log(NHibernate.ISession session)
        {
            // The session must be stored before DataPortal.Execute, because DataPortal_Execute
            // picks its connection by whether _session is null.
            this._session = session;
            DataPortal.Execute(this);
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_warnings", ref _warnings, getState);
            GetOrSet(info, "_treatmentResultId", ref _treatmentResultId, getState);
        }

        // SQL execution
        protected override void DataPortal_Execute()
        {
            // An empty warnings list inserts nothing in either branch.
            if (_session == null)
            {
                // Each warning gets its own command, all on one connection that stays open for the
                // whole loop.
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    foreach (UserAcknowledgedWarningInfo warning in _warnings)
                        using (IDbCommand cm = cn.CreateCommand())
                        {
                            LogUserAcknowledgedWarningCommand.BuildCommandParameters(cm, warning);
                            cm.ExecuteNonQuery();
                        }
                }
            }
            else
            {
                foreach (UserAcknowledgedWarningInfo warning in _warnings)
                    using (var cmd = _session.Connection.CreateCommand())
                    {
                        LogUserAcknowledgedWarningCommand.BuildCommandParameters(cmd, warning);

                        // Enlisting ties each insert to the session's transaction, so the rows
                        // commit or roll back with the rest of the session's work. Without a
                        // transaction, the command runs on the connection alone.
                        if (_session.Transaction != null)
                            _session.Transaction.Enlist(cmd);

                        cmd.ExecuteNonQuery();
                    }
            }
        }

        /// <summary>
        /// Both branches share this method, so every insert uses the same SQL and parameter names.
        /// WarningType is sent as its ToString() text, and the same command is returned to the
        /// caller.
        /// </summary>
        internal static IDbCommand BuildCommandParameters(IDbCommand cmd, UserAcknowledgedWarningInfo warning)
        {
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = Resources.SQLLogUserAcknowledgedWarning;

            Database.BuildCommandParameters(cmd, new object[] {
                "@UserId", warning.UserId,
                "@PatientId", warning.PatientId,
                "@TreatmentId", warning.TreatmentId,
                "@TreatmentResultId", warning.TreatmentResultId,
                "@WarningType", warning.WarningType.ToString(),
                "@WarningDetail", warning.WarningDetail,
                "@Reason", warning.Reason,
                "@AcknowledgedDateTime", warning.AcknowledgedTime }, true);

            return cmd;
        }
    }
}
