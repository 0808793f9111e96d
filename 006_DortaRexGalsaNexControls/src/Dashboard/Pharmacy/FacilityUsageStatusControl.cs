/*
 * Shows a dashboard panel of meds-passed data for the current organization, with no period filter.
 * ReloadData gets the list through GetData, which wraps MedsPassedList.Get in the base class's
 * GetMultServerData. It casts the result, hands it to the list control and then refreshes the
 * count. InitializeComponent marks the panel as delayed-load, printable and reloadable.
 */
using System.ComponentModel;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    public class FacilityUsageStatusControl : BaseDashboardControl
    {
        private System.ComponentModel.IContainer components = null;
        private MedsPassedListControl mplControl;

        public FacilityUsageStatusControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return this.mplControl.Grid; }
        }

        public override void ReloadData()
        {
            // The cast throws if GetData returns anything other than a MedsPassedList; a null
            // result passes through as an empty grid source.
            this.mplControl.DataSource = (MedsPassedList)GetData();
            UpdateDataMeasure();
        }

        public override object GetData()
        {
            return GetMultServerData<MedsPassedList, MedsPassedInfo>(() => {

                return MedsPassedList.Get(Organization.OrganizationId);

            });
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
            this.mplControl = new MedsPassedListControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.mplControl);
            // 
            // mplControl
            // 
            this.mplControl.DataSource = null;
            this.mplControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mplControl.Location = new System.Drawing.Point(0, 0);
            this.mplControl.Name = "mplControl";
            this.mplControl.Size = new System.Drawing.Size(400, 360);
            this.mplControl.TabIndex = 0;
            // 
            // FacilityUsageStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Facility Usage Status";
            this.DelayedLoad = true;
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.IsSimpleCaption = true;
            this.Name = "FacilityUsageStatusControl";
            this.ReportName = "Facility Usage Status";
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
