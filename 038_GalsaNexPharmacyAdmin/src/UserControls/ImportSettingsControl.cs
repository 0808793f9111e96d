/*
 * Edits the import settings of one pharmacy, both its default settings and per-facility overrides,
 * and keeps the checkboxes, the facility list and the list of extra interfaces in step with an
 * ImportSettings object held in _loadedSettings. The host calls the four-argument LoadPreferences
 * first; it rebuilds the facility list and shows the default settings, and choosing another
 * facility in the list loads that facility's settings. Control changes raise ValuesChanged and
 * lock the facility list until SavePreferences copies the controls back into the settings, saves
 * them and unlocks it. Adding, removing or configuring an interface edits _configDoc, the
 * interface configuration XML that this control shares with every provider it loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface;
using GalsaNexPharmacyAdmin.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;

namespace GalsaNexPharmacyAdmin.UserControls
{
    public partial class ImportSettingsControl : UserControl
    {
        /// <summary>
        /// Raised by OnPrefsChanged when the user changes a setting, but not while _loadingPrefs is
        /// set.
        /// </summary>
        public event EventHandler ValuesChanged;
        /// <summary>
        /// Raised after the provider configuration dialog closes with OK.
        /// </summary>
        public event EventHandler InterfaceConfigChanged;

        /// <summary>
        /// While true, changes the code makes to the controls do not count as user edits, so
        /// OnPrefsChanged and the facility-list handler do nothing.
        /// </summary>
        private bool _loadingPrefs;
        private Guid _pharmacyGUID;
        private int _pharmacyId;
        private string _mainInterfaceType;
        private Guid _facilityGUID;
        
        /// <summary>
        /// The size the control has right after InitializeComponent; OnResize keeps forcing the
        /// control back to it.
        /// </summary>
        readonly Size _initialSize;
        /// <summary>
        /// Interface configuration XML passed in by the host; LoadProvider hands it to each
        /// provider, and removing an interface edits it in place.
        /// </summary>
        private XmlDocument _configDoc;
        /// <summary>
        /// The settings shown at present, for the default or for one facility, and the object that
        /// SavePreferences writes to and saves.
        /// </summary>
        public ImportSettings _loadedSettings;

        public ImportSettingsControl()
        {
            InitializeComponent();
            _initialSize = Size;

            // Without a logged-in user the trace group and the back-dating box keep their designer
            // state, which is hidden.
            if(UserIdentity.LoggedInUser != null)
            {
                grpTrace.Visible = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ManageInterfaceConfiguration);
                chkPreventBackdating.Visible = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.ManageInterfaceConfiguration);
            }
            // Setting the checkboxes raises CheckedChanged; the flag keeps these defaults from
            // counting as user edits.
            _loadingPrefs = true;
            chkSmartFlipOnGPI.Checked = true;
            chkUseGPICaching.Checked = true;
            _loadingPrefs = false;
        }
        
        /// <summary>
        /// Clears the combo box and adds one entry per provider of the given type that works with
        /// _mainInterfaceType, with the class name as key and the friendly name as text.
        /// </summary>
        private void LoadProviderDropdown(KeyValueComboBox ctl, Type providerType)
        {
            ctl.Items.Clear();
            foreach (var item in DataProviderInfo.GetProvidersByType(providerType, typeof(IDataProvider), _mainInterfaceType))
            {
                ctl.AddItem(item.ClassName, item.FriendlyName);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // Width is zero only before the constructor stores _initialSize, so resizes raised
            // during InitializeComponent pass through unchanged.
            if(_initialSize.Width > 0)
            {
                Size = _initialSize;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// Rebuilds the facility list from the pharmacy's import settings. Entry 0 is always the
        /// "&lt; Default &gt;" string, followed by one entry per facility GUID that has settings. A
        /// GUID with no matching facility becomes a plain string, so SelectedFacility returns null
        /// for it.
        /// </summary>
        private void ReLoadDropDown()
        {
            try
            {
                // Setting SelectedIndex below raises lstFacility_SelectedIndexChanged; while this
                // flag is set that handler skips loading, and the default settings are loaded
                // explicitly instead.
                _loadingPrefs = true;

                var importSettings = PharmacyImportSettings.Get(_pharmacyGUID);
                lstFacility.Items.Clear();
                lstFacility.Items.Add("< Default >");
                if(importSettings.GetFacilityGUIDs().Count > 0)
                {
                    foreach (var guid in importSettings.GetFacilityGUIDs())
                    {
                        var facility = AssistedLivingCenterList.GetByID(guid);
                        if (facility == null)
                        {
                            lstFacility.Items.Add("-- Unknown Facility --");
                        }
                        else
                        {
                            lstFacility.Items.Add(facility);
                        }
                    }
                }

                lstFacility.SelectedIndex = 0;

                LoadPreferences(ImportSettings.Get(_pharmacyGUID));
            }
            finally
            {
                _loadingPrefs = false;
            }
        }

        internal void LoadPreferences(Guid pharmacyGUID, int pharmacyId, string mainInterfaceType, XmlDocument configDoc)
        {
            // These fields must be set before ReLoadDropDown, PromptForNewFacility and the
            // interface buttons use them.
            _pharmacyGUID = pharmacyGUID;
            _pharmacyId = pharmacyId;
            _mainInterfaceType = mainInterfaceType;
            var settings =  ImportSettings.Get(pharmacyGUID);

            _configDoc = configDoc;
            ReLoadDropDown();
            LoadPreferences(settings);

            // Facility switching is enabled again here because a pending edit in OnPrefsChanged
            // may have disabled it.
            lstFacility.Enabled = btnAddFacility.Enabled = btnRemoveFacility.Enabled = true;
        }

        /// <summary>
        /// Copies one settings object into the controls and makes it _loadedSettings. A stored day
        /// count of 5 checks the box and shows "5"; a count of 0 leaves the box clear and puts "3"
        /// in the text box in case the user ticks it later.
        /// </summary>
        internal void LoadPreferences(ImportSettings settings)
        {
            try
            {
                _loadingPrefs = true;

                chkEnableSmartFlip.Checked = settings.SmartFlipEnabled;
                chkChangeOrderType.Checked = settings.ChangeOrderTypeDays > 0;
                txtChangeTypeDays.Text = settings.ChangeOrderTypeDays == 0 ? "3" : settings.ChangeOrderTypeDays.ToString();
                chkOrderChangeOnFlip.Checked = settings.CheckBeforeFlip;
                chkUseCommonTimes.Checked = settings.UseCommonTimes;
                chkPreventBackdating.Checked = settings.PreventBackDating;
                // "P" maps to index 0 and "A" to index 1; null or any other code gives -1 from
                // IndexOf, and Math.Max turns that into 0.
                cboDiscontinueOrdersOptions.SelectedIndex = Math.Max(0, Array.IndexOf(new[] { "P", "A" }, settings.AutoDCOrdersType));
                chkAutoDCOrders.Checked = settings.AutoDCPharmacyOrders || settings.AutoDCFacilityOrders;

                // The trace combo boxes hold the items "0" to "3", so the index is the level
                // itself; a missing level shows as 2 for the log file and 0 for the import log.
                cboTraceLogFile.SelectedIndex = settings.FileTraceLevel ?? 2;
                cboTraceImportLog.SelectedIndex = settings.ImportLogTraceLevel ?? 0;

                // MatchGpi is a flag within SmartFlipOptions; this checks only that bit and
                // ignores the others.
                chkSmartFlipOnGPI.Checked = (settings.SmartFlipOptions & ImportSettings.SmartFlipOption.MatchGpi) == ImportSettings.SmartFlipOption.MatchGpi;

                LoadInterfaceList(settings);
                _loadedSettings = settings;
            }
            finally
            {
                _loadingPrefs = false;
            }
        }

        /// <summary>
        /// Rebuilds the provider list view from settings.Providers, one row per provider with its
        /// friendly name and the features it supports. Each row's Tag holds the ImportProvider that
        /// the remove and configure buttons act on.
        /// </summary>
        private void LoadInterfaceList(ImportSettings settings)
        {
            string currentlySelectedItems = null;

            // The selection is stored by display text so that it can be selected again once the
            // rows are recreated.
            if(lvwProviders.SelectedItems.Count > 0)
            {
                currentlySelectedItems = lvwProviders.SelectedItems[0].Text;
            }
            lvwProviders.Items.Clear();

            foreach (var ip in settings.Providers)
            {
                var name = DataProviderInfo.GetFriendlyName(ip.ProviderName);
                var li = lvwProviders.Items.Add(name);
                li.Tag = ip;

                var features = new List<string>();
                // A provider that supports two upload methods gets their two titles joined as
                // "first, second"; a provider that supports none gets an empty features column.
                foreach(var kvp in DataProviderInfo.GetUploadMethodTitles())
                {
                    if(ip.Supports((int)kvp.Key))
                    {
                        features.Add(kvp.Value);
                    }
                }
                li.SubItems.Add(string.Join(", ", features.ToArray()));
            }

            if(!string.IsNullOrEmpty(currentlySelectedItems))
            {
                var li = lvwProviders.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text.Equals(currentlySelectedItems));
                if (li != null)
                {
                    li.Selected = true;
                }
            }
            // If the earlier row is gone, or nothing was selected, the first row is selected so
            // the buttons have a target.
            if(lvwProviders.SelectedItems.Count == 0 && lvwProviders.Items.Count > 0)
            {
                lvwProviders.Items[0].Selected = true;
            }

            btnRemoveInterface.Enabled = btnConfigInterface.Enabled = lvwProviders.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Copies the controls into _loadedSettings and saves it. If nothing has been loaded yet,
        /// the settings are fetched for the selected facility, or for the pharmacy default when the
        /// selection is not a facility.
        /// </summary>
        internal void SavePreferences()
        {
            var settings = _loadedSettings;

            if(_loadedSettings == null)
            {
                if(lstFacility.SelectedItem is AssistedLivingCenterInfo)
                {
                    var alc = (AssistedLivingCenterInfo)lstFacility.SelectedItem;
                    settings = ImportSettings.Get(_pharmacyGUID, alc.GUID, alc.Id, true);
                }
                else
                {
                    settings = ImportSettings.Get(_pharmacyGUID);
                }
            }
            
            // int.Parse runs only while the checkbox is ticked. A non-numeric or empty day count
            // throws here, because the text box does not restrict its input. It runs before any
            // setting is changed, so the settings object is left untouched in that case.
            var changeOrderTypeDays = chkChangeOrderType.Checked ? int.Parse(txtChangeTypeDays.Text) : 0;
            settings.SmartFlipEnabled = chkEnableSmartFlip.Checked;
            settings.ChangeOrderTypeDays = changeOrderTypeDays;
            settings.CheckBeforeFlip = chkOrderChangeOnFlip.Checked;
            settings.UseCommonTimes = chkUseCommonTimes.Checked;
            settings.PreventBackDating = chkPreventBackdating.Checked;
            settings.PharmacyGUID = _pharmacyGUID;

            // Only the MatchGpi bit is set or cleared; other SmartFlipOptions bits stay as they
            // were.
            if (chkSmartFlipOnGPI.Checked)
            {
                settings.SmartFlipOptions |= ImportSettings.SmartFlipOption.MatchGpi;
            }
            else
            {
                settings.SmartFlipOptions &= ~ImportSettings.SmartFlipOption.MatchGpi;
            }

            // Index 0 is stored as "P" and index 1 as "A", the same codes LoadPreferences reads; a
            // cleared auto-DC box stores null whatever the combo shows.
            if (cboDiscontinueOrdersOptions.SelectedIndex >= 0 && chkAutoDCOrders.Checked)
            {
                settings.AutoDCOrdersType = (new[] { "P", "A" })[cboDiscontinueOrdersOptions.SelectedIndex];
            }
            else
            {
                settings.AutoDCOrdersType = null;
            }

            // Save returns the object that is kept from now on, and the list view is rebuilt from
            // it, so the row Tags point at its providers.
            _loadedSettings = settings.Save();
            LoadInterfaceList(_loadedSettings);

            lstFacility.Enabled = btnAddFacility.Enabled = btnRemoveFacility.Enabled = true;
        }

        private void chkChangeOrderType_CheckedChanged(object sender, EventArgs e)
        {
            // The day count field and its label appear only while order type changes are allowed;
            // an emptied field is set back to "3".
            _lblForDays.Visible = txtChangeTypeDays.Visible = chkChangeOrderType.Checked;
            txtChangeTypeDays.Text = string.IsNullOrEmpty(txtChangeTypeDays.Text) ? "3" : txtChangeTypeDays.Text;

            OnPrefsChanged();
        }

        /// <summary>
        /// Marks the settings as edited. The facility list and its buttons are disabled so the user
        /// cannot switch facility and lose unsaved edits; SavePreferences or a new load enables
        /// them again. Nothing happens while loading or when no one handles ValuesChanged.
        /// </summary>
        private void OnPrefsChanged()
        {
            if(!_loadingPrefs && ValuesChanged != null)
            {
                lstFacility.Enabled = btnAddFacility.Enabled = btnRemoveFacility.Enabled = false;
                ValuesChanged(this, new EventArgs());
            }
        }

        private void txtChangeTypeDays_TextChanged(object sender, EventArgs e)
        {
            OnPrefsChanged();
        }

        private void chkGen_CheckedChanged(object sender, EventArgs e)
        {
            OnPrefsChanged();
        }

        private void chkAutoDCOrders_CheckedChanged(object sender, EventArgs e)
        {
            _lblDiscontinue.Visible = cboDiscontinueOrdersOptions.Visible = chkAutoDCOrders.Checked;
            OnPrefsChanged();
        }

        /// <summary>
        /// Loads a provider by class name and, when one is returned, loads its configuration from
        /// the shared _configDoc so that it sees the current XML.
        /// </summary>
        public T LoadProvider<T>(string className)
            where T : class, ICoreProvider
        {
            var provider = DataProviderInfo.LoadProvider<T>(className);
            if(provider != null)
            {
                provider.Config.LoadXmlDoc(_configDoc);
            }
            return provider;
        }

        /// <summary>
        /// Opens the provider configuration dialog for one interface, passing the other providers
        /// and the facility of the loaded settings. Only an OK result is acted on.
        /// </summary>
        private void EditConfig(ImportProvider provider)
        {
            var frm = new EditProviderConfig();
            var dataProvider = LoadProvider<IUploadDataProvider>(provider.ProviderName);
            if(frm.ShowDialog(ParentForm, _loadedSettings.Providers, provider, dataProvider, _loadedSettings.FacilityId) == DialogResult.OK)
            {
                // As a removal does: the settings take the configuration edited, so their next save does not write an older one back.
                _loadedSettings.InterfaceConfigXML = _configDoc.OuterXml;
                if(InterfaceConfigChanged != null)
                {
                    InterfaceConfigChanged(this, new EventArgs());
                }
                // The settings count as edited only if the dialog changed the provider; a change
                // limited to the XML is reported through InterfaceConfigChanged alone.
                if(provider.IsDirty)
                {
                    OnPrefsChanged();
                }
                LoadInterfaceList(_loadedSettings);
            }
        }

        /// <summary>
        /// Loads the settings for the entry the user picked. Entry 0 loads the pharmacy default; a
        /// facility loads its own settings; an "Unknown Facility" string loads nothing. The
        /// interface buttons stay disabled until a provider row is selected again.
        /// </summary>
        private void lstFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                btnRemoveInterface.Enabled = btnConfigInterface.Enabled = false;
                // Changes made by ReLoadDropDown arrive here while _loadingPrefs is set and are
                // skipped, since it loads the settings itself.
                if (!_loadingPrefs)
                {
                    lvwProviders.SelectedItems.Clear();

                    if (lstFacility.SelectedIndex >= 0)
                    {
                        if(SelectedFacility != null)
                        {
                            LoadPreferences(ImportSettings.Get(_pharmacyGUID, SelectedFacility.GUID, SelectedFacility.Id, true));
                        }
                        else if(lstFacility.SelectedIndex == 0)
                        {
                            LoadPreferences(ImportSettings.Get(_pharmacyGUID));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The selected facility, or null when the selection is the default entry, an
        /// unknown-facility string or nothing.
        /// </summary>
        private AssistedLivingCenterInfo SelectedFacility
        {
            get
            {
                return (lstFacility.SelectedItem is AssistedLivingCenterInfo ?
                            (AssistedLivingCenterInfo)lstFacility.SelectedItem : (AssistedLivingCenterInfo)null);
            }
        }

        /// <summary>
        /// Lets the user choose one of the pharmacy's facilities that has no import settings yet.
        /// The chosen facility is added to the end of the list and selected, which makes
        /// lstFacility_SelectedIndexChanged load settings for it. Returns false when the dialog is
        /// cancelled.
        /// </summary>
        private bool PromptForNewFacility()
        {
            var pharmacySettings = PharmacyImportSettings.Get(_pharmacyGUID);
            var lstAllowableAlcs = new List<AssistedLivingCenterInfo>();
            foreach (var alc in AssistedLivingCenterList.Get(_pharmacyId, false))
            {
                if(! pharmacySettings.GetFacilityGUIDs().Contains(alc.GUID))
                {
                    lstAllowableAlcs.Add(alc);
                }
            }

            AssistedLivingCenterInfo newFacility = null;
            if(SelectItemFromListDialog.ShowDialog(ParentForm, "Select $(Facility)", string.Format("Select a $(Facility) from the list below:", _pharmacyGUID), lstAllowableAlcs, ref newFacility) == DialogResult.OK)
            {
                lstFacility.Items.Add(newFacility);
                lstFacility.SelectedIndex = lstFacility.Items.Count - 1;
                return true;
            }
            return false;
        }

        private void btnAddFacility_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // A new facility counts as an edit, so facility switching is locked until the user
                // saves.
                if (PromptForNewFacility())
                {
                    OnPrefsChanged();
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the stored settings of the selected facility after the user confirms. The
        /// default entry and unknown entries have no SelectedFacility, so nothing happens for them.
        /// </summary>
        private void btnRemoveFacility_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (SelectedFacility != null && MessageBoxYesNo.ShowMessageBox("Delete $(Facility) Settings", "This will permanently delete the import settings for this $(Facility) and this $(Facility) will revert to using the 'Default' settings.\r\n\r\nContinue?", ParentForm) == DialogResult.Yes)
                {
                    // get the facility import settings
                    var facilitySettings = ImportSettings.Get(_pharmacyGUID, SelectedFacility.GUID, SelectedFacility.Id, true);
                    // Settings that were never stored have nothing to delete, so only stored ones
                    // are deleted and saved.
                    if (!facilitySettings.IsNew)
                    {
                        facilitySettings.Delete();
                        facilitySettings.Save();
                    }
                    
                    // reload the facility drop down
                    ReLoadDropDown();
                    // ReLoadDropDown selects the default entry while _loadingPrefs is set, so the
                    // handler it raises skips its work; calling it here runs it with the flag
                    // cleared and reloads the default settings.
                    lstFacility_SelectedIndexChanged(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, ParentForm);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ImportSettingsControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Field ownership rules are saved as soon as the dialog closes with OK, apart from
        /// SavePreferences, and _loadedSettings becomes the saved object.
        /// </summary>
        private void btnFieldOwnership_Click(object sender, EventArgs e)
        {
            var frm = new EditFieldOwnership();

            if (frm.ShowDialog(this.ParentForm, _loadedSettings) == DialogResult.OK)
            {
                _loadedSettings = _loadedSettings.Save();
            }
        }

        /// <summary>
        /// Offers the upload interfaces that work with the pharmacy's data provider and adds the
        /// chosen one to the loaded settings. An interface whose class is already present is
        /// refused. After the configuration dialog for the new interface closes, the pharmacy is
        /// marked as supporting integrated reorders and saved, if it was not already.
        /// </summary>
        private void btnAddProvider_Click(object sender, EventArgs e)
        {
            var pharmacy = OrganizationBase.Get<Pharmacy>(_pharmacyId);

            var drivers = new List<DataProviderInfo>(DataProviderInfo.GetProvidersByType(typeof(IUploadDataProvider), typeof(IDataProvider), pharmacy.DataProviderName));
            DataProviderInfo selectedDriver = null;

            if (SelectItemFromListDialog.ShowDialog(this.ParentForm, "Select Interface", "Select Interface to Add", drivers, ref selectedDriver) == DialogResult.OK)
            {
                if(_loadedSettings.Providers.ContainsClass(selectedDriver.ClassName))
                {
                    MessageBoxOK.ShowMessageBox("Cannot add Interface", "Interface '" + selectedDriver.FriendlyName + "' already added.  Cannot add it again.", this.ParentForm);
                }
                else
                {
                    var newProvider = _loadedSettings.Providers.Add(selectedDriver.ClassName);
                    EditConfig(newProvider);

                    if(!pharmacy.IntegratedReordersSupported)
                    {
                        pharmacy.IntegratedReordersSupported = true;
                        pharmacy.Save();
                    }
                }
            }
        }

        private void btnRemoveInterface_Click(object sender, EventArgs e)
        {
            if(lvwProviders.SelectedItems.Count > 0)
            {
                if (lvwProviders.SelectedItems[0].Tag is ImportProvider)
                {
                    if (MessageBoxYesNo.ShowMessageBox("Confirm Delete", "This will permanently remove this interface\r\n\r\nContinue?", this.ParentForm, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        var provider = (ImportProvider)lvwProviders.SelectedItems[0].Tag;

                        var facilityId = _loadedSettings.FacilityId;

                        if (_configDoc.DocumentElement != null)
                        {
                            var foundNode = _configDoc.DocumentElement.ChildNodes.Cast<XmlNode>().FirstOrDefault(n => XMLUtil.GetAttribute(n, "Name", "").EndsWith(provider.ProviderName));
                            if(foundNode != null)
                            {
                                // If saving a facility setting, just remove facility config for this interface
                                if (facilityId != null)
                                {
                                    var facilityNode = foundNode.SelectSingleNode("Facility[@ID='" + facilityId.Value + "']");
                                    if (facilityNode != null)
                                    {
                                        foundNode.RemoveChild(facilityNode);
                                    }
                                }
                                else
                                {
                                    _configDoc.DocumentElement.RemoveChild(foundNode);
                                }
                                _loadedSettings.InterfaceConfigXML = _configDoc.OuterXml;
                                // The edited configuration is stored right away through the
                                // command, while the removed provider reaches storage only on the
                                // next save of the settings.
                                PharmacyInterfaceConfigCommand.UpdateInterfaceConfig(_pharmacyGUID, _loadedSettings.InterfaceConfigXML);
                            }
                        }

                        _loadedSettings.Providers.Remove(provider);
                        LoadInterfaceList(_loadedSettings);
                        OnPrefsChanged();
                    }
                }
            }
        }

        private void btnConfigInterface_Click(object sender, EventArgs e)
        {
            if(lvwProviders.SelectedItems.Count > 0)
            {
                if (lvwProviders.SelectedItems[0].Tag is ImportProvider)
                {
                    EditConfig((ImportProvider)lvwProviders.SelectedItems[0].Tag);
                }
            }
        }

        /// <summary>
        /// The trace levels are written straight into _loadedSettings when the user picks them,
        /// because SavePreferences does not copy these two combo boxes.
        /// </summary>
        private void cboTraceLogFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_loadedSettings != null && !_loadingPrefs)
            {
                _loadedSettings.FileTraceLevel = cboTraceLogFile.SelectedIndex;
                OnPrefsChanged();
            }
        }

        private void cboTraceImportLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_loadedSettings != null && !_loadingPrefs)
            {
                _loadedSettings.ImportLogTraceLevel = cboTraceImportLog.SelectedIndex;
                OnPrefsChanged();
            }
        }

        private void chkSmartFlipOnGPI_CheckedChanged(object sender, EventArgs e)
        {
            OnPrefsChanged();
        }

        /// <summary>
        /// Remove and Configure act on the selected row, so they are enabled only while a row is
        /// selected.
        /// </summary>
        private void lvwProviders_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemoveInterface.Enabled = btnConfigInterface.Enabled = lvwProviders.SelectedItems.Count > 0;
        }

        private void chkUseGPICaching_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
