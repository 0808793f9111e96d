namespace DortaRex.GalsaNex.Controls.FaceSheet.Base
{
    partial class BaseConfigurationControl<TList, TEntity>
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
            this.gridConfig = new Telerik.WinControls.UI.RadGridView();
            this.lblCaption = new Telerik.WinControls.UI.RadLabel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.upDownControl = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.UpDownArrows();
            this.toolbar = new DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ActionsToolbar();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfig.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).BeginInit();
            this.pnlDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridConfig
            // 
            this.gridConfig.Location = new System.Drawing.Point(6, 70);
            // 
            // 
            // 
            this.gridConfig.MasterTemplate.AllowAddNewRow = false;
            this.gridConfig.MasterTemplate.AllowAutoSizeColumns = false;
            this.gridConfig.MasterTemplate.AllowDeleteRow = false;
            this.gridConfig.MasterTemplate.AllowEditRow = false;
            this.gridConfig.MasterTemplate.AllowRowResize = false;
            this.gridConfig.MasterTemplate.AutoGenerateColumns = false;
            this.gridConfig.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridConfig.MasterTemplate.ShowRowHeaderColumn = false;
            this.gridConfig.Name = "gridConfig";
            this.gridConfig.ShowGroupPanel = false;
            this.gridConfig.Size = new System.Drawing.Size(367, 137);
            this.gridConfig.StandardTab = true;
            this.gridConfig.TabIndex = 1;
            this.gridConfig.Text = "radGridView1";
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCaption.Location = new System.Drawing.Point(6, 45);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(55, 19);
            this.lblCaption.TabIndex = 11;
            this.lblCaption.Text = "Caption";
            this.lblCaption.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 15;
            this.lblDescription.Text = "Description";
            // 
            // pnlDescription
            // 
            this.pnlDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlDescription.Location = new System.Drawing.Point(446, 70);
            this.pnlDescription.Name = "pnlDescription";
            this.pnlDescription.Size = new System.Drawing.Size(151, 137);
            this.pnlDescription.TabIndex = 16;
            // 
            // upDownControl
            // 
            this.upDownControl.Location = new System.Drawing.Point(379, 102);
            this.upDownControl.Name = "upDownControl";
            this.upDownControl.Size = new System.Drawing.Size(33, 86);
            this.upDownControl.TabIndex = 2;
            this.upDownControl.DownButtonClick += new System.EventHandler(this.OnDownButtonClick);
            this.upDownControl.UpButtonClick += new System.EventHandler(this.OnUpButtonClick);
            // 
            // toolbar
            // 
            this.toolbar.Location = new System.Drawing.Point(217, 3);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(156, 64);
            this.toolbar.TabIndex = 0;
            this.toolbar.NewClick += new System.EventHandler(this.OnNewButtonClick);
            this.toolbar.DeleteClick += new System.EventHandler(this.DeleteButtonClick);
            this.toolbar.EditClick += new System.EventHandler(this.RenameButtonClick);
            // 
            // BaseConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDescription);
            this.Controls.Add(this.upDownControl);
            this.Controls.Add(this.gridConfig);
            this.Controls.Add(this.toolbar);
            this.Controls.Add(this.lblCaption);
            this.Name = "BaseConfigurationControl";
            this.Size = new System.Drawing.Size(600, 216);
            ((System.ComponentModel.ISupportInitialize)(this.gridConfig.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCaption)).EndInit();
            this.pnlDescription.ResumeLayout(false);
            this.pnlDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DortaRex.GalsaNex.Controls.FaceSheet.Configuration.UpDownArrows upDownControl;
        private Telerik.WinControls.UI.RadGridView gridConfig;
        private DortaRex.GalsaNex.Controls.FaceSheet.Configuration.ActionsToolbar toolbar;
        private Telerik.WinControls.UI.RadLabel lblCaption;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Panel pnlDescription;
    }
}
