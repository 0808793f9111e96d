namespace DortaRex.GalsaNex.UserControls
{
    partial class ChartingNotesCategoriesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new Telerik.WinControls.UI.RadPanel();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.tbNotesCategory = new Telerik.WinControls.UI.RadTextBox();
            this.lbCustomNotesCategories = new System.Windows.Forms.ListBox();
            System.Windows.Forms.Label lblNotesCategories = new System.Windows.Forms.Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotesCategory)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(400, 400);
            // 
            // lblNotesCategories
            // 
            lblNotesCategories.AutoSize = true;
            lblNotesCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNotesCategories.Location = new System.Drawing.Point(13, 12);
            lblNotesCategories.Name = "lblNotesCategories";
            lblNotesCategories.Size = new System.Drawing.Size(148, 20);
            lblNotesCategories.TabIndex = 3;
            lblNotesCategories.Text = "Notes Categories";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btMoveDown);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.btMoveUp);
            this.pnlMain.Controls.Add(this.tbNotesCategory);
            this.pnlMain.Controls.Add(lblNotesCategories);
            this.pnlMain.Controls.Add(this.lbCustomNotesCategories);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(396, 396);
            this.pnlMain.TabIndex = 1;
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(313, 152);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 25;
            this.btMoveDown.Text = "Move Down";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // editorControl
            // 
            this.editorControl.AutoScroll = true;
            this.editorControl.EditButtonVisible = false;
            this.editorControl.Location = new System.Drawing.Point(17, 61);
            this.editorControl.Name = "editorControl";
            this.editorControl.RaiseDataChangedEvents = false;
            this.editorControl.Size = new System.Drawing.Size(200, 56);
            this.editorControl.TabIndex = 5;
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(313, 123);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btMoveUp.TabIndex = 24;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // tbNotesCategory
            // 
            this.tbNotesCategory.ForeColor = System.Drawing.Color.Black;
            this.tbNotesCategory.Location = new System.Drawing.Point(17, 35);
            this.tbNotesCategory.Name = "tbNotesCategory";
            // 
            // 
            // 
            this.tbNotesCategory.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.tbNotesCategory.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbNotesCategory.Size = new System.Drawing.Size(290, 22);
            this.tbNotesCategory.TabIndex = 4;
            this.tbNotesCategory.TextChanged += new System.EventHandler(this.ChartNoteCategoryTextBoxTextChanged);
            // 
            // lbCustomNotesCategories
            // 
            this.lbCustomNotesCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCustomNotesCategories.DisplayMember = "CategoryTitle";
            this.lbCustomNotesCategories.Location = new System.Drawing.Point(17, 123);
            this.lbCustomNotesCategories.Name = "lbCustomNotesCategories";
            this.lbCustomNotesCategories.Size = new System.Drawing.Size(290, 225);
            this.lbCustomNotesCategories.TabIndex = 6;
            this.lbCustomNotesCategories.ValueMember = "MedicationSupplier";
            this.lbCustomNotesCategories.Click += new System.EventHandler(this.ChartNoteCategoriesListBoxClick);
            // 
            // ChartingNotesCategoriesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartingNotesCategoriesControl";
            this.Size = new System.Drawing.Size(400, 400);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbNotesCategory)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Telerik.WinControls.UI.RadPanel pnlMain;
        private global::DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private Telerik.WinControls.UI.RadTextBox tbNotesCategory;
        private System.Windows.Forms.ListBox lbCustomNotesCategories;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
    }
}
