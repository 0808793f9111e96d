namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// While completing a pharmacy transfer, these are the actions that can be taken in regards to a
    /// single <seealso cref="Treatment"/>
    /// </summary>
    public enum PharmacyTransferTreatmentAction
    {
        /// <summary>
        /// Treatment is a duplicate and has been reconciled
        /// </summary>
        Reconciled,

        /// <summary>
        /// Treatment algorithm fails and new treatment needs to be created
        /// </summary>
        Keep,

        /// <summary>
        /// Patient is gone from facility, DC treatment
        /// </summary>
        Discontinue,

        /// <summary>
        /// No action has been taken
        /// </summary>
        Undefined
    }
}
