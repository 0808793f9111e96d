/*
 * A user control of two stacked buttons, up docked to the top and down to the bottom. Each click
 * raises UpButtonClick or DownButtonClick with the control itself as sender, and the owner decides
 * what the move means.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.FaceSheet.Configuration
{
    /// <summary>
    /// Two stacked buttons that move the selected item of a list up or down.
    /// </summary>
    public class UpDownArrows : UserControl
    {
        private RadButton btnUp;
        private RadButton btnDown;

        public event EventHandler UpButtonClick;

        public event EventHandler DownButtonClick;

        public UpDownArrows()
        {
            InitializeComponent();
        }

        private void OnUpClick(object sender, EventArgs e)
        {
            // With no subscriber the click passes silently.
            UpButtonClick?.Invoke(this, e);
        }

        private void OnDownClick(object sender, EventArgs e)
        {
            DownButtonClick?.Invoke(this, e);
        }

        private void InitializeComponent()
        {
            this.btnUp = new Telerik.WinControls.UI.RadButton();
            this.btnDown = new Telerik.WinControls.UI.RadButton();
            this.SuspendLayout();
            // 
            // btnUp
            // 
            this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(33, 40);
            this.btnUp.TabIndex = 0;
            this.btnUp.Text = "\u25B2";
            this.btnUp.Click += new System.EventHandler(this.OnUpClick);
            // 
            // btnDown
            // 
            this.btnDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(33, 40);
            this.btnDown.TabIndex = 1;
            this.btnDown.Text = "\u25BC";
            this.btnDown.Click += new System.EventHandler(this.OnDownClick);
            // 
            // UpDownArrows
            // 
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Name = "UpDownArrows";
            this.Size = new System.Drawing.Size(33, 86);
            this.ResumeLayout(false);
        }
    }
}
