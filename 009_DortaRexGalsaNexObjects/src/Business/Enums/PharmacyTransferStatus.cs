namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Status of a pharmacy transaction
    /// </summary>
    public enum PharmacyTransferStatus
    {
        /// <summary>
        /// Progress hasn't or only partially been completed
        /// </summary>
        Pending,

        /// <summary>
        /// Tasks have been completed
        /// </summary>
        Complete
    }
}
