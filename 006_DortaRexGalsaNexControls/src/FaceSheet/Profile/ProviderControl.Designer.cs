namespace DortaRex.GalsaNex.Controls.FaceSheet.Profile
{
    partial class ProviderControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TextBox tbZip;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox tbBusinessPhone;
        private System.Windows.Forms.TextBox tbBusinessFAX;
        private System.Windows.Forms.Label lblBusinessFax;
        private System.Windows.Forms.Label lblBusinessPhone;
        private System.Windows.Forms.ErrorProvider errProvider;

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
            this.components = new System.ComponentModel.Container();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbCity = new System.Windows.Forms.TextBox();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.tbZip = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.tbBusinessPhone = new System.Windows.Forms.TextBox();
            this.tbBusinessFAX = new System.Windows.Forms.TextBox();
            this.lblBusinessFax = new System.Windows.Forms.Label();
            this.lblBusinessPhone = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(298, 50);
            this.tbCity.MaxLength = 50;
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(170, 22);
            this.tbCity.TabIndex = 5;
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(298, 26);
            this.tbAddress.MaxLength = 50;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(170, 22);
            this.tbAddress.TabIndex = 4;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(244, 52);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(35, 17);
            this.lblCity.TabIndex = 31;
            this.lblCity.Text = "City:";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(244, 28);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(64, 17);
            this.lblAddress.TabIndex = 30;
            this.lblAddress.Text = "Address:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(106, 25);
            this.tbName.MaxLength = 100;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(120, 22);
            this.tbName.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(14, 28);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(49, 17);
            this.lblName.TabIndex = 24;
            this.lblName.Text = "Name:";
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(6, 4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(63, 17);
            this.lblCaption.TabIndex = 23;
            this.lblCaption.Text = "Caption";
            // 
            // tbZip
            // 
            this.tbZip.Location = new System.Drawing.Point(398, 73);
            this.tbZip.MaxLength = 10;
            this.tbZip.Name = "tbZip";
            this.tbZip.Size = new System.Drawing.Size(60, 22);
            this.tbZip.TabIndex = 7;
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.Location = new System.Drawing.Point(337, 76);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(87, 17);
            this.lblZip.TabIndex = 36;
            this.lblZip.Text = "$(Zip Code):";
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(298, 74);
            this.tbState.MaxLength = 10;
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(33, 22);
            this.tbState.TabIndex = 6;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(244, 76);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(63, 17);
            this.lblState.TabIndex = 32;
            this.lblState.Text = "$(State):";
            // 
            // tbBusinessPhone
            // 
            this.tbBusinessPhone.Location = new System.Drawing.Point(106, 49);
            this.tbBusinessPhone.MaxLength = 20;
            this.tbBusinessPhone.Name = "tbBusinessPhone";
            this.tbBusinessPhone.Size = new System.Drawing.Size(120, 22);
            this.tbBusinessPhone.TabIndex = 2;
            // 
            // tbBusinessFAX
            // 
            this.tbBusinessFAX.Location = new System.Drawing.Point(106, 73);
            this.tbBusinessFAX.Margin = new System.Windows.Forms.Padding(0);
            this.tbBusinessFAX.MaxLength = 20;
            this.tbBusinessFAX.Name = "tbBusinessFAX";
            this.tbBusinessFAX.Size = new System.Drawing.Size(120, 22);
            this.tbBusinessFAX.TabIndex = 3;
            // 
            // lblBusinessFax
            // 
            this.lblBusinessFax.AutoSize = true;
            this.lblBusinessFax.Location = new System.Drawing.Point(14, 77);
            this.lblBusinessFax.Name = "lblBusinessFax";
            this.lblBusinessFax.Size = new System.Drawing.Size(99, 17);
            this.lblBusinessFax.TabIndex = 40;
            this.lblBusinessFax.Text = "Business FAX:";
            // 
            // lblBusinessPhone
            // 
            this.lblBusinessPhone.AutoSize = true;
            this.lblBusinessPhone.Location = new System.Drawing.Point(14, 52);
            this.lblBusinessPhone.Name = "lblBusinessPhone";
            this.lblBusinessPhone.Size = new System.Drawing.Size(114, 17);
            this.lblBusinessPhone.TabIndex = 39;
            this.lblBusinessPhone.Text = "Business Phone:";
            // 
            // ProviderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbBusinessFAX);
            this.Controls.Add(this.tbBusinessPhone);
            this.Controls.Add(this.lblBusinessFax);
            this.Controls.Add(this.lblBusinessPhone);
            this.Controls.Add(this.tbZip);
            this.Controls.Add(this.lblZip);
            this.Controls.Add(this.tbState);
            this.Controls.Add(this.tbCity);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCaption);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProviderControl";
            this.Size = new System.Drawing.Size(467, 103);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
