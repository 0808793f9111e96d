namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration
{
    partial class FaceSheetContactsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblPersonalContacts = new System.Windows.Forms.Label();
            this.lblCareProviders = new System.Windows.Forms.Label();
            this.lblCompanies = new System.Windows.Forms.Label();
            this.chkPrimaryContact = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOtherPersonalContacts = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPCP = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOtherCareProviders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowCompanies = new Telerik.WinControls.UI.RadCheckBox();
            this.cbDuties = new DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList();
            this.cbRelationship = new DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList();
            this.cbCareProvidersType = new DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList();
            this.cbCompainesType = new DortaRex.GalsaNex.Controls.Simple.CustomCheckedDropDownList();
            this.chkDuties = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRelationship = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCareProvidersType = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCompaniesType = new Telerik.WinControls.UI.RadCheckBox();
            this.flpBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrimaryContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherPersonalContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherCareProviders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompanies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRelationship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCareProvidersType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCompainesType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelationship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCareProvidersType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompaniesType)).BeginInit();
            this.flpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Controls.Add(this.lblPersonalContacts, 0, 0);
            this.tlpMain.Controls.Add(this.lblCareProviders, 0, 5);
            this.tlpMain.Controls.Add(this.lblCompanies, 0, 9);
            this.tlpMain.Controls.Add(this.chkPrimaryContact, 1, 1);
            this.tlpMain.Controls.Add(this.chkOtherPersonalContacts, 1, 2);
            this.tlpMain.Controls.Add(this.chkPCP, 1, 6);
            this.tlpMain.Controls.Add(this.chkOtherCareProviders, 1, 7);
            this.tlpMain.Controls.Add(this.chkShowCompanies, 1, 10);
            this.tlpMain.Controls.Add(this.cbDuties, 3, 3);
            this.tlpMain.Controls.Add(this.cbRelationship, 3, 4);
            this.tlpMain.Controls.Add(this.cbCareProvidersType, 3, 8);
            this.tlpMain.Controls.Add(this.cbCompainesType, 3, 11);
            this.tlpMain.Controls.Add(this.chkDuties, 2, 3);
            this.tlpMain.Controls.Add(this.chkRelationship, 2, 4);
            this.tlpMain.Controls.Add(this.chkCareProvidersType, 2, 8);
            this.tlpMain.Controls.Add(this.chkCompaniesType, 2, 11);
            this.tlpMain.Controls.Add(this.flpBottom, 0, 13);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 14;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.Size = new System.Drawing.Size(662, 396);
            this.tlpMain.TabIndex = 0;
            // 
            // lblPersonalContacts
            // 
            this.lblPersonalContacts.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblPersonalContacts, 4);
            this.lblPersonalContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPersonalContacts.Location = new System.Drawing.Point(3, 0);
            this.lblPersonalContacts.Name = "lblPersonalContacts";
            this.lblPersonalContacts.Size = new System.Drawing.Size(189, 25);
            this.lblPersonalContacts.TabIndex = 0;
            this.lblPersonalContacts.Text = "Personal Contacts";
            // 
            // lblCareProviders
            // 
            this.lblCareProviders.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblCareProviders, 4);
            this.lblCareProviders.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCareProviders.Location = new System.Drawing.Point(3, 130);
            this.lblCareProviders.Name = "lblCareProviders";
            this.lblCareProviders.Size = new System.Drawing.Size(200, 30);
            this.lblCareProviders.TabIndex = 1;
            this.lblCareProviders.Text = "Care Providers";
            // 
            // lblCompanies
            // 
            this.lblCompanies.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lblCompanies, 3);
            this.lblCompanies.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCompanies.Location = new System.Drawing.Point(3, 234);
            this.lblCompanies.Name = "lblCompanies";
            this.lblCompanies.Size = new System.Drawing.Size(121, 25);
            this.lblCompanies.TabIndex = 2;
            this.lblCompanies.Text = "Companies";
            // 
            // chkPrimaryContact
            // 
            this.tlpMain.SetColumnSpan(this.chkPrimaryContact, 2);
            this.chkPrimaryContact.Location = new System.Drawing.Point(28, 33);
            this.chkPrimaryContact.Name = "chkPrimaryContact";
            this.chkPrimaryContact.Size = new System.Drawing.Size(100, 18);
            this.chkPrimaryContact.TabIndex = 3;
            this.chkPrimaryContact.Text = "Primary Contact";
            // 
            // chkOtherPersonalContacts
            // 
            this.tlpMain.SetColumnSpan(this.chkOtherPersonalContacts, 2);
            this.chkOtherPersonalContacts.Location = new System.Drawing.Point(28, 57);
            this.chkOtherPersonalContacts.Name = "chkOtherPersonalContacts";
            this.chkOtherPersonalContacts.Size = new System.Drawing.Size(141, 18);
            this.chkOtherPersonalContacts.TabIndex = 4;
            this.chkOtherPersonalContacts.Text = "Other Personal Contacts";
            // 
            // chkPCP
            // 
            this.tlpMain.SetColumnSpan(this.chkPCP, 2);
            this.chkPCP.Location = new System.Drawing.Point(28, 163);
            this.chkPCP.Name = "chkPCP";
            this.chkPCP.Size = new System.Drawing.Size(40, 18);
            this.chkPCP.TabIndex = 5;
            this.chkPCP.Text = "PCP";
            // 
            // chkOtherCareProviders
            // 
            this.tlpMain.SetColumnSpan(this.chkOtherCareProviders, 2);
            this.chkOtherCareProviders.Location = new System.Drawing.Point(28, 187);
            this.chkOtherCareProviders.Name = "chkOtherCareProviders";
            this.chkOtherCareProviders.Size = new System.Drawing.Size(124, 18);
            this.chkOtherCareProviders.TabIndex = 6;
            this.chkOtherCareProviders.Text = "Other Care Providers";
            // 
            // chkShowCompanies
            // 
            this.tlpMain.SetColumnSpan(this.chkShowCompanies, 2);
            this.chkShowCompanies.Location = new System.Drawing.Point(28, 267);
            this.chkShowCompanies.Name = "chkShowCompanies";
            this.chkShowCompanies.Size = new System.Drawing.Size(106, 18);
            this.chkShowCompanies.TabIndex = 7;
            this.chkShowCompanies.Text = "Show Companies";
            // 
            // cbDuties
            // 
            this.cbDuties.AutoSizeItems = true;
            this.cbDuties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDuties.Location = new System.Drawing.Point(145, 81);
            this.cbDuties.Multiline = true;
            this.cbDuties.Name = "cbDuties";
            this.cbDuties.Size = new System.Drawing.Size(494, 20);
            this.cbDuties.TabIndex = 8;
            // 
            // cbRelationship
            // 
            this.cbRelationship.AutoSizeItems = true;
            this.cbRelationship.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRelationship.Location = new System.Drawing.Point(145, 107);
            this.cbRelationship.Multiline = true;
            this.cbRelationship.Name = "cbRelationship";
            this.cbRelationship.Size = new System.Drawing.Size(494, 20);
            this.cbRelationship.TabIndex = 9;
            // 
            // cbCareProvidersType
            // 
            this.cbCareProvidersType.AutoSizeItems = true;
            this.cbCareProvidersType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCareProvidersType.Location = new System.Drawing.Point(145, 211);
            this.cbCareProvidersType.Multiline = true;
            this.cbCareProvidersType.Name = "cbCareProvidersType";
            this.cbCareProvidersType.Size = new System.Drawing.Size(494, 20);
            this.cbCareProvidersType.TabIndex = 10;
            // 
            // cbCompainesType
            // 
            this.cbCompainesType.AutoSizeItems = true;
            this.cbCompainesType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCompainesType.Location = new System.Drawing.Point(145, 291);
            this.cbCompainesType.Multiline = true;
            this.cbCompainesType.Name = "cbCompainesType";
            this.cbCompainesType.Size = new System.Drawing.Size(494, 20);
            this.cbCompainesType.TabIndex = 11;
            // 
            // chkDuties
            // 
            this.chkDuties.Location = new System.Drawing.Point(51, 82);
            this.chkDuties.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkDuties.Name = "chkDuties";
            this.chkDuties.Size = new System.Drawing.Size(54, 18);
            this.chkDuties.TabIndex = 12;
            this.chkDuties.Text = "Duties:";
            this.chkDuties.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkDuties_ToggleStateChanged);
            // 
            // chkRelationship
            // 
            this.chkRelationship.Location = new System.Drawing.Point(51, 108);
            this.chkRelationship.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkRelationship.Name = "chkRelationship";
            this.chkRelationship.Size = new System.Drawing.Size(84, 18);
            this.chkRelationship.TabIndex = 13;
            this.chkRelationship.Text = "Relationship:";
            this.chkRelationship.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkRelationship_ToggleStateChanged);
            // 
            // chkCareProvidersType
            // 
            this.chkCareProvidersType.Location = new System.Drawing.Point(51, 212);
            this.chkCareProvidersType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkCareProvidersType.Name = "chkCareProvidersType";
            this.chkCareProvidersType.Size = new System.Drawing.Size(47, 18);
            this.chkCareProvidersType.TabIndex = 14;
            this.chkCareProvidersType.Text = "Type:";
            this.chkCareProvidersType.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkCareProvidersType_ToggleStateChanged);
            // 
            // chkCompaniesType
            // 
            this.chkCompaniesType.Location = new System.Drawing.Point(51, 292);
            this.chkCompaniesType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkCompaniesType.Name = "chkCompaniesType";
            this.chkCompaniesType.Size = new System.Drawing.Size(47, 18);
            this.chkCompaniesType.TabIndex = 15;
            this.chkCompaniesType.Text = "Type:";
            this.chkCompaniesType.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkCompaniesType_ToggleStateChanged);
            // 
            // flpBottom
            // 
            this.tlpMain.SetColumnSpan(this.flpBottom, 5);
            this.flpBottom.Controls.Add(this.btnCancel);
            this.flpBottom.Controls.Add(this.btnSave);
            this.flpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpBottom.Location = new System.Drawing.Point(0, 366);
            this.flpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.flpBottom.Name = "flpBottom";
            this.flpBottom.Size = new System.Drawing.Size(662, 30);
            this.flpBottom.TabIndex = 16;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(549, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(433, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FaceSheetContactsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FaceSheetContactsControl";
            this.Size = new System.Drawing.Size(662, 396);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrimaryContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherPersonalContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOtherCareProviders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompanies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRelationship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCareProvidersType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCompainesType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDuties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRelationship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCareProvidersType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompaniesType)).EndInit();
            this.flpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblPersonalContacts;
        private System.Windows.Forms.Label lblCareProviders;
        private System.Windows.Forms.Label lblCompanies;
        private Telerik.WinControls.UI.RadCheckBox chkPrimaryContact;
        private Telerik.WinControls.UI.RadCheckBox chkOtherPersonalContacts;
        private Telerik.WinControls.UI.RadCheckBox chkPCP;
        private Telerik.WinControls.UI.RadCheckBox chkOtherCareProviders;
        private Telerik.WinControls.UI.RadCheckBox chkShowCompanies;
        private Simple.CustomCheckedDropDownList cbDuties;
        private Simple.CustomCheckedDropDownList cbRelationship;
        private Simple.CustomCheckedDropDownList cbCareProvidersType;
        private Simple.CustomCheckedDropDownList cbCompainesType;
        private Telerik.WinControls.UI.RadCheckBox chkDuties;
        private Telerik.WinControls.UI.RadCheckBox chkRelationship;
        private Telerik.WinControls.UI.RadCheckBox chkCareProvidersType;
        private Telerik.WinControls.UI.RadCheckBox chkCompaniesType;
        private System.Windows.Forms.FlowLayoutPanel flpBottom;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
    }
}
