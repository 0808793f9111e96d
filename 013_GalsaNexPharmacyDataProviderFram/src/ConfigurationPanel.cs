/*
 * Copies the settings of a FrameworkDataProvider into the controls of a tabbed panel and writes
 * them back when the user edits them. The constructor builds the controls, subscribes to the
 * provider's Config.DataReset event and then calls LoadConfiguration, which fills every control
 * from the provider. While that runs, the shared _isLoading flag is set, so the change handlers
 * raised by the load neither mark pending changes nor write back. After loading, each Validating
 * event calls UpdateProvider, which copies every control into the provider. Each change event
 * calls OptionHasChanged, which shows or hides dependent controls and flags pending changes on the
 * provider's Config.
 */
using GalsaNex.Pharmacy.DataInterface;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.FrameworkLTC
{
    public partial class ConfigurationPanel : UserControl
    {
        private FrameworkDataProvider _provider;
        /// <summary>
        /// Starts true so that change or validation events raised before construction finishes do
        /// not push values to the provider or flag pending changes.
        /// </summary>
        private bool _isLoading = true;
        
        public ConfigurationPanel(FrameworkDataProvider provider)
        {
            _isLoading = true;
            try
            {
                // The controls must exist before LoadConfiguration can fill them, and _provider
                // must be set before any handler reads it.
                InitializeComponent();
                _provider = provider;
                // A provider-side reset reloads the controls. The handler is removed when the
                // panel is disposed, so the provider does not keep this panel reachable.
                _provider.Config.DataReset += new EventHandler(Config_DataReset);
                Disposed += (s, e) => _provider.Config.DataReset -= new EventHandler(Config_DataReset);
                LoadConfiguration();
            }
            finally
            {
                // LoadConfiguration clears the flag itself on exit; this finally also covers a
                // throw from InitializeComponent or from the event subscription.
                _isLoading = false;
            }
        }

        void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes, so
        /// OptionHasChanged adjusts dependent visibility only for options that differ from the
        /// designer defaults. Those defaults (labels hidden, editor hidden, MOP list hidden) match
        /// the unchecked state, so the layout stays consistent either way.
        /// </summary>
        private void LoadConfiguration()
        {
            _isLoading = true;
            try
            {
                txtDBPassword.Text = _provider.DatabasePassword;
                txtDBServer.Text = _provider.DatabaseServer;
                txtDBUsername.Text = _provider.DatabaseUser;
                txtFwDirectURL.Text = _provider.FrameworkDirectUNCPath;
                txtPharmacyId.Text = _provider.PharmacyCode;
                chkUseSchedulingCodes.Checked = _provider.UseSchedulingCodes;
                chkImportLiterals.Checked = _provider.ImportLiteralOrders;
                // List settings are shown one entry per line, joined with CRLF; an empty list
                // gives an empty box.
                txtVitalLitCatCds.Text = string.Join("\r\n", _provider.VitalLiteralCategories);
                // Only "1.0" and "1.1" are in the list. If the provider's value is neither,
                // nothing becomes selected, and UpdateProvider then leaves the provider's version
                // unchanged.
                cboFwVersion.SelectedItem = _provider.FrameworkDirectVersion;
                optUseTimesPerDay.Checked = _provider.CompareTimesPerDayValue;
                txtSkipBatches.Text = string.Join("\r\n", _provider.BatchesToSkip);
                txtVitalCCIDs.Text = string.Join("\r\n", _provider.VitalCCIDs);
                txtControlledIDs.Text = string.Join("\r\n", _provider.ControlledDrugGenIDs);
                chkUseDBForDrugInfo.Checked = _provider.LoadNDCDataFromDB;
                chkExpandSigs.Checked = _provider.ExpandLiteralSigs;
                categoryCodesEditControl1.DisplayCategories(_provider.CategoryList);
                chkDefineLiteralCategories.Checked = _provider.DefineManualCategories;
                chkUseSplitStartDate.Checked = _provider.UseSplitStartDate;
                chkUseRXBarcode.Checked = _provider.UseRXBarcodes;
                chkUseBothBarcodes.Checked = _provider.UseBothRXandRoAsBarCode;
                chkGetTitleFromInstructions.Checked = _provider.GetLiteralTitleFromInstructions;
                chkImportRXNotes.Checked = _provider.ImportNoticeAndRxLabelText;
                chkSigFromDB.Checked = _provider.LoadSigCodesFromDB;
                chkAllowRXMatch.Checked = _provider.AllowRXMatch;
                chkRequireRxReview.Checked = _provider.RequirePharmacistReview;
                chkImportAdjudicated.Checked = _provider.RequirePmt;
                txtAllowedMOP.Text = string.Join("\r\n", _provider.AllowMOPList);

                chkAllowNewerOrigDate.Checked = _provider.AllowNewerOrigDate;
                
                chkImportDrugDiagnosis.Checked = _provider.ImportDrugDiagnosis;
                chkCommonTimes.Checked = _provider.SupportCommonTimes;

                // The date is refreshed whether or not the label is currently visible.
                lblSplitStartAppliesDate.Text = _provider.SplitStartDateApplyDate.ToShortDateString();
                chkIgnoreFutureRecalled.Checked = _provider.IgnoreFutureDateRecalledOrders;
                ckDoNotFlipSupplyOrders.Checked = _provider.DoNotFlipSupplyOrders;

            }
            finally
            {
                _isLoading = false;
            }
        }


        /// <summary>
        /// Writes all settings, not just the sender's, and never cancels focus. txtSkipBatches and
        /// chkIgnoreFutureRecalled have no Validating handler, so their values reach the provider
        /// only when some other control validates.
        /// </summary>
        private void txtData_Validating(object sender, CancelEventArgs e)
        {
            if (!_isLoading)
            {
                UpdateProvider();
            }
        }

        /// <summary>
        /// Copies every control into the provider in one pass. It is safe to repeat, because each
        /// call overwrites the same properties.
        /// </summary>
        private void UpdateProvider()
        {
            _provider.DatabasePassword = txtDBPassword.Text;
            _provider.DatabaseServer = txtDBServer.Text;
            _provider.DatabaseUser = txtDBUsername.Text;
            _provider.FrameworkDirectUNCPath = txtFwDirectURL.Text;
            _provider.PharmacyCode = txtPharmacyId.Text;
            _provider.UseSchedulingCodes = chkUseSchedulingCodes.Checked;
            _provider.ImportLiteralOrders = chkImportLiterals.Checked;
            _provider.VitalLiteralCategories = GetArrayFromTextBox(txtVitalLitCatCds);
            _provider.BatchesToSkip = GetArrayFromTextBox(txtSkipBatches);
            if (cboFwVersion.SelectedItem != null)
                _provider.FrameworkDirectVersion = cboFwVersion.SelectedItem as string;
            _provider.CompareTimesPerDayValue = optUseTimesPerDay.Checked;
            _provider.LoadNDCDataFromDB = chkUseDBForDrugInfo.Checked;
            _provider.ExpandLiteralSigs = chkExpandSigs.Checked;
            _provider.DefineManualCategories = chkDefineLiteralCategories.Checked;
            // These two lists are passed as raw Lines, without the trimming that
            // GetArrayFromTextBox applies to the other list fields.
            _provider.VitalCCIDs = txtVitalCCIDs.Lines;
            _provider.ControlledDrugGenIDs = txtControlledIDs.Lines;
            _provider.UseSplitStartDate = chkUseSplitStartDate.Checked;
            _provider.UseBothRXandRoAsBarCode = chkUseBothBarcodes.Checked;
            _provider.UseRXBarcodes = chkUseRXBarcode.Checked;
            _provider.GetLiteralTitleFromInstructions = chkGetTitleFromInstructions.Checked;
            _provider.ImportNoticeAndRxLabelText = chkImportRXNotes.Checked;
            _provider.LoadSigCodesFromDB = chkSigFromDB.Checked;
            _provider.RequirePharmacistReview = chkRequireRxReview.Checked;
            _provider.RequirePmt = chkImportAdjudicated.Checked;
            _provider.AllowMOPList = GetArrayFromTextBox(txtAllowedMOP);
            _provider.AllowRXMatch = chkAllowRXMatch.Checked;
            _provider.AllowNewerOrigDate = chkAllowNewerOrigDate.Checked;
            _provider.ImportDrugDiagnosis = chkImportDrugDiagnosis.Checked;
            _provider.SupportCommonTimes = chkCommonTimes.Checked;

            lblSplitStartAppliesDate.Text = _provider.SplitStartDateApplyDate.ToShortDateString();
            _provider.IgnoreFutureDateRecalledOrders = chkIgnoreFutureRecalled.Checked ;
            _provider.DoNotFlipSupplyOrders = ckDoNotFlipSupplyOrders.Checked;
        }

        /// <summary>
        /// Lines builds a new array from the text, so trimming it does not change the box. For
        /// example, " 12 \r\n\r\nA" becomes ["12", "", "A"]; blank lines survive as empty strings.
        /// </summary>
        private string[] GetArrayFromTextBox(TextBox box)
        {
            string[] lines = box.Lines;
            for (int i = 0; i < lines.Length; i++)
                lines[i] = lines[i].Trim();
            return lines; 
        }


        /// <summary>
        /// Edits in the category editor only raise the config's change event; IsPendingChanges is
        /// not set here.
        /// </summary>
        private void categoryCodesEditControl1_DataChanged(object sender, EventArgs e)
        {
            _provider.Config.FireDataChangedEvent();
        }

        /// <summary>
        /// Shared by the TextChanged and CheckedChanged handlers. The visibility updates run even
        /// while loading, so a reload keeps dependent controls in step, but only user edits mark
        /// the configuration as having pending changes.
        /// </summary>
        private void OptionHasChanged(object sender, EventArgs e)
        {
            if (sender is CheckBox)
            {
                if (sender == chkUseSplitStartDate)
                {
                    // Checking shows the "applies to" label and date and enables
                    // chkAllowNewerOrigDate. Unchecking hides the labels and disables that box,
                    // but leaves its Checked value as it was.
                    _lblAppliesStart.Visible = lblSplitStartAppliesDate.Visible = chkUseSplitStartDate.Checked;
                    lblSplitStartAppliesDate.Text = _provider.SplitStartDateApplyDate.ToShortDateString();
                    chkAllowNewerOrigDate.Enabled = chkUseSplitStartDate.Checked;
                }
                if (sender == chkImportAdjudicated)
                {
                    txtAllowedMOP.Visible = chkImportAdjudicated.Checked;
                }
                // With manual categories, the category editor replaces the plain vital-category
                // list, its label and the title-from-instructions option.
                if (sender == chkDefineLiteralCategories)
                {
                    categoryCodesEditControl1.Visible = chkDefineLiteralCategories.Checked;
                    txtVitalLitCatCds.Visible = !chkDefineLiteralCategories.Checked;
                    _lblLitVitals.Visible = !chkDefineLiteralCategories.Checked;
                    chkGetTitleFromInstructions.Visible = !chkDefineLiteralCategories.Checked;
                }
            }
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }


    }
}
