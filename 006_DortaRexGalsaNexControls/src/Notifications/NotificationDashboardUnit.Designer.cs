namespace DortaRex.GalsaNex.Controls.Notifications
{
    partial class NotificationDashboardUnit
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
            this.components = new System.ComponentModel.Container();
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.pnlInfoImg = new System.Windows.Forms.Panel();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.tlTextPart = new System.Windows.Forms.TableLayoutPanel();
            this.lblAge = new System.Windows.Forms.Label();
            this.lblNotificationContent = new System.Windows.Forms.Label();
            this.picDismiss = new System.Windows.Forms.PictureBox();
            this.picDismissAll = new System.Windows.Forms.PictureBox();
            this.UnitToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.tlBase.SuspendLayout();
            this.pnlInfoImg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.tlTextPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDismiss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDismissAll)).BeginInit();
            this.SuspendLayout();
            // 
            // tlBase
            // 
            this.tlBase.ColumnCount = 4;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlBase.Controls.Add(this.pnlInfoImg, 0, 0);
            this.tlBase.Controls.Add(this.tlTextPart, 1, 0);
            this.tlBase.Controls.Add(this.picDismiss, 2, 0);
            this.tlBase.Controls.Add(this.picDismissAll, 3, 0);
            this.tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 1;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Size = new System.Drawing.Size(514, 40);
            this.tlBase.TabIndex = 1;
            // 
            // pnlInfoImg
            // 
            this.pnlInfoImg.Controls.Add(this.picInfo);
            this.pnlInfoImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfoImg.Location = new System.Drawing.Point(3, 3);
            this.pnlInfoImg.Name = "pnlInfoImg";
            this.pnlInfoImg.Size = new System.Drawing.Size(32, 34);
            this.pnlInfoImg.TabIndex = 0;
            // 
            // picInfo
            // 
            this.picInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picInfo.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_exclamation_triangle;
            this.picInfo.Location = new System.Drawing.Point(0, 0);
            this.picInfo.Margin = new System.Windows.Forms.Padding(0);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(32, 34);
            this.picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picInfo.TabIndex = 0;
            this.picInfo.TabStop = false;
            this.picInfo.DoubleClick += new System.EventHandler(this.lblNotificationContent_DoubleClick);
            // 
            // tlTextPart
            // 
            this.tlTextPart.ColumnCount = 2;
            this.tlTextPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlTextPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlTextPart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlTextPart.Controls.Add(this.lblAge, 0, 0);
            this.tlTextPart.Controls.Add(this.lblNotificationContent, 0, 1);
            this.tlTextPart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlTextPart.Location = new System.Drawing.Point(41, 3);
            this.tlTextPart.Name = "tlTextPart";
            this.tlTextPart.RowCount = 2;
            this.tlTextPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlTextPart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlTextPart.Size = new System.Drawing.Size(406, 34);
            this.tlTextPart.TabIndex = 1;
            this.tlTextPart.DoubleClick += new System.EventHandler(this.lblNotificationContent_DoubleClick);
            // 
            // lblAge
            // 
            this.lblAge.AutoSize = true;
            this.tlTextPart.SetColumnSpan(this.lblAge, 2);
            this.lblAge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAge.Location = new System.Drawing.Point(3, 0);
            this.lblAge.Name = "lblAge";
            this.lblAge.Size = new System.Drawing.Size(400, 17);
            this.lblAge.TabIndex = 0;
            this.lblAge.Text = "Age of Event";
            this.lblAge.DoubleClick += new System.EventHandler(this.lblNotificationContent_DoubleClick);
            // 
            // lblNotificationContent
            // 
            this.lblNotificationContent.AutoSize = true;
            this.lblNotificationContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNotificationContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNotificationContent.Location = new System.Drawing.Point(3, 17);
            this.lblNotificationContent.Name = "lblNotificationContent";
            this.lblNotificationContent.Size = new System.Drawing.Size(31, 17);
            this.lblNotificationContent.TabIndex = 1;
            this.lblNotificationContent.Text = "____";
            this.lblNotificationContent.UseMnemonic = false;
            this.lblNotificationContent.DoubleClick += new System.EventHandler(this.lblNotificationContent_DoubleClick);
            this.lblNotificationContent.MouseHover += new System.EventHandler(this.OnToolTipRequest);
            // 
            // picDismiss
            // 
            this.picDismiss.BackColor = System.Drawing.Color.Transparent;
            this.picDismiss.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_check;
            this.picDismiss.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDismiss.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDismiss.Location = new System.Drawing.Point(453, 3);
            this.picDismiss.Name = "picDismiss";
            this.picDismiss.Size = new System.Drawing.Size(26, 34);
            this.picDismiss.TabIndex = 4;
            this.picDismiss.TabStop = false;
            this.UnitToolTips.SetToolTip(this.picDismiss, "Dismiss this Notification");
            this.picDismiss.Click += new System.EventHandler(this.picDismiss_Click);
            // 
            // picDismissAll
            // 
            this.picDismissAll.BackColor = System.Drawing.Color.Transparent;
            this.picDismissAll.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.fa_check2;
            this.picDismissAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDismissAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDismissAll.Location = new System.Drawing.Point(485, 3);
            this.picDismissAll.Name = "picDismissAll";
            this.picDismissAll.Size = new System.Drawing.Size(26, 34);
            this.picDismissAll.TabIndex = 5;
            this.picDismissAll.TabStop = false;
            this.UnitToolTips.SetToolTip(this.picDismissAll, "Dismiss this notification from everyone\'s queue. \r\nMay require a comment.");
            this.picDismissAll.Click += new System.EventHandler(this.picDismissAll_Click);
            // 
            // UnitToolTips
            // 
            this.UnitToolTips.ShowAlways = true;
            this.UnitToolTips.StripAmpersands = true;
            this.UnitToolTips.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.UnitToolTips.ToolTipTitle = "Information";
            // 
            // NotificationDashboardUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlBase);
            this.Name = "NotificationDashboardUnit";
            this.Size = new System.Drawing.Size(514, 40);
            this.DoubleClick += new System.EventHandler(this.lblNotificationContent_DoubleClick);
            this.tlBase.ResumeLayout(false);
            this.pnlInfoImg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.tlTextPart.ResumeLayout(false);
            this.tlTextPart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDismiss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDismissAll)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.Panel pnlInfoImg;
        private System.Windows.Forms.PictureBox picInfo;
        private System.Windows.Forms.TableLayoutPanel tlTextPart;
        private System.Windows.Forms.Label lblAge;
        private System.Windows.Forms.Label lblNotificationContent;
        private System.Windows.Forms.ToolTip UnitToolTips;
        private System.Windows.Forms.PictureBox picDismiss;
        private System.Windows.Forms.PictureBox picDismissAll;
    }
}
