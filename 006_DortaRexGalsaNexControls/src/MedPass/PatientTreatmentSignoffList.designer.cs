namespace DortaRex.GalsaNex.Controls.MedPass
{
    partial class PatientTreatmentSignoffList
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource patientReminderBindingSource;
        private System.Windows.Forms.Label _lblInstructions;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlNew;
        private System.Windows.Forms.Panel pnlChanged;
        private System.Windows.Forms.Panel pnlDiscontinued;
        private System.Windows.Forms.Panel pnlBottom;
        private Telerik.WinControls.UI.RadButton btnOK;
        private System.Windows.Forms.Panel pnlSrollRegion;
        private Telerik.WinControls.UI.RadPanel pnlPageTitle;
        private Telerik.WinControls.RootRadElement object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c;
        private Telerik.WinControls.UI.RadPanel pnlNewTitle;
        private Telerik.WinControls.UI.RadPanel pnlDiscontinuedTitle;
        private Telerik.WinControls.UI.RadPanel pnlChangedTitle;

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
            this._lblInstructions = new System.Windows.Forms.Label();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlPageTitle = new Telerik.WinControls.UI.RadPanel();
            this.pnlNew = new System.Windows.Forms.Panel();
            this.pnlChanged = new System.Windows.Forms.Panel();
            this.pnlDiscontinued = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.patientReminderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlSrollRegion = new System.Windows.Forms.Panel();
            this.pnlDiscontinuedTitle = new Telerik.WinControls.UI.RadPanel();
            this.pnlChangedTitle = new Telerik.WinControls.UI.RadPanel();
            this.pnlNewTitle = new Telerik.WinControls.UI.RadPanel();
            this.object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c = new Telerik.WinControls.RootRadElement();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPageTitle)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientReminderBindingSource)).BeginInit();
            this.pnlSrollRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDiscontinuedTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChangedTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblInstructions
            // 
            this._lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this._lblInstructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblInstructions.Location = new System.Drawing.Point(107, 15);
            this._lblInstructions.Name = "_lblInstructions";
            this._lblInstructions.Size = new System.Drawing.Size(400, 23);
            this._lblInstructions.TabIndex = 0;
            this._lblInstructions.Text = "Please review these changes carefully.  Click OK to continue.";
            this._lblInstructions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.pnlPageTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(852, 46);
            this.pnlTitle.TabIndex = 0;
            // 
            // pnlPageTitle
            // 
            this.pnlPageTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPageTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPageTitle.Location = new System.Drawing.Point(26, 3);
            this.pnlPageTitle.Name = "pnlPageTitle";
            this.pnlPageTitle.Size = new System.Drawing.Size(805, 37);
            this.pnlPageTitle.TabIndex = 0;
            this.pnlPageTitle.Text = "Recent Order Changes";
            this.pnlPageTitle.ThemeName = "Office2007Black";
            ((Telerik.WinControls.UI.RadPanelElement)(this.pnlPageTitle.GetChildAt(0))).Text = "Recent Order Changes";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(229)))), ((int)(((byte)(238)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.WhiteSmoke;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.White;
            ((Telerik.WinControls.VisualElement)(((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(0))))).BackColor = System.Drawing.Color.White;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(1))).LeftWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(1))).TopWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(1))).RightWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlPageTitle.GetChildAt(0).GetChildAt(1))).BottomWidth = 0F;
            // 
            // pnlNew
            // 
            this.pnlNew.AutoSize = true;
            this.pnlNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNew.Location = new System.Drawing.Point(0, 27);
            this.pnlNew.Name = "pnlNew";
            this.pnlNew.Padding = new System.Windows.Forms.Padding(20, 0, 10, 0);
            this.pnlNew.Size = new System.Drawing.Size(852, 0);
            this.pnlNew.TabIndex = 26;
            // 
            // pnlChanged
            // 
            this.pnlChanged.AutoSize = true;
            this.pnlChanged.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChanged.Location = new System.Drawing.Point(0, 54);
            this.pnlChanged.Name = "pnlChanged";
            this.pnlChanged.Padding = new System.Windows.Forms.Padding(20, 0, 10, 0);
            this.pnlChanged.Size = new System.Drawing.Size(852, 0);
            this.pnlChanged.TabIndex = 28;
            // 
            // pnlDiscontinued
            // 
            this.pnlDiscontinued.AutoSize = true;
            this.pnlDiscontinued.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDiscontinued.Location = new System.Drawing.Point(0, 81);
            this.pnlDiscontinued.Name = "pnlDiscontinued";
            this.pnlDiscontinued.Padding = new System.Windows.Forms.Padding(20, 0, 10, 0);
            this.pnlDiscontinued.Size = new System.Drawing.Size(852, 0);
            this.pnlDiscontinued.TabIndex = 30;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this._lblInstructions);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Location = new System.Drawing.Point(0, 81);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(852, 55);
            this.pnlBottom.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top)));
            this.btnOK.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnOK.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(523, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // patientReminderBindingSource
            // 
            this.patientReminderBindingSource.DataSource = typeof(DortaRex.GalsaNex.Objects.ReadOnly.PatientReminder);
            // 
            // pnlSrollRegion
            // 
            this.pnlSrollRegion.AutoScroll = true;
            this.pnlSrollRegion.Controls.Add(this.pnlBottom);
            this.pnlSrollRegion.Controls.Add(this.pnlDiscontinued);
            this.pnlSrollRegion.Controls.Add(this.pnlDiscontinuedTitle);
            this.pnlSrollRegion.Controls.Add(this.pnlChanged);
            this.pnlSrollRegion.Controls.Add(this.pnlChangedTitle);
            this.pnlSrollRegion.Controls.Add(this.pnlNew);
            this.pnlSrollRegion.Controls.Add(this.pnlNewTitle);
            this.pnlSrollRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSrollRegion.Location = new System.Drawing.Point(0, 46);
            this.pnlSrollRegion.Name = "pnlSrollRegion";
            this.pnlSrollRegion.Size = new System.Drawing.Size(852, 480);
            this.pnlSrollRegion.TabIndex = 5;
            // 
            // pnlDiscontinuedTitle
            // 
            this.pnlDiscontinuedTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlDiscontinuedTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDiscontinuedTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDiscontinuedTitle.Location = new System.Drawing.Point(0, 54);
            this.pnlDiscontinuedTitle.Name = "pnlDiscontinuedTitle";
            this.pnlDiscontinuedTitle.Size = new System.Drawing.Size(852, 27);
            this.pnlDiscontinuedTitle.TabIndex = 3;
            this.pnlDiscontinuedTitle.Text = "Discontinued Orders";
            this.pnlDiscontinuedTitle.ThemeName = "Office2007Black";
            ((Telerik.WinControls.UI.RadPanelElement)(this.pnlDiscontinuedTitle.GetChildAt(0))).Text = "Discontinued Orders";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(50)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(50)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.White;
            ((Telerik.WinControls.VisualElement)(((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(0))))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(50)))));
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(1))).LeftWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(1))).TopWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(1))).RightWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(1))).BottomWidth = 0F;
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(2))))).Padding = new System.Windows.Forms.Padding(6, 0, -6, 0);
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlDiscontinuedTitle.GetChildAt(0).GetChildAt(2))))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlChangedTitle
            // 
            this.pnlChangedTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlChangedTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChangedTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlChangedTitle.Location = new System.Drawing.Point(0, 27);
            this.pnlChangedTitle.Name = "pnlChangedTitle";
            this.pnlChangedTitle.Size = new System.Drawing.Size(852, 27);
            this.pnlChangedTitle.TabIndex = 2;
            this.pnlChangedTitle.Text = "Changed Orders";
            this.pnlChangedTitle.ThemeName = "Office2007Black";
            ((Telerik.WinControls.UI.RadPanelElement)(this.pnlChangedTitle.GetChildAt(0))).Text = "Changed Orders";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.White;
            ((Telerik.WinControls.VisualElement)(((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(0))))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(1))).LeftWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(1))).TopWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(1))).RightWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(1))).BottomWidth = 0F;
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(2))))).Padding = new System.Windows.Forms.Padding(6, 0, -6, 0);
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlChangedTitle.GetChildAt(0).GetChildAt(2))))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlNewTitle
            // 
            this.pnlNewTitle.BackColor = System.Drawing.Color.Transparent;
            this.pnlNewTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNewTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlNewTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlNewTitle.Name = "pnlNewTitle";
            this.pnlNewTitle.Size = new System.Drawing.Size(852, 27);
            this.pnlNewTitle.TabIndex = 1;
            this.pnlNewTitle.Text = "New Orders";
            this.pnlNewTitle.ThemeName = "Office2007Black";
            ((Telerik.WinControls.UI.RadPanelElement)(this.pnlNewTitle.GetChildAt(0))).Text = "New Orders";
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(144)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(144)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.Color.White;
            ((Telerik.WinControls.VisualElement)(((Telerik.WinControls.Primitives.FillPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(0))))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(144)))));
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(1))).LeftWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(1))).TopWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(1))).RightWidth = 0F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(1))).BottomWidth = 0F;
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(2))))).Padding = new System.Windows.Forms.Padding(6, 0, -6, 0);
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.Primitives.TextPrimitive)(this.pnlNewTitle.GetChildAt(0).GetChildAt(2))))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c
            // 
            this.object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c.DefaultSize = new System.Drawing.Size(0, 0);
            this.object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c.ForeColor = System.Drawing.Color.Black;
            this.object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c.StretchHorizontally = true;
            this.object_aa8b1a0f_31a0_49ff_8bcf_70375c8f094c.StretchVertically = true;
            // 
            // PatientTreatmentSignoffList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlSrollRegion);
            this.Controls.Add(this.pnlTitle);
            this.Name = "PatientTreatmentSignoffList";
            this.Size = new System.Drawing.Size(852, 526);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPageTitle)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.patientReminderBindingSource)).EndInit();
            this.pnlSrollRegion.ResumeLayout(false);
            this.pnlSrollRegion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDiscontinuedTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChangedTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNewTitle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
