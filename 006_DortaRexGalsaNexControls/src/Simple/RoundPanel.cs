/*
 * A double-buffered panel that paints its background as a rectangle with rounded corners of Radius
 * pixels, filling the corners with the parent's background colour. OnPaint builds a path with
 * GenerateRoundedRectangle, which picks a plain rectangle, four corner arcs or a capsule depending
 * on Radius, and FillRoundedRectangle fills it anti-aliased.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class RoundPanel : Panel
    {
        private int _radius;
        private IContainer components;

        public RoundPanel()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // With Radius 0 a plain rectangle is painted until another value is set.
            Radius = 0;
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Clearing with the parent's colour makes the area outside the rounded shape match the
            // parent; a Parent must be set when this paints.
            g.Clear(Parent.BackColor);

            using (SolidBrush b = new SolidBrush(BackColor))
            {
                // The shape is inset by 1 px on each side, so a 100x40 panel fills a 98x38
                // rectangle starting at (1,1).
                FillRoundedRectangle(g, b, new RectangleF(1, 1, Width - 2, Height - 2), _radius);
            }
        }

        public void FillRoundedRectangle(Graphics gr, Brush brush, RectangleF rectangle, float radius)
        {
            using (var path = GenerateRoundedRectangle(gr, rectangle, radius))
            {
                // The caller's smoothing mode is saved and restored so anti-aliasing does not
                // carry over to other drawing on the same Graphics.
                SmoothingMode oldSmoothingMode = gr.SmoothingMode;
                gr.SmoothingMode = SmoothingMode.AntiAlias;

                gr.FillPath(brush, path);
                gr.SmoothingMode = oldSmoothingMode;
            }
        }

        private GraphicsPath GenerateRoundedRectangle(Graphics gr, RectangleF rectangle, float radius)
        {
            float diameter;
            GraphicsPath path = new GraphicsPath();

            // Zero or negative radius gives a plain rectangle.
            if (radius <= 0.0F)
            {
                path.AddRectangle(rectangle);
                path.CloseFigure();
                return path;
            }
            else
            {
                // A radius of half the shorter side or more would make corner arcs meet or
                // overlap, so a capsule is used; for a 98x38 rectangle that is any radius of 19 or
                // more.
                if (radius >= (Math.Min(rectangle.Width, rectangle.Height)) / 2.0)
                {
                    // The unused path is disposed, since GenerateCapsule builds its own.
                    path.Dispose();
                    return GenerateCapsule(gr, rectangle);
                }
                else
                {
                    // Arcs go clockwise from the top-left corner, each a quarter circle in a
                    // diameter-sized box moved to the next corner; radius 10 gives a 20x20 box.
                    diameter = radius * 2.0F;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    RectangleF arc = new RectangleF(rectangle.Location, sizeF);
                    path.AddArc(arc, 180, 90);

                    arc.X = rectangle.Right - diameter;
                    path.AddArc(arc, 270, 90);

                    arc.Y = rectangle.Bottom - diameter;
                    path.AddArc(arc, 0, 90);

                    arc.X = rectangle.Left;
                    path.AddArc(arc, 90, 90);

                    path.CloseFigure();
                }
            }
            return path;
        }

        private static GraphicsPath GenerateCapsule(Graphics gr, RectangleF baseRect)
        {
            // Returns null when no Graphics is given; OnPaint passes e.Graphics.
            if (gr == null)
            {
                return null;
            }
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();

            try
            {
                // A wide rectangle gets half circles whose diameter equals its height at the left
                // and right ends, e.g. 38-px circles for 98x38.
                if (baseRect.Width > baseRect.Height)
                {
                    // Horizontal ellipse

                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);

                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // Vertical ellipse

                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);

                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // Equal sides give a circle.
                    path.AddEllipse(baseRect);
                }
            }
            catch
            {
                // Any failure while adding arcs falls back to an ellipse in the same rectangle.
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }

            return path;
        }
        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
