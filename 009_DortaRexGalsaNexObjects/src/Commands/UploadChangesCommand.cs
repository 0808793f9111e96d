/*
 * Sends a batch of locally queued changes to the database in one data portal call and returns a
 * status for each item. The client queues items with AddItem, then calls Execute, which passes
 * this object through DataPortal.Execute and reads the status map from the object that comes back.
 * On the executing side, DataPortal_Execute walks the items in order on one connection. For each
 * item, CreateCommand deserializes its data and builds a parameterized command, which runs in its
 * own transaction with up to two attempts. Failures are written on another connection with a
 * script from BuildFailedSql, and LogSessionStats records a summary row and one row per item.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.Common;
using static DortaRex.GalsaNex.Objects.Business.TreatmentResult;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using StringExtensions = DortaRex.GalsaNex.Core.Extensions.StringExtensionMethods;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Instance state crosses the data portal only through RegisterState, so a new field must be
    /// registered there to reach DataPortal_Execute or to come back from it.
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class UploadChangesCommand : CommandBase, IUpdateCommand
    {
        /// <summary>
        /// One queued change. ClassName picks the command builder in CreateCommand, and Data is the
        /// serialized object that builder deserializes. ErrorFlag and ErrorMsg are filled during
        /// execution and feed the error count and error text in LogSessionStats.
        /// </summary>
        [Serializable]
        public class UpdateInfo : MobileObject
        {
            public Guid GUID;
            public string ClassName;
            public string Data;
            public int Generation;
            public bool ErrorFlag;
            public string ErrorMsg;
            public string Status;

            /// <summary>
            /// Each field is registered under its own name through the same GetOrSet call in both
            /// directions, so a field left out of this list is not carried by this method.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "GUID", ref GUID, getState);
                GetOrSet(info, "ClassName", ref ClassName, getState);
                GetOrSet(info, "Data", ref Data, getState);
                GetOrSet(info, "Generation", ref Generation, getState);
                GetOrSet(info, "ErrorFlag", ref ErrorFlag, getState);
                GetOrSet(info, "ErrorMsg", ref ErrorMsg, getState);
                GetOrSet(info, "Status", ref Status, getState);
            }
        }

        /// <summary>
        /// Items in the order AddItem received them. DataPortal_Execute and LogSessionStats both
        /// walk this order, so the numeric suffixes in the session log follow it. The list is set
        /// to null at the end of DataPortal_Execute.
        /// </summary>
        private MobileList<UpdateInfo> _itemsToUpdate = new MobileList<UpdateInfo>();
        /// <summary>
        /// Result map. The outer key is the item's ClassName exactly as given, with its case kept,
        /// and the inner key is the item GUID. Each value is "SUCCESS" or "ERROR: " plus the
        /// message, optionally followed by the SQL text. It stays null until DataPortal_Execute
        /// creates it.
        /// </summary>
        private MobileDictionary<string, MobileDictionary<Guid, string>> _returnStatus;
        /// <summary>
        /// Session GUID taken when the command is created and carried by RegisterState. Both
        /// LogSessionStats and the failure log write it, which ties every upload row to that
        /// session.
        /// </summary>
        private Guid _sessionGuid;
        /// <summary>
        /// When true, each status string gets the last command text appended after an "SQL:" line.
        /// If the command could not be built, that text is empty.
        /// </summary>
        private bool _returnSQL;

        public UploadChangesCommand()
        {
            // Read once at construction, so every item in the batch is logged under the same
            // session GUID.
            _sessionGuid = ClientSessionData.CurrentSessionGUID;
        }
        public bool ReturnSQL
        {
            set { _returnSQL = value; }
            get { return _returnSQL; }
        }

        /// <summary>
        /// Queues one change without checking it. An unknown typeName or unreadable data only shows
        /// up later as an "ERROR" status for that GUID. CreateCommand upper-cases the type name, so
        /// matching is case-insensitive, but the result map keeps the spelling given here.
        /// </summary>
        public void AddItem(string typeName, Guid guid, string data, int generation, string status)
        {
            var info = new UpdateInfo
            {
                ClassName = typeName,
                Data = data,
                Generation = generation,
                Status = status,
                GUID = guid
            };
            _itemsToUpdate.Add(info);
        }

        /// <summary>
        /// Returns the map from the object that DataPortal.Execute hands back, not from this
        /// instance, because DataPortal_Execute fills the field on the executing side. The returned
        /// object's item list is null, so per-item results are read only from the status strings.
        /// </summary>
        public MobileDictionary<string, MobileDictionary<Guid, string>> Execute()
        {
            var status = DataPortal.Execute(this);
            return status._returnStatus;
        }

        /// <summary>
        /// Registers the four fields that cross the data portal. _returnStatus is null when the
        /// object is sent, since it is only created in DataPortal_Execute. _itemsToUpdate is null
        /// on the way back.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_itemsToUpdate", ref _itemsToUpdate, getState);
            GetOrSet(info, "_returnStatus", ref _returnStatus, getState);
            GetOrSet(info, "_sessionGuid", ref _sessionGuid, getState);
            GetOrSet(info, "_returnSQL", ref _returnSQL, getState);
        }

        /// <summary>
        /// Processes every queued item, never stopping at a failed one, and records exactly one
        /// status per item. Per-item failures are caught, so only exceptions from opening the
        /// connection or from filling the map escape.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // Created fresh on every run, so the statuses cover only the items of this batch.
            _returnStatus = new MobileDictionary<string, MobileDictionary<Guid, string>>();

            // Start of the whole batch. LogSessionStats writes it as the session StartTime once
            // all items are done.
            DateTime startTime = DateTime.Now;

            // One connection serves every item and the session log. Each item gets its own
            // transaction on it, so a failing item rolls back only its own statements.
            using (var conn = DBMgr.GetDBConnection())
            {
                foreach (var info in _itemsToUpdate)
                {
                    // Per-item state. tryCnt counts attempts, with at most two. errMsg keeps the
                    // last failure message, and lastSql holds the text of the last command that
                    // began executing.
                    int tryCnt = 1;
                    bool success = false;
                    string errMsg = "";
                    string execStatus = "SUCCESS";
                    string lastSql = "";
                    string status;
                    // The loop ends on the first success or after the second failed execution. A
                    // failure followed by a success leaves tryCnt at 2 with status SUCCESS. Two
                    // failures leave tryCnt at 3 and an ERROR status.
                    while (!success && tryCnt <= 2)
                    {
                        IDbCommand cmd;
                        // The command is rebuilt on every attempt. Values generated inside the
                        // builders, such as new GUIDs for inventory-log, vital or intervention
                        // rows, therefore differ between the first and second attempt.
                        try
                        {
                            cmd = CreateCommand(conn, info);
                        }
                        catch (Exception ex)
                        {
                            // A build failure, such as an unknown class name or data that fails to
                            // deserialize, leaves the loop at once with no second attempt. It also
                            // writes no failure-log row, since there is no command for
                            // BuildFailedSql; only ErrorMsg and the status record it.
                            info.ErrorFlag = true;
                            info.ErrorMsg = ex.Message + "\r\nObject Data:\r\n" + info.Data;
                            errMsg = ex.Message;
                            break;
                        }
                        using (cmd)
                        {
                            // The transaction covers the whole command text, which may hold
                            // several statements. For a result item, the treatment result,
                            // inventory log, vitals and interventions therefore commit or roll
                            // back together.
                            IDbTransaction tran = conn.BeginTransaction();
                            try
                            {
                                // Captured before execution, so the SQL appended to an error
                                // status is the text that failed.
                                lastSql = cmd.CommandText;
                                cmd.Transaction = tran;
                                cmd.ExecuteNonQuery();
                                tran.Commit();
                                success = true;
                                info.ErrorFlag = false;
                                errMsg = "";
                            }
                            catch (Exception ex)
                            {
                                // ErrorMsg is overwritten on each failed attempt. After two
                                // failures it holds the second exception's message followed by the
                                // item data.
                                info.ErrorFlag = true;
                                info.ErrorMsg = ex.Message;
                                tryCnt++;
                                errMsg = ex.Message;
                                info.ErrorMsg += "\r\nObject Data:\r\n" + info.Data;
                                // A failed rollback is logged with its own exception on every
                                // attempt. The execution error itself is logged only once, after
                                // the second failure.
                                try { tran.Rollback(); }
                                catch (Exception exx)
                                {
                                    LogDataPortal_Execute_Error(exx, cmd, info);
                                }
                                    
                                // tryCnt has already been incremented above, so this is true only
                                // after the second failed execution.
                                if (tryCnt > 2)
                                {
                                    LogDataPortal_Execute_Error(ex, cmd, info);
                                }
                            }
                        }
                    }
                    // The inner map is created the first time a class name appears. Keys use
                    // ClassName as given, so "ResultData" and "RESULTDATA" land in separate inner
                    // maps even though CreateCommand treats them alike.
                    if (!_returnStatus.ContainsKey(info.ClassName))
                        _returnStatus.Add(info.ClassName, new MobileDictionary<Guid, string>());

                    // A success gives "SUCCESS". A failure gives "ERROR: " with the last exception
                    // message only, without the object data that ErrorMsg carries.
                    status = success ? execStatus : "ERROR: " + errMsg;
                    if (_returnSQL)
                        status += "\r\nSQL:\r\n" + lastSql;
                    _returnStatus[info.ClassName].Add(info.GUID, status);
                }

                // Runs after all items, so the counts include every ErrorFlag set above. It reads
                // _itemsToUpdate, which is why the list is cleared only after this call.
                LogSessionStats(conn, startTime);
            }

            _itemsToUpdate = null; // no need to return list back to caller
        }

        /// <summary>
        /// Writes one row for a logged failure: the item GUID, the upload session, the raw item
        /// data, the exception message and a script rebuilt from the command. It asks DBMgr for a
        /// new connection rather than using the batch connection. Every exception here is
        /// swallowed, so a logging problem never changes an item's status.
        /// </summary>
        private void LogDataPortal_Execute_Error(Exception ex, IDbCommand cmd, UpdateInfo info)
        {
            try
            {
                // Both callers pass a caught exception; a null one would still give an empty
                // ErrorText.
                string errText = ex == null ? string.Empty : ex.Message;
                string sqlText = BuildFailedSql(cmd, info);

                using (var conn = DBMgr.GetDBConnection(forceNewConnection: true)) 
                {
                    using (var cmdLogUpload = conn.CreateCommand())
                    {
                        cmdLogUpload.CommandType = CommandType.Text;
                        cmdLogUpload.CommandText = @"INSERT INTO dbo.tblUploadCacheItemData (
                                                                ObjectGUID, 
                                                                ErrorDateTime, 
                                                                ErrorText, 
                                                                UploadSessionGUID,
                                                                ObjectData,
                                                                FailedSQL
                                                            ) 
                                                        VALUES(
                                                                @ObjectGuid, 
                                                                @ErrorDateTime, 
                                                                @ErrorText, 
                                                                @UploadSessionGUID,
                                                                @ObjectData,
                                                                @FailedSQL
                                                            )";

                        // The timestamp is the server clock at logging time, not the time the
                        // change was made on the client.
                        cmdLogUpload.BuildCommandParameters(
                            "@ObjectGUID", info.GUID,
                            "@ErrorDateTime", DateTime.Now,
                            "@ErrorText", errText,
                            "@UploadSessionGUID", _sessionGuid,
                            "@ObjectData", info.Data,
                            "@FailedSQL", sqlText
                        );

                        cmdLogUpload.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                // don't let an exception happening in this block halt the rest of the process
            }

        }

        /// <summary>
        /// Rebuilds a failed command as a script that can be run by hand: a fixed header comment,
        /// one DECLARE and SET line per parameter, then the command text. Known class names use
        /// hand-written describers with fixed SQL types; other classes go through a generic pass
        /// keyed on each parameter's DbType. Any exception while describing ends the description
        /// early, but the command text is still appended.
        /// </summary>
        private string BuildFailedSql(IDbCommand cmd, UpdateInfo info)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("/*Declaration types and size may not be accurate, provided only for troubleshooting purposes */\r\n");

            try
            {
                // The names handled here are a subset of those in CreateCommand. Others, such as
                // PATIENTBOWELRESULTDATA or CLIENTSESSIONDATA, use the generic default branch. A
                // null ClassName throws here and is caught below.
                switch (info.ClassName.ToUpper())
                {
                    case "RESULTDATA":
                        // A result command always has the treatment-result parameters. The
                        // optional parts are detected from parameter names that
                        // CreateResultCommand adds only in some cases, such as @LogGUID, which
                        // exists only when inventory was logged.
                        sb.Append(DescribeTreatmentResultParameters(cmd));

                        if (cmd.Parameters.Cast<IDbDataParameter>().Any(p => p.ParameterName.Equals("@LogGUID")))
                            sb.Append(DescribeInventoryChangeParameters(cmd));

                        // Matches @VitalCode1, @VitalCode2 and so on, which are present only when
                        // the result carried vitals.
                        if (cmd.Parameters.Cast<IDbDataParameter>().Any(p => p.ParameterName.StartsWith("@VitalCode")))
                            sb.Append(DescribeVitalResults(cmd));

                        // Intervention parameters are present only when at least one intervention
                        // was kept after removing duplicate SeqNo values.
                        if (cmd.Parameters.Cast<IDbDataParameter>().Any(p => p.ParameterName.StartsWith("@InterventionGUID")))
                            sb.Append(DescribeInterventionParameters(cmd));

                        break;
                    case "TASKDATA":
                        sb.Append(DescribeTaskParameters(cmd));
                        break;
                    case "ERRORDATA":
                        sb.Append(DescribeErrorParameters(cmd));
                        break;
                    // SELECTIONDATA pairs with DescribeMedPassSelectionParameters, and
                    // PASSSELECTIONDATA pairs with DescribeSelectionParameters. Each describer
                    // lists the parameters of the command its class builds.
                    case "SELECTIONDATA":
                        sb.Append(DescribeMedPassSelectionParameters(cmd));
                        break;
                    case "CHARTNOTEDATA":
                        sb.Append(DescribeChartNoteParameters(cmd));
                        break;
                    case "PASSSELECTIONDATA":
                        sb.Append(DescribeSelectionParameters(cmd));
                        break;
                    case "MEDINVENTORYLOGDATA":
                        sb.Append(DescribeMedInventoryParameters(cmd));
                        break;
                    case "LOGSHIFTCHANGEDATA":
                        sb.Append(DescribeShiftChangeParameters(cmd));
                        break;
                    case "BIOMETRICRESULTDATA":
                        sb.Append(DescribeBiometricResultParameters(cmd));
                        break;

                    default:
                        // Generic pass. An Int32 parameter @ItemCount holding 3 yields "DECLARE
                        // @ItemCount INT SET @ItemCount = 3". Strings, GUIDs, dates, binary values
                        // and unmapped types are placed between single quotes as their ToString
                        // text.
                        foreach (IDbDataParameter p in cmd.Parameters)
                        {
                            sb.Append("DECLARE " + p.ParameterName);

                            try
                            {
                                switch (p.DbType)
                                {
                                    case DbType.Boolean:
                                        sb.Append(" BIT");
                                        // Null, DBNull and false all print as 0, and anything else
                                        // prints as 1. A value that is not a bool makes the cast
                                        // throw and goes to the catch below.
                                        if (p.Value == null || p.Value == DBNull.Value || (bool)p.Value == false)
                                            sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, 0));
                                        else
                                            sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, 1));
                                        break;
                                    case DbType.DateTime:
                                        sb.Append(" DATETIME");
                                        sb.Append(string.Format(" SET {0} = '{1}'\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Decimal:
                                    case DbType.Double:
                                        // Decimal and double are both declared as DECIMAL(18,3),
                                        // whatever the real precision; the header line warns that
                                        // types may be inaccurate.
                                        sb.Append(" DECIMAL(18,3)");
                                        sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Guid:
                                        sb.Append(" UNIQUEIDENTIFIER");
                                        sb.Append(string.Format(" SET {0} = '{1}'\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Int16:
                                        sb.Append(" SMALLINT");
                                        sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Int32:
                                        sb.Append(" INT");
                                        sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Int64:
                                        sb.Append(" BIGINT");
                                        sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.String:
                                        sb.Append(" NVARCHAR(MAX)");
                                        sb.Append(string.Format(" SET {0} = '{1}'\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Binary:
                                        sb.Append(" VARBINARY(MAX)");
                                        sb.Append(string.Format(" SET {0} = '{1}'\r\n", p.ParameterName, p.Value));
                                        break;
                                    case DbType.Byte:
                                        sb.Append(" TINYINT");
                                        sb.Append(string.Format(" SET {0} = {1}\r\n", p.ParameterName, p.Value));
                                        break;
                                    default:
                                        // Unmapped types are written as "??" followed by the
                                        // DbType name, so the script must be edited before it
                                        // runs.
                                        sb.Append(" ??" + p.DbType.ToString());
                                        sb.Append(string.Format(" SET {0} = '{1}'\r\n", p.ParameterName, p.Value));
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The DECLARE name is already written, so the error text follows
                                // on the same line as a comment. The loop then moves on to the
                                // next parameter.
                                sb.Append(string.Format(", -- ERROR Parsing Parameter Type: {0}\r\n", ex.Message));
                            }
                        }
                        break;
                }
            }
            catch
            {
            }

            // Kept outside the try, so the command text is present even when describing stopped
            // part way.
            sb.AppendLine(cmd.CommandText);

            return sb.ToString();
        }

        /// <summary>
        /// Writes one session row with start and end times, the session GUID and three counts, plus
        /// one item row per queued change, as a single batch on the batch connection and outside
        /// any transaction. Item rows are numbered SELECTs joined by UNION ALL under one INSERT.
        /// Every failure is swallowed so the statuses still return.
        /// </summary>
        private void LogSessionStats(IDbConnection conn, DateTime startTime)
        {
            // EndTime
            // TaskCount
            // ResultCount
            // ErrorCount

            string sqlTop = @"INSERT tblUploadCacheSession (GUID,StartTime,EndTime,SessionGUID,TaskCount,ResultCount,ErrorCount)
                        VALUES (@UploadGUID,@StartTime,@EndTime,@SessionGUID,@TaskCount,@ResultCount,@ErrorCount)

                INSERT  tblUploadCacheItem (UploadGUID, ObjectType,ObjectGUID,Generation,ErrorFlag,ErrorText)";

            // The {0} becomes the item number. With two items the tail reads "SELECT @UploadGUID,
            // @ObjectType1, ... UNION ALL SELECT @UploadGUID, @ObjectType2, ...". Every row shares
            // the one @UploadGUID that links it to the session row.
            string sqlItem = "SELECT @UploadGUID, @ObjectType{0}, @ObjectGUID{0}, @Generation{0}, @ErrorFlag{0}, @ErrorText{0}";

            int resultCount = 0;
            int taskCount = 0;
            int errorCount = 0;

            var sqls = new List<string>();

            try
            {
                using (var cmd = conn.CreateCommand())
                {
                    int cnt = 0;
                    foreach (var updateInfo in _itemsToUpdate)
                    {
                        cnt++;

                        // Counting uses a case-sensitive substring test. "ResultData" and
                        // "BiometricResultData" count as results, "TaskData" counts as a task, a
                        // name with both words counts only as a result, and "ErrorData" counts as
                        // neither.
                        if (updateInfo.ClassName.Contains("Result"))
                            resultCount++;
                        else if (updateInfo.ClassName.Contains("Task"))
                            taskCount++;

                        // ErrorFlag is still true for any item whose last attempt failed or whose
                        // command could not be built, so each failed item counts exactly once.
                        if (updateInfo.ErrorFlag)
                            errorCount++;

                        // ErrorMsg is cut to its first 4000 characters on the item itself before
                        // it becomes a parameter.
                        if (!string.IsNullOrEmpty(updateInfo.ErrorMsg) && updateInfo.ErrorMsg.Length > 4000)
                            updateInfo.ErrorMsg = updateInfo.ErrorMsg.Substring(0, 4000);

                        cmd.BuildCommandParameters(
                            "@ObjectType" + cnt.ToString(), updateInfo.ClassName,
                            "@ObjectGUID" + cnt.ToString(), updateInfo.GUID,
                            "@Generation" + cnt.ToString(), updateInfo.Generation,
                            "@ErrorFlag" + cnt.ToString(), updateInfo.ErrorFlag,
                            "@ErrorText" + cnt.ToString(), updateInfo.ErrorMsg
                        );

                        sqls.Add(string.Format(sqlItem, cnt));
                    }

                    // With no items, the text ends at the item column list with nothing to insert.
                    // The exception that follows is swallowed by the catch below.
                    cmd.CommandText = sqlTop + "\r\n" + string.Join("\r\nUNION ALL\r\n", sqls.ToArray());

                    // The session row gets a newly generated GUID. @EndTime is taken here, after
                    // every item has run.
                    cmd.BuildCommandParameters(
                        "@UploadGUID", Utils.Database.GenerateCombGUID(),
                        "@StartTime", startTime,
                        "@EndTime", DateTime.Now,
                        "@SessionGUID", _sessionGuid,
                        "@TaskCount", taskCount,
                        "@ResultCount", resultCount,
                        "@ErrorCount", errorCount
                    );

                    cmd.ExecuteNonQuery();
                }
            }
            catch { }
        }

        private string DeclareParameter(string paramName, string paramType, IDbCommand cmd, bool useQuotes = true)
        {
            var param = cmd.Parameters[paramName] as IDataParameter;
            var val = param.Value;

            return string.Format("DECLARE {0} {1} SET {0} = {2}{3}{2}\r\n",
                    paramName, paramType,
                    useQuotes && val != null ? "'" : "",
                    val ?? "NULL");
        }

        /// <summary>
        /// Lists the biometric parameters in the order CreateBiometricResultCommand adds them. The
        /// image is left unquoted, so a byte array prints as its type name rather than its bytes.
        /// </summary>
        private string DescribeBiometricResultParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(DeclareParameter("@SigPadUsageId", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@SignatureData", "VARCHAR(MAX)", cmd));

            sb.Append(DeclareParameter("@SignatureImage", "IMAGE", cmd, false));

            sb.Append(DeclareParameter("@ReferenceType", "VARCHAR(20)", cmd));
            sb.Append(DeclareParameter("@ReferenceId", "UNIQUEIDENTIFIER", cmd));

            sb.Append(DeclareParameter("@OrganizationId", "INT", cmd, false));
            sb.Append(DeclareParameter("@CreatedByUserId", "UNIQUEIDENTIFIER", cmd));

            sb.Append(DeclareParameter("@TabletModel", "VARCHAR(50)", cmd));
            sb.Append(DeclareParameter("@TabletSerial", "VARCHAR(50)", cmd));
            sb.Append(DeclareParameter("@CreatedDateTime", "DATETIME", cmd));

            sb.Append(DeclareParameter("@ReferenceItemType", "VARCHAR(20)", cmd));
            sb.Append(DeclareParameter("@ReferenceItemIds", "VARCHAR(MAX)", cmd));

            sb.Append(DeclareParameter("@FingerprintValidated", "BIT", cmd, false));
            sb.Append(DeclareParameter("@SignatureAccepted", "BIT", cmd, false));
            sb.Append(DeclareParameter("@FingerprintEnrolled", "BIT", cmd, false));
            sb.Append(DeclareParameter("@OperatorCancelledWithContinue", "BIT", cmd, false));
            sb.Append(DeclareParameter("@UserClickedAccept", "BIT", cmd, false));

            return sb.ToString();
        }
        private string DescribeTreatmentResultParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(DeclareParameter("@GUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@Version", "INT", cmd, false));
            sb.Append(DeclareParameter("@TreatmentGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ScheduledTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@AdministeredTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@AdditionalComments", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@Exception", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@Results", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@ScheduleGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ContactGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@BodyLocationCode", "NVARCHAR(20)", cmd));
            sb.Append(DeclareParameter("@IsModified", "BIT", cmd, false));
            sb.Append(DeclareParameter("@offline_available", "BIT", cmd, false));
            sb.Append(DeclareParameter("@ScheduledTimeEnd", "DATETIME", cmd));
            sb.Append(DeclareParameter("@SplitGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@FromEBox", "BIT", cmd, false));
            sb.Append(DeclareParameter("@Reason", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@Doses", "NUMERIC(9,3)", cmd, false));
            sb.Append(DeclareParameter("@VitalResult1", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@VitalResult2", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@VitalResult3", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@VitalResult4", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@VitalResult5", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@VitalResult6", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@ResultTypeCode", "CHAR(2)", cmd));
            sb.Append(DeclareParameter("@ScannedFlag", "BIT", cmd, false));
            sb.Append(DeclareParameter("@ElapsedSeconds", "SMALLINT", cmd, false));
            sb.Append(DeclareParameter("@WitnessGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@PatientGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@IsStockItem", "BIT", cmd, false));
            return sb.ToString();
        }
        private string DescribeInventoryChangeParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(DeclareParameter("@LogGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@EntryDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@EventType", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@Amount", "DECIMAL(30,5)", cmd, false));
            sb.Append(DeclareParameter("@ReferenceGUID", "UNIQUEIDENTIFIER", cmd, false));
            sb.Append(DeclareParameter("@ReferenceType", "NVARCHAR(MAX)", cmd));

            return sb.ToString();
        }
        private string DescribeVitalResults(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@VitalCode")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(20)", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@RawResult")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(255)", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@NumericResult")))
                sb.Append(DeclareParameter(p.ParameterName, "NUMERIC(9,3)", cmd, false));

            return sb.ToString();
        }
        /// <summary>
        /// Uses the same prefix approach for the numbered intervention parameters. Each prefix
        /// group is written in the order the parameters sit on the command, so the script is
        /// grouped by field rather than by intervention.
        /// </summary>
        private string DescribeInterventionParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@InterventionResultGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@SeqNo")))
                sb.Append(DeclareParameter(p.ParameterName, "INT", cmd, false));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@InterventionGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@InterventionDescription")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(200)", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@SideEffectGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@SideEffects")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(100)", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@IsMed")))
                sb.Append(DeclareParameter(p.ParameterName, "BIT", cmd, false));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@MedicationName")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(100)", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@Outcome")))
                sb.Append(DeclareParameter(p.ParameterName, "NVARCHAR(50)", cmd));

            return sb.ToString();
        }
        private string DescribeSelectionParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(DeclareParameter("@SelectionGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@StatusCode", "NVARCHAR(10)", cmd));
            sb.Append(DeclareParameter("@UpdatedDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@TimeSlotGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@AdminDate", "DATETIME", cmd));
            sb.Append(DeclareParameter("@PatientGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ItemCount", "INT", cmd, false));


            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@GUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@TreatmentGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@SplitGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@ScheduleGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@ContactGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@ResultGUID")))
                sb.Append(DeclareParameter(p.ParameterName, "UNIQUEIDENTIFIER", cmd));

            foreach (var p in cmd.Parameters.Cast<IDataParameter>().Where(p => p.ParameterName.StartsWith("@ScannedFlag")))
                sb.Append(DeclareParameter(p.ParameterName, "BIT", cmd, false));

            return sb.ToString();
        }
        /// <summary>
        /// Mirrors the seven parameters set by CreateChartNoteCommand.
        /// </summary>
        private string DescribeChartNoteParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@GUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@PatientGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@TreatmentGuid", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ChartNoteCategoryGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@EnteredDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@NoteText", "NVARCHAR(3000)", cmd));
            sb.Append(DeclareParameter("@ContactGUID", "UNIQUEIDENTIFIER", cmd));
            return sb.ToString();
        }
        private string DescribeMedPassSelectionParameters(IDbCommand cmd)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@SelectionGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@StatusCode", "NVARCHAR(10)", cmd));
            sb.Append(DeclareParameter("@UpdatedDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@ResultGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ItemGUID", "UNIQUEIDENTIFIER", cmd));
            return sb.ToString();
        }

        /// <summary>
        /// Mirrors the task parameters of CreateTaskCommand with the same lengths: 50 for the name
        /// and 255 for the description and completion results.
        /// </summary>
        private string DescribeTaskParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@GUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@Version", "INT", cmd, false));
            sb.Append(DeclareParameter("@PatientGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@TaskName", "NVARCHAR(50)", cmd));
            sb.Append(DeclareParameter("@TaskDescription", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@ReminderMinutes", "INT", cmd, false));
            sb.Append(DeclareParameter("@ScheduledTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@CompletedTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@CompletionResults", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@TreatmentResultGuid", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@offline_available", "BIT", cmd, false));
            sb.Append(DeclareParameter("@CreatedByContactGuid", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@CompletedByContactGuid", "UNIQUEIDENTIFIER", cmd));
            return sb.ToString();
        }
        private string DescribeErrorParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@GUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ProgramName", "CHAR(50)", cmd));
            sb.Append(DeclareParameter("@ProgramVersion", "CHAR(20)", cmd));
            sb.Append(DeclareParameter("@ErrorName", "CHAR(50)", cmd));
            sb.Append(DeclareParameter("@ErrorDescription", "VARCHAR(500)", cmd));
            sb.Append(DeclareParameter("@ErrorDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@LocalDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@OrganizationId", "INT", cmd, false));
            sb.Append(DeclareParameter("@Username", "CHAR(20)", cmd));
            sb.Append(DeclareParameter("@StackTrace", "VARCHAR(1000)", cmd));
            sb.Append(DeclareParameter("@Details", "TEXT", cmd));
            sb.Append(DeclareParameter("@SessionGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ProcessId", "INT", cmd, false));
            sb.Append(DeclareParameter("@PCName", "NVARCHAR(50)", cmd));
            sb.Append(DeclareParameter("@OSDesc", "NVARCHAR(200)", cmd));
            sb.Append(DeclareParameter("@DisplayedToUser", "BIT", cmd, false));
            return sb.ToString();
        }

        private string DescribeShiftChangeParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@AttemptGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@AssistedLivingCenterGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@CartGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ContactGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@WitnessGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@EntryDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@IsSuccessful", "BIT", cmd, false));
            sb.Append(DeclareParameter("@FailedCount", "INT", cmd, false));
            sb.Append(DeclareParameter("@IsFullCount", "BIT", cmd, false));
            sb.Append(DeclareParameter("@PatientFilter", "VARCHAR(20)", cmd));
            sb.Append(DeclareParameter("@MedFilter", "NVARCHAR(20)", cmd));
            sb.Append(DeclareParameter("@TreatmentGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ManualCount", "DECIMAL(18,5)", cmd, false));
            sb.Append(DeclareParameter("@SystemCount", "DECIMAL(18,5)", cmd));
            return sb.ToString();
        }

        private string DescribeMedInventoryParameters(IDbCommand cmd)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(DeclareParameter("@TreatmentGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@EntryDateTime", "DATETIME", cmd));
            sb.Append(DeclareParameter("@ContactGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@WitnessGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@EventType", "NVARCHAR(255)", cmd));
            sb.Append(DeclareParameter("@Amount", "DECIMAL(30,5)", cmd, false));
            sb.Append(DeclareParameter("@CurrentQuantity", "DECIMAL(30,5)", cmd, false));
            sb.Append(DeclareParameter("@ReferenceGUID", "UNIQUEIDENTIFIER", cmd));
            sb.Append(DeclareParameter("@ReferenceType", "NVARCHAR(100)", cmd));
            sb.Append(DeclareParameter("@LastReconciledDateTime", "DATETIME", cmd));
            return sb.ToString();
        }

        /// <summary>
        /// Picks the builder by upper-casing ClassName, so "ResultData" becomes "RESULTDATA" and
        /// Data is deserialized as ResultData. The builders only create and fill a command on conn;
        /// DataPortal_Execute attaches the transaction. An unsupported name throws
        /// NotImplementedException, which becomes an ERROR status without a retry.
        /// </summary>
        private IDbCommand CreateCommand(IDbConnection conn, UpdateInfo info)
        {
            switch (info.ClassName.ToUpper())
            {
                case "RESULTDATA":
                    return CreateResultCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<ResultData>(info.Data));
                case "TASKDATA":
                    return CreateTaskCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<TaskData>(info.Data));
                case "ERRORDATA":
                    return CreateErrorCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<ErrorData>(info.Data));
                case "SELECTIONDATA":
                    return CreateSelectionStatusChangeCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<SelectionData>(info.Data));
                case "CHARTNOTEDATA":
                    return CreateChartNoteCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<ChartNoteData>(info.Data));
                case "PASSSELECTIONDATA":
                    return CreateSelectionCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<PassSelectionData>(info.Data));
                case "MEDINVENTORYLOGDATA":
                    return CreateMedInventoryCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<MedInventoryLogData>(info.Data));
                case "LOGSHIFTCHANGEDATA":
                    return CreateShiftShangeCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<LogShiftChangeData>(info.Data));
                case "BIOMETRICRESULTDATA":
                    return CreateBiometricResultCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<BiometricResultData>(info.Data));
                case "PATIENTBOWELRESULTDATA":
                    return CreatePatientBowelResultCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<PatientBowelResultData>(info.Data));
                case "STOCKCHECKLOGDATA":
                    return CreateCompleteStockCheckCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<StockCheckLogData>(info.Data));
                case "USERACKNOWLEDGEDWARNINGDATA":
                    return CreateLogUserAcknowledgedWarningCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<UserAcknowledgedWarningData>(info.Data));
                case "PATIENTINTAKEOUTPUTDATA":
                    return CreatePatientIntakeOutputCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<PatientIntakeOutputData>(info.Data));
                case "PATIENTWOUNDOBSERVATIONDATA":
                    return CreatePatientWoundObservationCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<PatientWoundObservationData>(info.Data));
                case "MEDDISPOSITIONDATA":
                    return CreateMedDispositionCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<MedDispositionData>(info.Data));
                case "CLIENTSESSIONDATA":
                    return CreateLogClientSessionCommand(conn, SQLCERepository<UploadChangesCommand>.Deserialize<ClientSessionData>(info.Data));
                default:
                    throw new NotImplementedException(string.Format("Not supported for Class type '{0}'", info.ClassName));
            }
        }

        private IDbCommand CreateMedDispositionCommand(IDbConnection conn, MedDispositionData data)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLInsertMedDisposition;
            // TrimData runs on the deserialized object before any field is read into a parameter,
            // so its changes are what reach the database; the same order holds in the other
            // builders that call it.
            data.TrimData();

            cmd.BuildCommandParameters(
                "@GUID", data.Id,
                "@UserContactId", data.UserContactId,
                "@WitnessContactId", data.WitnessContactId,
                "@PatientGuid", data.PatientGuid,
                "@MedicationGuid", data.MedicationGuid,
                "@DestroyedQuantity", data.DestroyedQuantity,
                "@Reason", data.Reason,
                "@Method", data.Method,
                "@Comment", data.Comment,
                "@DestructionDate", data.DestructionDate
            );

            return cmd;
        }

        private IDbCommand CreatePatientWoundObservationCommand(IDbConnection conn, PatientWoundObservationData data)
        {
            var cmd = conn.CreateCommand();
            // @ObservationCode is sent as the ToString text of WoundObservCode, not as a number.
            cmd.CommandText = Resources.SQLUpsertPatientWoundObservation;
            data.TrimData();

            cmd.BuildCommandParameters(
                "@Id", data.Id,
                "@PatientWoundId", data.PatientWoundId,
                "@ObservedDateTime", data.ObservedDateTime,
                "@EnteredDateTime", data.EnteredDateTime,
                "@ObservationCode", data.WoundObservCode.ToString(),
                "@Notes", data.Notes,
                "@CreatedByUserId", data.CreatedByUserId,
                "@CreatedDateTime", data.CreatedDateTime,
                "@LastModifiedUserId", data.LastModifiedUserId,
                "@LastModifiedDateTime", data.LastModifiedDateTime
            );

            return cmd;
        }

        private IDbCommand CreatePatientIntakeOutputCommand(IDbConnection conn, PatientIntakeOutputData data)
        {
            string sql = Resources.SQLInsertUpdatePatientIntakeOutput;
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            data.TrimData();

            cmd.BuildCommandParameters(
                "@Id", data.Id,
                "@PatientId", data.PatientId,
                "@EventDateTime", data.EventDateTime,
                "@EventType", data.EventType.ToString(),
                "@IntakeRoute", data.IntakeRoute == 0 ? null : data.IntakeRoute.ToString(),
                "@IntakeType", data.IntakeType == 0 ? null : data.IntakeType.ToString(),
                "@VolumeInML", data.VolumeInML,
                "@ConsumedPct", data.ConsumedPct,
                "@OutputType", data.OutputType == 0 ? null : data.OutputType.ToString(),
                "@OutputMethod", data.OutputMethod == 0 ? null : data.OutputMethod.ToString(),
                "@CreatedByUserId", data.CreatedByUserId,
                "@CreatedDateTime", data.CreatedDateTime,
                "@LastModifiedUserId", data.LastModifiedUserId,
                "@LastModifiedDateTime", data.LastModifiedDateTime,
                "@Note", data.Note
            );

            return cmd;
        }

        private IDbCommand CreateCompleteStockCheckCommand(IDbConnection conn, StockCheckLogData data)
        {
            var cmd = conn.CreateCommand();
            // The SQL and parameters come entirely from
            // CompleteStockCheckCommand.InitializeCommand. Only the completion value and the
            // patient GUIDs from the log data are passed to it.
            CompleteStockCheckCommand.InitializeCommand(cmd, data.StockCheckCompleted, data.PatientGuids);
            return cmd;
        }

        private IDbCommand CreateBiometricResultCommand(IDbConnection conn, BiometricResultData data)
        {
            string sql = Resources.SQLAddBiometricResult;
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            data.TrimData();

            cmd.BuildCommandParameters(
                "@SigPadUsageId", data.SigPadUsageId,
                "@SignatureData", data.SignatureData,
                "@SignatureImage", data.SignatureImage ?? new byte[0],
                "@ReferenceType", data.ReferenceType,
                "@ReferenceId", data.ReferenceId,
                "@OrganizationId", data.OrganizationId,
                "@CreatedByUserId", data.CreatedByUserId,
                "@TabletModel", data.TabletModel,
                "@TabletSerial", data.TabletSerial,
                "@CreatedDateTime", data.CreatedDateTime,
                "@ReferenceItemType", data.ReferenceItemType,
                "@ReferenceItemIds", data.ReferenceItemIds,
                "@FingerprintValidated", data.FingerprintValidated,
                "@SignatureAccepted", data.SignatureAccepted,
                "@FingerprintEnrolled", data.FingerprintEnrolled,
                "@OperatorCancelledWithContinue", data.OperatorCancelledWithContinue,
                "@UserClickedAccept", data.UserClickedAccept
            );

            return cmd;
        }

        private IDbCommand CreatePatientBowelResultCommand(IDbConnection conn, PatientBowelResultData data)
        {
            string sql = Resources.SQLInsertPatientBowelResult;
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            data.TrimData();

            cmd.BuildCommandParameters(
                "@Id", data.Id,
                "@PatientId", data.PatientId,
                "@UserId", data.UserId,
                "@EventDateTime", data.EventDateTime,
                "@ActivityCode", data.ActivityCode,
                "@IsBMOccurred", data.IsBMOccurred,
                "@WitnessCode", data.WitnessCode,
                "@ConsistencyCode", data.ConsistencyCode,
                "@SizeCode", data.SizeCode,
                "@CreatedDateTime", data.CreatedDateTime,
                "@LastModifiedUserId", data.LastModifiedUserId,
                "@LastModifiedDateTime", data.LastModifiedDateTime,
                "@Note", data.Note
            );

            return cmd;
        }

        /// <summary>
        /// Builds one command text that can hold several statements: the treatment result itself,
        /// then optionally an inventory log, one block per vital and one block per distinct
        /// intervention. All of them share the parameter collection and run in one transaction in
        /// DataPortal_Execute.
        /// </summary>
        private IDbCommand CreateResultCommand(IDbConnection conn, ResultData data)
        {
            string sql = Resources.SQLUploadChangesCommand_TreatmentResult;
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            data.TrimData();

            // A negative dose is stored as positive, so -2 becomes 2, before it feeds @Doses and,
            // further down, the inventory amount.
            if (data.Doses.HasValue && data.Doses < 0)
                data.Doses = Math.Abs(data.Doses.Value);

            // Lengths and precision match the types declared in DescribeTreatmentResultParameters:
            // 255 with NVarChar for the comment text and 9, 3 for @Doses, which is declared
            // NUMERIC(9,3) there. @IsModified is always false and @offline_available is always
            // true for uploaded results.
            cmd.BuildCommandParameters(new Parameter[]
            {
                new Parameter("@GUID", data.GUID),
                new Parameter("@Version", data.Version),
                new Parameter("@TreatmentGUID", data.TreatmentGuid),
                new Parameter("@ScheduledTime", data.ScheduledTime),
                new Parameter("@AdministeredTime", data.AdministeredTime),
                new Parameter("@AdditionalComments", data.AdditionalComments, 255, SqlDbType.NVarChar),
                new Parameter("@Exception", data.Exception, 255, SqlDbType.NVarChar),
                new Parameter("@Results", data.Results, 255, SqlDbType.NVarChar),
                new Parameter("@ScheduleGUID", data.ScheduleGuid),
                new Parameter("@ContactGUID", data.ContactGuid),
                new Parameter("@BodyLocationCode", data.BodyLocation, 20, SqlDbType.NVarChar),
                new Parameter("@IsModified", false),
                new Parameter("@offline_available", true),
                new Parameter("@ScheduledTimeEnd", data.ScheduledTimeEnd),
                new Parameter("@SplitGUID", data.SplitGuid),
                new Parameter("@FromEBox", data.FromEBox),
                new Parameter("@Reason", data.Reason, 255, SqlDbType.NVarChar),
                new Parameter("@Doses", data.Doses, 9, 3),
                new Parameter("@VitalResult1", data.Vital1, 255, SqlDbType.NVarChar),
                new Parameter("@VitalResult2", data.Vital2, 255, SqlDbType.NVarChar),
                new Parameter("@VitalResult3", data.Vital3, 255, SqlDbType.NVarChar),
                new Parameter("@VitalResult4", data.Vital4, 255, SqlDbType.NVarChar),
                new Parameter("@VitalResult5", data.Vital5, 255, SqlDbType.NVarChar),
                new Parameter("@VitalResult6", data.Vital6, 255, SqlDbType.NVarChar),
                new Parameter("@ResultTypeCode", data.ResultTypeCode, 2, SqlDbType.Char),
                new Parameter("@ScannedFlag", data.ScannedFlag),
                new Parameter("@ElapsedSeconds", (int?)data.ElapsedSeconds),
                new Parameter("@WitnessGUID", data.WitnessGuid),
                new Parameter("@PatientGUID", data.PatientGUID),
                new Parameter("@IsStockItem", data.IsStockItem),
                new Parameter("@SessionGUID", data.SessionGuid),
                new Parameter("@IsOfflineResult", data.IsOfflineResult)
            });

            // Inventory is logged only when LogInventory is set and some quantity exists. Amount
            // is InventoryAmount when given, otherwise the negated dose. Doses 2 with no
            // InventoryAmount gives -2, while InventoryAmount 5 gives 5 whatever the dose.
            if (data.LogInventory && (data.Doses.HasValue || data.InventoryAmount.HasValue))
            {
                cmd.CommandText += "\r\n\r\n" + Resources.SQLUploadChanges_tbMedInventoryLog;

                // @LogGUID is generated here, so a retried attempt inserts with a different GUID.
                // Its presence is also what makes BuildFailedSql describe these parameters.
                cmd.BuildCommandParameters(new Parameter[]
                {
                    new Parameter("@LogGUID", Utils.Database.GenerateCombGUID()),
                    new Parameter("@EntryDateTime", data.AdministeredTime),
                    new Parameter("@EventType", "MED PASS", 255, SqlDbType.NVarChar),
                    new Parameter("@Amount", data.InventoryAmount ?? -data.Doses, 30, 5),
                    new Parameter("@ReferenceGUID", data.GUID),
                    new Parameter("@ReferenceType", "TreatmentResult", 100, SqlDbType.NVarChar)
                });
            }

            string vitalSql = Resources.SQLUploadChanges_TblPatientVitals;
            int vitalCnt = 0;
            if (data.VitalsResults != null)
            {
                foreach (VitalsResult vital in data.VitalsResults)
                {
                    // The template's {0} becomes the running index, starting at 1, and the
                    // parameters below carry the same suffix.
                    cmd.CommandText += "\r\n\r\n" + string.Format(vitalSql, ++vitalCnt);

                    cmd.BuildCommandParameters(new Parameter[]
                    {
                        new Parameter("@VitalGUID" + vitalCnt.ToString(), Utils.Database.GenerateCombGUID()),
                        new Parameter("@VitalCode" + vitalCnt.ToString(), vital.Name, 50, SqlDbType.NVarChar),
                        new Parameter("@RawResult" + vitalCnt.ToString(), vital.RawValue, 255, SqlDbType.NVarChar),
                        new Parameter("@NumericResult1" + vitalCnt.ToString(), vital.NumVal1, 9, 3),
                        new Parameter("@NumericResult2" + vitalCnt.ToString(), vital.NumVal2, 9, 3)
                    });
                }
            }

            if (data.Interventions != null && data.Interventions.Length != 0)
            {
                int interventionCnt = 0;
                // @ResultGUID holds the result's own GUID and is added once, shared by every
                // intervention block.
                cmd.BuildCommandParameters(new Parameter[] { new Parameter("@ResultGUID", data.GUID) });

                var seqNos = new List<int>();
                foreach (InterventionData intervention in data.Interventions)
                {
                    // Interventions are de-duplicated by SeqNo: the first one with a given number
                    // is kept and later ones are skipped. interventionCnt counts only kept ones,
                    // so suffixes run 1, 2, 3 without gaps. For example, SeqNos 1, 1, 2 produce
                    // blocks 1 and 2.
                    if (seqNos.Contains(intervention.SeqNo))
                        continue;

                    seqNos.Add(intervention.SeqNo);
                    interventionCnt++;

                    // An empty GUID is replaced by a new one, which also differs between attempts.
                    Guid interventionResultGuid = intervention.GUID == Guid.Empty ? Guid.NewGuid() : intervention.GUID;
                    string interventionSql = Resources.SQLUploadChanges_Interventions;

                    // Text fields are cut to the same length given for the parameter: 200 for the
                    // description, 100 for side effects and medication name, and 50 for the
                    // outcome.
                    cmd.BuildCommandParameters(new Parameter[]
                    {
                        new Parameter("@InterventionResultGUID" + interventionCnt.ToString(), interventionResultGuid),
                        new Parameter("@SeqNo" + interventionCnt.ToString(), intervention.SeqNo),
                        new Parameter("@InterventionGUID" + interventionCnt.ToString(), intervention.InterventionGuid),
                        new Parameter("@InterventionDescription" + interventionCnt.ToString(), StringExtensions.Truncate(intervention.InterventionDescription, 200, false), 200, SqlDbType.NVarChar),
                        new Parameter("@SideEffectGUID" + interventionCnt.ToString(), intervention.SideEffectGuid),
                        new Parameter("@SideEffects" + interventionCnt.ToString(), StringExtensions.Truncate(intervention.SideEffects, 100, false), 100, SqlDbType.NVarChar),
                        new Parameter("@IsMed" + interventionCnt.ToString(), intervention.IsMed),
                        new Parameter("@MedicationName" + interventionCnt.ToString(), StringExtensions.Truncate(intervention.MedicationName, 100, false), 100, SqlDbType.NVarChar),
                        new Parameter("@Outcome" + interventionCnt.ToString(), StringExtensions.Truncate(intervention.Outcome, 50, false), 50, SqlDbType.NVarChar)
                    });

                    // Each kept intervention appends its own copy of the template with its number
                    // in place of {0}.
                    cmd.CommandText += "\r\n\r\n" + string.Format(interventionSql, interventionCnt) + "\r\n\r\n";
                }
            }

            return cmd;
        }

        /// <summary>
        /// Builds a selection upsert whose SQL depends on whether there are items. With items, it
        /// updates the header row. If no header row matched, it inserts the header and all items in
        /// one INSERT with UNION ALL. Otherwise it deletes stored items no longer listed and
        /// updates each listed one. Without items, it updates the header and, if the header
        /// existed, deletes all its items; a missing header is not created.
        /// </summary>
        private IDbCommand CreateSelectionCommand(IDbConnection conn, PassSelectionData data)
        {
            var cmd = conn.CreateCommand();

            // data.Items must not be null. Its Length is read here and below, and a null would
            // fail the build before any SQL is set.
            cmd.BuildCommandParameters(new object[]
            {
                "@SelectionGUID", data.GUID,
                "@StatusCode", data.StatusCode,
                "@UpdatedDateTime", data.UpdateDateTime,
                "@TimeSlotGUID", data.TimeSlotGUID,
                "@ContactGUID", data.ContactGUID,
                "@AdminDate", data.AdminDate,
                "@PatientGUID", data.PatientGUID,
                "@ItemCount", data.Items.Length
            }, true);

            var insertItems = new List<string>();
            var updateItems = new List<string>();
            var guidList = new List<string>();
            int cnt = 0;

            foreach (PassSelectedItemData item in data.Items)
            {
                cnt++;
                guidList.Add(item.GUID.ToString());

                // For the second item this reads "SELECT @GUID2,
                // @SelectionGUID,@ContactGUID2,...". The selection-level @SelectionGUID is shared,
                // while the other values are per item, and TimeStamp comes from GETDATE().
                insertItems.Add(string.Format("SELECT @GUID{0}, @SelectionGUID,@ContactGUID{0},@ResultGUID{0},@TreatmentGUID{0},@SplitGUID{0},@ScheduleGUID{0},@ScannedFlag{0},GETDATE()", cnt));

                // Through ISNULL, the update keeps the stored ResultGUID when the uploaded one is
                // null. ScannedFlag and TimeStamp are always overwritten.
                updateItems.Add(string.Format(
                    "\r\nUPDATE tblMedPassSelectedItem\r\n" +
                    "SET        ScannedFlag = @ScannedFlag{0}\r\n" +
                    "        ,ResultGUID = ISNULL(@ResultGUID{0}, ResultGUID)\r\n" +
                    "        ,TimeStamp = GETDATE()\r\n" +
                    "                WHERE    GUID = @GUID{0}\r\n" +
                    "                ", cnt));

                cmd.BuildCommandParameters(
                    "@GUID" + cnt.ToString(), item.GUID,
                    "@TreatmentGUID" + cnt.ToString(), item.TreatmentGUID,
                    "@SplitGUID" + cnt.ToString(), item.SplitGUID,
                    "@ScheduleGUID" + cnt.ToString(), item.ScheduleGUID,
                    "@ContactGUID" + cnt.ToString(), item.ContactGUID,
                    "@ResultGUID" + cnt.ToString(), item.ResultGUID,
                    "@ScannedFlag" + cnt.ToString(), item.ScannedFlag
                );
            }

            // @@ROWCOUNT is read right after the header UPDATE. It decides between creating the
            // whole selection and syncing the items of an existing one.
            string sql = data.Items.Length != 0
                ? "\r\nUPDATE tblMedPassSelection \r\n" +
                  "SET        StatusCode = @StatusCode\r\n" +
                  "        ,UpdatedDateTime = @UpdatedDateTime\r\n" +
                  "WHERE GUID = @SelectionGUID\r\n" +
                  "\r\n" +
                  "IF @@ROWCOUNT = 0\r\n" +
                  "BEGIN\r\n" +
                  "    INSERT    tblMedPassSelection (GUID,AdminDate,ContactGUID,PatientGUID,TimeSlotGUID,StatusCode,TimeStamp,UpdatedDateTime,offline_available)\r\n" +
                  "    VALUES    (@SelectionGUID,@AdminDate,@ContactGUID,@PatientGUID,@TimeSlotGUID,@StatusCode,GETDATE(),@UpdatedDateTime,1)\r\n" +
                  "    \r\n" +
                  "    INSERT tblMedPassSelectedItem (GUID, SelectionGUID,ContactGUID,ResultGUID,TreatmentGUID,SplitGUID,ScheduleGUID,ScannedFlag,TimeStamp)\r\n" +
                  "    $(INSERT_ITEMS)\r\n" +
                  "\r\n" +
                  "END\r\n" +
                  "ELSE\r\n" +
                  "BEGIN\r\n" +
                  "\r\n" +
                  "    DELETE tblMedPassSelectedItem\r\n" +
                  "    WHERE    SelectionGUID = @SelectionGUID\r\n" +
                  "        AND    GUID NOT IN ($(GUID_LIST))\r\n" +
                  "\r\n" +
                  "    $(UPDATE_ITEMS)\r\n" +
                  "END\r\n"
                : "\r\nUPDATE tblMedPassSelection \r\n" +
                  "SET        StatusCode = @StatusCode\r\n" +
                  "        ,UpdatedDateTime = @UpdatedDateTime\r\n" +
                  "WHERE GUID = @SelectionGUID\r\n" +
                  "\r\n" +
                  "IF @@ROWCOUNT > 0\r\n" +
                  "BEGIN\r\n" +
                  "    DELETE tblMedPassSelectedItem\r\n" +
                  "    WHERE    SelectionGUID = @SelectionGUID\r\n" +
                  "END\r\n";

            // The three placeholders are filled by text replacement. GUID_LIST becomes the item
            // GUIDs as quoted strings, so two items give 'g1','g2'. The no-item text has none of
            // the placeholders, so the replacements leave it unchanged.
            sql = sql.Replace("$(INSERT_ITEMS)", string.Join("\r\nUNION ALL\r\n", insertItems.ToArray()))
                     .Replace("$(UPDATE_ITEMS)", string.Join("\r\n\r\n", updateItems.ToArray()))
                     .Replace("$(GUID_LIST)", "'" + string.Join("','", guidList.ToArray()) + "'");

            cmd.CommandText = sql;
            return cmd;
        }

        private IDbCommand CreateSelectionStatusChangeCommand(IDbConnection conn, SelectionData data)
        {
            // The item update is added only when the change carries a ResultGUID. It sets that
            // result on the item named by ItemGUID.
            string sql = "UPDATE tblMedPassSelection SET StatusCode = @StatusCode,UpdatedDateTime = @UpdatedDateTime WHERE GUID = @SelectionGUID ";
            if (data.ResultGUID.HasValue)
                sql += " UPDATE tblMedPassSelectedItem SET ResultGUID= @ResultGUID,TimeStamp=GETDATE() WHERE GUID = @ItemGUID";

            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;

            // @UpdatedDateTime is the server clock at build time, not a value from the uploaded
            // data. A retry rebuilds it with a later time.
            cmd.BuildCommandParameters(new object[]
            {
                "@SelectionGUID", data.GUID,
                "@StatusCode", data.Status,
                "@UpdatedDateTime", DateTime.Now,
                "@ResultGUID", data.ResultGUID,
                "@ItemGUID", data.ItemGUID
            }, true);

            return cmd;
        }

        private IDbCommand CreateTaskCommand(IDbConnection conn, TaskData data)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLCreateTaskCommand;
            data.TrimData();

            // Name, description and completion results are given the lengths 50, 255 and 255,
            // matching DescribeTaskParameters. @offline_available is always true.
            cmd.BuildCommandParameters(new Parameter[]
            {
                new Parameter("@GUID", data.GUID),
                new Parameter("@Version", data.Version),
                new Parameter("@PatientGUID", data.PatientGUID),
                new Parameter("@TaskName", data.TaskName, 50, SqlDbType.NVarChar),
                new Parameter("@TaskDescription", data.TaskDesc, 255, SqlDbType.NVarChar),
                new Parameter("@ReminderMinutes", data.ReminderMinutes),
                new Parameter("@ScheduledTime", data.ScheduledTime),
                new Parameter("@CompletedTime", data.CompletedTime),
                new Parameter("@CompletionResults", data.CompletedResults, 255, SqlDbType.NVarChar),
                new Parameter("@TreatmentResultGuid", data.ResultGuid),
                new Parameter("@offline_available", true),
                new Parameter("@CreatedByContactGuid", data.CreatedByContactGUID),
                new Parameter("@CompletedByContactGuid", data.CompletedByContactGUID),
                new Parameter("@LastModifiedUserId", data.LastModifiedUserId),
                new Parameter("@LastModifiedDateTime", data.LastModifiedDateTime),
                new Parameter("@IsPRNFollowup", data.IsPRNFollowup)
            });

            return cmd;
        }

        private IDbCommand CreateChartNoteCommand(IDbConnection conn, ChartNoteData data)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLCreateChartNoteCommand;
            data.TrimData();

            cmd.BuildCommandParameters(
                "@GUID", data.GUID,
                "@PatientGUID", data.PatientGUID,
                "@TreatmentGUID", data.TreatmentGUID,
                "@ChartNoteCategoryGUID", data.ChartCategoryGUID,
                "@EnteredDateTime", data.EnteredDateTime,
                "@NoteText", data.NoteText,
                "@ContactGUID", data.ContactGUID
            );

            return cmd;
        }

        private IDbCommand CreateErrorCommand(IDbConnection conn, ErrorData data)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLCreateErrorCommand;
            data.TrimData();

            // @ErrorDateTime is the server time when the command is built. The client's own
            // timestamp goes in @LocalDateTime.
            cmd.BuildCommandParameters(
                "@GUID", data.GUID,
                "@ProgramName", data.ProgramName,
                "@ProgramVersion", data.ProgramVersion,
                "@ErrorName", data.ErrorName,
                "@ErrorDescription", data.ErrorDesc,
                "@ErrorDateTime", DateTime.Now,
                "@LocalDateTime", data.LocalDateTime,
                "@OrganizationId", data.OrganizationId,
                "@Username", data.Username,
                "@StackTrace", data.StackTrace,
                "@StackTraceHash", data.StackTraceHash,
                "@Details", data.Details,
                "@SessionGUID", data.SessionGuid,
                "@ProcessId", data.ProcessId,
                "@PCName", data.PCName,
                "@OSDesc", data.OSDesc,
                "@DisplayedToUser", data.DisplayedToUser
            );

            return cmd;
        }

        private IDbCommand CreateShiftShangeCommand(IDbConnection conn, LogShiftChangeData data)
        {
            // Null stays null, and zero or negative becomes 0, so -3.5 gives 0. Positive values
            // pass through LimitDecimalValue with 18 and 5, matching the DECIMAL(18,5) declared
            // for @SystemCount.
            decimal? FixSystemCount(decimal? systemCount)
            {
                if (!systemCount.HasValue)
                    return systemCount;

                return systemCount.Value <= decimal.Zero
                    ? decimal.Zero
                    : Utils.Database.LimitDecimalValue(systemCount.Value, 18, 5);
            }

            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLInsertShiftChange;

            cmd.BuildCommandParameters(new object[]
            {
                "@AttemptGUID", data.AttemptGuid,
                "@AssistedLivingCenterGUID", data.AlcGuid,
                "@CartGUID", data.CartGUID,
                "@ContactGUID", data.ContactGUID,
                "@WitnessGUID", data.WitnessGUID,
                "@EntryDateTime", data.EntryDateTime,
                "@IsSuccessful", data.Success,
                "@FailedCount", data.FailedCount,
                "@IsFullCount", data.IsFullCount,
                "@PatientFilter", data.PatientFilter,
                "@MedFilter", data.MedFilter,
                "@TreatmentGUID", data.TreatmentGUID,
                "@ManualCount", data.ManualCount,
                "@SystemCount", FixSystemCount(data.SystemCount)
            }, true);

            return cmd;
        }

        private IDbCommand CreateMedInventoryCommand(IDbConnection conn, MedInventoryLogData data)
        {
            var cmd = conn.CreateCommand();

            // Both modes start with the same inventory-log SQL and share the parameters added
            // below. The update mode appends the quantity update with @LastUpdated and
            // @LastUpdateContactGUID. The other mode appends the reconcile SQL with
            // @LastReconciledDateTime.
            if (data.UpdateMedInventoryQuantity)
            {
                cmd.CommandText = Resources.SQLExecuteInventoryLog + "\r\n" + Resources.SQLUpdateInventoryLog;
                cmd.BuildCommandParameters(
                    "@LastUpdated", data.EntryDateTime,
                    "@LastUpdateContactGUID", data.ContactGUID
                );
            }
            else
            {
                cmd.CommandText = Resources.SQLExecuteInventoryLog + "\r\n" + Resources.SQLReconcileInventoryLog;
                cmd.BuildCommandParameters(
                    "@LastReconciledDateTime", data.LastReconciledDateTime
                );
            }

            cmd.BuildCommandParameters(new object[]
            {
                "@TreatmentGUID", data.TreatmentGuid,
                "@EntryDateTime", data.EntryDateTime,
                "@ContactGUID", data.ContactGUID,
                "@WitnessGUID", data.WitnessGUID,
                "@EventType", data.EventType,
                "@Amount", data.Amount,
                "@CurrentQuantity", data.CurrentQuantity,
                "@ReferenceGUID", data.ReferenceGUID,
                "@ReferenceType", data.ReferenceType,
                "@Note", data.Note
            }, true);

            return cmd;
        }

        private IDbCommand CreateLogUserAcknowledgedWarningCommand(IDbConnection conn, UserAcknowledgedWarningData data)
        {
            // Returns whatever command LogUserAcknowledgedWarningCommand.BuildCommandParameters
            // hands back after filling the new command from the data.
            return LogUserAcknowledgedWarningCommand.BuildCommandParameters(conn.CreateCommand(), data);
        }

        private IDbCommand CreateLogClientSessionCommand(IDbConnection conn, ClientSessionData data)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = Resources.SQLLogClientSessionCommand;

            // @WebServerName is always passed as null. Every other value comes from the uploaded
            // session data, including both local and UTC times.
            cmd.BuildCommandParameters(new object[]
            {
                "@SessionGUID", data.SessionGuid,
                "@AppName", data.AppName,
                "@AppVersion", data.AppVersion,
                "@PCName", data.ClientPCName,
                "@ProcessId", data.ClientPID,
                "@StartDateTime", data.StartDateTime,
                "@UpdateDateTime", data.UpdateDateTime,
                "@OrganizationId", data.OrganizationId,
                "@ContactGUID", data.ContactGuid,
                "@PendingUpdateCount", data.PendingCount,
                "@LastSyncTime", data.LastSyncTime,
                "@CartGUID", data.CartGuid,
                "@OSDesc", data.OsDesc,
                "@ComputerId", data.ComputerId,
                "@WebServerName", null,
                "@StartDateTimeUTC", data.StartDateTimeUTC,
                "@UpdateDateTimeUTC", data.UpdateDateTimeUTC
            }, true);

            return cmd;
        }
    }
}
