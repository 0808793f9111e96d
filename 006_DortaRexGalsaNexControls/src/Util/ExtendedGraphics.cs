/*
 * ExtendedGraphics wraps a Graphics and fills or outlines rounded rectangles on it. Both drawing
 * methods build the shape with GetRoundedRect and dispose of the path after the one draw call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// Draws rounded rectangles on a Graphics (buttons and pick-list tiles).
    /// </summary>
    public class ExtendedGraphics
    {
        /// <summary>
        /// Held for the object's life and never disposed here, so the caller keeps ownership of the
        /// Graphics.
        /// </summary>
        private readonly Graphics _graphics;

        public ExtendedGraphics(Graphics graphics)
        {
            _graphics = graphics;
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
        {
            using (GraphicsPath path = GetRoundedRect(x, y, width, height, radius))
            {
                _graphics.FillPath(brush, path);
            }
        }

        public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
        {
            using (GraphicsPath path = GetRoundedRect(x, y, width, height, radius))
            {
                _graphics.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// The corner radius is cut down to half the shorter side; a radius of 0 gives a plain
        /// rectangle.
        /// </summary>
        private static GraphicsPath GetRoundedRect(float x, float y, float width, float height, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            // For example, width 40, height 10 and radius 8 give r = min(8, 5) = 5, so the short
            // ends become half circles.
            float r = Math.Min(radius, Math.Min(width, height) / 2);
            // A negative radius, or a width or height of zero or less, also takes this branch.
            if (r <= 0)
            {
                path.AddRectangle(new RectangleF(x, y, width, height));
                return path;
            }

            float d = r * 2;
            // The corners are added clockwise from top-left, each in a d-by-d box; the path joins
            // consecutive arcs with straight lines, which form the top, right and bottom sides.
            path.AddArc(x, y, d, d, 180, 90);
            path.AddArc(x + width - d, y, d, d, 270, 90);
            path.AddArc(x + width - d, y + height - d, d, d, 0, 90);
            path.AddArc(x, y + height - d, d, d, 90, 90);
            // Closing the figure draws the left side back to the first arc.
            path.CloseFigure();
            return path;
        }
    }
}
