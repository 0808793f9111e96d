namespace DortaRex.GalsaNex.UserControls.Controls
{
    partial class CartsControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tbCartName = new Telerik.WinControls.UI.RadTextBox();
            this.ecCart = new DortaRex.GalsaNex.Controls.BaseControls.EditorControl();
            this.lbCart = new System.Windows.Forms.ListBox();
            this.chkIsDefaultCart = new System.Windows.Forms.CheckBox();
            this.gbNumberRange = new System.Windows.Forms.GroupBox();
            this.lblMaxRoomNumber = new System.Windows.Forms.Label();
            this.lblMinRoomNumber = new System.Windows.Forms.Label();
            this.tbMaxRoomNumber = new Telerik.WinControls.UI.RadTextBox();
            this.tbMinRoomNumber = new Telerik.WinControls.UI.RadTextBox();
            this.lblCartExternalID = new System.Windows.Forms.Label();
            this.edtCartExternalID = new Telerik.WinControls.UI.RadTextBox();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCartName)).BeginInit();
            this.gbNumberRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxRoomNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMinRoomNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCartExternalID)).BeginInit();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.edtCartExternalID);
            this.radPanel1.Controls.Add(this.lblCartExternalID);
            this.radPanel1.Controls.Add(this.gbNumberRange);
            this.radPanel1.Controls.Add(this.chkIsDefaultCart);
            this.radPanel1.Controls.Add(this.tbCartName);
            this.radPanel1.Controls.Add(this.ecCart);
            this.radPanel1.Controls.Add(this.lbCart);
            this.radPanel1.Size = new System.Drawing.Size(298, 504);
            // 
            // tbCartName
            // 
            this.tbCartName.ForeColor = System.Drawing.Color.Black;
            this.tbCartName.Location = new System.Drawing.Point(5, 5);
            this.tbCartName.Name = "tbCartName";
            this.tbCartName.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbCartName.Size = new System.Drawing.Size(290, 22);
            this.tbCartName.TabIndex = 6;
            this.tbCartName.TextChanged += new System.EventHandler(this.CartNameTextBoxTextChanged);
            // 
            // ecCart
            // 
            this.ecCart.AutoScroll = true;
            this.ecCart.EditButtonVisible = false;
            this.ecCart.Location = new System.Drawing.Point(5, 137);
            this.ecCart.Name = "ecCart";
            this.ecCart.RaiseDataChangedEvents = false;
            this.ecCart.Size = new System.Drawing.Size(200, 56);
            this.ecCart.TabIndex = 11;
            this.ecCart.SaveButtonClicked += new System.EventHandler(this.OnSaveButtonClick);
            this.ecCart.CancelButtonClicked += new System.EventHandler(this.OnCancelButtonClick);
            this.ecCart.DeleteButtonClicked += new System.EventHandler(this.OnDeleteButtonClick);
            this.ecCart.NewButtonClicked += new System.EventHandler(this.OnNewButtonClick);
            // 
            // lbCart
            // 
            this.lbCart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCart.DisplayMember = "CartGuid";
            this.lbCart.Location = new System.Drawing.Point(5, 197);
            this.lbCart.Name = "lbCart";
            this.lbCart.Size = new System.Drawing.Size(290, 238);
            this.lbCart.TabIndex = 12;
            this.lbCart.ValueMember = "CartGuid";
            this.lbCart.SelectedValueChanged += new System.EventHandler(this.lbCart_SelectedValueChanged);
            // 
            // chkIsDefaultCart
            // 
            this.chkIsDefaultCart.AutoSize = true;
            this.chkIsDefaultCart.Location = new System.Drawing.Point(5, 114);
            this.chkIsDefaultCart.Name = "chkIsDefaultCart";
            this.chkIsDefaultCart.Size = new System.Drawing.Size(123, 17);
            this.chkIsDefaultCart.TabIndex = 10;
            this.chkIsDefaultCart.Text = "Is the Default $(Cart)";
            this.chkIsDefaultCart.UseVisualStyleBackColor = true;
            this.chkIsDefaultCart.CheckedChanged += new System.EventHandler(this.chkIsDefaultCart_CheckedChanged);
            // 
            // gbNumberRange
            // 
            this.gbNumberRange.Controls.Add(this.lblMaxRoomNumber);
            this.gbNumberRange.Controls.Add(this.lblMinRoomNumber);
            this.gbNumberRange.Controls.Add(this.tbMaxRoomNumber);
            this.gbNumberRange.Controls.Add(this.tbMinRoomNumber);
            this.gbNumberRange.Location = new System.Drawing.Point(5, 31);
            this.gbNumberRange.Name = "gbNumberRange";
            this.gbNumberRange.Size = new System.Drawing.Size(290, 50);
            this.gbNumberRange.TabIndex = 10;
            this.gbNumberRange.TabStop = false;
            this.gbNumberRange.Text = "Room number range";
            // 
            // lblMaxRoomNumber
            // 
            this.lblMaxRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMaxRoomNumber.AutoSize = true;
            this.lblMaxRoomNumber.Location = new System.Drawing.Point(153, 23);
            this.lblMaxRoomNumber.Name = "lblMaxRoomNumber";
            this.lblMaxRoomNumber.Size = new System.Drawing.Size(68, 13);
            this.lblMaxRoomNumber.TabIndex = 10;
            this.lblMaxRoomNumber.Text = "Max number:";
            // 
            // lblMinRoomNumber
            // 
            this.lblMinRoomNumber.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblMinRoomNumber.AutoSize = true;
            this.lblMinRoomNumber.Location = new System.Drawing.Point(6, 23);
            this.lblMinRoomNumber.Name = "lblMinRoomNumber";
            this.lblMinRoomNumber.Size = new System.Drawing.Size(68, 13);
            this.lblMinRoomNumber.TabIndex = 9;
            this.lblMinRoomNumber.Text = "Min number :";
            // 
            // tbMaxRoomNumber
            // 
            this.tbMaxRoomNumber.ForeColor = System.Drawing.Color.Black;
            this.tbMaxRoomNumber.Location = new System.Drawing.Point(227, 19);
            this.tbMaxRoomNumber.Name = "tbMaxRoomNumber";
            this.tbMaxRoomNumber.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbMaxRoomNumber.Size = new System.Drawing.Size(55, 22);
            this.tbMaxRoomNumber.TabIndex = 8;
            this.tbMaxRoomNumber.TextChanged += new System.EventHandler(this.tbMaxRoomNumber_TextChanged);
            // 
            // tbMinRoomNumber
            // 
            this.tbMinRoomNumber.ForeColor = System.Drawing.Color.Black;
            this.tbMinRoomNumber.Location = new System.Drawing.Point(80, 19);
            this.tbMinRoomNumber.Name = "tbMinRoomNumber";
            this.tbMinRoomNumber.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.tbMinRoomNumber.Size = new System.Drawing.Size(55, 22);
            this.tbMinRoomNumber.TabIndex = 7;
            this.tbMinRoomNumber.TextChanged += new System.EventHandler(this.tbMinRoomNumber_TextChanged);
            // 
            // lblCartExternalID
            // 
            this.lblCartExternalID.AutoSize = true;
            this.lblCartExternalID.Location = new System.Drawing.Point(6, 90);
            this.lblCartExternalID.Name = "lblCartExternalID";
            this.lblCartExternalID.Size = new System.Drawing.Size(96, 13);
            this.lblCartExternalID.TabIndex = 11;
            this.lblCartExternalID.Text = "Trolley External ID:";
            // 
            // edtCartExternalID
            // 
            this.edtCartExternalID.ForeColor = System.Drawing.Color.Black;
            this.edtCartExternalID.Location = new System.Drawing.Point(100, 86);
            this.edtCartExternalID.MaxLength = 50;
            this.edtCartExternalID.Name = "edtCartExternalID";
            this.edtCartExternalID.Padding = new System.Windows.Forms.Padding(2, 2, 2, 3);
            this.edtCartExternalID.Size = new System.Drawing.Size(193, 22);
            this.edtCartExternalID.TabIndex = 9;
            this.edtCartExternalID.TextChanged += new System.EventHandler(this.edtCartExternalID_TextChanged);
            // 
            // CartsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CartsControl";
            this.Size = new System.Drawing.Size(298, 504);
            this.Load += new System.EventHandler(this.CartManagerControlLoad);
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCartName)).EndInit();
            this.gbNumberRange.ResumeLayout(false);
            this.gbNumberRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxRoomNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMinRoomNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCartExternalID)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox tbCartName;
        private DortaRex.GalsaNex.Controls.BaseControls.EditorControl ecCart;
        private System.Windows.Forms.ListBox lbCart;
        private System.Windows.Forms.CheckBox chkIsDefaultCart;
        private System.Windows.Forms.GroupBox gbNumberRange;
        private Telerik.WinControls.UI.RadTextBox tbMaxRoomNumber;
        private Telerik.WinControls.UI.RadTextBox tbMinRoomNumber;
        private System.Windows.Forms.Label lblMaxRoomNumber;
        private System.Windows.Forms.Label lblMinRoomNumber;
        private Telerik.WinControls.UI.RadTextBox edtCartExternalID;
        private System.Windows.Forms.Label lblCartExternalID;
    }
}
