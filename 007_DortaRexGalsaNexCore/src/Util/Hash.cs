/*
 * Computes the reflected CRC-32 with polynomial 0xEDB88320, using a lookup table built once when
 * the type is first used.
 */
using System;
using System.Text;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// CRC32 of a string, ignoring case and spaces; null counts as "".
    /// </summary>
    internal static class Hash
    {
        private static readonly uint[] _table = BuildTable();

        private static uint[] BuildTable()
        {
            var table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[i] = c;
            }
            return table;
        }

        public static int GetStringHashInt(string rawStr)
        {
            // The bytes come from Encoding.Default after the culture-sensitive ToUpper, so the
            // hash of non-ASCII text depends on both.
            byte[] bytes = Encoding.Default.GetBytes((rawStr ?? string.Empty).Replace(" ", string.Empty).ToUpper());
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
                crc = _table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            // The final inversion ends the CRC. The unchecked cast keeps the bits, so values above
            // int.MaxValue come out negative.
            return unchecked((int)~crc);
        }
    }
}
