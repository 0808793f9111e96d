/*
 * Shortens a string to a maximum length. Null or short values pass through unchanged, so "abcdef"
 * with 4 gives "abcd".
 */
namespace DortaRex.GalsaNex.Objects.Offline.UploadCache
{
	internal class DataUtils
	{
		internal static string TruncateField(string origValue, int maxLength)
		{
			if ((origValue != null) && (origValue.Length > maxLength))
			{
				return origValue.Substring(0, maxLength);
			}
			return origValue;
		}
	}
}
