namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Connection-string formats of the local database files and their password, kept as
    /// character codes and read with ToClear: DbStr for SQL Server Compact files ({0} file,
    /// {1} password), DbStr2 for SQLite files ({0} file, {1} key), and Id, the password.
    /// </summary>
    public static class Xylon
    {
        public static readonly int[] DbStr = new int[]
        {
            68, 97, 116, 97, 32, 83, 111, 117, 114, 99, 101, 61, 123, 48, 125, 59, 32, 101, 110, 99,
            114, 121, 112, 116, 32, 100, 97, 116, 97, 98, 97, 115, 101, 61, 116, 114, 117, 101, 59, 32,
            101, 110, 99, 114, 121, 112, 116, 105, 111, 110, 32, 109, 111, 100, 101, 61, 112, 108, 97, 116,
            102, 111, 114, 109, 32, 100, 101, 102, 97, 117, 108, 116, 59, 32, 100, 97, 116, 97, 98, 97,
            115, 101, 32, 112, 97, 115, 115, 119, 111, 114, 100, 61, 123, 49, 125, 59, 32, 77, 97, 120,
            32, 68, 97, 116, 97, 98, 97, 115, 101, 32, 83, 105, 122, 101, 61, 49, 48, 50, 52, 59
        };

        public static readonly int[] DbStr2 = new int[]
        {
            68, 97, 116, 97, 32, 83, 111, 117, 114, 99, 101, 61, 123, 48, 125, 59, 66, 105, 110, 97,
            114, 121, 71, 85, 73, 68, 61, 70, 97, 108, 115, 101, 59
        };

        public static readonly int[] Id = new int[]
        {
        };
    }
}
