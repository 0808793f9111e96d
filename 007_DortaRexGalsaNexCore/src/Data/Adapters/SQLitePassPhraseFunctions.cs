using System;
using System.Data.SQLite;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    /// <summary>
    /// SQL Server's ENCRYPTBYPASSPHRASE(passPhrase, value) for SQLite: AES with the SHA-256 of the pass
    /// phrase as its key, the random IV in front of the cipher. A text value is encrypted in SQLite's
    /// text encoding (UTF-8), so that a CAST of the decrypted bytes to NVARCHAR reads the same text back.
    /// </summary>
    [SQLiteFunction("ENCRYPTBYPASSPHRASE", 2, FunctionType.Scalar)]
    class EncryptByPassPhrase : SQLiteFunction
    {
        // Encrypted in front of the value; what a wrong pass phrase decrypts lacks it.
        internal static readonly byte[] Header = { 0xBA, 0xAD, 0xF0, 0x0D };

        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull || args[1] is DBNull)
                return DBNull.Value;
            byte[] plain = Header.Concat(args[1] as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(args[1]))).ToArray();
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key(args[0]), aes.IV))
                return aes.IV.Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
        }

        internal static byte[] Key(object passPhrase)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(Convert.ToString(passPhrase)));
        }
    }

    /// <summary>
    /// SQL Server's DECRYPTBYPASSPHRASE(passPhrase, cipher) for SQLite: the bytes ENCRYPTBYPASSPHRASE
    /// encrypted, or NULL when the pass phrase is not the one they were encrypted with.
    /// </summary>
    [SQLiteFunction("DECRYPTBYPASSPHRASE", 2, FunctionType.Scalar)]
    class DecryptByPassPhrase : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            byte[] cipher = args[1] as byte[];
            if (args[0] is DBNull || cipher == null || cipher.Length < 32)
                return DBNull.Value;
            try
            {
                using (Aes aes = Aes.Create())
                using (ICryptoTransform decryptor = aes.CreateDecryptor(EncryptByPassPhrase.Key(args[0]), cipher.Take(16).ToArray()))
                {
                    byte[] plain = decryptor.TransformFinalBlock(cipher, 16, cipher.Length - 16);
                    if (plain.Take(4).SequenceEqual(EncryptByPassPhrase.Header))
                        return plain.Skip(4).ToArray();
                }
            }
            catch (CryptographicException)
            {
                // the padding a wrong key leaves
            }
            return DBNull.Value;
        }
    }
}
