/*
 * Asks which drug information sections to print: adverse effects, label warnings and the drug
 * image. All three start checked, and Print is enabled only while at least one box is checked. A
 * caller can set HasImage before showing the dialog, then read the three Print properties after it
 * returns OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
  public class DrugInformationPrintingDialog : SkinnedFormBase
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox gbInformation;
    private System.Windows.Forms.FlowLayoutPanel flpBottom;
    private System.Windows.Forms.CheckBox chkDrugImage;
    private System.Windows.Forms.CheckBox chkLabelWarnings;
    private System.Windows.Forms.CheckBox chkAdverseEffects;
    private Telerik.WinControls.UI.RadButton btnCancel;
    private Telerik.WinControls.UI.RadButton btnOK;

    public DrugInformationPrintingDialog()
      : base()
    {
      InitializeComponent();

      // The boxes are checked before the handlers are attached, so setup does not run
      // OnSelectionChanged.
      chkLabelWarnings.Checked = chkDrugImage.Checked = chkAdverseEffects.Checked = true;

      chkAdverseEffects.CheckedChanged += new EventHandler(OnSelectionChanged);
      chkLabelWarnings.CheckedChanged += new EventHandler(OnSelectionChanged);
      chkDrugImage.CheckedChanged += new EventHandler(OnSelectionChanged);
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
      // For example, unchecking all three boxes disables Print, and rechecking any one enables it
      // again.
      btnOK.Enabled = PrintAdverseEffects || PrintLabelWarning || PrintImage;
    }

    public bool HasImage
    {
      set
      {
        // Setting false both disables and unchecks the image box. That fires OnSelectionChanged,
        // so Print stays enabled only if another box is still checked.
        chkDrugImage.Enabled = value;
        chkDrugImage.Checked = value;
      }
    }

    public bool PrintAdverseEffects
    {
      get { return chkAdverseEffects.Checked; }
    }

    public bool PrintImage
    {
      get { return chkDrugImage.Checked; }
    }

    public bool PrintLabelWarning
    {
      get { return chkLabelWarnings.Checked; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.gbInformation = new System.Windows.Forms.GroupBox();
      this.chkDrugImage = new System.Windows.Forms.CheckBox();
      this.chkLabelWarnings = new System.Windows.Forms.CheckBox();
      this.chkAdverseEffects = new System.Windows.Forms.CheckBox();
      this.flpBottom = new System.Windows.Forms.FlowLayoutPanel();
      this.btnCancel = new Telerik.WinControls.UI.RadButton();
      this.btnOK = new Telerik.WinControls.UI.RadButton();
      this.contentPanel.SuspendLayout();
      this.gbInformation.SuspendLayout();
      this.flpBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
      this.SuspendLayout();
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.gbInformation);
      this.contentPanel.Controls.Add(this.flpBottom);
      this.contentPanel.Padding = new System.Windows.Forms.Padding(8, 0, 8, 12);
      this.contentPanel.Size = new System.Drawing.Size(334, 139);
      // 
      // gbInformation
      // 
      this.gbInformation.Controls.Add(this.chkDrugImage);
      this.gbInformation.Controls.Add(this.chkLabelWarnings);
      this.gbInformation.Controls.Add(this.chkAdverseEffects);
      this.gbInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbInformation.Location = new System.Drawing.Point(8, 0);
      this.gbInformation.Name = "gbInformation";
      this.gbInformation.Size = new System.Drawing.Size(318, 97);
      this.gbInformation.TabIndex = 0;
      this.gbInformation.TabStop = false;
      this.gbInformation.Text = "Information";
      // 
      // chkDrugImage
      // 
      this.chkDrugImage.AutoSize = true;
      this.chkDrugImage.Location = new System.Drawing.Point(7, 68);
      this.chkDrugImage.Name = "chkDrugImage";
      this.chkDrugImage.Size = new System.Drawing.Size(81, 17);
      this.chkDrugImage.TabIndex = 2;
      this.chkDrugImage.Text = "Drug Image";
      this.chkDrugImage.UseVisualStyleBackColor = true;
      // 
      // chkLabelWarnings
      // 
      this.chkLabelWarnings.AutoSize = true;
      this.chkLabelWarnings.Location = new System.Drawing.Point(7, 44);
      this.chkLabelWarnings.Name = "chkLabelWarnings";
      this.chkLabelWarnings.Size = new System.Drawing.Size(100, 17);
      this.chkLabelWarnings.TabIndex = 1;
      this.chkLabelWarnings.Text = "Label Warnings";
      this.chkLabelWarnings.UseVisualStyleBackColor = true;
      // 
      // chkAdverseEffects
      // 
      this.chkAdverseEffects.AutoSize = true;
      this.chkAdverseEffects.Location = new System.Drawing.Point(7, 20);
      this.chkAdverseEffects.Name = "chkAdverseEffects";
      this.chkAdverseEffects.Size = new System.Drawing.Size(101, 17);
      this.chkAdverseEffects.TabIndex = 0;
      this.chkAdverseEffects.Text = "Adverse Effects";
      this.chkAdverseEffects.UseVisualStyleBackColor = true;
      // 
      // flpBottom
      // 
      this.flpBottom.Controls.Add(this.btnCancel);
      this.flpBottom.Controls.Add(this.btnOK);
      this.flpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.flpBottom.Location = new System.Drawing.Point(8, 97);
      this.flpBottom.Name = "flpBottom";
      this.flpBottom.Size = new System.Drawing.Size(318, 30);
      this.flpBottom.TabIndex = 1;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(235, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.RootElement.ControlBounds = new System.Drawing.Rectangle(235, 3, 110, 24);
      this.btnCancel.Size = new System.Drawing.Size(80, 26);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "Cancel";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(149, 3);
      this.btnOK.Name = "btnOK";
      this.btnOK.RootElement.ControlBounds = new System.Drawing.Rectangle(149, 3, 110, 24);
      this.btnOK.Size = new System.Drawing.Size(80, 26);
      this.btnOK.TabIndex = 6;
      this.btnOK.Text = "Print";
      // 
      // DrugInformationPrintingDialog
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Caption = "Drug Information Printing";
      this.ClientSize = new System.Drawing.Size(346, 195);
      this.Name = "DrugInformationPrintingDialog";
      this.Text = "Drug Information Printing";
      this.contentPanel.ResumeLayout(false);
      this.gbInformation.ResumeLayout(false);
      this.gbInformation.PerformLayout();
      this.flpBottom.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
