namespace DortaRex.GalsaNex.Core.Security
{
    /// <summary>
    /// Marks a business class that the data portal serves to a caller who has not logged in.
    /// </summary>
    public interface INoAuthRequired
    {
    }
}
