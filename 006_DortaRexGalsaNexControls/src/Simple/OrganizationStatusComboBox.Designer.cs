namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class OrganizationStatusComboBox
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
            this.SuspendLayout();
            // 
            // OrganizationStatusComboBox
            // 
            this.Name = "SupplierComboBox";
            this.Size = new System.Drawing.Size(359, 150);
            this.ResumeLayout(false);
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        #endregion
    }
}
