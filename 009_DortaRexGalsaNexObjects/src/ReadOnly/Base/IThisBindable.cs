namespace DortaRex.GalsaNex.Objects.ReadOnly.Base
{
    /// <summary>
    /// Lets a grid column bind to the item itself, through the @this property.
    /// </summary>
    public interface IThisBindable<T>
    {
        T @this { get; }
    }
}
