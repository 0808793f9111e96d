/*
 * Computes a CRC-32 through the HashAlgorithm pipeline. HashCore folds each byte into a running
 * register using a 256-entry table built once. HashFinal inverts the register, exposes the value
 * and resets the register so the instance can hash again. The bytes "123456789" give 0xCBF43926,
 * returned as CB F4 39 26.
 */
using System.Security.Cryptography;

namespace DortaRex.GalsaNex.Objects
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) as a hash algorithm. After
    /// ComputeHash, CrcValue holds the checksum; Hash holds it as four bytes, most significant
    /// first.
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] Table = BuildTable();
        private uint _crc;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public uint CrcValue { get; private set; }

        public override void Initialize()
        {
            _crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // Only the cbSize bytes starting at ibStart are read, with one table lookup per byte.
            for (int i = ibStart; i < ibStart + cbSize; i++)
                _crc = Table[(_crc ^ array[i]) & 0xFF] ^ (_crc >> 8);
        }

        protected override byte[] HashFinal()
        {
            CrcValue = ~_crc;
            // Resetting here lets the next ComputeHash start fresh without an explicit Initialize.
            _crc = 0xFFFFFFFF;
            return new[] { (byte)(CrcValue >> 24), (byte)(CrcValue >> 16), (byte)(CrcValue >> 8), (byte)CrcValue };
        }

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
    }
}
