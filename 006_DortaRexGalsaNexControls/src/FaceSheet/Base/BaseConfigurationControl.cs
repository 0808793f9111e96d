/*
 * An abstract WinForms control that shows a business list in a Telerik grid and lets the user add,
 * edit, delete and reorder its items. Subclasses supply the grid setup, the list, the editor
 * dialog, new entities, the sort order and the reorder rule through the abstract members. Each
 * button handler suspends grid updates, changes the list through a subclass hook or a modal
 * editor, saves the whole list, and rebinds the grid to the list that Save returns. It then
 * selects a row again by matching bound items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    public abstract partial class BaseConfigurationControl<TList, TEntity> : UserControl
        where TList : BusinessListBase<TList, TEntity>
        where TEntity : BusinessBase<TEntity>
    {
        /// <summary>
        /// InitializeGrid and LoadData run from the base constructor, before the body of a subclass
        /// constructor, so they cannot rely on anything that body sets.
        /// </summary>
        protected BaseConfigurationControl()
        {
            InitializeComponent();
            InitializeGrid(gridConfig);
            DataSource = LoadData();
        }

        public string Caption
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor),typeof(System.Drawing.Design.UITypeEditor))]
        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        protected abstract void InitializeGrid(RadGridView grid);

        protected abstract TList LoadData();

        protected abstract IEditorView<TEntity> CreateEditor();

        protected abstract void ChangeSequenceOrder(TEntity first, TEntity second);

        protected abstract TEntity CreateNew();

        protected abstract IList<TEntity> GetSordetList();

        protected abstract bool PromtUserEntityWillBeDelete(TEntity entity);

        /// <summary>
        /// Reads the list back from the grid's master template instead of a field; the setter is
        /// private, so only the handlers below rebind the grid after a save.
        /// </summary>
        protected TList DataSource
        {
            get { return (TList)gridConfig.MasterTemplate.DataSource; }
            private set { gridConfig.MasterTemplate.DataSource = value; }
        }

        /// <summary>
        /// Position comes from GetSordetList, not from grid row order; null when the selection is
        /// first (index 0) or not in the list (-1), e.g. index 2 gives list[1].
        /// </summary>
        protected TEntity PreviousItem
        {
            get
            {
                var list = GetSordetList();
                var index = list.IndexOf(SelectedItem);
                return index <= 0 ? null : list[index - 1];
            }
        }

        /// <summary>
        /// Null when the selection is missing or last: with Count 3 and index 2, 2 &gt;= 2 gives
        /// null.
        /// </summary>
        protected TEntity NextItem
        {
            get
            {
                var list = GetSordetList();
                var index = list.IndexOf(SelectedItem);
                return index == -1 || index >= list.Count - 1 ? null : list[index + 1];
            }
        }

        /// <summary>
        /// Linear scan comparing each row's bound item with Equals, used to select a row again
        /// after rebinding; returns null when no row matches.
        /// </summary>
        private GridViewRowInfo GetRow(TEntity entity)
        {
            foreach (var row in gridConfig.Rows)
            {
                if (row.DataBoundItem.Equals(entity))
                {
                    return row;
                }
            }
            return null;
        }

        private void OnUpButtonClick(object sender, EventArgs e)
        {
            var current = SelectedItem;
            var prev = PreviousItem;
            if (current != null && PreviousItem != null)
            {
                try
                {
                    gridConfig.SuspendUpdate();

                    // Arguments go earlier item first, so moving up passes (previous, current)
                    // while moving down passes (current, next).
                    ChangeSequenceOrder(prev, current);      

                    // Save returns the list to keep using, so the grid is rebound to that result
                    // before the row is looked up.
                    DataSource = DataSource.Save();

                    gridConfig.CurrentRow = GetRow(current);
                    gridConfig.CurrentRow.EnsureVisible();
                }
                finally
                {
                    gridConfig.ResumeUpdate();
                }
            }
        }

        private void OnDownButtonClick(object sender, EventArgs e)
        {
            var current = SelectedItem;
            var next = NextItem;
            if (current != null && next != null)
            {
                try
                {
                    gridConfig.SuspendUpdate();

                    ChangeSequenceOrder(current, next);      

                    DataSource = DataSource.Save();

                    gridConfig.CurrentRow = GetRow(current);
                    gridConfig.CurrentRow.EnsureVisible();
                }
                finally
                {
                    gridConfig.ResumeUpdate();
                }
            }
        }

        /// <summary>
        /// The editor is shown before updates are suspended; on OK the list is saved and the last
        /// row is selected, otherwise the new entity is removed from DataSource.
        /// </summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            var editor = CreateEditor();
            var entity = CreateNew();
            var result = editor.ShowModal(entity);
            try
            {
                gridConfig.SuspendUpdate();
                if (result == DialogResult.OK)
                {
                    ((IUndoableObject)entity).CopyState();
                    DataSource = DataSource.Save();
                    gridConfig.CurrentRow = gridConfig.Rows[gridConfig.Rows.Count - 1];
                    gridConfig.CurrentRow.EnsureVisible();
                }
                else
                {
                    DataSource.Remove(entity);
                }
            }
            finally
            {
                gridConfig.ResumeUpdate();
            }
        }

        /// <summary>
        /// Asks the subclass to confirm first; after the save the first row is selected, or no row
        /// when the list is now empty.
        /// </summary>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            var entity = SelectedItem;
            if (entity != null && PromtUserEntityWillBeDelete(entity))
            {
                try
                {
                    gridConfig.SuspendUpdate();

                    DataSource.Remove(entity);
                    DataSource = DataSource.Save();

                    gridConfig.CurrentRow = gridConfig.Rows.Count > 0 ? gridConfig.Rows[0] : null;
                    if (gridConfig.CurrentRow != null)
                    {
                        gridConfig.CurrentRow.EnsureVisible();
                    }
                }
                finally
                {
                    gridConfig.ResumeUpdate();
                }
            }
        }

        /// <summary>
        /// The editor changes the selected entity in place; OK saves the list and selects its row
        /// again, and any other result calls CancelEdit to undo the editor's changes.
        /// </summary>
        private void RenameButtonClick(object sender, EventArgs e)
        {
            var entity = SelectedItem;
            if (entity != null)
            {
                var result = CreateEditor().ShowModal(entity);
                try
                {
                    gridConfig.SuspendUpdate();
                    if (result == DialogResult.OK)
                    {
                        DataSource = DataSource.Save();
                        gridConfig.CurrentRow = GetRow(entity);
                        gridConfig.CurrentRow.EnsureVisible();
                    }
                    else
                    {
                        entity.CancelEdit();
                    }
                }
                finally
                {
                    gridConfig.ResumeUpdate();
                }
            }
        }
    }
}
