/*
 * A generic user control that shows a typed read-only business list in a headerless, non-editable
 * RadGridView. Assigning DataSource binds the list and then calls the selection handler once. The
 * two ExcludeFromOrdersList overloads remove entities from the bound list while grid updates are
 * suspended, then either move the current row or raise OnEntitySelected with a default entity when
 * the list becomes empty. Sort and Group are empty virtual hooks for derived controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Dashboard.BaseControls 
{
    public partial class BaseListControl<TList, TEntity> : UserControl
        where TList : ValmenexHibernateROBusinessListBase<TList, TEntity>
        where TEntity : ReadOnlyBase<TEntity>
    {
        #region Constructor
        public BaseListControl()
        {
            this.InitializeComponent();         
            // Must follow InitializeComponent, because gridView is created there.
            InitializeGridView(gridView);
        }

        /// <summary>
        /// The empty default handler lets OnEntitySelected be raised without a null check when
        /// nothing is subscribed.
        /// </summary>
        public event Objects.Dashboard.EntitySelectedDelegate<TEntity> OnEntitySelected = delegate { };
        private const int AdditionalHeight = 7;
        #endregion

        #region Properties
        /// <summary>
        /// True only while the grid binds a new list; the finally resets it even if binding throws.
        /// </summary>
        private bool _isLoading;

        public TList DataSource
        {
            get
            {
                return (TList)this.gridView.MasterTemplate.DataSource;
            }
            set
            {
                try
                {
                    this._isLoading = true;
                    this.gridView.MasterTemplate.DataSource = value;
                }
                finally
                {
                    this._isLoading = false;
                }
                // Reached only when binding succeeded, so listeners react to the newly bound list.
                this.OnSelectedOrderChanged(this, new EventArgs());
            }
        }

        public virtual RadGridView Grid
        {
            get { return this.gridView; }
        }

        private bool? _hasWrapColumns;

        private bool HasWordWrapColumns
        {
            get
            {
                // Computed once and cached; with three columns where only the second has WrapText,
                // the result is false, then true, then true. Columns added after the first read
                // are not counted.
                if (!_hasWrapColumns.HasValue)
                {
                    this._hasWrapColumns = false;
                    foreach (GridViewColumn col in this.gridView.Columns)
                    {
                        this._hasWrapColumns = this._hasWrapColumns.Value || col.WrapText;
                    }
                }
                return this._hasWrapColumns.Value;
            }
        }
        #endregion

        #region Data Exclusion Operations
        /// <summary>
        /// Returns true if at least one entity was removed; a null list returns false without
        /// touching the grid.
        /// </summary>
        internal bool ExcludeFromOrdersList(IList<TEntity> entities)
        {
            if (entities == null)
            {
                return false;
            }
            try
            {
                this.Grid.SuspendUpdate();
                bool updated = false;
                foreach (TEntity entity in entities)
                {
                    // The non-short-circuit |= tries every entity: for [a, b] where only b is in
                    // the list, the sequence is false, then true.
                    updated |= this.DataSource.Remove(entity);
                }
                if (updated)
                {
                    if (this.DataSource.Count == 0)
                    {
                        OnEntitySelected(default(TEntity));
                    }
                    else
                    {
                        // After a removal the first row becomes current, whatever row was current
                        // before.
                        this.Grid.CurrentRow = this.Grid.Rows[0];
                        this.Grid.CurrentRow.EnsureVisible();
                    }
                    return true;
                }
            }
            finally
            {
                // Pairs with SuspendUpdate on every exit path, including the early returns.
                this.Grid.ResumeUpdate();                
            }
            return false;
        }

        /// <summary>
        /// Current entity is excluded from list intentialy
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        internal bool ExcludeFromOrdersList(TEntity entity)
        {
            if (entity == null)
            {
                return false;
            }
            
            // validing current selection
            int currentRowPosition = -1;
            GridViewRowInfo rowInfoByPosition;
            // Compares by reference, so the position is remembered only when the removed entity is
            // the current row's bound item.
            if (this.Grid.CurrentRow != null && this.Grid.CurrentRow.DataBoundItem == entity)
            {
                rowInfoByPosition = DortaRex.GalsaNex.Controls.Util.DataGridViewHelper.GetNextRow(this.Grid, this.Grid.CurrentRow, true, true);
                // The index is taken before removal, while the row still exists.
                currentRowPosition = DortaRex.GalsaNex.Controls.Util.DataGridViewHelper.IndexOfRow(this.Grid.CurrentRow, this.Grid);
            }
            
            try
            {
                this.Grid.SuspendUpdate();
                if (this.DataSource.Remove(entity))
                {
                    if (this.DataSource.Count == 0)
                    {
                        OnEntitySelected(default(TEntity));
                    }
                    else
                    {
                        // validing current selection
                        if (currentRowPosition >= 0)
                        {
                            // After removal, the row that followed the removed one sits at the
                            // same index; removing the row at index 2 makes the former index 3 the
                            // new current row.
                            rowInfoByPosition = DortaRex.GalsaNex.Controls.Util.DataGridViewHelper.GetRowByIndex(this.Grid, currentRowPosition);
                            if (rowInfoByPosition != null)
                            {
                                if (rowInfoByPosition.DataBoundItem == null)
                                {
                                    // A row without a bound item is skipped in favour of the next
                                    // row.
                                    rowInfoByPosition = DortaRex.GalsaNex.Controls.Util.DataGridViewHelper.GetNextRow(this.Grid, rowInfoByPosition, true, true);
                                }
                                if (rowInfoByPosition != null)
                                {
                                    this.Grid.CurrentRow = rowInfoByPosition;
                                    rowInfoByPosition.EnsureVisible();
                                }
                            }
                        }
                        // Processes pending window messages before returning while updates are
                        // still suspended.
                        Application.DoEvents();
                    }
                    return true;
                }
            }
            finally
            {
                this.Grid.ResumeUpdate();                
            }
            return false;
        }

        #endregion

        #region Data Control
        /// <summary>
        /// No-op by default; derived controls override Sort and Group.
        /// </summary>
        public virtual void Sort(Sorting sorting)
        {
        }

        public virtual void Group(Grouping grouping)
        {
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private RadGridView gridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, uses cell selection and does not auto-generate columns, so it
        /// shows only columns that are added explicitly; RowFormatting and SelectionChanged are
        /// wired to handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView = new RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.EnableKeyMap = true;
            this.gridView.Dock = DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.MasterTemplate.SelectionMode = GridViewSelectionMode.CellSelect;
            this.gridView.SelectionMode = GridViewSelectionMode.CellSelect;
            this.gridView.MasterTemplate.AllowAddNewRow = false;
            this.gridView.MasterTemplate.AllowAutoSizeColumns = false;
            this.gridView.MasterTemplate.AllowDeleteRow = false;
            this.gridView.MasterTemplate.AllowEditRow = false;
            this.gridView.MasterTemplate.AllowMultiColumnSorting = false;
            this.gridView.MasterTemplate.AutoExpandGroups = true;
            this.gridView.MasterTemplate.AutoGenerateColumns = false;
            this.gridView.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gridView.MasterTemplate.ShowColumnHeaders = false;
            this.gridView.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridView.Name = "gridView";
            this.gridView.ShowGroupPanel = false;
            this.gridView.StandardTab = true;
            this.gridView.RowFormatting += new RowFormattingEventHandler(this.OnGridRowFormatting);
            this.gridView.SelectionChanged += new EventHandler(this.OnSelectedOrderChanged);
            // 
            // BaseListControl
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridView);
            this.Name = "BaseListControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
