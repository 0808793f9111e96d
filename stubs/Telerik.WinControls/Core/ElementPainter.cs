// Stands in for Telerik's WinForms controls (Telerik.WinControls): paints the elements that
// code places inside a grid cell (panels, texts, images, buttons) at the bounds they were given.
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Telerik.WinControls
{
    internal static class ElementPainter
    {
        internal static Point Place(Size size, Rectangle bounds, ContentAlignment alignment)
        {
            string a = alignment.ToString();
            int x = a.EndsWith("Left") ? bounds.X : a.EndsWith("Right") ? bounds.Right - size.Width : bounds.X + (bounds.Width - size.Width) / 2;
            int y = a.StartsWith("Top") ? bounds.Y : a.StartsWith("Bottom") ? bounds.Bottom - size.Height : bounds.Y + (bounds.Height - size.Height) / 2;
            return new Point(x, y);
        }

        /// <summary>The deepest visible child at a point given relative to the element.</summary>
        internal static RadElement HitTest(RadElement element, Point point)
        {
            for (int i = element.Children.Count - 1; i >= 0; i--)
            {
                var child = element.Children[i];
                if (!child.IsVisible || !child.Bounds.Contains(point)) continue;
                return HitTest(child, new Point(point.X - child.Bounds.X, point.Y - child.Bounds.Y)) ?? child;
            }
            return null;
        }

        /// <summary>Paints the visible children that have bounds (relative to their parent), parents first.</summary>
        internal static void PaintChildren(Graphics g, RadElement element) => PaintChildren(g, element, Point.Empty);

        static void PaintChildren(Graphics g, RadElement element, Point origin)
        {
            foreach (var child in element.Children)
            {
                if (!child.IsVisible || !child.ShouldPaint || child.Bounds.Width <= 0 || child.Bounds.Height <= 0) continue;
                var bounds = new Rectangle(origin.X + child.Bounds.X, origin.Y + child.Bounds.Y, child.Bounds.Width, child.Bounds.Height);
                // Only a solid fill, a plain border on buttons, an image and text are painted
                // here; the gradients, shapes, BorderPrimitive borders and arrows that the library
                // renders are not drawn.
                if (child is VisualElement visual)
                {
                    var fill = child is RadPanelElement panel ? panel.PanelFill.BackColor : visual.BackColor;
                    if (!fill.IsEmpty && (visual.DrawFill || child is RadPanelElement))
                        using (var brush = new SolidBrush(fill)) g.FillRectangle(brush, bounds);
                    if (child is RadButtonElement)
                        ControlPaint.DrawBorder(g, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                }
                var image = (child as RadItem)?.Image ?? (child as ImagePrimitive)?.Image;
                if (image != null)
                    g.DrawImage(image, new Rectangle(Place(image.Size, bounds, (child as RadItem)?.ImageAlignment ?? ContentAlignment.MiddleCenter), image.Size));
                if (child is RadItem item && !string.IsNullOrEmpty(item.Text) && !(child is RadPanelElement))
                    TextRenderer.DrawText(g, item.Text, item.Font ?? Control.DefaultFont, bounds,
                        item.ForeColor.IsEmpty ? SystemColors.ControlText : item.ForeColor, ElementBridge.Flags(item.TextAlignment, item.TextWrap));
                PaintChildren(g, child, bounds.Location);
            }
        }
    }
}
