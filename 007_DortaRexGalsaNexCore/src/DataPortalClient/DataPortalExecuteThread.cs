using System;
using System.Threading;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core.DataPortalClient
{
    /// <summary>
    /// Contains helper methods for executing
    /// remote DataPortal requests, enabling
    /// timeout within the requests.
    /// </summary>
    internal class DataPortalExecuteThread
    {
        private IDataPortalServer _portal;
        private DataPortalResult _result;
        private Type _objType;
        private object _criteria;
        private object _object;
        private DataPortalContext _context;
        private Exception _exception;

        #region Static Shared Methods

        /// <summary>
        /// This is a process-wide lock held for the whole Join. Only one timed call runs at a time,
        /// so other callers queue here, and their timeout starts only once they get the lock.
        /// </summary>
        private static object _syncObject = new object();

        /// <summary>
        /// Calls the Fetch method of a DataPortal server object and returns the result.
        /// </summary>
        /// <param name="portal">The DataPortal server object to call.</param>
        /// <param name="objectType">Type of business object to fetch.</param>
        /// <param name="criteria">Object-specific criteria.</param>
        /// <param name="context">Context data from the client.</param>
        /// <param name="timeoutMilliseconds">The timeout duration in milliseconds.</param>
        public static DataPortalResult Fetch(IDataPortalServer portal, Type objectType, object criteria, DataPortalContext context, int timeoutMilliseconds)
        {
            // The inputs go into fields because the parameterless ThreadStart reads them on the
            // worker thread.
            var thread = new DataPortalExecuteThread(portal)
            {
                _objType = objectType,
                _criteria = criteria,
                _context = context
            };

            return ExecuteOnDifferentThread(thread, thread.BeginFetch, timeoutMilliseconds);
        }

        /// <summary>
        /// Calls the Update method of a DataPortal server object and returns the result.
        /// </summary>
        /// <param name="portal">The DataPortal server object to call.</param>
        /// <param name="obj">A reference to the object being updated.</param>
        /// <param name="context">Context data from the client.</param>
        /// <param name="timeoutMilliseconds">The timeout duration in milliseconds.</param>
        public static DataPortalResult Update(IDataPortalServer portal, object obj, DataPortalContext context, int timeoutMilliseconds)
        {
            var thread = new DataPortalExecuteThread(portal)
            {
                _context = context,
                _object = obj
            };

            return ExecuteOnDifferentThread(thread, thread.BeginUpdate, timeoutMilliseconds);
        }

        /// <summary>
        /// The timeout goes to Thread.Join. Timeout.Infinite (-1) waits with no limit, 0 checks
        /// once without waiting, and any other negative value throws ArgumentOutOfRangeException.
        /// </summary>
        internal static DataPortalResult ExecuteOnDifferentThread(DataPortalExecuteThread thread, ThreadStart startDelegate, int timeoutMilliseconds)
        {
            Thread workerThread = new Thread(startDelegate)
            {
                Name = "DataPortal_WorkerThread"
            };

            lock (_syncObject)
            {
                // synchronized to avoid the danger of aborting multiple worker threads
                // thus disrupting one another's work
                workerThread.Start();

                // If the call finished but threw, _result stays null, so control falls through to
                // the exception path below.
                if (workerThread.Join(timeoutMilliseconds))
                {
                    //execution completed within timeout
                    if (thread._result != null)
                    {
                        return thread._result;
                    }
                }

                // This stops a worker that is still running after the timeout. On a thread that
                // has already finished it has no effect.
                workerThread.Abort();

                // An exception recorded by the worker takes priority over the timeout error, so a
                // failed call surfaces its own error.
                if (thread._exception != null)
                    throw thread._exception;

                // This is reached when the wait ran out with no recorded exception, and also when
                // the call completed but returned a null result.
                throw new TimeoutException("Remote call timed out.");
            }
        }

        #endregion

        #region Rest of the Class

        public DataPortalExecuteThread(IDataPortalServer portal)
        {
            _portal = portal;
        }

        internal void BeginUpdate()
        {
            try
            {
                _result = _portal.Update(_object, _context);
            }
            catch (Exception exception)
            {
                // The exception is captured instead of being left unhandled, because an unhandled
                // exception on the worker thread would end the process. The caller rethrows it.
                _exception = exception;
            }
        }

        internal void BeginFetch()
        {
            try
            {
                _result = _portal.Fetch(_objType, _criteria, _context);
            }
            catch (Exception exception)
            {
                _exception = exception;
            }
        }

        #endregion
    }
}
