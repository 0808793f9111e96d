/*
 * Runs a delegate on a new task, waits for it and retries once on failure, timing the run with a
 * client metric. Before the retry, an error whose message contains 401 raises OnSessionReset. The
 * providers use that event to drop their cached clients, so the second try rebuilds them.
 */
using DortaRex.GalsaNex.Objects.Business.Common;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace GalsaNex.CSMIntegration.Utils
{
    public static class ThreadUsing
    {
        public const int COUNT_OF_TRIES = 2;
        public delegate void OnSessionResetEventHandler();
        public static event OnSessionResetEventHandler OnSessionReset;

        public static void ExecuteInTask(this System.Action @this, string performanceMarker)
        {
            // The Action is wrapped in a Func that returns 0, so both overloads share the same
            // retry logic.
            ExecuteInTask<int>(() => { @this(); return 0; }, performanceMarker);
        }
        public static T ExecuteInTask<T>(this Func<T> @this, string performanceMarker)
        {

            MetricValue performanceMetric = ClientMetrics.StartMetric(performanceMarker, false);
            T result = default(T);
            Int32 trycounter = 0;
            Exception exc = null;
            while(trycounter < COUNT_OF_TRIES)
            {
                var task = Task.Factory.StartNew(() => { result = @this(); });

                try
                {
                    // Cleared on each try so that a success after a failure does not throw.
                    exc = null;
                    task.Wait();
                    // Setting the counter to the limit ends the loop after a success.
                    trycounter = COUNT_OF_TRIES;
                }
                catch(AggregateException aggregateException)
                {
                    // Prefers an exception whose Source starts with "TeltaLor", then the first
                    // non-aggregate one, so the 401 check sees the remote error text.
                    var e = aggregateException.Flatten().InnerExceptions.FirstOrDefault(x => x.Source != null && x.Source.StartsWith("TeltaLor")) ??
                        aggregateException.Flatten().InnerExceptions.FirstOrDefault(x => !(x is AggregateException));
                    exc = e ??
                        aggregateException.InnerException ??
                        aggregateException.InnerExceptions.FirstOrDefault();
                    CheckAndThrowReset(exc);
                    trycounter++;
                }
            }
            // Example: two failed tries leave exc set, so the last error is thrown wrapped with
            // the marker, and the metric is not logged.
            if(exc != null)
                throw new DortaRex.GalsaNex.Core.Util.NestedTaskException(performanceMarker, exc);
            performanceMetric.LogElapsed();

            return result;
        }

        private static void CheckAndThrowReset(Exception ex)
        {
            if(ex.Message.Contains("401"))
            {
                if(OnSessionReset != null)
                {
                    OnSessionReset();
                }
            }
        }


    }
}
