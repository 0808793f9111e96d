namespace DortaRex.GalsaNex.Controls.FacilityTasks
{
    partial class TypeSelectorForTrackingOption
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tlBase = new System.Windows.Forms.TableLayoutPanel();
            cbDataType = new System.Windows.Forms.ComboBox();
            tlAdvancedSettings = new System.Windows.Forms.TableLayoutPanel();
            tlMinMax = new System.Windows.Forms.TableLayoutPanel();
            lbMin = new System.Windows.Forms.Label();
            lblMax = new System.Windows.Forms.Label();
            nudMax = new System.Windows.Forms.NumericUpDown();
            nudMin = new System.Windows.Forms.NumericUpDown();
            tlListOptions = new System.Windows.Forms.TableLayoutPanel();
            lblListOptions = new System.Windows.Forms.Label();
            edtListOptions = new System.Windows.Forms.TextBox();
            tlBase.SuspendLayout();
            tlAdvancedSettings.SuspendLayout();
            tlMinMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudMax).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudMin).BeginInit();
            tlListOptions.SuspendLayout();
            SuspendLayout();
            // 
            // tlBase
            // 
            tlBase.AutoSize = true;
            tlBase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlBase.ColumnCount = 2;
            tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            tlBase.Controls.Add(cbDataType, 0, 0);
            tlBase.Controls.Add(tlAdvancedSettings, 1, 0);
            tlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            tlBase.Location = new System.Drawing.Point(0, 0);
            tlBase.Margin = new System.Windows.Forms.Padding(0);
            tlBase.Name = "tlBase";
            tlBase.RowCount = 1;
            tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlBase.Size = new System.Drawing.Size(476, 89);
            tlBase.TabIndex = 0;
            // 
            // cbDataType
            // 
            cbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDataType.FormattingEnabled = true;
            cbDataType.Location = new System.Drawing.Point(3, 3);
            cbDataType.Name = "cbDataType";
            cbDataType.Size = new System.Drawing.Size(150, 21);
            cbDataType.TabIndex = 0;
            cbDataType.SelectedIndexChanged += cbDataType_SelectedIndexChanged;
            // 
            // tlAdvancedSettings
            // 
            tlAdvancedSettings.AutoSize = true;
            tlAdvancedSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlAdvancedSettings.ColumnCount = 1;
            tlAdvancedSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlAdvancedSettings.Controls.Add(tlMinMax, 0, 0);
            tlAdvancedSettings.Controls.Add(tlListOptions, 0, 1);
            tlAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Left;
            tlAdvancedSettings.Location = new System.Drawing.Point(156, 0);
            tlAdvancedSettings.Margin = new System.Windows.Forms.Padding(0);
            tlAdvancedSettings.Name = "tlAdvancedSettings";
            tlAdvancedSettings.RowCount = 2;
            tlAdvancedSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlAdvancedSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlAdvancedSettings.Size = new System.Drawing.Size(320, 89);
            tlAdvancedSettings.TabIndex = 1;

            // 
            // tlMinMax
            //
            tlMinMax.ColumnCount = 4;
            tlMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

            tlMinMax.Controls.Add(lbMin, 0, 0);
            tlMinMax.Controls.Add(lblMax, 2, 0);
            tlMinMax.Controls.Add(nudMax, 3, 0);
            tlMinMax.Controls.Add(nudMin, 1, 0);
            tlMinMax.Dock = System.Windows.Forms.DockStyle.Fill;
            tlMinMax.Location = new System.Drawing.Point(0, 0);
            tlMinMax.Margin = new System.Windows.Forms.Padding(0);
            tlMinMax.Name = "tlMinMax";
            tlMinMax.RowCount = 1;
            tlMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlMinMax.Size = new System.Drawing.Size(320, 27);
            tlMinMax.TabIndex = 4;
            tlMinMax.Visible = false;

            // 
            // lbMin
            // 
            lbMin.AutoSize = true;
            lbMin.Dock = System.Windows.Forms.DockStyle.Fill;
            lbMin.Location = new System.Drawing.Point(3, 0);
            lbMin.Name = "lbMin";
            lbMin.Size = new System.Drawing.Size(27, 27);
            lbMin.TabIndex = 0;
            lbMin.Text = "Min:";
            lbMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMax
            // 
            lblMax.AutoSize = true;
            lblMax.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMax.Location = new System.Drawing.Point(122, 0);
            lblMax.Name = "lblMax";
            lblMax.Size = new System.Drawing.Size(30, 27);
            lblMax.TabIndex = 2;
            lblMax.Text = "Max:";
            lblMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudMax
            // 
            nudMax.DecimalPlaces = 2;
            nudMax.Location = new System.Drawing.Point(158, 3);
            nudMax.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            nudMax.Name = "nudMax";
            nudMax.Size = new System.Drawing.Size(80, 20);
            nudMax.TabIndex = 3;
            nudMax.Value = new decimal(new int[] { 100, 0, 0, 0 });
            nudMax.ValueChanged += onValueIsChanged;
            nudMax.Validating += nudMax_Validating;
            // 
            // nudMin
            // 
            nudMin.DecimalPlaces = 2;
            nudMin.Location = new System.Drawing.Point(36, 3);
            nudMin.Maximum = new decimal(new int[] { 1410065408, 2, 0, 0 });
            nudMin.Name = "nudMin";
            nudMin.Size = new System.Drawing.Size(80, 20);
            nudMin.TabIndex = 1;
            nudMin.ValueChanged += onValueIsChanged;
            nudMin.Validating += nudMin_Validating;

            // 
            // tlListOptions
            //
            tlListOptions.AutoSize = true;
            tlListOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tlListOptions.ColumnCount = 2;
            tlListOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlListOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());

            tlListOptions.Controls.Add(lblListOptions, 0, 0);
            tlListOptions.Controls.Add(edtListOptions, 1, 0);
            tlListOptions.Dock = System.Windows.Forms.DockStyle.Top;
            tlListOptions.Location = new System.Drawing.Point(0, 27);
            tlListOptions.Margin = new System.Windows.Forms.Padding(0);
            tlListOptions.Name = "tlListOptions";
            tlListOptions.RowCount = 1;
            tlListOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlListOptions.Size = new System.Drawing.Size(320, 62);
            tlListOptions.TabIndex = 3;
            tlListOptions.Visible = false;

            // 
            // lblListOptions
            //
            lblListOptions.AutoSize = true;
            lblListOptions.Location = new System.Drawing.Point(3, 3);
            lblListOptions.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            lblListOptions.Name = "lblListOptions";
            lblListOptions.Size = new System.Drawing.Size(65, 13);
            lblListOptions.TabIndex = 0;
            lblListOptions.Text = "List Options:";
            // 
            // edtListOptions
            // 
            edtListOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            edtListOptions.Location = new System.Drawing.Point(74, 3);
            edtListOptions.Multiline = true;
            edtListOptions.Name = "edtListOptions";
            edtListOptions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            edtListOptions.Size = new System.Drawing.Size(243, 56);
            edtListOptions.TabIndex = 1;
            edtListOptions.TextChanged += onValueIsChanged;

            // 
            // TypeSelectorForTrackingOption
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(tlBase);
            Name = "TypeSelectorForTrackingOption";
            Size = new System.Drawing.Size(476, 89);
            tlBase.ResumeLayout(false);
            tlBase.PerformLayout();
            tlAdvancedSettings.ResumeLayout(false);
            tlAdvancedSettings.PerformLayout();
            tlMinMax.ResumeLayout(false);
            tlMinMax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudMax).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudMin).EndInit();
            tlListOptions.ResumeLayout(false);
            tlListOptions.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.ComboBox cbDataType;
        private System.Windows.Forms.TableLayoutPanel tlAdvancedSettings;
        private System.Windows.Forms.TableLayoutPanel tlListOptions;
        private System.Windows.Forms.Label lblListOptions;
        private System.Windows.Forms.TextBox edtListOptions;
        private System.Windows.Forms.TableLayoutPanel tlMinMax;
        private System.Windows.Forms.Label lbMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.NumericUpDown nudMax;
        private System.Windows.Forms.NumericUpDown nudMin;
    }
}
