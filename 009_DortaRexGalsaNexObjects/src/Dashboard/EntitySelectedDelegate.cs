namespace DortaRex.GalsaNex.Objects.Dashboard
{
    /// <summary>
    /// Raised by a dashboard list when the user selects one of its rows; null when the selection
    /// is cleared.
    /// </summary>
    public delegate void EntitySelectedDelegate<T>(T entity);
}
