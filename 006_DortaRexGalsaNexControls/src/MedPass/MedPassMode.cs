namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// The kind of pass a med pass screen runs: medications, treatments, ADLs or behaviours
    /// (MedPassContext maps each to its view and record rights).
    /// </summary>
    public enum MedPassMode
    {
        NORMAL,
        TREATMENTS,
        ADL,
        BEHAVIOUR
    }
}
