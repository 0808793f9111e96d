using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Simple;
using DortaRex.GalsaNex.Controls.BaseControls;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{

    public partial class ManualDCControl : Base
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private CheckBox chkOverrideEndDate;
        private DortaRex.GalsaNex.Controls.Simple.DateTimePicker dateTimePicker1;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkOverrideEndDate = new System.Windows.Forms.CheckBox();
            this.dateTimePicker1 = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            this.SuspendLayout();
            // 
            // chkOverrideEndDate
            // 
            this.chkOverrideEndDate.AutoSize = true;
            this.chkOverrideEndDate.Location = new System.Drawing.Point(0, 0);
            this.chkOverrideEndDate.Name = "chkOverrideEndDate";
            this.chkOverrideEndDate.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.chkOverrideEndDate.Size = new System.Drawing.Size(118, 17);
            this.chkOverrideEndDate.TabIndex = 0;
            this.chkOverrideEndDate.Text = "Override End Date";
            this.chkOverrideEndDate.UseVisualStyleBackColor = false;
            this.chkOverrideEndDate.CheckedChanged += new System.EventHandler(this.chkOverrideEndDate_CheckedChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.AllDayTimeOfDay = "00:00";
            this.dateTimePicker1.Location = new System.Drawing.Point(1, 17);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(162, 23);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.Value = new System.DateTime(2008, 10, 24, 18, 0, 0, 0);
            this.dateTimePicker1.Visible = false;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // ManualDCControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.chkOverrideEndDate);
            this.Name = "ManualDCControl";
            this.Size = new System.Drawing.Size(171, 45);
            this.EnabledChanged += new System.EventHandler(this.ManualDCControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

} // DortaRex.GalsaNex.Controls.OrderMgmt
