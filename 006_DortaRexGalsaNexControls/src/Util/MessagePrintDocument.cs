/*
 * Prints one message. Each page gets a title, with the logged-in user's full name at left and the
 * recipient organization at right, over a heavy rule, and a footer; the first page also gets From,
 * Sent, To and Subject rows. OnBeginPrint sets the margins and resets the paging fields, and the
 * printing system then calls OnPrintPage once per page while HasMorePages is true. A body that
 * fits under the header is drawn whole; otherwise it is split into lines, and PrintNextLines draws
 * as many as fit on each page, advancing a line index shared across calls.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.Messaging;

namespace DortaRex.GalsaNex.Controls.Util
{
    internal class MessagePrintDocument : PrintDocument
    {
        MessageInfo _message;

        /// <summary>
        /// Index in _allLines of the next body line to print; 0 means no body has been printed yet.
        /// </summary>
        int _currentLinePos;
        /// <summary>
        /// Non-empty body lines, filled only when the body does not fit on the first page.
        /// </summary>
        string[] _allLines;
        /// <summary>
        /// Page number from 1; the header rows print only on page 1, and the footer shows it.
        /// </summary>
        int _pageNo;

        public MessagePrintDocument(MessageInfo message)
        {
            this._message = message;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // One margin, a twentieth of the printable width, is used on all four sides. For
            // example, a width of 800 gives 40. Mono's page settings give no printable area (an empty one,
            // so no margin: the text ran to the page's edges): the paper's width stands for it there.
            int margin = (int)(DefaultPageSettings.PrintableArea.IsEmpty ? DefaultPageSettings.PaperSize.Width : DefaultPageSettings.PrintableArea.Width) / 20;
            DefaultPageSettings.Margins = new Margins(margin, margin, margin, margin);

            // Reset here so that printing the same instance again starts over at page one and the
            // body's first line.
            _currentLinePos = 0;
            _allLines = null;

            _pageNo = 1;

            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // Fonts are made for each page and disposed at its end; a body over 5000 characters
            // drops to 8 points so more fits on a page.
            Font fontTitle = new Font("Arial", (float)14, FontStyle.Bold);
            Font fontHeading = new Font("Arial", (float)10, FontStyle.Bold);
            Font fontBody = ((_message.MessageText.Length > 5000) ?
                new Font("Arial", (float)8, FontStyle.Regular) :
                new Font("Arial", (float)10, FontStyle.Regular));
            Font fontFooter = new Font("Arial", (float)8, FontStyle.Regular);

            Rectangle titleBounds = PrintUtils.PrintAligned(UserIdentity.LoggedInUser.FullName,
                e.MarginBounds.Location, e.Graphics, fontTitle, ContentAlignment.TopLeft, e.MarginBounds.Width);

            PrintUtils.PrintAligned(_message.RecipientOrganizationName, new PointF(e.MarginBounds.Right, e.MarginBounds.Top),
                e.Graphics, fontTitle, ContentAlignment.TopRight, e.MarginBounds.Width);

            // The rule sits a tenth of the title's height below it, and the rows start half a
            // title height lower: a title 30 high puts the rule 3 below it and the rows 15 beneath
            // that.
            int detailTop = titleBounds.Bottom + (int)(titleBounds.Height * 0.1);
            using (Pen rulePen = new Pen(Brushes.Black, 3))
                e.Graphics.DrawLine(rulePen, e.MarginBounds.Left, detailTop, e.MarginBounds.Right, detailTop);
            detailTop += (int)(titleBounds.Height * 0.5);

            int labelWidth = 120;
            int labelRight = e.MarginBounds.Left + labelWidth;
            int valueWidth = e.MarginBounds.Width - labelWidth;

            if (_pageNo <= 1)
            {
                titleBounds = PrintUtils.PrintAligned("From:",
                    new PointF(e.MarginBounds.Left, detailTop),
                    e.Graphics, fontHeading, ContentAlignment.TopLeft, 100);

                // titleBounds now holds the value's bounds, which may span several wrapped lines,
                // so the next row moves down 1.2 times that height.
                titleBounds = PrintUtils.PrintAligned(_message.SenderName + "  [" + _message.SenderOrganizationName + "]",
                    new PointF(labelRight, detailTop),
                    e.Graphics, fontBody, ContentAlignment.TopLeft, valueWidth);

                detailTop += (int)(titleBounds.Height * 1.2);

                titleBounds = PrintUtils.PrintAligned("Sent:",
                    new PointF(e.MarginBounds.Left, detailTop),
                    e.Graphics, fontHeading, ContentAlignment.TopLeft, 100);

                titleBounds = PrintUtils.PrintAligned(_message.DateSent.ToShortDateString() + " " +
                    _message.DateSent.ToShortTimeString(),
                    new PointF(labelRight, detailTop),
                    e.Graphics, fontBody, ContentAlignment.TopLeft, valueWidth);

                detailTop += (int)(titleBounds.Height * 1.2);

                titleBounds = PrintUtils.PrintAligned("To:",
                    new PointF(e.MarginBounds.Left, detailTop),
                    e.Graphics, fontHeading, ContentAlignment.TopLeft, 100);

                titleBounds = PrintUtils.PrintAligned(_message.RecipientName,
                    new PointF(labelRight, detailTop),
                    e.Graphics, fontBody, ContentAlignment.TopLeft, valueWidth);

                detailTop += (int)(titleBounds.Height * 1.2);

                titleBounds = PrintUtils.PrintAligned("Subject:",
                    new PointF(e.MarginBounds.Left, detailTop),
                    e.Graphics, fontHeading, ContentAlignment.TopLeft, 100);

                titleBounds = PrintUtils.PrintAligned(_message.Subject,
                    new PointF(labelRight, detailTop),
                    e.Graphics, fontBody, ContentAlignment.TopLeft, valueWidth);

                detailTop += titleBounds.Height * 2;
            }

            // The body area starts at detailTop, and its height is the margin height less
            // detailTop and a fortieth of that height; later pages have no header rows, so their
            // body starts higher.
            RectangleF layoutRect = new RectangleF(e.MarginBounds.Left,
                (float)detailTop, (float)e.MarginBounds.Width,
                (float)(e.MarginBounds.Height - detailTop - e.MarginBounds.Height/40));

            if (_currentLinePos == 0)
            {
                // The measure is capped at twice the available height, so a body that overflows
                // shows as a taller result rather than being cut to the box.
                SizeF layoutArea = e.Graphics.MeasureString(_message.MessageText, fontBody,
                    new SizeF(layoutRect.Width, layoutRect.Height*2));

                if (layoutArea.Height < layoutRect.Height)
                {
                    // If the body fits, it is drawn whole with its blank lines kept, and no paging
                    // state is used.
                    // Drawn as a path (PrintUtils.FillText), as the rows above: Mono's printer graphics draws a string in
                    // points, not its 1/100 inch, so the body began a third of the margin too far in and ran past the right one.
                    PrintUtils.FillText(e.Graphics, _message.MessageText, fontBody, new RectangleF(layoutRect.Location, new SizeF(layoutRect.Width, 0)), StringFormat.GenericDefault);
                    e.HasMorePages = false;
                }
                else
                {
                    // Splitting on CR and LF separately leaves an empty entry inside each CRLF
                    // pair; RemoveEmptyEntries drops it, and with it every blank line of the
                    // message.
                    _allLines = _message.MessageText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    PrintNextLines(e.Graphics, layoutRect, fontBody);
                    e.HasMorePages = _currentLinePos < _allLines.Length;
                }
            }
            else
            {
                // Continues where the previous page stopped, using _allLines as split on the first
                // page.
                PrintNextLines(e.Graphics, layoutRect, fontBody);
                e.HasMorePages = _currentLinePos < _allLines.Length;
            }

            // The footer starts a twentieth of the margin height above the bottom margin.
            int footerTop = e.MarginBounds.Bottom - e.MarginBounds.Height / 20;
            PrintUtils.PrintFooter(e.Graphics, _pageNo, footerTop, e.MarginBounds, fontFooter);
            _pageNo++;

            fontTitle.Dispose();
            fontHeading.Dispose();
            fontBody.Dispose();
            fontFooter.Dispose();
        }

        void PrintNextLines(Graphics graph, RectangleF layoutRect, Font fontToUse)
        {
            int totalLines = 1;
            SizeF layoutArea = new SizeF(0, 0);
            float pageHeight = layoutRect.Height * 0.98f;

            while ((_currentLinePos + totalLines <= _allLines.Length) && 
                (layoutArea.Height < pageHeight))
            {
                layoutArea = graph.MeasureString(
                    String.Join("\r\n", _allLines, _currentLinePos, Math.Min(totalLines, _allLines.Length - _currentLinePos)),
                    fontToUse,
                    new SizeF(layoutRect.Width, layoutRect.Height * 2));

                totalLines++;
            }

            // Undoes the increment after the last measure, so totalLines is the count that was
            // just measured.
            totalLines--;
            if ((layoutArea.Height > pageHeight) && (totalLines > 1)) totalLines--;
            PrintUtils.FillText(graph, String.Join("\r\n", _allLines, _currentLinePos, totalLines), fontToUse, new RectangleF(layoutRect.Location, new SizeF(layoutRect.Width, 0)), StringFormat.GenericDefault);
            _currentLinePos += totalLines;
        }
    }
}
