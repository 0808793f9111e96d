/*
 * Keeps the provider's settings and the designer controls in step both ways: LoadConfigData fills
 * the controls from the provider, and the Validating handler writes every control back to the
 * provider when a wired control loses focus. Edits raise OptionHasChanged, which marks the
 * provider's config as having pending changes and fires its data-changed event. While _isLoading
 * is set, both handlers do nothing beyond the visibility toggle, so programmatic filling is not
 * mistaken for user edits. A DataReset on the config reloads the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GalsaNex.Pharmacy.DataInterface;

namespace GalsaNex.Pharmacy.DataProvider.HL7.Ralvotia
{
	public partial class ConfigurationPanel : UserControl
	{
		private readonly RalvotiaEventDataProvider _provider;
		private bool _isLoading;												// if true, control is loading data and events fired shouldn't reset Dirty flag

		public ConfigurationPanel(RalvotiaEventDataProvider provider)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			_provider = provider;
			_provider.Config.DataReset += new System.EventHandler(Config_DataReset);

			hoaListEditControl1.Init(_provider.Config, _provider.CustomSIGSchedules, true);
			LoadConfigData();
		}

		private void Config_DataReset(object sender, System.EventArgs e)
		{
			LoadConfigData();
		}

		private void LoadConfigData()
		{
			_isLoading = true;
			try
			{
				txtFacility.Text = _provider.PharmacyFacilityId;
				txtPharmacy.Text = _provider.PharmacyApp;
				txtRxEdiCode.Text = _provider.RxEdiCode;
				txtServiceUrl.Text = _provider.WebServiceUrl;
				// The designer limits this control to 1 through 86400, and NumericUpDown throws
				// ArgumentOutOfRangeException for a stored value outside that range.
				nCheckMessageInterval.Value = _provider.CheckMailboxEvery;
				chkLogHL7Messages.Checked = _provider.LogMessages;
				chkTrimBarCode.Checked = _provider.TrimBarcode;
				txtSupplyKeywords.Text = _provider.InstructionsSupplyKeywords;
				
				categoryCodesEditControl1.DisplayCategories(_provider.CategoryList);
				
				string barCodeSource = _provider.BarCodeSource;
				// The matches are exact and case-sensitive, so a stored value such as "rx number"
				// leaves all three options unchecked.
				optBarcodeUseRX.Checked = barCodeSource.Equals("RX Number");
				optBarcodeReorder.Checked = barCodeSource.Equals("Reorder Number");
				optBarcodeUseBoth.Checked = barCodeSource.Equals("BOTH RX and Reorder number");
				chkNoBarcodeOnProfileOnly.Checked = _provider.IgnoreBarcdeOnProfileOnly;
				chkIgnoreOldRx.Checked = _provider.IgnoreOldRXNumbers;
				edEmailErrorsTo.Text = _provider.EmailErrorsTo;
			}
			finally
			{
				// Cleared in finally so that a throwing setter does not leave later user edits
				// ignored.
				_isLoading = false;
			}
		}

		private void txtData_Validating(object sender, CancelEventArgs e)
		{
			if (_isLoading)
				return;

			_provider.PharmacyFacilityId = txtFacility.Text;
			_provider.PharmacyApp = txtPharmacy.Text;
			_provider.RxEdiCode = txtRxEdiCode.Text;
			_provider.LogMessages = chkLogHL7Messages.Checked;
			_provider.TrimBarcode = chkTrimBarCode.Checked;
			_provider.InstructionsSupplyKeywords = txtSupplyKeywords.Text;
			_provider.WebServiceUrl = txtServiceUrl.Text;

			// Any state other than RX or BOTH, including no option checked after loading an
			// unrecognized source, is saved as "Reorder Number".
			if (optBarcodeUseRX.Checked)
				_provider.BarCodeSource = "RX Number";
			else 
				if (optBarcodeUseBoth.Checked)
					_provider.BarCodeSource = "BOTH RX and Reorder number"; 
				else
					_provider.BarCodeSource = "Reorder Number";
            _provider.CheckMailboxEvery = (int)nCheckMessageInterval.Value;
            _provider.IgnoreBarcdeOnProfileOnly = chkNoBarcodeOnProfileOnly.Checked;
            _provider.IgnoreOldRXNumbers = chkIgnoreOldRx.Checked;
			_provider.EmailErrorsTo = edEmailErrorsTo.Text;
			}

		/// <summary>
		/// Fires anytime an option has changed
		/// </summary>
		private void OptionHasChanged(object sender, EventArgs e)
		{
			if (sender is CheckBox)
			{
				// Runs before the _isLoading check, so the directory box also follows the checkbox
				// while data loads.
				if (sender == chkUseMsgFile)
					txtMessageFile.Visible = chkUseMsgFile.Checked;
			}

			if (_isLoading)
				return;

			_provider.Config.IsPendingChanges = true;
			_provider.Config.FireDataChangedEvent();
		}
	}
}
