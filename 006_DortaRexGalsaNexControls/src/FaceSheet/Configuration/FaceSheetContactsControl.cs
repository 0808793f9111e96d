/*
 * Lets the user choose which contact groups the current facility's face sheet config shows, and
 * which duty, relationship and type IDs filter them. A nested state object holds the editable
 * values. It raises PropertyChanged for each change and for the Enable flags and HaveChanges that
 * depend on it, and compares itself with the config it was loaded from. The control fills four
 * checked dropdowns from DataCache, loads the config into the state, ticks the matching dropdown
 * items, then binds the checkboxes, the dropdowns' Enabled and the Save and Cancel buttons to
 * state properties. Item-check events copy checked IDs into the state; Save writes, saves and
 * reloads, while Cancel reloads from the config last loaded or saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Business.FaceSheet;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration
{
    public partial class FaceSheetContactsControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Config the state is loaded from and saved into; replaced by the object Save returns
        /// after each save.
        /// </summary>
        FaceSheetConfig _config;
        /// <summary>
        /// True only while the state reloads from the config, so toggle handlers raised by bound
        /// checkboxes during that reload do not copy dropdown checks into the state.
        /// </summary>
        bool _loadingControls;
        /// <summary>
        /// Single state instance shared by every data binding and every item-check handler.
        /// </summary>
        FaceSheetContactsState _faceSheetState = new FaceSheetContactsState();

        /// <summary>
        /// Editable copy of the contact settings that the bindings read and write. Every setter
        /// goes through OnPropertyChanged, which also re-runs CheckHaveChanges, so HaveChanges
        /// follows each edit.
        /// </summary>
        private class FaceSheetContactsState : INotifyPropertyChanged
        {
            /// <summary>
            /// Set during LoadSettingsFromConfig so the many setter calls it makes skip comparing a
            /// half-loaded state with the baseline.
            /// </summary>
            bool _loadingSettings;

            #region Personal Contacts

            bool _showPrimaryContact;
            public bool ShowPrimaryContact
            {
                get { return _showPrimaryContact; }
                set
                {
                    _showPrimaryContact = value;
                    this.OnPropertyChanged("ShowPrimaryContact");
                }
            }

            bool _showPersonalContacts;
            /// <summary>
            /// Also announces both personal-contact Enable properties, because they depend on this
            /// flag and the dropdowns' Enabled is bound to them.
            /// </summary>
            public bool ShowPersonalContacts
            {
                get { return _showPersonalContacts; }
                set
                {
                    _showPersonalContacts = value;
                    OnPropertyChanged("ShowPersonalContacts");
                    OnPropertyChanged("EnableFilterByDuties");
                    OnPropertyChanged("EnableFilterByRelationship");
                }
            }

            bool _filterByDuties;
            /// <summary>
            /// Whether the duty list is in use; the list itself is kept while this is off, but is
            /// then neither saved nor counted as a difference.
            /// </summary>
            public bool FilterByDuties
            {
                get { return _filterByDuties; }
                set
                {
                    _filterByDuties = value;
                    OnPropertyChanged("FilterByDuties");
                    OnPropertyChanged("EnableFilterByDuties");
                }
            }

            private List<Guid> _personalContactDutyFilter = new List<Guid>();
            /// <summary>
            /// Replaced as a whole by the item-check handler; changes made inside the list raise no
            /// notification.
            /// </summary>
            public List<Guid> PersonalContactDutyFilter
            {
                get { return _personalContactDutyFilter; }
                set
                {
                    _personalContactDutyFilter = value;
                    OnPropertyChanged("PersonalContactDutyFilter");
                }
            }

            bool _filterByRelationship;
            public bool FilterByRelationship
            {
                get { return _filterByRelationship; }
                set
                {
                    _filterByRelationship = value;
                    OnPropertyChanged("FilterByRelationship");
                    OnPropertyChanged("EnableFilterByRelationship");
                }
            }

            private List<Guid> _personalContactRelationFilter = new List<Guid>();
            public List<Guid> PersonalContactRelationFilter
            {
                get { return _personalContactRelationFilter; }
                set
                {
                    _personalContactRelationFilter = value;
                    OnPropertyChanged("PersonalContactRelationFilter");
                }
            }

            /// <summary>
            /// True only when personal contacts are shown and the duty filter is on; drives
            /// cbDuties.Enabled. It has no field, so the setters of both inputs must raise its name
            /// for the binding to refresh.
            /// </summary>
            public bool EnableFilterByDuties
            {
                get
                {
                    return ShowPersonalContacts && FilterByDuties;
                }
            }

            public bool EnableFilterByRelationship
            {
                get
                {
                    return ShowPersonalContacts && FilterByRelationship;
                }
            }
            #endregion

            #region Care Providers
            bool _showPCP;
            public bool ShowPCP
            {
                get { return _showPCP; }
                set
                {
                    _showPCP = value;
                    this.OnPropertyChanged("ShowPCP");
                }
            }

            bool _showOtherCareProviders;
            public bool ShowOtherCareProviders
            {
                get { return _showOtherCareProviders; }
                set
                {
                    _showOtherCareProviders = value;
                    OnPropertyChanged("ShowOtherCareProviders");
                    OnPropertyChanged("EnableFilterByProvidersType");
                }
            }

            bool _filterByCareProvidersType;
            public bool FilterByCareProvidersType
            {
                get { return _filterByCareProvidersType; }
                set
                {
                    _filterByCareProvidersType = value;
                    OnPropertyChanged("FilterByCareProvidersType");
                    OnPropertyChanged("EnableFilterByProvidersType");
                }
            }

            private List<Guid> _careProvidersTypeFilter = new List<Guid>();
            public List<Guid> CareProvidersTypeFilter
            {
                get { return _careProvidersTypeFilter; }
                set
                {
                    _careProvidersTypeFilter = value;
                    OnPropertyChanged("CareProvidersTypeFilter");
                }
            }

            /// <summary>
            /// Depends on ShowOtherCareProviders, not ShowPCP, so only that flag and
            /// FilterByCareProvidersType announce it.
            /// </summary>
            public bool EnableFilterByProvidersType
            {
                get
                {
                    return ShowOtherCareProviders && FilterByCareProvidersType;
                }
            }
            #endregion

            #region Companies

            bool _showCompanies;
            public bool ShowCompanies
            {
                get { return _showCompanies; }
                set
                {
                    _showCompanies = value;
                    OnPropertyChanged("ShowCompanies");
                    OnPropertyChanged("EnableFilterByCompaniesType");
                }
            }

            bool _filterByCompaniesType;
            public bool FilterByCompaniesType
            {
                get { return _filterByCompaniesType; }
                set
                {
                    _filterByCompaniesType = value;
                    OnPropertyChanged("FilterByCompaniesType");
                    OnPropertyChanged("EnableFilterByCompaniesType");
                }
            }

            private List<Guid> _companiesTypeFilter = new List<Guid>();
            public List<Guid> CompaniesTypeFilter
            {
                get { return _companiesTypeFilter; }
                set
                {
                    _companiesTypeFilter = value;
                    OnPropertyChanged("CompaniesTypeFilter");
                }
            }

            public bool EnableFilterByCompaniesType
            {
                get
                {
                    return ShowCompanies && FilterByCompaniesType;
                }
            }

            #endregion
            /// <summary>
            /// Baseline for CheckHaveChanges; null until the first load, which keeps HaveChanges
            /// false and unevaluated before then.
            /// </summary>
            FaceSheetConfig _oldConfig;

            bool _haveChanges;
            public bool HaveChanges
            {
                get { return _haveChanges; }
                set
                {
                    // This equality check ends the recursion: raising HaveChanges calls
                    // CheckHaveChanges, which sets the same value again and returns here.
                    if (_haveChanges == value) return;
                    _haveChanges = value;

                    OnPropertyChanged("HaveChanges");
                }
            }


            /// <summary>
            /// Compares the five show flags directly, then each filter through
            /// FiltersHasDifference; the first difference sets HaveChanges and returns. The state's
            /// ShowPersonalContacts and ShowOtherCareProviders map to the config's
            /// ShowOtherPersonalContact and ShowOtherCareProvider.
            /// </summary>
            private void CheckHaveChanges()
            {
                if (_oldConfig == null || _loadingSettings) return;
                if ((ShowPrimaryContact != _oldConfig.ShowPrimaryContact) ||
                    (ShowPersonalContacts != _oldConfig.ShowOtherPersonalContact) ||
                    (ShowPCP != _oldConfig.ShowPCP) ||
                    (ShowOtherCareProviders != _oldConfig.ShowOtherCareProvider) ||
                    (ShowCompanies != _oldConfig.ShowCompanies))
                {
                    HaveChanges = true;
                    return;
                }
                if (FiltersHasDifference(FilterByDuties, PersonalContactDutyFilter, _oldConfig.PersonalContactDutyFilter) ||
                    FiltersHasDifference(FilterByRelationship, PersonalContactRelationFilter, _oldConfig.PersonalContactRelationshipFilter) ||
                    FiltersHasDifference(FilterByCareProvidersType, CareProvidersTypeFilter, _oldConfig.CareProvidersTypeFilter) ||
                    FiltersHasDifference(FilterByCompaniesType, CompaniesTypeFilter, _oldConfig.CompaniesTypeFilter))
                {
                    HaveChanges = true;
                    return;
                }
                HaveChanges = false;
            }

            /// <summary>
            /// A current filter counts as active only when its flag is on and its list is
            /// non-empty, and the saved one only when its string is not blank, so a filter switched
            /// on with nothing checked equals an empty saved filter. When both are active, the
            /// saved string is parsed and both lists are sorted and compared position by position.
            /// Example: saved "B;A" against current [A, B] gives counts 2 and 2, the sorted lists
            /// match, result false.
            /// </summary>
            private bool FiltersHasDifference(bool filterCurrentState, List<Guid> filterIds, string oldListOfIds)
            {
                var wasFilter = filterCurrentState && filterIds.Any();
                var haveOldFilter = !string.IsNullOrWhiteSpace(oldListOfIds);
                if (wasFilter != haveOldFilter) return true;
                if (!wasFilter && ! haveOldFilter) return false;

                // Tokens that fail to parse are dropped here, so a saved string with two valid IDs
                // and one bad token compares as two IDs.
                var oldIds = this.ParseIds(oldListOfIds);
                if (oldIds.Count != filterIds.Count) return true;

                oldIds.Sort();
                // Sorts the state's own list in place, so its order changes after any comparison;
                // duplicates count, since only lengths and sorted positions are compared.
                filterIds.Sort();
                for (int i = 0; i < oldIds.Count; i++)
                    if (oldIds[i] != filterIds[i]) return true;

                return false;
            }

            /// <summary>
            /// Sets the baseline before the setters run, suppresses change checks until the end,
            /// then forces HaveChanges to false.
            /// </summary>
            public void LoadSettingsFromConfig(FaceSheetConfig config)
            {
                try
                {
                    _loadingSettings = true;
                    _oldConfig = config;

                    this.ShowPrimaryContact = config.ShowPrimaryContact;
                    this.ShowPersonalContacts = config.ShowOtherPersonalContact;
                    this.PersonalContactDutyFilter = ParseIds(config.PersonalContactDutyFilter);
                    // Derived from the parsed list, not the raw string: an empty, blank or
                    // all-invalid saved string gives an unchecked filter box.
                    this.FilterByDuties = PersonalContactDutyFilter.Any();
                    this.PersonalContactRelationFilter = ParseIds(config.PersonalContactRelationshipFilter);
                    this.FilterByRelationship = PersonalContactRelationFilter.Any();


                    this.ShowPCP = config.ShowPCP;
                    this.ShowOtherCareProviders = config.ShowOtherCareProvider;
                    this.CareProvidersTypeFilter = ParseIds(config.CareProvidersTypeFilter);
                    this.FilterByCareProvidersType = CareProvidersTypeFilter.Any();

                    this.ShowCompanies = config.ShowCompanies;
                    this.CompaniesTypeFilter = ParseIds(config.CompaniesTypeFilter);
                    this.FilterByCompaniesType = CompaniesTypeFilter.Any();
                    this.HaveChanges = false;
                }
                finally
                {
                    _loadingSettings = false;
                }
            }

            /// <summary>
            /// Accepts both ';' and ',' as separators by turning semicolons into commas before
            /// splitting. Null or blank input gives an empty list, and tokens that are not GUIDs
            /// are skipped; with A and B valid GUIDs, "A;B,x" yields [A, B].
            /// </summary>
            private List<Guid> ParseIds(string source)
            {
                List<Guid> ids = new List<Guid>();
                if (!string.IsNullOrWhiteSpace(source))
                {
                    source = source.Replace(';', ',');
                    var splitted = source.Split(',');
                    Guid id;
                    foreach (string s in splitted)
                        if (Guid.TryParse(s, out id))
                            ids.Add(id);
                }
                return ids;
            }

            /// <summary>
            /// Writes each filter as a comma-joined ID list only while its flag is on, else an
            /// empty string; a flag that is on with an empty list also writes an empty string,
            /// which reloads as an unchecked filter. Show flags and filters are written
            /// independently, so a filter is kept even while its group is hidden.
            /// </summary>
            internal void SaveSettingsToConfig(FaceSheetConfig config)
            {
                config.ShowPrimaryContact = this.ShowPrimaryContact;
                config.ShowOtherPersonalContact = this.ShowPersonalContacts;
                config.PersonalContactDutyFilter = FilterByDuties ? string.Join(",", PersonalContactDutyFilter) : "";
                config.PersonalContactRelationshipFilter = FilterByRelationship ? string.Join(",", PersonalContactRelationFilter) : "";

                config.ShowPCP = ShowPCP;
                config.ShowOtherCareProvider = this.ShowOtherCareProviders;
                config.CareProvidersTypeFilter = FilterByCareProvidersType ? string.Join(",", CareProvidersTypeFilter) : "";

                config.ShowCompanies = ShowCompanies;
                config.CompaniesTypeFilter = FilterByCompaniesType ? string.Join(",", CompaniesTypeFilter) : "";
            }

            #region INotifyPropertyChanged implementation

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raises the event before re-checking, so listeners see the property change first and
            /// any HaveChanges change as a second, nested notification.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                CheckHaveChanges();
            }
            #endregion
        }

        /// <summary>
        /// Loading is skipped in design mode, so the designer never reaches DataCache or
        /// EnvironmentInfo.
        /// </summary>
        public FaceSheetContactsControl()
        {
            InitializeComponent();

            if (!BaseControls.Base.InDesignMode(this))
            {
                this.InitControls();
            }
        }

        /// <summary>
        /// Order matters: dropdowns must hold their items before LoadSettingsFromConfig ticks them,
        /// and bindings are added last so the bound controls take their first values from the
        /// loaded state.
        /// </summary>
        private void InitControls()
        {
            this.InitDutiesControl();
            this.InitRelationshipControl();
            this.InitCareProvidersType();
            this.InitCompaniesTypes();

            // The state keeps a reference to this same object as its baseline.
            _config = EnvironmentInfo.CurrentFacility.GetFaceSheetConfig();
            LoadSettingsFromConfig();

            this.BindUIControlToData();

        }

        /// <summary>
        /// Used at start-up and by Cancel. On Cancel the bindings push the reloaded flags into the
        /// checkboxes, and the flag stops their toggle handlers from overwriting the freshly loaded
        /// ID lists with the dropdowns' old checks.
        /// </summary>
        private void LoadSettingsFromConfig()
        {
            try
            {
                _loadingControls = true;
                _faceSheetState.LoadSettingsFromConfig(_config);
            }
            finally
            {
                _loadingControls = false;
            }

            // Runs after the flag is cleared; any item-check events these ticks raise copy the
            // dropdown's checked items back into the state.
            this.InitSelections(cbDuties, _faceSheetState.PersonalContactDutyFilter);
            this.InitSelections(cbRelationship, _faceSheetState.PersonalContactRelationFilter);
            this.InitSelections(cbCareProvidersType, _faceSheetState.CareProvidersTypeFilter);
            this.InitSelections(cbCompainesType, _faceSheetState.CompaniesTypeFilter);
        }

        /// <summary>
        /// Clears all checks, then ticks each item whose Value is in the list; IDs with no matching
        /// item are ignored. Each item's Value must be a Guid, as the Init methods set it.
        /// </summary>
        private void InitSelections(Simple.CustomCheckedDropDownList comboBox, List<Guid> selectedIds)
        {
            comboBox.CheckedItems.Clear();
            foreach (RadCheckedListDataItem item in comboBox.Items)
            {
                Guid curId = (Guid)item.Value;
                if (selectedIds.Contains(curId))
                {
                    item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Writes the state into the config, saves it, keeps the object Save returns and reloads
        /// the state from it. The baseline then becomes the saved values, so HaveChanges, and with
        /// it the Save and Cancel buttons, go back to false. Dropdown checks are left alone, since
        /// they already match the state.
        /// </summary>
        private void SaveSettingsToConfig()
        {
            _faceSheetState.SaveSettingsToConfig(_config);
            _config = _config.Save();

            _faceSheetState.LoadSettingsFromConfig(_config);
        }

        /// <summary>
        /// Checkboxes are two-way: the OnPropertyChanged update mode pushes each Checked change
        /// straight into the state. Dropdown and button Enabled follow the computed Enable
        /// properties and HaveChanges, so Save and Cancel are enabled only while the state differs
        /// from its baseline.
        /// </summary>
        private void BindUIControlToData()
        {
            BindControToProperty(chkPrimaryContact, "Checked", "ShowPrimaryContact");
            BindControToProperty(chkOtherPersonalContacts, "Checked", "ShowPersonalContacts");
            BindControToProperty(chkDuties, "Checked", "FilterByDuties");
            BindControToProperty(chkRelationship, "Checked", "FilterByRelationship");
            BindControToProperty(cbDuties, "Enabled", "EnableFilterByDuties");
            BindControToProperty(cbRelationship, "Enabled", "EnableFilterByRelationship");
            BindControToProperty(chkPCP, "Checked", "ShowPCP");
            BindControToProperty(chkOtherCareProviders, "Checked", "ShowOtherCareProviders");
            BindControToProperty(chkCareProvidersType, "Checked", "FilterByCareProvidersType");
            BindControToProperty(cbCareProvidersType, "Enabled", "EnableFilterByProvidersType");
            BindControToProperty(chkShowCompanies, "Checked", "ShowCompanies");
            BindControToProperty(chkCompaniesType, "Checked", "FilterByCompaniesType");
            BindControToProperty(cbCompainesType, "Enabled", "EnableFilterByCompaniesType");
            BindControToProperty(btnSave, "Enabled", "HaveChanges");
            BindControToProperty(btnCancel, "Enabled", "HaveChanges");
        }

        /// <summary>
        /// formattingEnabled is false, so values pass without conversion; the property names are
        /// strings and must match the state's names exactly.
        /// </summary>
        private void BindControToProperty(System.Windows.Forms.Control ctl, string controlProperty, string dataFiedld)
        {
            ctl.DataBindings.Add(controlProperty, this._faceSheetState, dataFiedld, false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// The handler is detached while the list is cleared and refilled, so filling it writes
        /// nothing to the state, and -= before += keeps a single subscription if this runs again.
        /// Items show Name, sorted by name, and carry the Id as Value.
        /// </summary>
        private void InitDutiesControl()
        {
            cbDuties.ItemCheckedChanged -= cbDuties_ItemCheckedChanged;
            cbDuties.Items.Clear();

            var duties = DataCache.GetContactDuties();
            cbDuties.NullText = "--None--";
            cbDuties.Items.AddRange(duties.OrderBy(x => x.Name).Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id }));
            cbDuties.SelectedIndex = 0;
            cbDuties.ItemCheckedChanged += cbDuties_ItemCheckedChanged;
        }

        private void InitRelationshipControl()
        {
            cbRelationship.ItemCheckedChanged -= cbRelationship_ItemCheckedChanged;
            cbRelationship.Items.Clear();

            var relationships = DataCache.GetContactRelationships();
            cbRelationship.NullText = "--None--";
            cbRelationship.Items.AddRange(relationships.OrderBy(r => r.Name).Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id }));
            cbRelationship.SelectedIndex = 0;
            cbRelationship.ItemCheckedChanged += cbRelationship_ItemCheckedChanged;
        }

        /// <summary>
        /// Keeps only contact types in the care-provider category; the company list below reads the
        /// same source filtered by the company category.
        /// </summary>
        private void InitCareProvidersType()
        {
            var categoryId = DataCache.GetCareProviderCategoryId();
            this.cbCareProvidersType.ItemCheckedChanged -= this.cbCareProvidersType_ItemChanged;
            this.cbCareProvidersType.Items.Clear();

            var cTypes = DataCache.GetContactTypes();
            cbCareProvidersType.NullText = "--Select--";

            cbCareProvidersType.Items.AddRange(cTypes.Where(ct => ct.ContactCategoryId == categoryId).OrderBy(x => x.Name).Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id }));
            cbCareProvidersType.SelectedIndex = 0;
            this.cbCareProvidersType.ItemCheckedChanged += this.cbCareProvidersType_ItemChanged;

        }

        private void InitCompaniesTypes()
        {
            var categoryId = DataCache.GetCompanyCategoryId();
            cbCompainesType.ItemCheckedChanged -= cbCompainesType_ItemCheckedChanged;
            cbCompainesType.Items.Clear();

            var cTypes = DataCache.GetContactTypes();
            cbCompainesType.NullText = "--Select--";

            cbCompainesType.Items.AddRange(cTypes.Where(ct => ct.ContactCategoryId == categoryId)
                .OrderBy(x => x.Name)
                .Select(x => new RadCheckedListDataItem(x.Name) { Value = x.Id }));
            cbCompainesType.SelectedIndex = 0;
            cbCompainesType.ItemCheckedChanged += cbCompainesType_ItemCheckedChanged;


            // Syncs CompaniesTypeFilter with the just-filled dropdown. It runs before any config
            // is loaded, so _oldConfig is null and no change is flagged; Parent is still null in
            // the constructor, which the ?. in the handler allows.
            cbCompainesType_ItemCheckedChanged(null, null);
        }



        /// <summary>
        /// Replaces the state's list with a new one built from the checked items, which raises
        /// PropertyChanged and re-runs the change check; the host is then repainted if there is
        /// one.
        /// </summary>
        void cbDuties_ItemCheckedChanged(object sender, RadCheckedListDataItemEventArgs e)
        {

            var selectedDuties = from RadCheckedListDataItem x in cbDuties.CheckedItems select (Guid)x.Value;
            _faceSheetState.PersonalContactDutyFilter = selectedDuties.ToList();

            this.Parent?.Refresh();
        }

        void cbRelationship_ItemCheckedChanged(object sender, RadCheckedListDataItemEventArgs e)
        {
            var selectedRelationships = from RadCheckedListDataItem x in cbRelationship.CheckedItems select (Guid)x.Value;
            _faceSheetState.PersonalContactRelationFilter = selectedRelationships.ToList();

            this.Parent?.Refresh();

        }

        void cbCompainesType_ItemCheckedChanged(object sender, RadCheckedListDataItemEventArgs e)
        {
            var selectedDuties = from RadCheckedListDataItem x in cbCompainesType.CheckedItems select (Guid)x.Value;
            _faceSheetState.CompaniesTypeFilter = selectedDuties.ToList();

            this.Parent?.Refresh();
        }

        /// <summary>
        /// Same pattern as the duty handler, for care provider types.
        /// </summary>
        void cbCareProvidersType_ItemChanged(object sender, RadCheckedListDataItemEventArgs e)
        {
            var ssTypes = from RadCheckedListDataItem x in cbCareProvidersType.CheckedItems select (Guid)x.Value;
            _faceSheetState.CareProvidersTypeFilter = ssTypes.ToList();

            this.Parent?.Refresh();

        }

        void btnSave_Click(object sender, EventArgs e)
        {
            SaveSettingsToConfig();
        }

        /// <summary>
        /// Discards edits by reloading from _config, which holds the last loaded or saved values,
        /// and re-ticks the dropdowns to match.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            LoadSettingsFromConfig();
        }

        /// <summary>
        /// Unlike the other three toggle handlers, this one syncs only when the box becomes
        /// checked; unchecking leaves the duty list as it was, and SaveSettingsToConfig and
        /// FiltersHasDifference then ignore it.
        /// </summary>
        private void chkDuties_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (chkDuties.Checked == true && !_loadingControls)
                this.cbDuties_ItemCheckedChanged(null, null);
        }

        /// <summary>
        /// Copies the dropdown's checked items into the state on every toggle outside a load, so
        /// the list matches what the dropdown shows.
        /// </summary>
        private void chkRelationship_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!_loadingControls)
                this.cbRelationship_ItemCheckedChanged(null, null);
        }

        private void chkCareProvidersType_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!_loadingControls)
                this.cbCareProvidersType_ItemChanged(null, null);
        }

        private void chkCompaniesType_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!_loadingControls)
                this.cbCompainesType_ItemCheckedChanged(null, null);
        }
    }
}
