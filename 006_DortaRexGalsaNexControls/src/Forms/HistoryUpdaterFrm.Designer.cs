namespace DortaRex.GalsaNex.Controls.Forms
{
    partial class HistoryUpdaterFrm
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
            this.missedMedInfoControl1 = new DortaRex.GalsaNex.Controls.MedPass.MedPassResultInfoControl();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.missedMedInfoControl1);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0);
            this.contentPanel.Size = new System.Drawing.Size(554, 452);
            // 
            // missedMedInfoControl1
            // 
            this.missedMedInfoControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.missedMedInfoControl1.DisplayType = HistoryGrid.HistoryDisplayType.None;
            this.missedMedInfoControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.missedMedInfoControl1.DrugName = "";
            this.missedMedInfoControl1.Location = new System.Drawing.Point(0, 0);
            this.missedMedInfoControl1.Margin = new System.Windows.Forms.Padding(0);
            this.missedMedInfoControl1.Mode = DortaRex.GalsaNex.Controls.MedPass.MedPassResultInfoControl.UpdaterMode.View;
            this.missedMedInfoControl1.Name = "missedMedInfoControl1";
            this.missedMedInfoControl1.PreventInsert = false;
            this.missedMedInfoControl1.Size = new System.Drawing.Size(554, 433);
            this.missedMedInfoControl1.TabIndex = 0;
            this.missedMedInfoControl1.OnClose += new DortaRex.GalsaNex.Controls.Dashboard.TreatmentsSavedDelegate(this.missedMedInfoControl1_Close);
            this.missedMedInfoControl1.SizeChanged += new System.EventHandler(this.missedMedInfoControl1_Resize);
            // 
            // HistoryUpdaterFrm
            // 
            this.ClientSize = new System.Drawing.Size(566, 508);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "HistoryUpdaterFrm";
            this.Load += new System.EventHandler(this.HistoryUpdaterFrm_Load);
            this.Shown += new System.EventHandler(this.HistoryUpdaterFrm_Shown);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MedPass.MedPassResultInfoControl missedMedInfoControl1;
    }
}
