namespace DortaRex.GalsaNex.Controls
{
    partial class OrderTemplatesSelectionControl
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
            this.mainGrid = new Telerik.WinControls.UI.RadGridView();
            this.mainPanel = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainGrid
            // 
            this.mainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGrid.Location = new System.Drawing.Point(0, 0);
            // 
            // mainGrid
            // 
            this.mainGrid.MasterTemplate.AllowAddNewRow = false;
            this.mainGrid.MasterTemplate.AllowCellContextMenu = false;
            this.mainGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mainGrid.MasterTemplate.AllowColumnReorder = false;
            this.mainGrid.MasterTemplate.AllowDeleteRow = false;
            this.mainGrid.MasterTemplate.AllowDragToGroup = false;
            this.mainGrid.MasterTemplate.AllowRowResize = false;
            this.mainGrid.MasterTemplate.AutoExpandGroups = true;
            this.mainGrid.MasterTemplate.AutoGenerateColumns = false;
            this.mainGrid.Name = "mainGrid";
            this.mainGrid.ShowGroupPanel = false;
            this.mainGrid.Size = new System.Drawing.Size(353, 374);
            this.mainGrid.TabIndex = 0;
            this.mainGrid.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.mainGrid_CellClick);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.mainGrid);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(353, 374);
            this.mainPanel.TabIndex = 0;
            this.mainPanel.Text = "mainPanel";
            this.mainPanel.ThemeName = "ControlDefault";
            // 
            // InfoOrdersSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "InfoOrdersSelectionControl";
            this.Size = new System.Drawing.Size(353, 374);
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView mainGrid;
        private Telerik.WinControls.UI.RadPanel mainPanel;
    }
}
