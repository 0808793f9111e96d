using System.Linq;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// Connection-string formats of the local database files, kept as character codes (ToClear
    /// turns them back into text): DbStr for SQL Server Compact files ({0} file, {1} password),
    /// DbStr2 for SQLite files ({0} file, {1} key), and Id, the password. The SQLite library on
    /// these machines has no encryption, so the files are written plain and Id is empty.
    /// </summary>
    public static class Xylon
    {
        public static readonly int[] DbStr = Codes("Data Source={0}; encrypt database=true; encryption mode=platform default; database password={1}; Max Database Size=1024;");

        public static readonly int[] DbStr2 = Codes("Data Source={0};BinaryGUID=False;");

        public static readonly int[] Id = Codes(string.Empty);

        private static int[] Codes(string text)
        {
            return text.Select(c => (int)c).ToArray();
        }
    }
}
