/*
 * Edits the facility's vital-sign definitions. A list view shows every vital from
 * ClientVitalSignsProvider, and the top panel edits the chosen or new vital's code, entry type,
 * numeric range or list of allowed values. The EditorControl toolbar raises New, Save, Cancel and
 * Delete events that work on the VitalSigns collection held in _vitalSigns, which LoadVitals fills
 * from the data cache. Save and Delete commit the collection, clear the cache and provider, and
 * reload so the list is rebuilt from fresh data. _isUpdating stops change handlers from treating
 * programmatic field fills as user edits, and _newVitalSignItem marks an unsaved new vital.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.UI;

#endregion

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    public class VitalSignsControl : UserControl
    {
        /// <summary>
        /// Set by OnNewButtonClicked through AddNew and cleared after save or cancel; while
        /// non-null it takes priority over the list selection in saving, text-change checks and
        /// ToggleButtons.
        /// </summary>
        private VitalSign _newVitalSignItem;
        /// <summary>
        /// True only while DisplayItem fills the fields; change handlers check it so a programmatic
        /// fill does not enable Save and Cancel.
        /// </summary>
        private bool _isUpdating;
        private VitalSigns _vitalSigns;
        /// <summary>
        /// Order must match the numeric values of VitalSign.VitalEntryType, because the array index
        /// is cast to the enum when saving and back to an index in DisplayItem; for example optList
        /// at index 3 saves entry type 3.
        /// </summary>
        private readonly RadioButton[] _typeButtons;
        private IContainer components;
        private ColumnHeader colType;
        private ColumnHeader colDetails;
        private Label lblCode;
        private Label lblExpandedText;
        private RadTextBox tbCode;
        private ColumnHeader colCode;
        private ListView listView;
        private RadioButton optList;
        private RadioButton optYesNo;
        private RadioButton optText;
        private RadioButton optNumber;
        private Panel pnlMinMax;
        private Label _lblMax;
        private Label _lblMin;
        private TextBox txtMaxValue;
        private TextBox txtMinValue;
        private Panel pnlValues;
        private RadGridView grdValues;
        private Label _lblValues;
        private RadButton btnMoveDown;
        private RadButton btnMoveUp;
        private GridViewTextBoxColumn gridViewTextBoxColumn1;
        private GridViewTextBoxColumn gridViewTextBoxColumn2;
        private EditorControl VitalsEditorControl;
        private Panel pnlTopPanel;
        private Panel pnlMainBottom;
        private Panel pnlLeftListMargin;

        /// <summary>
        /// Null when nothing is selected or the row's Tag is not a VitalSignDecorator; BindVitals
        /// stores each provider item in its row's Tag.
        /// </summary>
        private VitalSignDecorator SelectedItem =>
            listView.SelectedItems.Count > 0 && listView.SelectedItems[0].Tag != null
                ? listView.SelectedItems[0].Tag as VitalSignDecorator
                : null;

        public VitalSignsControl()
        {
            InitializeComponent();

            // Moves the values panel from its designer position to the same left edge as
            // pnlMinMax; OptTypeCheckedChanged shows at most one of the two.
            pnlValues.Left = 252;

            // Built after InitializeComponent, since the radio button fields are null until it
            // runs.
            _typeButtons = new[] { optNumber, optText, optYesNo, optList };

        }

        /// <summary>
        /// Delete, Save and Cancel start disabled until a selection or an edit turns them on.
        /// </summary>
        private void VitalSignsControlLoad(object sender, EventArgs e)
        {
            VitalsEditorControl.DeleteButtonEnable = false;
            VitalsEditorControl.SaveButtonEnable = false;
            VitalsEditorControl.CancelButtonEnable = false;
        }

        /// <summary>
        /// _vitalSigns is assigned only here, and New, Save and Delete dereference it, so this must
        /// run before the toolbar is used.
        /// </summary>
        public void LoadVitals()
        {
            _vitalSigns = Util.DataCache.GetVitalSigns(EnvironmentInfo.CurrentFacility);
            BindVitals();
            ToggleButtons();
        }

        /// <summary>
        /// ApplyEdit commits pending edits before Save, and Save returns the collection that
        /// replaces the field; clearing the cache type and resetting the provider make LoadVitals
        /// fetch fresh data rather than the stale copy.
        /// </summary>
        private void SaveAndReloadVitals()
        {
            _vitalSigns.ApplyEdit();
            _vitalSigns = _vitalSigns.Save();
            _newVitalSignItem = null;
            Util.DataCache.ClearType<VitalSigns>();
            ClientVitalSignsProvider.Reset();
            LoadVitals();
        }

        #region Toolbar Events

        /// <summary>
        /// AddNew puts the new record into _vitalSigns at once; the decorator wraps it as a
        /// non-built-in item so DisplayItem can fill the fields, and ToggleButtons then disables
        /// New while it is pending.
        /// </summary>
        private void OnNewButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                _newVitalSignItem = _vitalSigns.AddNew();
                DisableEnableEditControls(true);

                DisplayItem(new VitalSignDecorator(false, null, _newVitalSignItem));

                tbCode.Enabled = true;
                tbCode.Focus();
                ToggleButtons();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resolves the record to save: the pending new item first, else the selected vital, else
        /// for a built-in with no record of its own an existing record with the same code or a
        /// newly added one, so edits to a built-in are stored as a separate record.
        /// </summary>
        private void OnSaveButtonClicked(object sender, EventArgs e)
        {
            var itemToSave = _newVitalSignItem;
            var selectedItem = SelectedItem;
            if (itemToSave == null && selectedItem != null)
            {
                itemToSave = selectedItem.Vital;
                if (itemToSave == null && selectedItem.BuiltIn)
                {
                    itemToSave = _vitalSigns.FirstOrDefault(x => x.Code == selectedItem.Code) ?? _vitalSigns.AddNew();
                }
            }

            if (itemToSave == null)
            {
                return;
            }

            itemToSave.Code = tbCode.Text;
            if (string.IsNullOrWhiteSpace(itemToSave.Code))
            {
                MessageBoxOK.ShowMessageBox("Invalid Vital", "Vital name cannot be blank.", ParentForm);
                return;
            }

            // DisplayItem checks one type button in both of its branches, so a checked button is
            // expected here.
            var rbChecked = _typeButtons.First(x => x.Checked);
            itemToSave.EntryType = (VitalSign.VitalEntryType)Array.IndexOf(_typeButtons, rbChecked);

            if (itemToSave.EntryType == VitalSign.VitalEntryType.Number)
            {
                decimal minValue, maxValue;
                // Both fields must parse; for example Min "5" with Max "" fails the second parse,
                // the message shows and nothing is saved.
                if (!decimal.TryParse(txtMinValue.Text, out minValue) || !decimal.TryParse(txtMaxValue.Text, out maxValue))
                {
                    MessageBoxOK.ShowMessageBox("Invalid Vital", "Min and Max values must be valid numbers.", ParentForm);
                    return;
                }

                itemToSave.MinValue = minValue;
                itemToSave.MaxValue = maxValue;
            }
            else
            {
                itemToSave.MinValue = null;
                itemToSave.MaxValue = null;
            }

            if (itemToSave.EntryType == VitalSign.VitalEntryType.List)
            {
                // The grid is bound in DisplayItem to the item's AvailableValues list, so rows the
                // user added or reordered are already in this list; one row or none is rejected.
                var values = (List<VitalSign.VitalListValue>) grdValues.DataSource;
                if (values.Count <= 1)
                {
                    MessageBoxOK.ShowMessageBox("Invalid Vital", "You must have two or more items in the list.", ParentForm);
                    return;
                }
                itemToSave.AvailableValues = values;
            }
            else
            {
                itemToSave.AvailableValues = new List<VitalSign.VitalListValue>();
            }

            // Uniqueness is checked only for a new item or a selected non-built-in one; a
            // built-in's code field is disabled by ToggleButtons, so its code stays as it was.
            if ((_newVitalSignItem != null || (SelectedItem != null && SelectedItem.BuiltIn == false)) && !CheckNameUniqueness(itemToSave))
            {
                MessageBoxOK.ShowMessageBox("Invalid Vital", $"The vital code {itemToSave.Code} is already in use",
                    ParentForm, MessageBoxIcon.Hand);
                return;
            }

            SaveAndReloadVitals();
        }

        /// <summary>
        /// Returns false if the code matches any built-in vital, or any other record in
        /// _vitalSigns, ignoring case under the current culture; the item itself is skipped by
        /// GUID, so saving "BP" again is fine while a new "bp" beside an existing "BP" is rejected.
        /// </summary>
        private bool CheckNameUniqueness(VitalSign itemToSave)
        {
            if (ClientVitalSignsProvider.Instance.BuiltInVitals.FirstOrDefault(x => x.Code.Equals(itemToSave.Code, StringComparison.CurrentCultureIgnoreCase)) != null)
            {
                return false;
            }


            return _vitalSigns.FirstOrDefault(x => x.GUID != itemToSave.GUID && 
                                                   x.Code.Equals(itemToSave.Code, StringComparison.CurrentCultureIgnoreCase)) == null;
        }

        /// <summary>
        /// Built-in vitals are never removed; for others the record is removed from the collection
        /// only after a Yes answer, then the collection is saved and reloaded.
        /// </summary>
        private void OnDeleteButtonClicked(object sender, EventArgs e)
        {
            if (SelectedItem.BuiltIn)
            {
                return;
            }

            var message = $"Do you really want to delete this vital ({tbCode.Text})?";
            var dialogResult = MessageBoxYesNo.ShowMessageBox("", message, ParentForm);
            if (dialogResult == DialogResult.Yes && SelectedItem != null)
            {
                _vitalSigns.Remove(SelectedItem.Vital);
                SaveAndReloadVitals();
            }
        }

        /// <summary>
        /// Drops all unsaved edits, including a pending new record, by clearing the caches and
        /// reloading _vitalSigns from scratch rather than undoing field by field.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            _newVitalSignItem = null;
            Util.DataCache.ClearType<VitalSigns>();
            ClientVitalSignsProvider.Reset();
            LoadVitals();
            VitalsEditorControl.SaveButtonEnable = false;
            VitalsEditorControl.CancelButtonEnable = false;
            ToggleButtons();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// A fresh selection shows stored values, so there is nothing to save or cancel yet.
        /// </summary>
        private void ListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayItem(SelectedItem);
            VitalsEditorControl.SaveButtonEnable = false;
            VitalsEditorControl.CancelButtonEnable = false;
            ToggleButtons();
        }

        private void TbTextTextChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                // Save and Cancel turn on only when the typed code differs from the stored code,
                // so retyping the same text leaves them off.
                var currentItem = _newVitalSignItem ?? SelectedItem.Vital;
                if (currentItem != null && currentItem.Code != tbCode.Text)
                {
                    VitalsEditorControl.SaveButtonEnable = true;
                    VitalsEditorControl.CancelButtonEnable = true;
                }
            }

            ToggleButtons();
        }

        /// <summary>
        /// Panel visibility follows the checked type even during DisplayItem fills, so the display
        /// matches the stored type; only user clicks mark the item as changed.
        /// </summary>
        private void OptTypeCheckedChanged(object sender, EventArgs e)
        {
            pnlMinMax.Visible = optNumber.Checked;
            pnlValues.Visible = optList.Checked;
            if (!_isUpdating)
            {
                VitalsEditorControl.SaveButtonEnable = true;
                VitalsEditorControl.CancelButtonEnable = true;
            }
        }

        /// <summary>
        /// Moves the current value one place earlier in the bound list, rebinds the grid by setting
        /// DataSource to null and back so it shows the new order, and keeps the moved row current.
        /// </summary>
        private void BtnMoveUpClick(object sender, EventArgs e)
        {
            var currentItems = (List<VitalSign.VitalListValue>) grdValues.DataSource;
            var item = grdValues.CurrentRow.DataBoundItem as VitalSign.VitalListValue;
            if (item != null)
            {
                var index = currentItems.IndexOf(item);
                if (index > 0)
                {
                    var currentRowIndex = grdValues.CurrentRow.Index;
                    currentItems.Remove(item);
                    currentItems.Insert(index - 1, item);
                    grdValues.DataSource = null;
                    grdValues.DataSource = currentItems;
                    grdValues.CurrentRow = grdValues.Rows[currentRowIndex - 1];
                }
            }

            GrdValuesValueChanged(sender, e);
        }

        private void BtnMoveDownClick(object sender, EventArgs e)
        {
            var currentItems = (List<VitalSign.VitalListValue>)grdValues.DataSource;
            var item = grdValues.CurrentRow.DataBoundItem as VitalSign.VitalListValue;
            if (item != null)
            {
                var index = currentItems.IndexOf(item);
                // The upper bound uses the grid's row count; with three rows, index 2 is already
                // last and nothing moves.
                if (index < grdValues.RowCount - 1)
                {
                    var currentRowIndex = grdValues.CurrentRow.Index;
                    currentItems.Remove(item);
                    currentItems.Insert(index + 1, item);
                    grdValues.DataSource = null;
                    grdValues.DataSource = currentItems;
                    grdValues.CurrentRow = grdValues.Rows[currentRowIndex + 1];
                }
            }

            GrdValuesValueChanged(sender, e);
        }

        /// <summary>
        /// Same dirty-marking rule as OnAvailValuesChanged and GrdValuesValueChanged: any user
        /// change outside DisplayItem enables Save and Cancel.
        /// </summary>
        private void MinMaxValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                if (!VitalsEditorControl.SaveButtonEnable)
                {
                    VitalsEditorControl.SaveButtonEnable = true;
                }
                if (!VitalsEditorControl.CancelButtonEnable)
                {
                    VitalsEditorControl.CancelButtonEnable = true;
                }
            }
        }

        private void OnAvailValuesChanged(object sender, GridViewRowEventArgs e)
        {
            if (!_isUpdating)
            {
                if (!VitalsEditorControl.SaveButtonEnable)
                {
                    VitalsEditorControl.SaveButtonEnable = true;
                }
                if (!VitalsEditorControl.CancelButtonEnable)
                {
                    VitalsEditorControl.CancelButtonEnable = true;
                }
            }
        }

        private void GrdValuesValueChanged(object sender, EventArgs e)
        {
            if (!_isUpdating)
            {
                if (!VitalsEditorControl.SaveButtonEnable)
                {
                    VitalsEditorControl.SaveButtonEnable = true;
                }
                if (!VitalsEditorControl.CancelButtonEnable)
                {
                    VitalsEditorControl.CancelButtonEnable = true;
                }
            }
        }

        /// <summary>
        /// Enables each move button by position; with three values, index 0 gives Up off and Down
        /// on, and index 2 gives Up on and Down off.
        /// </summary>
        private void OnValuesSelectionChanged(object sender, EventArgs e)
        {
            if (grdValues.CurrentRow == null)
            {
                btnMoveUp.Enabled = btnMoveDown.Enabled = false;
                return;
            }

            var currentItems = (List<VitalSign.VitalListValue>)grdValues.DataSource;
            var item = grdValues.CurrentRow.DataBoundItem as VitalSign.VitalListValue;
            if (item != null)
            {
                var index = currentItems.IndexOf(item);
                btnMoveUp.Enabled = index > 0;
                btnMoveDown.Enabled = index < currentItems.Count - 1;
            }
            else
            {
                btnMoveUp.Enabled = btnMoveDown.Enabled = false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the rows from the provider's AllVitals rather than from _vitalSigns, so
        /// built-in vitals also appear; calling the selection handler afterwards clears the fields
        /// and resets the toolbar, since no row is selected.
        /// </summary>
        private void BindVitals()
        {
            listView.Items.Clear();
            foreach (var item in ClientVitalSignsProvider.Instance.AllVitals)
            {
                var lvi = new ListViewItem(new[] { item.Code, item.EntryType.ToString(), item.Details })
                {
                    Selected = false,
                    Tag = item
                };
                listView.Items.Add(lvi);
            }
            ListViewSelectedIndexChanged(null, null);
        }
        
        /// <summary>
        /// Returns at once if a fill is already running; otherwise it sets _isUpdating for the
        /// whole fill so that every change event raised by setting the fields is ignored as an
        /// edit.
        /// </summary>
        private void DisplayItem(VitalSignDecorator item)
        {
            if (_isUpdating)
            {
                return;
            }
            _isUpdating = true;
            try
            {
                if (item != null)
                {
                    tbCode.Text = item.Code;
                    _typeButtons[(int) item.EntryType].Checked = true;
                    // A missing minimum shows as 0 and a missing maximum as 100; "0.###" drops
                    // trailing zeros, so 12.5000 shows as "12.5" and 3 shows as "3".
                    txtMinValue.Text = item.MinValue.GetValueOrDefault().ToString("0.###");
                    txtMaxValue.Text = item.MaxValue.GetValueOrDefault(100).ToString("0.###");
                    grdValues.DataSource = item.AvailableValues;
                    // Recomputes the move buttons for the newly bound list directly, instead of
                    // waiting for a selection event.
                    if (grdValues.DataSource != null)
                    {
                        OnValuesSelectionChanged(this, EventArgs.Empty);
                    }
                }
                else
                {
                    tbCode.Clear();
                    // With no item, the type resets to Number and the range fields are blanked.
                    optNumber.Checked = true;
                    txtMinValue.Text = txtMaxValue.Text = "";
                }
            }
            finally
            {
                _isUpdating = false;
            }
        }

        private void ToggleButtons()
        {
            if (_isUpdating)
            {
                return;
            }

            // builtIn is true only when no new item is pending and the selected row is built-in.
            bool builtIn = _newVitalSignItem == null && SelectedItem != null && SelectedItem.BuiltIn;

            var vital = _newVitalSignItem ?? SelectedItem?.Vital;
            VitalsEditorControl.NewButtonEnable = _newVitalSignItem == null;
            // Delete is enabled only for an existing non-built-in record, never for the unsaved
            // new item.
            VitalsEditorControl.DeleteButtonEnable = vital != null && !vital.BuiltIn && !Equals(vital, _newVitalSignItem);

            if (vital == null)
            {
                VitalsEditorControl.SaveButtonEnable = false;
                VitalsEditorControl.CancelButtonEnable = false;
            }

            // The code and type fields are editable only for a non-built-in vital; the range panel
            // below stays enabled for any selection, so a built-in's min and max can still be
            // changed.
            tbCode.Enabled = optList.Enabled = optNumber.Enabled = optText.Enabled = optYesNo.Enabled = !builtIn && vital != null;
            pnlMinMax.Enabled = _newVitalSignItem != null || SelectedItem != null;
        }

        /// <summary>
        /// Enables or disables every direct child of the top panel except the toolbar, so New, Save
        /// and Cancel stay usable.
        /// </summary>
        private void DisableEnableEditControls(bool enable)
        {
            var controls = pnlTopPanel.Controls.Cast<Control>().Where(p => p != VitalsEditorControl).ToList();
            foreach (Control control in controls)
            {
                control.Enabled = enable;
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Component Designer
        /// <summary>
        /// Designer layout: it builds the list columns, the type buttons, the min/max and values
        /// panels, the grid's Value and Title columns and the toolbar, and wires every change
        /// handler and toolbar event used above.
        /// </summary>
        private void InitializeComponent(){
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			colType = new System.Windows.Forms.ColumnHeader();
			colDetails = new System.Windows.Forms.ColumnHeader();
			lblCode = new System.Windows.Forms.Label();
			colCode = new System.Windows.Forms.ColumnHeader();
			lblExpandedText = new System.Windows.Forms.Label();
			optList = new System.Windows.Forms.RadioButton();
			optYesNo = new System.Windows.Forms.RadioButton();
			optText = new System.Windows.Forms.RadioButton();
			optNumber = new System.Windows.Forms.RadioButton();
			listView = new System.Windows.Forms.ListView();
			pnlMinMax = new System.Windows.Forms.Panel();
			_lblMax = new System.Windows.Forms.Label();
			_lblMin = new System.Windows.Forms.Label();
			txtMaxValue = new System.Windows.Forms.TextBox();
			txtMinValue = new System.Windows.Forms.TextBox();
			pnlValues = new System.Windows.Forms.Panel();
			_lblValues = new System.Windows.Forms.Label();
			grdValues = new Telerik.WinControls.UI.RadGridView();
			btnMoveUp = new Telerik.WinControls.UI.RadButton();
			btnMoveDown = new Telerik.WinControls.UI.RadButton();
			pnlTopPanel = new System.Windows.Forms.Panel();
			tbCode = new Telerik.WinControls.UI.RadTextBox();
			pnlMainBottom = new System.Windows.Forms.Panel();
			pnlLeftListMargin = new System.Windows.Forms.Panel();
			VitalsEditorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			System.Windows.Forms.Label lblVitals = new System.Windows.Forms.Label();
			pnlMinMax.SuspendLayout();
			pnlValues.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grdValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grdValues.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(btnMoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(btnMoveDown)).BeginInit();
			pnlTopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tbCode)).BeginInit();
			pnlMainBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// colType
			// 
			colType.Text = "Type";
			colType.Width = 96;
			// 
			// colDetails
			// 
			colDetails.Text = "Details";
			colDetails.Width = 242;
			// 
			// lblCode
			// 
			lblCode.AutoSize = true;
			lblCode.Location = new System.Drawing.Point(18, 34);
			lblCode.Name = "lblCode";
			lblCode.Size = new System.Drawing.Size(32, 13);
			lblCode.TabIndex = 0;
			lblCode.Text = "Code";
			// 
			// colCode
			// 
			colCode.Text = "Code";
			colCode.Width = 87;
			// 
			// lblExpandedText
			// 
			lblExpandedText.AutoSize = true;
			lblExpandedText.Location = new System.Drawing.Point(119, 34);
			lblExpandedText.Name = "lblExpandedText";
			lblExpandedText.Size = new System.Drawing.Size(31, 13);
			lblExpandedText.TabIndex = 1;
			lblExpandedText.Text = "Type";
			// 
			// optList
			// 
			optList.AutoSize = true;
			optList.Location = new System.Drawing.Point(122, 133);
			optList.Name = "optList";
			optList.Size = new System.Drawing.Size(88, 17);
			optList.TabIndex = 0;
			optList.TabStop = true;
			optList.Text = "Pick from List";
			optList.UseVisualStyleBackColor = true;
			optList.CheckedChanged += new System.EventHandler(this.OptTypeCheckedChanged);
			// 
			// optYesNo
			// 
			optYesNo.AutoSize = true;
			optYesNo.Location = new System.Drawing.Point(122, 110);
			optYesNo.Name = "optYesNo";
			optYesNo.Size = new System.Drawing.Size(62, 17);
			optYesNo.TabIndex = 0;
			optYesNo.TabStop = true;
			optYesNo.Text = "Yes/No";
			optYesNo.UseVisualStyleBackColor = true;
			optYesNo.CheckedChanged += new System.EventHandler(this.OptTypeCheckedChanged);
			// 
			// optText
			// 
			optText.AutoSize = true;
			optText.Location = new System.Drawing.Point(122, 89);
			optText.Name = "optText";
			optText.Size = new System.Drawing.Size(46, 17);
			optText.TabIndex = 0;
			optText.TabStop = true;
			optText.Text = "Text";
			optText.UseVisualStyleBackColor = true;
			optText.CheckedChanged += new System.EventHandler(this.OptTypeCheckedChanged);
			// 
			// optNumber
			// 
			optNumber.AutoSize = true;
			optNumber.Location = new System.Drawing.Point(122, 66);
			optNumber.Name = "optNumber";
			optNumber.Size = new System.Drawing.Size(62, 17);
			optNumber.TabIndex = 0;
			optNumber.TabStop = true;
			optNumber.Text = "Number";
			optNumber.UseVisualStyleBackColor = true;
			optNumber.CheckedChanged += new System.EventHandler(this.OptTypeCheckedChanged);
			// 
			// listView
			// 
			listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			colCode,
			colType,
			colDetails});
			listView.Dock = System.Windows.Forms.DockStyle.Left;
			listView.FullRowSelect = true;
			listView.HideSelection = false;
			listView.Location = new System.Drawing.Point(20, 0);
			listView.MultiSelect = false;
			listView.Name = "listView";
			listView.Size = new System.Drawing.Size(458, 473);
			listView.TabIndex = 31;
			listView.UseCompatibleStateImageBehavior = false;
			listView.View = System.Windows.Forms.View.Details;
			listView.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedIndexChanged);
			// 
			// pnlMinMax
			// 
			pnlMinMax.Controls.Add(_lblMax);
			pnlMinMax.Controls.Add(_lblMin);
			pnlMinMax.Controls.Add(txtMaxValue);
			pnlMinMax.Controls.Add(txtMinValue);
			pnlMinMax.Location = new System.Drawing.Point(252, 66);
			pnlMinMax.Name = "pnlMinMax";
			pnlMinMax.Size = new System.Drawing.Size(118, 94);
			pnlMinMax.TabIndex = 32;
			pnlMinMax.Visible = false;
			// 
			// _lblMax
			// 
			_lblMax.AutoSize = true;
			_lblMax.Location = new System.Drawing.Point(3, 51);
			_lblMax.Name = "_lblMax";
			_lblMax.Size = new System.Drawing.Size(81, 13);
			_lblMax.TabIndex = 0;
			_lblMax.Text = "Maximum Value";
			// 
			// _lblMin
			// 
			_lblMin.AutoSize = true;
			_lblMin.Location = new System.Drawing.Point(3, 9);
			_lblMin.Name = "_lblMin";
			_lblMin.Size = new System.Drawing.Size(78, 13);
			_lblMin.TabIndex = 0;
			_lblMin.Text = "Minimum Value";
			// 
			// txtMaxValue
			// 
			txtMaxValue.Location = new System.Drawing.Point(3, 69);
			txtMaxValue.Name = "txtMaxValue";
			txtMaxValue.Size = new System.Drawing.Size(100, 20);
			txtMaxValue.TabIndex = 0;
			txtMaxValue.TextChanged += new System.EventHandler(this.MinMaxValueChanged);
			// 
			// txtMinValue
			// 
			txtMinValue.Location = new System.Drawing.Point(3, 28);
			txtMinValue.Name = "txtMinValue";
			txtMinValue.Size = new System.Drawing.Size(100, 20);
			txtMinValue.TabIndex = 0;
			txtMinValue.TextChanged += new System.EventHandler(this.MinMaxValueChanged);
			// 
			// pnlValues
			// 
			pnlValues.Controls.Add(_lblValues);
			pnlValues.Controls.Add(grdValues);
			pnlValues.Controls.Add(btnMoveUp);
			pnlValues.Controls.Add(btnMoveDown);
			pnlValues.Location = new System.Drawing.Point(376, 34);
			pnlValues.Name = "pnlValues";
			pnlValues.Size = new System.Drawing.Size(338, 161);
			pnlValues.TabIndex = 33;
			pnlValues.Visible = false;
			// 
			// _lblValues
			// 
			_lblValues.AutoSize = true;
			_lblValues.Location = new System.Drawing.Point(3, 3);
			_lblValues.Name = "_lblValues";
			_lblValues.Size = new System.Drawing.Size(85, 13);
			_lblValues.TabIndex = 0;
			_lblValues.Text = "Available Values";
			// 
			// grdValues
			// 
			grdValues.Location = new System.Drawing.Point(4, 28);
			grdValues.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
			grdValues.MasterTemplate.AllowColumnChooser = false;
			grdValues.MasterTemplate.AllowColumnHeaderContextMenu = false;
			grdValues.MasterTemplate.AllowColumnReorder = false;
			grdValues.MasterTemplate.AllowRowReorder = true;
			grdValues.MasterTemplate.AllowRowResize = false;
			gridViewTextBoxColumn3.FieldName = "Code";
			gridViewTextBoxColumn3.HeaderText = "Value";
			gridViewTextBoxColumn3.Name = "colValue";
			gridViewTextBoxColumn3.Width = 70;
			gridViewTextBoxColumn9.FieldName = "Title";
			gridViewTextBoxColumn9.HeaderText = "Title (optional)";
			gridViewTextBoxColumn9.Name = "colTitle";
			gridViewTextBoxColumn9.Width = 120;
			grdValues.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
			grdValues.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
			grdValues.MasterTemplate.EnableGrouping = false;
			grdValues.MasterTemplate.EnableSorting = false;
			grdValues.MasterTemplate.ViewDefinition = tableViewDefinition1;
			grdValues.Name = "grdValues";
			grdValues.Size = new System.Drawing.Size(241, 131);
			grdValues.TabIndex = 0;
			grdValues.Text = "grdValues";
			grdValues.ValueChanged += new System.EventHandler(this.GrdValuesValueChanged);
			grdValues.SelectionChanged += new System.EventHandler(this.OnValuesSelectionChanged);
			grdValues.UserAddedRow += new Telerik.WinControls.UI.GridViewRowEventHandler(this.OnAvailValuesChanged);
			grdValues.UserDeletedRow += new Telerik.WinControls.UI.GridViewRowEventHandler(this.OnAvailValuesChanged);
			// 
			// btnMoveUp
			// 
			btnMoveUp.ForeColor = System.Drawing.Color.Black;
			btnMoveUp.Location = new System.Drawing.Point(251, 28);
			btnMoveUp.Name = "btnMoveUp";
			btnMoveUp.Size = new System.Drawing.Size(75, 23);
			btnMoveUp.TabIndex = 6;
			btnMoveUp.Text = "Move Up";
			btnMoveUp.Click += new System.EventHandler(this.BtnMoveUpClick);
			// 
			// btnMoveDown
			// 
			btnMoveDown.ForeColor = System.Drawing.Color.Black;
			btnMoveDown.Location = new System.Drawing.Point(251, 57);
			btnMoveDown.Name = "btnMoveDown";
			btnMoveDown.Size = new System.Drawing.Size(75, 23);
			btnMoveDown.TabIndex = 7;
			btnMoveDown.Text = "Move Down";
			btnMoveDown.Click += new System.EventHandler(this.BtnMoveDownClick);
			// 
			// pnlTopPanel
			// 
			pnlTopPanel.BackColor = System.Drawing.Color.White;
			pnlTopPanel.Controls.Add(lblVitals);
			pnlTopPanel.Controls.Add(VitalsEditorControl);
			pnlTopPanel.Controls.Add(pnlMinMax);
			pnlTopPanel.Controls.Add(pnlValues);
			pnlTopPanel.Controls.Add(optList);
			pnlTopPanel.Controls.Add(lblExpandedText);
			pnlTopPanel.Controls.Add(optYesNo);
			pnlTopPanel.Controls.Add(tbCode);
			pnlTopPanel.Controls.Add(optText);
			pnlTopPanel.Controls.Add(lblCode);
			pnlTopPanel.Controls.Add(optNumber);
			pnlTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			pnlTopPanel.Location = new System.Drawing.Point(0, 0);
			pnlTopPanel.Name = "pnlTopPanel";
			pnlTopPanel.Size = new System.Drawing.Size(1230, 228);
			pnlTopPanel.TabIndex = 34;
			// 
			// tbCode
			// 
			tbCode.Enabled = false;
			tbCode.ForeColor = System.Drawing.Color.Black;
			tbCode.Location = new System.Drawing.Point(21, 61);
			tbCode.Name = "tbCode";
			tbCode.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
			tbCode.Size = new System.Drawing.Size(85, 22);
			tbCode.TabIndex = 8;
			tbCode.TabStop = false;
			tbCode.TextChanged += new System.EventHandler(this.TbTextTextChanged);
			// 
			// pnlMainBottom
			// 
			pnlMainBottom.Controls.Add(listView);
			pnlMainBottom.Controls.Add(pnlLeftListMargin);
			pnlMainBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			pnlMainBottom.Location = new System.Drawing.Point(0, 228);
			pnlMainBottom.Name = "pnlMainBottom";
			pnlMainBottom.Size = new System.Drawing.Size(1230, 473);
			pnlMainBottom.TabIndex = 36;
			// 
			// pnlLeftListMargin
			// 
			pnlLeftListMargin.Dock = System.Windows.Forms.DockStyle.Left;
			pnlLeftListMargin.Location = new System.Drawing.Point(0, 0);
			pnlLeftListMargin.Name = "pnlLeftListMargin";
			pnlLeftListMargin.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
			pnlLeftListMargin.Size = new System.Drawing.Size(20, 473);
			pnlLeftListMargin.TabIndex = 0;
			// 
			// lblVitals
			// 
			lblVitals.AutoSize = true;
			lblVitals.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			lblVitals.Location = new System.Drawing.Point(17, 7);
			lblVitals.Name = "lblVitals";
			lblVitals.Size = new System.Drawing.Size(54, 20);
			lblVitals.TabIndex = 34;
			lblVitals.Text = "Vitals";
			// 
			// VitalsEditorControl
			// 
			VitalsEditorControl.AutoScroll = true;
			VitalsEditorControl.CancelButtonEnable = false;
			VitalsEditorControl.DeleteButtonEnable = false;
			VitalsEditorControl.EditButtonEnable = false;
			VitalsEditorControl.EditButtonVisible = false;
			VitalsEditorControl.Location = new System.Drawing.Point(20, 172);
			VitalsEditorControl.Name = "VitalsEditorControl";
			VitalsEditorControl.RaiseDataChangedEvents = false;
			VitalsEditorControl.SaveButtonEnable = false;
			VitalsEditorControl.Size = new System.Drawing.Size(200, 50);
			VitalsEditorControl.TabIndex = 30;
			VitalsEditorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
			VitalsEditorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
			VitalsEditorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
			VitalsEditorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
			// 
			// VitalSignsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(pnlMainBottom);
			this.Controls.Add(pnlTopPanel);
			this.Name = "VitalSignsControl";
			this.Size = new System.Drawing.Size(1230, 701);
			this.Load += new System.EventHandler(this.VitalSignsControlLoad);
			pnlMinMax.ResumeLayout(false);
			pnlMinMax.PerformLayout();
			pnlValues.ResumeLayout(false);
			pnlValues.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(grdValues.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grdValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(btnMoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(btnMoveDown)).EndInit();
			pnlTopPanel.ResumeLayout(false);
			pnlTopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(tbCode)).EndInit();
			pnlMainBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }
}
