namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class CancelSyncPrompt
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancelUpdate = new Telerik.WinControls.UI.RadButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mnuPause = new Telerik.WinControls.UI.RadDropDownMenu();
            this.mnuPause5Min = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPause15Min = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPause30Min = new Telerik.WinControls.UI.RadMenuItem();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuPause)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pictureBox1);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Controls.Add(this.btnCancelUpdate);
            this.contentPanel.Controls.Add(this.lblMessage);
            this.contentPanel.Size = new System.Drawing.Size(418, 135);
            // 
            // btnCancelUpdate
            // 
            this.btnCancelUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelUpdate.Location = new System.Drawing.Point(190, 52);
            this.btnCancelUpdate.Name = "btnCancelUpdate";
            this.btnCancelUpdate.Size = new System.Drawing.Size(220, 28);
            this.btnCancelUpdate.TabIndex = 10;
            this.btnCancelUpdate.Text = "Update Later - let me Record Meds now";
            this.btnCancelUpdate.Click += new System.EventHandler(this.btnCancelUpdate_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(59, 13);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(348, 49);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "GalsaNex is updating -- you cannot record meds until it is done.";
            //
            // btnClose
            //
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(190, 86);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(220, 28);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Wait for sync to complete";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.info;
            this.pictureBox1.Location = new System.Drawing.Point(5, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 49);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // mnuPause
            // 
            this.mnuPause.AnimationEnabled = false;
            this.mnuPause.AnimationFrames = 4;
            this.mnuPause.AnimationType = Telerik.WinControls.UI.PopupAnimationTypes.None;
            this.mnuPause.AutoSize = true;
            this.mnuPause.DropDownAnimationDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.mnuPause.DropShadow = true;
            this.mnuPause.EasingType = Telerik.WinControls.RadEasingType.Linear;
            this.mnuPause.EnableAeroEffects = false;
            this.mnuPause.FadeAnimationFrames = 10;
            this.mnuPause.FadeAnimationSpeed = 10;
            this.mnuPause.FadeAnimationType = Telerik.WinControls.UI.FadeAnimationType.FadeIn;
            this.mnuPause.FitToScreenMode = Telerik.WinControls.UI.FitToScreenModes.WholeControl;
            this.mnuPause.HorizontalAlignmentCorrectionMode = Telerik.WinControls.UI.AlignmentCorrectionMode.SnapToOuterEdges;

            this.mnuPause.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuPause5Min,
            this.mnuPause15Min,
            this.mnuPause30Min});
            this.mnuPause.Location = new System.Drawing.Point(-6, -50);
            this.mnuPause.Maximum = new System.Drawing.Size(0, 0);
            this.mnuPause.Minimum = new System.Drawing.Size(0, 0);
            this.mnuPause.Name = "mnuPause";
            this.mnuPause.Opacity = 1;
            this.mnuPause.ProcessKeyboard = false;
            this.mnuPause.RollOverItemSelection = true;
            this.mnuPause.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.mnuPause.Size = new System.Drawing.Size(129, 68);
            this.mnuPause.TabIndex = 0;
            this.mnuPause.Text = "radDropDownMenu1";
            this.mnuPause.VerticalAlignmentCorrectionMode = Telerik.WinControls.UI.AlignmentCorrectionMode.SnapToOuterEdges;
            this.mnuPause.Visible = false;
            // 
            // mnuPause5Min
            // 
            this.mnuPause5Min.AccessibleDescription = "Pause 5 minutes";
            this.mnuPause5Min.AccessibleName = "Pause 5 minutes";
            this.mnuPause5Min.Name = "mnuPause5Min";
            this.mnuPause5Min.Text = "Pause 5 minutes";
            this.mnuPause5Min.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuPause5Min.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuPause5Min.Click += new System.EventHandler(this.mnuPause5Min_Click);
            // 
            // mnuPause15Min
            // 
            this.mnuPause15Min.AccessibleDescription = "Pause 15 minutes";
            this.mnuPause15Min.AccessibleName = "Pause 15 minutes";
            this.mnuPause15Min.Name = "mnuPause15Min";
            this.mnuPause15Min.Text = "Pause 15 minutes";
            this.mnuPause15Min.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuPause15Min.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuPause15Min.Click += new System.EventHandler(this.mnuPause15Min_Click);
            // 
            // mnuPause30Min
            // 
            this.mnuPause30Min.AccessibleDescription = "Pause 30 minutes";
            this.mnuPause30Min.AccessibleName = "Pause 30 minutes";
            this.mnuPause30Min.Name = "mnuPause30Min";
            this.mnuPause30Min.Text = "Pause 30 minutes";
            this.mnuPause30Min.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mnuPause30Min.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuPause30Min.Click += new System.EventHandler(this.mnuPause30Min_Click);
            // 
            // CancelSyncPrompt
            // 
            this.Caption = "Currently Updating";
            this.ClientSize = new System.Drawing.Size(427, 195);
            this.Name = "CancelSyncPrompt";
            this.Text = "Currently Updating";
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuPause)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected Telerik.WinControls.UI.RadButton btnCancelUpdate;
        private System.Windows.Forms.Label lblMessage;
        protected Telerik.WinControls.UI.RadButton btnClose;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadDropDownMenu mnuPause;
        private Telerik.WinControls.UI.RadMenuItem mnuPause5Min;
        private Telerik.WinControls.UI.RadMenuItem mnuPause15Min;
        private Telerik.WinControls.UI.RadMenuItem mnuPause30Min;
    }
}
