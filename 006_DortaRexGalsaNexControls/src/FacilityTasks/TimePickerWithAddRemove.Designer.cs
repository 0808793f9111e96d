namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    partial class TimePickerWithAddRemove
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.btnDelete = new System.Windows.Forms.Button();
            this.pnlBackground.SuspendLayout();
            this.tlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlBackground.Controls.Add(this.tlBase);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(111, 31);
            this.pnlBackground.TabIndex = 0;
            // 
            // tlBase
            // 
            this.tlBase.ColumnCount = 2;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlBase.Controls.Add(this.dtpTime, 0, 0);
            this.tlBase.Controls.Add(this.btnDelete, 1, 0);
            this.tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            this.tlBase.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 1;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Size = new System.Drawing.Size(111, 31);
            this.tlBase.TabIndex = 2;
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(3, 5);
            this.dtpTime.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(69, 20);
            this.dtpTime.TabIndex = 0;
            this.dtpTime.ValueChanged += new System.EventHandler(this.dtpTime_ValueChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = DortaRex.GalsaNex.Controls.Properties.Resources.delete3;
            this.btnDelete.Location = new System.Drawing.Point(78, 1);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(28, 28);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // TimePickerWithAddRemove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Name = "TimePickerWithAddRemove";
            this.Size = new System.Drawing.Size(111, 31);
            this.pnlBackground.ResumeLayout(false);
            this.tlBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBackground;
        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Button btnDelete;
    }
}
