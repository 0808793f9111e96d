using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.OrderMgmt {
    partial class SplitRadioButtonSwitcher {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private RadToggleButton btnSplit1;
        private RadToggleButton btnSplit2;
        private RadToggleButton btnSplit3;
        private RadToggleButton btnSplit4;
        private Label label1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnSplit1 = new RadToggleButton();
            this.btnSplit2 = new RadToggleButton();
            this.btnSplit3 = new RadToggleButton();
            this.btnSplit4 = new RadToggleButton();
            this.label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit4)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSplit1
            // 
            this.btnSplit1.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSplit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSplit1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSplit1.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSplit1.IsChecked = false;
            this.btnSplit1.Location = new Point(2, 22);
            this.btnSplit1.Name = "btnSplit1";
            this.btnSplit1.Size = new Size(160, 24);
            this.btnSplit1.TabIndex = 3;
            this.btnSplit1.Text = "1";
            this.btnSplit1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSplit1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSplit1.ToggleState = ToggleState.Off;
            // 
            // btnSplit2
            // 
            this.btnSplit2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSplit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSplit2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSplit2.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSplit2.IsChecked = false;
            this.btnSplit2.Location = new Point(2, 46);
            this.btnSplit2.Name = "btnSplit2";
            this.btnSplit2.Size = new Size(160, 24);
            this.btnSplit2.TabIndex = 3;
            this.btnSplit2.Text = "2";
            this.btnSplit2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSplit2.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSplit2.ToggleState = ToggleState.Off;
            // 
            // btnSplit3
            // 
            this.btnSplit3.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSplit3.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSplit3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSplit3.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSplit3.IsChecked = false;
            this.btnSplit3.Location = new Point(2, 70);
            this.btnSplit3.Name = "btnSplit3";
            this.btnSplit3.Size = new Size(160, 24);
            this.btnSplit3.TabIndex = 3;
            this.btnSplit3.Text = "3";
            this.btnSplit3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSplit3.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSplit3.ToggleState = ToggleState.Off;
            // 
            // btnSplit4
            // 
            this.btnSplit4.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSplit4.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSplit4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSplit4.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSplit4.IsChecked = false;
            this.btnSplit4.Location = new Point(2, 94);
            this.btnSplit4.Name = "btnSplit4";
            this.btnSplit4.Size = new Size(160, 24);
            this.btnSplit4.TabIndex = 3;
            this.btnSplit4.Text = "4";
            this.btnSplit4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSplit4.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnSplit4.ToggleState = ToggleState.Off;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(2, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(160, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "Parts";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SplitRadioButtonSwitcher
            // 
            this.AutoScroll = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(191, 219, 254);
            this.Controls.Add(this.btnSplit4);
            this.Controls.Add(this.btnSplit3);
            this.Controls.Add(this.btnSplit2);
            this.Controls.Add(this.btnSplit1);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "SplitRadioButtonSwitcher";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new Size(164, 340);
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSplit4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
