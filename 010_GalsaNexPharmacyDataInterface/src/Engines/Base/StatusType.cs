namespace GalsaNex.Pharmacy.DataInterface.Engines.Base
{
    /// <summary>
    /// The type of status event getting tranmitted, used for trace log message output</summary>
    public enum StatusType
    {
        /// <summary>Status Error type, generally logged on every non-standard error case that was encountered</summary>
        Critical = 1,

        /// <summary>Error Status type, generally logged on every critical error that was encountered past error recovery.</summary>
        Error = 2,

        /// <summary>Status Important type, generally logged on every unique network send, indicating that a message was sent</summary>
        Important = 3,

        /// <summary>Status Warning type, generally logged on every unique network send, indicating that a message was sent</summary>
        Warning = 4,

        /// <summary>Code 5, used to indicate that a communicaion service is updating a procesing state and should be logged in the status update logs</summary>
        UpdateNotes = 5,

        /// <summary>Code 6, generally logged on every unique network send, indicating that a message was sent</summary>
        Informational = 6,

        /// <summary>Status debugging message code, generally balanced two way messages for debug purposes</summary>
        Debug = 7,

        /// <summary>
        /// The only level without a doc comment; it sits after Debug in numeric order.
        /// </summary>
        Summary = 8,
    }
}
