namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    partial class BarcodeListControl
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadButton btnEdit;
        private System.Windows.Forms.TextBox txtBarcodes;
        private System.Windows.Forms.ToolTip ttMain;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.txtBarcodes = new System.Windows.Forms.TextBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.Label barCodeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // barCodeLabel
            // 
            barCodeLabel.AutoSize = true;
            barCodeLabel.Location = new System.Drawing.Point(4, 3);
            barCodeLabel.Name = "barCodeLabel";
            barCodeLabel.Size = new System.Drawing.Size(59, 13);
            barCodeLabel.TabIndex = 0;
            barCodeLabel.Text = "Bar Codes:";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(245, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(20, 20);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // txtBarcodes
            // 
            this.txtBarcodes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBarcodes.BackColor = System.Drawing.SystemColors.Window;
            this.txtBarcodes.Location = new System.Drawing.Point(66, 0);
            this.txtBarcodes.Name = "txtBarcodes";
            this.txtBarcodes.ReadOnly = true;
            this.txtBarcodes.Size = new System.Drawing.Size(173, 20);
            this.txtBarcodes.TabIndex = 2;
            this.txtBarcodes.Enter += new System.EventHandler(this.txtBarcodes_Enter);
            this.txtBarcodes.Leave += new System.EventHandler(this.txtBarcodes_Leave);
            // 
            // BarcodeListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.txtBarcodes);
            this.Controls.Add(barCodeLabel);
            this.Name = "BarcodeListControl";
            this.Size = new System.Drawing.Size(267, 26);
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
