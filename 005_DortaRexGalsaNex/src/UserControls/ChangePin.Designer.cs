namespace DortaRex.GalsaNex.UserControls
{
    partial class ChangePin
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Component Variables
        /// </summary>
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblNewPin;
        private System.Windows.Forms.Label lblConfirmPin;
        private System.Windows.Forms.TextBox txtNewPin;
        private System.Windows.Forms.TextBox txtConfirmPin;
        private System.Windows.Forms.Label lblUsernameVal;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblNewPin = new System.Windows.Forms.Label();
            this.lblConfirmPin = new System.Windows.Forms.Label();
            this.txtNewPin = new System.Windows.Forms.TextBox();
            this.txtConfirmPin = new System.Windows.Forms.TextBox();
            this.lblUsernameVal = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();

            // mainPanel
            //
            mainPanel.Controls.Add(tableLayoutPanel1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(402, 134);
            this.mainPanel.TabIndex = 0;

            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.lblUserName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNewPin, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPin, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtNewPin, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPin, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblUsernameVal, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(402, 134);
            this.tableLayoutPanel1.TabIndex = 0;

            // lblUserName
            //
            this.lblUserName.AutoSize = true;
            this.lblUserName.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblUserName.Location = new System.Drawing.Point(25, 29);
            this.lblUserName.Margin = new System.Windows.Forms.Padding(5);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(58, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "Username:";

            // lblNewPin
            //
            this.lblNewPin.AutoSize = true;
            this.lblNewPin.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNewPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblNewPin.Location = new System.Drawing.Point(25, 52);
            this.lblNewPin.Margin = new System.Windows.Forms.Padding(5);
            this.lblNewPin.Name = "lblNewPin";
            this.lblNewPin.Size = new System.Drawing.Size(86, 21);
            this.lblNewPin.TabIndex = 1;
            this.lblNewPin.Text = "New Offline PIN:";

            // lblConfirmPin
            //
            this.lblConfirmPin.AutoSize = true;
            this.lblConfirmPin.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblConfirmPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblConfirmPin.Location = new System.Drawing.Point(25, 83);
            this.lblConfirmPin.Margin = new System.Windows.Forms.Padding(5);
            this.lblConfirmPin.Name = "lblConfirmPin";
            this.lblConfirmPin.Size = new System.Drawing.Size(96, 21);
            this.lblConfirmPin.TabIndex = 2;
            this.lblConfirmPin.Text = "Confirm Offline PIN";

            // txtNewPin
            //
            this.txtNewPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNewPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPin.Location = new System.Drawing.Point(206, 52);
            this.txtNewPin.Margin = new System.Windows.Forms.Padding(5);
            this.txtNewPin.Name = "txtNewPin";
            this.txtNewPin.PasswordChar = '*';
            this.txtNewPin.Size = new System.Drawing.Size(171, 21);
            this.txtNewPin.TabIndex = 3;

            // txtConfirmPin
            //
            this.txtConfirmPin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConfirmPin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConfirmPin.Location = new System.Drawing.Point(206, 83);
            this.txtConfirmPin.Margin = new System.Windows.Forms.Padding(5);
            this.txtConfirmPin.Name = "txtConfirmPin";
            this.txtConfirmPin.PasswordChar = '*';
            this.txtConfirmPin.Size = new System.Drawing.Size(171, 21);
            this.txtConfirmPin.TabIndex = 4;

            // lblUsernameVal
            //
            this.lblUsernameVal.AutoSize = true;
            this.lblUsernameVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUsernameVal.Location = new System.Drawing.Point(204, 24);
            this.lblUsernameVal.Name = "lblUsernameVal";
            this.lblUsernameVal.Size = new System.Drawing.Size(175, 23);
            this.lblUsernameVal.TabIndex = 5;

            // ChangePin (UserControl)
            //
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(mainPanel);
            base.Name = "ChangePin";
            base.Size = new System.Drawing.Size(402, 134);
            this.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }

        #endregion
    }
}
