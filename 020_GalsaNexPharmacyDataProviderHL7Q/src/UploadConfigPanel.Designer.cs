namespace GalsaNex.Pharmacy.DataProvider.HL7.QS1
{
    partial class UploadConfigPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtReorderIP = new System.Windows.Forms.TextBox();
            this.txtReorderPort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtReorderIP
            // 
            this.txtReorderIP.Location = new System.Drawing.Point(187, 12);
            this.txtReorderIP.Name = "txtReorderIP";
            this.txtReorderIP.Size = new System.Drawing.Size(96, 20);
            this.txtReorderIP.TabIndex = 28;
            this.txtReorderIP.Text = "localhost";
            this.txtReorderIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReorderIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // txtReorderPort
            // 
            this.txtReorderPort.Location = new System.Drawing.Point(336, 12);
            this.txtReorderPort.Name = "txtReorderPort";
            this.txtReorderPort.Size = new System.Drawing.Size(43, 20);
            this.txtReorderPort.TabIndex = 27;
            this.txtReorderPort.Text = "6001";
            this.txtReorderPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReorderPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "QS1 Server Reorders IP Address:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(289, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Port:";
            // 
            // UploadConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReorderIP);
            this.Controls.Add(this.txtReorderPort);
            this.Name = "UploadConfigPanel";
            this.Size = new System.Drawing.Size(453, 72);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtReorderIP;
        private System.Windows.Forms.TextBox txtReorderPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
