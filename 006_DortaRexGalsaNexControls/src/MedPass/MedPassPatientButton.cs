using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// MedPassPatientButton provides a specialized PatientButton subclass for use in MedPass screens.
    /// It draws an alert bubble with the number of overdue medications.
    /// It also grays itself out when the patient is out of facility or has no items for the selected time slot.
    /// </summary>
    public class MedPassPatientButton : PatientButton
    {
        #region members

        /// <summary>
        /// Holds the currently selected med pass time slot for the form we're on
        /// </summary>
        private MedPassTimeSlot _selectedTimeSlot;
        /// <summary>
        /// Keeps track of the grayed-out image
        /// </summary>
        private Image _disabledImage;
        private Image _normalImage;
        /// <summary>
        /// Holds the current medpass overdue count
        /// </summary>
        private int _overdueCount;

        #endregion

        #region ctor

        public MedPassPatientButton()
        {
            InitializeComponent();
        }

        #endregion

        #region properties

        public MedPassTimeSlot SelectedTimeSlot
        {
            get
            {
                return _selectedTimeSlot;
            }
            set
            {
                // Stored first because CheckCurrentTimeSlot reads SelectedTimeSlot.
                _selectedTimeSlot = value;
                CheckCurrentTimeSlot();
            }
        }

        private void CheckCurrentTimeSlot()
        {
            // With no slot selected the patient counts as having items. The alt-cart flag is false
            // when there is no current facility.
            var hasItems = SelectedTimeSlot == null || !_patientInfo.TodaysMedPassCompleted(SelectedTimeSlot, EnvironmentInfo.CurrentFacility != null && EnvironmentInfo.CurrentFacility.EnableAltMedCart);

            // The setter can run off the UI thread. BeginInvoke queues the update without waiting,
            // so HasMedPassItems may still hold the old value when the setter returns.
            if (this.InvokeRequired)
            {
                BeginInvoke(new SetHasMedPassItemsDelegate(SetHasMedPassItems), new object[] { hasItems });
            }
            else
            {
                HasMedPassItems = hasItems;
            }
        }

        private delegate void SetHasMedPassItemsDelegate(bool hasItems);
        private void SetHasMedPassItems(bool hasItems)
        {
            HasMedPassItems = hasItems;
        }

        /// <summary>
        /// Determines if the patient has any med pass items for the selected timeslot
        /// </summary>
        public bool HasMedPassItems
        {
            get { return _hasItems; }
            set
            {
                // Setting this does not repaint or regray the button. UpdateGrayedState applies
                // the change.
                if (_hasItems != value)
                {
                    _hasItems = value;
                }
            }
        }

        /// <summary>
        /// The number of pending medications currently overdue
        ///     - If greater than 0, the alert bubble and tooltip are shown
        ///     - Otherwise, both are hidden
        /// </summary>
        public int OverdueCount
        {
            get { return _overdueCount; }
            set
            {
                _overdueCount = value;
                // A count of zero or less clears the tooltip.
                AlertTooltip = _overdueCount > 0 ? OverdueCount.ToString() + " items are overdue." : "";
            }
        }

        #endregion

        #region event overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                // The bubble is skipped when the overdue count is zero or negative, or when
                // bubbles are turned off globally.
                if (OverdueCount > 0 && !ControlsCommon.DisableMedAlertBubbles)
                {
                    ControlsCommon.DrawTextBubble(e.Graphics, OverdueCount.ToString(), Color.Red, Color.White, pnlPicture.Bounds);
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Updates the Gray-Scale State of the image to match its current HasMedPassItems state and out-of-facility state
        /// </summary>
        public void UpdateGrayedState()
        {
            // The first call keeps the original picture. Later calls never read
            // pnlPicture.BackgroundImage again, because this method swaps it for the gray copy.
            if (_normalImage == null)
            {
                _normalImage = pnlPicture.BackgroundImage;
            }

            // The gray copy is built at most once, and only when the patient is first out of
            // facility or without items.
            if (_disabledImage == null)
            {
                if (_patientInfo.IsOutOfFacility || !_hasItems)
                {
                    using (Graphics graph = Graphics.FromImage(_normalImage))
                    {
                        // Passing graph gives the new bitmap the resolution of the original image.
                        Bitmap bitmap = new Bitmap(_normalImage.Width, _normalImage.Height, graph);
                        using (Graphics newGraphics = Graphics.FromImage(bitmap))
                        {
                            // Drawing into a copy keeps _normalImage unchanged so it can be
                            // restored later.
                            newGraphics.DrawImage(_normalImage, new System.Drawing.Point(0, 0));

                            ConvertToGrayscale(bitmap);

                            _disabledImage = bitmap;
                        }
                    }
                }
            }

            // The same out-of-facility/has-items test chooses both the image and the text color.
            // The two therefore always agree.
            pnlPicture.BackgroundImage = (!_patientInfo.IsOutOfFacility && _hasItems) ? _normalImage : _disabledImage;

            ForeColor = (!_patientInfo.IsOutOfFacility && _hasItems) ? Color.Black : Color.DarkGray;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Converts the provided image to grayscale
        /// </summary>
        /// <param name="source"></param>
        private void ConvertToGrayscale(Bitmap source)
        {
            for (int i = 0; i < source.Height; i++)
            {
                for (int j = 0; j < source.Width; j++)
                {
                    Color c = source.GetPixel(j, i);
                    // The weights add up to 1, so luma stays within 0..255.
                    int luma = (int)(c.R * .3 + c.G * .59 + c.B * .11);

                    // fade white
                    luma = 80 + (154 * luma / 255);

                    // The three-argument FromArgb always gives alpha 255, so the grayed pixels are
                    // fully opaque.
                    source.SetPixel(j, i, Color.FromArgb(luma, luma, luma));
                }
            }
        }

        /// <summary>
        /// Hides the four corners of the image supplied to make it a rounded rectangle with the specified radius in pixels
        /// </summary>
        /// <param name="source"></param>
        /// <param name="radius"></param>
        private void HideCorners(Bitmap source, int radius)
        {
            //
            // Top left
            //
            for (int y = 0; y <= radius; y++)
            {
                for (int x = 0; x <= radius; x++)
                {
                    // center of the circle -> (radius, radius)
                    double dX = radius - x;
                    double dY = radius - y;

                    ApplyCornerAlpha(source, x, y, radius, dX, dY);
                }
            }
            //
            // Top right
            //
            for (int y = 0; y <= radius; y++)
            {
                for (int x = source.Width - radius; x < source.Width; x++)
                {
                    // center of the circle -> (Width - radius, radius)
                    double dX = x - (source.Width - radius);
                    double dY = radius - y;

                    ApplyCornerAlpha(source, x, y, radius, dX, dY);
                }
            }
            //
            // Bottom left
            //
            for (int y = source.Height - radius; y < source.Height; y++)
            {
                for (int x = 0; x <= radius; x++)
                {
                    // center of the circle -> (radius, Height - radius)
                    double dX = radius - x;
                    double dY = source.Height - (radius + y);

                    ApplyCornerAlpha(source, x, y, radius, dX, dY);
                }
            }
            //
            // Bottom right
            //
            for (int y = source.Height - radius; y < source.Height; y++)
            {
                for (int x = source.Width - radius; x < source.Width; x++)
                {
                    // center of the circle -> (Width - radius, Height - radius)
                    double dX = source.Width - (x + radius);
                    double dY = source.Height - (radius + y);

                    ApplyCornerAlpha(source, x, y, radius, dX, dY);
                }
            }
        }

        private void ApplyCornerAlpha(Bitmap source, int x, int y, double radius, double dX, double dY)
        {
            double distance = Math.Sqrt(dX * dX + dY * dY);
            // Only pixels outside the corner circle are faded. Pixels inside keep their alpha.
            if (distance > radius)
            {
                // At distance == radius alpha is 250. It reaches 0 once the pixel is radius/12
                // beyond the circle. For example, with radius 10 a distance of 10.5 gives 250 -
                // 150 = 100. Math.Max clamps negative values to 0.
                int alpha = 250 - (int) ((((distance - radius) / radius) * 3000));

                Color pixel = source.GetPixel(x, y);
                // This FromArgb overload replaces only the alpha and keeps the pixel's RGB.
                source.SetPixel(x, y, Color.FromArgb(Math.Max(0, alpha), pixel));
            }
        }

        #endregion

        #region private members

        /// <summary>
        /// Starts true so a new button is not grayed before a time slot is checked.
        /// </summary>
        private bool _hasItems = true;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing && _disabledImage != null)
            {
                _disabledImage.Dispose();
                _disabledImage = null;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MedPassPatientButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "MedPassPatientButton";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
