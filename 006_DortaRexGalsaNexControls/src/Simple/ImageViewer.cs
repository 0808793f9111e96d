/*
 * Shows a multi-frame image, such as a multi-page TIFF, one page at a time with stepped zoom.
 * LoadDocument decodes the stream into one Bitmap per frame, replaces _pages, returns to page 1
 * and fits the zoom to the panel. Changing the page spinner calls ShowImage, which sets the page
 * as the picture box's background image. ZoomImage then sizes the picture box to a level from
 * _zoomLevels, while the Zoom background layout scales the bitmap to that size. _pages and
 * _currentZoomIndex are shared by these methods, and showing a page needs LoadDocument to have run
 * first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class ImageViewer : UserControl
    {
        /// <summary>
        /// Zoom percentages in ascending order; the fit loop in ShowImage depends on that order.
        /// </summary>
        readonly int[] _zoomLevels = new[] { 25, 50, 75, 100, 150, 200, 300, 400 };
        /// <summary>
        /// Index into _zoomLevels; the starting value 3 is 100%.
        /// </summary>
        int _currentZoomIndex = 3;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owned page bitmaps, disposed when a new document replaces them and in Dispose.
        /// </summary>
        private Bitmap[] _pages;
        private Panel panel1;
        private NumericUpDown txtPageNo;
        private Panel pnlContent;
        private PictureBox picImage;
        private Label lblZoomLevel;
        private Label label1;
        private Label lblPage;
        public RadButton btnZoomIn;
        public RadButton btnZoomOut;

        public ImageViewer()
        {
            InitializeComponent();
        }

        public void LoadDocument(MemoryStream stream)
        {
            // The old pages are kept until the new first page is shown, so the picture box is not
            // left pointing at a disposed bitmap.
            var oldPages = _pages;
            // new Bitmap copies each frame, so the decoded source image can be disposed once the
            // copies exist.
            using (Image tiffImage = Image.FromStream(stream))
            {
                _pages = GetTiffFrames(tiffImage);
            }
            
            // If the value actually changes, ValueChanged draws the page without fitting; the
            // explicit call below then fits the zoom.
            txtPageNo.Value = 1;
            ShowCurrentPage(true);

            if (oldPages != null)
            {
                foreach (var oldPage in oldPages)
                {
                    oldPage.Dispose();
                }
            }
        }

        void ShowCurrentPage(bool zoomToFit = false)
        {
            ShowImage((int)txtPageNo.Value, _pages.Length, zoomToFit);
        }

        private void ShowImage(int page, int totalPages, bool zoomToFit)
        {
            try
            {
                pnlContent.SuspendLayout();
                // Page numbers are 1-based, while the array is 0-based.
                picImage.BackgroundImage = _pages[page - 1];

                if (zoomToFit)
                {
                    // auto zoom image to fit within the display panel
                    var areaSize = new Rectangle(new Point(0, 0), pnlContent.Size);
                    var imageSize = picImage.BackgroundImage.Size;
                    _currentZoomIndex = 0;
                    // Example: an 800x1000 image in a 777x463 panel fits at 25% (200x250) but not
                    // at 50% (400x500), so the loop stops at index 1 and steps back to 0. If even
                    // 25% does not fit, the index becomes -1, which ZoomImage clamps to 0.
                    while (_currentZoomIndex < _zoomLevels.Length && areaSize.Contains(new Rectangle(new Point(0, 0), GetZoomSize(imageSize, _zoomLevels[_currentZoomIndex]))))
                    {
                        _currentZoomIndex++;
                    }
                    // step back to the largest level that still fits
                    _currentZoomIndex--;
                }

                // A step of 0 applies and clamps the current index without changing the level.
                ZoomImage(0);

                txtPageNo.Maximum = totalPages;
                // The page spinner and its label are shown only when there is more than one page.
                lblPage.Visible = txtPageNo.Visible = totalPages > 1;
            }
            finally
            {
                pnlContent.ResumeLayout();
            }
        }

        Bitmap[] GetTiffFrames(Image baseImage)
        {
            var frames = new List<Bitmap>();

	        // Frames are counted and selected along the image's first frame dimension.
	        var frameSize = new FrameDimension(baseImage.FrameDimensionsList[0]);
	        int frameCount = baseImage.GetFrameCount(frameSize);

	        for (int i = 0; i < frameCount; i++)
	        {
	            baseImage.SelectActiveFrame(frameSize, i);
	            frames.Add(new Bitmap(baseImage));
	        }

            return frames.ToArray();
        }

        private void txtPageNo_ValueChanged(object sender, EventArgs e)
        {
            ShowCurrentPage();
        }

        void ZoomImage(int step)
        {
            if (picImage.BackgroundImage == null)
            {
                return;
            }

            // The index is clamped to the array, so extra zoom clicks at either end keep 25% or
            // 400%.
            _currentZoomIndex = Math.Max(0, Math.Min(_currentZoomIndex + step, _zoomLevels.Length-1));
            var zoomLevel = _zoomLevels[_currentZoomIndex];

            var zoomSize = GetZoomSize(picImage.BackgroundImage.Size, zoomLevel);

            try
            {
                pnlContent.SuspendLayout();
                picImage.Size = zoomSize;

            }
            finally
            {
                pnlContent.ResumeLayout();
            }

            lblZoomLevel.Text = zoomLevel+"%";
        }

        Size GetZoomSize(Size imageSize, int zoomLevel)
        {
            // Example: 800x600 at 150 gives 1200x900; fractions from the double division are
            // truncated.
            return new Size(
                (int)(imageSize.Width * zoomLevel / 100.0),
                (int)(imageSize.Height * zoomLevel / 100.0)
                );
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            ZoomImage(1);
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            ZoomImage(-1);
        }

        protected override void Dispose(bool disposing)
        {
            // The page bitmaps are disposed on both dispose paths, not only when disposing is
            // true.
            if (_pages != null)
            {
                foreach (var page in _pages)
                {
                    page.Dispose();
                }   
            }
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblZoomLevel = new System.Windows.Forms.Label();
            this.txtPageNo = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPage = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.btnZoomOut = new Telerik.WinControls.UI.RadButton();
            this.btnZoomIn = new Telerik.WinControls.UI.RadButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageNo)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnZoomIn);
            this.panel1.Controls.Add(this.btnZoomOut);
            this.panel1.Controls.Add(this.lblZoomLevel);
            this.panel1.Controls.Add(this.txtPageNo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblPage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(777, 33);
            this.panel1.TabIndex = 0;
            // 
            // lblZoomLevel
            // 
            this.lblZoomLevel.AutoSize = true;
            this.lblZoomLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZoomLevel.Location = new System.Drawing.Point(54, 9);
            this.lblZoomLevel.Name = "lblZoomLevel";
            this.lblZoomLevel.Size = new System.Drawing.Size(37, 13);
            this.lblZoomLevel.TabIndex = 2;
            this.lblZoomLevel.Text = "100%";
            // 
            // txtPageNo
            // 
            this.txtPageNo.Location = new System.Drawing.Point(221, 7);
            this.txtPageNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPageNo.Name = "txtPageNo";
            this.txtPageNo.Size = new System.Drawing.Size(37, 20);
            this.txtPageNo.TabIndex = 1;
            this.txtPageNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtPageNo.ValueChanged += new System.EventHandler(this.txtPageNo_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zoom:";
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Location = new System.Drawing.Point(179, 9);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(35, 13);
            this.lblPage.TabIndex = 0;
            this.lblPage.Text = "Page:";
            // 
            // pnlContent
            // 
            this.pnlContent.AutoScroll = true;
            this.pnlContent.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pnlContent.Controls.Add(this.picImage);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 33);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(777, 463);
            this.pnlContent.TabIndex = 1;
            // 
            // picImage
            // 
            this.picImage.BackColor = System.Drawing.Color.White;
            this.picImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picImage.Location = new System.Drawing.Point(20, 20);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(362, 225);
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnZoomOut.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnZoomOut.Location = new System.Drawing.Point(97, 6);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(20, 20);
            this.btnZoomOut.TabIndex = 4;
            this.btnZoomOut.TabStop = false;
            this.btnZoomOut.Text = "-";
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnZoomIn.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnZoomIn.Location = new System.Drawing.Point(123, 6);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(20, 20);
            this.btnZoomIn.TabIndex = 5;
            this.btnZoomIn.TabStop = false;
            this.btnZoomIn.Text = "+";
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // ImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.panel1);
            this.Name = "ImageViewer";
            this.Size = new System.Drawing.Size(777, 496);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageNo)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
