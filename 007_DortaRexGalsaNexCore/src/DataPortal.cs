using System;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.DataPortalClient;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Server;

namespace DortaRex.GalsaNex.Core
{
    /// <summary>
    /// Where business objects are created, fetched, saved, deleted and commands executed. The
    /// call runs in this process when AppConfig.RunLocal is set or the DataPortal_ method carries
    /// [RunLocal]; otherwise it goes through the offline proxy when one is active, else through
    /// the remote proxy that AppConfig.DataPortalType names. A criteria's Timeout (milliseconds)
    /// bounds a remote fetch, a command's Timeout its remote execution. An error sent back by a server is thrown as a DataPortalException.
    /// </summary>
    public static class DataPortal
    {
        private static IDataPortalProxy _localProxy;
        private static IDataPortalProxy _remoteProxy;

        public static T Create<T>()
        {
            return (T)Create(typeof(T), null);
        }

        public static T Create<T>(object criteria)
        {
            return (T)Create(typeof(T), criteria);
        }

        public static object Create(Type objectType, object criteria)
        {
            IDataPortalProxy proxy = GetProxy(objectType, "DataPortal_Create", criteria);
            return Unwrap("Create", proxy.Create(objectType, criteria, GetContext(proxy)));
        }

        public static T Fetch<T>()
        {
            return (T)Fetch(typeof(T), null);
        }

        public static T Fetch<T>(object criteria)
        {
            return (T)Fetch(typeof(T), criteria);
        }

        public static object Fetch(Type objectType, object criteria)
        {
            IDataPortalProxy proxy = GetProxy(objectType, "DataPortal_Fetch", criteria);
            DataPortalContext context = GetContext(proxy);
            var cb = criteria as CriteriaBase;
            DataPortalResult result = proxy.IsServerRemote && cb != null && cb.Timeout > 0
                ? DataPortalExecuteThread.Fetch(proxy, objectType, criteria, context, cb.Timeout)
                : proxy.Fetch(objectType, criteria, context);
            return Unwrap("Fetch", result);
        }

        /// <summary>
        /// Saves a business object (insert, update or delete as its state says), a list, or
        /// executes a command; returns the object as the server left it.
        /// </summary>
        public static T Update<T>(T obj)
        {
            string method = obj is CommandBase ? "DataPortal_Execute" : "DataPortal_Update";
            var bb = obj as BusinessBase;
            if (bb != null)
                method = bb.IsDeleted ? "DataPortal_DeleteSelf" : (bb.IsNew ? "DataPortal_Insert" : "DataPortal_Update");
            IDataPortalProxy proxy = GetProxy(obj.GetType(), method, null);
            DataPortalContext context = GetContext(proxy);
            var command = obj as CommandBase;
            DataPortalResult result = proxy.IsServerRemote && command != null && command.Timeout > 0
                ? DataPortalExecuteThread.Update(proxy, obj, context, command.Timeout)
                : proxy.Update(obj, context);
            return (T)Unwrap("Update", result);
        }

        public static void Delete(object criteria)
        {
            IDataPortalProxy proxy = GetProxy(SimpleDataPortal.GetObjectType(criteria), "DataPortal_Delete", criteria);
            Unwrap("Delete", proxy.Delete(criteria, GetContext(proxy)));
        }

        public static T Execute<T>(T command) where T : CommandBase
        {
            return Update(command);
        }

        /// <summary>
        /// Drops the remote proxy, so the next call builds one for the current environment.
        /// </summary>
        public static void DoResetProxy(string reason)
        {
            AppConfig.Trace(GalsaNex.TraceLevel.Info, "DataPortal proxy reset: " + reason);
            _remoteProxy = null;
        }

        private static IDataPortalProxy GetProxy(Type objectType, string method, object criteria)
        {
            if (AppConfig.RunLocal || new DataPortalMethodInfo(SimpleDataPortal.FindMethod(objectType, method, criteria)).RunLocal)
                return _localProxy ?? (_localProxy = new LocalProxy(false));
            if (OfflineProxy.ActiveProxy != null)
                return OfflineProxy.ActiveProxy;
            return _remoteProxy ?? (_remoteProxy = AppConfig.DataPortalType == PortalType.WebService
                                                       ? (IDataPortalProxy)new WebServicesProxy()
                                                       : new RemotingProxy());
        }

        private static DataPortalContext GetContext(IDataPortalProxy proxy)
        {
            return new DataPortalContext(ApplicationContext.User, proxy.IsServerRemote);
        }

        private static object Unwrap(string operation, DataPortalResult result)
        {
            if (result.ErrorData != null)
                throw new DataPortalException("DataPortal." + operation + " failed (" + result.ErrorData.Message + ")", result.ErrorData);
            return result.ReturnObject;
        }
    }
}
