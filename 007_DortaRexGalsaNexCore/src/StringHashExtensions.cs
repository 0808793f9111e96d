namespace DortaRex.GalsaNex.Core
{
    public static class StringHashExtensions
    {
        /// <summary>
        /// CRC32 of the text, ignoring case and spaces.
        /// </summary>
        public static int GetStringHashInt(this string value)
        {
            return Util.Hash.GetStringHashInt(value);
        }
    }
}
