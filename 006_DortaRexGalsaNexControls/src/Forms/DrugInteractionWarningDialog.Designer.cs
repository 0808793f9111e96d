namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class DrugInteractionWarningDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrugInteractionWarningDialog));
            this.chkConfirmInteraction = new System.Windows.Forms.CheckBox();
            this.FormOkButton = new Telerik.WinControls.UI.RadButton();
            this.FormCancelButton = new Telerik.WinControls.UI.RadButton();
            this.pnlListOfNonCheckedDrugs = new System.Windows.Forms.Panel();
            this.lblNotCheckedTitle = new System.Windows.Forms.Label();
            this.lstExcluded = new System.Windows.Forms.ListBox();
            this.lblNotCheckedDescription = new System.Windows.Forms.Label();
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.txDisclaimer = new System.Windows.Forms.TextBox();
            this.txInfo_DoubleClickToSeeMoreInfo = new System.Windows.Forms.TextBox();
            this.pnlWarningsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDisclaimer = new System.Windows.Forms.Panel();
            this.lblSeeFullDisclaimer = new System.Windows.Forms.LinkLabel();
            this.btnPrint = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).BeginInit();
            this.pnlListOfNonCheckedDrugs.SuspendLayout();
            this.pnlDisclaimer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnPrint);
            this.contentPanel.Controls.Add(this.pnlWarningsPanel);
            this.contentPanel.Controls.Add(this.pnlListOfNonCheckedDrugs);
            this.contentPanel.Controls.Add(this.pnlDisclaimer);
            this.contentPanel.Controls.Add(this.txInfo_DoubleClickToSeeMoreInfo);
            this.contentPanel.Controls.Add(this.FormCancelButton);
            this.contentPanel.Controls.Add(this.FormOkButton);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 50);
            this.contentPanel.Size = new System.Drawing.Size(788, 598);
            // 
            // chkConfirmInteraction
            // 
            this.chkConfirmInteraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkConfirmInteraction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfirmInteraction.Location = new System.Drawing.Point(468, 48);
            this.chkConfirmInteraction.Name = "chkConfirmInteraction";
            this.chkConfirmInteraction.Size = new System.Drawing.Size(298, 44);
            this.chkConfirmInteraction.TabIndex = 1;
            this.chkConfirmInteraction.Text = "I have read this information regarding the dangers of prescribing this medication.";
            this.chkConfirmInteraction.UseVisualStyleBackColor = true;
            this.chkConfirmInteraction.CheckedChanged += new System.EventHandler(this.chkConfirmInteraction_CheckedChanged);
            // 
            // FormOkButton
            // 
            this.FormOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FormOkButton.Enabled = false;
            this.FormOkButton.Location = new System.Drawing.Point(582, 561);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(111, 28);
            this.FormOkButton.TabIndex = 5;
            this.FormOkButton.TabStop = false;
            this.FormOkButton.Text = "Save Anyway";
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FormCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.FormCancelButton.Location = new System.Drawing.Point(699, 561);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 28);
            this.FormCancelButton.TabIndex = 6;
            this.FormCancelButton.TabStop = false;
            this.FormCancelButton.Text = "Cancel";
            // 
            // pnlListOfNonCheckedDrugs
            // 
            this.pnlListOfNonCheckedDrugs.Controls.Add(this.lblNotCheckedTitle);
            this.pnlListOfNonCheckedDrugs.Controls.Add(this.lstExcluded);
            this.pnlListOfNonCheckedDrugs.Controls.Add(this.lblNotCheckedDescription);
            this.pnlListOfNonCheckedDrugs.Controls.Add(this.chkConfirmInteraction);
            this.pnlListOfNonCheckedDrugs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlListOfNonCheckedDrugs.Location = new System.Drawing.Point(8, 386);
            this.pnlListOfNonCheckedDrugs.Name = "pnlListOfNonCheckedDrugs";
            this.pnlListOfNonCheckedDrugs.Size = new System.Drawing.Size(780, 110);
            this.pnlListOfNonCheckedDrugs.TabIndex = 7;
            // 
            // lblNotCheckedTitle
            // 
            this.lblNotCheckedTitle.AutoSize = true;
            this.lblNotCheckedTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotCheckedTitle.Location = new System.Drawing.Point(7, 4);
            this.lblNotCheckedTitle.Name = "lblNotCheckedTitle";
            this.lblNotCheckedTitle.Size = new System.Drawing.Size(65, 26);
            this.lblNotCheckedTitle.TabIndex = 11;
            this.lblNotCheckedTitle.Text = "Items Not \r\nChecked";
            // 
            // lstExcluded
            // 
            this.lstExcluded.FormattingEnabled = true;
            this.lstExcluded.Location = new System.Drawing.Point(7, 46);
            this.lstExcluded.Name = "lstExcluded";
            this.lstExcluded.Size = new System.Drawing.Size(381, 56);
            this.lstExcluded.TabIndex = 1;
            // 
            // lblNotCheckedDescription
            // 
            this.lblNotCheckedDescription.AutoSize = true;
            this.lblNotCheckedDescription.Location = new System.Drawing.Point(94, 4);
            this.lblNotCheckedDescription.Name = "lblNotCheckedDescription";
            this.lblNotCheckedDescription.Size = new System.Drawing.Size(649, 39);
            this.lblNotCheckedDescription.TabIndex = 0;
            this.lblNotCheckedDescription.Text = resources.GetString("lblNotCheckedDescription.Text");
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.AutoSize = true;
            this.lblDisclaimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisclaimer.Location = new System.Drawing.Point(8, 4);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(65, 13);
            this.lblDisclaimer.TabIndex = 10;
            this.lblDisclaimer.Text = "Disclaimer";
            // 
            // txDisclaimer
            // 
            this.txDisclaimer.BackColor = System.Drawing.Color.White;
            this.txDisclaimer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txDisclaimer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txDisclaimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txDisclaimer.Location = new System.Drawing.Point(0, 20);
            this.txDisclaimer.Multiline = true;
            this.txDisclaimer.Name = "txDisclaimer";
            this.txDisclaimer.ReadOnly = true;
            this.txDisclaimer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txDisclaimer.Size = new System.Drawing.Size(780, 32);
            this.txDisclaimer.TabIndex = 9;
            this.txDisclaimer.TabStop = false;
            this.txDisclaimer.Text = resources.GetString("txDisclaimer.Text");
            // 
            // txInfo_DoubleClickToSeeMoreInfo
            // 
            this.txInfo_DoubleClickToSeeMoreInfo.BackColor = System.Drawing.SystemColors.Info;
            this.txInfo_DoubleClickToSeeMoreInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txInfo_DoubleClickToSeeMoreInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txInfo_DoubleClickToSeeMoreInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txInfo_DoubleClickToSeeMoreInfo.Location = new System.Drawing.Point(8, 0);
            this.txInfo_DoubleClickToSeeMoreInfo.Name = "txInfo_DoubleClickToSeeMoreInfo";
            this.txInfo_DoubleClickToSeeMoreInfo.ReadOnly = true;
            this.txInfo_DoubleClickToSeeMoreInfo.Size = new System.Drawing.Size(780, 20);
            this.txInfo_DoubleClickToSeeMoreInfo.TabIndex = 8;
            this.txInfo_DoubleClickToSeeMoreInfo.TabStop = false;
            this.txInfo_DoubleClickToSeeMoreInfo.Text = "Double click a warning to see more information";
            this.txInfo_DoubleClickToSeeMoreInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pnlWarningsPanel
            // 
            this.pnlWarningsPanel.AutoScroll = true;
            this.pnlWarningsPanel.ColumnCount = 1;
            this.pnlWarningsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWarningsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWarningsPanel.Location = new System.Drawing.Point(8, 20);
            this.pnlWarningsPanel.Name = "pnlWarningsPanel";
            this.pnlWarningsPanel.RowCount = 1;
            this.pnlWarningsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlWarningsPanel.Size = new System.Drawing.Size(780, 366);
            this.pnlWarningsPanel.TabIndex = 9;
            // 
            // pnlDisclaimer
            // 
            this.pnlDisclaimer.Controls.Add(this.lblSeeFullDisclaimer);
            this.pnlDisclaimer.Controls.Add(this.lblDisclaimer);
            this.pnlDisclaimer.Controls.Add(this.txDisclaimer);
            this.pnlDisclaimer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDisclaimer.Location = new System.Drawing.Point(8, 496);
            this.pnlDisclaimer.Name = "pnlDisclaimer";
            this.pnlDisclaimer.Size = new System.Drawing.Size(780, 52);
            this.pnlDisclaimer.TabIndex = 10;
            // 
            // lblSeeFullDisclaimer
            // 
            this.lblSeeFullDisclaimer.AutoSize = true;
            this.lblSeeFullDisclaimer.Location = new System.Drawing.Point(80, 4);
            this.lblSeeFullDisclaimer.Name = "lblSeeFullDisclaimer";
            this.lblSeeFullDisclaimer.Size = new System.Drawing.Size(156, 13);
            this.lblSeeFullDisclaimer.TabIndex = 11;
            this.lblSeeFullDisclaimer.TabStop = true;
            this.lblSeeFullDisclaimer.Text = "(click here to see full disclaimer)";
            this.lblSeeFullDisclaimer.Click += new System.EventHandler(this.lblSeeFullDisclaimer_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.print;
            this.btnPrint.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrint.Location = new System.Drawing.Point(15, 561);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(28, 28);
            this.btnPrint.TabIndex = 6;
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // DrugInteractionWarningDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "DrugInteractionWarningDialog";
            this.ClientSize = new System.Drawing.Size(800, 654);
            this.MinimumSize = new System.Drawing.Size(785, 408);
            this.Name = "DrugInteractionWarningDialog";
            this.Text = "DrugInteractionWarningDialog";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FormOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FormCancelButton)).EndInit();
            this.pnlListOfNonCheckedDrugs.ResumeLayout(false);
            this.pnlListOfNonCheckedDrugs.PerformLayout();
            this.pnlDisclaimer.ResumeLayout(false);
            this.pnlDisclaimer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox chkConfirmInteraction;
        private Telerik.WinControls.UI.RadButton FormCancelButton;
        private Telerik.WinControls.UI.RadButton FormOkButton;
        private System.Windows.Forms.Panel pnlListOfNonCheckedDrugs;
        private System.Windows.Forms.ListBox lstExcluded;
        private System.Windows.Forms.Label lblNotCheckedDescription;
        private System.Windows.Forms.TextBox txInfo_DoubleClickToSeeMoreInfo;
        private System.Windows.Forms.TextBox txDisclaimer;
        private System.Windows.Forms.Label lblDisclaimer;
        private System.Windows.Forms.Label lblNotCheckedTitle;
        private System.Windows.Forms.TableLayoutPanel pnlWarningsPanel;
        private System.Windows.Forms.Panel pnlDisclaimer;
        private System.Windows.Forms.LinkLabel lblSeeFullDisclaimer;
        private Telerik.WinControls.UI.RadButton btnPrint;
    }
}
