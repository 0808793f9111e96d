namespace DortaRex.GalsaNex.Controls
{
   partial class PatientVitals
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
            this.picturePictureBox = new System.Windows.Forms.PictureBox();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.tblHeaders = new System.Windows.Forms.TableLayoutPanel();
            this._lblVitalName = new System.Windows.Forms.Label();
            this._lblVitalValue = new System.Windows.Forms.Label();
            this._lblDate = new System.Windows.Forms.Label();
            this.picGradiant = new System.Windows.Forms.PictureBox();
            this.tblData = new System.Windows.Forms.TableLayoutPanel();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.tblHeaders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGradiant)).BeginInit();
            this.SuspendLayout();
            // 
            // picturePictureBox
            // 
            this.picturePictureBox.BackColor = System.Drawing.Color.White;
            this.picturePictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.picturePictureBox.Location = new System.Drawing.Point(29, 25);
            this.picturePictureBox.Name = "picturePictureBox";
            this.picturePictureBox.Size = new System.Drawing.Size(120, 120);
            this.picturePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picturePictureBox.TabIndex = 39;
            this.picturePictureBox.TabStop = false;
            // 
            // radPanel2
            // 
            this.radPanel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.radPanel2.Location = new System.Drawing.Point(16, 16);
            this.radPanel2.Name = "radPanel2";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel2.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel2.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.radPanel2.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.Silver;
            this.radPanel2.Size = new System.Drawing.Size(147, 138);
            this.radPanel2.TabIndex = 38;
            this.radPanel2.ThemeName = "Default";
            // 
            // tblHeaders
            // 
            this.tblHeaders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblHeaders.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(235)))), ((int)(((byte)(255)))));
            this.tblHeaders.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tblHeaders.ColumnCount = 6;
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tblHeaders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeaders.Controls.Add(this._lblVitalName, 1, 0);
            this.tblHeaders.Controls.Add(this._lblVitalValue, 2, 0);
            this.tblHeaders.Controls.Add(this._lblDate, 3, 0);
            this.tblHeaders.Location = new System.Drawing.Point(148, 41);
            this.tblHeaders.Name = "tblHeaders";
            this.tblHeaders.RowCount = 1;
            this.tblHeaders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeaders.Size = new System.Drawing.Size(467, 20);
            this.tblHeaders.TabIndex = 40;
            // 
            // _lblVitalName
            // 
            this._lblVitalName.AutoSize = true;
            this._lblVitalName.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVitalName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblVitalName.Location = new System.Drawing.Point(33, 0);
            this._lblVitalName.Name = "_lblVitalName";
            this._lblVitalName.Size = new System.Drawing.Size(94, 20);
            this._lblVitalName.TabIndex = 0;
            this._lblVitalName.Text = "Vital";
            this._lblVitalName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblVitalValue
            // 
            this._lblVitalValue.AutoSize = true;
            this._lblVitalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVitalValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblVitalValue.Location = new System.Drawing.Point(133, 0);
            this._lblVitalValue.Name = "_lblVitalValue";
            this._lblVitalValue.Size = new System.Drawing.Size(112, 20);
            this._lblVitalValue.TabIndex = 1;
            this._lblVitalValue.Text = "Last Value";
            this._lblVitalValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblDate
            // 
            this._lblDate.AutoSize = true;
            this._lblDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDate.Location = new System.Drawing.Point(251, 0);
            this._lblDate.Name = "_lblDate";
            this._lblDate.Size = new System.Drawing.Size(112, 20);
            this._lblDate.TabIndex = 2;
            this._lblDate.Text = "Date";
            this._lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picGradiant
            // 
            this.picGradiant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picGradiant.BackgroundImage = global::DortaRex.GalsaNex.Controls.Properties.Resources.header_gradient;
            this.picGradiant.Location = new System.Drawing.Point(515, 41);
            this.picGradiant.Name = "picGradiant";
            this.picGradiant.Size = new System.Drawing.Size(100, 20);
            this.picGradiant.TabIndex = 41;
            this.picGradiant.TabStop = false;
            // 
            // tblData
            // 
            this.tblData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tblData.ColumnCount = 6;
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tblData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblData.Location = new System.Drawing.Point(148, 69);
            this.tblData.Name = "tblData";
            this.tblData.RowCount = 1;
            this.tblData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblData.Size = new System.Drawing.Size(467, 39);
            this.tblData.TabIndex = 40;
            // 
            // PatientVitals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picturePictureBox);
            this.Controls.Add(this.picGradiant);
            this.Controls.Add(this.radPanel2);
            this.Controls.Add(this.tblHeaders);
            this.Controls.Add(this.tblData);
            this.Name = "PatientVitals";
            this.Size = new System.Drawing.Size(639, 613);
            ((System.ComponentModel.ISupportInitialize)(this.picturePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.tblHeaders.ResumeLayout(false);
            this.tblHeaders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGradiant)).EndInit();
            this.ResumeLayout(false);

      }

      #endregion
      private System.Windows.Forms.PictureBox picturePictureBox;
      private Telerik.WinControls.UI.RadPanel radPanel2;
      private System.Windows.Forms.TableLayoutPanel tblHeaders;
      private System.Windows.Forms.Label _lblVitalName;
      private System.Windows.Forms.Label _lblVitalValue;
      private System.Windows.Forms.Label _lblDate;
      private System.Windows.Forms.PictureBox picGradiant;
      private System.Windows.Forms.TableLayoutPanel tblData;
      private System.Windows.Forms.ToolTip ttMain;
   }
}
