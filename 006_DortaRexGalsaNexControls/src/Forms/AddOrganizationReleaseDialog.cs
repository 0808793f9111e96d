/*
 * A dialog that links one organisation, entered by integer ID, to an OrganizationRelease. The
 * release is either a new one built from a ClientAppRelease or one loaded by its Guid. Both public
 * constructors go through Init, which stores the release and the hold source and then binds the
 * entity to the controls. That binding raises the ID box's TextChanged, so lookup and validation
 * already run when the dialog opens. Each ID change resets the form, shows the organisation's name
 * and current version, and checks holds before enabling Save. Save validates again, may switch to
 * an existing release for that organisation, then writes the organisation Guid and notes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Deployment;

using Telerik.WinControls;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Callers read Release after an OK result; it can be a different instance from the one built
    /// or loaded, because CheckValues may replace it.
    /// </summary>
    public class AddOrganizationReleaseDialog : SkinnedFormBase
    {
        /// <summary>
        /// Shown when no organisation is resolved or no release version is found for it.
        /// </summary>
        private static string NO_VERSION_TEXT = "<no version>";
        /// <summary>
        /// Invoked on every ID change, so the hold list is requested again for each lookup.
        /// </summary>
        private Func<IEnumerable<OrganizationHoldInfo>> _getHolds;
        /// <summary>
        /// Maps an integer organisation ID to its info, or null when none exists.
        /// </summary>
        private Func<int, Objects.ReadOnly.OrganizationInfo> _getOrg;
        private OrganizationRelease _release;

        /// <summary>
        /// Both public constructors chain here, so the controls exist before Init binds to them.
        /// </summary>
        private AddOrganizationReleaseDialog()
        {
            InitializeComponent();
        }

        public AddOrganizationReleaseDialog(ClientAppRelease clientRelease, Func<IEnumerable<OrganizationHoldInfo>> getHolds) : this()
        {
            var orgRelease = new OrganizationRelease();
            orgRelease.Init(clientRelease);
            this.Init(release: orgRelease, getHolds: getHolds);
        }

        public AddOrganizationReleaseDialog(Guid orgReleaseId, Func<IEnumerable<OrganizationHoldInfo>> getHolds) : this()
        {
            var orgRelease = OrganizationReleases.Get(orgReleaseId);
            this.Init(release: orgRelease, getHolds: getHolds);
        }

        private void Init(OrganizationRelease release, Func<IEnumerable<OrganizationHoldInfo>> getHolds)
        {
            this._release = release;
            this._getHolds = getHolds;
            // Must be assigned before binding, because the raised TextChanged handler calls
            // _getOrg straight away.
            this._getOrg = id => DataCache.GetOrganization(id);
            BindFromEntityToControls();
        }

        public OrganizationRelease Release
        {
            get { return this._release; }
        }

        private void BindFromEntityToControls()
        {
            this.txtNotes.Text = this._release.Notes;
            // Guid.Empty marks a release with no organisation yet, so the ID box starts blank.
            if (this._release.OrganizationId == Guid.Empty)
            {
                this.txtOrganizationId.Text = null;
            }
            else
            {
                // If the cache has no organisation for that Guid, the ?. yields null and the box
                // stays blank.
                this.ExecuteLongOperation(() => this.txtOrganizationId.Text = DataCache.GetOrganization(_release.OrganizationId)?.OrganizationId.ToString());
            }
            // Raised explicitly so that the lookup, hold check and Save enabling run for the
            // initial value.
            this.txtOrganizationId.RaiseTextChangedEvent();
        }

        private bool CheckValues()
        {
            //  Check org. ID value is valid.
            int orgId;
            // Rejects non-numeric text and zero; "abc" and "0" fail, while "42" goes on to the
            // lookup.
            if (!int.TryParse(this.txtOrganizationId.Text, out orgId) || orgId == 0)
            {
                this.errorProvider.SetError(this.txtOrganizationId, "Organisation identifier must be a decimal integer.");
                return false;
            }
            var orgInfo = _getOrg(orgId);
            if (orgInfo == null)
            {
                this.errorProvider.SetError(this.txtOrganizationId, "Organisation with the entered ID does not exist.");
                return false;
            }
            var organizationGuid = orgInfo.OrganizationGuid;

            //  If an OrganizationRelease already exists for this org. and version, use it.
            var existingOrgRelease = DataCache.GetOrganizationReleases(_release.ClientAppId, orgId: organizationGuid)
                .FirstOrDefault(r => r.OrganizationId == organizationGuid && r != _release);
            // When another release already exists for this organisation and client app, the dialog
            // adopts it rather than keeping a second one. It keeps the client app release being
            // assigned.
            if (existingOrgRelease != null)
            {
                var appReleaseId = _release.ClientAppReleaseId; // capture before replacement
                this._release = existingOrgRelease;
                this._release.ClientAppReleaseId = appReleaseId; // copy back.
            }

            return true;
        }

        /// <summary>
        /// Also called with a null e from the TextChanged handler, so it must not touch e.
        /// </summary>
        private void OnOrganizationIdTextChanging(object sender, TextChangingEventArgs e)
        {
            this.btnSave.Enabled = false;
            this.txtOrganizationName.Text = string.Empty;
            this.txtCurrentVersion.Text = NO_VERSION_TEXT;
            this.errorProvider.SetError(this.txtOrganizationId, null);
        }

        private void OnOrganizationIdTextChanged(object sender, EventArgs e)
        {
            // The reset runs first so no earlier name, version, error or enabled Save carries over
            // to a new ID.
            this.OnOrganizationIdTextChanging(sender, null);
            int organizationId;
            // On a parse failure Save stays disabled, because the reset above left it so.
            if (!int.TryParse(this.txtOrganizationId.Text, out organizationId))
            {
                this.errorProvider.SetError(this.txtOrganizationId, "Organisation identifier must be a decimal integer.");
                return;
            }

            //  Check for organization.
            this.ExecuteLongOperation(() =>
            {
                Objects.ReadOnly.OrganizationInfo info;
                if ((info = this._getOrg(organizationId)) == null)
                {
                    this.errorProvider.SetError(this.txtOrganizationId, "Organisation with the entered ID does not exist.");
                    return;
                }
                this.txtOrganizationName.Text = info.OrganizationName;
                // Takes the first release for this app and organisation; a missing release or
                // version falls back to NO_VERSION_TEXT.
                this.txtCurrentVersion.Text = DataCache.GetOrganizationReleases(_release.ClientAppId, orgId: info.OrganizationGuid)
                    .FirstOrDefault()?.ClientAppRelease?.Version ?? NO_VERSION_TEXT;

                //  Check for hold.
                var org = info;
                // Parents are looked up only when their IDs are present; a null result excludes
                // that parent from hold matching.
                var corporate = org.CorporateOrganizationId.HasValue ? this._getOrg(org.CorporateOrganizationId.Value) : null;
                var pharmacy = org.PharmacyId.HasValue ? this._getOrg(org.PharmacyId.Value) : null;
                // Example: organisation 42 has corporate parent 7, and a non-deleted hold on 7
                // reports IsHoldLessThanVersion for this release's version; that hold blocks 42.
                var hold = _getHolds()
                    .FirstOrDefault(h => !h.IsDeleted && h.IsHoldLessThanVersion(_release.ClientAppRelease.Version) &&
                        (h.OrganizationId == org.OrganizationGuid ||
                        (corporate != null && h.OrganizationId == corporate.OrganizationGuid) ||
                        (pharmacy != null && h.OrganizationId == pharmacy.OrganizationGuid)
                    ));
                // The first non-deleted hold matching the organisation, its corporate parent
                // or its pharmacy that blocks the version of the release being assigned is used.
                if (hold != null && hold.IsHoldLessThanVersion(_release.ClientAppRelease.Version))
                {
                    this.errorProvider.SetError(this.txtOrganizationId, "A hold exists for '" + hold.OrganizationName + "' that prevents this organisation from receiving this release.");
                    return;
                }

                // Save is enabled only here, after the organisation exists and no blocking hold
                // was found.
                this.btnSave.Enabled = true;

            });
        }

        #region Event Handlers

        /// <summary>
        /// Cancel needs no handler: its DialogResult property closes the dialog.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            //  Check for valid input.
            if (!this.CheckValues())
                return;

            //  Set the entity.
            this._release.OrganizationId = _getOrg(int.Parse(this.txtOrganizationId.Text)).OrganizationGuid;
            this._release.Notes = this.txtNotes.Text;

            // Assigning DialogResult closes a modally shown form with OK.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region InitializeComponent

        private IContainer components;
        private Telerik.WinControls.UI.RadLabel lblOrganizationId;
        private Simple.SearchTextBox txtOrganizationId;
        private Telerik.WinControls.UI.RadLabel lblOrganization;
        private Telerik.WinControls.UI.RadTextBox txtOrganizationName;
        private Telerik.WinControls.UI.RadLabel lblCurrentVersion;
        private Telerik.WinControls.UI.RadLabel txtCurrentVersion;
        private Telerik.WinControls.UI.RadLabel lblNotes;
        private Telerik.WinControls.UI.RadTextBox txtNotes;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.FlowLayoutPanel flpBottomButton;
        private System.Windows.Forms.TableLayoutPanel tlpBase;

        /// <summary>
        /// The components container owns the ErrorProvider, so disposing the container releases it
        /// too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the controls out in a three-column, six-row table; label column fixed at 100 and
        /// the buttons on the last row spanning two columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtOrganizationName = new Telerik.WinControls.UI.RadTextBox();
            this.lblOrganization = new Telerik.WinControls.UI.RadLabel();
            this.lblOrganizationId = new Telerik.WinControls.UI.RadLabel();
            this.lblCurrentVersion = new Telerik.WinControls.UI.RadLabel();
            this.txtCurrentVersion = new Telerik.WinControls.UI.RadLabel();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.txtNotes = new Telerik.WinControls.UI.RadTextBox();
            this.lblNotes = new Telerik.WinControls.UI.RadLabel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtOrganizationId = new DortaRex.GalsaNex.Controls.Simple.SearchTextBox();
            this.flpBottomButton = new System.Windows.Forms.FlowLayoutPanel();
            this.tlpBase = new System.Windows.Forms.TableLayoutPanel();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrganization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrganizationId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationId)).BeginInit();
            this.flpBottomButton.SuspendLayout();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tlpBase);
            this.contentPanel.Location = new System.Drawing.Point(8, 50);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(4);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.contentPanel.Size = new System.Drawing.Size(434, 230);
            // 
            // txtOrganizationName
            // 
            this.txtOrganizationName.AutoSize = false;
            this.txtOrganizationName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOrganizationName.Enabled = false;
            this.txtOrganizationName.Location = new System.Drawing.Point(103, 29);
            this.txtOrganizationName.Name = "txtOrganizationName";
            this.txtOrganizationName.ReadOnly = true;
            this.txtOrganizationName.Size = new System.Drawing.Size(289, 20);
            this.txtOrganizationName.TabIndex = 1;
            this.txtOrganizationName.TabStop = false;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = false;
            this.lblOrganization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrganization.Location = new System.Drawing.Point(3, 29);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(94, 20);
            this.lblOrganization.TabIndex = 5;
            this.lblOrganization.Text = "Organisation:";
            this.lblOrganization.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrganizationId
            // 
            this.lblOrganizationId.AutoSize = false;
            this.lblOrganizationId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrganizationId.Location = new System.Drawing.Point(3, 3);
            this.lblOrganizationId.Name = "lblOrganizationId";
            this.lblOrganizationId.Size = new System.Drawing.Size(94, 20);
            this.lblOrganizationId.TabIndex = 3;
            this.lblOrganizationId.Text = "Organisation ID:";
            this.lblOrganizationId.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = false;
            this.lblCurrentVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCurrentVersion.Location = new System.Drawing.Point(3, 55);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(94, 20);
            this.lblCurrentVersion.TabIndex = 5;
            this.lblCurrentVersion.Text = "Current Version:";
            this.lblCurrentVersion.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.AutoSize = false;
            this.txtCurrentVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCurrentVersion.Location = new System.Drawing.Point(103, 55);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.Size = new System.Drawing.Size(289, 20);
            this.txtCurrentVersion.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(159, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(245, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.AcceptsTab = true;
            this.txtNotes.AutoSize = false;
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(103, 81);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.tlpBase.SetRowSpan(this.txtNotes, 2);
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNotes.Size = new System.Drawing.Size(289, 103);
            this.txtNotes.TabIndex = 2;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = false;
            this.lblNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotes.Location = new System.Drawing.Point(3, 81);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(94, 24);
            this.lblNotes.TabIndex = 12;
            this.lblNotes.Text = "Notes:";
            this.lblNotes.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // txtOrganizationId
            // 
            this.txtOrganizationId.Location = new System.Drawing.Point(103, 3);
            this.txtOrganizationId.Name = "txtOrganizationId";
            this.txtOrganizationId.Size = new System.Drawing.Size(200, 20);
            this.txtOrganizationId.TabIndex = 0;
            this.txtOrganizationId.TextChanged += new System.EventHandler(this.OnOrganizationIdTextChanged);
            // 
            // flpBottomButton
            // 
            this.tlpBase.SetColumnSpan(this.flpBottomButton, 2);
            this.flpBottomButton.Controls.Add(this.btnCancel);
            this.flpBottomButton.Controls.Add(this.btnSave);
            this.flpBottomButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottomButton.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottomButton.Location = new System.Drawing.Point(100, 187);
            this.flpBottomButton.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottomButton.Name = "flpBottomButton";
            this.flpBottomButton.Size = new System.Drawing.Size(328, 30);
            this.flpBottomButton.TabIndex = 13;
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 3;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpBase.Controls.Add(this.lblOrganizationId, 0, 0);
            this.tlpBase.Controls.Add(this.txtOrganizationId, 1, 0);
            this.tlpBase.Controls.Add(this.lblOrganization, 0, 1);
            this.tlpBase.Controls.Add(this.txtOrganizationName, 1, 1);
            this.tlpBase.Controls.Add(this.lblCurrentVersion, 0, 2);
            this.tlpBase.Controls.Add(this.txtCurrentVersion, 1, 2);
            this.tlpBase.Controls.Add(this.lblNotes, 0, 3);
            this.tlpBase.Controls.Add(this.txtNotes, 1, 3);
            this.tlpBase.Controls.Add(this.flpBottomButton, 1, 5);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(3, 10);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 6;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpBase.Size = new System.Drawing.Size(428, 217);
            this.tlpBase.TabIndex = 1;
            // 
            // AddOrganizationReleaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Add Organization";
            this.ClientSize = new System.Drawing.Size(450, 300);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "AddOrganizationReleaseDialog";
            this.Padding = new System.Windows.Forms.Padding(8, 2, 8, 20);
            this.Text = "Add Organization";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrganization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrganizationId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrganizationId)).EndInit();
            this.flpBottomButton.ResumeLayout(false);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
