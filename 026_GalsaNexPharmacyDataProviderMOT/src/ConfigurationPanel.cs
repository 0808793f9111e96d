/*
 * Keeps the provider's MOT settings and this panel's controls in step. LoadConfigData copies
 * provider values into the controls at construction and on every DataReset from the configuration.
 * Any control's Validating writes all of them back, and edits mark the configuration as having
 * pending changes.
 */
using System;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.MOT
{
	public partial class ConfigurationPanel : UserControl
	{
		private readonly MOTDataProvider _provider;
		/// <summary>
		/// Set only during LoadConfigData so that programmatic control updates don't count as user
		/// edits.
		/// </summary>
		private bool _isLoading;

		public ConfigurationPanel(MOTDataProvider provider)
		{
			this.InitializeComponent();
			_provider = provider;
			_provider.Config.DataReset += this.Config_DataReset;
			// Unsubscribing on dispose stops a reset from calling LoadConfigData on a disposed
			// panel.
			this.Disposed += delegate { _provider.Config.DataReset -= this.Config_DataReset; };
			this.LoadConfigData();
		}

		private void Config_DataReset(object sender, EventArgs e)
		{
			this.LoadConfigData();
		}

		private void LoadConfigData()
		{
			_isLoading = true;
			try
			{
				txtDSN.Text = _provider.DSN;
				chkDoFullUpload.Checked = _provider.DoFullSyncWithSaveAll;
				ckDoNotFlip.Checked = _provider.DoNotAllowFlip;
				ckAllowRecordImportLogNoChange.Checked = _provider.RecordWhenNoChangesDetected;
				ckEnableImportLogSplit.Checked = _provider.EnableImportLogSplit;
			    ckLogRawDataToFiles.Checked = _provider.LogRawDataToFiles;

			}
			finally
			{
				_isLoading = false;
			}
		}

		private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every setting is written back, whichever control raised Validating.
			_provider.DSN = txtDSN.Text;
			_provider.DoFullSyncWithSaveAll = chkDoFullUpload.Checked;
			_provider.DoNotAllowFlip = ckDoNotFlip.Checked;
			_provider.RecordWhenNoChangesDetected = ckAllowRecordImportLogNoChange.Checked;
			_provider.EnableImportLogSplit = ckEnableImportLogSplit.Checked;
			_provider.LogRawDataToFiles = ckLogRawDataToFiles.Checked;

        }

		private void OptionHasChanged(object sender, EventArgs e)
		{
			if (!_isLoading)
			{
				_provider.Config.IsPendingChanges = true;
				_provider.Config.FireDataChangedEvent();
			}
		}
	}
}
