/*
 * Hashes passwords with PBKDF2 into a base64 string and checks passwords against such strings. It
 * also offers a salted SHA-256 hash and random salts. The hash and verify methods share one
 * layout, set by the constants: a zero marker byte, a 16-byte salt and a 32-byte subkey.
 * Verification reads the salt back, derives again with the same iteration count and compares the
 * two subkeys with ByteArraysEqual.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public class Crypto
    {
        /* =======================
        * PBKDF2 IMPLEMENTATION
        * ======================= */
        #region PBKDF2 IMPLEMENTATION
        const int PBKDF2_SUBKEY_LENGTH = 256 / 8; // 256 bits
        const int SALT_SIZE = 128 / 8; // 128 bits
        const int PBKDF2_ITER_COUNT = 1000; // default for Rfc2898DeriveBytes

        public static string GeneratePBKDF2HashPassword(string rawStr)
        {
            if (rawStr == null)
                throw new ArgumentNullException("rawStr");

            byte[] salt;
            byte[] subkey;

            using (var derivedBytes = new Rfc2898DeriveBytes(rawStr, SALT_SIZE, PBKDF2_ITER_COUNT))
            {
                salt = derivedBytes.Salt;
                subkey = derivedBytes.GetBytes(PBKDF2_SUBKEY_LENGTH);
            }

            // The new array starts zeroed, so byte 0 stays 0x00 as the marker that verification
            // checks. The 1 + 16 + 32 = 49 bytes become a 68-character base64 string.
            var outputBytes = new byte[1 + SALT_SIZE + PBKDF2_SUBKEY_LENGTH];
            Buffer.BlockCopy(salt, 0, outputBytes, 1, SALT_SIZE);
            Buffer.BlockCopy(subkey, 0, outputBytes, (1 + SALT_SIZE), PBKDF2_SUBKEY_LENGTH);
            return Convert.ToBase64String(outputBytes);

        }

        /// <summary>
        /// Prepends the salt and hashes the UTF-8 bytes. The same salt and text always give the
        /// same base64 result, so the salt has to be kept in order to check a value later.
        /// </summary>
        public static string GetSha256Hash(string plainText, string salt)
        {
            string text = salt + plainText;
            var sha = new SHA256CryptoServiceProvider();
            var textBytes = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(sha.ComputeHash(textBytes));

        }

        public static bool VerifyHashedPBKDF2Password(string hashedPassword, string password)
        {
            if (hashedPassword == null)
            {
                throw new ArgumentNullException("hashedPassword");
            }
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // Throws FormatException when the stored text is not valid base64. A well-formed
            // string with the wrong length or marker returns false instead.
            byte[] hashedPasswordBytes = Convert.FromBase64String(hashedPassword);

            if (hashedPasswordBytes.Length != (1 + SALT_SIZE + PBKDF2_SUBKEY_LENGTH) ||
                hashedPasswordBytes[0] != 0x00)
            {
                return false;
            }

            byte[] salt = new byte[SALT_SIZE];
            Buffer.BlockCopy(hashedPasswordBytes, 1, salt, 0, SALT_SIZE);

            byte[] subkey = new byte[PBKDF2_SUBKEY_LENGTH];
            Buffer.BlockCopy(hashedPasswordBytes, (1 + SALT_SIZE), subkey, 0, PBKDF2_SUBKEY_LENGTH);

            byte[] verificationSubkey;
            using (var derivedBytes = new Rfc2898DeriveBytes(password, salt, PBKDF2_ITER_COUNT))
            {
                verificationSubkey = derivedBytes.GetBytes(PBKDF2_SUBKEY_LENGTH);
            }
            return ByteArraysEqual(subkey, verificationSubkey);
        }

        /// <summary>
        /// Uses random bytes from RNGCryptoServiceProvider; the default 16 bytes give a
        /// 24-character base64 string.
        /// </summary>
        public static string GenerateSalt(int byteLength = 16)
        {
            return Convert.ToBase64String(GenerateSaltInternal(byteLength));
        }

        /// <summary>
        /// Visits every byte even after a mismatch, so the run time does not depend on where the
        /// arrays first differ; NoOptimization asks the JIT not to optimize the method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoOptimization)]
        private static bool ByteArraysEqual(byte[] a, byte[] b)
        {
            if (a == b) return true;
            if (a == null || b == null || a.Length != b.Length) return false;

            bool areSame = true;
            for (int i = 0; i < a.Length; i++)
            {
                areSame &= (a[i] == b[i]);
            }
            return areSame;
        }

        internal static byte[] GenerateSaltInternal(int byteLength = 16)
        {
            byte[] salt = new byte[byteLength];
            using (var cryptoProvider = new RNGCryptoServiceProvider())
            {
                cryptoProvider.GetBytes(salt);
            }

            return salt;
        }
        #endregion
    }
}
