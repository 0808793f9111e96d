using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Classes;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    /// <summary>
    /// One section of a resident's face sheet: a caption and one child control per field of the
    /// facility's definition, laid out ColumnsCount to a row (a child that takes a whole row gets
    /// one). Each child edits the resident's entity of its field; a field without one gets a new
    /// entity, which is stored only when something was entered.
    /// </summary>
    public abstract class BaseControlsListControl<TList, TEntity> : UserControl
        where TList : BusinessListBase<TList, TEntity>, IFaceSheetItemsList<TEntity>
        where TEntity : BusinessBase<TEntity>, IFaceSheetItem
    {
        private readonly Label _lblCaption;
        private readonly TableLayoutPanel _tlpFields;
        private readonly List<KeyValuePair<FaceSheetField, IFaceSheetControl<TEntity>>> _children =
            new List<KeyValuePair<FaceSheetField, IFaceSheetControl<TEntity>>>();
        private Guid _patientGuid;
        private TList _data;

        protected BaseControlsListControl()
        {
            _lblCaption = new Label
            {
                AutoSize = true,
                Dock = DockStyle.Top,
                Font = new Font(Font, FontStyle.Bold),
                Padding = new Padding(0, 3, 0, 3),
                Text = GetCaption()
            };
            _tlpFields = new TableLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Top
            };
            Controls.Add(_tlpFields);
            Controls.Add(_lblCaption);
            // The section grows with its fields (the tab docks it at the top at a caption's height).
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        protected abstract string GetCaption();

        protected abstract IFaceSheetControl<TEntity> CreateChildControl(FaceSheetField field);

        protected abstract TList GetData(Guid patientGuid);

        protected virtual int ColumnsCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Creates the child controls for the facility's fields (in their order).
        /// </summary>
        public void Initialize(FaceSheetFields fields)
        {
            _tlpFields.SuspendLayout();
            _tlpFields.Controls.Clear();
            _children.Clear();
            _tlpFields.ColumnCount = ColumnsCount;
            _tlpFields.ColumnStyles.Clear();
            for (int i = 0; i < ColumnsCount; i++)
            {
                _tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / ColumnsCount));
            }

            int column = 0, row = 0;
            foreach (FaceSheetField field in fields ?? Enumerable.Empty<FaceSheetField>())
            {
                var child = CreateChildControl(field);
                var control = (Control)child;
                control.Dock = DockStyle.Fill;
                if (child.IsOneControlAtRow)
                {
                    if (column > 0)
                    {
                        row++;
                        column = 0;
                    }
                    _tlpFields.Controls.Add(control, 0, row);
                    _tlpFields.SetColumnSpan(control, ColumnsCount);
                    row++;
                }
                else
                {
                    _tlpFields.Controls.Add(control, column, row);
                    if (++column == ColumnsCount)
                    {
                        column = 0;
                        row++;
                    }
                }
                _children.Add(new KeyValuePair<FaceSheetField, IFaceSheetControl<TEntity>>(field, child));
            }
            _tlpFields.ResumeLayout();
        }

        /// <summary>
        /// Loads the resident's entities and shows each in the control of its field.
        /// </summary>
        public void SetPatient(Guid patientGuid)
        {
            _patientGuid = patientGuid;
            _data = GetData(patientGuid);
            BindChildren();
        }

        /// <summary>
        /// False when a child holds an invalid entry; every child marks its own.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool valid = true;
                foreach (var pair in _children)
                {
                    valid &= pair.Value.CheckDataCorrectness();
                }
                return valid;
            }
        }

        /// <summary>
        /// Writes the children back into their entities and stores the list; a new entity left
        /// empty is dropped instead.
        /// </summary>
        public void Save()
        {
            if (_data == null) return;

            foreach (var pair in _children)
            {
                pair.Value.UpdateContactData();
                if (pair.Value.IsEmpty() && pair.Value.Entity.IsNew)
                {
                    _data.Remove(pair.Value.Entity);
                }
            }
            _data = _data.Save();
            BindChildren();
        }

        /// <summary>
        /// Drops the entries and shows the resident's stored values again.
        /// </summary>
        public void Cancel()
        {
            if (_data == null) return;

            SetPatient(_patientGuid);
        }

        private void BindChildren()
        {
            if (_data == null) return;

            foreach (var pair in _children)
            {
                var entity = _data.FirstOrDefault(x => x.FieldGuid == pair.Key.Guid) ?? _data.Add(pair.Key);
                pair.Value.Initialize(entity);
            }
        }
    }
}
