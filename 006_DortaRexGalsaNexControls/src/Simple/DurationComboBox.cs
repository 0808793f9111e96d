/*
 * An owner-drawn combo box for DurationItem entries that draws each item's Title and sets apart
 * values marked as custom. MarkItemWithValueAsCustom records durations in a list that the DrawItem
 * handler checks for each item; a custom item is drawn centred, with a horizontal line running
 * from each edge to the text. Items that are not DurationItem get only their background and focus
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class DurationItem
    {
        public int Duration { get; }
        public string Title { get; }

        public DurationItem(int duration, string title)
        {
            Duration = duration;
            Title = title;
        }
    }

    public class DurationComboBox : ComboBox
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Matching is by Duration value, so every item with a marked value is drawn as custom.
        /// </summary>
        private List<int> _customValues = new List<int>();

        #region Construction

        public DurationComboBox()
        {
            InitializeComponent();
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += LabTypeComboboxControl_DrawItem;
        }

        #endregion

        #region Public proprerty accessors

        public void MarkItemWithValueAsCustom(int value)
        {
            // Duplicates are skipped; a mark takes effect the next time an item is drawn.
            if (!_customValues.Contains(value))
            {
                _customValues.Add(value);
            }
        }

        #endregion

        #region Protected member accessors

        private bool IsValueCustom(int value)
        {
            return _customValues.Contains(value);
        }

        #endregion

        #region Event Handlers

        private void LabTypeComboboxControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            // A negative index has no item, so only background and focus rectangle are drawn.
            if (e.Index >= 0)
            {
                var item = Items[e.Index] as DurationItem;
                if (item != null)
                {
                    Graphics g = e.Graphics;

                    var isCustom = IsValueCustom(item.Duration);
                    var addFlag = isCustom ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Default;
                    // NoPrefix keeps an ampersand in a title as literal text instead of an
                    // underline marker.
                    TextRenderer.DrawText(g, item.Title, Font, e.Bounds, ForeColor, addFlag | TextFormatFlags.NoPrefix);

                    if (isCustom)
                    {
                        var size = TextRenderer.MeasureText(g, item.Title, Font);
                        // Gaps of 2 px keep the lines off the text; with Left 0, Width 100 and
                        // text 40 wide, left is 0 + 30 - 2 = 28 and right is 100 - 30 + 2 = 72, so
                        // lines run 0..28 and 72..100 at half height.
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

        #endregion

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
