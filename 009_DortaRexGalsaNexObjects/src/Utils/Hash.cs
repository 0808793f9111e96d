/*
 * Reduces a string to a CRC-32 checksum that ignores spaces and letter case, offered as bytes, a
 * single byte, a 16-bit value or a 32-bit value.
 */
using System.Text;
using System;

namespace DortaRex.GalsaNex.Objects.Utils
{
	public class Hash
	{
		public static byte[] GetStringHash(string rawStr) {
			if(rawStr == null) {
				rawStr = "";
			}
			// Null counts as empty, and spaces are removed before uppercasing, so "ab c" and "ABC"
			// hash alike.
			rawStr = rawStr.Replace(" ", "");

			// Hash the value
			byte[] rawHash = System.Text.Encoding.Default.GetBytes(rawStr.ToUpper());

			Crc32 crc = new Crc32();
			crc.ComputeHash(rawHash);

			return BitConverter.GetBytes(crc.CrcValue);
		}

		public static byte GetStringHashShort(string rawStr) {
			// The shorter forms read the leading bytes of the same checksum bytes, in
			// BitConverter's machine byte order.
			return GetStringHash(rawStr)[0];
		}

		public static short GetStringHashInt16(string rawStr) {
			byte[] hash = GetStringHash(rawStr);
			return BitConverter.ToInt16(hash, 0);
		}

		public static int GetStringHashInt(string rawStr) {
			byte[] hash = GetStringHash(rawStr);
			return BitConverter.ToInt32(hash, 0);
		}
	}
}
