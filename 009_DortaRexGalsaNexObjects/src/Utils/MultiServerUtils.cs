/*
 * Runs data-loading delegates against one or more server groups by setting
 * AppConfig.CurrentThreadServerGroup for each call, and merges the per-server lists into one. Each
 * method saves the previous group and restores it in a finally block, so the setting is back even
 * after an exception. Merged rows are tagged with the server they came from. Read-only lists use
 * MultiServerItem.SourceServer, and editable ones use a SourceServer property found by reflection.
 * MultiServerList.Combine supplies the append for read-only lists.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using System;
using System.Linq;
using System.Reflection;
using System.Diagnostics;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public static class MultiServerUtils
    {
        /// <summary>
        /// Executes the target delegate, forcing it to use the source server
        /// when retrieving it's data
        /// </summary>
        /// <param name="serverGroup"></param>
        /// <param name="delegToExec"></param>
        public static void ExecuteOnServer(string serverGroup, System.Windows.Forms.MethodInvoker delegToExec)
        {
            string prev = AppConfig.CurrentThreadServerGroup;

            try
            {
                AppConfig.CurrentThreadServerGroup = serverGroup;
                // DynamicInvoke wraps exceptions thrown by the delegate in
                // TargetInvocationException before they reach the caller.
                delegToExec.DynamicInvoke();
            }
            finally
            {
                AppConfig.CurrentThreadServerGroup = prev;
            }
        }

        public static object GetMultiServerDataReadOnly<T, TC>(GetDataDelegate<T> deleg, string[] sourceServers = null) where T : ReadOnlyListBase<T, TC>
            where TC : MultiServerItem<TC>
        {
            // Fewer than two distinct non-empty names means a single call with the current group
            // unchanged, so {"A","A"} or {"A",""} does not switch to A. Otherwise every entry is
            // used as given, including empty and repeated ones.
            if (null == sourceServers || sourceServers.Where(i => !string.IsNullOrEmpty(i)).Distinct().Count() < 2)
                return deleg();
            else
            {
                var prev = AppConfig.CurrentThreadServerGroup;
                MultiServerList<T, TC> data = null;

                try
                {
                    for (int x = 0; x < sourceServers.Length; x++)
                    {
                        AppConfig.CurrentThreadServerGroup = sourceServers[x];
                        // Each result must be a MultiServerList. A delegate error is not caught
                        // here, so it ends the whole merge after the group is restored.
                        MultiServerList<T, TC> newdata = (MultiServerList<T, TC>)deleg();

                        foreach (MultiServerItem<TC> d in newdata)
                        {
                            d.SourceServer = sourceServers[x];
                        }
                        // The first server's list becomes the result, and later ones are appended
                        // to it.
                        if (data == null)
                            data = newdata;
                        else
                            data.Combine(newdata);
                    }

                    return data;
                }
                finally
                {
                    AppConfig.CurrentThreadServerGroup = prev;
                }
            }
        }

        public static object GetMultiServerData<T, TC>(GetDataDelegate<T> deleg, string[] sourceServers)
            where T : BusinessListBase<T, TC>
            where TC : BusinessBase<TC>
        {
            // Same single-call rule as the read-only version. Past it, empty names are skipped,
            // but repeated names are queried again.
            if (null == sourceServers || sourceServers.Where(i => !string.IsNullOrEmpty(i)).Distinct().Count() < 2)
                return deleg();
            else
            {
                var prev = AppConfig.CurrentThreadServerGroup;
                dynamic data = null;

                try
                {
                    var selectedServers = sourceServers.Where(s => !string.IsNullOrEmpty(s));

                    foreach (string selectedServer in selectedServers)
                    {
                        AppConfig.CurrentThreadServerGroup = selectedServer;
                        dynamic nextList = null;

                        try
                        {
                            // A server that throws is written to Trace and skipped, so the result
                            // can come from a subset of the servers.
                            nextList = (T)deleg();
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine("Error GetMultiServerData: connecting to server '" + selectedServer + "', " + ex.Message);
                            continue;
                        }

                        // Null or empty results add nothing, and if no server returns rows the
                        // method returns null.
                        if (nextList != null && nextList.Count > 0)
                        {
                            foreach (TC itm in nextList)
                            {
                                // Types without a public SourceServer property are returned
                                // untagged.
                                PropertyInfo pi = itm.GetType().GetProperty("SourceServer");
                                if (pi != null)
                                    pi.SetValue(itm, selectedServer, null);
                            }
                            // Later rows are copied with ToList first and added one by one to the
                            // first server's list, which is what gets returned.
                            if (data == null)
                                data = nextList;
                            else
                            {
                                // add items to original list
                                foreach (TC itm in ((T)nextList).ToList())
                                    ((T)data).Add(itm);
                            }
                        }
                    }

                    return data;
                }
                finally
                {
                    AppConfig.CurrentThreadServerGroup = prev;
                }
            }
        }

        /// <summary>
        /// Same flow as the overload above, passing the same criteria object to every server call;
        /// the single-call path also casts the result to T.
        /// </summary>
        public static object GetMultiServerData<T, TC>(GetDataDelegateCriteria<T> deleg, Business.BasicQueryCriteria crit, string[] sourceServers)
            where T : BusinessListBase<T, TC>
            where TC : BusinessBase<TC>
        {
            if (null == sourceServers || sourceServers.Where(i => !string.IsNullOrEmpty(i)).Distinct().Count() < 2)
                return (T)deleg(crit);
            else
            {
                var prev = AppConfig.CurrentThreadServerGroup;
                dynamic data = null;

                try
                {
                    var selectedServers = sourceServers.Where(s => !string.IsNullOrEmpty(s));
                    
                    foreach (string selectedServer in selectedServers)
                    {
                        AppConfig.CurrentThreadServerGroup = selectedServer;
                        dynamic nextList = null;

                        try
                        {
                            nextList = (T)deleg(crit);
                        }
                        catch(Exception ex)
                        {
                            Trace.WriteLine("Error GetMultiServerData: connecting to server '" + selectedServer + "', " + ex.Message);
                            continue;
                        }

                        if (nextList != null && nextList.Count > 0)
                        {
                            foreach (TC itm in nextList)
                            {
                                PropertyInfo pi = itm.GetType().GetProperty("SourceServer");
                                if(pi != null)
                                    pi.SetValue(itm, selectedServer, null);
                            }
                            if (data == null)
                                data = nextList;
                            else
                            {
                                // add items to original list
                                foreach (TC itm in ((T)nextList).ToList())
                                    ((T)data).Add(itm);
                            }
                        }
                    }

                    return data;
                }
                finally
                {
                    AppConfig.CurrentThreadServerGroup = prev;
                }
            }
        }
    }

    /// <summary>
    /// A read-only list that can grow through Combine; GetMultiServerDataReadOnly expects every
    /// delegate result to be this type.
    /// </summary>
    [Serializable]
    public class MultiServerList<T, TC> : ValmenexHibernateROBusinessListBase<T, TC>
        where T : ReadOnlyListBase<T, TC>
        where TC : MultiServerItem<TC>
    {
        /// <summary>
        /// Appends without removing duplicates; rows from different servers differ only by
        /// SourceServer. The list is opened for the appends and its read-only state is put back
        /// after them.
        /// </summary>
        public void Combine(MultiServerList<T, TC> newItems)
        {
            bool readOnly = IsReadOnly;
            IsReadOnly = false;
            foreach (var item in newItems)
                Add(item);
            IsReadOnly = readOnly;
        }
    }

    /// <summary>
    /// A read-only row with a SourceServer tag that GetMultiServerDataReadOnly fills after each
    /// server call.
    /// </summary>
    [Serializable]
    public class MultiServerItem<T> : ReadOnlyBase<T>
        where T : ReadOnlyBase<T>
    {
        private string _sourceServer;
        public string SourceServer
        {
            get { return _sourceServer; }
            set { _sourceServer = value; }
        }

        /// <summary>
        /// Adds _sourceServer to the registered state, so the tag travels with the object's other
        /// serialized fields.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_sourceServer", ref _sourceServer, getState);
        }
    }
}
