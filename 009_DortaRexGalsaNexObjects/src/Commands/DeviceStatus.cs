namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Specifies the status of the device.
    /// </summary>
    [System.Serializable]
    public enum DeviceStatus
    {
        /// <summary>
        /// All access desired is allowed.
        /// </summary>
        Allowed,
        /// <summary>
        /// All access is blocked. This allows for a specific device to be blocked.
        /// </summary>
        Blocked,
        /// <summary>
        /// New or previously unknown device that has been denied previously.
        /// </summary>
        Unknown
    }
}
