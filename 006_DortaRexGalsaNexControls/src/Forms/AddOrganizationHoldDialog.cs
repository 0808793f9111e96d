/*
 * Edits an OrganizationHold that the caller passes in and reads back through Hold. The constructor
 * fills the release list with the releases that are not deleted, selects the hold's release, and
 * shows the organisation's numeric ID. On OK the typed ID is resolved through DataCache and
 * checked against the other holds. Only when every check passes are the organisation, release and
 * notes written to the hold and the dialog closed with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business.Deployment;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Holds an organisation at one release of the program: the organisation by its ID (one hold
    /// per organisation), the release it stays on, and notes. OK writes them to the hold.
    /// </summary>
    public class AddOrganizationHoldDialog : SkinnedFormBase
    {
        /// <summary>
        /// Used only to stop a second live hold on the same organisation; a null list becomes
        /// empty.
        /// </summary>
        private readonly IEnumerable<OrganizationHoldInfo> _holds;
        private Label lblOrganization;
        private TextBox txtOrganizationId;
        private Label lblRelease;
        private ComboBox cboRelease;
        private Label lblNotes;
        private TextBox txtNotes;
        private RadButton btnOK;
        private RadButton btnCancel;

        public AddOrganizationHoldDialog(Func<IEnumerable<ClientAppRelease>> getReleases, IEnumerable<OrganizationHoldInfo> holds, OrganizationHold hold)
        {
            InitializeComponent();
            _holds = holds ?? Enumerable.Empty<OrganizationHoldInfo>();
            Hold = hold;
            cboRelease.DisplayMember = "Version";
            // A List, so the next line can cast DataSource back and search it.
            cboRelease.DataSource = getReleases().Where(r => !r.IsDeleted).ToList();
            // A deleted or unknown release matches nothing, which leaves no selection, so OK asks
            // for one.
            cboRelease.SelectedItem = ((List<ClientAppRelease>)cboRelease.DataSource).FirstOrDefault(r => r.Id == hold.ClientAppReleaseId);
            // Guid.Empty marks a new hold and leaves the box blank. An organisation missing from
            // the cache also gives blank text.
            txtOrganizationId.Text = hold.OrganizationId == Guid.Empty ? "" : DataCache.GetOrganization(hold.OrganizationId)?.OrganizationId.ToString();
            txtNotes.Text = hold.Notes;
        }

        public OrganizationHold Hold { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries no DialogResult. Clearing it here keeps the dialog open on every error
            // path, and only the last line closes it.
            DialogResult = DialogResult.None;
            int orgId;
            // Text that is not an integer gives no organisation, so the first check fails.
            var organization = int.TryParse(txtOrganizationId.Text, out orgId) ? DataCache.GetOrganization(orgId) : null;
            var release = cboRelease.SelectedItem as ClientAppRelease;
            string error = null;
            // Checks run in order and only the first failure is shown. Skipping the hold with this
            // one's Id lets an existing hold be saved with its own organisation. A live hold
            // elsewhere on that organisation gives "already held".
            if (organization == null)
            {
                error = "There is no organisation with this ID.";
            }
            else if (_holds.Any(h => !h.IsDeleted && h.OrganizationId == organization.OrganizationGuid && h.Id != Hold.Id))
            {
                error = "This organisation is already held.";
            }
            else if (release == null)
            {
                error = "Please select the release.";
            }
            if (error != null)
            {
                MessageBoxOK.ShowMessageBox("Organisation Hold", error, this, MessageBoxIcon.Warning);
                return;
            }

            Hold.OrganizationId = organization.OrganizationGuid;
            Hold.ClientAppReleaseId = release.Id;
            Hold.Notes = txtNotes.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblOrganization = new System.Windows.Forms.Label();
            this.txtOrganizationId = new System.Windows.Forms.TextBox();
            this.lblRelease = new System.Windows.Forms.Label();
            this.cboRelease = new System.Windows.Forms.ComboBox();
            this.lblNotes = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOrganization
            // 
            this.lblOrganization.Location = new System.Drawing.Point(12, 14);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(100, 20);
            this.lblOrganization.Text = "Organisation ID:";
            // 
            // txtOrganizationId
            // 
            this.txtOrganizationId.Location = new System.Drawing.Point(116, 12);
            this.txtOrganizationId.Name = "txtOrganizationId";
            this.txtOrganizationId.Size = new System.Drawing.Size(100, 20);
            this.txtOrganizationId.TabIndex = 0;
            // 
            // lblRelease
            // 
            this.lblRelease.Location = new System.Drawing.Point(12, 44);
            this.lblRelease.Name = "lblRelease";
            this.lblRelease.Size = new System.Drawing.Size(100, 20);
            this.lblRelease.Text = "Hold at release:";
            // 
            // cboRelease
            // 
            this.cboRelease.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRelease.Location = new System.Drawing.Point(116, 42);
            this.cboRelease.Name = "cboRelease";
            this.cboRelease.Size = new System.Drawing.Size(160, 21);
            this.cboRelease.TabIndex = 1;
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(12, 74);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(100, 20);
            this.lblNotes.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(116, 72);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(260, 60);
            this.txtNotes.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 144);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(301, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblOrganization);
            this.contentPanel.Controls.Add(this.txtOrganizationId);
            this.contentPanel.Controls.Add(this.lblRelease);
            this.contentPanel.Controls.Add(this.cboRelease);
            this.contentPanel.Controls.Add(this.lblNotes);
            this.contentPanel.Controls.Add(this.txtNotes);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Controls.Add(this.btnCancel);
            // 
            // AddOrganizationHoldDialog
            // 
            this.CancelButton = this.btnCancel;
            this.Caption = "Organisation Hold";
            this.ClientSize = new System.Drawing.Size(398, 230);
            this.Name = "AddOrganizationHoldDialog";
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
