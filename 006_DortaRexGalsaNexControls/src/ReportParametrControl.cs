/*
 * Lays out one report parameter as a caption beside an input control inside a three-column table.
 * A subclass supplies the input control by overriding CreateControl4Parametr. The public
 * constructor stores the parameter and its default value, then calls that override through
 * CreateControlsValues. The finished control fills its parent.
 */
using System;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.PrintReportParameters;

namespace DortaRex.GalsaNex.Controls
{
   public class ReportParametrControl : UserControl
   {

      protected ReportParameter _reportParameter;
      protected ReportParameterDefault _parameterValue;

      private Label lblCaption;
      private TableLayoutPanel tlpContent;

      /// <summary>
      /// Used by subclasses and the designer; it builds the table and the caption but adds no input
      /// control.
      /// </summary>
      protected ReportParametrControl()
      {
         InitializeComponent();
      }

      /// <summary>
      /// A null default value is accepted and stored as is; a null parameter throws before any
      /// control is created.
      /// </summary>
      public ReportParametrControl(ReportParameter reportParameter, ReportParameterDefault parameterValue): this()
      {
         if (reportParameter == null)
            throw new ArgumentNullException("reportParameter");

         _reportParameter = reportParameter;
         _parameterValue = parameterValue;
         CreateControlsValues();
         Dock = DockStyle.Fill;
      }

      /// <summary>
      /// Overrides return the input control, or null to show only the caption. The base version
      /// throws, so the public constructor needs an override.
      /// </summary>
      protected virtual Control CreateControl4Parametr()
      {
         throw new NotImplementedException();
      }

      protected void CreateControlsValues()
      {
         lblCaption.Text = _reportParameter.ParameterTitle;

         var parameterControl = CreateControl4Parametr();
         if (parameterControl != null)
         {
            try
            {
               tlpContent.SuspendLayout();
               // Column 1 is the 100 percent column between the 120-pixel caption column and the
               // 15-pixel right column.
               tlpContent.Controls.Add(parameterControl,1,0);
               parameterControl.Dock = DockStyle.Fill;
            }
            finally
            {
               tlpContent.ResumeLayout();
            }
         }
      }


      #region Implementation of components

      private System.ComponentModel.IContainer components = null;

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
         this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
         this.lblCaption = new System.Windows.Forms.Label();
         this.tlpContent.SuspendLayout();
         this.SuspendLayout();
         // 
         // tlpContent
         // 
         this.tlpContent.AutoSize = true;
         this.tlpContent.ColumnCount = 3;
         this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
         this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
         this.tlpContent.Controls.Add(this.lblCaption, 0, 0);
         this.tlpContent.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tlpContent.Location = new System.Drawing.Point(0, 0);
         this.tlpContent.Margin = new System.Windows.Forms.Padding(0);
         this.tlpContent.Name = "tlpContent";
         this.tlpContent.RowCount = 1;
         this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlpContent.Size = new System.Drawing.Size(321, 71);
         this.tlpContent.TabIndex = 12;
         // 
         // lblCaption
         // 
         this.lblCaption.AutoSize = true;
         this.lblCaption.Location = new System.Drawing.Point(3, 7);
         this.lblCaption.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
         this.lblCaption.MinimumSize = new System.Drawing.Size(80, 13);
         this.lblCaption.Name = "lblCaption";
         this.lblCaption.Size = new System.Drawing.Size(80, 13);
         this.lblCaption.TabIndex = 6;
         this.lblCaption.Text = "Caption:";
         // 
         // ReportParametrControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSize = true;
         this.Controls.Add(this.tlpContent);
         this.Name = "ReportParametrControl";
         this.Size = new System.Drawing.Size(321, 71);
         this.tlpContent.ResumeLayout(false);
         this.tlpContent.PerformLayout();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
