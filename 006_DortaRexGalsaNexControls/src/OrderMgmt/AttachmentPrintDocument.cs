using System;
using System.IO;
using System.Drawing.Imaging;
using Image = System.Drawing.Image;
using Font = System.Drawing.Font;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using Bitmap = System.Drawing.Bitmap;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
	/// <summary>
	/// Prints one DocumentAttachment: each TIFF frame on its own page, other images on one page,
	/// and plain text flowed across as many pages as it needs.
	/// </summary>
	class AttachmentPrintDocument : PrintDocument
	{
		int _currentTiffFrame = 0;
		int _totalTiffFrameCount = 0;
		string _currentPrintText;
		Image _currentPrintImage;
		MimeType _docMimeType;
		DocumentAttachment _attachment;
		Image _tiffDecoder;
		readonly Font PRINT_FONT = new Font("Arial",10);

		public AttachmentPrintDocument(DocumentAttachment doc)
		{
			this._attachment = doc;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);

			// The MIME type is resolved at each print start, so OnPrintPage and PrintImage rely on
			// this field being set before the first page.
			this._docMimeType = MimeTypeHelper.GetDocumentTypeByMimeString(this._attachment.MimeType);

			if (MimeTypeHelper.IsExternalDocumentType(this._docMimeType))
				throw new NotSupportedException("Printing of unknown document types not supported.");

			this.DocumentName = this._attachment.Title;
			// Margins are in hundredths of an inch, so 50 is half an inch on every side.
			this.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);

			// TIFF is tested first so its frames are decoded one per page instead of being loaded
			// as a single image.
			if (this._docMimeType == MimeType.ImageTiff)
			{
				// Reset here so printing the same document a second time starts again at the first
				// frame.
				this._currentTiffFrame = 0;

				this._tiffDecoder = Image.FromStream(this._attachment.GetDataAsMemoryStream());

				this._totalTiffFrameCount = _tiffDecoder.GetFrameCount(FrameDimension.Page);
			}
			else if (MimeTypeHelper.IsImageType(this._docMimeType))
				this._currentPrintImage = this._attachment.GetDataAsImage();

			if (MimeTypeHelper.IsPlainTextType(this._docMimeType))
                this._currentPrintText = this._attachment.GetDataAsText();
        }

		/// <summary>
		/// The TIFF page of the given index as a Bitmap of its own.
		/// </summary>
		private Bitmap BitmapFromFrame(int frame) {
			this._tiffDecoder.SelectActiveFrame(FrameDimension.Page, frame);
			return new Bitmap(this._tiffDecoder);
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);

			this._currentPrintImage = null;
			this._tiffDecoder = null;
		}

		private void PrintImage(PrintPageEventArgs e)
		{
			if (this._docMimeType == MimeType.ImageTiff)
			{
				// The index moves past the frame just taken, so with 3 frames the pages print
				// frames 0, 1 and 2, and HasMorePages is false after frame 2.
				this._currentPrintImage = BitmapFromFrame(this._currentTiffFrame++);
                e.HasMorePages = (this._currentTiffFrame < this._totalTiffFrameCount);
			}

			Rectangle printed_margin_area = GetPrintedMarginArea(e);

			// Converts pixels to hundredths of an inch, the page unit: 3000 px at 300 dpi gives
			// 1000.
			float newWidth = this._currentPrintImage.Width*100/this._currentPrintImage.HorizontalResolution;
            float newHeight = this._currentPrintImage.Height * 100 / this._currentPrintImage.VerticalResolution;

			float ratioWidth = newWidth / printed_margin_area.Width;
            float ratioHeight = newHeight / printed_margin_area.Height;

			// If either the image height or width exceed the height or width of the
			// printed margins, then scale the image so as to fit within the margins
            if (ratioWidth > 1.0 || ratioHeight > 1.0)
            {
                // Both sides are divided by the larger ratio to keep the aspect ratio: 1000x500
                // into a 749x999 area gives ratios 1.335 and 0.5, so about 749x375.
                if (ratioWidth > ratioHeight)
                {
                    newWidth /= ratioWidth;
                    newHeight /= ratioWidth;
                }
                else
                {
                    newWidth /= ratioHeight;
                    newHeight /= ratioHeight;
                }
            }

            Graphics g = e.Graphics;
            g.DrawImage(this._currentPrintImage, printed_margin_area.Left, printed_margin_area.Top, (int)newWidth, (int)newHeight);
            g.DrawRectangle(Pens.Red, printed_margin_area);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			if (MimeTypeHelper.IsImageType(this._docMimeType))
				this.PrintImage(e);
			else if (MimeTypeHelper.IsPlainTextType(this._docMimeType))
				this.PrintText(e);
		}

		static Rectangle GetPrintedMarginArea(PrintPageEventArgs e)
		{
            RectangleF printableArea = e.PageSettings.PrintableArea;
            // PrintableArea is reported for portrait orientation, so X/Y and Width/Height are
            // swapped when the page is landscape.
            RectangleF printableArea2 = new RectangleF(e.PageSettings.Landscape ? printableArea.Y : printableArea.X,
                                        e.PageSettings.Landscape ? printableArea.X : printableArea.Y,
                                        e.PageSettings.Landscape ? printableArea.Height : printableArea.Width,
                                        e.PageSettings.Landscape ? printableArea.Width : printableArea.Height);

            RectangleF intersect = e.MarginBounds;
            // Mono's page settings give no printable area (an empty one): the margins alone bound the print there.
            if (!printableArea.IsEmpty)
                intersect.Intersect(printableArea2);

            Rectangle  marginRectangle = Rectangle.Truncate(intersect);
            // A rectangle outline is drawn one pixel wider and taller than its size, so shrinking
            // by one keeps its right and bottom edges inside the area.
            marginRectangle.Width--;
            marginRectangle.Height--;

			return marginRectangle;
		}

		private void PrintText(PrintPageEventArgs e)
		{
            Rectangle printed_margin_area = GetPrintedMarginArea(e);

			int copied;
			int lines;

			// Measured with the same size and format as the text drawn below, so copied matches
			// the characters that actually fit on this page.
			e.Graphics.MeasureString(this._currentPrintText, this.PRINT_FONT, 
				printed_margin_area.Size, StringFormat.GenericTypographic, out copied, out lines);

			// Drawn as a path (Util.PrintUtils.FillText), the part that fits: Mono's printer graphics draws a string in points,
			// not its 1/100 inch, so the text began a third of the margin too far in and was cut at the right margin.
			Util.PrintUtils.FillText(e.Graphics, this._currentPrintText.Substring(0, copied), this.PRINT_FONT,
				new RectangleF(printed_margin_area.Location, new SizeF(printed_margin_area.Width, 0)), StringFormat.GenericTypographic);

			// Drops the characters already printed, so the next page continues where this one
			// stopped.
			this._currentPrintText = this._currentPrintText.Substring(copied);
			e.HasMorePages = (this._currentPrintText.Length > 0);
		}
	}
}
