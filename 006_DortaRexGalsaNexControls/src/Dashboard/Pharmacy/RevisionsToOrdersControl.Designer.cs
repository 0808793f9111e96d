namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy {
    partial class RevisionsToOrdersControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.rtoControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.RevisionsToOrdersListControl();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.chkShowNew = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowNoted = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNoted)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(824, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.rtoControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 60);
            this.pnlContent.Size = new System.Drawing.Size(824, 340);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.radButton1);
            this.pnlTopFilters.Controls.Add(this.chkShowNew);
            this.pnlTopFilters.Controls.Add(this.chkShowNoted);
            this.pnlTopFilters.Size = new System.Drawing.Size(824, 30);
            // 
            // rtoControl
            // 
            this.rtoControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtoControl.DataSource = null;
            this.rtoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtoControl.Location = new System.Drawing.Point(0, 0);
            this.rtoControl.Name = "rtoControl";
            this.rtoControl.Size = new System.Drawing.Size(824, 340);
            this.rtoControl.TabIndex = 0;
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisplay.Location = new System.Drawing.Point(5, 10);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Size = new System.Drawing.Size(42, 13);
            this._lblDisplay.TabIndex = 8;
            this._lblDisplay.Text = "Show:";
            // 
            // radButton1
            // 
            this.radButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radButton1.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButton1.Location = new System.Drawing.Point(174, 2);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(94, 23);
            this.radButton1.TabIndex = 3;
            this.radButton1.Text = "Change Types...";
            this.radButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radButton1.Click += new System.EventHandler(this.OnFilterListButtonClick);
            // 
            // chkShowNew
            // 
            this.chkShowNew.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowNew.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowNew.IsChecked = true;
            this.chkShowNew.Location = new System.Drawing.Point(53, 6);
            this.chkShowNew.Name = "chkShowNew";
            this.chkShowNew.Size = new System.Drawing.Size(44, 17);
            this.chkShowNew.TabIndex = 7;
            this.chkShowNew.Text = "New";
            this.chkShowNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowNew.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowNew.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowNew.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckboxChanged);
            // 
            // chkShowNoted
            // 
            this.chkShowNoted.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowNoted.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowNoted.IsChecked = false;
            this.chkShowNoted.Location = new System.Drawing.Point(103, 6);
            this.chkShowNoted.Name = "chkShowNoted";
            this.chkShowNoted.Size = new System.Drawing.Size(51, 17);
            this.chkShowNoted.TabIndex = 6;
            this.chkShowNoted.Text = "Noted";
            this.chkShowNoted.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowNoted.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowNoted.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowNoted.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckboxChanged);
            // 
            // RevisionsToOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Caption = "Facility Revisions To Orders";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "RevisionsToOrdersControl";
            this.ReportName = "Revisions To Orders";
            this.Size = new System.Drawing.Size(824, 400);
            this.TopFilterPanelHeight = 30;
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNoted)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.RevisionsToOrdersListControl rtoControl;
        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadButton radButton1;
        private Telerik.WinControls.UI.RadCheckBox chkShowNew;
        private Telerik.WinControls.UI.RadCheckBox chkShowNoted;
    }
}
