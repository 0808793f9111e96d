/*
 * Builds its inputs in code, as a two-column table inside the base editor's panel: a title always,
 * and, when built with entry types, a type list, a multi-line box of list values and a free-text
 * check box. InitializeControls copies the entity into the inputs, IsDataFilledCorrectly returns
 * an error message or null, and UpdateEntity writes the inputs back. Combo index k stands for
 * EntryTypes[k], so the array's order is the order shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Editors
{
    /// <summary>
    /// Adds or edits a face sheet field: its title and, for custom info fields, how it is answered
    /// (short or long text, Y/N, or a list whose choices are entered one per line).
    /// </summary>
    public class FaceSheetFieldEditor : BaseTypeEditor
    {
        /// <summary>
        /// SelectedType and InitializeControls index this array by combo position, so reordering it
        /// reorders the choices without breaking the mapping.
        /// </summary>
        private static readonly FaceSheetFieldType[] EntryTypes =
            { FaceSheetFieldType.ShortText, FaceSheetFieldType.LongText, FaceSheetFieldType.YesNo, FaceSheetFieldType.List };

        private readonly bool _withEntryType;
        private readonly TextBox tbTitle = new TextBox { Width = 250 };
        private readonly ComboBox cbType = new ComboBox { Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox tbValues = new TextBox { Width = 250, Height = 80, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private readonly CheckBox chkFreeText = new CheckBox { Text = "Allow free text", AutoSize = true };

        public FaceSheetFieldEditor(bool withEntryType)
        {
            _withEntryType = withEntryType;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Title", AutoSize = true }, 0, 0);
            layout.Controls.Add(tbTitle, 1, 0);
            if (_withEntryType)
            {
                // The items are added in EntryTypes order so each combo index lines up with its
                // type.
                cbType.Items.AddRange(EntryTypes.Select(t => (object)FaceSheetFieldTypeHelper.Model2HumanReadable(t, "List")).ToArray());
                // The values box and the free-text box are enabled only while List is selected.
                // This also runs when InitializeControls first sets SelectedIndex from -1, so the
                // boxes start in the right state.
                cbType.SelectedIndexChanged += (s, e) => tbValues.Enabled = chkFreeText.Enabled = SelectedType == FaceSheetFieldType.List;
                layout.Controls.Add(new Label { Text = "Type", AutoSize = true }, 0, 1);
                layout.Controls.Add(cbType, 1, 1);
                layout.Controls.Add(new Label { Text = "List values (one per line)", AutoSize = true }, 0, 2);
                layout.Controls.Add(tbValues, 1, 2);
                layout.Controls.Add(chkFreeText, 1, 3);
                // The form grows for the extra rows; without entry types it keeps the base height.
                Height += 130;
            }
            pnlControls.Controls.Add(layout);
        }

        private FaceSheetFieldType SelectedType
        {
            // With nothing selected the type reads as ShortText, the same default a new field
            // gets.
            get { return cbType.SelectedIndex < 0 ? FaceSheetFieldType.ShortText : EntryTypes[cbType.SelectedIndex]; }
        }

        private string[] ListValues
        {
            // Lines are trimmed and blank ones dropped, so the lines "a", "", " b " give ["a",
            // "b"].
            get { return tbValues.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray(); }
        }

        protected override void InitializeControls()
        {
            tbTitle.MaxLength = Entity.TitleMaxLenght;
            tbTitle.Text = Entity.Title;
            if (_withEntryType)
            {
                // A new field starts as short text.
                int index = Array.IndexOf(EntryTypes, Entity.DataEntryType);
                cbType.SelectedIndex = index < 0 ? 0 : index;
                // Stored values are split on the helper's separator, dropping empty pieces, and
                // shown one per line; a null list gives an empty box.
                tbValues.Lines = (Entity.ValueList ?? string.Empty).Split(new[] { FaceSheetFieldTypeHelper.PossibleValuesSplitter }, StringSplitOptions.RemoveEmptyEntries);
                chkFreeText.Checked = Entity.AllowFreeText;
            }
        }

        protected override string IsDataFilledCorrectly()
        {
            if (string.IsNullOrWhiteSpace(tbTitle.Text))
                return "Please enter the field's title.";
            // Only a List needs values, and lines holding only spaces don't count because
            // ListValues drops them.
            if (_withEntryType && SelectedType == FaceSheetFieldType.List && ListValues.Length == 0)
                return "Please enter the values of the list, one per line.";
            return null;
        }

        protected override void UpdateEntity()
        {
            Entity.Title = tbTitle.Text.Trim();
            if (_withEntryType)
            {
                bool isList = SelectedType == FaceSheetFieldType.List;
                Entity.DataEntryType = SelectedType;
                // Non-list types store no values and no free text, so list data left from an
                // earlier type is cleared.
                Entity.ValueList = isList ? string.Join(FaceSheetFieldTypeHelper.PossibleValuesSplitter, ListValues) : null;
                Entity.AllowFreeText = isList && chkFreeText.Checked;
            }
        }
    }
}
