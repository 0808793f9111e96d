using System;

namespace DortaRex.GalsaNex.Core.Server
{
/// <summary>
/// When an exception occurs within GalsaNex.Core object code, that exception is wrapped
/// in a CallMethodException to allow the server-side
/// DataPortal to return the details of the exception to the client.
/// 
/// This exception provides a property that
/// returns the StackTrace of the original exception, allowing
/// the client application to display the inner server-side stack trace.
/// </summary>
[Serializable]
public class CallMethodException : Exception
{
  private string _innerStackTrace;

  /// <summary>
  /// Gets a string representations of the stack trace
  /// at the point where the exception occurred.
  /// </summary>
  public override string StackTrace
  {
    // Puts the original exception's trace first, then this exception's own trace, separated by a
    // newline.
    get { return string.Format("{0}{1}{2}", _innerStackTrace, Environment.NewLine, base.StackTrace); }
  }
    public CallMethodException(string message, Exception ex)
            : base(message, ex)
    {
        // ex must not be null, because its stack trace is read here.
        _innerStackTrace = ex.StackTrace;
    }

    protected CallMethodException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
    {
        _innerStackTrace = info.GetString("_innerStackTrace");
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter), System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
        base.GetObjectData(info, context);
        // This key must match the one read in the deserialization constructor.
        info.AddValue("_innerStackTrace", this._innerStackTrace);
    }
}
}
