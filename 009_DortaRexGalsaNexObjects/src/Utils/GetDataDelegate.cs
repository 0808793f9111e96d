namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// Fetches a list from the current thread's server group (MultiServerUtils calls it once per
    /// source server).
    /// </summary>
    public delegate object GetDataDelegate<T>();

    /// <summary>
    /// Fetches a list for a query criteria from the current thread's server group.
    /// </summary>
    public delegate object GetDataDelegateCriteria<T>(Business.BasicQueryCriteria criteria);
}
