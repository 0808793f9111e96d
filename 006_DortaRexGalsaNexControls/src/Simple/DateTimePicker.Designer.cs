namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DateTimePicker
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
            //Remove Items
            cboTimeOfDay.Items.Clear();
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
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cboTimeOfDay = new System.Windows.Forms.ComboBox();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlSplitter = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(0, 0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(115, 20);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            this.dtpDate.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            // 
            // cboTimeOfDay
            // 
            this.cboTimeOfDay.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboTimeOfDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeOfDay.FormattingEnabled = true;
            this.cboTimeOfDay.Items.AddRange(new object[] {
            "-- All Day --",
            "1:00 AM",
            "2:00 AM",
            "3:00 AM",
            "4:00 AM",
            "5:00 AM",
            "6:00 AM",
            "7:00 AM",
            "8:00 AM",
            "9:00 AM",
            "10:00 AM",
            "11:00 AM",
            "12:00 PM",
            "1:00 PM",
            "2:00 PM",
            "3:00 PM",
            "4:00 PM",
            "5:00 PM",
            "6:00 PM",
            "7:00 PM",
            "8:00 PM",
            "9:00 PM",
            "10:00 PM",
            "11:00 PM"});
            this.cboTimeOfDay.Location = new System.Drawing.Point(118, 0);
            this.cboTimeOfDay.Name = "cboTimeOfDay";
            this.cboTimeOfDay.Size = new System.Drawing.Size(70, 21);
            this.cboTimeOfDay.TabIndex = 1;
            this.cboTimeOfDay.Validating += new System.ComponentModel.CancelEventHandler(this.control_Validating);
            this.cboTimeOfDay.SelectedIndexChanged += new System.EventHandler(this.cboTimeOfDay_SelectedIndexChanged);
            this.cboTimeOfDay.Validated += new System.EventHandler(this.control_Validated);
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.Controls.Add(this.dtpDate);
            this.pnlContent.Controls.Add(this.pnlSplitter);
            this.pnlContent.Controls.Add(this.cboTimeOfDay);
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(188, 21);
            this.pnlContent.TabIndex = 4;
            // 
            // pnlSplitter
            // 
            this.pnlSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSplitter.Location = new System.Drawing.Point(115, 0);
            this.pnlSplitter.Name = "pnlSplitter";
            this.pnlSplitter.Size = new System.Drawing.Size(3, 21);
            this.pnlSplitter.TabIndex = 5;
            // 
            // DateTimePicker
            // 
            this.Controls.Add(this.pnlContent);
            this.Name = "DateTimePicker";
            this.Size = new System.Drawing.Size(188, 21);
            this.Load += new System.EventHandler(this.DateTimePicker_Load);
            this.EnabledChanged += new System.EventHandler(this.DateTimePicker_EnabledChanged);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cboTimeOfDay;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Panel pnlSplitter;
    }
}
