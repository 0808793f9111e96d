/*
 * Edits an ordered list of PRN result codes. OnLoad fetches the collection from the main form, the
 * list box shows it sorted by SeqNo, and clicking an entry copies its ResultCode into the text
 * box. _result holds the item being edited and _results the collection; the editor control's New,
 * Save, Cancel and Delete handlers change both, and ToggleButtons recomputes the enabled buttons
 * after each change. Move Up and Move Down swap SeqNo with the neighbouring entry, save the whole
 * collection and rebind. Every save reassigns _results from the value Save returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Forms;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.UserControls
{
	public partial class PRNResultsControl : BaseControl
	{
		private PRNResult _result;
		private PRNResults _results;

		public PRNResultsControl()
		{
			InitializeComponent();
			tbPRNResult.Enabled = false;
			tbPRNResult.Text = null;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (MainForm.CurrentInstance != null)
			{
				// Without a current main form _results stays null; ToggleButtons still runs and
				// then keeps the move buttons disabled.
				_results = MainForm.CurrentInstance.ALC.GetPRNResults();
				BindMethodList();
			}
            ToggleButtons();
		}

		#region Private Functions

		private void OnSaveButtonClicked(object sender, EventArgs e)
		{
			_result.ResultCode = tbPRNResult.Text.Trim();
			_results.ApplyEdit();
			// Length is taken on the untrimmed text here, so at least two characters are needed;
			// after saving, _result is reset and BindMethod clears the text box.
			if (tbPRNResult.Text.Length > 1 && _results.IsSavable)
			{
				_results = _results.Save();
				BindMethodList();
				_result = null;
				BindMethod();
			}

		}
		private void OnDeleteButtonClicked(object sender, EventArgs e)
		{
			if (_result != null)
			{
				_results.Remove(_result);
				_results.ApplyEdit();
				if (_results.IsSavable)
				{
					_results = _results.Save();
					BindMethodList();
					tbPRNResult.Text = string.Empty;
				}
				else
				{
					MessageBoxOK.ShowObjectCannotBeSaved("Method List", ParentForm);
				}
				_result = null;
			}
			BindMethod();
		}
		private void OnCancelButtonClicked(object sender, EventArgs e)
		{
			// A new item was added to the collection by OnNewButtonClicked, so it is taken out
			// again before its edit is cancelled.
			if (_result.IsNew )
			{
				_results.Remove(_result);
			}
			_result.CancelEdit();
			_result = (PRNResult)lbPRNResults.SelectedItem;
			BindMethod();
		}
		private void OnNewButtonClicked(object sender, EventArgs e)
		{
			_result = _results.Add();
			tbPRNResult.Text = string.Empty;
			ToggleButtons();
			tbPRNResult.Focus();
		}

		private void MedDestructionMethodListListBoxClick(object sender, EventArgs e)
		{
			// A new item is dropped when the user picks another entry instead of saving it.
			if (_result != null && _result.IsNew) 
			{
				_results.Remove(_result);
			}
			if (lbPRNResults.Items.Count > 0)
			{
				_result = (PRNResult)lbPRNResults.SelectedItem;
				BindMethod();
			}
		}

		private void MethodTextBoxTextChanged(object sender, EventArgs e)
		{
			ToggleButtons();
		}

		private void ToggleButtons()
		{
			if (_result != null )
			{

				// Save needs at least two non-blank characters that differ from the stored code,
				// e.g. "AB" against a stored "AC".
				editorControl.SaveButtonEnable = tbPRNResult.Text.Trim().Length > 1 && _result.ResultCode != tbPRNResult.Text ;
				editorControl.NewButtonEnable = !_result.IsNew;
				editorControl.DeleteButtonEnable = !_result.IsNew;
				editorControl.CancelButtonEnable = _result.ResultCode != tbPRNResult.Text;
				tbPRNResult.Enabled = true;
			}
			else
			{
				editorControl.NewButtonEnable = true;
				editorControl.DeleteButtonEnable = false;
				editorControl.CancelButtonEnable = false;
				editorControl.SaveButtonEnable = false;

				tbPRNResult.Enabled = false;
			}

			// Moving needs two or more items and a selection; Up is then disabled on the first row
			// and Down on the last.
			bool canMove = (lbPRNResults.Items.Count >= 2) &&
						 (lbPRNResults.SelectedItems.Count > 0) &&
						 (_results != null);
			btMoveDown.Enabled = canMove;
			btMoveUp.Enabled = canMove;
			if (canMove)
			{
				int selectedIndex = lbPRNResults.SelectedIndices[0];
				if (selectedIndex == 0)
				{
					btMoveUp.Enabled = false;
				}
				else if (selectedIndex == (lbPRNResults.Items.Count - 1))
				{
					btMoveDown.Enabled = false;
				}
			}
		}

		private void BindMethod()
		{
			tbPRNResult.Text = _result != null ? _result.ResultCode : string.Empty;
			ToggleButtons();
		}

		private void BindMethodList()
		{
			FillObjectListBox(_results.OrderBy(r => r.SeqNo), lbPRNResults);
		}
		private void btMoveDown_Click(object sender, EventArgs e)
		{
			int selectedIndex = lbPRNResults.SelectedIndices[0];
			MoveSelectedItemInDirection(selectedIndex, 1);
		}

		private void btMoveUp_Click(object sender, EventArgs e)
		{
			int selectedIndex = lbPRNResults.SelectedIndices[0];

			MoveSelectedItemInDirection(selectedIndex, -1);
		}

		private void MoveSelectedItemInDirection(int selectedIndex, int direction)
		{
			PRNResult adjacentResult = lbPRNResults.Items[selectedIndex + direction] as PRNResult;
			PRNResult selectedResult = lbPRNResults.Items[selectedIndex] as PRNResult;              
			int seqNo;
			// Equal SeqNo values would make the swap change nothing, so the later item of the pair
			// and every item after it are raised by one first. Example: moving down from index 0
			// with both at 3 raises index 1 onward, giving 3 and 4, which the swap turns into 4
			// and 3.
			if (adjacentResult.SeqNo == selectedResult.SeqNo)
			{
			   for (int i = (direction > 0) ? (selectedIndex + direction) : selectedIndex; i < lbPRNResults.Items.Count; i++)
				{
					PRNResult laterResult = lbPRNResults.Items[i] as PRNResult;
					if (laterResult != null)
					{
						laterResult.SeqNo++;
					}
				}
			}

			seqNo = adjacentResult.SeqNo;
			adjacentResult.SeqNo = selectedResult.SeqNo;
			selectedResult.SeqNo = seqNo;

			// Rebinding sorts by the new SeqNo values, so the moved item now sits at selectedIndex
			// + direction, which is reselected.
			SavePRNResults();
			BindMethodList();
			lbPRNResults.SelectedIndex = selectedIndex + direction;
			lbPRNResults.Select();
			ToggleButtons();
		}

		private void SavePRNResults()
		{
			_results.ApplyEdit();
			_results = _results.Save();
			_result = null;
		}
		#endregion

	}
}
