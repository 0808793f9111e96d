namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy {
    partial class ResidentStatusChangesControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.rscControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.ResidentStatusChangesListControl();
            this.chkShowNoted = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowManualResidents = new Telerik.WinControls.UI.RadCheckBox();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkShowNew = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNoted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowManualResidents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(870, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.rscControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 66);
            this.pnlContent.Size = new System.Drawing.Size(870, 334);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.chkShowNew);
            this.pnlTopFilters.Controls.Add(this.chkShowNoted);
            this.pnlTopFilters.Controls.Add(this.chkShowManualResidents);
            this.pnlTopFilters.Size = new System.Drawing.Size(870, 26);
            // 
            // rscControl
            // 
            this.rscControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.rscControl.DataSource = null;
            this.rscControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rscControl.Location = new System.Drawing.Point(0, 0);
            this.rscControl.Name = "rscControl";
            this.rscControl.Size = new System.Drawing.Size(870, 334);
            this.rscControl.TabIndex = 0;
            // 
            // chkShowNoted
            // 
            this.chkShowNoted.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowNoted.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowNoted.IsChecked = true;
            this.chkShowNoted.Location = new System.Drawing.Point(103, 3);
            this.chkShowNoted.Name = "chkShowNoted";
            this.chkShowNoted.Size = new System.Drawing.Size(51, 17);
            this.chkShowNoted.TabIndex = 3;
            this.chkShowNoted.Text = "Noted";
            this.chkShowNoted.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowNoted.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowNoted.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowNoted.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckboxChanged);
            // 
            // chkShowManualResidents
            // 
            this.chkShowManualResidents.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowManualResidents.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowManualResidents.IsChecked = false;
            this.chkShowManualResidents.Location = new System.Drawing.Point(160, 3);
            this.chkShowManualResidents.Name = "chkShowManualResidents";
            this.chkShowManualResidents.Size = new System.Drawing.Size(162, 17);
            this.chkShowManualResidents.TabIndex = 2;
            this.chkShowManualResidents.Text = "Include Manually-entered Residents";
            this.chkShowManualResidents.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowManualResidents.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowManualResidents.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowManualResidents.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckboxChanged);
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisplay.Location = new System.Drawing.Point(5, 7);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Size = new System.Drawing.Size(42, 13);
            this._lblDisplay.TabIndex = 5;
            this._lblDisplay.Text = "Show:";
            // 
            // chkShowNew
            // 
            this.chkShowNew.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowNew.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowNew.IsChecked = true;
            this.chkShowNew.Location = new System.Drawing.Point(53, 3);
            this.chkShowNew.Name = "chkShowNew";
            this.chkShowNew.Size = new System.Drawing.Size(44, 17);
            this.chkShowNew.TabIndex = 4;
            this.chkShowNew.Text = "New";
            this.chkShowNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowNew.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowNew.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowNew.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckboxChanged);
            // 
            // ResidentStatusChangesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Caption = "Resident Admit/Discharge";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.LoadAsync = true;
            this.Name = "ResidentStatusChangesControl";
            this.ReportName = "Resident Admit/Discharge";
            this.Size = new System.Drawing.Size(870, 400);
            this.TopFilterPanelHeight = 26;
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNoted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowManualResidents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.ResidentStatusChangesListControl rscControl;
        private Telerik.WinControls.UI.RadCheckBox chkShowNoted;
        private Telerik.WinControls.UI.RadCheckBox chkShowManualResidents;
        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkShowNew;
    }
}
