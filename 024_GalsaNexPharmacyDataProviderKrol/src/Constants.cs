namespace GalsaNex.Pharmacy.DataProvider.Kroll
{
    /// <summary>
    /// The schedule words of Kroll SIG codes and pass times that the provider tests for.
    /// </summary>
    internal static class Constants
    {
        public const string PRN = "PRN";
        public const string DY = "DY";
        public const string DAILY = "DAILY";
        public const string WEEK = "WEEK";
        public const string WEEKLY = "WEEKLY";
        public const string MONTH = "MONTH";
        public const string MONTHLY = "MONTHLY";
    }
}
