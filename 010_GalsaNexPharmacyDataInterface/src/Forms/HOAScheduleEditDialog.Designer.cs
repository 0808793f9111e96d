namespace GalsaNex.Pharmacy.DataInterface.Forms
{
    partial class HOAScheduleEditDialog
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblSig = new System.Windows.Forms.Label();
            this.txtSIGCode = new System.Windows.Forms.TextBox();
            this.optDaily = new System.Windows.Forms.RadioButton();
            this.optEveryNDays = new System.Windows.Forms.RadioButton();
            this.optDaysOfWeek = new System.Windows.Forms.RadioButton();
            this.pnlDaysOfWeek = new System.Windows.Forms.Panel();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this._lblAdminTimes = new System.Windows.Forms.Label();
            this.txtTimes = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlEveryNDays = new System.Windows.Forms.Panel();
            this._lblDays = new System.Windows.Forms.Label();
            this.txtNDays = new System.Windows.Forms.TextBox();
            this._lblEvery = new System.Windows.Forms.Label();
            this.optDaysOfMonth = new System.Windows.Forms.RadioButton();
            this.pnlDaysOfMonth = new System.Windows.Forms.Panel();
            this.txtDaysOfMonth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.optPRN = new System.Windows.Forms.RadioButton();
            this.udDoses = new System.Windows.Forms.NumericUpDown();
            this.lblDoses = new System.Windows.Forms.Label();
            this.pnlTimes = new System.Windows.Forms.Panel();
            this.pnlDaysOfWeek.SuspendLayout();
            this.pnlEveryNDays.SuspendLayout();
            this.pnlDaysOfMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDoses)).BeginInit();
            this.pnlTimes.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblSig
            // 
            this._lblSig.AutoSize = true;
            this._lblSig.Location = new System.Drawing.Point(13, 13);
            this._lblSig.Name = "_lblSig";
            this._lblSig.Size = new System.Drawing.Size(61, 13);
            this._lblSig.TabIndex = 0;
            this._lblSig.Text = "HOA Code:";
            // 
            // txtSIGCode
            // 
            this.txtSIGCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSIGCode.Location = new System.Drawing.Point(81, 10);
            this.txtSIGCode.Name = "txtSIGCode";
            this.txtSIGCode.Size = new System.Drawing.Size(113, 20);
            this.txtSIGCode.TabIndex = 1;
            // 
            // optDaily
            // 
            this.optDaily.AutoSize = true;
            this.optDaily.Checked = true;
            this.optDaily.Location = new System.Drawing.Point(7, 60);
            this.optDaily.Name = "optDaily";
            this.optDaily.Size = new System.Drawing.Size(48, 17);
            this.optDaily.TabIndex = 9;
            this.optDaily.TabStop = true;
            this.optDaily.Text = "Daily";
            this.optDaily.UseVisualStyleBackColor = true;
            this.optDaily.CheckedChanged += new System.EventHandler(this.optSched_CheckedChanged);
            // 
            // optEveryNDays
            // 
            this.optEveryNDays.AutoSize = true;
            this.optEveryNDays.Location = new System.Drawing.Point(158, 60);
            this.optEveryNDays.Name = "optEveryNDays";
            this.optEveryNDays.Size = new System.Drawing.Size(88, 17);
            this.optEveryNDays.TabIndex = 10;
            this.optEveryNDays.Text = "Every n Days";
            this.optEveryNDays.UseVisualStyleBackColor = true;
            this.optEveryNDays.CheckedChanged += new System.EventHandler(this.optSched_CheckedChanged);
            // 
            // optDaysOfWeek
            // 
            this.optDaysOfWeek.AutoSize = true;
            this.optDaysOfWeek.Location = new System.Drawing.Point(59, 60);
            this.optDaysOfWeek.Name = "optDaysOfWeek";
            this.optDaysOfWeek.Size = new System.Drawing.Size(93, 17);
            this.optDaysOfWeek.TabIndex = 11;
            this.optDaysOfWeek.Text = "Days of Week";
            this.optDaysOfWeek.UseVisualStyleBackColor = true;
            this.optDaysOfWeek.CheckedChanged += new System.EventHandler(this.optSched_CheckedChanged);
            // 
            // pnlDaysOfWeek
            // 
            this.pnlDaysOfWeek.Controls.Add(this.chkSaturday);
            this.pnlDaysOfWeek.Controls.Add(this.chkFriday);
            this.pnlDaysOfWeek.Controls.Add(this.chkThursday);
            this.pnlDaysOfWeek.Controls.Add(this.chkWednesday);
            this.pnlDaysOfWeek.Controls.Add(this.chkTuesday);
            this.pnlDaysOfWeek.Controls.Add(this.chkMonday);
            this.pnlDaysOfWeek.Controls.Add(this.chkSunday);
            this.pnlDaysOfWeek.Location = new System.Drawing.Point(15, 88);
            this.pnlDaysOfWeek.Name = "pnlDaysOfWeek";
            this.pnlDaysOfWeek.Size = new System.Drawing.Size(350, 34);
            this.pnlDaysOfWeek.TabIndex = 12;
            this.pnlDaysOfWeek.Visible = false;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(293, 9);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(42, 17);
            this.chkSaturday.TabIndex = 15;
            this.chkSaturday.Text = "Sat";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(250, 9);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(37, 17);
            this.chkFriday.TabIndex = 14;
            this.chkFriday.Text = "Fri";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(199, 9);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(45, 17);
            this.chkThursday.TabIndex = 13;
            this.chkThursday.Text = "Thu";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(149, 9);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(49, 17);
            this.chkWednesday.TabIndex = 12;
            this.chkWednesday.Text = "Wed";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(103, 9);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(45, 17);
            this.chkTuesday.TabIndex = 11;
            this.chkTuesday.Text = "Tue";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(56, 9);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(47, 17);
            this.chkMonday.TabIndex = 10;
            this.chkMonday.Text = "Mon";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(5, 9);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(45, 17);
            this.chkSunday.TabIndex = 9;
            this.chkSunday.Text = "Sun";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // _lblAdminTimes
            // 
            this._lblAdminTimes.Location = new System.Drawing.Point(3, 4);
            this._lblAdminTimes.Name = "_lblAdminTimes";
            this._lblAdminTimes.Size = new System.Drawing.Size(79, 39);
            this._lblAdminTimes.TabIndex = 17;
            this._lblAdminTimes.Text = "Admin Times (one per line)";
            this._lblAdminTimes.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtTimes
            // 
            this.txtTimes.Location = new System.Drawing.Point(88, 3);
            this.txtTimes.Multiline = true;
            this.txtTimes.Name = "txtTimes";
            this.txtTimes.Size = new System.Drawing.Size(74, 45);
            this.txtTimes.TabIndex = 18;
            this.txtTimes.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(298, 137);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(380, 137);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlEveryNDays
            // 
            this.pnlEveryNDays.Controls.Add(this._lblDays);
            this.pnlEveryNDays.Controls.Add(this.txtNDays);
            this.pnlEveryNDays.Controls.Add(this._lblEvery);
            this.pnlEveryNDays.Location = new System.Drawing.Point(15, 124);
            this.pnlEveryNDays.Name = "pnlEveryNDays";
            this.pnlEveryNDays.Size = new System.Drawing.Size(350, 34);
            this.pnlEveryNDays.TabIndex = 21;
            this.pnlEveryNDays.Visible = false;
            // 
            // _lblDays
            // 
            this._lblDays.AutoSize = true;
            this._lblDays.Location = new System.Drawing.Point(87, 10);
            this._lblDays.Name = "_lblDays";
            this._lblDays.Size = new System.Drawing.Size(31, 13);
            this._lblDays.TabIndex = 4;
            this._lblDays.Text = "Days";
            // 
            // txtNDays
            // 
            this.txtNDays.Location = new System.Drawing.Point(50, 7);
            this.txtNDays.Name = "txtNDays";
            this.txtNDays.Size = new System.Drawing.Size(31, 20);
            this.txtNDays.TabIndex = 3;
            // 
            // _lblEvery
            // 
            this._lblEvery.AutoSize = true;
            this._lblEvery.Location = new System.Drawing.Point(8, 10);
            this._lblEvery.Name = "_lblEvery";
            this._lblEvery.Size = new System.Drawing.Size(34, 13);
            this._lblEvery.TabIndex = 2;
            this._lblEvery.Text = "Every";
            // 
            // optDaysOfMonth
            // 
            this.optDaysOfMonth.AutoSize = true;
            this.optDaysOfMonth.Location = new System.Drawing.Point(252, 60);
            this.optDaysOfMonth.Name = "optDaysOfMonth";
            this.optDaysOfMonth.Size = new System.Drawing.Size(94, 17);
            this.optDaysOfMonth.TabIndex = 10;
            this.optDaysOfMonth.Text = "Days of Month";
            this.optDaysOfMonth.UseVisualStyleBackColor = true;
            this.optDaysOfMonth.CheckedChanged += new System.EventHandler(this.optSched_CheckedChanged);
            // 
            // pnlDaysOfMonth
            // 
            this.pnlDaysOfMonth.Controls.Add(this.txtDaysOfMonth);
            this.pnlDaysOfMonth.Controls.Add(this.label2);
            this.pnlDaysOfMonth.Location = new System.Drawing.Point(15, 160);
            this.pnlDaysOfMonth.Name = "pnlDaysOfMonth";
            this.pnlDaysOfMonth.Size = new System.Drawing.Size(350, 34);
            this.pnlDaysOfMonth.TabIndex = 21;
            this.pnlDaysOfMonth.Visible = false;
            // 
            // txtDaysOfMonth
            // 
            this.txtDaysOfMonth.Location = new System.Drawing.Point(50, 7);
            this.txtDaysOfMonth.Name = "txtDaysOfMonth";
            this.txtDaysOfMonth.Size = new System.Drawing.Size(124, 20);
            this.txtDaysOfMonth.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Days:";
            // 
            // optPRN
            // 
            this.optPRN.AutoSize = true;
            this.optPRN.Location = new System.Drawing.Point(360, 60);
            this.optPRN.Name = "optPRN";
            this.optPRN.Size = new System.Drawing.Size(48, 17);
            this.optPRN.TabIndex = 10;
            this.optPRN.Text = "PRN";
            this.optPRN.UseVisualStyleBackColor = true;
            this.optPRN.CheckedChanged += new System.EventHandler(this.optSched_CheckedChanged);
            // 
            // udDoses
            // 
            this.udDoses.DecimalPlaces = 3;
            this.udDoses.Location = new System.Drawing.Point(181, 24);
            this.udDoses.Name = "udDoses";
            this.udDoses.Size = new System.Drawing.Size(66, 20);
            this.udDoses.TabIndex = 22;
            this.udDoses.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDoses
            // 
            this.lblDoses.AutoSize = true;
            this.lblDoses.Location = new System.Drawing.Point(181, 4);
            this.lblDoses.Name = "lblDoses";
            this.lblDoses.Size = new System.Drawing.Size(35, 13);
            this.lblDoses.TabIndex = 23;
            this.lblDoses.Text = "Dose:";
            // 
            // pnlTimes
            // 
            this.pnlTimes.Controls.Add(this._lblAdminTimes);
            this.pnlTimes.Controls.Add(this.lblDoses);
            this.pnlTimes.Controls.Add(this.txtTimes);
            this.pnlTimes.Controls.Add(this.udDoses);
            this.pnlTimes.Location = new System.Drawing.Point(202, 6);
            this.pnlTimes.Name = "pnlTimes";
            this.pnlTimes.Size = new System.Drawing.Size(255, 53);
            this.pnlTimes.TabIndex = 24;
            // 
            // HOAScheduleEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(469, 173);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlDaysOfMonth);
            this.Controls.Add(this.pnlEveryNDays);
            this.Controls.Add(this.pnlDaysOfWeek);
            this.Controls.Add(this.optDaysOfWeek);
            this.Controls.Add(this.optPRN);
            this.Controls.Add(this.optDaysOfMonth);
            this.Controls.Add(this.optEveryNDays);
            this.Controls.Add(this.optDaily);
            this.Controls.Add(this.txtSIGCode);
            this.Controls.Add(this._lblSig);
            this.Controls.Add(this.pnlTimes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "HOAScheduleEditDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit SIG Schedule";
            this.pnlDaysOfWeek.ResumeLayout(false);
            this.pnlDaysOfWeek.PerformLayout();
            this.pnlEveryNDays.ResumeLayout(false);
            this.pnlEveryNDays.PerformLayout();
            this.pnlDaysOfMonth.ResumeLayout(false);
            this.pnlDaysOfMonth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDoses)).EndInit();
            this.pnlTimes.ResumeLayout(false);
            this.pnlTimes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GalsaNex.Pharmacy.DataInterface.Data.HOASchedule _sched;
        private System.Windows.Forms.Label _lblSig;
        private System.Windows.Forms.TextBox txtSIGCode;
        private System.Windows.Forms.RadioButton optDaily;
        private System.Windows.Forms.RadioButton optEveryNDays;
        private System.Windows.Forms.RadioButton optDaysOfWeek;
        private System.Windows.Forms.Panel pnlDaysOfWeek;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.Label _lblAdminTimes;
        private System.Windows.Forms.TextBox txtTimes;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlEveryNDays;
        private System.Windows.Forms.Label _lblDays;
        private System.Windows.Forms.TextBox txtNDays;
        private System.Windows.Forms.Label _lblEvery;
        private System.Windows.Forms.RadioButton optDaysOfMonth;
        private System.Windows.Forms.Panel pnlDaysOfMonth;
        private System.Windows.Forms.TextBox txtDaysOfMonth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton optPRN;
        private System.Windows.Forms.NumericUpDown udDoses;
        private System.Windows.Forms.Label lblDoses;
        private System.Windows.Forms.Panel pnlTimes;
    }
}
