namespace DortaRex.GalsaNex.Controls
{
    /// <summary>
    /// A control that ControlCache hands out again: Reset brings it back to its first state before
    /// it is refreshed with new data.
    /// </summary>
    public interface IControlCanBeReset
    {
        void Reset();
    }
}
