/*
 * Draws the label's text in one row, painting every occurrence of a phrase in its own color and
 * font and the rest in ForeColor and Font. OnPaint splits Text on the phrase and walks the pieces
 * left to right. It keeps a running measured size whose Width is the x position for the next draw.
 * Text without the phrase falls back to the base label painting.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    public class CustomLabel : Label
    {
        /// <summary>
        /// Phrase to pick out; when null or empty at paint time it is replaced by a fixed default
        /// phrase, and that replacement stays in the property.
        /// </summary>
        public string TextToHighligt { get; set; }

        public Color HighlightColor { get; set; }

        public Font HighlightFont { get; set; }

        public CustomLabel()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (string.IsNullOrEmpty(this.TextToHighligt))
            {
                this.TextToHighligt = "Medication Management";

            }

            // Falls back to the label font so the phrase draws in the same face; the assignment
            // persists after this paint.
            if (this.HighlightFont == null)
            {
                this.HighlightFont = this.Font;
            }

            SizeF S = new SizeF();

            if (this.Text != null)
                if (this.Text.Length > 0)
                {
                    // The phrase must occur in the text. Text that lacks it is drawn by the
                    // base label.
                    if (this.Text.IndexOf(this.TextToHighligt) >= 0)
                    {
                        // Example: Text "A X B X" with phrase "X" splits into "A ", " B " and "",
                        // so the loop draws A, X, B, X and then an empty last piece.
                        string[] strSplit = this.Text.Split(
                            new string[] { this.TextToHighligt },
                            System.StringSplitOptions.None);

                        // Counts the separators, which is one fewer than the pieces, so the phrase
                        // is drawn after every piece but the last.
                        int cnt = strSplit.Length - 1;

                        foreach (string s in strSplit)
                        {
                            using (StringFormat SF = new StringFormat())
                            {
                                SF.FormatFlags = StringFormatFlags.DirectionRightToLeft;

                                using (Brush cbrush = new SolidBrush(this.ForeColor))
                                {
                                    e.Graphics.DrawString(s, this.Font,
                                    cbrush, S.Width, 0);

                                    int lines, linesfilled;
                                    // SizeF addition sums both width and height, but only Width is
                                    // used, as the x offset for the next draw at y 0.
                                    S = S + e.Graphics.MeasureString(s,
                                        this.Font, this.Size, SF,
                                        out lines, out linesfilled);
                                }
                                if (cnt > 0)
                                {
                                    using (Brush cBrushHighlight = new SolidBrush(this.HighlightColor))
                                    {
                                        e.Graphics.DrawString(this.TextToHighligt,
                                        this.HighlightFont, cBrushHighlight, S.Width, 0);

                                        int lines, linesfilled;
                                        S = S + e.Graphics.MeasureString(
                                        this.TextToHighligt, this.HighlightFont,
                                        this.Size, SF, out lines, out linesfilled);
                                    }
                                    cnt = cnt - 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        base.OnPaint(e);
                    }
                }
        }
    }
}
