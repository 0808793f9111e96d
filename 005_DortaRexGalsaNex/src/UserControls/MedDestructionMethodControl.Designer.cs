namespace DortaRex.GalsaNex.UserControls
{
    partial class MedDestructionMethodControl
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lbMedDestructionMethods;
        private Telerik.WinControls.UI.RadTextBox tbMethod;
        private System.Windows.Forms.Label lblMethod;
        private global::DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private Telerik.WinControls.UI.RadPanel pnlMain;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
        #endregion

        #region Methods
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
        	this.lbMedDestructionMethods = new System.Windows.Forms.ListBox();
        	this.tbMethod = new Telerik.WinControls.UI.RadTextBox();
        	this.lblMethod = new System.Windows.Forms.Label();
        	this.editorControl = new global::DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
        	this.pnlMain = new Telerik.WinControls.UI.RadPanel();
        	this.btMoveDown = new System.Windows.Forms.Button();
        	this.btMoveUp = new System.Windows.Forms.Button();
        	this.radPanel1.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.tbMethod)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
        	this.pnlMain.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// radPanel1
        	// 
        	this.radPanel1.Controls.Add(this.pnlMain);
        	this.radPanel1.Size = new System.Drawing.Size(401, 400);
        	// 
        	// lbMedDestructionMethods
        	// 
        	this.lbMedDestructionMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left)));
        	this.lbMedDestructionMethods.DisplayMember = "MedDestructionMethod";
        	this.lbMedDestructionMethods.Location = new System.Drawing.Point(17, 123);
        	this.lbMedDestructionMethods.Name = "lbMedDestructionMethods";
        	this.lbMedDestructionMethods.Size = new System.Drawing.Size(290, 199);
        	this.lbMedDestructionMethods.TabIndex = 2;
        	this.lbMedDestructionMethods.ValueMember = "MedDestructionMethod";
        	this.lbMedDestructionMethods.Click += new System.EventHandler(this.MedDestructionMethodListListBoxClick);
        	// 
        	// tbMethod
        	// 
        	this.tbMethod.ForeColor = System.Drawing.Color.Black;
        	this.tbMethod.Location = new System.Drawing.Point(17, 35);
        	this.tbMethod.Name = "tbMethod";
        	// 
        	// 
        	// 
        	this.tbMethod.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
        	this.tbMethod.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
        	this.tbMethod.Size = new System.Drawing.Size(290, 22);
        	this.tbMethod.TabIndex = 0;
        	this.tbMethod.TextChanged += new System.EventHandler(this.MethodTextBoxTextChanged);
        	// 
        	// lblMethod
        	// 
        	this.lblMethod.AutoSize = true;
        	this.lblMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        	this.lblMethod.Location = new System.Drawing.Point(13, 12);
        	this.lblMethod.Name = "lblMethod";
        	this.lblMethod.Size = new System.Drawing.Size(224, 20);
        	this.lblMethod.TabIndex = 0;
        	this.lblMethod.Text = "$(Med Disposition) Method";
        	// 
        	// editorControl
        	// 
        	this.editorControl.AutoScroll = true;
        	this.editorControl.EditButtonVisible = false;
        	this.editorControl.Location = new System.Drawing.Point(17, 61);
        	this.editorControl.Name = "editorControl";
        	this.editorControl.RaiseDataChangedEvents = false;
        	this.editorControl.Size = new System.Drawing.Size(200, 56);
        	this.editorControl.TabIndex = 1;
        	this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClicked);
        	this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClicked);
        	this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClicked);
        	this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClicked);
        	// 
        	// pnlMain
        	// 
        	this.pnlMain.Controls.Add(this.btMoveDown);
        	this.pnlMain.Controls.Add(this.btMoveUp);
        	this.pnlMain.Controls.Add(this.lblMethod);
        	this.pnlMain.Controls.Add(this.editorControl);
        	this.pnlMain.Controls.Add(this.lbMedDestructionMethods);
        	this.pnlMain.Controls.Add(this.tbMethod);
        	this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.pnlMain.ForeColor = System.Drawing.Color.Black;
        	this.pnlMain.Location = new System.Drawing.Point(2, 2);
        	this.pnlMain.Name = "pnlMain";
        	this.pnlMain.Size = new System.Drawing.Size(397, 396);
        	this.pnlMain.TabIndex = 3;
        	// 
        	// btMoveDown
        	// 
        	this.btMoveDown.Location = new System.Drawing.Point(313, 152);
        	this.btMoveDown.Name = "btMoveDown";
        	this.btMoveDown.Size = new System.Drawing.Size(75, 23);
        	this.btMoveDown.TabIndex = 19;
        	this.btMoveDown.Text = "Move Down";
        	this.btMoveDown.UseVisualStyleBackColor = true;
        	this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
        	// 
        	// btMoveUp
        	// 
        	this.btMoveUp.Location = new System.Drawing.Point(313, 123);
        	this.btMoveUp.Name = "btMoveUp";
        	this.btMoveUp.Size = new System.Drawing.Size(75, 23);
        	this.btMoveUp.TabIndex = 18;
        	this.btMoveUp.Text = "Move Up";
        	this.btMoveUp.UseVisualStyleBackColor = true;
        	this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
        	// 
        	// MedDestructionMethodControl
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.Name = "MedDestructionMethodControl";
        	this.Size = new System.Drawing.Size(401, 400);
        	this.radPanel1.ResumeLayout(false);
        	((System.ComponentModel.ISupportInitialize)(this.tbMethod)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
        	this.pnlMain.ResumeLayout(false);
        	this.pnlMain.PerformLayout();
        	this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
