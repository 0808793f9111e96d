namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// An inventory row (a resident's medication or a facility stock item) with its counts.
    /// </summary>
    public interface InventoryInfoInterface
    {
        InventoryTypes Type { get; }
        decimal CurrentQuantity { get; }
        decimal? ManualCount { get; set; }
    }

    public enum InventoryTypes
    {
        MedInventory,
        StockInventory
    }
}
