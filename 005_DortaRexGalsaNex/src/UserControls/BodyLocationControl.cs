/*
 * Edits the list of body locations, shown under the heading "Site", loaded from
 * MainForm.CurrentInstance.ALC when the control loads. The list box shows them ordered by
 * SortOrder, and picking a row copies its Code and Description into the two text boxes. The editor
 * control's Save, New, Delete and Cancel events change the selected item and the collection. Save
 * and Delete replace the collection with the one Save returns and then rebind the list. The field
 * holding the selected item is shared by every handler, and ToggleButtons recomputes button and
 * text box state after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Controls.Forms;




namespace DortaRex.GalsaNex.UserControls
{
	public class BodyLocationControl : BaseControl
	{

        private Label _lblCode;
        private Label _lblDesc;
		/// <summary>
		/// The location being edited, or null when none is picked; a new unsaved item lives in the
		/// collection but not yet in the list box.
		/// </summary>
		private BodyLocation _selected;
        private BodyLocations _locations;
		private IContainer components;
		private Telerik.WinControls.UI.RadTextBox txtDescription;
		private ListBox bodyLocationList;
		private Label label1;
		private Telerik.WinControls.UI.RadTextBox txtCode;
		private Telerik.WinControls.UI.RadButton btnMoveDown;
		private Telerik.WinControls.UI.RadButton btnMoveUp;
		private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
		private Telerik.WinControls.UI.RadPanel pnlMain;



		public BodyLocationControl()
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();

		    // With nothing selected yet, only New is enabled and both text boxes are disabled.
		    ToggleButtons();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// When there is no current main form, the collection stays null and the list is never
			// bound.
			if (MainForm.CurrentInstance != null)
			{
				_locations = MainForm.CurrentInstance.ALC.GetBodyLocations();
				BindLocationList();
			}
			this.ToggleButtons();
		}
        private void BindLocationList()
        {
            var list = new SortedList<string, BodyLocation>();
            foreach (var site in _locations)
            {
                // Zero padding makes text order match numeric order: SortOrder 9 gives "0009" and
                // 10 gives "0010", so 10 sorts after 9, where "10" would sort before "9".
                list.Add(site.SortOrder.ToString("0000") + site.CodeAndDescription, site);
            }

            bodyLocationList.Items.Clear();
            foreach( var i in list.Values)
            {
                bodyLocationList.Items.Add(i);
                // Reference comparison; this restores the highlight on the edited item after the
                // list is rebuilt.
                if (_selected == i)
                {
                    bodyLocationList.SelectedItem = _selected;
                }

            }
			ToggleButtons();
        }

		private void OnSaveButtonClicked(object sender, EventArgs e)
		{

			// Trimmed text is written back, so stored " AB " becomes "AB". If the collection
			// cannot be saved, these edits stay on the item.
			_selected.Code = txtCode.Text.Trim();
			_selected.Description = txtDescription.Text.Trim();
			_locations.ApplyEdit();

			if (_locations.IsSavable)
			{
				// apply changes to database
				_locations = _locations.Save();

				// refresh the list box
				BindLocationList();

				// Clearing the selection lets BindLocation empty the boxes, leaving only New
				// enabled.
				this._selected = null;

				BindLocation();


			}
			else
			{
				MessageBoxOK.ShowObjectCannotBeSaved("Site List", ParentForm);
				return;
			}
		}

		private void OnDeleteButtonClicked(object sender, EventArgs e)
		{
			if (_selected != null)
			{
				_locations.Remove(_selected);
				_locations.ApplyEdit();
				_selected = null;

				// Whether or not the save works, the item has already been removed from the
				// collection.
				if (_locations.IsSavable)
				{
					_locations = _locations.Save();
					BindLocationList();
				}
				else
				{
					BindLocationList();
					BindLocation();
					MessageBoxOK.ShowObjectCannotBeSaved("Site List", ParentForm);
					return;
				}
			}
			BindLocation();
		}
		
		private void OnUndoButtonClicked(object sender, EventArgs e)
		{
			// if it was a new object, remove it
			if (_selected.IsNew)
				_locations.Remove(_selected);

			_selected.CancelEdit();

			// The list box selection may be null, in which case BindLocation clears the boxes.
			_selected = (BodyLocation) this.bodyLocationList.SelectedItem;

			BindLocation();
		}

		private void OnNewButtonClicked(object sender, EventArgs e)
		{
			// The new item is not in the list box until a rebind; because it is new, New and
			// Delete turn off and Cancel turns on.
			_selected = _locations.Add();

			this.txtDescription.Text = string.Empty;
			this.txtCode.Text = string.Empty;

			ToggleButtons();
			this.txtCode.Focus();

		}

		private void BodyLocationListClick(object sender, EventArgs e)
		{
			if (bodyLocationList.Items.Count > 0)
			{
				// The row picked may be the one still selected, so the selection did not change.
				if (_selected != null && _selected.IsNew)
					_locations.Remove(_selected);
				_selected = (BodyLocation) bodyLocationList.SelectedItem;
				BindLocation();
				

			}

			ToggleButtons();
		}

		private void BindLocation()
		{
			if (_selected != null)
			{
				this.txtDescription.Text = _selected.Description;
				this.txtCode.Text = _selected.Code;

			}
			else
			{
				this.txtDescription.Text = string.Empty;
				this.txtCode.Text = string.Empty;
			}
			ToggleButtons();
		}

		private void ToggleButtons()
		{
			// Save needs both trimmed fields non-empty and a raw difference from the stored
			// values. For example, stored Code "AB" with typed "AB " counts as changed.
			if (_selected != null)
			{
				// for toggling Save Button
                editorControl.SaveButtonEnable = this.txtCode.Text.Trim().Length > 0 && this.txtDescription.Text.Trim().Length > 0 &&
                    (_selected.Description != this.txtDescription.Text || _selected.Code != this.txtCode.Text);

				// for toggling New Button
				editorControl.NewButtonEnable = !_selected.IsNew;

				// for toggling Delete Button
				editorControl.DeleteButtonEnable = !_selected.IsNew;


				// for toggling Cancel Button
                editorControl.CancelButtonEnable = _selected.IsNew || (_selected.Description != this.txtDescription.Text || _selected.Code != this.txtCode.Text);




			}
			else
			{

				editorControl.NewButtonEnable = true;
				editorControl.DeleteButtonEnable = false;
				editorControl.CancelButtonEnable = false;
				editorControl.SaveButtonEnable = false;

			}

			// The text boxes are editable only while an item is selected.
			this.txtCode.Enabled = this.txtDescription.Enabled = _selected != null;


		}

        private void BtnMoveUpClick(object sender, EventArgs e)
        {
            if (_selected != null)
            {
                // The item is shifted by one place, and rebinding re-sorts the list by the new
                // SortOrder.
                _locations.MoveItem(_selected, -1);
                BindLocationList();
            }
        }

        private void BtnMoveDownClick(object sender, EventArgs e)
        {
            if (_selected != null)
            {
                _locations.MoveItem(_selected, 1);
                BindLocationList();
            }
        }

		private void BodyLocationListSelectedIndexChanged(object sender, EventArgs e)
		{
            if (bodyLocationList.Items.Count > 0)
            {
                // An unsaved new site is dropped when another site is picked, as Cancel drops it.
                if (_selected != null && _selected.IsNew)
                    _locations.Remove(_selected);
                _selected = (BodyLocation) bodyLocationList.SelectedItem;
				BindLocation();
            }
		}

		private void TxtCodeOrDescriptionTextChanged(object sender, EventArgs e)
		{
			// Both text boxes share this handler, so every keystroke refreshes the button states.
			ToggleButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtDescription = new Telerik.WinControls.UI.RadTextBox();
			this.bodyLocationList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCode = new Telerik.WinControls.UI.RadTextBox();
			this._lblCode = new System.Windows.Forms.Label();
			this._lblDesc = new System.Windows.Forms.Label();
			this.btnMoveUp = new Telerik.WinControls.UI.RadButton();
			this.btnMoveDown = new Telerik.WinControls.UI.RadButton();
			this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			this.pnlMain = new Telerik.WinControls.UI.RadPanel();
			this.radPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// radPanel1
			// 
			this.radPanel1.Controls.Add(this.pnlMain);
			this.radPanel1.Size = new System.Drawing.Size(400, 400);
			this.radPanel1.TabIndex = 1;
			// 
			// txtDescription
			// 
			this.txtDescription.AcceptsReturn = false;
			this.txtDescription.AcceptsTab = false;
			this.txtDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtDescription.ForeColor = System.Drawing.Color.Black;
			this.txtDescription.HideSelection = true;
			this.txtDescription.Location = new System.Drawing.Point(82, 57);
			this.txtDescription.MaxLength = 32767;
			this.txtDescription.Modified = false;
			this.txtDescription.Multiline = false;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.NullText = "";
			this.txtDescription.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.txtDescription.PasswordChar = '\0';
			this.txtDescription.ReadOnly = false;
			this.txtDescription.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.txtDescription.RootElement.ForeColor = System.Drawing.Color.Black;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtDescription.SelectedText = "";
			this.txtDescription.SelectionLength = 0;
			this.txtDescription.SelectionStart = 0;
			this.txtDescription.ShortcutsEnabled = true;
			this.txtDescription.Size = new System.Drawing.Size(225, 20);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtDescription.WordWrap = true;
			this.txtDescription.TextChanged += new System.EventHandler(this.TxtCodeOrDescriptionTextChanged);
			// 
			// bodyLocationList
			// 
			this.bodyLocationList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.bodyLocationList.DisplayMember = "CodeAndDescription";
			this.bodyLocationList.Location = new System.Drawing.Point(17, 149);
			this.bodyLocationList.Name = "bodyLocationList";
			this.bodyLocationList.Size = new System.Drawing.Size(290, 225);
			this.bodyLocationList.TabIndex = 3;
			this.bodyLocationList.ValueMember = "CodeAndDescription";
			this.bodyLocationList.SelectedIndexChanged += new System.EventHandler(this.BodyLocationListSelectedIndexChanged);
			this.bodyLocationList.Click += new System.EventHandler(this.BodyLocationListClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(13, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Site";
			// 
			// txtCode
			// 
			this.txtCode.AcceptsReturn = false;
			this.txtCode.AcceptsTab = false;
			this.txtCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtCode.ForeColor = System.Drawing.Color.Black;
			this.txtCode.HideSelection = true;
			this.txtCode.Location = new System.Drawing.Point(17, 57);
			this.txtCode.MaxLength = 32767;
			this.txtCode.Modified = false;
			this.txtCode.Multiline = false;
			this.txtCode.Name = "txtCode";
			this.txtCode.NullText = "";
			this.txtCode.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.txtCode.PasswordChar = '\0';
			this.txtCode.ReadOnly = false;
			this.txtCode.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.txtCode.RootElement.ForeColor = System.Drawing.Color.Black;
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtCode.SelectedText = "";
			this.txtCode.SelectionLength = 0;
			this.txtCode.SelectionStart = 0;
			this.txtCode.ShortcutsEnabled = true;
			this.txtCode.Size = new System.Drawing.Size(59, 20);
			this.txtCode.TabIndex = 0;
			this.txtCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtCode.WordWrap = true;
			this.txtCode.TextChanged += new System.EventHandler(this.TxtCodeOrDescriptionTextChanged);
			// 
			// _lblCode
			// 
			this._lblCode.AutoSize = true;
			this._lblCode.Location = new System.Drawing.Point(14, 41);
			this._lblCode.Name = "_lblCode";
			this._lblCode.Size = new System.Drawing.Size(32, 13);
			this._lblCode.TabIndex = 0;
			this._lblCode.Text = "&Code";
			// 
			// _lblDesc
			// 
			this._lblDesc.AutoSize = true;
			this._lblDesc.Location = new System.Drawing.Point(79, 41);
			this._lblDesc.Name = "_lblDesc";
			this._lblDesc.Size = new System.Drawing.Size(60, 13);
			this._lblDesc.TabIndex = 0;
			this._lblDesc.Text = "&Description";
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
			this.btnMoveUp.ForeColor = System.Drawing.Color.Black;
			this.btnMoveUp.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMoveUp.Location = new System.Drawing.Point(313, 149);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.RootElement.ForeColor = System.Drawing.Color.Black;
			this.btnMoveUp.Size = new System.Drawing.Size(75, 23);
			this.btnMoveUp.TabIndex = 4;
			this.btnMoveUp.Text = "Move Up";
			this.btnMoveUp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnMoveUp.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnMoveUp.Click += new System.EventHandler(this.BtnMoveUpClick);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
			this.btnMoveDown.ForeColor = System.Drawing.Color.Black;
			this.btnMoveDown.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMoveDown.Location = new System.Drawing.Point(313, 178);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.RootElement.ForeColor = System.Drawing.Color.Black;
			this.btnMoveDown.Size = new System.Drawing.Size(75, 23);
			this.btnMoveDown.TabIndex = 5;
			this.btnMoveDown.Text = "Move Down";
			this.btnMoveDown.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnMoveDown.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.btnMoveDown.Click += new System.EventHandler(this.BtnMoveDownClick);
			// 
			// editorControl
			// 
			this.editorControl.AutoScroll = true;
			this.editorControl.EditButtonVisible = false;
			this.editorControl.Location = new System.Drawing.Point(17, 87);
			this.editorControl.Name = "editorControl";
			this.editorControl.RaiseDataChangedEvents = false;
			this.editorControl.Size = new System.Drawing.Size(200, 56);
			this.editorControl.TabIndex = 2;
			this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
			this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
			this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
			this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnUndoButtonClicked);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.label1);
			this.pnlMain.Controls.Add(this.editorControl);
			this.pnlMain.Controls.Add(this.txtCode);
			this.pnlMain.Controls.Add(this.bodyLocationList);
			this.pnlMain.Controls.Add(this._lblCode);
			this.pnlMain.Controls.Add(this.btnMoveDown);
			this.pnlMain.Controls.Add(this._lblDesc);
			this.pnlMain.Controls.Add(this.btnMoveUp);
			this.pnlMain.Controls.Add(this.txtDescription);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.ForeColor = System.Drawing.Color.Black;
			this.pnlMain.Location = new System.Drawing.Point(2, 2);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RootElement.ForeColor = System.Drawing.Color.Black;
			this.pnlMain.Size = new System.Drawing.Size(396, 396);
			this.pnlMain.TabIndex = 6;
			// 
			// BodyLocationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BodyLocationControl";
			this.Size = new System.Drawing.Size(400, 400);
			this.radPanel1.ResumeLayout(false);
			this.radPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
