namespace GalsaNex.Sync.Client
{
    /// <summary>
    /// How the server's response package is encoded in the bytes BinarySyncRequest returns.
    /// </summary>
    public enum SerializationType
    {
        /// <summary>
        /// UTF-8 text: the SyncronizationData as written by the DataContractSerializer.
        /// </summary>
        CustomTextMobilePackager
    }
}
