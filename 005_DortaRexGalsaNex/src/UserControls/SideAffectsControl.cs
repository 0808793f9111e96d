using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.UserControls
{
    /// <summary>
    /// The facility's list of side effects (number and description) that results may record:
    /// New starts an entry, Save stores the edited or new entry, Delete removes the selected one.
    /// The list is saved as a whole, as the facility's other drop-down lists are.
    /// </summary>
    public class SideAffectsControl : BaseControl
    {
        private readonly ListBox lbSideEffects;
        private readonly NumericUpDown udNumber;
        private readonly TextBox tbDescription;
        private readonly Button btnNew;
        private readonly Button btnSave;
        private readonly Button btnDelete;
        private SideEffects _sideEffects;
        private SideEffect _current;

        public SideAffectsControl()
        {
            // Its height fits the panel as it is now, so the bottom anchor keeps it inside the screen as the panel grows;
            // a side effect wider than the list is scrolled to.
            lbSideEffects = new ListBox { Location = new Point(8, 8), Size = new Size(300, radPanel1.ClientSize.Height - 16), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom, HorizontalScrollbar = true };
            udNumber = new NumericUpDown { Location = new Point(410, 8), Size = new Size(80, 22), Maximum = 9999 };
            tbDescription = new TextBox { Location = new Point(410, 38), Size = new Size(260, 22) };
            btnNew = new Button { Text = "New", Location = new Point(410, 72), Size = new Size(80, 28) };
            btnSave = new Button { Text = "Save", Location = new Point(500, 72), Size = new Size(80, 28) };
            btnDelete = new Button { Text = "Delete", Location = new Point(590, 72), Size = new Size(80, 28) };
            radPanel1.Controls.AddRange(new Control[]
            {
                lbSideEffects,
                new Label { Text = "Number:", Location = new Point(320, 11), AutoSize = true }, udNumber,
                new Label { Text = "Side Effect:", Location = new Point(320, 41), AutoSize = true }, tbDescription,
                btnNew, btnSave, btnDelete
            });
            lbSideEffects.SelectedIndexChanged += (s, e) => Edit(lbSideEffects.SelectedItem as SideEffect);
            udNumber.ValueChanged += (s, e) => ToggleButtons();
            tbDescription.TextChanged += (s, e) => ToggleButtons();
            btnNew.Click += (s, e) => Edit(null);
            btnSave.Click += OnSaveClick;
            btnDelete.Click += OnDeleteClick;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Forms.MainForm.CurrentInstance != null)
            {
                _sideEffects = Forms.MainForm.CurrentInstance.ALC.GetSideEffects();
                BindList();
            }
            Edit(null);
        }

        private void BindList()
        {
            FillObjectListBox(_sideEffects.OrderBy(s => s.Number).ThenBy(s => s.Description), lbSideEffects);
        }

        private void Edit(SideEffect sideEffect)
        {
            _current = sideEffect;
            // A new entry is offered the number after the highest, within the box's range (after 9999 the box offers 9999 again).
            udNumber.Value = sideEffect?.Number ?? (_sideEffects != null && _sideEffects.Count > 0 ? Math.Min(_sideEffects.Max(s => s.Number) + 1, (int)udNumber.Maximum) : 1);
            tbDescription.Text = sideEffect?.Description ?? string.Empty;
            ToggleButtons();
        }

        private void ToggleButtons()
        {
            // As the facility's other lists: Save once the entry is new or its number or text differs from the stored one.
            btnSave.Enabled = _sideEffects != null && tbDescription.Text.Trim().Length > 0
                && (_current == null || _current.Number != udNumber.Value || _current.Description != tbDescription.Text.Trim());
            btnDelete.Enabled = _current != null;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            var sideEffect = _current ?? _sideEffects.AddWithTitle(tbDescription.Text.Trim());
            sideEffect.Number = (int)udNumber.Value;
            sideEffect.Description = tbDescription.Text.Trim();
            Save();
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (_current == null)
                return;
            _sideEffects.Remove(_current);
            Save();
        }

        private void Save()
        {
            _sideEffects.ApplyEdit();
            if (!_sideEffects.IsSavable)
            {
                MessageBoxOK.ShowObjectCannotBeSaved("Side Effects", ParentForm);
                return;
            }
            _sideEffects = _sideEffects.Save();
            // The med pass's side effect boxes read the facility's list kept in the data cache; after a save they read it again.
            global::DortaRex.GalsaNex.Controls.Util.DataCache.ClearType<Objects.ReadOnly.Facility.SideEffectList>();
            BindList();
            Edit(null);
        }
    }
}
