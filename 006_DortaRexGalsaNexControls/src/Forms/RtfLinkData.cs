/*
 * Holds one link within rich text: its shown text, its target and the character range it covers.
 * ContainsChar tests a character position against that range.
 */
using System.Security.Permissions;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    internal class RtfLinkData
    {
        internal RtfLinkData(string linkText, string linkTarget, int startPos, int endPos)
        {
            LinkText = linkText;
            LinkTarget = linkTarget;
            StartPosition = startPos;
            EndPosition = endPos;
        }
        public string LinkText { get; private set; }
        public string LinkTarget { get; private set; }
        public int StartPosition { get; private set; }
        public int EndPosition { get; private set; }

        /// <summary>
        /// Both ends are inclusive: with a start of 10 and an end of 14, positions 10 to 14 (five
        /// characters) match.
        /// </summary>
        public bool ContainsChar(int charPos)
        {
            return charPos >= StartPosition
                && charPos <= EndPosition;
        }

    }

}
