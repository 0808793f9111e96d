namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DateTimeOverridePicker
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
            _objectWrapper = null;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.lblCaption = new System.Windows.Forms.Label();
            this.picOverride = new System.Windows.Forms.PictureBox();
            this.picStepForward = new System.Windows.Forms.PictureBox();
            this.dpDateTime = new DortaRex.GalsaNex.Controls.Simple.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.picOverride)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStepForward)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Location = new System.Drawing.Point(4, 9);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(31, 13);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Text:";
            // 
            // picOverride
            // 
            this.picOverride.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picOverride.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOverride.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_pencil;
            this.picOverride.Location = new System.Drawing.Point(33, 7);
            this.picOverride.Name = "picOverride";
            this.picOverride.Size = new System.Drawing.Size(16, 16);
            this.picOverride.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOverride.TabIndex = 8;
            this.picOverride.TabStop = false;
            this.picOverride.Click += new System.EventHandler(this.LblOverrideClick);
            this.picOverride.MouseEnter += new System.EventHandler(this.ToolTipMouseEnter);
            // 
            // picStepForward
            // 
            this.picStepForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picStepForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picStepForward.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picStepForward.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.step_forward;
            this.picStepForward.Location = new System.Drawing.Point(253, 9);
            this.picStepForward.Name = "picStepForward";
            this.picStepForward.Size = new System.Drawing.Size(8, 12);
            this.picStepForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picStepForward.TabIndex = 10;
            this.picStepForward.TabStop = false;
            this.picStepForward.Click += new System.EventHandler(this.OnStepForwardClick);
            // 
            // dpDateTime
            // 
            this.dpDateTime.AllDayTimeOfDay = "00:00";
            this.dpDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dpDateTime.DatePartEnabled = true;
            this.dpDateTime.DisplayBlankDate = false;
            this.dpDateTime.Location = new System.Drawing.Point(50, 5);
            this.dpDateTime.Name = "dpDateTime";
            this.dpDateTime.Size = new System.Drawing.Size(196, 22);
            this.dpDateTime.TabIndex = 0;
            this.dpDateTime.TimePartVisible = true;
            this.dpDateTime.Value = new System.DateTime(2010, 2, 15, 17, 0, 0, 0);
            this.dpDateTime.ValueChanged += new System.EventHandler(this.DpDateTimeValueChanged);
            // 
            // DateTimeOverridePicker
            // 
            this.Controls.Add(this.picStepForward);
            this.Controls.Add(this.picOverride);
            this.Controls.Add(this.dpDateTime);
            this.Controls.Add(this.lblCaption);
            this.Name = "DateTimeOverridePicker";
            this.Size = new System.Drawing.Size(263, 31);
            this.Load += new System.EventHandler(this.DateTimePickerLoad);
            this.Resize += new System.EventHandler(this.DateTimeOverridePickerResize);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.DateTimeOverridePickerValidating);
            ((System.ComponentModel.ISupportInitialize)(this.picOverride)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStepForward)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Label lblCaption;
        private DateTimePicker dpDateTime;
        private System.Windows.Forms.PictureBox picOverride;
        private System.Windows.Forms.PictureBox picStepForward;

    }
}
