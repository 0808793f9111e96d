namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class TreatmentSchedulesControl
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
            if (_controlCache != null)
            {
                foreach (TreatmentScheduleControl control in _controlCache)
                {
                    if (!control.IsDisposed)
                    {
                        control.Removed -= OnRemoveTreatmentSchedule_Click;
                        control.Changed -= OnTreatmentScheduleChange;
                        control.Dispose();
                    }
                }
                _controlCache.Clear();
                _controlCache = null;
            }
            _treatmentSchedules = null;
            _treatType = null;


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
            this.addTreatmentSchedule = new Telerik.WinControls.UI.RadButton();
            this.scheduleBox = new System.Windows.Forms.Panel();
            this._lblSchedule = new System.Windows.Forms.Label();
            this._lblDosage = new System.Windows.Forms.Label();
            this._lblToTime = new System.Windows.Forms.Label();
            this._lblTime = new System.Windows.Forms.Label();
            this.btnAddDropdown = new Telerik.WinControls.UI.RadDropDownButton();
            this.mnuEveryShift = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSepItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuShift1 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShift2 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShift3 = new Telerik.WinControls.UI.RadMenuItem();
            this.lblPRN = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.addTreatmentSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddDropdown)).BeginInit();
            this.SuspendLayout();
            // 
            // addTreatmentSchedule
            // 
            this.addTreatmentSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addTreatmentSchedule.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.new2;
            this.addTreatmentSchedule.Location = new System.Drawing.Point(570, 0);
            this.addTreatmentSchedule.Name = "addTreatmentSchedule";
            this.addTreatmentSchedule.Padding = new System.Windows.Forms.Padding(4, 0, 8, 0);
            this.addTreatmentSchedule.Size = new System.Drawing.Size(62, 24);
            this.addTreatmentSchedule.TabIndex = 10;
            this.addTreatmentSchedule.Text = "Add";
            this.addTreatmentSchedule.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.addTreatmentSchedule.EnabledChanged += new System.EventHandler(this.addTreatmentSchedule_EnabledChanged);
            this.addTreatmentSchedule.Click += new System.EventHandler(this.addTreatmentSchedule_Click);
            // 
            // scheduleBox
            // 
            this.scheduleBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduleBox.AutoScroll = true;
            this.scheduleBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scheduleBox.Location = new System.Drawing.Point(0, 25);
            this.scheduleBox.Name = "scheduleBox";
            this.scheduleBox.Padding = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.scheduleBox.Size = new System.Drawing.Size(651, 93);
            this.scheduleBox.TabIndex = 1;
            this.scheduleBox.Visible = false;
            // 
            // _lblSchedule
            // 
            this._lblSchedule.AutoSize = true;
            this._lblSchedule.Location = new System.Drawing.Point(260, 8);
            this._lblSchedule.Name = "_lblSchedule";
            this._lblSchedule.Size = new System.Drawing.Size(39, 13);
            this._lblSchedule.TabIndex = 0;
            this._lblSchedule.Text = "Details";
            // 
            // _lblDosage
            // 
            this._lblDosage.AutoSize = true;
            this._lblDosage.Location = new System.Drawing.Point(191, 8);
            this._lblDosage.Name = "_lblDosage";
            this._lblDosage.Size = new System.Drawing.Size(46, 13);
            this._lblDosage.TabIndex = 0;
            this._lblDosage.Text = "Quantity";
            // 
            // _lblToTime
            // 
            this._lblToTime.AutoSize = true;
            this._lblToTime.Location = new System.Drawing.Point(98, 8);
            this._lblToTime.Name = "_lblToTime";
            this._lblToTime.Size = new System.Drawing.Size(66, 13);
            this._lblToTime.TabIndex = 0;
            this._lblToTime.Text = "To (optional)";
            // 
            // _lblTime
            // 
            this._lblTime.AutoSize = true;
            this._lblTime.Location = new System.Drawing.Point(6, 8);
            this._lblTime.Name = "_lblTime";
            this._lblTime.Size = new System.Drawing.Size(30, 13);
            this._lblTime.TabIndex = 0;
            this._lblTime.Text = "Time";
            // 
            // btnAddDropdown
            // 
            this.btnAddDropdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDropdown.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEveryShift,
            this.mnuSepItem1,
            this.mnuShift1,
            this.mnuShift2,
            this.mnuShift3});
            this.btnAddDropdown.Location = new System.Drawing.Point(604, 0);
            this.btnAddDropdown.Name = "btnAddDropdown";
            this.btnAddDropdown.Size = new System.Drawing.Size(46, 24);
            this.btnAddDropdown.TabIndex = 0;
            // 
            // mnuEveryShift
            // 
            this.mnuEveryShift.Name = "mnuEveryShift";
            this.mnuEveryShift.Text = "Every Shift";
            this.mnuEveryShift.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuEveryShift.Click += new System.EventHandler(this.mnuEveryShift_Click);
            // 
            // mnuSepItem1
            // 
            this.mnuSepItem1.AutoSize = false;
            this.mnuSepItem1.Bounds = new System.Drawing.Rectangle(0, 22, 94, 1);
            this.mnuSepItem1.Name = "mnuSepItem1";
            this.mnuSepItem1.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.mnuSepItem1.SweepAngle = ((short)(0));
            this.mnuSepItem1.Text = "New item";
            this.mnuSepItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuShift1
            // 
            this.mnuShift1.Name = "mnuShift1";
            this.mnuShift1.Text = "AM Shift (7-3)";
            this.mnuShift1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuShift1.Click += new System.EventHandler(this.mnuShift1_Click);
            // 
            // mnuShift2
            // 
            this.mnuShift2.Name = "mnuShift2";
            this.mnuShift2.Text = "PM Shift (3-11)";
            this.mnuShift2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuShift2.Click += new System.EventHandler(this.mnuShift2_Click);
            // 
            // mnuShift3
            // 
            this.mnuShift3.Name = "mnuShift3";
            this.mnuShift3.Text = "NOC Shift (11-7)";
            this.mnuShift3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuShift3.Click += new System.EventHandler(this.mnuShift3_Click);
            // 
            // lblPRN
            // 
            this.lblPRN.BackColor = System.Drawing.Color.White;
            this.lblPRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPRN.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPRN.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblPRN.Location = new System.Drawing.Point(30, 0);
            this.lblPRN.Name = "lblPRN";
            this.lblPRN.Size = new System.Drawing.Size(397, 47);
            this.lblPRN.TabIndex = 28;
            this.lblPRN.Text = "P  R  N";
            this.lblPRN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPRN.Visible = false;
            // 
            // TreatmentSchedulesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblSchedule);
            this.Controls.Add(this._lblDosage);
            this.Controls.Add(this._lblToTime);
            this.Controls.Add(this.addTreatmentSchedule);
            this.Controls.Add(this._lblTime);
            this.Controls.Add(this.scheduleBox);
            this.Controls.Add(this.btnAddDropdown);
            this.Controls.Add(this.lblPRN);
            this.Name = "TreatmentSchedulesControl";
            this.Size = new System.Drawing.Size(651, 118);
            ((System.ComponentModel.ISupportInitialize)(this.addTreatmentSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddDropdown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Telerik.WinControls.UI.RadButton addTreatmentSchedule;
        private System.Windows.Forms.Panel scheduleBox;
        private System.Windows.Forms.Label _lblSchedule;
        private System.Windows.Forms.Label _lblDosage;
        private System.Windows.Forms.Label _lblToTime;
        private System.Windows.Forms.Label _lblTime;
        private Telerik.WinControls.UI.RadDropDownButton btnAddDropdown;
        private Telerik.WinControls.UI.RadMenuItem mnuEveryShift;
        private Telerik.WinControls.UI.RadMenuItem mnuShift1;
        private Telerik.WinControls.UI.RadMenuItem mnuShift2;
        private Telerik.WinControls.UI.RadMenuItem mnuShift3;
        private Telerik.WinControls.UI.RadMenuSeparatorItem mnuSepItem1;
        private System.Windows.Forms.Label lblPRN;
    }
}
