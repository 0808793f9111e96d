namespace DortaRex.GalsaNex.UserControls
{
    partial class UnitsOfMeasureControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Telerik.WinControls.UI.RadPanel();
            this.txtDrugForm = new Telerik.WinControls.UI.RadTextBox();
            this.editorControl = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.lblCaption = new System.Windows.Forms.Label();
            this.customUnitOfMeasuresListBox = new System.Windows.Forms.ListBox();
            this.btMoveDown = new System.Windows.Forms.Button();
            this.btMoveUp = new System.Windows.Forms.Button();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDrugForm)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.mainPanel);
            this.radPanel1.Size = new System.Drawing.Size(405, 400);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btMoveDown);
            this.mainPanel.Controls.Add(this.txtDrugForm);
            this.mainPanel.Controls.Add(this.btMoveUp);
            this.mainPanel.Controls.Add(this.editorControl);
            this.mainPanel.Controls.Add(this.lblCaption);
            this.mainPanel.Controls.Add(this.customUnitOfMeasuresListBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.ForeColor = System.Drawing.Color.Black;
            this.mainPanel.Location = new System.Drawing.Point(2, 2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(401, 396);
            this.mainPanel.TabIndex = 0;
            // 
            // txtDrugForm
            // 
            this.txtDrugForm.ForeColor = System.Drawing.Color.Black;
            this.txtDrugForm.Location = new System.Drawing.Point(17, 35);
            this.txtDrugForm.MaxLength = 30;
            this.txtDrugForm.Name = "txtDrugForm";
            this.txtDrugForm.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.txtDrugForm.Size = new System.Drawing.Size(290, 22);
            this.txtDrugForm.TabIndex = 0;
            this.txtDrugForm.TextChanged += new System.EventHandler(this.TxtDrugFormTextChanged);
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
            this.editorControl.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.editorControl.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            this.editorControl.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.editorControl.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(13, 12);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(141, 20);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Forms and Units";
            // 
            // customUnitOfMeasuresListBox
            // 
            this.customUnitOfMeasuresListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.customUnitOfMeasuresListBox.Location = new System.Drawing.Point(17, 123);
            this.customUnitOfMeasuresListBox.Name = "customUnitOfMeasuresListBox";
            this.customUnitOfMeasuresListBox.Size = new System.Drawing.Size(290, 238);
            this.customUnitOfMeasuresListBox.TabIndex = 2;
            this.customUnitOfMeasuresListBox.Click += new System.EventHandler(this.CustomUnitOfMeasuresListBoxClick);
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
            // UnitsOfMeasureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UnitsOfMeasureControl";
            this.Size = new System.Drawing.Size(405, 400);
            this.Load += new System.EventHandler(this.UnitsOfMeasureControlLoad);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDrugForm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadPanel mainPanel;
        private System.Windows.Forms.ListBox customUnitOfMeasuresListBox;
        private System.Windows.Forms.Label lblCaption;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private Telerik.WinControls.UI.RadTextBox txtDrugForm;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
    }
}
