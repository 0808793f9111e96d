using DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls;
namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class OrdersToReviewControl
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
            this.pmtControl = new DortaRex.GalsaNex.Controls.OrderMgmt.TreatmentEditControl();
            this.olControl = new OrdersListControl();
            this.lblOrderReviewType = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderReviewType)).BeginInit();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pmtControl);
            this.pnlBottom.Location = new System.Drawing.Point(0, 208);
            this.pnlBottom.Size = new System.Drawing.Size(700, 372);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.olControl);
            this.pnlContent.Size = new System.Drawing.Size(700, 178);
            // 
            // pnlTopFilters
            // 
            this.pnlTopFilters.Size = new System.Drawing.Size(700, 0);
            // 
            // pmtControl
            // 
            this.pmtControl.AutoHeight = true;
            this.pmtControl.AutoScroll = true;
            this.pmtControl.DefaultType = DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum.MedicationTreatment;
            this.pmtControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pmtControl.Location = new System.Drawing.Point(0, -70);
            this.pmtControl.MinimumSize = new System.Drawing.Size(660, 442);
            this.pmtControl.Name = "pmtControl";
            this.pmtControl.RaiseDataChangedEvents = false;
            this.pmtControl.SaveEnabled = false;
            this.pmtControl.SelectedALC = null;
            this.pmtControl.ShownAtOrdersScreen = false;
            this.pmtControl.Size = new System.Drawing.Size(700, 442);
            this.pmtControl.TabIndex = 0;
            this.pmtControl.Treatment = null;
            this.pmtControl.RedFlagCleared += new System.EventHandler(this.OnRedFlagCleared);
            this.pmtControl.Resize += new System.EventHandler(this.pmtControl_Resize);
            // 
            // olControl
            // 
            this.olControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.olControl.DataSource = null;
            this.olControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.olControl.Location = new System.Drawing.Point(0, 0);
            this.olControl.Name = "olControl";
            this.olControl.Size = new System.Drawing.Size(700, 178);
            this.olControl.TabIndex = 0;
            this.olControl.OnEntitySelected += new Objects.Dashboard.EntitySelectedDelegate<Objects.Dashboard.Facility.NeedReviewOrderInfo>(this.OnTreatmentSelected);
            // 
            // lblOrderReviewType
            // 
            this.lblOrderReviewType.AutoSize = false;
            this.lblOrderReviewType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOrderReviewType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOrderReviewType.Location = new System.Drawing.Point(0, 0);
            this.lblOrderReviewType.Name = "lblOrderReviewType";
            this.lblOrderReviewType.Size = new System.Drawing.Size(598, 40);
            this.lblOrderReviewType.TabIndex = 18;
            this.lblOrderReviewType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrderReviewType.Visible = false;
            // 
            // OrdersToReviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomPanelHeight = 372;
            this.Caption = "Orders To Review";
            this.IsPrintable = true;
            this.IsReloadable = true;
            this.IsSimpleCaption = true;
            this.Name = "OrdersToReviewControl";
            this.ReportName = "Orders To Review";
            this.Size = new System.Drawing.Size(700, 580);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderReviewType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private OrderMgmt.TreatmentEditControl pmtControl;
        private OrdersListControl olControl;
        private Telerik.WinControls.UI.RadLabel lblOrderReviewType;
    }
}
