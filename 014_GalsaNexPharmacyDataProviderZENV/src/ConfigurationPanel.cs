/*
 * Shows a provider's settings in tabbed controls and writes edits back to that provider.
 * LoadConfigData copies provider properties into the controls, and it runs again whenever the
 * provider's Config raises DataReset. Values go back to the provider only when a control raises
 * Validating, through ApplyChangesToConfig. Each text or check change goes through
 * OptionHasChanged, which marks the Config as having pending changes and raises its data-changed
 * event. Category add, edit and remove change the provider's Categories at once and then redraw
 * the list. The _isLoading flag stops these handlers from treating a reload as a user edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
	public partial class ConfigurationPanel : UserControl
    {
		/// <summary>
		/// Set once in the constructor; every read and write in this panel goes through it.
		/// </summary>
		private ZENVORIADataProvider _provider;
		/// <summary>
		/// True only while LoadConfigData fills the controls, so the change events those
		/// assignments raise are not taken as edits.
		/// </summary>
		private bool _isLoading;

		public ConfigurationPanel(ZENVORIADataProvider provider)
        {
            InitializeComponent();
			_provider = provider;
			// Subscribed before the first load so that any later reset of the Config refreshes the
			// controls.
			_provider.Config.DataReset += new EventHandler(Config_DataReset);
			LoadConfigData();
        }

		private void Config_DataReset(object sender, EventArgs e)
		{
			LoadConfigData();
		}

		private void LoadConfigData()
		{
			
			// The finally block clears the flag even if a provider property throws partway
			// through, so later edits are not ignored.
			_isLoading = true;
			try
			{
				txtPassword.Text = _provider.Password;
				txtServerAddress.Text = _provider.ServerAddress;
				txtUsername.Text = _provider.Username;
				txtPortNo.Text = _provider.ServerPort.ToString();

				txtMessageFile.Text = _provider.MessageFile;
				chkLogZENVORIAMessages.Checked = _provider.LogZENVORIAMessagesToFile;
				chkInfoInsertOnly.Checked = _provider.InfoOrdersInsertOnly;
				chkImportMiscOrders.Checked = _provider.ImportMiscOrders;
				cboSplitWord.Text = _provider.SplitInstructionsWord;
				chkDisableRxRolling.Checked = _provider.DisableRXFlipping;
				chkImportBlankMO.Checked = _provider.ImportBlankMiscOrders;
				chkUseOrigFillDate.Checked = _provider.UseOriginalFillDate;
				chkLookupDrug.Checked = _provider.LookupDrugInfo;
				chkAllowAdminTimeCodes.Checked = _provider.UseHOAinTimes;
				chkIncludeBed.Checked = _provider.IncludeBed;
				chkIncludeStation.Checked = _provider.IncludeStation;
				chkRequireHOASplit.Checked = _provider.RequireHOAonSplit;
				chkCommonTimes.Checked = _provider.SupportCommonTimes;
				txtTimeout.Text = _provider.TimeoutSeconds.ToString();
				chkFetchIndividually.Checked = _provider.LookupInfoIndividually;
				
				DisplayCategories(_provider.Categories);
				// The HOA editor receives the Config and the provider's custom schedule list, cast
				// to HOAScheduleList.
				hoaListEditControl1.Init(_provider.Config, (HOAScheduleList)_provider.CustomHOASchedules, false);
			}
			finally
			{
				_isLoading = false;
			}
		}


		/// <summary>
		/// Copies every control back into the provider. It is called from Validating, so leaving
		/// any wired control saves the whole panel.
		/// </summary>
		private void ApplyChangesToConfig()
		{
			_provider.Password = txtPassword.Text;
			_provider.ServerAddress = txtServerAddress.Text;
			_provider.Username = txtUsername.Text;
			int port;
			// Port text that does not parse leaves ServerPort unchanged: "8080" sets 8080, while
			// "abc" or an empty box keeps the old port. Timeout below works the same way.
			if (int.TryParse(txtPortNo.Text, out port))
				_provider.ServerPort = port;

			_provider.MessageFile = txtMessageFile.Text;
			_provider.LogZENVORIAMessagesToFile = chkLogZENVORIAMessages.Checked;
			_provider.InfoOrdersInsertOnly = chkInfoInsertOnly.Checked;
			_provider.ImportMiscOrders = chkImportMiscOrders.Checked;
			_provider.SplitInstructionsWord = cboSplitWord.Text;
			_provider.DisableRXFlipping = chkDisableRxRolling.Checked;
			_provider.ImportBlankMiscOrders = chkImportBlankMO.Checked;
			_provider.UseOriginalFillDate = chkUseOrigFillDate.Checked;
			_provider.LookupDrugInfo = chkLookupDrug.Checked;
			_provider.UseHOAinTimes = chkAllowAdminTimeCodes.Checked;
			_provider.IncludeBed = chkIncludeBed.Checked;
			_provider.IncludeStation = chkIncludeStation.Checked;
			_provider.RequireHOAonSplit = chkRequireHOASplit.Checked;
			_provider.SupportCommonTimes = chkCommonTimes.Checked;
			int timeout;
			if (int.TryParse(txtTimeout.Text, out timeout))
				_provider.TimeoutSeconds = timeout;
			_provider.LookupInfoIndividually = chkFetchIndividually.Checked;
		}

		void txtData_Validating(object sender, CancelEventArgs e)
		{
			// Skipped during a load so the provider is not written with values that are half
			// loaded.
			if (!_isLoading)
			{
				ApplyChangesToConfig();
			}
		}

		private void btnGetFile_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.CheckFileExists = true;
				if (dlg.ShowDialog(this.ParentForm)== DialogResult.OK)
				{
					// The provider is set directly. The text assignment then raises TextChanged,
					// which flags pending changes.
					txtMessageFile.Text = _provider.MessageFile = dlg.FileName;
				}
			}
			
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			CategoryCodeList list = _provider.Categories;
			// The new item is added to the list only after the dialog returns OK and both checks
			// below pass.
			CategoryCode item = list.CreateNew();

			using (EditCategoryDialog dlg = new EditCategoryDialog())
			if (dlg.ShowDialog(this.ParentForm, item) == DialogResult.OK)
			{
				// The duplicate check runs before the blank check, and either one returns without
				// adding the item.
				if (list[item.Code] != null)
				{
					MessageBox.Show(this.ParentForm, "Code '" + item.Code + "' already defined.", "Duplicate Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (String.IsNullOrEmpty(item.Code))
				{
					MessageBox.Show(this.ParentForm, "Cannot add blank code.", "Invalid Entry", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				list.Add(item);
				// Category edits skip the Validating path, so the data-changed event is raised
				// here and the list is redrawn.
				_provider.Config.FireDataChangedEvent();
				DisplayCategories(list);

			}
		}



		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (lvwCategoryNames.SelectedItems.Count > 0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryCode)
			{
				using (EditCategoryDialog dlg = new EditCategoryDialog())
				if (dlg.ShowDialog(this.ParentForm, (CategoryCode)lvwCategoryNames.SelectedItems[0].Tag) == DialogResult.OK)
				{
					_provider.Config.FireDataChangedEvent();
					DisplayCategories(_provider.Categories);
				}
			}

		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lvwCategoryNames.SelectedItems.Count > 0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryCode)
			{
				// The list item's Tag holds the CategoryCode object itself, so this removes that
				// exact instance.
				_provider.Categories.Remove((CategoryCode)lvwCategoryNames.SelectedItems[0].Tag);
				_provider.Config.FireDataChangedEvent();
				DisplayCategories(_provider.Categories);
			}

		}

		private void DisplayCategories(CategoryCodeList list)
		{
			lvwCategoryNames.Items.Clear();
			// The provider's list is sorted by Code as well, not only the display, before the rows
			// are rebuilt.
			list.Sort("Code");

			foreach (CategoryCode code in list)
			{
				ListViewItem lvi = lvwCategoryNames.Items.Add(code.Code);
				lvi.SubItems.Add(code.Title);
				lvi.SubItems.Add(code.ImportType);
				lvi.SubItems.Add(code.GroupAsOne ? "X" : "");
				lvi.SubItems.Add(code.ShowInMedPass ? "X" : "");
				lvi.SubItems.Add(code.PrintOnMAR ? "X" : "");
				// Edit and Remove read this Tag to find the CategoryCode behind the selected row.
				lvi.Tag = code;
			}
		}

		private void OptionHasChanged(object sender, EventArgs e)
		{
			// Runs before the loading check, so a load that checks chkImportMiscOrders also
			// enables the blank-category box, which the designer starts as disabled.
			if (sender is CheckBox && sender == chkImportMiscOrders)
			{
				chkImportBlankMO.Enabled = chkImportMiscOrders.Checked;
			}

			if (!_isLoading)
			{
				// Only marks the Config and notifies listeners. The values themselves are copied
				// on Validating.
				_provider.Config.IsPendingChanges = true;
				_provider.Config.FireDataChangedEvent();
			}
		}
	}
	
}
