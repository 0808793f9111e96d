/*
 * Turns an exception into an error record that carries client context and writes it either to the
 * offline local cache or into the tblApplicationErrors table. The static LogException overloads
 * wrap a plain Exception in ErrorInfo and read the entry assembly's name and version. They build
 * the command with an id from GetExceptionId, a title from GetExceptionTitle and a text body from
 * GetExceptionDetails, and fill in the current user. After a window-handle throttle, they pass the
 * command to Log. Log sends it through DataPortal.Execute under a process-wide lock, and the
 * DataPortal_Execute override writes the record. RegisterState lists the fields the command
 * carries as state, and three static fields (a lock and two counters) are shared by every call in
 * the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;


using System.Reflection;
using System.Diagnostics;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Server;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline;

// so we don't need to specify this everywhere ;
using NHClientLib = DortaRex.GalsaNex.Core.NHibernate;
using System.Threading;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Command object that carries one error record; Serializable and RegisterState cover its
    /// state, and the offline attribute lets it be created and updated in the local cache.
    /// </summary>
    [Serializable]
	[OfflineClass(CanCreate = true, CanUpdate = true, IncrementCount=false)]
    public class ExceptionLoggingCommand : CommandBase
	{


		#region Constructors

		/// <summary>
		/// Leaves every field at its default; outside this class only the three-argument
		/// constructor can build a command.
		/// </summary>
		private ExceptionLoggingCommand()
        {
        }

        /// <summary>
        /// Captures the client context when the command is built: local clock time, the current
        /// session GUID, the process id, the machine name and an OS description. The caller
        /// supplies the program name, version and error name.
        /// </summary>
        public ExceptionLoggingCommand(string programName, string programVersion, string exName)
        {
            _programName = programName;
            _programVersion = programVersion;
            _errorName = exName;
            _localDateTime = DateTime.Now;
            _sessionGuid = Business.Common.ClientSessionData.CurrentSessionGUID;
            _clientPID = Process.GetCurrentProcess().Id;
            _clientPCName = System.Environment.MachineName;


            // IntPtr.Size reports the bitness of this process, not of the OS, so a 32-bit process
            // on a 64-bit OS gets no " 64 bit" suffix.
            var is64Bit = IntPtr.Size == 8;
            _osDesc = System.Environment.OSVersion.ToString() + (is64Bit ? " 64 bit" : "");


        }

        #endregion

        #region Properties

        /// <summary>
        /// Stays Guid.Empty until DataPortal_Execute generates the COMB GUID; Log returns it from
        /// the object the portal hands back.
        /// </summary>
        public Guid GUID
        {
            get { return _errorGuid; }
        }

        public string ProgramName
        {
            get { return _programName; }
        }


        public string ProgramVersion
		{
			get { return _programVersion; }
		}
        

        public string ErrorName
        {
            get
			{
				return _errorName; 
			}
		}

        /// <summary>
        /// LogException sets these after construction, so a command built elsewhere sends nulls
        /// here unless the caller sets them.
        /// </summary>
        public string Description { get { return _errorDesc; } set { _errorDesc = value; } }
        public string Details { get { return _details; } set { _details = value; } }
        public string StackTrace { get { return _stackTrace; } set { _stackTrace = value; } }
        public string Username { get { return _username; } set { _username = value; } }
        public int OrganizationId { get { return _orgId; } set { _orgId = value; } }
        public bool DisplayedToUser { get { return _displayedToUser; } set { _displayedToUser = value; } }


        #endregion

        #region Exception Handling

        /// <summary>
        /// The overloads without shownToUser pass false, and those taking an Exception wrap it in a
        /// new ErrorInfo before taking the common path.
        /// </summary>
        public static void LogException(Exception logEx, Thread exThread)
        {
            LogException(logEx, exThread, false);
        }

        public static void LogException(ErrorInfo logEx, Thread exThread)
        {
            LogException(logEx, exThread, false);
        }

        public static void LogException(Exception logEx, Thread exThread, bool shownToUser)
        {
            LogException(new ErrorInfo(logEx), exThread, shownToUser);
        }


        /// <summary>
        /// Counts web errors about creating a window handle across all calls in the process;
        /// nothing in this class resets it.
        /// </summary>
        static int _windowHandleErrorCount = 0;
        public static void LogException(ErrorInfo logEx, Thread exThread, bool shownToUser)
        {
            
            try
            {
                // GetEntryAssembly can return null (for example under an unmanaged host), so every
                // use is null-conditional and the name falls back to "?".
                Assembly execAsm = Assembly.GetEntryAssembly();
                AssemblyName asmName = execAsm?.GetName();

				var progName = asmName?.Name;

                var asmAttrs = execAsm?.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
				var progVersion = "";

                // Prefers the AssemblyFileVersion attribute; only without it is the assembly
                // version used, and an empty string is used when both are missing.
                if (asmAttrs != null && asmAttrs.Length > 0)
                {
                    progVersion = ((AssemblyFileVersionAttribute)asmAttrs[0]).Version;
                }
                else
                {
                    progVersion = asmName?.Version.ToString();
                }

                // The error name is the short type name plus verbose details, e.g.
                // ExceptionTypeName "System.InvalidOperationException" gives
                // "InvalidOperationException" before any bracketed codes are appended.
                ExceptionLoggingCommand log = new ExceptionLoggingCommand(progName ?? "?", progVersion ?? "", GetExceptionId(logEx, true, true));
            
                // Any failure while filling the fields is swallowed, so the record is still logged
                // with whatever got set. For example, if Thread.CurrentPrincipal is not a
                // UserPrincipal, the cast throws and Username, OrganizationId and Timeout are
                // skipped, while the description, stack trace and details are already set.
                try
                {

                    log.Description = GetExceptionTitle(logEx, true);
                    log.StackTrace = logEx.StackTrace;
                    log.Details = GetExceptionDetails(logEx, exThread);
                    log.DisplayedToUser = shownToUser;

                    var identity = (Business.Security.UserIdentity)((Business.Security.UserPrincipal)Thread.CurrentPrincipal).Identity;
                    log.Username = identity.UserName;
                    log.OrganizationId = identity.OrganizationId;
                    log.Timeout = 15000;


                }
                catch { }

                // Throttles cascades of window-handle web errors. Errors 1 to 9 log normally, the
                // 10th is logged with a note appended to its description, and from the 11th on
                // each call sleeps 500 ms and returns without logging.
                if (logEx.IsWebException)
                {
                    if ((logEx.Message ?? "").Contains("creating window handle"))
                    {
                        /* NOTE:  This seems to have more to do with the Win32 "no more windows handles" being hit
                         *      it will catch up an attempt to loop several times in a row
                         *      due to a previous connection not being disposed after the past error
                         *  
                         */
                        _windowHandleErrorCount++;
                        if (_windowHandleErrorCount >= 10) // give some room incase there are a few outstanding connections hanging out there
                        {
                            if (_windowHandleErrorCount == 10) // but don't continue cascading
                            {
                                log.Description += " (no further errors will be logged)";
                            }
                            else
                            {
                                // and don't let this create a situation where the user is stuck in an uninterupted
                                // loop doing something unintentionally
                                Thread.Sleep(500);
                                return;
                                
                            }
                        }

                    }
                }

                // Runs the command under Log's lock; an exception from the portal or the database
                // falls to the catch below.
                ExceptionLoggingCommand.Log(log);

            }
            catch (Exception ex)
            {

                // Logging failures go to Trace instead of being rethrown, with both the logging
                // error and the original message and stack trace.
                Trace.WriteLine("LogException(): Unable to Log Exception. Error: " + ex.ToString() + " [Originating Error]:" + logEx.Message + "[Trace]:" + logEx.StackTrace);
            }


        }


        #region Exception Handling Helpers

        /// <summary>
        /// Wraps the Exception in ErrorInfo and builds the same text as the ErrorInfo overload.
        /// </summary>
        public static string GetExceptionDetails(Exception ex, Thread exThread)
        {
            return GetExceptionDetails(new ErrorInfo(ex), exThread);
        }

        /// <summary>
        /// Builds the details body in this order: a thread header, one short entry per error in the
        /// inner chain, then the full ToString text, and finally SQL, network and security sections
        /// that appear only when they apply.
        /// </summary>
        public static string GetExceptionDetails(ErrorInfo ex, Thread exThread)
        {
           

            StringBuilder sb = new StringBuilder();

            // Guards only the header and the chain. A null exThread aborts both here, but the full
            // details and later sections are still appended.
            try
            {
                sb.Append("[Thread: ");
                sb.Append(exThread.ManagedThreadId.ToString());

                if (exThread.Name != null)
                    sb.Append(", " + exThread.Name.ToString());


                sb.Append("]\r\n");

                // Each level down the inner chain indents by three more characters. The outer
                // error gets no prefix, the first inner one gets "---( id ) - message" with three
                // spaces before its stack line, and the next one gets six.
                int nestcount = 0;
                ErrorInfo currentError = ex;
                while (currentError != null)
                {
                    sb.Append('-', nestcount);
                    sb.Append("( " + GetExceptionId(currentError) + " ) - " + currentError.Message);
                    sb.Append("\r\n");
                        
                    sb.Append(' ', nestcount);
                    // Keeps only the first line of each stack trace, i.e. the text before the
                    // first carriage return; a null trace yields an empty line.
                    sb.Append((currentError.StackTrace ?? "").Split('\r')[0]);
                    sb.Append("\r\n");

                    currentError = currentError.InnerError;
                    nestcount += 3;
                }

            }
            catch { }

            sb.Append("\r\n\r\n");
            sb.Append("-----------------------  Full Details ------------------------------\r\n");
            sb.Append(ex.ToString());

            // A null list or an empty list both skip the SQL section.
            var sqlErrors = GetSQLErrors(ex);
            if(sqlErrors != null && sqlErrors.Count > 0)
            {
                sb.Append("\r\n\r\n");
                sb.Append("-----------------------  SQL Errors ------------------------------\r\n");
                foreach (string sqlError in sqlErrors)
                {
                    sb.Append(sqlError);
                    sb.Append("\r\n");

                }

                
            }

            if (ex.IsWebException)
            {
                sb.Append("\r\n\r\n");
                sb.Append("-----------------------  Network Error Details ------------------------------\r\n");
                sb.Append(string.Format("Type: {0}\r\n", ex.WebErrorInfo.Status));

                // The status code and description are written only when StatusCode has a value;
                // otherwise only the web status type appears.
                if(ex.WebErrorInfo.StatusCode.HasValue)
                {
                    sb.Append(string.Format("Status Code : {0}\r\n", ex.WebErrorInfo.StatusCode));
                    sb.Append(string.Format("Status Description : {0}\r\n", ex.WebErrorInfo.StatusDescription));
                }
            }

            if (ex.IsSecurityException)
            {
                sb.Append("\r\n\r\n");
                sb.Append("-----------------------  Security Error Details ------------------------------\r\n");

                // Checks the user and then the identity for null before reading them, so the
                // section reports which one was missing instead of throwing.
                if (ApplicationContext.User == null)
                {
                    sb.Append("ApplicationContext.User == NULL\r\n");
                }
                else if (ApplicationContext.User.Identity == null)
                {
                    sb.Append("ApplicationContext.User.Identity == NULL\r\n");
                }
                else
                {
                    var id = ApplicationContext.User.Identity;
                    sb.Append(string.Format("Identity is of type {0} with name '{1}'", id.GetType().Name, id.Name));

                    if (!id.IsAuthenticated)
                    {
                        sb.Append("User is not Authenticated.\r\n");
                    }
                }
            }



            

            return sb.ToString();
        }

        /// <summary>
        /// Wraps the Exception in ErrorInfo; verbose defaults to false, which gives the shorter
        /// user-facing form.
        /// </summary>
        public static string GetExceptionTitle(Exception ex, bool verbose = false)
        {
            return GetExceptionTitle(new ErrorInfo(ex), verbose);
        }
        
        /* gets what should be almost user presentable
         * of course, it would need to be styled and possibly offer contact info or something
         */

        public static string GetExceptionTitle(ErrorInfo ex, bool verbose = false)
        {
            // Strips one reflection wrapper first and then every nested task wrapper, so the title
            // describes the error that actually occurred. The id method below unwraps in the same
            // way.
            if (ex.IsTargetInvocationException && ex.InnerError != null)
                ex = ex.InnerError;

            while (ex != null && ex.InnerError != null && ex.IsNestedTaskException)
                ex = ex.InnerError;

            string title = ex.Message;

            if (verbose)
            {

                // Handle Server side Exceptions wrapped by the Framework
                try
                {
                    // Verbose mode walks to the innermost error. For example, a portal error
                    // wrapping a reflection wrapper that wraps "Bad value", whose inner error is
                    // "Timeout", gives "Bad value" followed by two blank lines and " -- Server
                    // Error: Timeout".
                    if (ex.IsServerDataPortalException || ex.IsTargetInvocationException || ex.IsCoreDataPortalException)
                    {
                        if (ex.InnerError != null)
                        {
                            var inE = ex;
                            while (inE.InnerError != null)
                            {
                                // A reflection wrapper whose inner error is not another wrapper gives
                                // the title its inner message, and the server message is appended below.
                                if(inE.IsTargetInvocationException && !inE.InnerError.IsTargetInvocationException)
                                    title = inE.InnerError.Message;

                                inE = inE.InnerError;

                            }

                            // Runs only when the starting error has an inner error, so a lone
                            // wrapper keeps its own message without a server suffix.
                            title += "\r\n\r\n -- Server Error: " + inE.Message;
                        }
                    }
                }
                catch (Exception)
                {
                }

            }
            else
            {
                // Supply almost User Viewable info, 
                // also, please be consciencious to add smaller
                // discretely handled exception
                // simple messages here
                // select cases for better user suppport


                /* this situation should only occur when attempting to query a type without a constructor
                 * that doesn't receive arguments which is usually because the type lacks an [Entity]
                 * attribute or mapping.
                 */
                if (ex.IsNHQueryException)
                    return "Unable to Query the selected Data";

            }


            // Reached with the plain message in non-verbose mode when the error is not an NH query
            // error, or with the composed title in verbose mode.
            return title;
        }

        /// <summary>
        /// The short overloads give the full type name with no extra codes, because both simple and
        /// verbose are false.
        /// </summary>
        public static string GetExceptionId(Exception ex)
        {
            return GetExceptionId(new ErrorInfo(ex));
        }

        public static string GetExceptionId(ErrorInfo ex)
        {
            return GetExceptionId(ex, false, false);
        }

        public static string GetExceptionId(ErrorInfo ex, bool simple, bool verbose = false)
        {

            if (ex.IsTargetInvocationException && ex.InnerError != null)
                ex = ex.InnerError;

            while (ex != null && ex.InnerError != null && ex.IsNestedTaskException)
                ex = ex.InnerError;

            

            // The id names the original exception's type, which the ErrorInfo keeps by name. This
            // is the type of the ErrorInfo wrapper, so the property scan below describes that type.
            Type exType = ex.GetType();

            // With simple, everything up to the last dot is dropped; a name with no dot is kept
            // whole, because LastIndexOf returns -1 and the substring then starts at 0.
            string id = simple ? ex.ExceptionTypeName.Substring(ex.ExceptionTypeName.LastIndexOf('.') + 1) : ex.ExceptionTypeName;

            if (verbose)
            {
                try
                {
                    // Property names are matched case-insensitively by upper-casing them, so any
                    // casing of ErrorCode, NativeError or HResult is picked up.
                    PropertyInfo[] excepProps = exType.GetProperties();

                    foreach (PropertyInfo prop in excepProps)
                    {
                        switch (prop.Name.ToUpper())
                        {
                            case "ERRORCODE":
                                id += " [ Error Code: " + prop.GetValue(ex, null).ToString() + "]";
                                break;
                            case "NATIVEERROR":
                                id += " [ Native Error: " + prop.GetValue(ex, null).ToString() + "]";
                                break;
                            case "HRESULT":
                                int propVal = (int)prop.GetValue(ex, null);
                                // HRESULT is printed as eight hex digits of the signed value, e.g.
                                // -2147467259 becomes "0x80004005".
                                id += " [ HRESULT: 0x" + propVal.ToString("X8") + " ]";
                                break;

                        }

                    }

                    // Web errors also get their status appended after a colon. If anything in this
                    // block throws, such as a null property value, the parts already appended stay
                    // and the rest is skipped.
                    if (ex.IsWebException)
                    {
                        id +=  ": " + ex.WebErrorInfo.Status.ToString();
                    }

                   
                }
                catch { }
            }

            return id;
        }

        /// <summary>
        /// Returns the ErrorInfo's own list reference, which may be null; callers check for null
        /// and for emptiness.
        /// </summary>
        public static List<string> GetSQLErrors(ErrorInfo ex)
        {
            return ex.SqlErrors;
        }

        #endregion

        #endregion

        #region CommandBase Members

        /// <summary>
        /// Serialises every Log call in the process so only one error record is sent at a time.
        /// </summary>
        static readonly object _lockObject = new object();
        /// <summary>
        /// Never reset, so once more than 20 errors have been logged, every later call sleeps one
        /// second while holding the lock, which also delays other threads waiting to log.
        /// </summary>
        static int _totalErrorsLogged = 0;

        /// <summary>
        /// Hides the base Log with new. It returns the GUID from the object DataPortal.Execute
        /// returns, which DataPortal_Execute assigned.
        /// </summary>
        new public static Guid Log(ExceptionLoggingCommand cmd)
        {
            lock (_lockObject)
            {
                var res = DataPortal.Execute<ExceptionLoggingCommand>(cmd);
                _totalErrorsLogged++;
                if (_totalErrorsLogged > 20) Thread.Sleep(1000);
                return res.GUID;
            }
        }


        /// <summary>
        /// Writes to the local cache when a local repository exists and offline mode is enabled;
        /// otherwise it inserts directly into the database. Both paths generate a fresh COMB GUID
        /// for the record.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            var localCache = OfflineMonitor.LocalRepository;
            if (localCache != null && OfflineMonitor.OfflineEnabled)
            {
                _errorGuid = Database.GenerateCombGUID();

                // Copies every captured field into ErrorData and stores the local time with an
                // unspecified kind. The stack trace hash is string.GetHashCode of the trace, or 0
                // when there is none.
                ErrorData ed = new ErrorData()
                {
                    GUID = _errorGuid,
                    Details = _details,
                    DisplayedToUser = _displayedToUser,
                    ErrorDesc = _errorDesc,
                    ErrorName = _errorName,
                    LocalDateTime = DateTime.SpecifyKind(_localDateTime, DateTimeKind.Unspecified),
                    OrganizationId = _orgId,
                    OSDesc = _osDesc,
                    PCName = _clientPCName,
                    ProcessId = _clientPID,
                    ProgramName = _programName,
                    ProgramVersion = _programVersion,
                    SessionGuid = _sessionGuid,
                    StackTrace = _stackTrace,
                    StackTraceHash = _stackTrace != null ? _stackTrace.GetHashCode() : 0,
                    Username = _username

                };

                var wrapper = new ErrorDataObjectWrapper(ed);
                // The record is saved under its own GUID, so each logged error gets its own cache
                // entry.
                localCache.SaveItem<ErrorDataObjectWrapper>(wrapper, ed.GUID);

            }
            else
            {
                // The server clock fills ErrorDateTime through GetDate(), while LocalDateTime
                // keeps the client time captured in the constructor, so the two can be compared.
                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.Text;

                        _errorGuid = Database.GenerateCombGUID();
                        
                        cm.CommandText = @"
INSERT tblApplicationErrors 
(GUID, ProgramName, ProgramVersion, ErrorName, ErrorDescription, ErrorDateTime, LocalDateTime, OrganizationId, Username, StackTrace,StackTraceHash, Details, SessionGUID, ProcessId, PCName, OSDesc, DisplayedToUser)
VALUES
(@NewGUID, @ProgramName,@ProgramVersion,@ErrorName,@ErrorDescription,GetDate(),@LocalDateTime,@OrganizationId,@Username,@StackTrace,@StackTraceHash, @Details, @SessionGUID, @ProcessId, @PCName, @OSDesc, @DisplayedToUser)
";

                        // Parameters are passed as name, value and, for most strings, a size. Null
                        // strings for description, username, stack trace, details, PC name and OS
                        // description are sent as empty strings. Program name, version and error
                        // name are passed as they stand.
                        Database.BuildCommandParameters(cm,
                            "@NewGUID", _errorGuid,
                            "@ProgramName", _programName, 50,
                            "@ProgramVersion", _programVersion, 20,
                            "@ErrorName", _errorName, 50,
                            "@ErrorDescription", _errorDesc == null ? "" : _errorDesc, 500,
                            "@LocalDateTime", _localDateTime,
                            "@OrganizationId", _orgId,
                            "@Username", _username == null ? "" : _username, 20,
                            "@StackTrace", _stackTrace == null ? "" : _stackTrace, 1000,
                            "@StackTraceHash", _stackTrace != null ? _stackTrace.GetHashCode() : 0,
                            "@Details", _details == null ? "" : _details,
                            "@SessionGUID", _sessionGuid,
                            "@ProcessId", _clientPID,
                            "@PCName", _clientPCName == null ? "" : _clientPCName,
                            "@OSDesc", _osDesc == null ? "" : _osDesc,
                            "@DisplayedToUser", _displayedToUser
                        );

                        cm.ExecuteNonQuery();
                    }

                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Registers each field under its field name through GetOrSet, after the base state,
        /// passing getState through unchanged; a new field needs a matching line here.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet<string>(info, nameof(_programName), ref _programName, getState);
            GetOrSet<string>(info, nameof(_programVersion), ref _programVersion, getState);
            GetOrSet<string>(info, nameof(_errorName), ref _errorName, getState);
            GetOrSet<string>(info, nameof(_errorDesc), ref _errorDesc, getState);
            GetOrSet<string>(info, nameof(_username), ref _username, getState);

            GetOrSet<string>(info, nameof(_stackTrace), ref _stackTrace, getState);

            GetOrSet<string>(info, nameof(_details), ref _details, getState);


            GetOrSet<Guid>(info, nameof(_errorGuid), ref _errorGuid, getState);
            GetOrSet<bool>(info, nameof(_displayedToUser), ref _displayedToUser, getState);
            GetOrSet<int>(info, nameof(_clientPID), ref _clientPID, getState);
            GetOrSet<string>(info, nameof(_clientPCName), ref _clientPCName, getState);
            GetOrSet<Guid>(info, nameof(_sessionGuid), ref _sessionGuid, getState);
            GetOrSet<string>(info, nameof(_osDesc), ref _osDesc, getState);
            GetOrSet<DateTime>(info, nameof(_localDateTime), ref _localDateTime, getState);
            GetOrSet<int>(info, nameof(_orgId), ref _orgId, getState);

        }

        #endregion


        private string _programName;
        private string _programVersion;
        private string _errorName;
        private string _errorDesc;
        private string _username;

        /// <summary>
        /// Starts empty, but LogException overwrites it with the error's stack trace, which may be
        /// null; this is why later code checks it for null.
        /// </summary>
        private string _stackTrace = string.Empty;
        private string _details;

        /// <summary>
        /// Set only in DataPortal_Execute, before the write is attempted.
        /// </summary>
        private Guid _errorGuid;
        private bool _displayedToUser;
        private int _clientPID;
        private string _clientPCName;
        private Guid _sessionGuid;
        private string _osDesc;

        private DateTime _localDateTime;
        private int _orgId;

    
    }
}
