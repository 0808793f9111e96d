/*
 * Shows a modal list of facilities for the logged-in user to choose one, then returns its id and
 * the "disable offline features" choice. ShowDialog stores the organization and calls
 * PopulateList, which picks the data source from the organization type and the LoginAnyFacility
 * right, then hands it to PopulateFacilityList to rebuild the ListView, grouped by pharmacy when a
 * pharmacy list is supplied. The search box shows a grey placeholder and re-filters the cached
 * lists through UpdateList as the user types. Enter on an exact facility id, a double-click, or
 * the OK button all run btnOK_Click, which checks the selection and pending offline uploads before
 * setting the OK result.
 */
namespace DortaRex.GalsaNex.Forms
{
    using Objects.Business.Base;
    using Objects.Business.Security;
    using Objects.Offline;
    using Objects.ReadOnly;
    using Objects.Utils;
    using Controls.Forms;
    using Controls.Util;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using global::GalsaNex.Security;
    using DataCache = DortaRex.GalsaNex.Controls.Util.DataCache;


    public class SelectLoginFacilityDialog : Controls.BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// Set by ShowDialog before PopulateList runs; PopulateList tests whether it is a Corporate
        /// organization.
        /// </summary>
        private OrganizationBase _org;
        /// <summary>
        /// True while the box shows the grey placeholder rather than user text, so the TextChanged
        /// handler ignores the text change.
        /// </summary>
        private bool hintActive;
        private static string hintText = "Search";
        /// <summary>
        /// Filled only on the LoginAnyFacility path of PopulateList, so UpdateList can re-filter
        /// without fetching again; the search box is shown only on that same path.
        /// </summary>
        private PharmacyList pharmacyList;
        private AssistedLivingCenterList alcList;
        /// <summary>
        /// Lowercased text of the last filter applied, so a box that was just cleared can be told
        /// apart from one that was already empty.
        /// </summary>
        private string oldSearch = string.Empty;
        /// <summary>
        /// Remembers the last PopulateList mode, so searching after Ctrl+A keeps facilities that
        /// are hidden from login in the list.
        /// </summary>
        private bool showAll;

        public SelectLoginFacilityDialog()
        {
            InitializeComponent();
            tbSearch.GotFocus += (source, e) =>
            {
                removeTextBoxHint();
            };
            tbSearch.LostFocus += (source, e) =>
            {
                addTextBoxHint();
            };
            tbSearch.TextChanged += (source, e) =>
            {
                // If we have cleared out a search value, re-display the unsearched list, but only
                // if we are not showing the formatted search string; i.e. this is an initial show state (hintActive == true).

                if (hintActive || (string.Empty.Equals(tbSearch.Text.Trim()) && string.Empty.Equals(oldSearch)))
                {
                    return;
                }

                // Example: deleting the last letter of "oak" leaves the box blank while oldSearch
                // is "oak", so the full list is rebuilt and oldSearch becomes empty.
                UpdateList();
                return;
            };

            tbSearch.KeyDown += (source, e) =>
            {

                if (e.KeyCode != Keys.Return)
                {
                    return;
                }

                // A blank box does nothing on Enter, so the current list and selection stay as
                // they are.
                if (string.Empty.Equals(tbSearch.Text.Trim()))
                {
                    return;
                }

                // Re-filters first, so the loop below only looks at rows that match the typed
                // text.
                UpdateList();

                foreach(ListViewItem item in lvwFacilities.Items)
                {
                    // Tag always holds the AssistedLivingCenterInfo set in PopulateFacilityList.
                    // The match is exact, so typing "1042" and pressing Enter picks facility 1042,
                    // while a partial id only filters the list.
                    string itemKey = ((AssistedLivingCenterInfo)item.Tag).Id.ToString();
                    if (tbSearch.Text.Trim().Equals(itemKey))
                    {
                        item.Selected = true;
                        // PerformClick runs btnOK_Click, which closes the dialog with OK once its checks pass.
                        btnOK.PerformClick();
                        return;
                    }
                }
            };

            // hintActive is set before the text changes, so putting the placeholder in place does
            // not trigger a search.
            addTextBoxHint();
        }

        /// <summary>
        /// Lowercases the text because acceptItem compares it with lowercased row strings. Resizing
        /// is turned off so the window does not grow on every keystroke.
        /// </summary>
        private void UpdateList()
        {
            try
            {
                lvwFacilities.BeginUpdate();

                var searchText = tbSearch.Text.Trim().ToLower();
                PopulateFacilityList(pharmacyList, alcList, showAll, false, searchText, false); //Don't resize when searching
                oldSearch = searchText;
            }
            finally
            {
                lvwFacilities.EndUpdate();
            }
        }

        /// <summary>
        /// disableOffline is read into the checkbox and written back only on OK; selectedFacilityId
        /// stays 0 unless the result is OK.
        /// </summary>
        public DialogResult ShowDialog(OrganizationBase org, Form parentForm, ref bool disableOffline, out int selectedFacilityId)
        {
            chkDisableOffline.Checked = disableOffline;
            selectedFacilityId = 0;
            
            _org = org;
            PopulateList(false);

            tbSearch.Visible = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.LoginAnyFacility);

            // Rows carry five strings only for LoginAnyFacility users, so the pharmacy and city
            // columns are removed and added back only for them.
            lvwFacilities.Columns.Remove(hdrPharmacy);
            lvwFacilities.Columns.Remove(hdrCity);

            if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.LoginAnyFacility))
            {
                lvwFacilities.Columns.Add(hdrPharmacy);
                lvwFacilities.Columns.Add(hdrCity);
                this.Width = (int) (this.Width*1.6);
            }

            DialogResult result = ShowDialog(parentForm);
            if (result == DialogResult.OK)
            {
                disableOffline = chkDisableOffline.Checked;
                // Safe to index only because btnOK_Click sets OK only once an item is selected.
                AssistedLivingCenterInfo alci = (AssistedLivingCenterInfo)lvwFacilities.SelectedItems[0].Tag;
                selectedFacilityId = alci.Id;
            }
            return result;
        }

        /// <summary>
        /// hintActive is cleared before the text is, so TextChanged sees the blank box and can
        /// restore the full list if a search was in force.
        /// </summary>
        private void removeTextBoxHint()
        {
            if (hintActive)
            {
                hintActive = false;
                tbSearch.Text = string.Empty;
                tbSearch.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Puts the grey placeholder back when the box is empty and the placeholder is not already
        /// showing.
        /// </summary>
        private void addTextBoxHint()
        {
            if ((!hintActive && string.IsNullOrEmpty(tbSearch.Text)) || ForeColor == Color.LightGray)
            {
                hintActive = true;
                tbSearch.Text = hintText;
                tbSearch.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Uses one of three sources. LoginAnyFacility users get every pharmacy and facility,
        /// grouped. Corporate users without that right get their corporate facilities, cut down to
        /// their division when they have one. Other users get their own organization's facilities,
        /// with isPharmacy set so ShowInPharmacyLogin also admits a row.
        /// </summary>
        private void PopulateList(bool showAll)
        {
            if (_org is Objects.Business.Corporate || UserIdentity.LoggedInUser.IsAllowed(SecurityRight.LoginAnyFacility))
            {
                if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.LoginAnyFacility)) // Allows local admins to see all facilities
                {
                    pharmacyList = PharmacyList.Get();
                    alcList = AssistedLivingCenterList.Get(false);

                    // Every PopulateList call passes resize true, so each Ctrl+A reload can grow
                    // the window again, up to the screen limit.
                    PopulateFacilityList(pharmacyList, alcList, showAll, false, null, resize : true);
                }
                else
                {
                    GuidTree orgTree = DataCache.GetDivisionTree(UserIdentity.LoggedInUser.OrganizationId);
                    AssistedLivingCenterList facilities = DataCache.GetCorporateFacilities(UserIdentity.LoggedInUser.OrganizationId, showAll);
                    if (UserIdentity.LoggedInUser.DivisionGuid != null)
                    {
                        facilities.RemoveItemsNotInDivision((Guid)UserIdentity.LoggedInUser.DivisionGuid, orgTree);
                    }

                    PopulateFacilityList(null, facilities, showAll, false, null, resize : true);
                }
            }
            else
            {
                PopulateFacilityList(null, AssistedLivingCenterList.Get(_org.OrganizationId, false), showAll, true, null, resize : true);
            }

            this.showAll = showAll;
        }

        /// <summary>
        /// Expects searchString already lowercased. A row matches if any non-empty string contains
        /// it, e.g. "oak" matches the name "Oakwood Manor" once it is lowered to "oakwood manor".
        /// </summary>
        private static bool acceptItem(string searchString, params string[] items)
        {
            if(string.IsNullOrEmpty(searchString))
                return true;

            foreach (string item in items)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    var val = item.Trim().ToLower();
                    if (val.Contains(searchString))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns empty when the pharmacy is unknown, even though the city and state come from the
        /// facility. "Austin" with "TX" gives "Austin/TX"; with the state missing it gives just
        /// "Austin".
        /// </summary>
        private static string getCityStateString(AssistedLivingCenterInfo alcInfo, PharmacyInfo pInfo)
        {
            if (pInfo == null)
                return String.Empty;
            if (String.IsNullOrEmpty(alcInfo.City) || String.IsNullOrEmpty(alcInfo.State))
                return alcInfo.City + alcInfo.State;

            return alcInfo.City + "/" + alcInfo.State;
        }

        /// <summary>
        /// This placeholder also serves as the group header for facilities whose pharmacy id is not
        /// found.
        /// </summary>
        private static string getPharmacyString(PharmacyInfo pInfo)
        {
            if (pInfo == null)
                return "< No Pharmacy >";
            return pInfo.Name;
        }

        /// <summary>
        /// The list parameters shadow the fields of the same names. Items and groups are cleared
        /// and rebuilt from scratch on every call.
        /// </summary>
        private void PopulateFacilityList(PharmacyList pharmacyList, AssistedLivingCenterList alcList, bool showAll, bool isPharmacy, string searchString, bool resize)
        {
            Dictionary<int, ListViewGroup> pharmacyLookup = new Dictionary<int, ListViewGroup>();

            try
            {
                lvwFacilities.BeginUpdate();
                lvwFacilities.Items.Clear();
                lvwFacilities.Groups.Clear();
                lvwFacilities.ShowGroups = true;

                foreach (AssistedLivingCenterInfo alcInfo in alcList)
                {
                    // A facility is kept if it is shown at login, or shown at pharmacy login on
                    // the pharmacy path, or if showAll is set.
                    if (!(alcInfo.ShowInLogin || (isPharmacy && alcInfo.ShowInPharmacyLogin) || showAll))
                    {
                        continue; 
                    }

                    String[] alcItemStrings;
                    if (UserIdentity.LoggedInUser.IsAllowed(SecurityRight.LoginAnyFacility) && pharmacyList != null)
                    {
                        PharmacyInfo pInfo = pharmacyList.GetById(alcInfo.PharmacyId);
                        alcItemStrings = new[] { alcInfo.Id.ToString(), alcInfo.PharmacyALCCode, alcInfo.Name, getPharmacyString(pInfo), getCityStateString(alcInfo, pInfo)};
                    }
                    else
                    {
                        alcItemStrings = new[] { alcInfo.Id.ToString(), alcInfo.PharmacyALCCode, alcInfo.Name };
                    }

                    if (String.IsNullOrEmpty(searchString) || acceptItem(searchString, alcItemStrings))
                    {
                        var item = new ListViewItem(alcItemStrings) {Tag = alcInfo};

                        // pharmacyLookup gives each pharmacy id one group per rebuild. A pharmacy
                        // hidden from login is never added to it, so each of its facilities is
                        // checked again and skipped.
                        if (pharmacyList != null)
                        {
                            ListViewGroup group = null;
                            if (pharmacyLookup.ContainsKey(alcInfo.PharmacyId))
                            {
                                group = pharmacyLookup[alcInfo.PharmacyId];
                            }
                            else
                            {
                                PharmacyInfo pInfo = pharmacyList.GetById(alcInfo.PharmacyId);
                                if (pInfo != null)
                                {
                                    if (!(pInfo.ShowInLogin || showAll))
                                    {
                                        continue;
                                    }

                                    group = InsertNewGroup(alcInfo.PharmacyId.ToString(), pInfo.Name);
                                }
                                else
                                {
                                    group = InsertNewGroup(alcInfo.PharmacyId.ToString(), getPharmacyString(null));
                                }
                                pharmacyLookup.Add(alcInfo.PharmacyId, group);
                            }

                            lvwFacilities.Items.Add(item);
                            // The item goes into both the list and its group; grouped display
                            // needs both.
                            group.Items.Add(item);
                        }
                        else
                        {
                            lvwFacilities.Items.Add(item);
                        }
                    }
                }
            }
            finally
            {
                lvwFacilities.EndUpdate();
            }

            // Counts every facility fetched, not only the rows shown. Example: Height 400, Top 100
            // and a working area 900 high give min(600, 800) = 600.
            if ((alcList.Count > 30) & resize )
            {
                
                Height = Math.Min((int)(Height * 1.5),
                                  Screen.GetWorkingArea(this).Height - Top);
            }

        }

        /// <summary>
        /// Scans for the first header that is not less than the new name, so groups stay in header
        /// order as they are made. With "Alpha" and "Gamma" present, "Beta" goes in at index 1; a
        /// duplicate name goes in before the existing one.
        /// </summary>
        private ListViewGroup InsertNewGroup(string id, string groupName)
        {
            // Figure out where to insert this new group
            int indexOfNewGroup = 0;
            while (indexOfNewGroup < lvwFacilities.Groups.Count &&
                   // Skip groups that are alphabetically before the new group
                   lvwFacilities.Groups[indexOfNewGroup].Header.CompareTo(groupName) < 0)
            {
                indexOfNewGroup++;
            }

            ListViewGroup newGroup = null;
            if (indexOfNewGroup >= lvwFacilities.Groups.Count)
            {
                newGroup = lvwFacilities.Groups.Add(id, groupName);
            }
            else
            {
                // add the new group to our groups collection
                newGroup = new ListViewGroup(id, groupName);
                lvwFacilities.Groups.Insert(indexOfNewGroup, newGroup);
            }
            return newGroup;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With exactly one item listed, OK picks it automatically. Otherwise, returning
                // before the result is set keeps the dialog open.
                if (lvwFacilities.SelectedItems.Count == 0)
                {
                    if (lvwFacilities.Items.Count == 1)
                    {
                        // If there is only 1 facility to choose from, select it for them.
                        lvwFacilities.Items[0].Selected = true;
                    }
                    else
                    {
                        MessageBoxOK.ShowMessageBox("Invalid Selection", "You must select a $(Facility) to Continue", this, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The ListView does not allow multi-select, so index 0 is the single chosen row.
                int facilityId = ((AssistedLivingCenterInfo)lvwFacilities.SelectedItems[0].Tag).Id;
                if (this.chkDisableOffline.Checked)
                {
                    // Before disabling offline features, check for updates still waiting in the upload cache
                    String cacheFilename = OfflineMonitor.GetUploadCacheFileName(facilityId);

                    if (System.IO.File.Exists(cacheFilename))
                    {
                        int pendingUpdates = OfflineMonitor.GetPendingUpdateDataCount(cacheFilename);

                        if (pendingUpdates > 0)
                        {
                            // Answering Yes unchecks the box, so offline features stay on and the
                            // pending updates can upload; any other answer leaves it checked.
                            this.chkDisableOffline.Checked = MessageBoxYesNo.ShowMessageBox("Pending Updates Detected",
                                                                                            string.Format(
                                                                                                "There are {0} pending updates for {1} located on this machine.\r\n\n" +
                                                                                                "Would you like to Enable RalteNix for this session so they can be uploaded to the server?\r\n\n" +
                                                                                                "Press the Yes button to allow them to be processed.",
                                                                                                pendingUpdates,
                                                                                                ((AssistedLivingCenterInfo)lvwFacilities.SelectedItems[0].Tag).Name),
                                                                                            this, MessageBoxIcon.Question) != DialogResult.Yes;
                        }
                    }
                }

                // If this throws, the catch shows the error and DialogResult is never set, so the
                // dialog stays open.
                MainForm.CheckCanSwithToFacilityWhileOffline(facilityId);
                // Set here, not on the button: Mono's dialog closes as soon as a button's result is set, before this handler runs.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
        }

        /// <summary>
        /// Sends double-clicks through the same checks as the OK button.
        /// </summary>
        private void lvwFacilities_DoubleClick(object sender, EventArgs e)
        {
            btnOK.PerformClick();
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts work whichever control has focus.
        /// </summary>
        private void SelectLoginFacilityDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // Reloads with showAll, which also admits pharmacies hidden from login. No
                    // search string is passed, so the current filter is dropped even though the
                    // box still shows its text.
                    PopulateList(true);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            if (e.Control && e.KeyCode == Keys.F)
            {
                tbSearch.Focus();
                e.Handled = true;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // When the box is visible, focusing it fires GotFocus, which clears the placeholder
            // before the user types.
            base.OnShown(e);

            // Give the search box the focus.
            tbSearch.Focus();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.chkDisableOffline = new System.Windows.Forms.CheckBox();
            this.lvwFacilities = new System.Windows.Forms.ListView();
            this.hdrFacilityId = new System.Windows.Forms.ColumnHeader();
            this.hdrFacilityCode = new System.Windows.Forms.ColumnHeader();
            this.hdrFacilityName = new System.Windows.Forms.ColumnHeader();
            this.hdrPharmacy = new System.Windows.Forms.ColumnHeader();
            this.hdrCity = new System.Windows.Forms.ColumnHeader();
            this._lblTitle = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.tbSearch);
            this.contentPanel.Controls.Add(this._lblTitle);
            this.contentPanel.Controls.Add(this.lvwFacilities);
            this.contentPanel.Controls.Add(this.chkDisableOffline);
            this.contentPanel.Size = new System.Drawing.Size(554, 326);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(391, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(471, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // chkDisableOffline
            // 
            this.chkDisableOffline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisableOffline.AutoSize = true;
            this.chkDisableOffline.Location = new System.Drawing.Point(11, 277);
            this.chkDisableOffline.Name = "chkDisableOffline";
            this.chkDisableOffline.Size = new System.Drawing.Size(161, 17);
            this.chkDisableOffline.TabIndex = 1;
            this.chkDisableOffline.Text = "Disable RalteNix Features";
            this.chkDisableOffline.UseVisualStyleBackColor = true;
            // 
            // lvwFacilities
            // 
            this.lvwFacilities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwFacilities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hdrFacilityId,
            this.hdrFacilityCode,
            this.hdrFacilityName,
            this.hdrPharmacy,
            this.hdrCity});
            this.lvwFacilities.FullRowSelect = true;
            this.lvwFacilities.HideSelection = false;
            this.lvwFacilities.Location = new System.Drawing.Point(10, 54);
            this.lvwFacilities.MultiSelect = false;
            this.lvwFacilities.Name = "lvwFacilities";
            this.lvwFacilities.Size = new System.Drawing.Size(535, 208);
            this.lvwFacilities.TabIndex = 0;
            this.lvwFacilities.UseCompatibleStateImageBehavior = false;
            this.lvwFacilities.View = System.Windows.Forms.View.Details;
            this.lvwFacilities.DoubleClick += new System.EventHandler(this.lvwFacilities_DoubleClick);
            // 
            // hdrFacilityId
            // 
            this.hdrFacilityId.Text = "ID";
            this.hdrFacilityId.Width = 70;
            // 
            // hdrFacilityCode
            // 
            this.hdrFacilityCode.Text = "$(Facility) Code";
            this.hdrFacilityCode.Width = 108;
            // 
            // hdrFacilityName
            // 
            this.hdrFacilityName.Text = "Name";
            this.hdrFacilityName.Width = 216;
            // 
            // hdrPharmacy
            // 
            this.hdrPharmacy.Text = "Pharmacy";
            this.hdrPharmacy.Width = 172;
            // 
            // hdrCity
            // 
            this.hdrCity.Text = "City/State";
            this.hdrCity.Width = 86;
            // 
            // _lblTitle
            // 
            this._lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblTitle.Location = new System.Drawing.Point(14, 14);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(531, 32);
            this._lblTitle.TabIndex = 0;
            this._lblTitle.Text = "You are logged in as a Pharmacy or Corporate user.  Please select which $(Facilit" +
                "y) you want to open:";
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Location = new System.Drawing.Point(388, 30);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(150, 20);
            this.tbSearch.TabIndex = 4;
            this.tbSearch.Visible = false;
            // 
            // SelectLoginFacilityDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Caption = "Select $(Facility)";
            this.ClientSize = new System.Drawing.Size(566, 382);
            this.KeyPreview = true;
            this.Name = "SelectLoginFacilityDialog";
            this.Text = "Select $(Facility)";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectLoginFacilityDialog_KeyDown);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Control Fields

        private System.ComponentModel.IContainer components = null;
        private CheckBox chkDisableOffline;
	    private Label _lblTitle;
	    private ListView lvwFacilities;
        /// <summary>
        /// Hidden by the designer; ShowDialog makes it visible only for LoginAnyFacility users.
        /// </summary>
        private TextBox tbSearch;
        private ColumnHeader hdrFacilityId;
        private ColumnHeader hdrFacilityCode;
        private ColumnHeader hdrFacilityName;
        /// <summary>
        /// Removed and added back by ShowDialog depending on the user's rights.
        /// </summary>
        private ColumnHeader hdrPharmacy;
        private ColumnHeader hdrCity;
        /// <summary>
        /// No DialogResult is set on OK in the designer, unlike Cancel, so the dialog closes only
        /// through btnOK_Click.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadButton btnCancel;

		#endregion Control Fields
	}

}
