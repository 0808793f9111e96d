/*
 * A top-down, non-wrapping, scrollable flow panel that paints its own background and a thin
 * rectangular border in a settable color and width.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class StackPanel : FlowLayoutPanel
    {
        public Color BorderColor { get; set; } = Color.FromArgb(0x03, 0x65, 0x84);
        public float BorderWidth  { get; set; } = 0.25f;

        public StackPanel()
        {
            // With these styles all drawing happens in OnPaint, and the border is repainted after
            // every resize.
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer,
                true);

            this.AutoScroll = true; // Enable scrolling
            this.WrapContents = false; // Elements will not wrap around
            this.FlowDirection = FlowDirection.TopDown; // Default flow direction
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }

            using (Pen pen = new Pen(this.BorderColor, this.BorderWidth))
            {
                // The rectangle stops one pixel short of the client width and height, so the right
                // and bottom edges fall inside the visible area.
                e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }
        }
    }
}
