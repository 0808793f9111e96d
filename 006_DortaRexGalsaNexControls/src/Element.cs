namespace DortaRex.GalsaNex.Controls
{
    /// <summary>
    /// What CreateOrdersOrCategory creates or renames: an info order or an order category.
    /// </summary>
    public enum Element
    {
        Order,
        Category
    }
}
