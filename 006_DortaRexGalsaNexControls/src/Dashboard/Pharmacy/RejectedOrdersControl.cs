/*
 * Shows a dashboard panel of rejected orders for the current organization and cart, filtered by
 * period and by three workflow-status checkboxes. It also lets the user move checked orders to a
 * new status. The shared state is the selected interval, the checkbox states and each order's
 * IsChecked flag: GetData reads the first two, and the status-button handlers read or write the
 * third. Every period change, checkbox toggle or status change ends in ReloadData, which calls
 * GetData, puts the result in the list control and refreshes the count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Controls.Forms;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    public class RejectedOrdersControl : BaseDashboardControl
    {
        /// <summary>
        /// Until the first period change this holds the enum's default value, which is not
        /// necessarily Today.
        /// </summary>
        PeriodComboBoxItem.PeriodInterval _selectedInverval;

        private System.ComponentModel.IContainer components = null;
        private RejectedOrdersListControl rtoControl;
        private System.Windows.Forms.Label _lblDisplay;
        private Telerik.WinControls.UI.RadCheckBox chkShowNew;
        private ChangeStatusButton btnChangeStatus;
        private Telerik.WinControls.UI.RadCheckBox chkShowInWork;
        private Telerik.WinControls.UI.RadCheckBox chkShowCompleted;

        public RejectedOrdersControl()
        {
            InitializeComponent();

            // Pins the button 6 pixels from its parent's right edge; with the designer's 824-wide
            // filter panel and the 99-wide button, Left becomes 824 - 99 - 6 = 719.
            this.btnChangeStatus.Left =  this.btnChangeStatus.Parent.Width - this.btnChangeStatus.Width - 6;
            // Each item pairs a WorkflowStatus value with its label; the chosen value comes back
            // as enumValue in btnChangeStatus_StatusSelected.
            this.btnChangeStatus.AddItem<WorkflowStatus>(WorkflowStatus.New, "New", null);
            this.btnChangeStatus.AddItem<WorkflowStatus>(WorkflowStatus.InWork, "In Work", null);
            this.btnChangeStatus.AddItem<WorkflowStatus>(WorkflowStatus.Completed, "Completed", null);
        }

        public override object Grid
        {
            get { return this.rtoControl.Grid; }
        }

        protected override IComboBoxData GetPeriodData()
        {
            List<IComboBoxItem> items = new List<IComboBoxItem>()
            {
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Today),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Yesterday),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last3Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last7Days),
                new PeriodComboBoxItem(PeriodComboBoxItem.PeriodInterval.Last30Days),
            };

            PeriodComdoBoxData data = new PeriodComdoBoxData(items);

            return data;
        }

        public override object GetDataMeasure()
        {
            var dataSource = this.rtoControl.DataSource;

            return dataSource != null ? dataSource.Count : 0;
        }

        protected override object GetDefaultPeriodValue()
        {
            return PeriodComboBoxItem.PeriodInterval.Today;
        }

        public override void ReloadData()
        {
            // Fetches with the current period and checkbox filters, then passes the result to the
            // overload below.
            this.ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            this.rtoControl.DataSource = (RejectedOrdersList)newData;
            UpdateDataMeasure();
        }
     
        public override object GetData()
        {
            // Get Dates
            DateTime startDate;
            DateTime endDate;
            // The dates are computed before the lambda and captured by it, so the lambda uses the
            // range fixed at this moment.
            PeriodComboBoxItem.GetDatesForPeriod(_selectedInverval, out startDate, out endDate);
       
            return GetMultServerData<RejectedOrdersList, RejectedOrderInfo>(() => {

                // Each flag is the inverse of its Show checkbox. With the default states (New and
                // In Work checked, Completed unchecked), the call passes true, false, false, in
                // the order Completed, New, In Work.
                var list = RejectedOrdersList.Get(Organization.OrganizationId, this.CartGuid, startDate, endDate
                    , !this.chkShowCompleted.IsChecked
                    , !this.chkShowNew.IsChecked
                    , !this.chkShowInWork.IsChecked);
                    return list;
                
            });
        }

        private void PeriodItemChanged(object selectedItemTag)
        {
            PeriodComboBoxItem.PeriodInterval selInterval = (PeriodComboBoxItem.PeriodInterval)selectedItemTag;
            BindExceptionData(selInterval);
        }

        private void BindExceptionData(PeriodComboBoxItem.PeriodInterval selectedInterval)
        {
            // Stored first because GetData reads this field, not the argument.
            this._selectedInverval = selectedInterval;
            ReloadData();
        }

        /// <summary>
        /// Collects the rows whose IsChecked flag is set; returns an empty list when nothing is
        /// loaded.
        /// </summary>
        private IList<RejectedOrderInfo> GetSelectedOrders()
        {
            List<RejectedOrderInfo> controls = new List<RejectedOrderInfo>();
            var dataSource = rtoControl.DataSource;

            if (dataSource != null)
            {
                foreach (var order in dataSource)
                {
                    if (order.IsChecked)
                    {
                        controls.Add(order);
                    }
                }
            }
            return controls;
        }

        /// <summary>
        /// Shared by all three filter checkboxes. The finally restores the cursor even if the
        /// reload throws, and the exception is not caught here.
        /// </summary>
        private void OnFilterCheckBoxChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ReloadData();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnChangeStatus_StatusSelected(ChangeStatusButton sender, object enumValue, string displayName)
        { 
            try 
            { 
                this.Cursor = Cursors.WaitCursor;
                WorkflowStatus flow = (WorkflowStatus)enumValue;

                var selectedControls = GetSelectedOrders();
                // Orders are updated one at a time. If SetNewStatus throws midway, earlier orders
                // keep their new status, the reload is skipped and the error goes to the dialog.
                foreach (var item in selectedControls)
                {
                    item.SetNewStatus(flow);
                }

                // Refetches so the rows reflect the new statuses and the current status filters.
                this.ReloadData(); 
            }
            catch (Exception ex) 
            {
                ExceptionDialog.DisplayException(ex, this.ParentForm);
            }
            finally  
            { 
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clears every row's check flag, then assigns the same list back so the DataSource setter
        /// runs again; no data is refetched.
        /// </summary>
        private void btnChangeStatus_ClearAllClicked(object sender, EventArgs e)
        {
            if (rtoControl.DataSource == null) return;

            foreach (var order in rtoControl.DataSource)
            {
                 order.IsChecked = false;
            }

            rtoControl.DataSource = rtoControl.DataSource;
        }

        /// <summary>
        /// Same as clearing, but sets every flag.
        /// </summary>
        private void btnChangeStatus_SelectAllClicked(object sender, EventArgs e)
        {
            if (rtoControl.DataSource == null) return;

            foreach (var order in rtoControl.DataSource)
            {
                order.IsChecked = true;
            }

            rtoControl.DataSource = rtoControl.DataSource;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each checkbox gets its initial state before its ToggleStateChanged handler is attached,
        /// so building the panel triggers no reload. TopFilterPanelHeight of 30 matches the filter
        /// panel's height.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtoControl = new RejectedOrdersListControl();
            this._lblDisplay = new System.Windows.Forms.Label();
            this.chkShowNew = new Telerik.WinControls.UI.RadCheckBox();
            this.btnChangeStatus = new ChangeStatusButton();
            this.chkShowInWork = new Telerik.WinControls.UI.RadCheckBox();
            this.chkShowCompleted = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.pnlTopFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompleted)).BeginInit();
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
            this.pnlTopFilters.Controls.Add(this.btnChangeStatus);
            this.pnlTopFilters.Controls.Add(this.chkShowInWork);
            this.pnlTopFilters.Controls.Add(this.chkShowCompleted);
            this.pnlTopFilters.Controls.Add(this._lblDisplay);
            this.pnlTopFilters.Controls.Add(this.chkShowNew);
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
            this.chkShowNew.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeStatus.Location = new System.Drawing.Point(720, 4);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(99, 23);
            this.btnChangeStatus.TabIndex = 11;
            this.btnChangeStatus.StatusSelected += new ChangeStatusButton.OnStatusSelectedEventHandler(this.btnChangeStatus_StatusSelected);
            this.btnChangeStatus.ClearAllClicked += new System.EventHandler(this.btnChangeStatus_ClearAllClicked);
            this.btnChangeStatus.SelectAllClicked += new System.EventHandler(this.btnChangeStatus_SelectAllClicked);
            // 
            // chkShowInWork
            // 
            this.chkShowInWork.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowInWork.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowInWork.IsChecked = true;
            this.chkShowInWork.Location = new System.Drawing.Point(100, 6);
            this.chkShowInWork.Name = "chkShowInWork";
            this.chkShowInWork.Size = new System.Drawing.Size(60, 17);
            this.chkShowInWork.TabIndex = 10;
            this.chkShowInWork.Text = "In Work";
            this.chkShowInWork.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowInWork.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowInWork.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkShowInWork.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // chkShowCompleted
            // 
            this.chkShowCompleted.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.chkShowCompleted.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkShowCompleted.IsChecked = false;
            this.chkShowCompleted.Location = new System.Drawing.Point(166, 6);
            this.chkShowCompleted.Name = "chkShowCompleted";
            this.chkShowCompleted.Size = new System.Drawing.Size(76, 17);
            this.chkShowCompleted.TabIndex = 9;
            this.chkShowCompleted.Text = "Completed";
            this.chkShowCompleted.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowCompleted.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.chkShowCompleted.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.chkShowCompleted.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.OnFilterCheckBoxChanged);
            // 
            // RejectedOrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Caption = "Rejected Orders";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.Name = "RejectedOrdersControl";
            this.ReportName = "Rejected Orders";
            this.Size = new System.Drawing.Size(824, 400);
            this.TopFilterPanelHeight = 30;
            this.OnPeriodItemChanged += new ComboBoxItemSelected(this.PeriodItemChanged);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlTopFilters.ResumeLayout(false);
            this.pnlTopFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowInWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowCompleted)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
