namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    partial class InputPanelForTasks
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
            this.tlpResult = new System.Windows.Forms.TableLayoutPanel();
            this.lblResult = new DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel();
            this.cbResult = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
            this.tlpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlForReplacingOnTheFlowLayaout
            // 
            this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.tlpResult);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.pnlStarter, 0);
            this.pnlForReplacingOnTheFlowLayaout.Controls.SetChildIndex(this.tlpResult, 0);
            // 
            // tlpResult
            // 
            this.tlpResult.ColumnCount = 2;
            this.tlpResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpResult.Controls.Add(this.lblResult, 0, 0);
            this.tlpResult.Controls.Add(this.cbResult, 1, 0);
            this.tlpResult.Location = new System.Drawing.Point(32, 27);
            this.tlpResult.Margin = new System.Windows.Forms.Padding(0);
            this.tlpResult.Name = "tlpResult";
            this.tlpResult.RowCount = 1;
            this.tlpResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpResult.Size = new System.Drawing.Size(361, 30);
            this.tlpResult.TabIndex = 7;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Location = new System.Drawing.Point(3, 0);
            this.lblResult.Name = "lblResult";
            this.lblResult.RelatedControl = this.cbResult;
            this.lblResult.Size = new System.Drawing.Size(94, 30);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "Result:";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbResult
            // 
            this.cbResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbResult.Location = new System.Drawing.Point(103, 6);
            this.cbResult.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cbResult.Name = "cbResult";
            this.cbResult.Size = new System.Drawing.Size(255, 20);
            this.cbResult.TabIndex = 1;
            this.cbResult.Text = "radDropDownList1";
            // 
            // InputPanelForTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "InputPanelForTasks";
            this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
            this.tlpResult.ResumeLayout(false);
            this.tlpResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpResult;
        private DortaRex.GalsaNex.Controls.BaseControls.MandatoryFieldLabel lblResult;
        private Telerik.WinControls.UI.RadDropDownList cbResult;
    }
}
