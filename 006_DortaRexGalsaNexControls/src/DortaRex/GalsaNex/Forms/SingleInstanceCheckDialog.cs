/*
 * Skinned dialog that places three buttons, labelled to use the existing instance, close it, or
 * cancel, in one row near the bottom of the content panel inherited from its base form.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Forms
{
    public class SingleInstanceCheckDialog : Controls.BaseForms.SkinnedFormBase
    {
        #region Constructor
        public SingleInstanceCheckDialog()
        {
            InitializeComponent();
        }
        #endregion
        #region public Methods
        public DialogResult ShowDialog(Form parent, Process otherProcess)
        {
            return DialogResult.OK;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton cmdSwitch;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadButton radButton1;

        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than from a
        /// finalizer, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdSwitch = new Telerik.WinControls.UI.RadButton();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSwitch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.radButton2);
            this.contentPanel.Controls.Add(this.radButton1);
            this.contentPanel.Controls.Add(this.cmdSwitch);
            // 
            // cmdSwitch
            // 
            this.cmdSwitch.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.cmdSwitch.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSwitch.Location = new System.Drawing.Point(40, 308);
            this.cmdSwitch.Name = "cmdSwitch";
            this.cmdSwitch.Size = new System.Drawing.Size(163, 28);
            this.cmdSwitch.TabIndex = 0;
            this.cmdSwitch.Text = "Use existing instance";
            this.cmdSwitch.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // radButton1
            // 
            this.radButton1.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButton1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButton1.Location = new System.Drawing.Point(223, 308);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(163, 28);
            this.radButton1.TabIndex = 1;
            this.radButton1.Text = "Close existing instance";
            this.radButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // radButton2
            // 
            this.radButton2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.radButton2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButton2.Location = new System.Drawing.Point(401, 308);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(163, 28);
            this.radButton2.TabIndex = 2;
            this.radButton2.Text = "Cancel";
            this.radButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // SingleInstanceCheckDialog
            // 
            this.ClientSize = new System.Drawing.Size(649, 424);
            this.Name = "SingleInstanceCheckDialog";
            this.ShowInTaskbar = true;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSwitch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
