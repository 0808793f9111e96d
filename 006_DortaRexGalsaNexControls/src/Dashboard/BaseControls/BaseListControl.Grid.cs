using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls
{
    public abstract partial class BaseListControl<TList, TEntity>
    {
        /// <summary>
        /// Adds the list's columns, sorting and grouping to the grid made by InitializeComponent.
        /// </summary>
        protected abstract void InitializeGridView(RadGridView gridView);

        /// <summary>
        /// The texts of an entity that the word-wrapped columns show; the tallest of them sets the
        /// height of its row.
        /// </summary>
        protected abstract IList<string> GetValues(TEntity entity);

        /// <summary>
        /// With word-wrapped columns, a row is made as tall as its longest text needs in the
        /// narrowest of those columns, plus AdditionalHeight; it never gets lower than the grid's
        /// row height.
        /// </summary>
        private void OnGridRowFormatting(object sender, RowFormattingEventArgs e)
        {
            var row = e.RowElement.RowInfo;
            var entity = row == null ? null : row.DataBoundItem as TEntity;
            if (entity == null || !HasWordWrapColumns)
            {
                return;
            }

            int width = gridView.Columns.Where(c => c.WrapText).Min(c => c.Width);
            int height = gridView.TableElement.RowHeight;
            foreach (string value in GetValues(entity).Where(v => !string.IsNullOrEmpty(v)))
            {
                Size size = TextRenderer.MeasureText(value, gridView.Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak);
                height = Math.Max(height, size.Height + AdditionalHeight);
            }

            if (row.Height != height)
            {
                row.Height = height;
            }
        }

        /// <summary>
        /// Tells OnEntitySelected the entity of the current row (default when the current row holds
        /// none), except while DataSource is rebinding the grid: the setter tells it once afterwards.
        /// </summary>
        private void OnSelectedOrderChanged(object sender, EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            var row = gridView.CurrentRow;
            OnEntitySelected(row == null ? default(TEntity) : row.DataBoundItem as TEntity);
        }
    }
}
