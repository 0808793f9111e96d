namespace DortaRex.GalsaNex.Controls.MedPass
{
	partial class TreatmentSignoffControl
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox grpMain;
		private System.Windows.Forms.Label lblDrugName;
		private System.Windows.Forms.Label lblStrength;
		private System.Windows.Forms.Label lblTypes;
		private System.Windows.Forms.ListView lstSchedule;
		private System.Windows.Forms.ColumnHeader colTime;
		private System.Windows.Forms.ColumnHeader colDosage;
		private System.Windows.Forms.ColumnHeader colSchedule;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.RichTextBox txtInstructions;
		private System.Windows.Forms.Label lblPRN;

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
			this.grpMain = new System.Windows.Forms.GroupBox();
			this.lblPRN = new System.Windows.Forms.Label();
			this.txtInstructions = new System.Windows.Forms.RichTextBox();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lstSchedule = new System.Windows.Forms.ListView();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.colDosage = new System.Windows.Forms.ColumnHeader();
			this.colSchedule = new System.Windows.Forms.ColumnHeader();
			this.lblTypes = new System.Windows.Forms.Label();
			this.lblStrength = new System.Windows.Forms.Label();
			this.lblDrugName = new System.Windows.Forms.Label();
			this.radButtonElement2 = new Telerik.WinControls.UI.RadButtonElement();
			this.radButtonElement3 = new Telerik.WinControls.UI.RadButtonElement();
			this.grpMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// radButtonElement2
			// 
			this.radButtonElement2.CanFocus = true;
			this.radButtonElement2.DefaultSize = new System.Drawing.Size(0, 0);
			// 
			// radButtonElement3
			// 
			this.radButtonElement3.CanFocus = true;
			this.radButtonElement3.DefaultSize = new System.Drawing.Size(0, 0);
			// 
			// grpMain
			// 
			this.grpMain.Controls.Add(this.lblPRN);
			this.grpMain.Controls.Add(this.txtInstructions);
			this.grpMain.Controls.Add(this.lblHeader);
			this.grpMain.Controls.Add(this.lstSchedule);
			this.grpMain.Controls.Add(this.lblTypes);
			this.grpMain.Controls.Add(this.lblStrength);
			this.grpMain.Controls.Add(this.lblDrugName);
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(744, 97);
			this.grpMain.TabIndex = 0;
			this.grpMain.TabStop = false;
			// 
			// lblPRN
			// 
			this.lblPRN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPRN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPRN.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPRN.ForeColor = System.Drawing.Color.Silver;
			this.lblPRN.Location = new System.Drawing.Point(365, 47);
			this.lblPRN.Name = "lblPRN";
			this.lblPRN.Size = new System.Drawing.Size(154, 34);
			this.lblPRN.TabIndex = 0;
			this.lblPRN.Text = "PRN";
			this.lblPRN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtInstructions
			// 
			this.txtInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtInstructions.BackColor = System.Drawing.Color.White;
			this.txtInstructions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInstructions.Location = new System.Drawing.Point(10, 36);
			this.txtInstructions.Name = "txtInstructions";
			this.txtInstructions.ReadOnly = true;
			this.txtInstructions.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.txtInstructions.Size = new System.Drawing.Size(328, 53);
			this.txtInstructions.TabIndex = 0;
			this.txtInstructions.Text = "";
			// 
			// lblHeader
			// 
			this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.Location = new System.Drawing.Point(357, 14);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(378, 20);
			this.lblHeader.TabIndex = 0;
			this.lblHeader.Text = "Admin Time           Doses    Schedule";
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lstSchedule
			// 
			this.lstSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSchedule.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTime,
            this.colDosage,
            this.colSchedule});
			this.lstSchedule.FullRowSelect = true;
			this.lstSchedule.GridLines = true;
			this.lstSchedule.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstSchedule.Location = new System.Drawing.Point(357, 33);
			this.lstSchedule.Name = "lstSchedule";
			this.lstSchedule.Size = new System.Drawing.Size(378, 56);
			this.lstSchedule.TabIndex = 1;
			this.lstSchedule.UseCompatibleStateImageBehavior = false;
			this.lstSchedule.View = System.Windows.Forms.View.Details;
			// 
			// colTime
			// 
			this.colTime.Width = 110;
			// 
			// colDosage
			// 
			this.colDosage.Width = 48;
			// 
			// colSchedule
			// 
			this.colSchedule.Width = 190;
			// 
			// lblTypes
			// 
			this.lblTypes.AutoSize = true;
			this.lblTypes.Location = new System.Drawing.Point(148, 20);
			this.lblTypes.Name = "lblTypes";
			this.lblTypes.Size = new System.Drawing.Size(46, 13);
			this.lblTypes.TabIndex = 0;
			this.lblTypes.Text = "lblTypes";
			// 
			// lblStrength
			// 
			this.lblStrength.AutoSize = true;
			this.lblStrength.Location = new System.Drawing.Point(12, 20);
			this.lblStrength.Name = "lblStrength";
			this.lblStrength.Size = new System.Drawing.Size(57, 13);
			this.lblStrength.TabIndex = 0;
			this.lblStrength.Text = "lblStrength";
			this.lblStrength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDrugName
			// 
			this.lblDrugName.AutoSize = true;
			this.lblDrugName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDrugName.Location = new System.Drawing.Point(7, -1);
			this.lblDrugName.Name = "lblDrugName";
			this.lblDrugName.Size = new System.Drawing.Size(92, 15);
			this.lblDrugName.TabIndex = 0;
			this.lblDrugName.Text = "lblDrugName";
			// 
			// TreatmentSignoffControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.grpMain);
			this.Name = "TreatmentSignoffControl";
			this.Size = new System.Drawing.Size(744, 97);
			this.grpMain.ResumeLayout(false);
			this.grpMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
		private Telerik.WinControls.UI.RadButtonElement radButtonElement2;
		private Telerik.WinControls.UI.RadButtonElement radButtonElement3;
	}
}
