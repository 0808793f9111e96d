namespace GalsaNex.Pharmacy.DataProvider.HL7.Standard
{
    partial class UploadConfigPanel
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
            if (disposing && _provider != null)
            {
                _provider.Config.DataReset -= Config_DataReset;
            }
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtReorderIP = new System.Windows.Forms.TextBox();
            this.txtReorderPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDefaultPharmId = new System.Windows.Forms.TextBox();
            this.txtReceiverName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(288, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Port:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Send Re-Orders to IP Address:";
            // 
            // txtReorderIP
            // 
            this.txtReorderIP.Location = new System.Drawing.Point(186, 65);
            this.txtReorderIP.Name = "txtReorderIP";
            this.txtReorderIP.Size = new System.Drawing.Size(96, 20);
            this.txtReorderIP.TabIndex = 11;
            this.txtReorderIP.Text = "localhost";
            this.txtReorderIP.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReorderIP.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // txtReorderPort
            // 
            this.txtReorderPort.Location = new System.Drawing.Point(335, 65);
            this.txtReorderPort.Name = "txtReorderPort";
            this.txtReorderPort.Size = new System.Drawing.Size(43, 20);
            this.txtReorderPort.TabIndex = 13;
            this.txtReorderPort.Text = "6002";
            this.txtReorderPort.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReorderPort.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Pharmacy ID";
            // 
            // txtDefaultPharmId
            // 
            this.txtDefaultPharmId.Location = new System.Drawing.Point(169, 38);
            this.txtDefaultPharmId.Name = "txtDefaultPharmId";
            this.txtDefaultPharmId.Size = new System.Drawing.Size(209, 20);
            this.txtDefaultPharmId.TabIndex = 6;
            this.txtDefaultPharmId.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtDefaultPharmId.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // txtReceiverName
            // 
            this.txtReceiverName.Location = new System.Drawing.Point(169, 12);
            this.txtReceiverName.Name = "txtReceiverName";
            this.txtReceiverName.Size = new System.Drawing.Size(209, 20);
            this.txtReceiverName.TabIndex = 1;
            this.txtReceiverName.TextChanged += new System.EventHandler(this.OptionHasChanged);
            this.txtReceiverName.Validating += new System.ComponentModel.CancelEventHandler(this.txtData_Validation);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(36, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "HL7 Receiver Name";
            // 
            // UploadConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtReceiverName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDefaultPharmId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtReorderIP);
            this.Controls.Add(this.txtReorderPort);
            this.Name = "UploadConfigPanel";
            this.Size = new System.Drawing.Size(480, 102);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtReorderIP;
        private System.Windows.Forms.TextBox txtReorderPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDefaultPharmId;
        private System.Windows.Forms.TextBox txtReceiverName;
        private System.Windows.Forms.Label label4;
    }
}
