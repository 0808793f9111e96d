namespace DortaRex.GalsaNex.UserControls
{
    partial class PRNReasonsControl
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
            this.pnlMain = new Telerik.WinControls.UI.RadPanel();
            this.tbPRNReason = new Telerik.WinControls.UI.RadTextBox();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.lbPRNReasons = new System.Windows.Forms.ListBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblPRNReasons  = new System.Windows.Forms.Label();

            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPRNReason)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.btMoveDown);
            this.radPanel1.Controls.Add(this.btMoveUp);
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(407, 304);
            // 
            // lblPRNReasons
            // 
            lblPRNReasons.AutoSize = true;
            lblPRNReasons.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            lblPRNReasons.Location = new System.Drawing.Point(13, 12);
            lblPRNReasons.Name = "lblPRNReasons";
            lblPRNReasons.Size = new System.Drawing.Size(121, 20);
            lblPRNReasons.TabIndex = 12;
            lblPRNReasons.Text = "PRN Reasons";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlMain.Controls.Add(this.tbPRNReason);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.lbPRNReasons);
            this.pnlMain.Controls.Add(lblPRNReasons);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            // 
            // 
            // 
            this.pnlMain.RootElement.AccessibleDescription = null;
            this.pnlMain.RootElement.AccessibleName = null;
            this.pnlMain.RootElement.ControlBounds = new System.Drawing.Rectangle(2, 2, 200, 100);
            this.pnlMain.Size = new System.Drawing.Size(403, 300);
            this.pnlMain.TabIndex = 11;
            // 
            // tbPRNReason
            // 
            this.tbPRNReason.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbPRNReason.ForeColor = System.Drawing.Color.Black;
            this.tbPRNReason.Location = new System.Drawing.Point(17, 35);
            this.tbPRNReason.Name = "tbPRNReason";
            this.tbPRNReason.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // 
            // 
            this.tbPRNReason.RootElement.AccessibleDescription = null;
            this.tbPRNReason.RootElement.AccessibleName = null;
            this.tbPRNReason.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.tbPRNReason.RootElement.ControlBounds = new System.Drawing.Rectangle(17, 35, 100, 20);
            this.tbPRNReason.RootElement.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbPRNReason.RootElement.StretchVertically = true;
            this.tbPRNReason.Size = new System.Drawing.Size(290, 22);
            this.tbPRNReason.TabIndex = 13;
            this.tbPRNReason.TabStop = false;
            this.tbPRNReason.TextChanged += new System.EventHandler(this.MethodTextBoxTextChanged);
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(17, 61);
            this.editorControl.Name = "editorControl";
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(200, 56);
            this.editorControl.TabIndex = 14;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
            this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
            this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
            // 
            // lbPRNReasons
            // 
            this.lbPRNReasons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPRNReasons.BackColor = System.Drawing.SystemColors.Window;
            this.lbPRNReasons.DisplayMember = "ReasonCode";
            this.lbPRNReasons.Location = new System.Drawing.Point(17, 123);
            this.lbPRNReasons.Name = "lbPRNReasons";
            this.lbPRNReasons.Size = new System.Drawing.Size(290, 160);
            this.lbPRNReasons.TabIndex = 15;
            this.lbPRNReasons.ValueMember = "GUID";
            this.lbPRNReasons.Click += new System.EventHandler(this.MedDestructionMethodListListBoxClick);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(319, 152);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 19;
            this.btMoveDown.Text = "Move Down";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(319, 123);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btMoveUp.TabIndex = 18;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // PRNReasonsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PRNReasonsControl";
            this.Size = new System.Drawing.Size(407, 304);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPRNReason)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Controls

        private Telerik.WinControls.UI.RadPanel pnlMain;
        private Telerik.WinControls.UI.RadTextBox tbPRNReason;
        private global::DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private System.Windows.Forms.ListBox lbPRNReasons;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        #endregion
    }
}
