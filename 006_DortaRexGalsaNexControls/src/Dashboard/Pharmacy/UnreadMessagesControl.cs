using System;
using DortaRex.GalsaNex.Controls.Dashboard.BaseControls;
using DortaRex.GalsaNex.Controls.Dashboard.Pharmacy.GridControls;
using DortaRex.GalsaNex.Objects.Dashboard.Pharmacy;
using DortaRex.GalsaNex.Objects.FacilityDashboard;

namespace DortaRex.GalsaNex.Controls.Dashboard.Pharmacy
{
    /// <summary>
    /// Dashboard panel of the user's unread messages from the pharmacy's facilities (the selected
    /// one, or all of them), with the selected message shown below the list. Marking it read, or
    /// deleting it, reloads the list.
    /// </summary>
    public class UnreadMessagesControl : BaseDashboardControl
    {
        private System.ComponentModel.IContainer components = null;
        private UnreadMessagesListControl umlControl;
        private Messaging.MessageDetails messageDetails;

        public UnreadMessagesControl()
        {
            InitializeComponent();
        }

        public override object Grid
        {
            get { return umlControl.Grid; }
        }

        public override object GetDataMeasure()
        {
            return umlControl.DataSource?.Count ?? 0;
        }

        public override void ReloadData()
        {
            ReloadData(GetData());
        }

        public override void ReloadData(object newData)
        {
            umlControl.DataSource = (UnreadMessageList)newData;
            UpdateDataMeasure();
            // The DataSource setter hands over its current row; an empty list leaves no message shown.
            if (umlControl.DataSource == null || umlControl.DataSource.Count == 0)
                OnMessageSelected(null);
        }

        public override object GetData()
        {
            // CartGuid holds the facility the pharmacy dashboard selected (Guid.Empty: all).
            return UnreadMessageList.Get(Organization.OrganizationId, CartGuid);
        }

        private void OnMessageSelected(UnreadMessageInfo entity)
        {
            messageDetails.Message = entity?.MessageInfo;
        }

        private void OnMessageMarkedRead(object sender, EventArgs e)
        {
            ReloadData();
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
            this.messageDetails = new DortaRex.GalsaNex.Controls.Messaging.MessageDetails();
            this.umlControl = new UnreadMessagesListControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.umlControl);
            this.pnlContent.Controls.Add(this.messageDetails);
            // 
            // messageDetails
            // 
            this.messageDetails.AutoScroll = true;
            this.messageDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageDetails.Name = "messageDetails";
            this.messageDetails.RaiseDataChangedEvents = false;
            this.messageDetails.Size = new System.Drawing.Size(762, 250);
            this.messageDetails.TabIndex = 0;
            this.messageDetails.MessageMarkedRead += new System.EventHandler(this.OnMessageMarkedRead);
            this.messageDetails.MessageDeleted += new System.EventHandler(this.OnMessageMarkedRead);
            // 
            // umlControl
            // 
            this.umlControl.DataSource = null;
            this.umlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.umlControl.Name = "umlControl";
            this.umlControl.TabIndex = 1;
            this.umlControl.OnEntitySelected += new DortaRex.GalsaNex.Objects.Dashboard.EntitySelectedDelegate<UnreadMessageInfo>(this.OnMessageSelected);
            // 
            // UnreadMessagesControl
            // 
            this.Caption = "Unread Messages";
            this.IsSimpleCaption = true;
            this.Name = "UnreadMessagesControl";
            this.ReportName = "Unread Messages";
            this.Size = new System.Drawing.Size(762, 550);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
