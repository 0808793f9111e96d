/*
 * Shows the provider's settings in WinForms controls and copies them back. The constructor builds
 * the controls, subscribes to the config's DataReset event and loads every value. While the panel
 * is loading, _isLoading keeps change handlers from marking the config as changed. Edits in
 * controls only mark pending changes and raise the change event; the values reach the provider
 * when a control's Validating event runs txtData_Validating. Category add, edit and remove go
 * through EditCategoryDialog, change _provider.Categories in place, raise the change event and
 * redraw the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.Forms;

namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    public partial class ConfigurationPanel : UserControl
    {
        private QS1HL7DataProvider _provider;
        /// <summary>
        /// Starts true so change events raised before the first LoadConfiguration finishes neither
        /// set IsPendingChanges nor fire DataChanged.
        /// </summary>
        private bool _isLoading = true;

        public ConfigurationPanel(QS1HL7DataProvider provider)
        {
            InitializeComponent();
            _provider=provider;
            // Subscribed before the first load, so a later reset of the config reloads every
            // control from the provider.
            _provider.Config.DataReset += Config_DataReset;
            LoadConfiguration();
        }

        private void Config_DataReset(object sender, EventArgs e)
        {
            LoadConfiguration();
        }
        private void LoadConfiguration()
        {
            // The flag is cleared in finally, so an exception part way through loading still
            // re-enables change tracking.
            _isLoading = true;
            try
            {
                txtMonitorFolder.Text = _provider.InputMessageFile;
                txtMARIPAddress.Text = _provider.IPAddress;
                txtADTPort.Text = _provider.ADTPortNumber.ToString();
                txtMARPort.Text = _provider.eMARPortNumber.ToString();
                chkUseContinuation.Checked = _provider.UseContinuationCodes;
                chkLogHL7.Checked = _provider.LogMessages;
                chkIncludeFloor.Checked = _provider.IncludeFloorIndicator;
                chkIncludeBed.Checked = _provider.IncludeBedIndicator;
                chkImportAllergiesFromNonDrug.Checked = _provider.GetAllergiesFromNonDrug;
                chkImportDiagnosesNonDrug.Checked = _provider.GetDiagnosesFromNonDrug;
                optDiagDrugNotes.Checked = _provider.UseDrugNotesForDiagnosis;
                optDiagRXNotes.Checked = _provider.UseRxNotesForDiagnosis;
                // This check box is on when either notes source is set; its CheckedChanged runs
                // OptionHasChanged, which shows or hides the two radio buttons even while loading.
                chkImportDiagFromRXNotes.Checked = _provider.UseRxNotesForDiagnosis || _provider.UseDrugNotesForDiagnosis;
                chkExtent1YearOrders.Checked = _provider.ExtendOneYearOrders;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside the designer
                // limits (From 0 to 30000, To 1 to 40000), which would end the load here.
                edExtendDayRangeFrom.Value = _provider.ExtendByRangeOrdersFromDays;
                edExtendDayRnageTo.Value = _provider.ExtendByRangeOrdersToDays;
                chkIncludeSchedFacilsOnly.Checked = _provider.IncludeScheduledFacilitiesOnly;
                chkCommonTimes.Checked = _provider.SupportCommonTimes;
                chkOmitLeadingBarcodeChar.Checked = _provider.TrimFirstBarcodeChar;
                chkIgnoreOldRx.Checked = _provider.IgnoreOldRxMessages;
                chkIgnoreMN.Checked = _provider.IgnoreMnTransactions;
                chkGetEquivFromZm2.Checked = _provider.IsGetEquivalentNameFromZm2;
                DisplayCategories(_provider.Categories);
                edDoNotProcessWithHoa.Text = _provider.DoNotProcessHoa;
            }
            finally
            {
                _isLoading=false;
            }
        }
        /// <summary>
        /// Writes every control back to the provider no matter which control raised the event, then
        /// fires one DataChanged. It never sets e.Cancel, so focus can always leave the control.
        /// </summary>
        private void txtData_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _provider.InputMessageFile = txtMonitorFolder.Text;
            _provider.IPAddress = txtMARIPAddress.Text;
            int adtPort;
            // Unparsable port text such as "60a2" leaves the provider's previous port number
            // unchanged.
            if (int.TryParse(txtADTPort.Text, out adtPort))
                _provider.ADTPortNumber=adtPort;
            int marPort;
            if (int.TryParse(txtMARPort.Text, out marPort))
                _provider.eMARPortNumber=marPort;
            _provider.UseContinuationCodes = chkUseContinuation.Checked;
            _provider.LogMessages=chkLogHL7.Checked;
            _provider.IncludeFloorIndicator=chkIncludeFloor.Checked;
            _provider.IncludeBedIndicator=chkIncludeBed.Checked;
            _provider.GetAllergiesFromNonDrug=chkImportAllergiesFromNonDrug.Checked;
            _provider.GetDiagnosesFromNonDrug=chkImportDiagnosesNonDrug.Checked;
            // A radio button counts only while the parent check box is on, so unchecking it clears
            // both notes flags even if a radio is still selected.
            _provider.UseDrugNotesForDiagnosis = optDiagDrugNotes.Checked && chkImportDiagFromRXNotes.Checked;
            _provider.UseRxNotesForDiagnosis = optDiagRXNotes.Checked && chkImportDiagFromRXNotes.Checked;
            _provider.ExtendOneYearOrders=chkExtent1YearOrders.Checked;
            // Both up-downs keep the default of zero decimal places, so converting their decimal
            // values to int loses nothing.
            _provider.ExtendByRangeOrdersFromDays=Convert.ToInt32(edExtendDayRangeFrom.Value);
            _provider.ExtendByRangeOrdersToDays=Convert.ToInt32(edExtendDayRnageTo.Value);
            _provider.IncludeScheduledFacilitiesOnly=chkIncludeSchedFacilsOnly.Checked;
            _provider.SupportCommonTimes=chkCommonTimes.Checked;
            _provider.TrimFirstBarcodeChar = chkOmitLeadingBarcodeChar.Checked;
            _provider.IgnoreOldRxMessages = chkIgnoreOldRx.Checked;
            _provider.IgnoreMnTransactions = chkIgnoreMN.Checked;
            // The change event fires after the equivalent-name and HOA settings are written, so a
            // listener reacting at once sees every current value.
            _provider.IsGetEquivalentNameFromZm2 = chkGetEquivFromZm2.Checked;
            _provider.DoNotProcessHoa = edDoNotProcessWithHoa.Text;
            _provider.Config.FireDataChangedEvent();
        }
        private void btnPickMonitorDir_Click(object sender, EventArgs e)
        {
            try
            {
                var dlg = new OpenFileDialog();
                // After a file is chosen, validation is called directly so the provider gets the
                // new path without waiting for focus to leave the text box. Any exception is shown
                // in a message box.
                if(dlg.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    txtMonitorFolder.Text = dlg.FileName;
                    txtData_Validating(txtMonitorFolder, new CancelEventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var categories = _provider.Categories;
            // The new category joins the provider's list only when the dialog returns OK; on
            // cancel it is discarded.
            var cat=categories.CreateNew();
            using (var dlg=new EditCategoryDialog())
            {
                if(dlg.ShowDialog(this.ParentForm, cat)==DialogResult.OK)
                {
                    categories.Add(cat);
                    _provider.Config.FireDataChangedEvent();
                    DisplayCategories(categories);
                }
            }

        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Tag holds the CategoryCode stored by DisplayCategories. Only the first selected row
            // is used.
            if (lvwCategoryNames.SelectedItems.Count>0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryCode)
            {
                _provider.Categories.Remove((CategoryCode)lvwCategoryNames.SelectedItems[0].Tag);
                _provider.Config.FireDataChangedEvent();
                DisplayCategories(_provider.Categories);
            }
        }

        /// <summary>
        /// Sorts the provider's list in place by Code, then rebuilds every row. The reserved codes
        /// B, D and F are drawn in red; for example, codes F, A, D show as A, D (red), F (red).
        /// </summary>
        private void DisplayCategories(CategoryCodeList list)
        {
            lvwCategoryNames.Items.Clear();
            list.Sort("Code");
            foreach (CategoryCode category in list)
            {
                var item = lvwCategoryNames.Items.Add(category.Code);
                if (new[]{"B", "D", "F"}.Contains(category.Code))
                {
                    item.ForeColor=System.Drawing.Color.Red;
                }
                item.SubItems.Add(category.Title);
                item.SubItems.Add(category.OrderType.ToString());
                item.Tag = category;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lvwCategoryNames.SelectedItems.Count > 0 && lvwCategoryNames.SelectedItems[0].Tag is CategoryCode)
            {
                using (var dlg=new EditCategoryDialog())
                {
                    // The dialog edits the selected CategoryCode object itself, so on OK only the
                    // change event and a redraw are needed.
                    if(dlg.ShowDialog(ParentForm, (CategoryCode)lvwCategoryNames.SelectedItems[0].Tag)==DialogResult.OK)
                    {
                        _provider.Config.FireDataChangedEvent();
                        DisplayCategories(_provider.Categories);
                    }
                }
            }
        }
        private void picIPLookup_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which marks pending changes before IPAddress is
            // written on the next line, but only if the text actually changed.
            txtMARIPAddress.Text=SelectLocalIPAddressDialog.PromptForIPAddress(ParentForm, txtMARIPAddress.Text);
            _provider.IPAddress=txtMARIPAddress.Text;
        }

        /// <summary>
        /// Wired to the extend-orders check box, so toggling it writes all settings to the provider
        /// at once instead of waiting for validation.
        /// </summary>
        private void AdvancedDataChanged(object sender, EventArgs e)
        {
            if(_isLoading)
                return;
            if (sender is CheckBox || sender is TextBox || sender is NumericUpDown)
            {
                var e2 = new CancelEventArgs();
                txtData_Validating(sender, e2);
            }
        }

        private void OptionHasChanged(object sender, EventArgs e)
        {
            // Visibility is updated even during loading, so the radio buttons match the check box
            // once loading ends.
            if (sender is CheckBox && sender == chkImportDiagFromRXNotes)
            {
                optDiagRXNotes.Visible = optDiagDrugNotes.Visible = chkImportDiagFromRXNotes.Checked;
            }

            // Only marks changes and raises the event; the values themselves reach the provider in
            // txtData_Validating.
            if (!_isLoading)
            {
                _provider.Config.IsPendingChanges = true;
                _provider.Config.FireDataChangedEvent();
            }
        }

        private void chkImportDiagFromRXNotes_MouseHover(object sender, EventArgs e)
        {
            // Re-activates the tooltip when the pointer hovers over the diagnosis check box.
            toolTip1.Active = true;
        }
    }
}
