/*
 * Edits a list-type face-sheet field with a combo box whose items come from the field's
 * pipe-separated ValueList. AllowFreeText chooses between an editable drop-down and a fixed list.
 * A stored value that is missing from the list is appended so it can still be shown selected. With
 * a fixed list and no stored value, a placeholder item is put first, and Value maps that
 * placeholder to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.FaceSheet.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile.CustomFieldType
{

    public class ListControl : BaseFieldTypeControl
    {
        /// <summary>
        /// Placeholder shown only in fixed-list mode when nothing is stored; Value treats it as no
        /// selection.
        /// </summary>
        private const string SelectItemTemplate = "- Select -";
        private readonly ComboBox _cbValues;

        public ListControl(FaceSheetField field)
            : base(field)
        {
            InitializeComponent();
            _cbValues = new ComboBox { Name = "cbValues", Width = 100 };
            PostInitialize();
        }

        protected override void InitializeControlsValues()
        {
            // Clearing first lets the values be reloaded without duplicating items.
            _cbValues.Items.Clear();
            _cbValues.DropDownStyle = Field.AllowFreeText ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (!string.IsNullOrEmpty(Field.ValueList))
            {
                // Empty pieces are dropped, so a ValueList of "A||B|" yields the items A and B.
                InitializeListValues(Field.ValueList.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries));
            }

            bool isFind = false;
            // Exact, case-sensitive comparison against each item's text.
            foreach (object item in _cbValues.Items)
            {

                if (item.ToString() == Entity.ItemValue)
                {
                    isFind = true;
                    break;
                }

            }

            // For example, items A and B with a stored value of C end up as A, B, C.
            if (!isFind && !string.IsNullOrEmpty(Entity.ItemValue))
            {
                _cbValues.Items.Add(Entity.ItemValue);
            }


            if (!string.IsNullOrEmpty(Entity.ItemValue))
            {
                _cbValues.SelectedItem = Entity.ItemValue;
            }
            else if (_cbValues.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                _cbValues.Items.Insert(0, SelectItemTemplate);
                _cbValues.SelectedIndex = 0;
            }
            else
            {

                // Reached only in free-text mode with a null or empty stored value, which leaves
                // the text empty.
                _cbValues.Text = Entity.ItemValue;

            }

        }

        protected override IEnumerable<Control> GetValuesControls()
        {
            return new List<Control> { _cbValues };
        }

        public override string Value
        {

            get
            {

                // In fixed-list mode only a real list item counts, and the placeholder or no
                // selection gives null. Free-text mode returns whatever is typed.
                if (_cbValues.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    if (_cbValues.SelectedItem != null && (string)_cbValues.SelectedItem != SelectItemTemplate)
                    {
                        return _cbValues.SelectedItem.ToString();
                    }

                    return null;
                }

                return _cbValues.Text;
            }
        }

        public override bool IsOneControlAtRow
        {
            get { return false; }
        }

        private void InitializeListValues(IEnumerable<string> values)
        {
            if (values != null)
            {
                foreach (string item in values)
                {
                    _cbValues.Items.Add(item);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ListControl
            // 
            this.Name = "ListControl";
            this.ResumeLayout(false);

        }
    }
}
