using System;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using System.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate;
using NHibernate.Cfg;
using System.Data.SqlServerCe;

namespace DortaRex.GalsaNex.Core.Server
{
  /// <summary>
  /// Contains the status details of a WebException.
  /// </summary>
  [Serializable]
  public class WebErrorInfo : MobileObject
  {
    public WebExceptionStatus Status;
    public HttpStatusCode? StatusCode;
    public string StatusDescription;
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
        base.RegisterState(info, getState);
        this.GetOrSet(info, "Status", ref Status, getState);
        this.GetOrSet(info, "StatusCode", ref StatusCode, getState);
        this.GetOrSet(info, "StatusDescription", ref StatusDescription, getState);
    }
  }
  /// <summary>
  /// Contains information about a problem that occured
  /// during execution of a server-side DataPortal operation.
  /// </summary>
  [Serializable]
  public class ErrorInfo:MobileObject
  {
    private string _exceptionTypeName;
      private string _message;
      private string _stackTrace;
      private string _source;
      private string _toStr;
      private ErrorInfo _innerError;
      private bool _isWin32Exception;
      private bool _isWebException;
      private WebErrorInfo _webErrorInfo;
      private bool _isSecurityException;
      private bool _isTargetInvocationException;
      private bool _isNestedTaskException;
      private bool _isServerDataPortalException;
      private bool _isCoreDataPortalException;
      private bool _isNHQueryException;
      private bool _isSqlCeLockTimeoutException;
      private MobileList<string> _sqlErrors;

      /// <summary>
    /// Gets the original exception type name.
    /// </summary>
    public string ExceptionTypeName
    {
      get { return _exceptionTypeName; }
    }

    /// <summary>
    /// Gets the exception error message.
    /// </summary>
    public string Message
    {
      get { return _message; }
    }

    /// <summary>
    /// Gets the stack trace for the error.
    /// </summary>
    public string StackTrace
    {
      get { return _stackTrace; }
    }

    /// <summary>
    /// Gets the source property of the original exception.
    /// </summary>
    public string Source
    {
      get { return _source; }
    }

    /// <summary>
    /// Gets any nested (or inner) exception information.
    /// </summary>
    public ErrorInfo InnerError
    {
      get { return _innerError; }
    }

    /// <summary>
    /// Creates an instance of the type.
    /// </summary>
    /// <param name="ex">Exception object from which
    /// to retrieve the error details.</param>
    public ErrorInfo(Exception ex)
    {
      _exceptionTypeName = ex.GetType().FullName;
      _message = ex.Message;
      _stackTrace = ex.StackTrace;
      _source = ex.Source;
        _toStr = ex.ToString();
        // A core DataPortalException already carries server-side error info, so that info is
        // reused as the inner error and the other flags stay false. ServerError must not be null
        // here.
        _isCoreDataPortalException = ex is GalsaNex.Core.DataPortalException;
        if (_isCoreDataPortalException)
        {
            GalsaNex.Core.DataPortalException serErr = ex as GalsaNex.Core.DataPortalException;
            this._innerError = serErr.ServerError;
            this._sqlErrors = _innerError.SqlErrors;
            return;
        }
        // The inner-exception chain is copied iteratively, one level at a time. Each nested
        // constructor call also builds its own chain, which is then overwritten by these
        // assignments.
        if (ex.InnerException != null)
        {
            _innerError = new ErrorInfo(ex.InnerException);
            Exception iex = ex.InnerException.InnerException;
            ErrorInfo currEI = _innerError;
            while (iex != null)
            {
                currEI._innerError = new ErrorInfo(iex);
                currEI = currEI._innerError;
                iex = iex.InnerException;
            }
        }
        _isWin32Exception = ex is Win32Exception;
        _isWebException = ex is WebException;
        if (_isWebException)
        {
            _webErrorInfo = new WebErrorInfo();
            var wex = ex as WebException;
            _webErrorInfo.Status = wex.Status;
            var response = wex.Response as HttpWebResponse;
            // StatusCode and StatusDescription stay null when there is no HTTP response, for
            // example on a connect failure.
            _webErrorInfo.StatusCode = response == null ? (HttpStatusCode?)null : response.StatusCode;
            _webErrorInfo.StatusDescription = response == null ? null : response.StatusDescription;
        }
        // This is the Server namespace DataPortalException, which is a different type from the
        // core one tested above.
        _isServerDataPortalException = ex is DataPortalException;        
        _isSecurityException = ex is SecurityException;
        _isTargetInvocationException = ex is TargetInvocationException;
        _isNestedTaskException = ex is GalsaNex.Core.Util.NestedTaskException;
        _isNHQueryException = ex is global::NHibernate.QueryException;
        _isSqlCeLockTimeoutException = ex is SqlCeLockTimeoutException;   
        _sqlErrors = GetSQLErrors(ex);
    }

    public override string ToString()
    {
        return _toStr;
    }
    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a Win32Exception.
    /// </summary>
    public bool IsWin32Exception
    {
        get { return _isWin32Exception; }
    }
    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a WebException.
    /// </summary>
    public bool IsWebException
    {
        get { return _isWebException; }
    }
    /// <summary>
    /// Gets the status details of the WebException.
    /// </summary>
    public WebErrorInfo WebErrorInfo
    {
        get { return _webErrorInfo; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a SecurityException.
    /// </summary>
    public bool IsSecurityException
    {
      get { return _isSecurityException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a TargetInvocationException.
    /// </summary>
    public bool IsTargetInvocationException
    {
      get { return _isTargetInvocationException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a NestedTaskException.
    /// </summary>
    public bool IsNestedTaskException
    {
        get { return _isNestedTaskException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception occurred
    /// within the server-side DataPortal.
    /// </summary>
    public bool IsServerDataPortalException
    {
        get { return _isServerDataPortalException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a core DataPortalException.
    /// </summary>
    public bool IsCoreDataPortalException
    {
        get { return _isCoreDataPortalException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// an NHibernate QueryException.
    /// </summary>
    public bool IsNHQueryException
    {
        get { return _isNHQueryException; }
    }

    /// <summary>
    /// Gets a value indicating whether the exception was
    /// a SqlCeLockTimeoutException.
    /// </summary>
    public bool IsSqlCeLockTimeoutException
    {
        get { return _isSqlCeLockTimeoutException; }
    }
      /// <summary>
      /// Gets the SQL errors collected from the exception chain.
      /// </summary>
      public MobileList<string> SqlErrors
      {
          get { return _sqlErrors; }
      }


      /// <summary>
      /// Walks the whole inner chain and collects every item from any public Errors property found
      /// by reflection, not only from SQL exceptions. Failures on any level are skipped.
      /// </summary>
      private static  MobileList<string> GetSQLErrors(Exception ex)
      {
          Exception currex = ex;
          var errors = new MobileList<string>();
          while (currex != null)
          {
              Type t = currex.GetType();
              try
              {
                  PropertyInfo errPI = t.GetProperty("Errors");
                  if (errPI != null)
                  {
                      var sqlerrs = (System.Collections.IEnumerable)errPI.GetValue(currex, null);
                      foreach (var sqlerr in sqlerrs)
                          errors.Add(sqlerr.ToString());
                  }
              }
              catch
              {
                  
              }
              currex = currex.InnerException;
          }
          return errors;
      }

      /// <summary>
      /// The parameterless constructor is used by mobile deserialization, which then fills the
      /// fields through RegisterState.
      /// </summary>
      public ErrorInfo(){}
      /// <summary>
      /// Every field added to this class must also be registered here, or it will be lost between
      /// server and client.
      /// </summary>
      protected override void RegisterState(SerializationInfo info, bool getState = false)
      {
        base.RegisterState(info, getState);
        this.GetOrSet(info, "_exceptionTypeName", ref _exceptionTypeName, getState);
        this.GetOrSet(info, "_message", ref _message, getState);
        this.GetOrSet(info, "_stackTrace", ref _stackTrace, getState);
        this.GetOrSet(info, "_source", ref _source, getState);
        this.GetOrSet(info, "_innerError", ref _innerError, getState);
        this.GetOrSet(info, "_isWin32Exception", ref _isWin32Exception, getState);
        this.GetOrSet(info, "_isWebException", ref _isWebException, getState);
        this.GetOrSet(info, "_webErrorInfo", ref _webErrorInfo, getState);
        this.GetOrSet(info, "_isSecurityException", ref _isSecurityException, getState);
        this.GetOrSet(info, "_isTargetInvocationException", ref _isTargetInvocationException, getState);
        this.GetOrSet(info, "_isNestedTaskException", ref _isNestedTaskException, getState);
        this.GetOrSet(info, "_isServerDataPortalException", ref _isServerDataPortalException, getState);
        this.GetOrSet(info, "_isCoreDataPortalException", ref _isCoreDataPortalException, getState);
        this.GetOrSet(info, "_isNHQueryException", ref _isNHQueryException, getState);
        this.GetOrSet(info, "_sqlErrors", ref _sqlErrors, getState);
        this.GetOrSet(info, "_toStr", ref _toStr, getState);
        this.GetOrSet(info, "_isSqlCeLockTimeoutException", ref _isSqlCeLockTimeoutException, getState);
      }
    }
}
