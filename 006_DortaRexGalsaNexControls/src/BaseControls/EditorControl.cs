/*
 * Wraps a strip of five image buttons (add, edit, save, cancel, delete) and re-raises each button
 * click as its own public event, with this control as sender and empty arguments. Each button has
 * a stored visible flag and a stored enabled flag. Its actual Enabled state is the enabled flag
 * and not offline, computed the same way by SetOfflineState and by every Enable setter. Visibility
 * goes straight to the button and ignores the offline state.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
	public partial class EditorControl : Base
	{

		#region Private Variables

		/// <summary>
		/// Requested enabled state per button; the real button is enabled only when its flag is
		/// true and the control is not offline.
		/// </summary>
		private bool _saveEnabled = true;
		private bool _editEnabled = true;
		private bool _deleteEnabled = true;
		private bool _newEnabled = true;
		private bool _cancelEnabled = true;
		/// <summary>
		/// Visible flags start true, matching the DefaultValue attributes, so the designer writes
		/// only changed values.
		/// </summary>
		private bool _saveVisible = true;
		private bool _editVisible = true;
		private bool _deleteVisible = true;
		private bool _cancelVisible = true;
		private bool _newVisible = true;

		#endregion

		#region Events and Delegates

		/// <summary>
		/// Each event starts with an empty delegate, so raising it with no subscribers does not
		/// throw.
		/// </summary>
		public event EventHandler SaveButtonClicked = delegate { };
		public event EventHandler CancelButtonClicked = delegate { };
		public event EventHandler DeleteButtonClicked = delegate { };
		public event EventHandler NewButtonClicked = delegate { };
		public event EventHandler EditButtonClicked = delegate { };

		#endregion

		#region Constructor and Action Functions

		public EditorControl()
		{
			// The buttons exist only after InitializeComponent, so the stored visible flags are
			// applied after it.
			InitializeComponent();
			ibtnSave.Visible = _saveVisible;
			ibtnNew.Visible = _newVisible;
			ibtnDelete.Visible = _deleteVisible;
			ibtnCancel.Visible = _cancelVisible;
			ibtnEdit.Visible = _editVisible;
        }

		private void NewButtonClick(object sender, EventArgs e)
		{
			// Subscribers see this control as sender, not the inner button.
			NewButtonClicked(this, EventArgs.Empty);
		}

		private void DeleteButtonClick(object sender, EventArgs e)
		{
			DeleteButtonClicked(this, EventArgs.Empty);
		}

		private void SaveButtonClick(object sender, EventArgs e)
		{
			SaveButtonClicked(this, EventArgs.Empty);
		}

		private void EditButtonClick(object sender, EventArgs e)
		{
			EditButtonClicked(this, EventArgs.Empty);
		}

		private void CancelButtonClick(object sender, EventArgs e)
		{
			CancelButtonClicked(this, EventArgs.Empty);
		}

		#endregion

		#region Public Methods and Properties, Offline State, Visible Properties, Click Override Properties

		public override void SetOfflineState(bool offline)
		{
			// The base runs first, then every button's Enabled is recomputed. Going back online
			// restores each button to its own flag: with SaveButtonEnable false,
			// SetOfflineState(false) still leaves Save disabled.
			base.SetOfflineState(offline);
			ibtnNew.Enabled = _newEnabled && !offline;
			ibtnCancel.Enabled = _cancelEnabled && !offline;
			ibtnDelete.Enabled = _deleteEnabled && !offline;
			ibtnEdit.Enabled = _editEnabled && !offline;
			ibtnSave.Enabled = _saveEnabled && !offline;
			// An empty string clears the offline tooltip when back online. The loop reaches only
			// direct children of this control.
			ttMain.SetToolTip(this, offline ? "Changes cannot be made while offline." : "");
			foreach (Control child in Controls)
				ttMain.SetToolTip(child, offline ? "Changes cannot be made while offline." : "");
		}

		#region Visible Properties
		[System.ComponentModel.DefaultValue(true)]
		public bool NewButtonVisible
		{
			get { return _newVisible; }
			// The chained assignment stores the flag and shows or hides the button in one step.
			// Offline state has no effect here.
			set { ibtnNew.Visible = _newVisible = value; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool DeleteButtonVisible
		{
			get { return _deleteVisible; }
			set { ibtnDelete.Visible = _deleteVisible = value; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool SaveButtonVisible
		{
			get { return _saveVisible; }
			set { ibtnSave.Visible = _saveVisible = value; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool EditButtonVisible
		{
			get { return _editVisible; }
			set { ibtnEdit.Visible = _editVisible = value; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool CancelButtonVisible
		{
			get { return _cancelVisible; }
			set { ibtnCancel.Visible = _cancelVisible = value; }
		}
		#endregion

		#region Click Override Properties

		[System.ComponentModel.DefaultValue(true)]
		public bool NewButtonEnable
		{
			get { return _newEnabled; }
			// Offline wins: setting true while offline stores the flag but keeps the button
			// disabled until the offline state is cleared.
			set { _newEnabled = value; ibtnNew.Enabled = _newEnabled && !_offline; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool DeleteButtonEnable
		{
			get { return _deleteEnabled; }
			set { _deleteEnabled = value; ibtnDelete.Enabled = _deleteEnabled && !_offline; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool SaveButtonEnable
		{
			get { return _saveEnabled; }
			set { _saveEnabled = value; ibtnSave.Enabled = _saveEnabled && !_offline; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool EditButtonEnable
		{
			get { return _editEnabled; }
			set { _editEnabled = value; ibtnEdit.Enabled = _editEnabled && !_offline; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool CancelButtonEnable
		{
			get { return _cancelEnabled; }
			set { _cancelEnabled = value; ibtnCancel.Enabled = _cancelEnabled && !_offline; }
		}

		#endregion

		#endregion
	}
}
