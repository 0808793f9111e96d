/*
 * Binds a Windows Forms panel to the settings of a DocuTrack reorder provider in both directions.
 * LoadConfigData copies provider values into the controls, at construction and again whenever the
 * provider's config raises DataReset. Edits flow back by two paths: OptionHasChanged marks the
 * config as having pending changes and raises its data-changed event on each text or check change,
 * while CommitChanges writes every control's value to the provider on validation, vendor selection
 * or folder choice. Both paths do nothing while _isLoading is set, so filling the controls never
 * echoes values back to the provider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalsaNex.Pharmacy.DataProvider.DocuTrack
{
   /// <summary>
   /// Configuration panel for the DocuTrack provider.
   /// </summary>
   public partial class ConfigurationPanel : UserControl
   {
      private DocuTrackReorderProvider _provider = null;
      /// <summary>
      /// Set only inside LoadConfigData; guards CommitChanges and OptionHasChanged against events
      /// raised by the controls being filled.
      /// </summary>
      private bool _isLoading = false;
      /// <summary>
      /// Pairs of entries: the even index holds the value stored on the provider and the next odd
      /// index holds the text shown in the combo box. Combo item n maps to stored value [n * 2];
      /// for example, item 12 shows "Standard Input" and stores "SI".
      /// </summary>
      private string[] _pharmacyVendors = new string[] {"ZENVORIA", "ZENVORIA", "Delphi", "Framework LTC", "QS/1", "QS/1", 
          "Rescot", "Rescot", "Rx30", "Rx30", "RNA", "RNA", "WHS", "WHS", "Payless", "Payless", "PDX", "PDX", 
          "PPC", "PPC", "TRIAD", "TRIAD", "Prodigy", "Prodigy", "SI", "Standard Input", "EldeTra", "EldeTra",
          "CIPS", "CIPS", "SmartPharm", "Smart Pharmacy", "MOT", "Medicine On Time", "HCC", "HCC",
          "ComputerRxWinRx", "Computer-Rx WinRx", "Allcare", "Allcare", "OASIS", "OASIS", "Charisma", "Charisma",
          "FSI", "FSI", "TIMS", "TIMS", "Nextra", "Nextra", "FRED", "FRED"};

      /// <summary>
      /// Constructor
      /// </summary>
      public ConfigurationPanel(DocuTrackReorderProvider provider)
      {
          
         InitializeComponent();

         _provider = provider;
         // Subscribed before the first load so that later resets of the config refresh the
         // controls.
         _provider.Config.DataReset += new EventHandler(Config_DataReset);

         // Setup pharmacy software vendor options
         for (var i = 1; i < _pharmacyVendors.Length; i = i + 2)
            cboPharmacyVendor.Items.Add(_pharmacyVendors[i]);

         LoadConfigData();
      }

      /// <summary>
      /// Update on the config data reset event
      /// </summary>
      private void Config_DataReset(object sender, EventArgs e)
      {
         LoadConfigData();
      }

      /// <summary>
      /// Commit any changes to the configuration provider
      /// </summary>
      private void CommitChanges()
      {
         // NOTE: The TextChange handlers can fire while loading the values into the controls.
         // If they do fire, we don't want to pass the changes back to the provider since
         // we don't know at this point whether or not they're valid.
         if( _isLoading == false )
         {
            _provider.ServerUrl = txtServerUrl.Text;
            // With no list selection (index -1), the typed combo text is stored as is.
            _provider.PharmacySoftwareVendor = cboPharmacyVendor.SelectedIndex >= 0 ? _pharmacyVendors[cboPharmacyVendor.SelectedIndex * 2] : cboPharmacyVendor.Text;
            _provider.DefaultPharmacyId = txtPharmacyId.Text;
            _provider.OutputFileFolder = txtOutputFolder.Text;
            _provider.BusinessUnitId = txtBusinessUnit.Text;
            // Any state other than PDF checked, including neither button checked, is saved as
            // "TIFF".
            _provider.ReportFileFormat = optPDF.Checked ? "PDF" : "TIFF";
            // Every grouping except Item combines messages; Patient and Cart are also recorded in
            // their own flags below.
            _provider.CombineMessages = optGroupFacil.Checked || optGroupPatient.Checked || optGroupCart.Checked;
            _provider.GroupByPatient = optGroupPatient.Checked;
            _provider.GroupByCart = optGroupCart.Checked;
            _provider.CombineReportData = chkCombineEvents.Checked;
            _provider.EnterpriseMode = chkEnterpriseMode.Checked;
            _provider.AlwaysUseRxForUniqueId = chkUseRxUniqueId.Checked;
            _provider.IncludeFacilityIdWithSourceId = chkIncludeFacilityWithSourceId.Checked;
         }
      }

      /// <summary>
      /// Populate the controls with the configuration option data
      /// </summary>
      private void LoadConfigData()
      {
         try
         {
            _isLoading = true;

            txtServerUrl.Text = _provider.ServerUrl;

            // IndexOf can match either the stored value or the display text. Integer division maps
            // both to the same item: "SI" at 24 and "Standard Input" at 25 both give item 12.
            var index = Array.IndexOf(_pharmacyVendors, _provider.PharmacySoftwareVendor);
            if (index >= 0)
            {
                cboPharmacyVendor.SelectedIndex = index / 2;
            }
            else
            {
                // A vendor not in the table is kept as free text in the combo box.
                cboPharmacyVendor.Text = _provider.PharmacySoftwareVendor;
            }
            txtPharmacyId.Text = _provider.DefaultPharmacyId;
            txtOutputFolder.Text = _provider.OutputFileFolder;
            txtBusinessUnit.Text = _provider.BusinessUnitId;
            // If the format is neither "PDF" nor "TIFF", both buttons stay unchecked.
            optPDF.Checked = (_provider.ReportFileFormat == "PDF");
            optTIFF.Checked = (_provider.ReportFileFormat == "TIFF");
            optGroupPatient.Checked = _provider.GroupByPatient;
            // Facility is the combined case in which neither Patient nor Cart grouping is set.
            optGroupFacil.Checked = (_provider.CombineMessages == true && _provider.GroupByPatient == false && _provider.GroupByCart == false);
            optGroupCart.Checked = _provider.GroupByCart;
            optGroupItem.Checked = (_provider.CombineMessages == false);
            chkCombineEvents.Checked = _provider.CombineReportData;
            chkEnterpriseMode.Checked = _provider.EnterpriseMode;
            chkUseRxUniqueId.Checked = _provider.AlwaysUseRxForUniqueId;
            chkIncludeFacilityWithSourceId.Checked = _provider.IncludeFacilityIdWithSourceId;

         }
         finally
         {
            // Runs even if a provider getter throws, so change tracking is not left switched off.
            _isLoading = false;
         }
      }

      private void txtData_Validating(object sender, CancelEventArgs e)
      {
         CommitChanges();
      }

      private void cboPharmacyVendor_SelectedIndexChanged(object sender, EventArgs e)
      {
         CommitChanges();
         // Reads the value CommitChanges just stored, so the checkbox shows only for the pair
         // stored as "Delphi" (combo item 1).
         chkUseRxUniqueId.Visible = (_provider.PharmacySoftwareVendor == "Delphi");
      }

      private void btnSelectDir_Click(object sender, EventArgs e)
      {
         // The dialog is disposed after the choice is read.
         using (var dlg = new FolderBrowserDialog())
         if (dlg.ShowDialog() == DialogResult.OK)
         {
            txtOutputFolder.Text = dlg.SelectedPath;
            // Commits at once rather than waiting for the text box to be validated.
            CommitChanges();
         }
      }

      private void btnTest_Click(object sender, EventArgs e)
      {
            var newTest = new TestMessage();
            newTest.Show(this.ParentForm, _provider);
      }

      private void OptionHasChanged(object sender, EventArgs e)
      {
         if( _isLoading == false )
         {
            _provider.Config.IsPendingChanges = true;
            _provider.Config.FireDataChangedEvent();
         }
      }
   }
}
