/*
 * Records the sign-off of one or more treatments and clears their acknowledgement flag inside a
 * single database transaction. Callers build the command from one treatment and version, or from
 * parallel arrays of them, together with sign-off type, user name and comment, and pass it to Log.
 * DataPortal_Execute inserts one tblTreatmentSignoff row per treatment with a single INSERT made
 * of UNION ALL selects. It then sets NeedsAcknowledgement to 'N' on tblTreatment for the same
 * GUIDs. If either statement fails, both are rolled back and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.DataPortalClient;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;


namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    [OfflineClass(CanUpdate = false, PreferSaveLocal = false)]
    public class TreatmentSignoffCommand : CommandBase
    {
        public static void Log(TreatmentSignoffCommand cmd)
        {
            // Runs the prepared command through DataPortal and returns nothing.
            DataPortal.Execute(cmd);
        }
        #region  Factory Methods

        private TreatmentSignoffCommand()
        {
            /* require use of factory methods */
        }
        /// <summary>
        /// These are the single-treatment fields. The public constructors fill only the arrays, and
        /// DataPortal_Execute falls back to these two fields when _treatGuids is null.
        /// </summary>
        private Guid _treatmentGUID;
        private int _version;
        /// <summary>
        /// These are parallel arrays: _versions[i] belongs to _treatGuids[i]. _versions must
        /// therefore be at least as long as _treatGuids, or the indexing inside the transaction
        /// fails.
        /// </summary>
        private Guid[] _treatGuids;
        private int[] _versions;
        private string _username;
        private string _comment;
        private string _signoffType;

        /// <summary>
        /// Wraps the single treatment and version in one-element arrays and hands them to the array
        /// constructor.
        /// </summary>
        public TreatmentSignoffCommand(Guid treatmentGUID, int version, string signoffType, string userName, string comment)
            : this(new[] { treatmentGUID }, new[] { version }, signoffType, userName, comment)
        {}

        public TreatmentSignoffCommand(Guid[] treatmentGUID, int[] version, string signoffType, string userName, string comment)
        {
            _treatGuids = treatmentGUID;
            _versions = version;

            _username = userName;
            _comment = comment;
            _signoffType = signoffType;
        }

        #endregion

        public string UserName { get { return this._username; } }
        public string Comment { get { return this._comment; } }

        #region  Mobile Override

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Both the single fields and the arrays are registered, so either form survives the
            // transfer to the server.
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_version", ref _version, getState);
            GetOrSet(info, "_treatGuids", ref _treatGuids, getState);
            GetOrSet(info, "_versions", ref _versions, getState);
            GetOrSet(info, "_username", ref _username, getState);
            GetOrSet(info, "_comment", ref _comment, getState);
            GetOrSet(info, "_signoffType", ref _signoffType, getState);
        }
        #endregion

        #region  DataPortal Server-Side Methods
        protected override void DataPortal_Execute()
        {
            using (var conn = Core.NHibernate.DBMgr.GetDBConnection())
            {

                var tran = conn.BeginTransaction();
                try
                {
                    // This builds one-element arrays from the single fields when no arrays were
                    // given.
                    if (_treatGuids == null)
                    {
                        _treatGuids = new[] { _treatmentGUID };
                        _versions = new[] { _version };
                    }

                    var guids = new List<string>();
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = @"
INSERT tblTreatmentSignoff 
(TreatmentGUID, Version, SignoffDateTime, Username, SignoffType, Comment)";
                        // The {0} placeholder becomes the row index, so each SELECT reads its own
                        // GUID and version parameters. All rows share @Username, @SignoffType and
                        // @Comment, and GetDate() stamps the server time.
                        var selectTemplate = @"SELECT @TreatmentGUID{0}, @Version{0}, GetDate(), @Username, @SignoffType, @Comment";
                        var selects = new List<string>();
                        for (int i = 0; i < _treatGuids.Length; i++)
                        {
                            selects.Add(string.Format(selectTemplate, i));
                            guids.Add(_treatGuids[i].ToString());
                            Database.BuildCommandParameters(cmd, string.Concat("@TreatmentGUID", i), _treatGuids[i], string.Concat("@Version", i), _versions[i]);
                        }
                        Database.BuildCommandParameters(cmd,
                            "@Username", _username,
                            "@Comment", _comment ?? "",
                            "@SignoffType", _signoffType
                            );
                        // For two treatments, the text ends "SELECT @TreatmentGUID0, @Version0, …
                        // UNION ALL SELECT @TreatmentGUID1, @Version1, …", which inserts both rows
                        // in one statement.
                        cmd.CommandText = cmd.CommandText + "\r\n" + string.Join("\r\nUNION ALL\r\n", selects);

                        // Each command must be enlisted in the transaction so that the insert and
                        // the update commit or roll back together.
                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }

                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = System.Data.CommandType.Text;
                        // The GUIDs collected in the insert loop form a quoted IN list, so exactly
                        // the treatments that got sign-off rows are updated.
                        cmd.CommandText = "UPDATE tblTreatment\r\nSET     NeedsAcknowledgement = 'N'\r\nWHERE   GUID IN ('" + string.Join("','", guids) + "')";

                        cmd.Transaction = tran;
                        cmd.ExecuteNonQuery();
                    }

                    tran.Commit();
                    conn.Close();
                }
                catch
                {
                    // Undoes both the insert and the update, then rethrows the original exception
                    // to the caller.
                    tran.Rollback();
                    throw;
                }
            }
        }
        #endregion
    }

}
