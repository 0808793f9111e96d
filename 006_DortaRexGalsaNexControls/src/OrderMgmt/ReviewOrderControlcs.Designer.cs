namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class ReviewOrderControlcs
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlButtons;
        private Telerik.WinControls.UI.RadButton btnFix;
        private Telerik.WinControls.UI.RadButton btnReject;
        private Telerik.WinControls.UI.RadButton btnApprove;
        private System.Windows.Forms.Panel pnlReviewed;
        private System.Windows.Forms.CheckBox chckbxReviewed;
        private System.Windows.Forms.PictureBox pctbxInfo;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlNoReview;
        private System.Windows.Forms.ToolTip ttButtons;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnFix = new Telerik.WinControls.UI.RadButton();
            this.btnReject = new Telerik.WinControls.UI.RadButton();
            this.btnApprove = new Telerik.WinControls.UI.RadButton();
            this.pnlReviewed = new System.Windows.Forms.Panel();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pctbxInfo = new System.Windows.Forms.PictureBox();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.chckbxReviewed = new System.Windows.Forms.CheckBox();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlNoReview = new System.Windows.Forms.Panel();
            this.ttButtons = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApprove)).BeginInit();
            this.pnlReviewed.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctbxInfo)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnReject);
            this.pnlButtons.Controls.Add(this.btnApprove);
            this.pnlButtons.Controls.Add(this.btnFix);
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(228, 25);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnFix
            // 
            this.btnFix.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnFix.Enabled = false;
            this.btnFix.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFix.Location = new System.Drawing.Point(155, 1);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new System.Drawing.Size(70, 23);
            this.btnFix.TabIndex = 2;
            this.btnFix.Text = "Fix";
            this.btnFix.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFix.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnFix.Visible = false;
            this.btnFix.Click += new System.EventHandler(this.OnButtonFixClick);
            // 
            // btnReject
            // 
            this.btnReject.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnReject.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReject.Location = new System.Drawing.Point(155, 1);
            this.btnReject.Name = "btnReject";
            this.btnReject.Size = new System.Drawing.Size(70, 23);
            this.btnReject.TabIndex = 1;
            this.btnReject.Text = "Reject";
            this.btnReject.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReject.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ttButtons.SetToolTip(this.btnReject, "Click this button to reject this change and leave things as they were, and mark order as Reviewed");
            this.btnReject.Click += new System.EventHandler(this.OnButtonRejectClick);
            // 
            // btnApprove
            // 
            this.btnApprove.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnApprove.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApprove.Location = new System.Drawing.Point(79, 1);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.Size = new System.Drawing.Size(70, 23);
            this.btnApprove.TabIndex = 0;
            this.btnApprove.Text = "Approve";
            this.btnApprove.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ttButtons.SetToolTip(this.btnApprove, "Make corrections, if needed, then click to Approve and mark as Reviewed");
            this.btnApprove.Click += new System.EventHandler(this.OnButtonApproveClick);
            // 
            // pnlReviewed
            // 
            this.pnlReviewed.Controls.Add(this.pnlCenter);
            this.pnlReviewed.Controls.Add(this.pnlLeft);
            this.pnlReviewed.Location = new System.Drawing.Point(0, 0);
            this.pnlReviewed.Name = "pnlReviewed";
            this.pnlReviewed.Size = new System.Drawing.Size(228, 25);
            this.pnlReviewed.TabIndex = 1;
            // 
            // pnlCenter
            // 
            this.pnlCenter.AutoSize = true;
            this.pnlCenter.Controls.Add(this.pctbxInfo);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCenter.Location = new System.Drawing.Point(80, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(21, 25);
            this.pnlCenter.TabIndex = 4;
            // 
            // pctbxInfo
            // 
            this.pctbxInfo.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.info_small;
            this.pctbxInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pctbxInfo.Location = new System.Drawing.Point(0, 3);
            this.pctbxInfo.Name = "pctbxInfo";
            this.pctbxInfo.Size = new System.Drawing.Size(18, 22);
            this.pctbxInfo.TabIndex = 2;
            this.pctbxInfo.TabStop = false;
            this.pctbxInfo.Visible = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AutoSize = true;
            this.pnlLeft.Controls.Add(this.chckbxReviewed);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(80, 25);
            this.pnlLeft.TabIndex = 3;
            // 
            // chckbxReviewed
            // 
            this.chckbxReviewed.AutoSize = true;
            this.chckbxReviewed.BackColor = System.Drawing.Color.Transparent;
            this.chckbxReviewed.Location = new System.Drawing.Point(3, 5);
            this.chckbxReviewed.Name = "chckbxReviewed";
            this.chckbxReviewed.Size = new System.Drawing.Size(74, 17);
            this.chckbxReviewed.TabIndex = 0;
            this.chckbxReviewed.Text = "Reviewed";
            this.chckbxReviewed.UseVisualStyleBackColor = false;
            this.chckbxReviewed.CheckedChanged += new System.EventHandler(this.OnReviewedCheckboxCheckedChanged);
            // 
            // ttInfo
            // 
            this.ttInfo.AutomaticDelay = 15000;
            this.ttInfo.AutoPopDelay = 150000;
            this.ttInfo.InitialDelay = 500;
            this.ttInfo.IsBalloon = true;
            this.ttInfo.ReshowDelay = 100;
            this.ttInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttInfo.ToolTipTitle = "Reviewed date";
            // 
            // pnlNoReview
            // 
            this.pnlNoReview.Location = new System.Drawing.Point(0, 0);
            this.pnlNoReview.Name = "pnlNoReview";
            this.pnlNoReview.Size = new System.Drawing.Size(228, 25);
            this.pnlNoReview.TabIndex = 2;
            // 
            // ttButtons
            // 
            this.ttButtons.AutomaticDelay = 15000;
            this.ttButtons.AutoPopDelay = 150000;
            this.ttButtons.InitialDelay = 500;
            this.ttButtons.IsBalloon = true;
            this.ttButtons.ReshowDelay = 100;
            this.ttButtons.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ReviewOrderControlcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlReviewed);
            this.Controls.Add(this.pnlNoReview);
            this.Name = "ReviewOrderControlcs";
            this.Size = new System.Drawing.Size(228, 25);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApprove)).EndInit();
            this.pnlReviewed.ResumeLayout(false);
            this.pnlReviewed.PerformLayout();
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctbxInfo)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
