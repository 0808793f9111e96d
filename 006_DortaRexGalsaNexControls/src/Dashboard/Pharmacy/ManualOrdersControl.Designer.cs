namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    partial class ManualOrdersControl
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
            this.nmolControl = new DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.ManualOrdersListControl();
            this.chkManualPatients = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowCompleted = new Telerik.WinControls.UI.RadCheckBox();
            this.btnFilterList = new Telerik.WinControls.UI.RadButton();
            this.btnChangeStatus = new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkShowNew = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowInWork = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualPatients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompleted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilterList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInWork)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 568);
            this.pnlBottom.Size = new System.Drawing.Size(826, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.nmolControl);
            this.pnlContent.Location = new System.Drawing.Point(0, 60);
            this.pnlContent.Size = new System.Drawing.Size(826, 508);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this.btnChangeStatus);
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.btnFilterList);
            this.pnlTopFilters.Controls.Add(this.chkShowNew);
            this.pnlTopFilters.Controls.Add(this.chkShowInWork);
            this.pnlTopFilters.Controls.Add(this.chkShowCompleted);
            this.pnlTopFilters.Controls.Add(this.chkManualPatients);
            this.pnlTopFilters.Size = new System.Drawing.Size(826, 30);
            // 
            // nmolControl
            // 
            this.nmolControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.nmolControl.DataSource = null;
            this.nmolControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nmolControl.Location = new System.Drawing.Point(0, 0);
            this.nmolControl.Name = "nmolControl";
            this.nmolControl.Size = new System.Drawing.Size(826, 508);
            this.nmolControl.TabIndex = 0;
            // 
            // chkManualPatients
            // 
            this.chkManualPatients.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkManualPatients.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkManualPatients.IsChecked = false;
            this.chkManualPatients.Location = new System.Drawing.Point(251, 6);
            this.chkManualPatients.Name = "chkManualPatients";
            this.chkManualPatients.Size = new System.Drawing.Size(202, 17);
            this.chkManualPatients.TabIndex = 0;
            this.chkManualPatients.Text = "Include Manually-entered Residents";
            this.chkManualPatients.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkManualPatients.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkManualPatients.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkManualPatients.Visible = false;
            this.chkManualPatients.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // chkShowCompleted
            // 
            this.chkShowCompleted.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowCompleted.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowCompleted.IsChecked = false;
            this.chkShowCompleted.Location = new System.Drawing.Point(169, 6);
            this.chkShowCompleted.Name = "chkShowCompleted";
            this.chkShowCompleted.Size = new System.Drawing.Size(76, 17);
            this.chkShowCompleted.TabIndex = 1;
            this.chkShowCompleted.Text = "Completed";
            this.chkShowCompleted.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowCompleted.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowCompleted.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowCompleted.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // btnFilterList
            // 
            this.btnFilterList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFilterList.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnFilterList.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilterList.Location = new System.Drawing.Point(460, 2);
            this.btnFilterList.Name = "btnFilterList";
            this.btnFilterList.Size = new System.Drawing.Size(94, 23);
            this.btnFilterList.TabIndex = 0;
            this.btnFilterList.Text = "Order Types...";
            this.btnFilterList.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFilterList.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnFilterList.Click += new System.EventHandler(this.OnFilterListButtonClick);
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeStatus.Location = new System.Drawing.Point(723, 4);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(99, 23);
            this.btnChangeStatus.TabIndex = 1;
            this.btnChangeStatus.StatusSelected += new DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton.OnStatusSelectedEventHandler(this.btnChangeStatus_StatusSelected);
            this.btnChangeStatus.ClearAllClicked += new System.EventHandler(this.btnChangeStatus_ClearAllClicked);
            this.btnChangeStatus.SelectAllClicked += new System.EventHandler(this.btnChangeStatus_SelectAllClicked);
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDisplay.Location = new System.Drawing.Point(5, 10);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Size = new System.Drawing.Size(42, 13);
            this._lblDisplay.TabIndex = 2;
            this._lblDisplay.Text = "Show:";
            // 
            // chkShowNew
            // 
            this.chkShowNew.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowNew.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowNew.IsChecked = true;
            this.chkShowNew.Location = new System.Drawing.Point(53, 6);
            this.chkShowNew.Name = "chkShowNew";
            this.chkShowNew.Size = new System.Drawing.Size(44, 17);
            this.chkShowNew.TabIndex = 1;
            this.chkShowNew.Text = "New";
            this.chkShowNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowNew.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowNew.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowNew.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // chkShowInWork
            // 
            this.chkShowInWork.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowInWork.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowInWork.IsChecked = true;
            this.chkShowInWork.Location = new System.Drawing.Point(103, 6);
            this.chkShowInWork.Name = "chkShowInWork";
            this.chkShowInWork.Size = new System.Drawing.Size(60, 17);
            this.chkShowInWork.TabIndex = 1;
            this.chkShowInWork.Text = "In Work";
            this.chkShowInWork.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowInWork.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowInWork.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowInWork.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // ManualOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "New Manual Orders";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.LoadAsync = true;
            this.Name = "ManualOrdersControl";
            this.ReportName = "New Manual Orders";
            this.Size = new System.Drawing.Size(826, 568);
            this.TopFilterPanelHeight = 30;
            this.OnPeriodItemChanged += new DortaRex.GalsaNex.Controls.Dashboard.BaseControls.ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkManualPatients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompleted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilterList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInWork)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls.ManualOrdersListControl nmolControl;
        private Telerik.WinControls.UI.RadCheckBox chkShowCompleted;
        private Telerik.WinControls.UI.RadCheckBox chkManualPatients;
        private DortaRex.GalsaNex.Controls.Simple.ChangeStatusButton btnChangeStatus;
        private Telerik.WinControls.UI.RadButton btnFilterList;
        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkShowNew;
        private Telerik.WinControls.UI.RadCheckBox chkShowInWork;
    }
}
