using System.Windows.Forms;

using DortaRex.GalsaNex.Core;

namespace DortaRex.GalsaNex.Controls.Util
{
    public static class MultiServerUtils
    {
        /// <summary>
        /// Working with multi-servers, probably always needs to call a special method on one of the server groups.
        /// This method is a helper that will easily go around a single db call to execute on the specified server group
        /// Usage:
        /// string serverGroup = "FACILITY-01_2594";
        /// MultiServerUtils.ExecuteOnServer(serverGroup, PopulateLoggedInUserMessages);
        /// This will make sure the call to PopulateLoggedInUserMessages will go against the FACILITY-01_2594 server
        /// </summary>
        /// <param name="serverGroup"></param>
        /// <param name="delegToExec"></param>
        public static void ExecuteOnServer(string serverGroup, MethodInvoker delegToExec)
        {
            // The earlier group is restored in finally, so an exception from the delegate does not
            // leave the thread set to serverGroup.
            string currentServerGroup = AppConfig.CurrentThreadServerGroup;
            try
            {
                AppConfig.CurrentThreadServerGroup = serverGroup;
                // DynamicInvoke wraps anything the delegate throws in a TargetInvocationException.
                delegToExec.DynamicInvoke();
            }
            finally { AppConfig.CurrentThreadServerGroup = currentServerGroup; }
        }
    }
}
