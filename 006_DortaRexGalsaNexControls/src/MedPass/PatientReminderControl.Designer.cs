namespace DortaRex.GalsaNex.Controls.MedPass
{
    partial class PatientReminderControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.prBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlReminderList = new System.Windows.Forms.Panel();
            this.lblOrders = new Telerik.WinControls.UI.RadLabel();
            this.picPatient = new System.Windows.Forms.PictureBox();
            this.statusTitle = new Telerik.WinControls.UI.RadStatusStrip();
            this.lblFirstName = new Telerik.WinControls.UI.RadLabelElement();
            this.lblLastName = new Telerik.WinControls.UI.RadLabelElement();
            this.lblSeperator = new Telerik.WinControls.UI.RadLabelElement();
            this.lblRoomCaption = new Telerik.WinControls.UI.RadLabelElement();
            this.lblRoom = new Telerik.WinControls.UI.RadLabelElement();
            this.lblSpring = new Telerik.WinControls.UI.RadLabelElement();
            this.gbContent = new System.Windows.Forms.GroupBox();
            this.btnGoToMedPass = new Telerik.WinControls.UI.RadButton();
            this.galsaNex_Theme1 = new DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme();
            ((System.ComponentModel.ISupportInitialize)(this.prBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPatient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTitle)).BeginInit();
            this.gbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnGoToMedPass)).BeginInit();
            this.SuspendLayout();
            // 
            // prBindingSource
            // 
            this.prBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.PatientReminder);
            // 
            // pnlReminderList
            // 
            this.pnlReminderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlReminderList.Location = new System.Drawing.Point(104, 29);
            this.pnlReminderList.Name = "pnlReminderList";
            this.pnlReminderList.Size = new System.Drawing.Size(458, 92);
            this.pnlReminderList.TabIndex = 0;
            // 
            // lblOrders
            // 
            this.lblOrders.Location = new System.Drawing.Point(109, 5);
            this.lblOrders.Name = "lblOrders";
            this.lblOrders.Size = new System.Drawing.Size(42, 18);
            this.lblOrders.TabIndex = 6;
            this.lblOrders.Text = "Orders:";
            this.lblOrders.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picPatient
            // 
            this.picPatient.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.prBindingSource, "PatientImage", true));
            this.picPatient.Location = new System.Drawing.Point(8, 32);
            this.picPatient.Name = "picPatient";
            this.picPatient.Size = new System.Drawing.Size(90, 88);
            this.picPatient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPatient.TabIndex = 11;
            this.picPatient.TabStop = false;
            // 
            // statusTitle
            // 
            this.statusTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusTitle.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.lblFirstName,
            this.lblLastName,
            this.lblSeperator,
            this.lblRoomCaption,
            this.lblRoom,
            this.lblSpring});
            this.statusTitle.Location = new System.Drawing.Point(0, 0);
            this.statusTitle.Name = "statusTitle";
            this.statusTitle.Size = new System.Drawing.Size(681, 30);
            this.statusTitle.SizingGrip = false;
            this.statusTitle.TabIndex = 15;
            this.statusTitle.Text = "radStatusStrip1";
            this.statusTitle.ThemeName = "GalsaNex_Theme";
            // 
            // lblFirstName
            // 
            this.lblFirstName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.prBindingSource, "PatientFirstName", true));
            this.lblFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstName.Margin = new System.Windows.Forms.Padding(1);
            this.lblFirstName.Name = "lblFirstName";
            this.statusTitle.SetSpring(this.lblFirstName, false);
            this.lblFirstName.Text = "First";
            this.lblFirstName.TextWrap = true;
            // 
            // lblLastName
            // 
            this.lblLastName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.prBindingSource, "PatientLastName", true));
            this.lblLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastName.Margin = new System.Windows.Forms.Padding(1);
            this.lblLastName.Name = "lblLastName";
            this.statusTitle.SetSpring(this.lblLastName, false);
            this.lblLastName.Text = "Last";
            this.lblLastName.TextWrap = true;
            // 
            // lblSeperator
            // 
            this.lblSeperator.AutoSize = false;
            this.lblSeperator.Bounds = new System.Drawing.Rectangle(0, 0, 200, 22);
            this.lblSeperator.Margin = new System.Windows.Forms.Padding(1);
            this.lblSeperator.Name = "lblSeperator";
            this.statusTitle.SetSpring(this.lblSeperator, true);
            this.lblSeperator.Text = "   ";
            this.lblSeperator.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSeperator.TextWrap = true;
            // 
            // lblRoomCaption
            // 
            this.lblRoomCaption.DefaultSize = new System.Drawing.Size(0, 0);
            this.lblRoomCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoomCaption.Margin = new System.Windows.Forms.Padding(1);
            this.lblRoomCaption.Name = "lblRoomCaption";
            this.statusTitle.SetSpring(this.lblRoomCaption, false);
            this.lblRoomCaption.Text = "Room:";
            this.lblRoomCaption.TextWrap = true;
            // 
            // lblRoom
            // 
            this.lblRoom.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.prBindingSource, "PatientRoom", true));
            this.lblRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRoom.Margin = new System.Windows.Forms.Padding(1);
            this.lblRoom.Name = "lblRoom";
            this.statusTitle.SetSpring(this.lblRoom, false);
            this.lblRoom.Text = "101";
            this.lblRoom.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRoom.TextWrap = true;
            // 
            // lblSpring
            // 
            this.lblSpring.AutoSize = false;
            this.lblSpring.Bounds = new System.Drawing.Rectangle(0, 0, 100, 22);
            this.lblSpring.Margin = new System.Windows.Forms.Padding(1);
            this.lblSpring.Name = "lblSpring";
            this.statusTitle.SetSpring(this.lblSpring, false);
            this.lblSpring.TextWrap = true;
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContent.Controls.Add(this.btnGoToMedPass);
            this.gbContent.Location = new System.Drawing.Point(6, 8);
            this.gbContent.Name = "gbContent";
            this.gbContent.Size = new System.Drawing.Size(667, 121);
            this.gbContent.TabIndex = 16;
            this.gbContent.TabStop = false;
            this.gbContent.Text = "groupBox1";
            // 
            // btnGoToMedPass
            // 
            this.btnGoToMedPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGoToMedPass.Location = new System.Drawing.Point(562, 87);
            this.btnGoToMedPass.Name = "btnGoToMedPass";
            this.btnGoToMedPass.Size = new System.Drawing.Size(100, 25);
            this.btnGoToMedPass.TabIndex = 3;
            this.btnGoToMedPass.Text = "Go To $(Med Pass)";
            this.btnGoToMedPass.Click += new System.EventHandler(this.btnGoToMedPass_Click);
            // 
            // PatientReminderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.statusTitle);
            this.Controls.Add(this.picPatient);
            this.Controls.Add(this.lblOrders);
            this.Controls.Add(this.pnlReminderList);
            this.Controls.Add(this.gbContent);
            this.Name = "PatientReminderControl";
            this.Size = new System.Drawing.Size(681, 136);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.PatientReminder_Layout);
            this.Resize += new System.EventHandler(this.PatientReminderControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.prBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPatient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusTitle)).EndInit();
            this.gbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnGoToMedPass)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource prBindingSource;
        private System.Windows.Forms.Panel pnlReminderList;
        private Telerik.WinControls.UI.RadLabel lblOrders;
        private System.Windows.Forms.PictureBox picPatient;
        private Telerik.WinControls.UI.RadStatusStrip statusTitle;
        private Telerik.WinControls.UI.RadLabelElement lblFirstName;
        private Telerik.WinControls.UI.RadLabelElement lblLastName;
        private Telerik.WinControls.UI.RadLabelElement lblSeperator;
        private Telerik.WinControls.UI.RadLabelElement lblRoomCaption;
        private Telerik.WinControls.UI.RadLabelElement lblRoom;
        private System.Windows.Forms.GroupBox gbContent;
        private Telerik.WinControls.UI.RadLabelElement lblSpring;
        private DortaRex.GalsaNex.Controls.Themes.GalsaNex_Theme galsaNex_Theme1;
        private Telerik.WinControls.UI.RadButton btnGoToMedPass;
    }
}
