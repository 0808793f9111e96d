namespace DortaRex.GalsaNex.Forms
{
    partial class ConfigDialog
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
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.cbMedCart = new System.Windows.Forms.ComboBox();
            this.bsMedCarts = new System.Windows.Forms.BindingSource();
            this.lblTreatmentCart = new System.Windows.Forms.Label();
            this.pnlTreatmentCart = new System.Windows.Forms.Panel();
            this.cbTreatmentCart = new System.Windows.Forms.ComboBox();
            this.bsTreatmentCarts = new System.Windows.Forms.BindingSource();
            this.pnlADLCart = new System.Windows.Forms.Panel();
            this.cbADLCart = new System.Windows.Forms.ComboBox();
            this.bsADLCart = new System.Windows.Forms.BindingSource();
            this.label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblMedCart = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCarts)).BeginInit();
            this.pnlTreatmentCart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreatmentCarts)).BeginInit();
            this.pnlADLCart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCart)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.Size = new System.Drawing.Size(384, 38);
            this.TitleBar.Text = "Select $(Cart)";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pnlADLCart);
            this.contentPanel.Controls.Add(this.pnlTreatmentCart);
            this.contentPanel.Controls.Add(lblMedCart);
            this.contentPanel.Controls.Add(this.cbMedCart);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnOK);
            this.contentPanel.Size = new System.Drawing.Size(384, 138);
            // 
            // lblMedCart
            // 
            lblMedCart.AutoSize = true;
            lblMedCart.Location = new System.Drawing.Point(14, 14);
            lblMedCart.Name = "lblMedCart";
            lblMedCart.Size = new System.Drawing.Size(65, 13);
            lblMedCart.TabIndex = 0;
            lblMedCart.Text = "Med $(Cart):";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(209, 102);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.OKButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(295, 102);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // cbMedCart
            // 
            this.cbMedCart.CausesValidation = false;
            this.cbMedCart.DataSource = this.bsMedCarts;
            this.cbMedCart.DisplayMember = "CartName";
            this.cbMedCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMedCart.FormattingEnabled = true;
            this.cbMedCart.Location = new System.Drawing.Point(120, 11);
            this.cbMedCart.Name = "cbMedCart";
            this.cbMedCart.Size = new System.Drawing.Size(251, 21);
            this.cbMedCart.TabIndex = 0;
            this.cbMedCart.ValueMember = "CartGuid";
            // 
            // bsMedCarts
            // 
            this.bsMedCarts.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartList);
            // 
            // lblTreatmentCart
            // 
            this.lblTreatmentCart.AutoSize = true;
            this.lblTreatmentCart.Location = new System.Drawing.Point(4, 7);
            this.lblTreatmentCart.Name = "lblTreatmentCart";
            this.lblTreatmentCart.Size = new System.Drawing.Size(92, 13);
            this.lblTreatmentCart.TabIndex = 3;
            this.lblTreatmentCart.Text = "Treatment $(Cart):";
            // 
            // pnlTreatmentCart
            // 
            this.pnlTreatmentCart.Controls.Add(this.cbTreatmentCart);
            this.pnlTreatmentCart.Controls.Add(this.lblTreatmentCart);
            this.pnlTreatmentCart.Location = new System.Drawing.Point(10, 33);
            this.pnlTreatmentCart.Name = "pnlTreatmentCart";
            this.pnlTreatmentCart.Size = new System.Drawing.Size(368, 29);
            this.pnlTreatmentCart.TabIndex = 4;
            this.pnlTreatmentCart.Visible = false;
            // 
            // cbTreatmentCart
            // 
            this.cbTreatmentCart.CausesValidation = false;
            this.cbTreatmentCart.DataSource = this.bsTreatmentCarts;
            this.cbTreatmentCart.DisplayMember = "CartName";
            this.cbTreatmentCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTreatmentCart.FormattingEnabled = true;
            this.cbTreatmentCart.Location = new System.Drawing.Point(110, 4);
            this.cbTreatmentCart.Name = "cbTreatmentCart";
            this.cbTreatmentCart.Size = new System.Drawing.Size(251, 21);
            this.cbTreatmentCart.TabIndex = 4;
            this.cbTreatmentCart.ValueMember = "CartGuid";
            // 
            // bsTreatmentCarts
            // 
            this.bsTreatmentCarts.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartList);
            // 
            // pnlADLCart
            // 
            this.pnlADLCart.Controls.Add(this.cbADLCart);
            this.pnlADLCart.Controls.Add(this.label1);
            this.pnlADLCart.Location = new System.Drawing.Point(10, 62);
            this.pnlADLCart.Name = "pnlADLCart";
            this.pnlADLCart.Size = new System.Drawing.Size(368, 29);
            this.pnlADLCart.TabIndex = 5;
            this.pnlADLCart.Visible = false;
            // 
            // cbADLCart
            // 
            this.cbADLCart.CausesValidation = false;
            this.cbADLCart.DataSource = this.bsADLCart;
            this.cbADLCart.DisplayMember = "CartName";
            this.cbADLCart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbADLCart.FormattingEnabled = true;
            this.cbADLCart.Location = new System.Drawing.Point(110, 4);
            this.cbADLCart.Name = "cbADLCart";
            this.cbADLCart.Size = new System.Drawing.Size(251, 21);
            this.cbADLCart.TabIndex = 4;
            this.cbADLCart.ValueMember = "CartGuid";
            // 
            // bsADLCart
            // 
            this.bsADLCart.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.CartInfo);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "ADLs $(Cart):";
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Caption = "Select $(Cart)";
            this.ClientSize = new System.Drawing.Size(396, 194);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ConfigDialog";
            this.Text = "Select $(Cart)";
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMedCarts)).EndInit();
            this.pnlTreatmentCart.ResumeLayout(false);
            this.pnlTreatmentCart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsTreatmentCarts)).EndInit();
            this.pnlADLCart.ResumeLayout(false);
            this.pnlADLCart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsADLCart)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOK;
        private System.Windows.Forms.ComboBox cbMedCart;
        private System.Windows.Forms.BindingSource bsMedCarts;
        private System.Windows.Forms.Panel pnlTreatmentCart;
        private System.Windows.Forms.ComboBox cbTreatmentCart;
        private System.Windows.Forms.Label lblTreatmentCart;
        private System.Windows.Forms.BindingSource bsTreatmentCarts;
        private System.Windows.Forms.Panel pnlADLCart;
        private System.Windows.Forms.ComboBox cbADLCart;
        private System.Windows.Forms.BindingSource bsADLCart;
        private System.Windows.Forms.Label label1;
    }
}
