/*
 * Compresses and decompresses whole byte arrays in memory with gzip, and Decompress undoes
 * Compress.
 */
using System.IO;
using System.IO.Compression;

namespace DortaRex.GalsaNex.Core.Serialization
{
    /// <summary>
    /// Gzip of the data portal's request and response bytes.
    /// </summary>
    public static class GzipCompressionUtils
    {
        public static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray, because disposing writes its
                // last block and footer; ToArray still works once this also closes output.
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
