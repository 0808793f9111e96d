/*
 * Edits a facility's list of behaviour interventions: the grid lists every entry, and the code,
 * description, med and prompt fields above it edit the selected row or a pending new one. On load
 * it takes the list from the main form's current ALC and binds it to the grid. The editor
 * control's New, Save, Delete and Cancel buttons drive the edits, and Save and Delete apply and
 * save the whole list, then rebind. Two fields carry state between handlers: _itemNew marks an
 * unsaved new entry, and _loading suppresses the prompt checkbox handler while DisplayItem fills
 * the fields. ToggleButtons recomputes which fields and buttons are enabled after every change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.UserControls
{
    public partial class InterventionsControl : BaseControl
    {
        /// <summary>
        /// The list is edited and saved as one object, and Save returns a new instance that
        /// replaces this reference.
        /// </summary>
        private Interventions _itemList;
        /// <summary>
        /// Set only while a new entry is being typed; the entry is not in _itemList until Save adds
        /// it through the list.
        /// </summary>
        private Intervention _itemNew;
        private AssistedLivingCenter _alc;
        /// <summary>
        /// True only inside DisplayItem, so values copied from an item do not count as user edits
        /// of the prompt box.
        /// </summary>
        private bool _loading;

        public InterventionsControl()
        {
            InitializeComponent();
            // Columns are added once here, before OnLoad binds data; because AutoGenerateColumns
            // is off, only these columns appear.
            InitGridView();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a main form instance, _alc and _itemList stay null and the grid is bound to
            // null.
            if (MainForm.CurrentInstance != null)
            {
                _alc = MainForm.CurrentInstance.ALC;
                _itemList = _alc.GetInterventions();
            }
            BindDataList();
            ToggleButtons();
        }

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            _itemNew = new Intervention();
            DisplayItem(_itemNew);
            ToggleButtons();
            txtCode.Focus();
        }

        private void OnSaveButton_Click(object sender, EventArgs e)
        {
            // A pending new entry takes precedence over the grid's current row.
            var item = _itemNew ?? GetSelectedItem();

            // Changes to an existing entry need confirmation because they reach historical data; a
            // new entry skips the prompt.
            if ((item == null || !item.IsNew) && MessageBoxYesNo.ShowMessageBox("",
                "These changes will affect all historical data. Continue?", ParentForm) !=
                DialogResult.Yes)
            {
                return;
            }

            // A description match is rejected only when IsMed and Prompt also match and the GUID
            // differs, so the same name with a different med flag is accepted.
            Intervention existingItem = _itemList[description.Text];
            if (existingItem != null &&
                existingItem.IsMed == rbIsAMed.Checked &&
                existingItem.Prompt == chkPrompt.Checked &&
                existingItem.GUID != item.GUID)
            {
                throw new Objects.Utils.InformationalException("Intervention with the same name already exists");
            }
            
            if (string.IsNullOrEmpty(txtCode.Text) || string.IsNullOrEmpty(description.Text))
            {
                throw new Objects.Utils.InformationalException("You must enter a valid Code and Description.");   
            }

            // The entry's own code maps to its own GUID, so re-saving an unchanged code passes
            // this check.
            var code = _itemList.GetByCode(txtCode.Text);
            if (code != null &&
                code.GUID != item.GUID)
            {
                throw new Objects.Utils.InformationalException("Code '" + txtCode.Text + "' Already in use.");
            }

            // New entries are created through the list from the field values; existing entries are
            // changed in place.
            if (item.IsNew)
            {
                _itemList.Add(txtCode.Text, description.Text, rbIsAMed.Checked, chkPrompt.Checked);
            }
            else
            {
                item.Description = description.Text;
                item.Code = txtCode.Text;
                item.IsMed = rbIsAMed.Checked;
                item.Prompt = chkPrompt.Checked;
            }

            if (_itemList.IsSavable)
            {
                _itemList.ApplyEdit();
                _itemList = _itemList.Save();
                BindDataList();
                // Cleared only after a successful save, so a failed save leaves new-entry mode
                // active.
                _itemNew = null;
            }
            else
            {
                // The entry just added is removed again by its code, while edits to an existing
                // entry stay in the list unsaved.
                if (item.IsNew)
                {
                    _itemList.Remove(_itemList.GetByCode(txtCode.Text));
                }
                MessageBoxOK.ShowObjectCannotBeSaved("Intervention List", ParentForm);
            }

            ToggleButtons();

        }

        /// <summary>
        /// Applies, saves and rebinds the list, the same sequence save and delete run inline.
        /// </summary>
        private void SaveList()
        {
            if (_itemList.IsSavable)
            {
                _itemList.ApplyEdit();
                _itemList = _itemList.Save();
                BindDataList();
                _itemNew = null;
            }
            else
            {
                MessageBoxOK.ShowObjectCannotBeSaved("Intervention List", ParentForm);
            }
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            if (MessageBoxYesNo.ShowMessageBox("",
                "These changes will affect all historical data. Continue?", ParentForm) ==
                DialogResult.Yes)
            {
                var item = GetSelectedItem();
                if (item == null) return;
                try
                {
                    // Any exception from removing or saving is reported as the entry being in use,
                    // and the list is reloaded from the ALC so the pending removal is dropped.
                    _itemList.Remove(item);
                    if (_itemList.IsSavable)
                    {
                        _itemList.ApplyEdit();
                        _itemList = _itemList.Save();
                        BindDataList();
                        _itemNew = null;
                    }
                    else
                    {
                        MessageBoxOK.ShowObjectCannotBeSaved("Intervention List", ParentForm);
                    }
                }
                catch (Exception)
                {
                    MessageBoxOK.ShowMessageBox("Intervention List", "This intervention is in use. You cannot remove it.",
                        MainForm.CurrentInstance);
                    _itemList = _alc.GetInterventions();
                    BindDataList();
                }
                ToggleButtons();
            }

        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            _itemNew = null;
            // Reuses the row-change handler with nulls to redisplay the current row, or blank
            // fields when none is current.
            GridListCurrentRowChanged(null, null);
            ToggleButtons();
        }

        private void DescriptionTextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void ChkItemCheckedChanged(object sender, EventArgs e)
        {
            // Enables Save directly, because ToggleButtons does not compare Prompt when deciding
            // whether data changed.
            if (!_loading)
                editorControl.SaveButtonEnable = true;
        }

        private void GridListCurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            var selected = GetSelectedItem();
            if (selected != null)
            {
                // Selecting a real row leaves new-entry mode.
                _itemNew = null;
            }
            DisplayItem(selected);
            ToggleButtons();
        }

        /// <summary>
        /// Bind the intervention list to the grid
        /// </summary>
        private void BindDataList()
        {
            // Setting null first makes the grid rebind even when the same list instance is
            // assigned again.
            gridList.MasterTemplate.DataSource = null;
            gridList.MasterTemplate.DataSource = _itemList;
            // A behavior order's intervention boxes read the facility's list kept in the data cache;
            // after a save or delete they read it again.
            DataCache.ClearType<Objects.ReadOnly.Facility.InterventionList>();
            DeSelectCurrentRow();
            gridList.Update();
            gridList.Show();
        }

        private void DeSelectCurrentRow()
        {
            // Guarded so an empty grid or no current row leaves the fields untouched.
            if (gridList.CurrentRow != null && gridList.Rows.Count > 0)
            {
                gridList.CurrentRow.IsCurrent = false;
                description.Text = "";
            }
        }

        private void InitGridView()
        {
            gridList.AddGridTextColumn(typeof(string), "Code", "Code", 50, true);
            gridList.AddGridTextColumn(typeof(string), "Description", "Description", 325, true);
            // The grid shows the IsMedX and PromptX properties rather than IsMed and Prompt.
            gridList.AddGridTextColumn(typeof(string), "IsMedX", "Is Med?", 70, true);
            gridList.AddGridTextColumn(typeof(string), "PromptX", "Prompt for Med?", 100, true);
            var s = new SortDescriptor { PropertyName = "Code", Direction = ListSortDirection.Ascending };
            gridList.MasterTemplate.SortDescriptors.Add(s);

        }

        /// <summary>
        /// Initialize buttons based on the current state of the item
        /// </summary> 
        private void ToggleButtons()
        {
            // Three states follow: a selected row, a pending new entry, or nothing selected.
            var item = GetSelectedItem();

            if (item != null)
            {
                description.Enabled = true;
                txtCode.Enabled = true;
                // Example: selected entry has code "AB" and the user types "AC"; dataChanged is
                // true, both fields are non-empty, so Save and Cancel are enabled.
                var dataChanged = item.IsNew || 
                                description.Text != item.Description || 
                                txtCode.Text != item.Code || 
                                (rbIsAMed.Checked != item.IsMed);
                var isSavable = !String.IsNullOrEmpty(description.Text) && txtCode.Text.Length > 0;

                editorControl.SaveButtonEnable = isSavable && dataChanged;
                // New stays disabled while the current entry is unsaved.
                editorControl.NewButtonEnable = !item.IsNew;
                editorControl.DeleteButtonEnable = true;
                editorControl.CancelButtonEnable = dataChanged;
                description.Enabled = true;
            }
                
            else if (_itemNew != null)
            {
                description.Enabled = true;
                txtCode.Enabled = true;
                // Save is enabled even with empty fields; OnSaveButton_Click rejects an empty code
                // or description.
                editorControl.SaveButtonEnable = true;
                editorControl.NewButtonEnable = false;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = true;
                description.Enabled = true;
            }
            else
            {
                // Empty, not null: Mono's text box raises TextChanged for null over "", which calls this again.
                description.Text = "";
                description.Enabled = false;
                txtCode.Enabled = false;
                txtCode.Text = "";
                editorControl.SaveButtonEnable = false;
                editorControl.DeleteButtonEnable = false;
                editorControl.CancelButtonEnable = false;
                editorControl.NewButtonEnable = true;
            }
            // Prompt applies only to meds: when "Is a Med" is not checked the box is disabled and
            // cleared.
            chkPrompt.Enabled = rbIsAMed.Checked;
            if (!rbIsAMed.Checked) chkPrompt.Checked = false;
        }

        /// <summary>
        /// Display the fields of the selected item
        /// </summary>
        private void DisplayItem(Intervention item)
        {
            try
            {
                // Set inside try so the finally block resets it even if a field setter throws.
                _loading = true;
                if (item != null)
                {
                    txtCode.Text = item.Code;
                    description.Text = item.Description;
                    // Checking one radio button clears the other, which raises
                    // rbIsAMed_CheckedChanged and so ToggleButtons.
                    if (item.IsMed)
                    {
                        rbIsAMed.Checked = true;
                    }
                    else
                    {
                        rbIsNotAMed.Checked = true;
                    }
                    chkPrompt.Checked = item.Prompt;
                }
                else
                {
                    description.Text = "";
                    txtCode.Text = "";
                    // With no item the fields show a blank entry that is not a med.
                    rbIsNotAMed.Checked = true;
                }
            }
            finally
            {
                _loading = false;
            }
        }


        /// <summary>
        /// Return the currently selected Intervention
        /// </summary>
        private Intervention GetSelectedItem()
        {
            // Returns null when no row is current or the bound item is not an Intervention.
            return (gridList.CurrentRow != null && gridList.CurrentRow.DataBoundItem != null) ?
                gridList.CurrentRow.DataBoundItem as Intervention : null;
        }

        /// <summary>
        /// The designer wires this to both the code and the description box, so each keystroke in
        /// either recomputes the buttons.
        /// </summary>
        private void description_TextChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }

        private void rbIsAMed_CheckedChanged(object sender, EventArgs e)
        {
            ToggleButtons();
        }
    }

}
