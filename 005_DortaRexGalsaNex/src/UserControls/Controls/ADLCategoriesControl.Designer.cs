namespace DortaRex.GalsaNex.UserControls.Controls
{
	partial class ADLCategoriesControl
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
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.tbCategory = new Telerik.WinControls.UI.RadTextBox();
            this.lbCategories = new System.Windows.Forms.ListBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblCategory = new System.Windows.Forms.Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCategory)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(402, 400);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btMoveDown);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.btMoveUp);
            this.pnlMain.Controls.Add(this.tbCategory);
            this.pnlMain.Controls.Add(lblCategory);
            this.pnlMain.Controls.Add(this.lbCategories);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(398, 396);
            this.pnlMain.TabIndex = 1;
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
            // tbCategory
            // 
            this.tbCategory.ForeColor = System.Drawing.Color.Black;
            this.tbCategory.Location = new System.Drawing.Point(17, 35);
            this.tbCategory.Name = "tbCategory";
            this.tbCategory.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            // 
            // tbCategory
            // 
            this.tbCategory.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.tbCategory.Size = new System.Drawing.Size(290, 22);
            this.tbCategory.TabIndex = 4;
            this.tbCategory.TextChanged += new System.EventHandler(this.CategoryTextBoxTextChanged);
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            lblCategory.Location = new System.Drawing.Point(13, 12);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new System.Drawing.Size(108, 20);
            lblCategory.TabIndex = 3;
            lblCategory.Text = "ADL Service";
            // 
            // lbCategories
            // 
            this.lbCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lbCategories.DisplayMember = "CategoryName";
            this.lbCategories.Location = new System.Drawing.Point(17, 123);
            this.lbCategories.Name = "lbCategories";
            this.lbCategories.Size = new System.Drawing.Size(290, 238);
            this.lbCategories.TabIndex = 6;
            this.lbCategories.ValueMember = "CategoryName";
            this.lbCategories.Click += new System.EventHandler(this.CategoriesListBoxClick);
            // 
            // btMoveDown
            // 
            this.btMoveDown.Location = new System.Drawing.Point(313, 152);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 27;
            this.btMoveDown.Text = "Move Down";
            this.btMoveDown.UseVisualStyleBackColor = true;
            this.btMoveDown.Click += new System.EventHandler(this.btMoveDown_Click);
            // 
            // btMoveUp
            // 
            this.btMoveUp.Location = new System.Drawing.Point(313, 123);
            this.btMoveUp.Name = "btMoveUp";
            this.btMoveUp.Size = new System.Drawing.Size(75, 23);
            this.btMoveUp.TabIndex = 26;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // ADLCategoriesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ADLCategoriesControl";
            this.Size = new System.Drawing.Size(402, 400);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCategory)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
