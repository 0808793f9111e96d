namespace DortaRex.GalsaNex.Controls.Simple
{
    partial class DropDownList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnMenu = new Telerik.WinControls.UI.RadDropDownButton();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMenu
            // 
            this.btnMenu.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMenu.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.btnMenu.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1});
            this.btnMenu.Location = new System.Drawing.Point(0, 0);
            this.btnMenu.Name = "btnMenu";
            this.btnMenu.Size = new System.Drawing.Size(153, 28);
            this.btnMenu.TabIndex = 0;
            this.btnMenu.Text = "radDropDownButton1";
            this.btnMenu.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMenu.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            ((Telerik.WinControls.UI.RadArrowButtonElement)(this.btnMenu.GetChildAt(0).GetChildAt(1).GetChildAt(0))).MinSize = new System.Drawing.Size(16, 12);
            ((Telerik.WinControls.Primitives.ArrowPrimitive)(this.btnMenu.GetChildAt(0).GetChildAt(1).GetChildAt(0).GetChildAt(2))).MinSize = new System.Drawing.Size(8, 5);
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.AutoSize = false;
            this.radMenuItem1.Bounds = new System.Drawing.Rectangle(0, 0, 120, 22);
            this.radMenuItem1.Class = "RadMenuItem";
            this.radMenuItem1.DescriptionText = "";
            this.radMenuItem1.IsMainMenuItem = false;
            this.radMenuItem1.Text = "";
            this.radMenuItem1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radMenuItem1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            // 
            // DropDownList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMenu);
            this.Name = "DropDownList";
            this.Size = new System.Drawing.Size(153, 28);
            ((System.ComponentModel.ISupportInitialize)(this.btnMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadDropDownButton btnMenu;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
    }
}
