namespace DortaRex.GalsaNex.Controls.MedPass.Results;

partial class FlexibleColumnLayout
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.pnlForReplacingOnTheFlowLayaout = new System.Windows.Forms.Panel();
        this.pnlStarter = new System.Windows.Forms.Panel();
        this.lblStarter = new System.Windows.Forms.Label();
        this.pnlForReplacingOnTheFlowLayaout.SuspendLayout();
        this.pnlStarter.SuspendLayout();
        this.SuspendLayout();
        //
        //pnlForReplacingOnTheFlowLayaout
        //
        this.pnlForReplacingOnTheFlowLayaout.Controls.Add(this.pnlStarter);
        this.pnlForReplacingOnTheFlowLayaout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlForReplacingOnTheFlowLayaout.Location = new System.Drawing.Point(0, 0);
        this.pnlForReplacingOnTheFlowLayaout.Name = "pnlForReplacingOnTheFlowLayaout";
        this.pnlForReplacingOnTheFlowLayaout.Size = new System.Drawing.Size(719, 518);
        this.pnlForReplacingOnTheFlowLayaout.TabIndex = 0;
        //
        //pnlStarter
        //
        this.pnlStarter.BackColor = System.Drawing.Color.MistyRose;
        this.pnlStarter.Controls.Add(this.lblStarter);
        this.pnlStarter.Location = new System.Drawing.Point(3, 3);
        this.pnlStarter.Name = "pnlStarter";
        this.pnlStarter.Size = new System.Drawing.Size(700, 20);
        this.pnlStarter.TabIndex = 0;
        //
        //lblStarter
        //
        this.lblStarter.AutoSize = true;
        this.lblStarter.Location = new System.Drawing.Point(0, 0);
        this.lblStarter.Name = "lblStarter";
        this.lblStarter.Size = new System.Drawing.Size(159, 13);
        this.lblStarter.TabIndex = 0;
        this.lblStarter.Text = "The first panel in the first column";
        this.lblStarter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        //
        //FlexibleColumnLayout
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlForReplacingOnTheFlowLayaout);
        this.Name = "FlexibleColumnLayout";
        this.Size = new System.Drawing.Size(719, 518);
        this.pnlForReplacingOnTheFlowLayaout.ResumeLayout(false);
        this.pnlStarter.ResumeLayout(false);
        this.pnlStarter.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    public System.Windows.Forms.Panel pnlForReplacingOnTheFlowLayaout;
    public System.Windows.Forms.Panel pnlStarter;

    private System.Windows.Forms.Label lblStarter;

}
