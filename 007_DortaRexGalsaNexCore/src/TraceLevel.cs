namespace DortaRex.GalsaNex
{
    /// <summary>
    /// How much AppConfig.Trace writes: a message goes out when its level is at or below the
    /// configured one ("TraceLevel" setting).
    /// </summary>
    public enum TraceLevel
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Info = 3,
        Verbose = 4,
        Debug = 5
    }
}
