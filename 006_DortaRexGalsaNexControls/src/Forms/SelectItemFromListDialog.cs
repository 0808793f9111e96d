/*
 * Shows a modal drop-down chooser over a list of items and hands back the one picked. Each static
 * ShowDialog call builds a dialog, fills its combo box through FillList, sets caption and prompt,
 * shows it modally over the parent and, on OK only, writes the selected item into the ref argument
 * before disposing the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{

	public partial class SelectItemFromListDialog : SkinnedFormBase
	{
		public SelectItemFromListDialog()
		{
			InitializeComponent();
		}

		public static DialogResult ShowDialog<T>(Form parentForm, String caption, String prompt, IEnumerable<T> list, ref T selItemKey)
		where T : class
		{
			return ShowDialog<T>(parentForm, caption, prompt, new List<T>( list ), ref selItemKey);
		}

		public static DialogResult ShowDialog<T>(Form parentForm, String caption, String prompt, List<T> allItems, ref T selItemKey)
			where T:class
		{
			using (SelectItemFromListDialog dlg = new SelectItemFromListDialog())
			{
			dlg.FillList<T>(allItems);
			dlg.Caption = caption;
			dlg.lblPrompt.Text = prompt;
			DialogResult result = dlg.ShowDialog(parentForm);
			if (result == DialogResult.OK)
			{
				// On Cancel or any other result the caller's variable keeps its prior value; on OK
				// it becomes null if the combo box has no selection.
				selItemKey = (T)dlg.cboItems.SelectedItem;
			}
			return result;
			}
		}

		protected void FillList<T>(List<T> items)
			where T:class
		{
			cboItems.Items.Clear();
			cboItems.Items.AddRange(items.ToArray());
		}
	}
}
