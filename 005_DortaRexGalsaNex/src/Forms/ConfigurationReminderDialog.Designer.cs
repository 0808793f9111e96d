namespace DortaRex.GalsaNex.Forms
{
    partial class ConfigurationReminderDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.miRemindTomorrow = new Telerik.WinControls.UI.RadMenuItem();
            this.miRemindInThreeDays = new Telerik.WinControls.UI.RadMenuItem();
            this.miRemindOnNextWeek = new Telerik.WinControls.UI.RadMenuItem();
            this.miRemindInThreeMonths = new Telerik.WinControls.UI.RadMenuItem();
            this.miNeverRemindMeAgain = new Telerik.WinControls.UI.RadMenuItem();
            this.btnEnable = new Telerik.WinControls.UI.RadButton();
            this.lblText = new Telerik.WinControls.UI.RadLabel();
            this.btnRemindLater = new Telerik.WinControls.UI.RadDropDownButton();
            this.grpHorizLine = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemindLater)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(391, 38);
            this.TitleBar.Text = "Configuration";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnRemindLater);
            this.contentPanel.Controls.Add(this.btnEnable);
            this.contentPanel.Controls.Add(this.grpHorizLine);
            this.contentPanel.Controls.Add(this.lblText);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentPanel.Location = new System.Drawing.Point(5, 38);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.contentPanel.Size = new System.Drawing.Size(380, 228);
            this.contentPanel.TabIndex = 27;
            // 
            // btnEnable
            // 
            this.btnEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnable.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnEnable.Location = new System.Drawing.Point(280, 200);
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.Size = new System.Drawing.Size(88, 24);
            this.btnEnable.TabIndex = 9;
            this.btnEnable.Text = "Enable";
            // 
            // lblText
            // 
            this.lblText.AutoSize = false;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblText.Location = new System.Drawing.Point(8, 0);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.lblText.RootElement.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblText.Size = new System.Drawing.Size(372, 186);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Enter notification here.";
            this.lblText.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnRemindLater
            // 
            this.btnRemindLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemindLater.Location = new System.Drawing.Point(150, 200);
            this.btnRemindLater.Name = "btnRemindLater";
            this.btnRemindLater.Size = new System.Drawing.Size(118, 24);
            this.btnRemindLater.TabIndex = 9;
            this.btnRemindLater.Text = "Remind me again";
            this.btnRemindLater.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.miRemindTomorrow,
            this.miRemindInThreeDays,
            this.miRemindOnNextWeek,
            this.miRemindInThreeMonths,
            this.miNeverRemindMeAgain});
            this.btnRemindLater.Click += new System.EventHandler(this.btnRemindLater_Click);
            // 
            // miRemindTomorrow
            // 
            this.miRemindTomorrow.Class = "RadMenuItem";
            this.miRemindTomorrow.DescriptionText = "";
            this.miRemindTomorrow.IsMainMenuItem = false;
            this.miRemindTomorrow.Text = "Remind Tomorrow";
            this.miRemindTomorrow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miRemindTomorrow.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.miRemindTomorrow.Click += new System.EventHandler(this.miRemindTomorrow_Click);
            // 
            // miRemindInThreeDays
            // 
            this.miRemindInThreeDays.Class = "RadMenuItem";
            this.miRemindInThreeDays.DescriptionText = "";
            this.miRemindInThreeDays.IsMainMenuItem = false;
            this.miRemindInThreeDays.Text = "Remind in Three Days";
            this.miRemindInThreeDays.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miRemindInThreeDays.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.miRemindInThreeDays.Click += new System.EventHandler(this.miRemindInThreeDays_Click);
            // 
            // miRemindOnNextWeek
            // 
            this.miRemindOnNextWeek.Class = "RadMenuItem";
            this.miRemindOnNextWeek.DescriptionText = "";
            this.miRemindOnNextWeek.IsMainMenuItem = false;
            this.miRemindOnNextWeek.Text = "Remind on Next Week";
            this.miRemindOnNextWeek.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miRemindOnNextWeek.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.miRemindOnNextWeek.Click += new System.EventHandler(this.miRemindOnNextWeek_Click);
            // 
            // miRemindInThreeMonths
            // 
            this.miRemindInThreeMonths.Class = "RadMenuItem";
            this.miRemindInThreeMonths.DescriptionText = "";
            this.miRemindInThreeMonths.IsMainMenuItem = false;
            this.miRemindInThreeMonths.Text = "Remind In Three Months";
            this.miRemindInThreeMonths.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miRemindInThreeMonths.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.miRemindInThreeMonths.Click += new System.EventHandler(this.miRemindInThreeMonths_Click);
            // 
            // miNeverRemindMeAgain
            // 
            this.miNeverRemindMeAgain.Class = "RadMenuItem";
            this.miNeverRemindMeAgain.DescriptionText = "";
            this.miNeverRemindMeAgain.IsMainMenuItem = false;
            this.miNeverRemindMeAgain.Text = "Never remind me again";
            this.miNeverRemindMeAgain.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.miNeverRemindMeAgain.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.miNeverRemindMeAgain.Click += new System.EventHandler(this.miNeverRemindMeAgain_Click);
            // 
            // grpHorizLine
            // 
            this.grpHorizLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHorizLine.Location = new System.Drawing.Point(10, 186);
            this.grpHorizLine.Name = "grpHorizLine";
            this.grpHorizLine.Size = new System.Drawing.Size(365, 10);
            this.grpHorizLine.TabIndex = 1;
            this.grpHorizLine.TabStop = false;
            // 
            // ConfigurationReminderDialog
            // 
            this.Caption = "Configuration";
            this.ClientSize = new System.Drawing.Size(391, 301);
            this.Name = "ConfigurationReminderDialog";
            this.Text = "Configuration";
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.MinimumSize = new System.Drawing.Size(391, 301);
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemindLater)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnEnable;
        private Telerik.WinControls.UI.RadLabel lblText;
        private Telerik.WinControls.UI.RadDropDownButton btnRemindLater;
        private Telerik.WinControls.UI.RadMenuItem miRemindTomorrow;
        private Telerik.WinControls.UI.RadMenuItem miRemindInThreeDays;
        private Telerik.WinControls.UI.RadMenuItem miRemindOnNextWeek;
        private Telerik.WinControls.UI.RadMenuItem miRemindInThreeMonths;
        private Telerik.WinControls.UI.RadMenuItem miNeverRemindMeAgain;
        private System.Windows.Forms.GroupBox grpHorizLine;
    }
}
