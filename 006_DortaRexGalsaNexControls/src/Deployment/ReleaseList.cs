/*
 * Lists a client application's releases and edits the selected one through the Details and
 * Statistics pages, which are the two views. Selecting a release drops the unsaved edits of the
 * previous one, starts an edit on the new one and copies it into each view. Any edit in a view
 * enables Save and Cancel. Save writes every valid view back into the release, stores it and
 * reloads the list with the saved release selected. Init must run before the control loads,
 * because loading and New both use the client application it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Business.Deployment;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Deployment
{
    /// <summary>
    /// The releases of a client application (version, public, start date; sorted by the clicked
    /// column), and the editor of the selected one: its details and its statistics. New adds a
    /// release; Save stores the edited one once every page is valid, Cancel drops the edits.
    /// </summary>
    public class ReleaseList : Base
    {
        private ClientApp _clientApp;
        private ClientAppReleases _releases;
        /// <summary>
        /// The release on the pages and under edit, shared by every handler; null when none is
        /// shown.
        /// </summary>
        private ClientAppRelease _release;
        /// <summary>
        /// Index 2 is the Start Date column, so the list starts sorted by start date.
        /// </summary>
        private int _sortColumn = 2;
        private SortOrder _sortOrder = SortOrder.Ascending;

        private SplitContainer splitMain;
        private ListView lvReleases;
        private Panel pnlButtons;
        private RadButton btnNew;
        private RadButton btnSave;
        private RadButton btnCancel;
        private TabControl tabRelease;
        private TabPage pageDetails;
        private TabPage pageStatistics;
        private ReleaseDetails releaseDetails;
        private ReleaseStatistics releaseStatistics;

        public ReleaseList()
        {
            InitializeComponent();
            foreach (var view in Views)
            {
                // An edit in either page enables Save and Cancel, if ToggleButtons' other
                // conditions hold.
                view.OnValuesChanged += (s, e) => ToggleButtons(true);
            }
        }

        private IEnumerable<IClientAppReleaseView> Views
        {
            get { return new IClientAppReleaseView[] { releaseDetails, releaseStatistics }; }
        }

        internal IEnumerable<ClientAppRelease> Releases
        {
            // Loaded on first access, as HoldList.Holds; each reload replaces it.
            get { return _releases ?? (_releases = ClientAppReleases.Get(_clientApp.Id, true)); }
        }

        /// <summary>
        /// Call this before the control loads. Null arguments are rejected.
        /// </summary>
        public void Init(ClientApp clientApp, Func<IEnumerable<OrganizationHoldInfo>> getHolds)
        {
            if (clientApp == null)
                throw new ArgumentNullException("clientApp");
            if (getHolds == null)
                throw new ArgumentNullException("getHolds");

            _clientApp = clientApp;
            releaseDetails.Init(getHolds);
        }

        public override void SetOfflineState(bool offline)
        {
            base.SetOfflineState(offline);
            // Keeps Save and Cancel enabled after an offline change only when the shown release
            // has unsaved edits.
            ToggleButtons(_release != null && _release.IsDirty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without Init, or in the designer, nothing is loaded, since ReloadData reads
            // _clientApp.Id.
            if (_clientApp != null && !DesignMode)
            {
                ReloadData(null);
            }
        }

        private void ReloadData(Guid? selectId)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Replaces the cached list, so Releases returns this new one afterwards.
                _releases = ClientAppReleases.Get(_clientApp.Id, true);
                lvReleases.BeginUpdate();
                lvReleases.Items.Clear();
                foreach (var release in _releases)
                {
                    // Only the item whose Id equals selectId is selected; a null selectId selects
                    // none.
                    lvReleases.Items.Add(new ListViewItem(new[]
                    {
                        release.Version,
                        release.IsPublic ? "Yes" : "No",
                        release.StartDate.HasValue ? release.StartDate.Value.ToShortDateString() : string.Empty
                    }) { Tag = release, Selected = release.Id == selectId });
                }
                // Setting the sorter sorts the items just added by the current column and order.
                lvReleases.ListViewItemSorter = new ReleaseListSorterer(_sortColumn, _sortOrder);
                lvReleases.EndUpdate();
                if (lvReleases.SelectedItems.Count == 0)
                {
                    // With nothing selected the pages are cleared and disabled.
                    ShowRelease(null);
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

        private void ShowRelease(ClientAppRelease release)
        {
            _release = release;
            tabRelease.Enabled = release != null;
            if (release != null)
            {
                // Starts the edit level that CancelEdit undoes when the selection changes or
                // Cancel is clicked.
                release.BeginEdit();
                foreach (var view in Views)
                {
                    view.CopyDataFromEntityToView(release);
                }
            }
            // A new release can be saved or dropped at once; an existing one only after an edit.
            ToggleButtons(release != null && release.IsNew);
        }

        private void ToggleButtons(bool changed)
        {
            btnNew.Enabled = !_offline && _clientApp != null;
            // Save and Cancel need a connection, a shown release and a change.
            btnSave.Enabled = btnCancel.Enabled = !_offline && _release != null && changed;
        }

        private void OnSelectedReleaseChanged(object sender, EventArgs e)
        {
            var selected = lvReleases.SelectedItems.Count > 0 ? (ClientAppRelease)lvReleases.SelectedItems[0].Tag : null;
            // Clicking the release already shown keeps its edits.
            if (selected == _release) return;

            _release?.CancelEdit();
            ShowRelease(selected);
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column flips its order, and another column starts ascending. For
            // example, column 2 ascending, clicked, becomes descending; clicked again, ascending;
            // clicking column 0 then sorts it ascending.
            _sortOrder = e.Column == _sortColumn && _sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            _sortColumn = e.Column;
            lvReleases.ListViewItemSorter = new ReleaseListSorterer(_sortColumn, _sortOrder);
        }

        private void OnNewClick(object sender, EventArgs e)
        {
            _release?.CancelEdit();
            lvReleases.SelectedItems.Clear();
            // The new release gets a list item only after it is saved and the list reloads.
            ShowRelease(_releases.Add(_clientApp));
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // All stops at the first invalid view, so later views are not checked.
            if (_release == null || !Views.All(v => v.IsValid()))
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                foreach (var view in Views)
                {
                    view.CopyDataFromViewToEntity();
                }
                _release.ApplyEdit();
                // The returned object's Id selects its row after the reload.
                var saved = _release.Save();
                // Cleared first so that selection changes raised while the list reloads find no
                // release to cancel.
                _release = null;
                ReloadData(saved.Id);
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

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (_release == null) return;

            // A new release is removed from the list. An existing one is shown again with its
            // restored values, which begins a new edit.
            bool isNew = _release.IsNew;
            _release.CancelEdit();
            if (isNew)
            {
                _releases.Remove(_release);
                ShowRelease(null);
            }
            else
            {
                ShowRelease(_release);
            }
        }

        private void InitializeComponent()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.lvReleases = new System.Windows.Forms.ListView();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnNew = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.tabRelease = new System.Windows.Forms.TabControl();
            this.pageDetails = new System.Windows.Forms.TabPage();
            this.pageStatistics = new System.Windows.Forms.TabPage();
            this.releaseDetails = new DortaRex.GalsaNex.Controls.Deployment.ReleaseDetails();
            this.releaseStatistics = new DortaRex.GalsaNex.Controls.Deployment.ReleaseStatistics();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tabRelease.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.lvReleases);
            this.splitMain.Panel1.Controls.Add(this.pnlButtons);
            this.splitMain.Panel2.Controls.Add(this.tabRelease);
            this.splitMain.Size = new System.Drawing.Size(682, 470);
            this.splitMain.SplitterDistance = 240;
            // 
            // lvReleases
            // 
            this.lvReleases.Columns.Add("Version", 90);
            this.lvReleases.Columns.Add("Public", 50);
            this.lvReleases.Columns.Add("Start Date", 90);
            this.lvReleases.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReleases.FullRowSelect = true;
            this.lvReleases.HideSelection = false;
            this.lvReleases.MultiSelect = false;
            this.lvReleases.Name = "lvReleases";
            this.lvReleases.TabIndex = 0;
            this.lvReleases.View = System.Windows.Forms.View.Details;
            this.lvReleases.SelectedIndexChanged += new System.EventHandler(this.OnSelectedReleaseChanged);
            this.lvReleases.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnNew);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(240, 36);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(3, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(70, 24);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.OnNewClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(79, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(70, 24);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(155, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // tabRelease
            // 
            this.tabRelease.Controls.Add(this.pageDetails);
            this.tabRelease.Controls.Add(this.pageStatistics);
            this.tabRelease.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRelease.Name = "tabRelease";
            this.tabRelease.TabIndex = 4;
            // 
            // pageDetails
            // 
            this.pageDetails.Controls.Add(this.releaseDetails);
            this.pageDetails.Name = "pageDetails";
            this.pageDetails.Text = "Details";
            // 
            // pageStatistics
            // 
            this.pageStatistics.Controls.Add(this.releaseStatistics);
            this.pageStatistics.Name = "pageStatistics";
            this.pageStatistics.Text = "Statistics";
            // 
            // releaseDetails
            // 
            this.releaseDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.releaseDetails.Name = "releaseDetails";
            // 
            // releaseStatistics
            // 
            this.releaseStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.releaseStatistics.Name = "releaseStatistics";
            // 
            // ReleaseList
            // 
            this.Controls.Add(this.splitMain);
            this.Name = "ReleaseList";
            this.Size = new System.Drawing.Size(682, 470);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tabRelease.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
