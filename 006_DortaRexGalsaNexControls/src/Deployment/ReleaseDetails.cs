/*
 * Edits one client-app release in a Telerik WinForms panel. The entity is pushed into the controls
 * by CopyDataFromEntityToView, edited through bound controls and change handlers that write
 * straight into the held entity, checked by IsValid, and finished by CopyDataFromViewToEntity,
 * which derives the update file name and the facility cap. The held release and the _isLoading
 * flag are the shared state, and each value-change handler returns early while loading so that
 * programmatic control updates neither write back nor prompt. The public and auto-release toggles
 * ask for confirmation and cascade resets into the pause, rate and sequencing settings. A grid
 * lists per-organization releases, which a dialog adds or edits before each is saved, logged and
 * the list reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Deployment;
using DortaRex.GalsaNex.Objects.Commands;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace DortaRex.GalsaNex.Controls.Deployment
{
    /// <summary>
    /// Only one of grpOrganization and grpFacility is shown at a time, chosen by the sequencing
    /// value. Both groups write the same MaxPharmFacilCount property, so whichever group is visible
    /// decides the cap that is stored.
    /// </summary>
    public class ReleaseDetails : UserControl, IClientAppReleaseView
    {
        /// <summary>
        /// Raised only through NotifyParent, which only the sequencing selection handler calls.
        /// Subscribers are not told about other field edits.
        /// </summary>
        public event EventHandler OnValuesChanged;
        /// <summary>
        /// Passed unchanged to every AddOrganizationReleaseDialog. Init must set it before the add
        /// or edit buttons are used, or the dialogs receive null.
        /// </summary>
        private Func<IEnumerable<OrganizationHoldInfo>>               _getHolds;

        /// <summary>
        /// True only inside CopyDataFromEntityToView. Handlers check it so that the radio, checkbox
        /// and spinner changes made while filling the view don't reach the entity or open
        /// confirmation prompts.
        /// </summary>
        private bool             _isLoading;
        /// <summary>
        /// The entity being edited. Handlers mutate it directly, so edits take effect on this
        /// object at once rather than on a copy.
        /// </summary>
        private ClientAppRelease _release;

        private static readonly Regex _versionRegex =
            new Regex("^[0-9]{1,}\\.[0-9]{1,}(\\.[0-9]{1,})?(\\.[0-9]{1,})?$", RegexOptions.Compiled);

        /// <summary>
        /// Returns null if any input is null. The base gets a trailing slash because relative Uri
        /// resolution replaces the last segment of a base without one. With a location ending in
        /// /files, the file name would otherwise replace "files" instead of being appended after
        /// it.
        /// </summary>
        private static string CreateReleaseUrl( string downloadLocation
                                              , string updateFileFormat
                                              , string version)
        {
            return downloadLocation != null && updateFileFormat != null && version != null
                       ? new Uri(new Uri(
                                     downloadLocation
                                     + (downloadLocation.EndsWith("/")
                                            ? ""
                                            : "/")),
                                 new Uri(CreateUpdateFileName(updateFileFormat,
                                                              version),
                                         UriKind
                                             .Relative)
                       ).ToString()
                       : null;
        }


        /// <summary>
        /// Substitutes the version, with dots turned into underscores, for each "$(version)" token.
        /// For example, "Setup_$(version).exe" with "2.10.1" gives "Setup_2_10_1.exe". A pattern
        /// without the token comes back unchanged.
        /// </summary>
        private static string CreateUpdateFileName(string updateFileFormat, string version)
        {
            return updateFileFormat != null && version != null
                       ? updateFileFormat.Replace("$(version)",
                                                  version.Replace('.', '_'))
                       : null;
        }


        /// <summary>
        /// Shared by both URL rows. An empty location hides the label, button and text box together
        /// but leaves the old text in place. Otherwise the row is shown, and its text is the
        /// combined URL, or null when the pattern or version is missing.
        /// </summary>
        private static void UpdateReleaseUrl
            (RadTextBox textBox
           , Control label
           , Control button
           , string downloadLocation
           , string updateFileFormat
           , string version)
        {
            if (string.IsNullOrEmpty(downloadLocation))
            {
                label.Visible = button.Visible = textBox.Visible = false;
            }
            else
            {
                label.Visible = button.Visible = textBox.Visible = true;
                textBox.Text = updateFileFormat != null && version != null
                                   ? CreateReleaseUrl(downloadLocation,
                                                      updateFileFormat,
                                                      version)
                                   : null;
            }
        }


        public ReleaseDetails()
        {
            InitializeComponent();

            // Columns are added after InitializeComponent because the designer turns off
            // AutoGenerateColumns for this grid.
            InitializeGridView(gridOrganizationReleases);

            // Each item carries a Sequencing value. The designer binds the list's SelectedValue to
            // SortOrder, so picking an item writes the enum straight into the release.
            ddlSequencing.Items.Add(new RadListDataItem("By Organization",
                                                        Sequencing.ByOrganization));

            ddlSequencing.Items.Add(new RadListDataItem("By Facility",
                                                        Sequencing.ByFacility));
        }

        /// <summary>
        /// A null release disables the whole control instead of clearing the fields. Any exception
        /// is shown in a dialog rather than thrown, and the finally block always clears _isLoading
        /// and restores the cursor.
        /// </summary>
        public void CopyDataFromEntityToView(ClientAppRelease release)
        {
            try
            {
                _isLoading          = true;
                Cursor              = Cursors.WaitCursor;
                _release            = release;
                // Clears error marks left from validating a previously shown release.
                errorProvider.SetError(tbVersion,         null);
                errorProvider.SetError(dtpStartDate,      null);
                errorProvider.SetError(ddlSequencing,     null);
                if (_release != null)
                {
                    // Defaults for a new release: no start date, facility sequencing and paused.
                    // These are set on the entity before binding so the bound controls show them.
                    if (_release.IsNew)
                    {
                        if (!_release.StartDate.HasValue) dtpStartDate.NullableValue = null;
                        if (!_release.SortOrder.HasValue) _release.SortOrder = Sequencing.ByFacility;
                        _release.IsPaused = true;
                    }

                    // Binding happens before the radio buttons are set, so the bound text, date,
                    // rate and sequencing controls are already filled when the switch below reads
                    // the groups.
                    bsClientAppRelease.DataSource = _release;

                    rbtnPauseYes.Checked          = _release.IsPaused;
                    rbtnPauseNo.Checked           = !_release.IsPaused;
                    rbtnPublicYes.Checked         = _release.IsPublic;
                    rbtnPublicNo.Checked          = !_release.IsPublic;
                    rbtnMajorReleaseYes.Checked   = _release.IsMajorRelease;
                    rbtnMajorReleaseNo.Checked    = !_release.IsMajorRelease;
                    rbtnAutoReleaseYes.Checked    = _release.IsAutoReleaseEnabled;

                    // Auto-release can only be switched on for a public release.
                    // OnPublicCheckedChanged keeps this in step afterwards.
                    rbtnAutoReleaseYes.Enabled    = _release.IsPublic;
                    rbtnAutoReleaseNo.Checked     = !_release.IsAutoReleaseEnabled;

                    pnlAutoReleaseProperties.Enabled = _release.IsAutoReleaseEnabled;

                    // Reload failures are caught by this method's catch block and shown in a
                    // dialog.
                    ReloadOrganizationsReleasesList();

                    UpdateReleaseUrl(tbReleaseUrl,
                                     lblReleaseUrl,
                                     btnCopyToClipboard,
                                     _release.ClientApp.FirstDownloadLocation,
                                     _release.ClientApp.UpdateFileFormat,
                                     _release.Version);

                    UpdateReleaseUrl(tbReleaseUrl2,
                                     lblReleaseUrl2,
                                     btnCopyToClipboard2,
                                     _release.ClientApp.SecondDownloadLocation,
                                     _release.ClientApp.UpdateFileFormat,
                                     _release.Version);

                    // Shows the group matching the sort order and fills its checkbox and spinner
                    // from MaxPharmFacilCount. For example, a cap of 5 under ByOrganization checks
                    // the organization box, enables its spinner and shows 5, while null unchecks
                    // it and shows 0. With no sort order both groups are hidden and all spinners
                    // are zeroed.
                    switch (_release.SortOrder)
                    {
                        case Sequencing.ByOrganization:
                            grpOrganization.Visible = true;
                            // The rate spinner shows 0 for a release with no rate set.
                            if (_release.ReleaseRate == null) seRate.Value = 0;
                            rcbOrganizationWith.Checked
                                = seOrganizationFaciltiesCount.Enabled
                                      = _release.MaxPharmFacilCount.HasValue;
                            seOrganizationFaciltiesCount.Value
                                = _release.MaxPharmFacilCount.GetValueOrDefault(0);
                            grpFacility.Visible = false;
                            break;
                        case Sequencing.ByFacility:
                            grpFacility.Visible = true;
                            if (_release.ReleaseRate == null) seRate.Value = 0;
                            rcbFacilityWith.Checked
                                = seFaciltyBedsCount.Enabled
                                      = _release.MaxPharmFacilCount.HasValue;
                            seFaciltyBedsCount.Value
                                = _release.MaxPharmFacilCount.GetValueOrDefault(0);
                            grpOrganization.Visible = false;
                            break;
                        default:
                            grpFacility.Visible = grpOrganization.Visible = false;
                            seRate.Value                                  = 0;
                            seFaciltyBedsCount.Enabled
                                = seOrganizationFaciltiesCount.Enabled
                                      = false;
                            seFaciltyBedsCount.Value
                                = seOrganizationFaciltiesCount.Value
                                      = 0;
                            break;
                    }
                    Enabled = true;
                }
                else
                {
                    Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex,
                                                 this.ParentForm);
            }
            finally
            {
                _isLoading = false;
                Cursor     = Cursors.Default;
            }
        }


        /// <summary>
        /// Assumes a release is loaded. The cap is taken only from the visible group, so when
        /// neither group is visible MaxPharmFacilCount keeps whatever value the handlers last
        /// wrote.
        /// </summary>
        public void CopyDataFromViewToEntity()
        {
            _release.UpdateFileName = CreateUpdateFileName(_release.ClientApp.UpdateFileFormat,
                                                           _release
                                                               .Version);

            if (grpOrganization.Visible)
            {
                _release.MaxPharmFacilCount
                    = rcbOrganizationWith.Checked
                          ? (int?)seOrganizationFaciltiesCount.Value
                          : null;
            }
            else if (grpFacility.Visible)
            {
                _release.MaxPharmFacilCount
                    = rcbFacilityWith.Checked
                          ? (int?)seFaciltyBedsCount.Value
                          : null;
            }
        }


        /// <summary>
        /// Must be called before the organization dialogs are opened.
        /// </summary>
        public void Init( Func<IEnumerable<OrganizationHoldInfo>> getHolds)
        {
            _getHolds                 = getHolds;
        }

        /// <summary>
        /// Each column binds by property name to the rows that ReloadOrganizationsReleasesList
        /// supplies. The sort puts the oldest change first.
        /// </summary>
        protected void InitializeGridView( RadGridView gridView)
        {
            gridView.AddGridDateTimeColumn(typeof(DateTime),
                                           "LastModifiedDateTime",
                                           "Date/Time",
                                           150,
                                           true,
                                           DateFormat.ShortDateTimeFormat);

            gridView.AddGridTextColumn(typeof(string),
                                       "OrganizationId",
                                       "ID",
                                       50,
                                       true);

            gridView.AddGridTextColumn(typeof(string),
                                       "OrganizationName",
                                       "Organisation",
                                       150,
                                       true);

            gridView.AddGridTextColumn(typeof(string),
                                       "LastModifiedUser",
                                       "User",
                                       100,
                                       true);
            gridView.AddGridTextColumn(typeof(string),
                                       "ReleaseNotes",
                                       "Notes",
                                       150,
                                       true);

            gridView.MasterTemplate.SortDescriptors.Add(new SortDescriptor("LastModifiedDateTime",
                                                                           ListSortDirection.Ascending));
        }

        /// <summary>
        /// Runs every child's Validating handler (version, start date and sequencing). Any handler
        /// that sets Cancel makes the result false and leaves its error mark showing.
        /// </summary>
        public bool IsValid()
        {
            return ValidateChildren();
        }


        private void NotifyParent()
        {
            OnValuesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both Yes and No are wired here, so one user switch fires twice. The check against the
        /// entity turns the second call into a no-op once the first has updated it.
        /// </summary>
        private void OnAutoReleaseCheckedChanged( object sender
                                                , EventArgs e)
        {
            if (!_isLoading && _release != null && _release.IsAutoReleaseEnabled != rbtnAutoReleaseYes.Checked)
            {
                if (rbtnAutoReleaseYes.Checked && !_release.IsAutoReleaseEnabled)
                {
                    // Declining reverts the radios. That re-enters this handler, but the entity
                    // still matches, so nothing more happens.
                    if (MessageBoxYesNo.ShowMessageBox("Warning",
                                                       "Changing a release to 'Auto Release' will automatically send this version to ALL GalsaNex customers without existing holds. Are you sure you want to do this?",
                                                       ParentForm,
                                                       MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        rbtnAutoReleaseYes.Checked      = false;
                        rbtnAutoReleaseNo.Checked       = true;
                        return;
                    }
                }
                else
                {
                    // Switching auto-release off resets pause, rate and caps. The spinner and
                    // checkbox changes re-enter the count handlers, which write 0 or null into
                    // MaxPharmFacilCount, so the entity fields are set to their final values only
                    // after the UI resets.
                    rbtnPauseYes.Checked = true;
                    seRate.Value = 0;
                    rcbFacilityWith.Checked = rcbOrganizationWith.Checked = false;
                    seFaciltyBedsCount.Value = seOrganizationFaciltiesCount.Value = 0;
                    _release.ReleaseRate = null;
                    _release.SortOrder = Sequencing.ByFacility;
                    _release.MaxPharmFacilCount = null;
                }

                _release.IsAutoReleaseEnabled    = rbtnAutoReleaseYes.Checked;
                pnlAutoReleaseProperties.Enabled = _release.IsAutoReleaseEnabled;
            }
        }


        /// <summary>
        /// Writes the spinner value as the cap for facility sequencing. The decimal-to-int cast
        /// truncates, but the designer limits this spinner to 0–99.
        /// </summary>
        private void OnBedsCountChanged( object sender
                                       , EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _release.MaxPharmFacilCount = (int?)seFaciltyBedsCount.Value;
        }


        /// <summary>
        /// Runs inside ExecuteLongOperation. Only an OK result applies, saves and logs the dialog's
        /// release and then refreshes the grid. Cancel changes nothing.
        /// </summary>
        private void OnButtonAddOrganizationClick( object sender
                                                 , EventArgs e)
        {
            this.ExecuteLongOperation(() =>
                                      {
                                          using (var dlg = new AddOrganizationReleaseDialog(_release,
                                                                                            _getHolds))
                                          {
                                              if (dlg.ShowDialog(this) == DialogResult.OK)
                                              {
                                                  var release = dlg.Release;
                                                  release.ApplyEdit();
                                                  release.Save();
                                                  LogOrganizationReleaseChangeCommand.Log(release.OrganizationId,
                                                                                          release.ClientAppReleaseId,
                                                                                          release.Notes);

                                                  ReloadOrganizationsReleasesList();
                                              }
                                          }
                                      });
        }


        /// <summary>
        /// Does nothing without a selected row. Only the first selected row is edited, and its
        /// bound item must be an OrganizationReleaseInfo.
        /// </summary>
        private void OnButtonEditOrganizationClick( object sender
                                                  , EventArgs e)
        {
            if (gridOrganizationReleases.SelectedRows.Count == 0)
            {
                return;
            }

            var releaseInfo = (OrganizationReleaseInfo)(gridOrganizationReleases.SelectedRows[0].DataBoundItem);

            this.ExecuteLongOperation(() =>
                                      {
                                          // The dialog is given the existing row's Id, so it edits
                                          // that record instead of creating one from the current
                                          // release.
                                          using (var dlg = new AddOrganizationReleaseDialog(releaseInfo.Id,
                                                                                            _getHolds))
                                          {
                                              if (dlg.ShowDialog(this) == DialogResult.OK)
                                              {
                                                  var release = dlg.Release;
                                                  release.ApplyEdit();
                                                  release.Save();
                                                  LogOrganizationReleaseChangeCommand.Log(release.OrganizationId,
                                                                                          release.ClientAppReleaseId,
                                                                                          release.Notes);

                                                  ReloadOrganizationsReleasesList();
                                              }
                                          }
                                      });
        }


        private void OnCopyToClipboardClick( object sender
                                           , EventArgs e)
        {
            // Clipboard.SetText throws on an empty or null string, so a hidden or cleared URL row
            // is skipped.
            if (!string.IsNullOrEmpty(tbReleaseUrl.Text))
            {
                Clipboard.SetText(tbReleaseUrl.Text);
            }
        }


        private void OnCopyToClipboardClick2( object sender
                                            , EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbReleaseUrl2.Text))
            {
                Clipboard.SetText(tbReleaseUrl2.Text);
            }
        }


        /// <summary>
        /// Same as OnBedsCountChanged, but for organization sequencing. This spinner is also
        /// limited to 0–99.
        /// </summary>
        private void OnFacilitiesCountChanged( object sender
                                             , EventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            _release.MaxPharmFacilCount = (int?)seOrganizationFaciltiesCount.Value;
        }


        /// <summary>
        /// A checked box makes the cap equal to the spinner value, and an unchecked box clears it
        /// to null.
        /// </summary>
        private void OnFacilityWithCheckedChanged(object sender, StateChangedEventArgs args)
        {
            if (_isLoading)
            {
                return;
            }

            seFaciltyBedsCount.Enabled                     = rcbFacilityWith.Checked;
            _release.MaxPharmFacilCount = rcbFacilityWith.Checked ? (int?)seFaciltyBedsCount.Value : null;
        }


        /// <summary>
        /// Double-clicking the grid reuses the edit button's handler, including its check for a
        /// selection.
        /// </summary>
        private void OnGridOrganizationReleasesDoubleClick( object sender
                                                          , EventArgs e)
        {
            OnButtonEditOrganizationClick(sender,
                                          e);
        }


        /// <summary>
        /// Fires for both the Yes and the No button. Each call stores the same Yes state, so the
        /// double call is harmless.
        /// </summary>
        private void OnMajorReleaseCheckedChanged( object sender
                                                 , EventArgs e)
        {
            if (!_isLoading && _release != null)
            {
                _release.IsMajorRelease = rbtnMajorReleaseYes.Checked;
            }
        }


        /// <summary>
        /// The organization version of OnFacilityWithCheckedChanged, with the same checked-to-value
        /// and unchecked-to-null rule.
        /// </summary>
        private void OnOrganizationWithCheckedChanged(object sender, StateChangedEventArgs args)
        {
            if (_isLoading)
            {
                return;
            }

            seOrganizationFaciltiesCount.Enabled           = rcbOrganizationWith.Checked;
            _release.MaxPharmFacilCount = rcbOrganizationWith.Checked ? (int?)seOrganizationFaciltiesCount.Value : null;
        }


        /// <summary>
        /// Both pause radios land here, and the stored value is always the Yes state.
        /// </summary>
        private void OnPauseCheckedChanged( object sender
                                          , EventArgs e)
        {
            if (!_isLoading && _release != null)
            {
                _release.IsPaused = rbtnPauseYes.Checked;
            }
        }


        /// <summary>
        /// Uses the same double-fire and revert-on-decline pattern as the auto-release handler.
        /// </summary>
        private void OnPublicCheckedChanged( object sender
                                           , EventArgs e)
        {
            if (_isLoading)
                return;

            if (_release.IsPublic != rbtnPublicYes.Checked)
            {
                if (rbtnPublicYes.Checked && !_release.IsPublic)
                {
                    if (MessageBoxYesNo.ShowMessageBox("Warning",
                                                       "Marking a release as Public will allow any GalsaNex customer to upgrade to this version. Are you sure you want to do this?",
                                                       ParentForm,
                                                       MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        rbtnPublicYes.Checked = false;
                        rbtnPublicNo.Checked  = true;
                        return;
                    }
                }

                // Making the release non-public forces auto-release off. Unchecking the
                // auto-release radios runs OnAutoReleaseCheckedChanged, which resets the pause,
                // rate and caps if auto-release had been on.
                _release.IsPublic = rbtnPublicYes.Checked;
                if (!_release.IsPublic)
                {
                    rbtnAutoReleaseYes.Checked = false;
                    rbtnAutoReleaseNo.Checked  = true;
                }
                rbtnAutoReleaseYes.Enabled = _release.IsPublic;

                // The grid is reloaded only on the switch to non-public.
                if (rbtnPublicNo.Checked)
                {
                    ReloadOrganizationsReleasesList();
                }
            }
        }


        /// <summary>
        /// SortOrder itself changes through the SelectedValue binding. This handler only swaps the
        /// visible group and matches each spinner's enabled state to its checkbox before it
        /// notifies the parent.
        /// </summary>
        private void OnSequencingIndexChanged( object sender
                                             , PositionChangedEventArgs e)
        {
            if (_isLoading)
            {
                return;
            }

            switch ((Sequencing)ddlSequencing.SelectedItem.Value)
            {
                case Sequencing.ByOrganization:
                    grpOrganization.Visible              = true;
                    seOrganizationFaciltiesCount.Enabled = rcbOrganizationWith.Checked;
                    grpFacility.Visible                  = false;
                    break;
                case Sequencing.ByFacility:
                    grpFacility.Visible             = true;
                    seFaciltyBedsCount.Enabled      = rcbFacilityWith.Checked;
                    grpOrganization.Visible         = false;
                    break;
            }

            NotifyParent();
        }

        /// <summary>
        /// A sort order is required only while auto-release is enabled. Otherwise any earlier error
        /// mark is cleared.
        /// </summary>
        private void OnSequencingValidating( object                  sender
                                           , System.ComponentModel.CancelEventArgs e)
        {
            if (_release.IsAutoReleaseEnabled)
            {
                if (!_release.SortOrder.HasValue)
                {
                    errorProvider.SetError(ddlSequencing,
                                           "Please enter the sort order.");
                    e.Cancel = true;
                    return;
                }
            }
            errorProvider.SetError(ddlSequencing,
                                   null);
        }

        /// <summary>
        /// Reads the entity, not the picker. This relies on the binding's OnPropertyChanged mode
        /// having already pushed the picker value into StartDate.
        /// </summary>
        private void OnStartDateValidating( object                  sender
                                          , System.ComponentModel.CancelEventArgs e)
        {
            if (!_release.StartDate.HasValue)
            {
                errorProvider.SetError(dtpStartDate,
                                       "Please enter the release start date.");
                e.Cancel = true;
                return;
            }
            errorProvider.SetError(dtpStartDate,
                                   null);
        }
        /// <summary>
        /// Tests the box text against _versionRegex. A bad version clears both URLs and disables
        /// the copy buttons. A good one rebuilds both rows from _release.Version, which the text
        /// binding keeps in step with the box.
        /// </summary>
        private void OnVersionValidating(object sender, CancelEventArgs e)
        {
            if (!_versionRegex.IsMatch(tbVersion.Text))
            {
                errorProvider.SetError(tbVersion,
                                       "Incorrect version number!");
                tbReleaseUrl2.Text = tbReleaseUrl.Text = null;
                btnCopyToClipboard.Enabled = btnCopyToClipboard2.Enabled = false;
                e.Cancel = true;
            }
            else
            {
                errorProvider.SetError(tbVersion,
                                       null);

                UpdateReleaseUrl(tbReleaseUrl,
                                 lblReleaseUrl,
                                 btnCopyToClipboard,
                                 _release.ClientApp.FirstDownloadLocation,
                                 _release.ClientApp.UpdateFileFormat,
                                 _release.Version);

                UpdateReleaseUrl(tbReleaseUrl2,
                                 lblReleaseUrl2,
                                 btnCopyToClipboard2,
                                 _release.ClientApp.SecondDownloadLocation,
                                 _release.ClientApp.UpdateFileFormat,
                                 _release.Version);

                btnCopyToClipboard.Enabled = btnCopyToClipboard2.Enabled = true;
            }
        }


        /// <summary>
        /// The grid panel is disabled while the list loads and re-enabled in finally. There is no
        /// catch here, so a failure reaches the caller after the panel is usable again.
        /// </summary>
        private void ReloadOrganizationsReleasesList()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                pnlPublicNo.Enabled = false;

                if (_release != null)
                {
                    // Fetches the rows for this app and release, then clears the cached
                    // OrganizationReleases data.
                    gridOrganizationReleases.DataSource = OrganizationReleaseInfoList.Get(_release.ClientAppId,
                                                                                          _release.Id);
                    DataCache.ClearType<OrganizationReleases>();
                }
            }
            finally
            {
                Cursor              = Cursors.Default;
                pnlPublicNo.Enabled = true;
            }
        }


        /// <summary>
        /// The components container owns the binding source, tool tip and error provider. Child
        /// controls are disposed by the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Created first in InitializeComponent and passed to the BindingSource, ToolTip and
        /// ErrorProvider constructors so that Dispose releases them.
        /// </summary>
        private IContainer        components;
        private RadPanel          pnlTop;
        private RadPanel          pnlContent;
        private RadButton         btnCopyToClipboard;
        private RadTextBox        tbReleaseUrl;
        private RadioButton       rbtnPublicNo;
        private RadioButton       rbtnPauseNo;
        private RadioButton       rbtnPublicYes;
        private RadioButton       rbtnPauseYes;
        private RadDateTimePicker dtpStartDate;
        private RadTextBox        tbVersion;
        private RadLabel          lblReleaseUrl;
        private RadLabel          lblReleaseTo;
        private RadLabel          lblPause;
        private RadLabel          lblPublic;
        private RadLabel          lblStartDate;
        private RadLabel          lblRelease;
        private RadPanel          pnlPublic;
        private RadPanel          pnlPause;
        private RadGridView       gridOrganizationReleases;
        private RadButton         bntAddOrganization;
        private ToolTip           toolTip;
        private RadPanel          pnlPublicNo;
        private RadButton         btnEditOrganization;
        private ErrorProvider     errorProvider;
        /// <summary>
        /// The designer sets its DataSource to the ClientAppRelease type, and
        /// CopyDataFromEntityToView replaces it with the loaded instance. Version, start date,
        /// comments, rate, sort order and the min and max versions bind through it.
        /// </summary>
        private BindingSource     bsClientAppRelease;
        private RadButton         btnCopyToClipboard2;
        private RadTextBox        tbReleaseUrl2;
        private RadLabel          lblReleaseUrl2;
        private TableLayoutPanel  tlpLeft;
        private TableLayoutPanel  tlpContent;
        private TableLayoutPanel  tlpRight;
        private RadLabel          lblMajorRelease;
        private RadPanel          pnlMajorRelease;
        private RadioButton       rbtnMajorReleaseYes;
        private RadioButton       rbtnMajorReleaseNo;
        private GroupBox          pnlAutoReleaseProperties;
        private TableLayoutPanel  tlpAutoRelease;
        private RadDropDownList   ddlSequencing;
        private RadGroupBox       grpFacility;
        private RadSpinEditor     seFaciltyBedsCount;
        private RadCheckBox       rcbFacilityWith;
        private RadLabel          lblRate;
        private RadPanel          pnlRate;
        private RadLabel          lblRate2;
        private RadSpinEditor     seRate;
        private RadLabel          lblSequencing;
        private RadGroupBox       grpOrganization;
        private RadSpinEditor     seOrganizationFaciltiesCount;
        private RadCheckBox       rcbOrganizationWith;
        private RadLabel          lblAutoRelease;
        private RadPanel          pnlAutoRelease;
        private RadioButton       rbtnAutoReleaseYes;
        private RadioButton       rbtnAutoReleaseNo;
        private RadPanel          pnlComments;
        private RadTextBox        tbComments;
        private RadLabel          lblComments;
        private RadLabel          lblMinVersion;
        private RadTextBox        tbMinVersion;
        private RadTextBox        tbMaxVersion;
        private RadLabel          lblMaxVersion;


        /// <summary>
        /// Builds the layout and wires the handlers. Each Yes and No pair shares one handler.
        /// Version, date, comments, rate and sort order bind with OnPropertyChanged, while the min
        /// and max version boxes use the default mode and update the entity only on validation. The
        /// rate spinner is limited to 999 and both cap spinners to 99, and the two sequencing
        /// groups start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(ReleaseDetails));
            var tableViewDefinition1 = new TableViewDefinition();
            this.pnlTop = new RadPanel();
            this.pnlContent = new RadPanel();
            this.tlpContent = new TableLayoutPanel();
            this.pnlComments = new RadPanel();
            this.tbComments = new RadTextBox();
            this.bsClientAppRelease = new BindingSource(this.components);
            this.lblComments = new RadLabel();
            this.pnlPublicNo = new RadPanel();
            this.btnEditOrganization = new RadButton();
            this.lblReleaseTo = new RadLabel();
            this.gridOrganizationReleases = new RadGridView();
            this.bntAddOrganization = new RadButton();
            this.tlpLeft = new TableLayoutPanel();
            this.lblRelease = new RadLabel();
            this.tbVersion = new RadTextBox();
            this.lblStartDate = new RadLabel();
            this.dtpStartDate = new RadDateTimePicker();
            this.lblPublic = new RadLabel();
            this.pnlPublic = new RadPanel();
            this.rbtnPublicYes = new RadioButton();
            this.rbtnPublicNo = new RadioButton();
            this.lblMajorRelease = new RadLabel();
            this.pnlMajorRelease = new RadPanel();
            this.rbtnMajorReleaseYes = new RadioButton();
            this.rbtnMajorReleaseNo = new RadioButton();
            this.lblAutoRelease = new RadLabel();
            this.pnlAutoRelease = new RadPanel();
            this.rbtnAutoReleaseYes = new RadioButton();
            this.rbtnAutoReleaseNo = new RadioButton();
            this.tlpRight = new TableLayoutPanel();
            this.lblReleaseUrl = new RadLabel();
            this.btnCopyToClipboard2 = new RadButton();
            this.lblReleaseUrl2 = new RadLabel();
            this.tbReleaseUrl = new RadTextBox();
            this.tbReleaseUrl2 = new RadTextBox();
            this.btnCopyToClipboard = new RadButton();
            this.pnlAutoReleaseProperties = new GroupBox();
            this.tlpAutoRelease = new TableLayoutPanel();
            this.lblSequencing = new RadLabel();
            this.ddlSequencing = new RadDropDownList();
            this.lblRate = new RadLabel();
            this.pnlPause = new RadPanel();
            this.rbtnPauseYes = new RadioButton();
            this.rbtnPauseNo = new RadioButton();
            this.lblPause = new RadLabel();
            this.pnlRate = new RadPanel();
            this.lblRate2 = new RadLabel();
            this.seRate = new RadSpinEditor();
            this.grpFacility = new RadGroupBox();
            this.seFaciltyBedsCount = new RadSpinEditor();
            this.rcbFacilityWith = new RadCheckBox();
            this.grpOrganization = new RadGroupBox();
            this.seOrganizationFaciltiesCount = new RadSpinEditor();
            this.rcbOrganizationWith = new RadCheckBox();
            this.lblMinVersion = new RadLabel();
            this.tbMinVersion = new RadTextBox();
            this.tbMaxVersion = new RadTextBox();
            this.lblMaxVersion = new RadLabel();
            this.toolTip = new ToolTip(this.components);
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.pnlTop)).BeginInit();
            ((ISupportInitialize)(this.pnlContent)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.tlpContent.SuspendLayout();
            ((ISupportInitialize)(this.pnlComments)).BeginInit();
            this.pnlComments.SuspendLayout();
            ((ISupportInitialize)(this.tbComments)).BeginInit();
            ((ISupportInitialize)(this.bsClientAppRelease)).BeginInit();
            ((ISupportInitialize)(this.lblComments)).BeginInit();
            ((ISupportInitialize)(this.pnlPublicNo)).BeginInit();
            this.pnlPublicNo.SuspendLayout();
            ((ISupportInitialize)(this.btnEditOrganization)).BeginInit();
            ((ISupportInitialize)(this.lblReleaseTo)).BeginInit();
            ((ISupportInitialize)(this.gridOrganizationReleases)).BeginInit();
            ((ISupportInitialize)(this.gridOrganizationReleases.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.bntAddOrganization)).BeginInit();
            this.tlpLeft.SuspendLayout();
            ((ISupportInitialize)(this.lblRelease)).BeginInit();
            ((ISupportInitialize)(this.tbVersion)).BeginInit();
            ((ISupportInitialize)(this.lblStartDate)).BeginInit();
            ((ISupportInitialize)(this.dtpStartDate)).BeginInit();
            ((ISupportInitialize)(this.lblPublic)).BeginInit();
            ((ISupportInitialize)(this.pnlPublic)).BeginInit();
            this.pnlPublic.SuspendLayout();
            ((ISupportInitialize)(this.lblMajorRelease)).BeginInit();
            ((ISupportInitialize)(this.pnlMajorRelease)).BeginInit();
            this.pnlMajorRelease.SuspendLayout();
            ((ISupportInitialize)(this.lblAutoRelease)).BeginInit();
            ((ISupportInitialize)(this.pnlAutoRelease)).BeginInit();
            this.pnlAutoRelease.SuspendLayout();
            this.tlpRight.SuspendLayout();
            ((ISupportInitialize)(this.lblReleaseUrl)).BeginInit();
            ((ISupportInitialize)(this.btnCopyToClipboard2)).BeginInit();
            ((ISupportInitialize)(this.lblReleaseUrl2)).BeginInit();
            ((ISupportInitialize)(this.tbReleaseUrl)).BeginInit();
            ((ISupportInitialize)(this.tbReleaseUrl2)).BeginInit();
            ((ISupportInitialize)(this.btnCopyToClipboard)).BeginInit();
            this.pnlAutoReleaseProperties.SuspendLayout();
            this.tlpAutoRelease.SuspendLayout();
            ((ISupportInitialize)(this.lblSequencing)).BeginInit();
            ((ISupportInitialize)(this.ddlSequencing)).BeginInit();
            ((ISupportInitialize)(this.lblRate)).BeginInit();
            ((ISupportInitialize)(this.pnlPause)).BeginInit();
            this.pnlPause.SuspendLayout();
            ((ISupportInitialize)(this.lblPause)).BeginInit();
            ((ISupportInitialize)(this.pnlRate)).BeginInit();
            this.pnlRate.SuspendLayout();
            ((ISupportInitialize)(this.lblRate2)).BeginInit();
            ((ISupportInitialize)(this.seRate)).BeginInit();
            ((ISupportInitialize)(this.grpFacility)).BeginInit();
            this.grpFacility.SuspendLayout();
            ((ISupportInitialize)(this.seFaciltyBedsCount)).BeginInit();
            ((ISupportInitialize)(this.rcbFacilityWith)).BeginInit();
            ((ISupportInitialize)(this.grpOrganization)).BeginInit();
            this.grpOrganization.SuspendLayout();
            ((ISupportInitialize)(this.seOrganizationFaciltiesCount)).BeginInit();
            ((ISupportInitialize)(this.rcbOrganizationWith)).BeginInit();
            ((ISupportInitialize)(this.lblMinVersion)).BeginInit();
            ((ISupportInitialize)(this.tbMinVersion)).BeginInit();
            ((ISupportInitialize)(this.tbMaxVersion)).BeginInit();
            ((ISupportInitialize)(this.lblMaxVersion)).BeginInit();
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // pnlTop
            //
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Margin = new Padding(3, 2, 3, 2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(800, 39);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.TextAlignment = ContentAlignment.MiddleCenter;
            //
            // pnlContent
            //
            this.pnlContent.Controls.Add(this.tlpContent);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 39);
            this.pnlContent.Margin = new Padding(3, 2, 3, 2);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(800, 562);
            this.pnlContent.TabIndex = 1;
            //
            // tlpContent
            //
            this.tlpContent.ColumnCount = 3;
            this.tlpContent.ColumnStyles.Add(new ColumnStyle());
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpContent.Controls.Add(this.pnlComments, 0, 1);
            this.tlpContent.Controls.Add(this.pnlPublicNo, 0, 2);
            this.tlpContent.Controls.Add(this.tlpLeft, 0, 0);
            this.tlpContent.Controls.Add(this.tlpRight, 2, 0);
            this.tlpContent.Dock = DockStyle.Fill;
            this.tlpContent.Location = new Point(0, 0);
            this.tlpContent.Margin = new Padding(3, 2, 3, 2);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.RowCount = 3;
            this.tlpContent.RowStyles.Add(new RowStyle());
            this.tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpContent.Size = new Size(800, 562);
            this.tlpContent.TabIndex = 0;
            //
            // pnlComments
            //
            this.tlpContent.SetColumnSpan(this.pnlComments, 3);
            this.pnlComments.Controls.Add(this.tbComments);
            this.pnlComments.Controls.Add(this.lblComments);
            this.pnlComments.Dock = DockStyle.Fill;
            this.pnlComments.Location = new Point(0, 305);
            this.pnlComments.Margin = new Padding(0);
            this.pnlComments.Name = "pnlComments";
            this.pnlComments.Size = new Size(800, 100);
            this.pnlComments.TabIndex = 10;
            //
            // tbComments
            //
            this.tbComments.AcceptsReturn = true;
            this.tbComments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbComments.AutoSize = false;
            this.tbComments.DataBindings.Add(new Binding("Text", this.bsClientAppRelease, "Comments", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbComments.Location = new Point(123, 2);
            this.tbComments.Margin = new Padding(3, 6, 11, 2);
            this.tbComments.Multiline = true;
            this.tbComments.Name = "tbComments";
            this.tbComments.ScrollBars = ScrollBars.Vertical;
            this.tbComments.Size = new Size(675, 94);
            this.tbComments.TabIndex = 11;
            //
            // bsClientAppRelease
            //
            this.bsClientAppRelease.DataSource = typeof(ClientAppRelease);
            //
            // lblComments
            //
            this.lblComments.Location = new Point(3, 2);
            this.lblComments.Margin = new Padding(3, 7, 3, 2);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new Size(77, 22);
            this.lblComments.TabIndex = 1;
            this.lblComments.Text = "Comments:";
            //
            // pnlPublicNo
            //
            this.pnlPublicNo.AutoSize = true;
            this.tlpContent.SetColumnSpan(this.pnlPublicNo, 3);
            this.pnlPublicNo.Controls.Add(this.btnEditOrganization);
            this.pnlPublicNo.Controls.Add(this.lblReleaseTo);
            this.pnlPublicNo.Controls.Add(this.gridOrganizationReleases);
            this.pnlPublicNo.Controls.Add(this.bntAddOrganization);
            this.pnlPublicNo.Dock = DockStyle.Fill;
            this.pnlPublicNo.Location = new Point(0, 405);
            this.pnlPublicNo.Margin = new Padding(0);
            this.pnlPublicNo.Name = "pnlPublicNo";
            this.pnlPublicNo.Size = new Size(800, 157);
            this.pnlPublicNo.TabIndex = 20;
            //
            // btnEditOrganization
            //
            this.btnEditOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnEditOrganization.Image = (Image)resources.GetObject("btnEditOrganization.Image");
            this.btnEditOrganization.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnEditOrganization.Location = new Point(765, 43);
            this.btnEditOrganization.Margin = new Padding(3, 2, 3, 2);
            this.btnEditOrganization.Name = "btnEditOrganization";
            this.btnEditOrganization.Size = new Size(35, 34);
            this.btnEditOrganization.TabIndex = 2;
            this.toolTip.SetToolTip(this.btnEditOrganization, "Edit Organisation");
            this.btnEditOrganization.Click += new EventHandler(this.OnButtonEditOrganizationClick);
            //
            // lblReleaseTo
            //
            this.lblReleaseTo.Location = new Point(3, 2);
            this.lblReleaseTo.Margin = new Padding(3, 7, 3, 2);
            this.lblReleaseTo.Name = "lblReleaseTo";
            this.lblReleaseTo.Size = new Size(73, 22);
            this.lblReleaseTo.TabIndex = 0;
            this.lblReleaseTo.Text = "Release to:";
            //
            // gridOrganizationReleases
            //
            this.gridOrganizationReleases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridOrganizationReleases.Location = new Point(123, 2);
            this.gridOrganizationReleases.Margin = new Padding(3, 2, 3, 2);
            this.gridOrganizationReleases.MasterTemplate.AllowAddNewRow = false;
            this.gridOrganizationReleases.MasterTemplate.AllowCellContextMenu = false;
            this.gridOrganizationReleases.MasterTemplate.AllowColumnChooser = false;
            this.gridOrganizationReleases.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridOrganizationReleases.MasterTemplate.AllowColumnReorder = false;
            this.gridOrganizationReleases.MasterTemplate.AllowDeleteRow = false;
            this.gridOrganizationReleases.MasterTemplate.AllowDragToGroup = false;
            this.gridOrganizationReleases.MasterTemplate.AllowEditRow = false;
            this.gridOrganizationReleases.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.gridOrganizationReleases.MasterTemplate.AllowRowResize = false;
            this.gridOrganizationReleases.MasterTemplate.AutoGenerateColumns = false;
            this.gridOrganizationReleases.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.gridOrganizationReleases.MasterTemplate.ShowFilteringRow = false;
            this.gridOrganizationReleases.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridOrganizationReleases.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gridOrganizationReleases.Name = "gridOrganizationReleases";
            this.gridOrganizationReleases.ShowGroupPanel = false;
            this.gridOrganizationReleases.Size = new Size(636, 155);
            this.gridOrganizationReleases.TabIndex = 0;
            this.gridOrganizationReleases.DoubleClick += new EventHandler(this.OnGridOrganizationReleasesDoubleClick);
            //
            // bntAddOrganization
            //
            this.bntAddOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bntAddOrganization.Image = (Image)resources.GetObject("bntAddOrganization.Image");
            this.bntAddOrganization.ImageAlignment = ContentAlignment.MiddleCenter;
            this.bntAddOrganization.Location = new Point(765, 2);
            this.bntAddOrganization.Margin = new Padding(3, 2, 3, 2);
            this.bntAddOrganization.Name = "bntAddOrganization";
            this.bntAddOrganization.Size = new Size(35, 34);
            this.bntAddOrganization.TabIndex = 1;
            this.toolTip.SetToolTip(this.bntAddOrganization, "Add Organization");
            this.bntAddOrganization.Click += new EventHandler(this.OnButtonAddOrganizationClick);
            //
            // tlpLeft
            //
            this.tlpLeft.AutoSize = true;
            this.tlpLeft.ColumnCount = 2;
            this.tlpLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tlpLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 147F));
            this.tlpLeft.Controls.Add(this.lblRelease, 0, 0);
            this.tlpLeft.Controls.Add(this.tbVersion, 1, 0);
            this.tlpLeft.Controls.Add(this.lblStartDate, 0, 1);
            this.tlpLeft.Controls.Add(this.dtpStartDate, 1, 1);
            this.tlpLeft.Controls.Add(this.lblPublic, 0, 2);
            this.tlpLeft.Controls.Add(this.pnlPublic, 1, 2);
            this.tlpLeft.Controls.Add(this.lblMajorRelease, 0, 3);
            this.tlpLeft.Controls.Add(this.pnlMajorRelease, 1, 3);
            this.tlpLeft.Controls.Add(this.lblAutoRelease, 0, 4);
            this.tlpLeft.Controls.Add(this.pnlAutoRelease, 1, 4);
            this.tlpLeft.Dock = DockStyle.Fill;
            this.tlpLeft.Location = new Point(0, 0);
            this.tlpLeft.Margin = new Padding(0);
            this.tlpLeft.Name = "tlpLeft";
            this.tlpLeft.RowCount = 6;
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpLeft.Size = new Size(267, 305);
            this.tlpLeft.TabIndex = 1;
            //
            // lblRelease
            //
            this.lblRelease.Location = new Point(3, 7);
            this.lblRelease.Margin = new Padding(3, 7, 3, 2);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new Size(57, 22);
            this.lblRelease.TabIndex = 0;
            this.lblRelease.Text = "Release:";
            //
            // tbVersion
            //
            this.tbVersion.DataBindings.Add(new Binding("Text", this.bsClientAppRelease, "Version", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbVersion.Dock = DockStyle.Fill;
            this.tbVersion.Location = new Point(123, 6);
            this.tbVersion.Margin = new Padding(3, 6, 20, 2);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.NullText = "Please enter version";
            this.tbVersion.ReadOnly = true;
            this.tbVersion.Size = new Size(124, 24);
            this.tbVersion.TabIndex = 0;
            this.tbVersion.TabStop = false;
            this.tbVersion.Validating += new CancelEventHandler(this.OnVersionValidating);
            //
            // lblStartDate
            //
            this.lblStartDate.Location = new Point(3, 43);
            this.lblStartDate.Margin = new Padding(3, 7, 3, 2);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new Size(39, 22);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start:";
            //
            // dtpStartDate
            //
            this.dtpStartDate.DataBindings.Add(new Binding("Value", this.bsClientAppRelease, "StartDate", true, DataSourceUpdateMode.OnPropertyChanged));
            this.dtpStartDate.Dock = DockStyle.Fill;
            this.dtpStartDate.Format = DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new Point(123, 42);
            this.dtpStartDate.Margin = new Padding(3, 6, 20, 2);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.NullText = "Please enter start date";
            this.dtpStartDate.Size = new Size(124, 24);
            this.dtpStartDate.TabIndex = 1;
            this.dtpStartDate.TabStop = false;
            this.dtpStartDate.Text = "4/26/2018";
            this.dtpStartDate.Value = new DateTime(2018, 4, 26, 20, 50, 59, 171);
            this.dtpStartDate.Validating += new CancelEventHandler(this.OnStartDateValidating);
            //
            // lblPublic
            //
            this.lblPublic.Location = new Point(3, 79);
            this.lblPublic.Margin = new Padding(3, 7, 3, 2);
            this.lblPublic.Name = "lblPublic";
            this.lblPublic.Size = new Size(47, 22);
            this.lblPublic.TabIndex = 0;
            this.lblPublic.Text = "Public:";
            //
            // pnlPublic
            //
            this.pnlPublic.Controls.Add(this.rbtnPublicYes);
            this.pnlPublic.Controls.Add(this.rbtnPublicNo);
            this.pnlPublic.Dock = DockStyle.Fill;
            this.pnlPublic.Location = new Point(123, 78);
            this.pnlPublic.Margin = new Padding(3, 6, 20, 2);
            this.pnlPublic.Name = "pnlPublic";
            this.pnlPublic.Size = new Size(124, 28);
            this.pnlPublic.TabIndex = 2;
            //
            // rbtnPublicYes
            //
            this.rbtnPublicYes.AutoSize = true;
            this.rbtnPublicYes.Location = new Point(1, 1);
            this.rbtnPublicYes.Margin = new Padding(3, 2, 3, 2);
            this.rbtnPublicYes.Name = "rbtnPublicYes";
            this.rbtnPublicYes.Size = new Size(50, 23);
            this.rbtnPublicYes.TabIndex = 0;
            this.rbtnPublicYes.Text = "Yes";
            this.rbtnPublicYes.CheckedChanged += new EventHandler(this.OnPublicCheckedChanged);
            //
            // rbtnPublicNo
            //
            this.rbtnPublicNo.AutoSize = true;
            this.rbtnPublicNo.Location = new Point(69, 1);
            this.rbtnPublicNo.Margin = new Padding(3, 2, 3, 2);
            this.rbtnPublicNo.Name = "rbtnPublicNo";
            this.rbtnPublicNo.Size = new Size(48, 23);
            this.rbtnPublicNo.TabIndex = 1;
            this.rbtnPublicNo.Text = "No";
            this.rbtnPublicNo.CheckedChanged += new EventHandler(this.OnPublicCheckedChanged);
            //
            // lblMajorRelease
            //
            this.lblMajorRelease.Location = new Point(3, 115);
            this.lblMajorRelease.Margin = new Padding(3, 7, 3, 2);
            this.lblMajorRelease.Name = "lblMajorRelease";
            this.lblMajorRelease.Size = new Size(96, 22);
            this.lblMajorRelease.TabIndex = 0;
            this.lblMajorRelease.Text = "Major Release:";
            //
            // pnlMajorRelease
            //
            this.pnlMajorRelease.Controls.Add(this.rbtnMajorReleaseYes);
            this.pnlMajorRelease.Controls.Add(this.rbtnMajorReleaseNo);
            this.pnlMajorRelease.Dock = DockStyle.Fill;
            this.pnlMajorRelease.Location = new Point(123, 114);
            this.pnlMajorRelease.Margin = new Padding(3, 6, 20, 2);
            this.pnlMajorRelease.Name = "pnlMajorRelease";
            this.pnlMajorRelease.Size = new Size(124, 28);
            this.pnlMajorRelease.TabIndex = 3;
            //
            // rbtnMajorReleaseYes
            //
            this.rbtnMajorReleaseYes.AutoSize = true;
            this.rbtnMajorReleaseYes.Location = new Point(1, 1);
            this.rbtnMajorReleaseYes.Margin = new Padding(3, 2, 3, 2);
            this.rbtnMajorReleaseYes.Name = "rbtnMajorReleaseYes";
            this.rbtnMajorReleaseYes.Size = new Size(50, 23);
            this.rbtnMajorReleaseYes.TabIndex = 0;
            this.rbtnMajorReleaseYes.Text = "Yes";
            this.rbtnMajorReleaseYes.CheckedChanged += new EventHandler(this.OnMajorReleaseCheckedChanged);
            //
            // rbtnMajorReleaseNo
            //
            this.rbtnMajorReleaseNo.AutoSize = true;
            this.rbtnMajorReleaseNo.Location = new Point(69, 1);
            this.rbtnMajorReleaseNo.Margin = new Padding(3, 2, 3, 2);
            this.rbtnMajorReleaseNo.Name = "rbtnMajorReleaseNo";
            this.rbtnMajorReleaseNo.Size = new Size(48, 23);
            this.rbtnMajorReleaseNo.TabIndex = 1;
            this.rbtnMajorReleaseNo.Text = "No";
            this.rbtnMajorReleaseNo.CheckedChanged += new EventHandler(this.OnMajorReleaseCheckedChanged);
            //
            // lblAutoRelease
            //
            this.lblAutoRelease.Location = new Point(3, 151);
            this.lblAutoRelease.Margin = new Padding(3, 7, 3, 2);
            this.lblAutoRelease.Name = "lblAutoRelease";
            this.lblAutoRelease.Size = new Size(92, 22);
            this.lblAutoRelease.TabIndex = 5;
            this.lblAutoRelease.Text = "Auto-Release:";
            //
            // pnlAutoRelease
            //
            this.pnlAutoRelease.Controls.Add(this.rbtnAutoReleaseYes);
            this.pnlAutoRelease.Controls.Add(this.rbtnAutoReleaseNo);
            this.pnlAutoRelease.Dock = DockStyle.Fill;
            this.pnlAutoRelease.Location = new Point(123, 150);
            this.pnlAutoRelease.Margin = new Padding(3, 6, 20, 2);
            this.pnlAutoRelease.Name = "pnlAutoRelease";
            this.pnlAutoRelease.Size = new Size(124, 28);
            this.pnlAutoRelease.TabIndex = 4;
            //
            // rbtnAutoReleaseYes
            //
            this.rbtnAutoReleaseYes.AutoSize = true;
            this.rbtnAutoReleaseYes.Location = new Point(1, 1);
            this.rbtnAutoReleaseYes.Margin = new Padding(3, 2, 3, 2);
            this.rbtnAutoReleaseYes.Name = "rbtnAutoReleaseYes";
            this.rbtnAutoReleaseYes.Size = new Size(50, 23);
            this.rbtnAutoReleaseYes.TabIndex = 0;
            this.rbtnAutoReleaseYes.Text = "Yes";
            this.rbtnAutoReleaseYes.CheckedChanged += new EventHandler(this.OnAutoReleaseCheckedChanged);
            //
            // rbtnAutoReleaseNo
            //
            this.rbtnAutoReleaseNo.AutoSize = true;
            this.rbtnAutoReleaseNo.Location = new Point(69, 1);
            this.rbtnAutoReleaseNo.Margin = new Padding(3, 2, 3, 2);
            this.rbtnAutoReleaseNo.Name = "rbtnAutoReleaseNo";
            this.rbtnAutoReleaseNo.Size = new Size(48, 23);
            this.rbtnAutoReleaseNo.TabIndex = 1;
            this.rbtnAutoReleaseNo.Text = "No";
            this.rbtnAutoReleaseNo.CheckedChanged += new EventHandler(this.OnAutoReleaseCheckedChanged);
            //
            // tlpRight
            //
            this.tlpRight.AutoSize = true;
            this.tlpRight.ColumnCount = 3;
            this.tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 131F));
            this.tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 141F));
            this.tlpRight.Controls.Add(this.lblReleaseUrl, 0, 0);
            this.tlpRight.Controls.Add(this.btnCopyToClipboard2, 2, 1);
            this.tlpRight.Controls.Add(this.lblReleaseUrl2, 0, 1);
            this.tlpRight.Controls.Add(this.tbReleaseUrl, 1, 0);
            this.tlpRight.Controls.Add(this.tbReleaseUrl2, 1, 1);
            this.tlpRight.Controls.Add(this.btnCopyToClipboard, 2, 0);
            this.tlpRight.Controls.Add(this.pnlAutoReleaseProperties, 0, 2);
            this.tlpRight.Dock = DockStyle.Fill;
            this.tlpRight.Location = new Point(287, 0);
            this.tlpRight.Margin = new Padding(0);
            this.tlpRight.Name = "tlpRight";
            this.tlpRight.RowCount = 3;
            this.tlpRight.RowStyles.Add(new RowStyle());
            this.tlpRight.RowStyles.Add(new RowStyle());
            this.tlpRight.RowStyles.Add(new RowStyle());
            this.tlpRight.Size = new Size(513, 305);
            this.tlpRight.TabIndex = 2;
            //
            // lblReleaseUrl
            //
            this.lblReleaseUrl.Location = new Point(3, 7);
            this.lblReleaseUrl.Margin = new Padding(3, 7, 3, 2);
            this.lblReleaseUrl.Name = "lblReleaseUrl";
            this.lblReleaseUrl.Size = new Size(85, 22);
            this.lblReleaseUrl.TabIndex = 0;
            this.lblReleaseUrl.Text = "Release URL:";
            //
            // btnCopyToClipboard2
            //
            this.btnCopyToClipboard2.Dock = DockStyle.Fill;
            this.btnCopyToClipboard2.Location = new Point(375, 36);
            this.btnCopyToClipboard2.Margin = new Padding(3, 2, 3, 2);
            this.btnCopyToClipboard2.Name = "btnCopyToClipboard2";
            this.btnCopyToClipboard2.Size = new Size(135, 30);
            this.btnCopyToClipboard2.TabIndex = 13;
            this.btnCopyToClipboard2.Text = "Copy to Clipboard";
            this.btnCopyToClipboard2.Click += new EventHandler(this.OnCopyToClipboardClick2);
            //
            // lblReleaseUrl2
            //
            this.lblReleaseUrl2.Location = new Point(3, 41);
            this.lblReleaseUrl2.Margin = new Padding(3, 7, 3, 2);
            this.lblReleaseUrl2.Name = "lblReleaseUrl2";
            this.lblReleaseUrl2.Size = new Size(96, 22);
            this.lblReleaseUrl2.TabIndex = 18;
            this.lblReleaseUrl2.Text = "Release URL 2:";
            //
            // tbReleaseUrl
            //
            this.tbReleaseUrl.Dock = DockStyle.Fill;
            this.tbReleaseUrl.Location = new Point(134, 6);
            this.tbReleaseUrl.Margin = new Padding(3, 6, 11, 2);
            this.tbReleaseUrl.Name = "tbReleaseUrl";
            this.tbReleaseUrl.ReadOnly = true;
            this.tbReleaseUrl.Size = new Size(227, 24);
            this.tbReleaseUrl.TabIndex = 10;
            this.tbReleaseUrl.TabStop = false;
            //
            // tbReleaseUrl2
            //
            this.tbReleaseUrl2.Dock = DockStyle.Fill;
            this.tbReleaseUrl2.Location = new Point(134, 40);
            this.tbReleaseUrl2.Margin = new Padding(3, 6, 11, 2);
            this.tbReleaseUrl2.Name = "tbReleaseUrl2";
            this.tbReleaseUrl2.ReadOnly = true;
            this.tbReleaseUrl2.Size = new Size(227, 24);
            this.tbReleaseUrl2.TabIndex = 12;
            this.tbReleaseUrl2.TabStop = false;
            //
            // btnCopyToClipboard
            //
            this.btnCopyToClipboard.Dock = DockStyle.Fill;
            this.btnCopyToClipboard.Location = new Point(375, 2);
            this.btnCopyToClipboard.Margin = new Padding(3, 2, 3, 2);
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.Size = new Size(135, 30);
            this.btnCopyToClipboard.TabIndex = 11;
            this.btnCopyToClipboard.Text = "Copy to Clipboard";
            this.btnCopyToClipboard.Click += new EventHandler(this.OnCopyToClipboardClick);
            //
            // pnlAutoReleaseProperties
            //
            this.pnlAutoReleaseProperties.AutoSize = true;
            this.tlpRight.SetColumnSpan(this.pnlAutoReleaseProperties, 3);
            this.pnlAutoReleaseProperties.Controls.Add(this.tlpAutoRelease);
            this.pnlAutoReleaseProperties.Dock = DockStyle.Fill;
            this.pnlAutoReleaseProperties.Location = new Point(0, 68);
            this.pnlAutoReleaseProperties.Margin = new Padding(0, 0, 3, 0);
            this.pnlAutoReleaseProperties.Name = "pnlAutoReleaseProperties";
            this.pnlAutoReleaseProperties.Padding = new Padding(3, 2, 3, 2);
            this.pnlAutoReleaseProperties.Size = new Size(510, 237);
            this.pnlAutoReleaseProperties.TabIndex = 20;
            this.pnlAutoReleaseProperties.TabStop = false;
            this.pnlAutoReleaseProperties.Text = "Auto Release";
            //
            // tlpAutoRelease
            //
            this.tlpAutoRelease.AutoSize = true;
            this.tlpAutoRelease.ColumnCount = 2;
            this.tlpAutoRelease.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 131F));
            this.tlpAutoRelease.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpAutoRelease.Controls.Add(this.lblSequencing, 0, 4);
            this.tlpAutoRelease.Controls.Add(this.ddlSequencing, 1, 4);
            this.tlpAutoRelease.Controls.Add(this.lblRate, 0, 1);
            this.tlpAutoRelease.Controls.Add(this.pnlPause, 1, 0);
            this.tlpAutoRelease.Controls.Add(this.lblPause, 0, 0);
            this.tlpAutoRelease.Controls.Add(this.pnlRate, 1, 1);
            this.tlpAutoRelease.Controls.Add(this.grpFacility, 1, 5);
            this.tlpAutoRelease.Controls.Add(this.grpOrganization, 1, 6);
            this.tlpAutoRelease.Controls.Add(this.lblMinVersion, 0, 2);
            this.tlpAutoRelease.Controls.Add(this.tbMinVersion, 1, 2);
            this.tlpAutoRelease.Controls.Add(this.tbMaxVersion, 1, 3);
            this.tlpAutoRelease.Controls.Add(this.lblMaxVersion, 0, 3);
            this.tlpAutoRelease.Dock = DockStyle.Fill;
            this.tlpAutoRelease.Location = new Point(3, 21);
            this.tlpAutoRelease.Margin = new Padding(0);
            this.tlpAutoRelease.Name = "tlpAutoRelease";
            this.tlpAutoRelease.RowCount = 7;
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpAutoRelease.RowStyles.Add(new RowStyle());
            this.tlpAutoRelease.RowStyles.Add(new RowStyle());
            this.tlpAutoRelease.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpAutoRelease.Size = new Size(504, 214);
            this.tlpAutoRelease.TabIndex = 0;
            //
            // lblSequencing
            //
            this.lblSequencing.Location = new Point(3, 127);
            this.lblSequencing.Margin = new Padding(3, 7, 3, 2);
            this.lblSequencing.Name = "lblSequencing";
            this.lblSequencing.Size = new Size(82, 22);
            this.lblSequencing.TabIndex = 0;
            this.lblSequencing.Text = "Sequencing:";
            //
            // ddlSequencing
            //
            this.ddlSequencing.AutoSize = false;
            this.ddlSequencing.DataBindings.Add(new Binding("SelectedValue", this.bsClientAppRelease, "SortOrder", true, DataSourceUpdateMode.OnPropertyChanged));
            this.ddlSequencing.DropDownHeight = 107;
            this.ddlSequencing.DropDownStyle = RadDropDownStyle.DropDownList;
            this.ddlSequencing.Location = new Point(134, 126);
            this.ddlSequencing.Margin = new Padding(3, 6, 3, 2);
            this.ddlSequencing.Name = "ddlSequencing";
            this.ddlSequencing.Size = new Size(160, 22);
            this.ddlSequencing.TabIndex = 4;
            this.ddlSequencing.SelectedIndexChanged += new PositionChangedEventHandler(this.OnSequencingIndexChanged);
            this.ddlSequencing.Validating += new CancelEventHandler(this.OnSequencingValidating);
            //
            // lblRate
            //
            this.lblRate.Location = new Point(3, 37);
            this.lblRate.Margin = new Padding(3, 7, 3, 2);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new Size(37, 22);
            this.lblRate.TabIndex = 0;
            this.lblRate.Text = "Rate:";
            //
            // pnlPause
            //
            this.pnlPause.Controls.Add(this.rbtnPauseYes);
            this.pnlPause.Controls.Add(this.rbtnPauseNo);
            this.pnlPause.Location = new Point(134, 6);
            this.pnlPause.Margin = new Padding(3, 6, 20, 2);
            this.pnlPause.Name = "pnlPause";
            this.pnlPause.Size = new Size(123, 20);
            this.pnlPause.TabIndex = 0;
            //
            // rbtnPauseYes
            //
            this.rbtnPauseYes.AutoSize = true;
            this.rbtnPauseYes.Location = new Point(1, 1);
            this.rbtnPauseYes.Margin = new Padding(3, 2, 3, 2);
            this.rbtnPauseYes.Name = "rbtnPauseYes";
            this.rbtnPauseYes.Size = new Size(50, 23);
            this.rbtnPauseYes.TabIndex = 0;
            this.rbtnPauseYes.Text = "Yes";
            this.rbtnPauseYes.CheckedChanged += new EventHandler(this.OnPauseCheckedChanged);
            //
            // rbtnPauseNo
            //
            this.rbtnPauseNo.AutoSize = true;
            this.rbtnPauseNo.Location = new Point(69, 1);
            this.rbtnPauseNo.Margin = new Padding(3, 2, 3, 2);
            this.rbtnPauseNo.Name = "rbtnPauseNo";
            this.rbtnPauseNo.Size = new Size(48, 23);
            this.rbtnPauseNo.TabIndex = 1;
            this.rbtnPauseNo.Text = "No";
            this.rbtnPauseNo.CheckedChanged += new EventHandler(this.OnPauseCheckedChanged);
            //
            // lblPause
            //
            this.lblPause.Location = new Point(3, 7);
            this.lblPause.Margin = new Padding(3, 7, 3, 2);
            this.lblPause.Name = "lblPause";
            this.lblPause.Size = new Size(46, 22);
            this.lblPause.TabIndex = 0;
            this.lblPause.Text = "Pause:";
            //
            // pnlRate
            //
            this.pnlRate.Controls.Add(this.lblRate2);
            this.pnlRate.Controls.Add(this.seRate);
            this.pnlRate.Location = new Point(134, 32);
            this.pnlRate.Margin = new Padding(3, 2, 3, 2);
            this.pnlRate.Name = "pnlRate";
            this.pnlRate.Size = new Size(241, 23);
            this.pnlRate.TabIndex = 1;
            //
            // lblRate2
            //
            this.lblRate2.Location = new Point(99, 5);
            this.lblRate2.Margin = new Padding(3, 2, 3, 2);
            this.lblRate2.Name = "lblRate2";
            this.lblRate2.Size = new Size(135, 22);
            this.lblRate2.TabIndex = 15;
            this.lblRate2.Text = "workstations per day";
            //
            // seRate
            //
            this.seRate.DataBindings.Add(new Binding("Value", this.bsClientAppRelease, "ReleaseRate", true, DataSourceUpdateMode.OnPropertyChanged));
            this.seRate.Location = new Point(0, 2);
            this.seRate.Margin = new Padding(3, 2, 3, 2);
            this.seRate.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.seRate.Name = "seRate";
            this.seRate.Size = new Size(80, 24);
            this.seRate.TabIndex = 1;
            //
            // grpFacility
            //
            this.grpFacility.AccessibleRole = AccessibleRole.Grouping;
            this.grpFacility.Controls.Add(this.seFaciltyBedsCount);
            this.grpFacility.Controls.Add(this.rcbFacilityWith);
            this.grpFacility.HeaderText = "";
            this.grpFacility.Location = new Point(134, 150);
            this.grpFacility.Margin = new Padding(3, 0, 3, 2);
            this.grpFacility.Name = "grpFacility";
            this.grpFacility.Padding = new Padding(3, 18, 3, 2);
            this.grpFacility.Size = new Size(300, 30);
            this.grpFacility.TabIndex = 17;
            this.grpFacility.Visible = false;
            //
            // seFaciltyBedsCount
            //
            this.seFaciltyBedsCount.Location = new Point(171, 4);
            this.seFaciltyBedsCount.Margin = new Padding(3, 2, 3, 2);
            this.seFaciltyBedsCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.seFaciltyBedsCount.Name = "seFaciltyBedsCount";
            this.seFaciltyBedsCount.Size = new Size(51, 24);
            this.seFaciltyBedsCount.TabIndex = 1;
            this.seFaciltyBedsCount.TabStop = false;
            this.seFaciltyBedsCount.ValueChanged += new EventHandler(this.OnBedsCountChanged);
            //
            // rcbFacilityWith
            //
            this.rcbFacilityWith.AutoSize = false;
            this.rcbFacilityWith.Location = new Point(5, 2);
            this.rcbFacilityWith.Margin = new Padding(3, 2, 3, 2);
            this.rcbFacilityWith.Name = "rcbFacilityWith";
            this.rcbFacilityWith.Size = new Size(291, 22);
            this.rcbFacilityWith.TabIndex = 0;
            this.rcbFacilityWith.Text = "Facilities with <                          beds";
            this.rcbFacilityWith.ToggleStateChanged += new StateChangedEventHandler(this.OnFacilityWithCheckedChanged);
            //
            // grpOrganization
            //
            this.grpOrganization.AccessibleRole = AccessibleRole.Grouping;
            this.grpOrganization.Controls.Add(this.seOrganizationFaciltiesCount);
            this.grpOrganization.Controls.Add(this.rcbOrganizationWith);
            this.grpOrganization.HeaderText = "";
            this.grpOrganization.Location = new Point(134, 182);
            this.grpOrganization.Margin = new Padding(3, 0, 3, 2);
            this.grpOrganization.Name = "grpOrganization";
            this.grpOrganization.Padding = new Padding(3, 18, 3, 2);
            this.grpOrganization.Size = new Size(300, 30);
            this.grpOrganization.TabIndex = 16;
            this.grpOrganization.Visible = false;
            //
            // seOrganizationFaciltiesCount
            //
            this.seOrganizationFaciltiesCount.Location = new Point(171, 4);
            this.seOrganizationFaciltiesCount.Margin = new Padding(3, 2, 3, 2);
            this.seOrganizationFaciltiesCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.seOrganizationFaciltiesCount.Name = "seOrganizationFaciltiesCount";
            this.seOrganizationFaciltiesCount.Size = new Size(51, 24);
            this.seOrganizationFaciltiesCount.TabIndex = 1;
            this.seOrganizationFaciltiesCount.TabStop = false;
            this.seOrganizationFaciltiesCount.ValueChanged += new EventHandler(this.OnFacilitiesCountChanged);
            //
            // rcbOrganizationWith
            //
            this.rcbOrganizationWith.AutoSize = false;
            this.rcbOrganizationWith.Location = new Point(5, 2);
            this.rcbOrganizationWith.Margin = new Padding(3, 2, 3, 2);
            this.rcbOrganizationWith.Name = "rcbOrganizationWith";
            this.rcbOrganizationWith.Size = new Size(291, 22);
            this.rcbOrganizationWith.TabIndex = 0;
            this.rcbOrganizationWith.Text = "Organisations with <                 facilities";
            this.rcbOrganizationWith.ToggleStateChanged += new StateChangedEventHandler(this.OnOrganizationWithCheckedChanged);
            //
            // lblMinVersion
            //
            this.lblMinVersion.Location = new Point(3, 66);
            this.lblMinVersion.Margin = new Padding(3, 6, 3, 2);
            this.lblMinVersion.Name = "lblMinVersion";
            this.lblMinVersion.Size = new Size(119, 22);
            this.lblMinVersion.TabIndex = 0;
            this.lblMinVersion.Text = "Minimum Version:";
            //
            // tbMinVersion
            //
            this.tbMinVersion.DataBindings.Add(new Binding("Text", this.bsClientAppRelease, "MinClientVersion", true));
            this.tbMinVersion.Location = new Point(134, 65);
            this.tbMinVersion.Margin = new Padding(3, 5, 8, 2);
            this.tbMinVersion.Name = "tbMinVersion";
            this.tbMinVersion.Size = new Size(120, 24);
            this.tbMinVersion.TabIndex = 2;
            //
            // tbMaxVersion
            //
            this.tbMaxVersion.DataBindings.Add(new Binding("Text", this.bsClientAppRelease, "MaxClientVersion", true));
            this.tbMaxVersion.Location = new Point(134, 95);
            this.tbMaxVersion.Margin = new Padding(3, 5, 8, 2);
            this.tbMaxVersion.Name = "tbMaxVersion";
            this.tbMaxVersion.Size = new Size(120, 24);
            this.tbMaxVersion.TabIndex = 3;
            //
            // lblMaxVersion
            //
            this.lblMaxVersion.Location = new Point(3, 96);
            this.lblMaxVersion.Margin = new Padding(3, 6, 3, 2);
            this.lblMaxVersion.Name = "lblMaxVersion";
            this.lblMaxVersion.Size = new Size(121, 22);
            this.lblMaxVersion.TabIndex = 0;
            this.lblMaxVersion.Text = "Maximum Version:";
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // ReleaseDetails
            //
            this.AccessibleName = "";
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlTop);
            this.Margin = new Padding(3, 2, 3, 2);
            this.Name = "ReleaseDetails";
            this.Size = new Size(800, 601);
            ((ISupportInitialize)(this.pnlTop)).EndInit();
            ((ISupportInitialize)(this.pnlContent)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.tlpContent.ResumeLayout(false);
            this.tlpContent.PerformLayout();
            ((ISupportInitialize)(this.pnlComments)).EndInit();
            this.pnlComments.ResumeLayout(false);
            this.pnlComments.PerformLayout();
            ((ISupportInitialize)(this.tbComments)).EndInit();
            ((ISupportInitialize)(this.bsClientAppRelease)).EndInit();
            ((ISupportInitialize)(this.lblComments)).EndInit();
            ((ISupportInitialize)(this.pnlPublicNo)).EndInit();
            this.pnlPublicNo.ResumeLayout(false);
            this.pnlPublicNo.PerformLayout();
            ((ISupportInitialize)(this.btnEditOrganization)).EndInit();
            ((ISupportInitialize)(this.lblReleaseTo)).EndInit();
            ((ISupportInitialize)(this.gridOrganizationReleases.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.gridOrganizationReleases)).EndInit();
            ((ISupportInitialize)(this.bntAddOrganization)).EndInit();
            this.tlpLeft.ResumeLayout(false);
            this.tlpLeft.PerformLayout();
            ((ISupportInitialize)(this.lblRelease)).EndInit();
            ((ISupportInitialize)(this.tbVersion)).EndInit();
            ((ISupportInitialize)(this.lblStartDate)).EndInit();
            ((ISupportInitialize)(this.dtpStartDate)).EndInit();
            ((ISupportInitialize)(this.lblPublic)).EndInit();
            ((ISupportInitialize)(this.pnlPublic)).EndInit();
            this.pnlPublic.ResumeLayout(false);
            this.pnlPublic.PerformLayout();
            ((ISupportInitialize)(this.lblMajorRelease)).EndInit();
            ((ISupportInitialize)(this.pnlMajorRelease)).EndInit();
            this.pnlMajorRelease.ResumeLayout(false);
            this.pnlMajorRelease.PerformLayout();
            ((ISupportInitialize)(this.lblAutoRelease)).EndInit();
            ((ISupportInitialize)(this.pnlAutoRelease)).EndInit();
            this.pnlAutoRelease.ResumeLayout(false);
            this.pnlAutoRelease.PerformLayout();
            this.tlpRight.ResumeLayout(false);
            this.tlpRight.PerformLayout();
            ((ISupportInitialize)(this.lblReleaseUrl)).EndInit();
            ((ISupportInitialize)(this.btnCopyToClipboard2)).EndInit();
            ((ISupportInitialize)(this.lblReleaseUrl2)).EndInit();
            ((ISupportInitialize)(this.tbReleaseUrl)).EndInit();
            ((ISupportInitialize)(this.tbReleaseUrl2)).EndInit();
            ((ISupportInitialize)(this.btnCopyToClipboard)).EndInit();
            this.pnlAutoReleaseProperties.ResumeLayout(false);
            this.pnlAutoReleaseProperties.PerformLayout();
            this.tlpAutoRelease.ResumeLayout(false);
            this.tlpAutoRelease.PerformLayout();
            ((ISupportInitialize)(this.lblSequencing)).EndInit();
            ((ISupportInitialize)(this.ddlSequencing)).EndInit();
            ((ISupportInitialize)(this.lblRate)).EndInit();
            ((ISupportInitialize)(this.pnlPause)).EndInit();
            this.pnlPause.ResumeLayout(false);
            this.pnlPause.PerformLayout();
            ((ISupportInitialize)(this.lblPause)).EndInit();
            ((ISupportInitialize)(this.pnlRate)).EndInit();
            this.pnlRate.ResumeLayout(false);
            this.pnlRate.PerformLayout();
            ((ISupportInitialize)(this.lblRate2)).EndInit();
            ((ISupportInitialize)(this.seRate)).EndInit();
            ((ISupportInitialize)(this.grpFacility)).EndInit();
            this.grpFacility.ResumeLayout(false);
            this.grpFacility.PerformLayout();
            ((ISupportInitialize)(this.seFaciltyBedsCount)).EndInit();
            ((ISupportInitialize)(this.rcbFacilityWith)).EndInit();
            ((ISupportInitialize)(this.grpOrganization)).EndInit();
            this.grpOrganization.ResumeLayout(false);
            this.grpOrganization.PerformLayout();
            ((ISupportInitialize)(this.seOrganizationFaciltiesCount)).EndInit();
            ((ISupportInitialize)(this.rcbOrganizationWith)).EndInit();
            ((ISupportInitialize)(this.lblMinVersion)).EndInit();
            ((ISupportInitialize)(this.tbMinVersion)).EndInit();
            ((ISupportInitialize)(this.tbMaxVersion)).EndInit();
            ((ISupportInitialize)(this.lblMaxVersion)).EndInit();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
