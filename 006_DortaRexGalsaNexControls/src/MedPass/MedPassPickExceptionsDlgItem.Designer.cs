using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Controls.MedPass;
using DortaRex.GalsaNex.Controls.BaseControls;


namespace DortaRex.GalsaNex.Controls.MedPass
{
    public partial class MedPassPickExceptionsDlgItem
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
            this.components = new System.ComponentModel.Container();
            this.pnlDosage = new System.Windows.Forms.Panel();
            this.lblUnits = new System.Windows.Forms.Label();
            this.txtDosesGiven = new System.Windows.Forms.TextBox();
            this.srcTreatmentResult = new System.Windows.Forms.BindingSource(this.components);
            this.cboException = new Telerik.WinControls.UI.RadDropDownList();
            this.srcTreatmentExceptionList = new System.Windows.Forms.BindingSource(this.components);
            this.btnApplyToAll = new Telerik.WinControls.UI.RadButton();
            this.lblTreatementDescription = new System.Windows.Forms.Label();
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.srcTreatmentResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTreatmentExceptionList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyToAll)).BeginInit();
            this.pnlDosage.SuspendLayout();
            this.tblPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDosage
            // 
            this.pnlDosage.Controls.Add(this.txtDosesGiven);
            this.pnlDosage.Controls.Add(this.lblUnits);
            this.pnlDosage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDosage.Location = new System.Drawing.Point(317, 0);
            this.pnlDosage.Name = "pnlDosage";
            this.pnlDosage.Size = new System.Drawing.Size(60, 30);
            this.pnlDosage.TabIndex = 4;
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(35, 5);
            this.lblUnits.Margin = new System.Windows.Forms.Padding(6, 2, 2, 2);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabStop = false;
            this.lblUnits.Text = "Units";
            // 
            // txtDosesGiven
            // 
            this.txtDosesGiven.Location = new System.Drawing.Point(2, 0);
            this.txtDosesGiven.Name = "txtDosesGiven";
            this.txtDosesGiven.Size = new System.Drawing.Size(34, 21);
            this.txtDosesGiven.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtDosesGiven.TabIndex = 0;
            this.txtDosesGiven.TextChanged += new System.EventHandler(this.GivenDosesValidating);
            this.txtDosesGiven.Validating += new System.ComponentModel.CancelEventHandler(this.GivenDosesValidating);
            // 
            // srcTreatmentResult
            // 
            this.srcTreatmentResult.DataSource = typeof(DortaRex.GalsaNex.Objects.Business.TreatmentResult);
            // 
            // cboException
            // 
            this.cboException.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboException.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.srcTreatmentResult, "Exception", true));
            this.cboException.DataSource = this.srcTreatmentExceptionList;
            this.cboException.DisplayMember = "ExceptionDescription";
            this.cboException.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboException.FormattingEnabled = true;
            this.cboException.Location = new System.Drawing.Point(0, 0);
            this.cboException.Name = "cboException";
            this.cboException.Size = new System.Drawing.Size(294, 21);
            this.cboException.TabIndex = 0;
            this.cboException.ValueMember = "ExceptionDescription";
            this.cboException.SelectedValueChanged += new System.EventHandler(this.cboException_Changed);

            //
            // Telerik-specific fix:  set the div element in the radDropDownList to Dropdown rather than Autocomplete mode
            //
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.cboException.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.cboException.GetChildAt(0))).AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
            //
            // End Telerik-specific FIX
            //

            this.srcTreatmentExceptionList.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.Facility.TreatmentExceptionList);
            // 
            // btnApplyToAll
            // 
            this.btnApplyToAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyToAll.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnApplyToAll.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApplyToAll.Location = new System.Drawing.Point(0, 0);
            this.btnApplyToAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnApplyToAll.Name = "btnApplyToAll";
            this.btnApplyToAll.Size = new System.Drawing.Size(75, 21);
            this.btnApplyToAll.TabIndex = 1;
            this.btnApplyToAll.Text = "Apply To All";
            this.btnApplyToAll.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApplyToAll.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnApplyToAll.Click += new System.EventHandler(this.ApplyToAllButton_Click);
            this.btnApplyToAll.Enabled = false;
            // 
            // lblTreatementDescription
            //
            this.lblTreatementDescription.AutoSize = true;
            this.lblTreatementDescription.Location = new System.Drawing.Point(0, 0);
            this.lblTreatementDescription.MaximumSize = new System.Drawing.Size(375, 0);
            this.lblTreatementDescription.Name = "lblTreatementDescription";
            this.lblTreatementDescription.Size = new System.Drawing.Size(77, 35);
            this.lblTreatementDescription.TabIndex = 0;
            this.lblTreatementDescription.Text = "label1";
            this.lblTreatementDescription.UseMnemonic = false;
            this.lblTreatementDescription.Margin = new Padding(25, 6, 0, 0);
            this.tblPanel.SetColumnSpan(this.lblTreatementDescription, 2);
            // 
            // tblPanel
            // 
            this.tblPanel.ColumnCount = 3;
            this.tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tblPanel.RowCount = 2;
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblPanel.Controls.Add(this.lblTreatementDescription, 0, 0);
            this.tblPanel.Controls.Add(this.cboException, 0, 1);
            this.tblPanel.Controls.Add(this.pnlDosage, 1, 1);
            this.tblPanel.Controls.Add(this.btnApplyToAll, 2, 1);
            this.tblPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPanel.Location = new System.Drawing.Point(0, 0);
            this.tblPanel.Name = "tblPanel";
            this.tblPanel.Size = new System.Drawing.Size(400, 67);
            this.tblPanel.TabIndex = 3;
            // 
            // MedPassPickExceptionsDlgItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblPanel);
            this.Name = "MedPassPickExceptionsDlgItem";
            this.MinimumSize = new System.Drawing.Size(400, 50);
            this.Size = new System.Drawing.Size(450, 50);
            this.Controls.SetChildIndex(this.tblPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.srcTreatmentResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcTreatmentExceptionList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyToAll)).EndInit();
            this.pnlDosage.ResumeLayout(false);
            this.pnlDosage.PerformLayout();
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox txtDosesGiven;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Panel pnlDosage;
        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.BindingSource srcTreatmentResult;
        private Telerik.WinControls.UI.RadDropDownList cboException;
        private System.Windows.Forms.BindingSource srcTreatmentExceptionList;
        private Telerik.WinControls.UI.RadButton btnApplyToAll;
        private System.Windows.Forms.Label lblTreatementDescription;
    }
}
