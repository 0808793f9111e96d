namespace DortaRex.GalsaNex.Controls.Admin
{
    partial class ALCAdmin
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.organizationListPanel = new System.Windows.Forms.Panel();
            this._lblFacilityList = new System.Windows.Forms.Label();
            this.chkIncludeInactiveFacilities = new System.Windows.Forms.CheckBox();
            this.organizationListListBox = new System.Windows.Forms.ListBox();
            this.organizationListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabsPanel = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpProfile = new System.Windows.Forms.TabPage();
            this.alcManagementControl1 = new ALCManagementControl();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.tpResidents = new System.Windows.Forms.TabPage();
            this.alcResidentManagementControl1 = new ALCResidentManagementControl();
            this.organizationListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).BeginInit();
            this.tabsPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpProfile.SuspendLayout();
            this.tpResidents.SuspendLayout();
            this.SuspendLayout();
            // 
            // organizationListPanel
            // 
            this.organizationListPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.organizationListPanel.Controls.Add(this._lblFacilityList);
            this.organizationListPanel.Controls.Add(this.chkIncludeInactiveFacilities);
            this.organizationListPanel.Controls.Add(this.organizationListListBox);
            this.organizationListPanel.Location = new System.Drawing.Point(3, 6);
            this.organizationListPanel.Name = "organizationListPanel";
            this.organizationListPanel.Padding = new System.Windows.Forms.Padding(0, 20, 0, 30);
            this.organizationListPanel.Size = new System.Drawing.Size(177, 535);
            this.organizationListPanel.TabIndex = 0;
            // 
            // _lblFacilityList
            // 
            this._lblFacilityList.AutoSize = true;
            this._lblFacilityList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblFacilityList.Location = new System.Drawing.Point(1, 1);
            this._lblFacilityList.Name = "_lblFacilityList";
            this._lblFacilityList.Size = new System.Drawing.Size(97, 15);
            this._lblFacilityList.TabIndex = 2;
            this._lblFacilityList.Text = "$(Facility) List";
            this._lblFacilityList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkIncludeInactiveFacilities
            // 
            this.chkIncludeInactiveFacilities.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkIncludeInactiveFacilities.Location = new System.Drawing.Point(4, 511);
            this.chkIncludeInactiveFacilities.Name = "chkIncludeInactiveFacilities";
            this.chkIncludeInactiveFacilities.Size = new System.Drawing.Size(144, 17);
            this.chkIncludeInactiveFacilities.TabIndex = 1;
            this.chkIncludeInactiveFacilities.Text = "Display Inactive Facilities";
            this.chkIncludeInactiveFacilities.UseVisualStyleBackColor = true;
            this.chkIncludeInactiveFacilities.CheckedChanged += new System.EventHandler(this.chkIncludeInactiveFacilities_CheckedChanged);
            // 
            // organizationListListBox
            // 
            this.organizationListListBox.DataSource = this.organizationListBindingSource;
            this.organizationListListBox.DisplayMember = "OrganizationName";
            this.organizationListListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.organizationListListBox.Location = new System.Drawing.Point(0, 20);
            this.organizationListListBox.Name = "organizationListListBox";
            this.organizationListListBox.Size = new System.Drawing.Size(177, 485);
            this.organizationListListBox.TabIndex = 0;
            this.organizationListListBox.ValueMember = "OrganizationId";
            this.organizationListListBox.SelectedIndexChanged += new System.EventHandler(this.organizationListListBox_SelectedIndexChanged);
            // 
            // organizationListBindingSource
            // 
            this.organizationListBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.OrganizationInfo);
            // 
            // tabsPanel
            // 
            this.tabsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsPanel.Controls.Add(this.tabControl1);
            this.tabsPanel.Location = new System.Drawing.Point(186, 6);
            this.tabsPanel.Name = "tabsPanel";
            this.tabsPanel.Size = new System.Drawing.Size(593, 535);
            this.tabsPanel.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpProfile);
            this.tabControl1.Controls.Add(this.tpUsers);
            this.tabControl1.Controls.Add(this.tpResidents);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(593, 535);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpProfile
            // 
            this.tpProfile.Controls.Add(this.alcManagementControl1);
            this.tpProfile.Location = new System.Drawing.Point(4, 22);
            this.tpProfile.Name = "tpProfile";
            this.tpProfile.Padding = new System.Windows.Forms.Padding(3);
            this.tpProfile.Size = new System.Drawing.Size(585, 509);
            this.tpProfile.TabIndex = 0;
            this.tpProfile.Text = "Profile";
            this.tpProfile.UseVisualStyleBackColor = true;
            // 
            // alcManagementControl1
            // 
            this.alcManagementControl1.ALC = null;
            this.alcManagementControl1.AutoScroll = true;
            this.alcManagementControl1.AutoSize = true;
            this.alcManagementControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alcManagementControl1.Location = new System.Drawing.Point(3, 3);
            this.alcManagementControl1.Name = "alcManagementControl1";
            this.alcManagementControl1.Pharmacy = null;
            this.alcManagementControl1.RaiseDataChangedEvents = false;
            this.alcManagementControl1.Size = new System.Drawing.Size(579, 503);
            this.alcManagementControl1.TabIndex = 0;
            // 
            // tpUsers
            // 
            this.tpUsers.AutoScroll = true;
            this.tpUsers.Location = new System.Drawing.Point(4, 22);
            this.tpUsers.Name = "tpUsers";
            this.tpUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tpUsers.Size = new System.Drawing.Size(585, 509);
            this.tpUsers.TabIndex = 1;
            this.tpUsers.Text = "Users";
            this.tpUsers.UseVisualStyleBackColor = true;
            // 
            // tpResidents
            // 
            this.tpResidents.Controls.Add(this.alcResidentManagementControl1);
            this.tpResidents.Location = new System.Drawing.Point(4, 22);
            this.tpResidents.Name = "tpResidents";
            this.tpResidents.Padding = new System.Windows.Forms.Padding(3);
            this.tpResidents.Size = new System.Drawing.Size(585, 509);
            this.tpResidents.TabIndex = 2;
            this.tpResidents.Text = "Residents";
            this.tpResidents.UseVisualStyleBackColor = true;
            // 
            // alcResidentManagementControl1
            // 
            this.alcResidentManagementControl1.ALC = null;
            this.alcResidentManagementControl1.AutoScroll = true;
            this.alcResidentManagementControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alcResidentManagementControl1.Enabled = false;
            this.alcResidentManagementControl1.Location = new System.Drawing.Point(3, 3);
            this.alcResidentManagementControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.alcResidentManagementControl1.Name = "alcResidentManagementControl1";
            this.alcResidentManagementControl1.Patient = null;
            this.alcResidentManagementControl1.RaiseDataChangedEvents = false;
            this.alcResidentManagementControl1.Size = new System.Drawing.Size(579, 503);
            this.alcResidentManagementControl1.TabIndex = 0;
            // 
            // ALCAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.organizationListPanel);
            this.Name = "ALCAdmin";
            this.Size = new System.Drawing.Size(782, 541);
            this.organizationListPanel.ResumeLayout(false);
            this.organizationListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.organizationListBindingSource)).EndInit();
            this.tabsPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpProfile.ResumeLayout(false);
            this.tpProfile.PerformLayout();
            this.tpResidents.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel organizationListPanel;
        private System.Windows.Forms.ListBox organizationListListBox;
        private System.Windows.Forms.BindingSource organizationListBindingSource;
        private System.Windows.Forms.Panel tabsPanel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpProfile;
        private System.Windows.Forms.TabPage tpUsers;
        private System.Windows.Forms.TabPage tpResidents;
        private ALCResidentManagementControl alcResidentManagementControl1;
        private System.Windows.Forms.CheckBox chkIncludeInactiveFacilities;
        private System.Windows.Forms.Label _lblFacilityList;
        private ALCManagementControl alcManagementControl1;
    }
}
