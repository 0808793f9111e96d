namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    partial class RequestsReceivedControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.rrControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.RequestsReceivedListControl();
            this.btnChangeStatus = new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkShowFilled = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowFilled)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(658, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.rrControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 70);
            this.pnlContent.Size = new System.Drawing.Size(658, 330);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.chkShowFilled);
            this.pnlTopFilters.Controls.Add(this.btnChangeStatus);
            this.pnlTopFilters.Size = new System.Drawing.Size(658, 30);
            // 
            // rrControl
            // 
            this.rrControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.rrControl.DataSource = null;
            this.rrControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rrControl.Location = new System.Drawing.Point(0, 0);
            this.rrControl.Name = "rrControl";
            this.rrControl.Size = new System.Drawing.Size(658, 330);
            this.rrControl.TabIndex = 0;
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeStatus.Location = new System.Drawing.Point(554, 3);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(99, 23);
            this.btnChangeStatus.TabIndex = 2;
            this.btnChangeStatus.StatusSelected += new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton.OnStatusSelectedEventHandler(this.btnChangeStatus_StatusSelected);
            this.btnChangeStatus.ClearAllClicked += new System.EventHandler(this.btnChangeStatus_ClearAllClicked);
            this.btnChangeStatus.SelectAllClicked += new System.EventHandler(this.btnChangeStatus_SelectAllClicked);
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisplay.Location = new System.Drawing.Point(5, 11);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Size = new System.Drawing.Size(42, 13);
            this._lblDisplay.TabIndex = 5;
            this._lblDisplay.Text = "Show:";
            // 
            // chkShowFilled
            // 
            this.chkShowFilled.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowFilled.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowFilled.IsChecked = false;
            this.chkShowFilled.Location = new System.Drawing.Point(53, 7);
            this.chkShowFilled.Name = "chkShowFilled";
            this.chkShowFilled.Size = new System.Drawing.Size(127, 17);
            this.chkShowFilled.TabIndex = 4;
            this.chkShowFilled.Text = "Filled/Rejected Items";
            this.chkShowFilled.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowFilled.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowFilled.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowFilled.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkShowFilled_ToggleStateChanged);
            // 
            // RequestsReceivedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Order Requests";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.LoadAsync = true;
            this.Name = "ReordersReceivedControl";
            this.ReportName = "Order Requests";
            this.Size = new System.Drawing.Size(658, 400);
            this.TopFilterPanelHeight = 30;
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowFilled)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.RequestsReceivedListControl rrControl;
        private DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton btnChangeStatus;
        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkShowFilled;
    }
}
