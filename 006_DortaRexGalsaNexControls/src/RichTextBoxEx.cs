using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls
{
    /// <summary>
    /// A rich text box for the drug information screens: it takes text links that raise
    /// LinkClicked with their text, and prints and measures its text page by page.
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        private readonly List<Tuple<int, int, string>> _links = new List<Tuple<int, int, string>>();

        /// <summary>
        /// How many lines of the current font fit in the box.
        /// </summary>
        public int NumberOfVisibleLines
        {
            get { return Math.Max(1, ClientSize.Height / Math.Max(1, Font.Height)); }
        }

        /// <summary>
        /// Writes the text at the caret as a link: blue and underlined; a click on it raises
        /// LinkClicked with the text.
        /// </summary>
        public void InsertLink(string text)
        {
            InsertLink(text, null);
        }

        /// <summary>
        /// Writes the text at the caret as a link to the hyperlink: a click on it raises LinkClicked
        /// with "text#hyperlink".
        /// </summary>
        public void InsertLink(string text, string hyperlink)
        {
            var start = SelectionStart;
            var font = SelectionFont ?? Font;
            SelectionColor = Color.Blue;
            SelectionFont = new Font(font, font.Style | FontStyle.Underline);
            SelectedText = text;
            SelectionColor = ForeColor;
            SelectionFont = font;
            _links.Add(Tuple.Create(start, text.Length, hyperlink == null ? text : text + "#" + hyperlink));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (TextLength == 0)
            {
                _links.Clear();
            }
            base.OnTextChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var index = GetCharIndexFromPosition(e.Location);
            var link = _links.FirstOrDefault(l => index >= l.Item1 && index < l.Item1 + l.Item2);
            if (link != null)
            {
                OnLinkClicked(new LinkClickedEventArgs(link.Item3));
            }
        }

        /// <summary>
        /// Prints the text from charFrom (up to charTo) in the page's margins, less the extra
        /// margin, and returns the index of the first character that did not fit.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e, Padding margin)
        {
            var area = new RectangleF(e.MarginBounds.Left + margin.Left, e.MarginBounds.Top + margin.Top,
                e.MarginBounds.Width - margin.Horizontal, e.MarginBounds.Height - margin.Vertical);
            if (charFrom >= charTo || area.Width <= 0 || area.Height <= 0)
            {
                return charTo;
            }

            var text = Text.Substring(charFrom, Math.Min(charTo, TextLength) - charFrom);
            using (var format = new StringFormat(StringFormatFlags.LineLimit))
            {
                int fitted, lines;
                e.Graphics.MeasureString(text, Font, area.Size, format, out fitted, out lines);
                // Drawn as a path (Util.PrintUtils.FillText): Mono's printer graphics draws a string in points, not its 1/100 inch,
                // so the text began a third of the margin too far in and its long lines were cut at the right margin.
                Util.PrintUtils.FillText(e.Graphics, text.Substring(0, fitted), Font, new RectangleF(area.Location, new SizeF(area.Width, 0)), format);
                return charFrom + Math.Max(1, fitted);
            }
        }

        /// <summary>
        /// The height of the whole text laid out at the given width.
        /// </summary>
        public int CalculateRichTextHeight(int width)
        {
            using (var g = CreateGraphics())
            {
                return (int)Math.Ceiling(g.MeasureString(Text, Font, width).Height);
            }
        }
    }
}
