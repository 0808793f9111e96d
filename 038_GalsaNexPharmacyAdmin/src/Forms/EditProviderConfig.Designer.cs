namespace GalsaNexPharmacyAdmin.Forms
{
    partial class EditProviderConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.FormCancelButton = new Telerik.WinControls.UI.RadButton();
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.lstMethods = new System.Windows.Forms.CheckedListBox();
            this.tabNavigation = new System.Windows.Forms.TabControl();
            this.tpMethods = new System.Windows.Forms.TabPage();
            this.tpPatientFields = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.lstPatFields = new System.Windows.Forms.CheckedListBox();
            this.tpOrderFields = new System.Windows.Forms.TabPage();
            this._lblOrderFields = new System.Windows.Forms.Label();
            this.lstOrderFields = new System.Windows.Forms.CheckedListBox();
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            this.tabNavigation.SuspendLayout();
            this.tpMethods.SuspendLayout();
            this.tpPatientFields.SuspendLayout();
            this.tpOrderFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tabNavigation);
            this.contentPanel.Controls.Add(this.FormCancelButton);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Controls.Add(this.pnlConfig);
            this.contentPanel.Size = new System.Drawing.Size(994, 454);
            // 
            // pnlConfig
            // 
            this.pnlConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlConfig.Location = new System.Drawing.Point(234, 3);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(751, 390);
            this.pnlConfig.TabIndex = 0;
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormCancelButton.BackColor = System.Drawing.SystemColors.Window;
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.Location = new System.Drawing.Point(909, 403);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 28);
            this.FormCancelButton.TabIndex = 3;
            this.FormCancelButton.TabStop = false;
            this.FormCancelButton.Text = "Cancel";
            // 
            // FormOkButton
            // 
            this.FormOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormOkButton.BackColor = System.Drawing.SystemColors.Window;
            this.FormOkButton.Location = new System.Drawing.Point(828, 403);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(75, 28);
            this.FormOkButton.TabIndex = 2;
            this.FormOkButton.TabStop = false;
            this.FormOkButton.Text = "OK";
            this.FormOkButton.Click += new System.EventHandler(this.FormOkButton_Click);
            // 
            // lstMethods
            // 
            this.lstMethods.CheckOnClick = true;
            this.lstMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMethods.FormattingEnabled = true;
            this.lstMethods.Location = new System.Drawing.Point(3, 3);
            this.lstMethods.Name = "lstMethods";
            this.lstMethods.Size = new System.Drawing.Size(210, 410);
            this.lstMethods.TabIndex = 4;
            // 
            // tabNavigation
            // 
            this.tabNavigation.Controls.Add(this.tpMethods);
            this.tabNavigation.Controls.Add(this.tpPatientFields);
            this.tabNavigation.Controls.Add(this.tpOrderFields);
            this.tabNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabNavigation.Location = new System.Drawing.Point(8, 0);
            this.tabNavigation.Name = "tabNavigation";
            this.tabNavigation.SelectedIndex = 0;
            this.tabNavigation.Size = new System.Drawing.Size(224, 442);
            this.tabNavigation.TabIndex = 6;
            // 
            // tpMethods
            // 
            this.tpMethods.Controls.Add(this.lstMethods);
            this.tpMethods.Location = new System.Drawing.Point(4, 22);
            this.tpMethods.Name = "tpMethods";
            this.tpMethods.Padding = new System.Windows.Forms.Padding(3);
            this.tpMethods.Size = new System.Drawing.Size(216, 416);
            this.tpMethods.TabIndex = 0;
            this.tpMethods.Text = "Event Types";
            this.tpMethods.UseVisualStyleBackColor = true;
            // 
            // tpPatientFields
            // 
            this.tpPatientFields.Controls.Add(this.label1);
            this.tpPatientFields.Controls.Add(this.lstPatFields);
            this.tpPatientFields.Location = new System.Drawing.Point(4, 22);
            this.tpPatientFields.Name = "tpPatientFields";
            this.tpPatientFields.Padding = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.tpPatientFields.Size = new System.Drawing.Size(216, 382);
            this.tpPatientFields.TabIndex = 1;
            this.tpPatientFields.Text = "Patient Fields";
            this.tpPatientFields.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 43);
            this.label1.TabIndex = 8;
            this.label1.Text = "If 'Pateint Data Changes' is selected, changes for the selected fields will be sent.";
            // 
            // lstPatFields
            // 
            this.lstPatFields.CheckOnClick = true;
            this.lstPatFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPatFields.FormattingEnabled = true;
            this.lstPatFields.Location = new System.Drawing.Point(3, 50);
            this.lstPatFields.Name = "lstPatFields";
            this.lstPatFields.Size = new System.Drawing.Size(210, 329);
            this.lstPatFields.TabIndex = 5;
            // 
            // tpOrderFields
            // 
            this.tpOrderFields.Controls.Add(this._lblOrderFields);
            this.tpOrderFields.Controls.Add(this.lstOrderFields);
            this.tpOrderFields.Location = new System.Drawing.Point(4, 22);
            this.tpOrderFields.Name = "tpOrderFields";
            this.tpOrderFields.Padding = new System.Windows.Forms.Padding(3, 50, 3, 3);
            this.tpOrderFields.Size = new System.Drawing.Size(216, 382);
            this.tpOrderFields.TabIndex = 2;
            this.tpOrderFields.Text = "Order Fields";
            this.tpOrderFields.UseVisualStyleBackColor = true;
            // 
            // _lblOrderFields
            // 
            this._lblOrderFields.Location = new System.Drawing.Point(3, 4);
            this._lblOrderFields.Name = "_lblOrderFields";
            this._lblOrderFields.Size = new System.Drawing.Size(203, 43);
            this._lblOrderFields.TabIndex = 7;
            this._lblOrderFields.Text = "If 'Order Data Changes' is selected, changes for the selected fields will be sent.";
            // 
            // lstOrderFields
            // 
            this.lstOrderFields.CheckOnClick = true;
            this.lstOrderFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstOrderFields.FormattingEnabled = true;
            this.lstOrderFields.Location = new System.Drawing.Point(3, 50);
            this.lstOrderFields.Name = "lstOrderFields";
            this.lstOrderFields.Size = new System.Drawing.Size(210, 329);
            this.lstOrderFields.TabIndex = 6;
            // 
            // EditProviderConfig
            // 
            this.AcceptButton = this.FormOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.FormCancelButton;
            this.Caption = "Upload Interface Configuration";
            this.ClientSize = new System.Drawing.Size(1006, 510);
            this.Name = "EditProviderConfig";
            this.Text = "Upload Interface Configuration";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            this.tabNavigation.ResumeLayout(false);
            this.tpMethods.ResumeLayout(false);
            this.tpPatientFields.ResumeLayout(false);
            this.tpOrderFields.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlConfig;
        private Telerik.WinControls.UI.RadButton FormCancelButton;
        private Telerik.WinControls.UI.RadButton FormOkButton;
        private System.Windows.Forms.CheckedListBox lstMethods;
        private System.Windows.Forms.TabControl tabNavigation;
        private System.Windows.Forms.TabPage tpMethods;
        private System.Windows.Forms.TabPage tpPatientFields;
        private System.Windows.Forms.CheckedListBox lstPatFields;
        private System.Windows.Forms.TabPage tpOrderFields;
        private System.Windows.Forms.Label _lblOrderFields;
        private System.Windows.Forms.CheckedListBox lstOrderFields;
        private System.Windows.Forms.Label label1;
        private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
    }
}
