using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    /// <summary>
    /// Dashboard panel of the pharmacy's red-flagged orders, of the selected facility or of all
    /// of them: the current ones, and the discontinued ones when that box is ticked.
    /// </summary>
    public class FlaggedOrdersControl : BaseDashboardControl
    {
        private System.ComponentModel.IContainer components = null;
        private FlaggedOrdersListControl folControl;
        private Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkShowCurrent;
        private Telerik.WinControls.UI.RadCheckBox chkShowDiscontinued;

        public FlaggedOrdersControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return folControl.Grid; }
        }

        public override object GetDataMeasure()
        {
            return folControl.DataSource?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            folControl.DataSource = (FlaggedOrdersList)newData;
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            return GetMultServerData<FlaggedOrdersList, FlaggedOrderInfo>(() =>
                CartGuid == System.Guid.Empty
                    ? FlaggedOrdersList.Get(Organization.OrganizationId, chkShowCurrent.IsChecked, chkShowDiscontinued.IsChecked)
                    : FlaggedOrdersList.Get(CartGuid, chkShowCurrent.IsChecked, chkShowDiscontinued.IsChecked));
        }

        private void OnFilterCheckBoxChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                ReloadData();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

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
            this.folControl = new FlaggedOrdersListControl();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkShowCurrent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowDiscontinued = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.folControl);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Controls.Add(this.chkShowDiscontinued);
            this.pnlTopFilters.Controls.Add(this.chkShowCurrent);
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Size = new System.Drawing.Size(824, 30);
            // 
            // folControl
            // 
            this.folControl.DataSource = null;
            this.folControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folControl.Name = "folControl";
            this.folControl.TabIndex = 0;
            // 
            // _lblDisplay
            // 
            this._lblDisplay.AutoSize = true;
            this._lblDisplay.Location = new System.Drawing.Point(5, 10);
            this._lblDisplay.Name = "_lblDisplay";
            this._lblDisplay.Text = "Show:";
            // 
            // chkShowCurrent
            // 
            this.chkShowCurrent.Location = new System.Drawing.Point(53, 6);
            this.chkShowCurrent.Name = "chkShowCurrent";
            this.chkShowCurrent.Size = new System.Drawing.Size(60, 17);
            this.chkShowCurrent.Text = "Current";
            this.chkShowCurrent.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowCurrent.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // chkShowDiscontinued
            // 
            this.chkShowDiscontinued.Location = new System.Drawing.Point(120, 6);
            this.chkShowDiscontinued.Name = "chkShowDiscontinued";
            this.chkShowDiscontinued.Size = new System.Drawing.Size(90, 17);
            this.chkShowDiscontinued.Text = "Discontinued";
            this.chkShowDiscontinued.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowDiscontinued.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // FlaggedOrdersControl
            // 
            this.Caption = "Flagged Orders";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.IsSimpleCaption = true;
            this.Name = "FlaggedOrdersControl";
            this.ReportName = "Flagged Orders";
            this.Size = new System.Drawing.Size(824, 400);
            this.TopFilterPanelHeight = 30;
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
