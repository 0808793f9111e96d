namespace DortaRex.GalsaNex.Objects.ReadOnly.Base
{
    /// <summary>
    /// An item of a multi-select list, known by its key.
    /// </summary>
    public interface IKeyValueItem
    {
        string Key { get; }
    }
}
