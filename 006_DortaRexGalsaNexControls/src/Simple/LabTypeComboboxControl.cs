/*
 * Owner-drawn combo box for LabType items: each item's Title is drawn as text, and items with
 * IsStub set are centred with a horizontal line from each side of the row to the text. Entries of
 * other types get only their background and focus rectangle.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class LabTypeComboboxControl : ComboBox
    {
        private System.ComponentModel.IContainer components;

        #region Construction

        public LabTypeComboboxControl()
        {
            InitializeComponent();
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += LabTypeComboboxControl_DrawItem;
        }

        #endregion


        private void LabTypeComboboxControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // A negative index has no item to draw.
            if (e.Index >= 0)
            {
                var item = Items[e.Index] as LabType;
                if (item != null)
                {
                    Graphics g = e.Graphics;

                    // NoPrefix keeps an ampersand in the title as literal text; stubs get
                    // HorizontalCenter so the side lines drawn below come out equal in length.
                    TextRenderer.DrawText(g, item.Title, Font, e.Bounds, ForeColor, (item.IsStub ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Default) | TextFormatFlags.NoPrefix);

                    if (item.IsStub)
                    {
                        var size = TextRenderer.MeasureText(g, item.Title, Font);
                        // The text's measured width is centred in the row and widened by 2 px each
                        // way; the lines run from the row edges to these points at mid-height.
                        int left = e.Bounds.Left + (e.Bounds.Width - size.Width) / 2 - 2;
                        int right = e.Bounds.Right - (e.Bounds.Width - size.Width) / 2 + 2;
                        int top = e.Bounds.Top + e.Bounds.Height / 2;

                        g.DrawLine(Pens.Black, new Point(e.Bounds.Left, top), new Point(left, top));
                        g.DrawLine(Pens.Black, new Point(right, top), new Point(e.Bounds.Right, top));
                    }
                }
            }

            e.DrawFocusRectangle();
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
