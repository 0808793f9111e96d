 namespace DortaRex.GalsaNex.UserControls
{
    partial class MedicationSupplierControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

     

        #region Component Designer generated code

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
            this.tbMedicationSupplier = new Telerik.WinControls.UI.RadTextBox();
            this.lbCustomMedicationSuppliers = new System.Windows.Forms.ListBox();
            System.Windows.Forms.Label lblMedicationSupplier = new System.Windows.Forms.Label();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMedicationSupplier)).BeginInit();
            this.SuspendLayout();
            // 
            // base
            // 
            this.radPanel1.Controls.Add(this.pnlMain);
            this.radPanel1.Size = new System.Drawing.Size(410, 400);
            // 
            // lblMedicationSupplier
            // 
            lblMedicationSupplier.AutoSize = true;
            lblMedicationSupplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMedicationSupplier.Location = new System.Drawing.Point(13, 12);
            lblMedicationSupplier.Name = "lblMedicationSupplier";
            lblMedicationSupplier.Size = new System.Drawing.Size(167, 20);
            lblMedicationSupplier.TabIndex = 0;
            lblMedicationSupplier.Text = "Medication Supplier";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btMoveDown);
            this.pnlMain.Controls.Add(this.editorControl);
            this.pnlMain.Controls.Add(this.btMoveUp);
            this.pnlMain.Controls.Add(this.tbMedicationSupplier);
            this.pnlMain.Controls.Add(lblMedicationSupplier);
            this.pnlMain.Controls.Add(this.lbCustomMedicationSuppliers);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.ForeColor = System.Drawing.Color.Black;
            this.pnlMain.Location = new System.Drawing.Point(2, 2);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(406, 396);
            this.pnlMain.TabIndex = 0;

            this.btMoveDown.Location = new System.Drawing.Point(313, 152);
            this.btMoveDown.Name = "btMoveDown";
            this.btMoveDown.Size = new System.Drawing.Size(75, 23);
            this.btMoveDown.TabIndex = 23;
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
            this.editorControl.TabIndex = 1;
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
            this.btMoveUp.TabIndex = 22;
            this.btMoveUp.Text = "Move Up";
            this.btMoveUp.UseVisualStyleBackColor = true;
            this.btMoveUp.Click += new System.EventHandler(this.btMoveUp_Click);
            // 
            // tbMedicationSupplier
            // 
            this.tbMedicationSupplier.ForeColor = System.Drawing.Color.Black;
            this.tbMedicationSupplier.Location = new System.Drawing.Point(17, 35);
            this.tbMedicationSupplier.Name = "tbMedicationSupplier";
            this.tbMedicationSupplier.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbMedicationSupplier.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.tbMedicationSupplier.Size = new System.Drawing.Size(290, 22);
            this.tbMedicationSupplier.TabIndex = 0;
            this.tbMedicationSupplier.TextChanged += new System.EventHandler(this.MedicationSupplierTextBoxTextChanged);
            // 
            // lbCustomMedicationSuppliers
            // 
            this.lbCustomMedicationSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCustomMedicationSuppliers.DisplayMember = "MedicationSupplier";
            this.lbCustomMedicationSuppliers.Location = new System.Drawing.Point(17, 123);
            this.lbCustomMedicationSuppliers.Name = "lbCustomMedicationSuppliers";
            this.lbCustomMedicationSuppliers.Size = new System.Drawing.Size(290, 212);
            this.lbCustomMedicationSuppliers.TabIndex = 2;
            this.lbCustomMedicationSuppliers.ValueMember = "MedicationSupplier";
          

            this.lbCustomMedicationSuppliers.Click += new System.EventHandler(this.CustomMedicationSuppliersListBoxClick);
            // 
            // MedicationSupplierControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "MedicationSupplierControl";
            this.Size = new System.Drawing.Size(410, 400);
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMedicationSupplier)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private Telerik.WinControls.UI.RadPanel pnlMain;
        private System.Windows.Forms.ListBox lbCustomMedicationSuppliers;
        private Telerik.WinControls.UI.RadTextBox tbMedicationSupplier;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl editorControl;
        private System.Windows.Forms.Button btMoveDown;
        private System.Windows.Forms.Button btMoveUp;
    }
}
