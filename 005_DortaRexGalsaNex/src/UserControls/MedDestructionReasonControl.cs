/*
 * Edits a list of disposition reasons that is loaded from the main form on load and shown in a
 * list box sorted by SeqNo. Clicking a list item makes it the current reason (_reason) and copies
 * its text into the text box. The editor control's New, Save, Delete and Cancel buttons change the
 * shared collection (_reasons), save all of it and rebind the list. ToggleButtons runs after every
 * change to decide which buttons are enabled, and it blocks editing, deleting and moving down for
 * a reason whose name matches the virtual reason name. Move Up and Move Down reorder items by
 * changing their SeqNo values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business.Facility;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.UserControls
{
	public class MedDestructionReasonControl : BaseControl
	{
		/// <summary>
		/// The reason being edited; null means nothing is selected, and then only New is enabled.
		/// </summary>
		private DispositionReason _reason;
		/// <summary>
		/// Replaced by the result of each Save, so the list box is always rebound from the returned
		/// collection.
		/// </summary>
		private DispositionReasons _reasons;

		private IContainer components;
		private RadTextBox reasonTextBox;
		private ListBox medDestructionReasonListListBox;
		private Label label1;
		private EditorControl editorControl;
		private RadPanel pnlMain;
		private Button btMoveDown;
		private Button btMoveUp;

		#region Constructor

		public MedDestructionReasonControl()
		{
			InitializeComponent();
		}

		#endregion

		#region UI Event Handling

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Without a main form instance, _reasons stays null and the list stays empty.
			if (MainForm.CurrentInstance != null)
			{
				_reasons = MainForm.CurrentInstance.ALC.GetCustomMedDestructionReasons();
				BindReasonList();
			}
			BindReason();
		}

		private void BindReasonList()
		{
			FillObjectListBox(
				_reasons.ToList()
					.OrderBy(x => x.SeqNo).ToList(),
				medDestructionReasonListListBox);
		}

		private void OnSaveButtonClicked(object sender, System.EventArgs e)
		{
			// The untrimmed length is checked, so " a" passes this test and is stored as "a".
			if (reasonTextBox.Text.Length > 1)
			{
				_reason.MedDestructionReason = reasonTextBox.Text.Trim();
				_reasons.ApplyEdit();
			}
			// Text of one character or less, or a collection that is not savable, shows the
			// cannot-be-saved message and leaves _reason selected.
			if (reasonTextBox.Text.Length > 1 && _reasons.IsSavable)
			{
				_reasons = _reasons.Save();
				BindReasonList();
				_reason = null;
				BindReason();
				ToggleButtons();
			}
			else
			{
				MessageBoxOK.ShowObjectCannotBeSaved("Reason List", ParentForm);
			}
		}

		private void OnDeleteButtonClicked(object sender, System.EventArgs e)
		{
			if (_reason != null)
			{
				// Delete saves the collection at once, so no separate Save is needed.
				_reasons.Remove(_reason);
				_reasons.ApplyEdit();
				_reason = null;
				if (_reasons.IsSavable)
				{
					_reasons = _reasons.Save();
					BindReasonList();
					reasonTextBox.Text = string.Empty;
				}
				else
				{
					MessageBoxOK.ShowObjectCannotBeSaved("Reason List", ParentForm);
				}
			}
			ToggleButtons();
		}

		private void OnCancelButtonClicked(object sender, System.EventArgs e)
		{
			// Needs a non-null _reason; ToggleButtons enables Cancel only in that case. A new
			// reason that was never saved is dropped from the collection.
			if (_reason.IsNew)
			{
				_reasons.Remove(_reason);
			}
			_reason.CancelEdit();
			_reason = (DispositionReason) medDestructionReasonListListBox.SelectedItem;
			BindReason();
		}

		private void OnNewButtonClicked(object sender, System.EventArgs e)
		{
			_reason = _reasons.Add();
			reasonTextBox.Text = string.Empty;
			ToggleButtons();
			reasonTextBox.Focus();
		}

		private void MedDestructionReasonListListBoxClick(object sender, System.EventArgs e)
		{
			if (medDestructionReasonListListBox.Items.Count > 0)
			{
				// An unsaved new reason is dropped when another reason is picked, as Cancel drops it.
				if (_reason != null && _reason.IsNew)
					_reasons.Remove(_reason);
				_reason = (DispositionReason) medDestructionReasonListListBox.SelectedItem;
				BindReason();
			}
			ToggleButtons();
		}

		private void BindReason()
		{
			reasonTextBox.Text = _reason == null
				? string.Empty
				: _reason.MedDestructionReason;
			ToggleButtons();
		}

		private void ToggleButtons()
		{
			if (_reason != null)
			{
				var isVirtualReason = _reason.MedDestructionReason == DispositionReason.GetNameOfVirtualReason();
				// Save is enabled only for non-blank text that differs from the stored value.
				editorControl.SaveButtonEnable = reasonTextBox.Text.Trim().Length > 0 && _reason.MedDestructionReason != reasonTextBox.Text && !isVirtualReason;
				editorControl.NewButtonEnable = !_reason.IsNew;
				editorControl.DeleteButtonEnable = !_reason.IsNew && !isVirtualReason;
				editorControl.CancelButtonEnable = (_reason.IsNew && !isVirtualReason) || _reason.MedDestructionReason != reasonTextBox.Text;
				reasonTextBox.Enabled = !isVirtualReason;
				int selectedIndex = 0;
				// selectedIndex is set only if the earlier checks pass; otherwise it stays 0,
				// which also disables Move Up. An item can move down only if its index is below
				// Count - 2, so with 5 reasons only indices 0 to 2 qualify.
				btMoveDown.Enabled = !isVirtualReason && !DispositionReason.GetNameOfVirtualReason().Equals(_reason.MedDestructionReason) && medDestructionReasonListListBox.SelectedIndices.Count > 0 && (selectedIndex = medDestructionReasonListListBox.SelectedIndices[0]) < _reasons.Count - 2;
				btMoveUp.Enabled = selectedIndex > 0;
			}
			else
			{
				editorControl.NewButtonEnable = true;
				editorControl.DeleteButtonEnable = false;
				editorControl.CancelButtonEnable = false;
				editorControl.SaveButtonEnable = false;
				btMoveUp.Enabled = false;
				btMoveDown.Enabled = false;
				reasonTextBox.Enabled = false;
			}
		}

		private void ReasonTextBoxTextChanged(object sender, System.EventArgs e)
		{
			ToggleButtons();
		}

		#endregion

		private void btMoveDown_Click(object sender, System.EventArgs e)
		{
			// The move buttons are enabled only while an item is selected.
			var selectedIndex = medDestructionReasonListListBox.SelectedIndices[0];
			MoveSelectedItemInDirection(selectedIndex, 1);
		}

		private void btMoveUp_Click(object sender, System.EventArgs e)
		{
			var selectedIndex = medDestructionReasonListListBox.SelectedIndices[0];
			MoveSelectedItemInDirection(selectedIndex, -1);
		}

		private void MoveSelectedItemInDirection(int selectedIndex, int direction)
		{
			ListBox.ObjectCollection boundItemList = medDestructionReasonListListBox.Items;
			var adjacentReason = boundItemList[selectedIndex + direction] as DispositionReason;
			var selectedReason = boundItemList[selectedIndex] as DispositionReason;

			// When SeqNos are equal, both get one more, then the lower item gets one more again,
			// and the items after it are renumbered while they collide. For example, moving down
			// index 1 with SeqNos 1,3,3,4,9: both become 4, the selected item becomes 5, and index
			// 3 becomes 6. The loop stops before the last item.
			if (adjacentReason.SeqNo == selectedReason.SeqNo)
			{
				adjacentReason.SeqNo = selectedReason.SeqNo = selectedReason.SeqNo + 1;
				int seqNo = direction > 0 ? selectedReason.SeqNo = selectedReason.SeqNo + 1 : adjacentReason.SeqNo = adjacentReason.SeqNo + 1;
				int index = selectedIndex + (direction > 0 ? 2 : 1);
				while (index < boundItemList.Count - 1 && (boundItemList[index] as DispositionReason).SeqNo <= seqNo)
				{
					(boundItemList[index++] as DispositionReason).SeqNo = ++seqNo;
				}
			}
			else
			{
				// When SeqNos differ, the two values are simply swapped.
				int temp = adjacentReason.SeqNo;
				adjacentReason.SeqNo = selectedReason.SeqNo;
				selectedReason.SeqNo = temp;
			}
			SaveReasons();
			BindReasonList();
			// The rebind sorts by SeqNo, so the moved item is now at its new index.
			medDestructionReasonListListBox.SetSelected(selectedIndex + direction, true);
			// A successful SaveReasons cleared _reason, so it is read again from the list.
			_reason = (DispositionReason)medDestructionReasonListListBox.SelectedItem;
			BindReason();
		}

		private void SaveReasons()
		{
			_reasons.ApplyEdit();
			if (_reasons.IsSavable)
			{
				_reasons = _reasons.Save();
				_reason = null;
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

		#region Component Designer generated code

		/// <summary>
		/// Creates the child controls and wires the text box, list box, editor and move buttons to
		/// the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.reasonTextBox = new Telerik.WinControls.UI.RadTextBox();
			this.medDestructionReasonListListBox = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
			this.pnlMain = new Telerik.WinControls.UI.RadPanel();
			this.btMoveDown = new System.Windows.Forms.Button();
			this.btMoveUp = new System.Windows.Forms.Button();
			this.radPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.reasonTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// radPanel1
			// 
			this.radPanel1.Controls.Add(this.pnlMain);
			this.radPanel1.Size = new System.Drawing.Size(401, 400);
			// 
			// reasonTextBox
			// 
			this.reasonTextBox.Enabled = false;
			this.reasonTextBox.ForeColor = System.Drawing.Color.Black;
			this.reasonTextBox.Location = new System.Drawing.Point(17, 35);
			this.reasonTextBox.Name = "reasonTextBox";
			this.reasonTextBox.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.reasonTextBox.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.reasonTextBox.Size = new System.Drawing.Size(290, 22);
			this.reasonTextBox.TabIndex = 0;
			this.reasonTextBox.TextChanged += new System.EventHandler(this.ReasonTextBoxTextChanged);
			// 
			// medDestructionReasonListListBox
			// 
			this.medDestructionReasonListListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.medDestructionReasonListListBox.DisplayMember = "MedDestructionReason";
			this.medDestructionReasonListListBox.Location = new System.Drawing.Point(17, 123);
			this.medDestructionReasonListListBox.Name = "medDestructionReasonListListBox";
			this.medDestructionReasonListListBox.Size = new System.Drawing.Size(290, 212);
			this.medDestructionReasonListListBox.TabIndex = 2;
			this.medDestructionReasonListListBox.ValueMember = "MedDestructionReason";
			this.medDestructionReasonListListBox.Click += new System.EventHandler(this.MedDestructionReasonListListBoxClick);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(13, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "$(Med Disposition) Reason";
			// 
			// editorControl
			// 
			this.editorControl.AutoScroll = true;
			this.editorControl.CancelButtonEnable = false;
			this.editorControl.DeleteButtonEnable = false;
			this.editorControl.EditButtonVisible = false;
			this.editorControl.Location = new System.Drawing.Point(17, 61);
			this.editorControl.Name = "editorControl";
			this.editorControl.RaiseDataChangedEvents = false;
			this.editorControl.SaveButtonEnable = false;
			this.editorControl.Size = new System.Drawing.Size(200, 56);
			this.editorControl.TabIndex = 1;
			this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
			this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
			this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
			this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.btMoveDown);
			this.pnlMain.Controls.Add(this.btMoveUp);
			this.pnlMain.Controls.Add(this.reasonTextBox);
			this.pnlMain.Controls.Add(this.label1);
			this.pnlMain.Controls.Add(this.editorControl);
			this.pnlMain.Controls.Add(this.medDestructionReasonListListBox);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.ForeColor = System.Drawing.Color.Black;
			this.pnlMain.Location = new System.Drawing.Point(2, 2);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(397, 396);
			this.pnlMain.TabIndex = 4;
			// 
			// btMoveDown
			// 
			this.btMoveDown.Location = new System.Drawing.Point(313, 152);
			this.btMoveDown.Name = "btMoveDown";
			this.btMoveDown.Size = new System.Drawing.Size(75, 23);
			this.btMoveDown.TabIndex = 21;
			this.btMoveDown.Text = "Move Down";
			this.btMoveDown.UseVisualStyleBackColor = true;
			this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
			// 
			// btMoveUp
			// 
			this.btMoveUp.Location = new System.Drawing.Point(313, 123);
			this.btMoveUp.Name = "btMoveUp";
			this.btMoveUp.Size = new System.Drawing.Size(75, 23);
			this.btMoveUp.TabIndex = 20;
			this.btMoveUp.Text = "Move Up";
			this.btMoveUp.UseVisualStyleBackColor = true;
			this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
			// 
			// MedDestructionReasonControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MedDestructionReasonControl";
			this.Size = new System.Drawing.Size(401, 400);
			this.radPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.reasonTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
