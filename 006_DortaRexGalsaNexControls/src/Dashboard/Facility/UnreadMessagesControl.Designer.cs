using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Dashboard.Facility
{
    partial class UnreadMessagesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.messageDetails = new DortaRex.GalsaNex.Controls.Messaging.MessageDetails();
            this.umlControl = new global::DortaRex.GalsaNex.Controls.Dashboard.Facility.GridControls.UnreadMessagesListControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDate
            // 
            this.cbDate.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 550);
            this.pnlBottom.Size = new System.Drawing.Size(762, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.umlControl);
            this.pnlContent.Controls.Add(this.messageDetails);
            this.pnlContent.Size = new System.Drawing.Size(762, 510);
            // 
            // messageDetails
            // 
            this.messageDetails.AutoScroll = true;
            this.messageDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.messageDetails.Location = new System.Drawing.Point(0, 260);
            this.messageDetails.Name = "messageDetails";
            this.messageDetails.RaiseDataChangedEvents = false;
            this.messageDetails.Size = new System.Drawing.Size(762, 250);
            this.messageDetails.TabIndex = 0;
            this.messageDetails.MessageMarkedRead += new System.EventHandler(this.OnMessageMarkedRead);
            this.messageDetails.MessageDeleted += new System.EventHandler(this.OnMessageMarkedRead);
            // 
            // umlControl
            // 
            this.umlControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.umlControl.DataSource = null;
            this.umlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.umlControl.Location = new System.Drawing.Point(0, 0);
            this.umlControl.Name = "umlControl";
            this.umlControl.Size = new System.Drawing.Size(762, 260);
            this.umlControl.TabIndex = 0;
            this.umlControl.OnEntitySelected += new DortaRex.GalsaNex.Objects.Dashboard.EntitySelectedDelegate<DortaRex.GalsaNex.Objects.FacilityDashboard.UnreadMessageInfo>(OnMessageSelected);
            // 
            // UnreadMessagesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Unread Messages";
            this.IsSimpleCaption = true;
            this.Name = "UnreadMessagesControl";
            this.ReportName = "Unread Messages";
            this.Size = new System.Drawing.Size(762, 550);
            ((System.ComponentModel.ISupportInitialize)(this.cbDate)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Messaging.MessageDetails messageDetails;
        private GridControls.UnreadMessagesListControl umlControl;
    }
}
