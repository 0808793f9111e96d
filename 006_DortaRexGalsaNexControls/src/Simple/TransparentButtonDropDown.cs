/*
 * A TransparentButton that hosts a Telerik drop-down button and opens its menu when clicked.
 * Callers fill the menu through Items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Simple
{
    public class TransparentButtonDropDown : TransparentButton {
        private IContainer components;
        private RadDropDownButton btnDropDownButton;

        public TransparentButtonDropDown() {
            InitializeComponent();
        }

        public Telerik.WinControls.RadItemOwnerCollection Items => btnDropDownButton.Items;

        protected override void OnClick(EventArgs e) {
            // base.OnClick is not called, so Click subscribers are never raised.
            btnDropDownButton.ShowDropDown();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            btnDropDownButton = new RadDropDownButton();
            ((ISupportInitialize)btnDropDownButton).BeginInit();
            SuspendLayout();
            // 
            // btnDropDownButton
            // 
            btnDropDownButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnDropDownButton.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDropDownButton.ImageAlignment = ContentAlignment.TopLeft;
            btnDropDownButton.Location = new Point(3, 181);
            btnDropDownButton.Margin = new Padding(3, 0, 3, 15);
            btnDropDownButton.Name = "btnDropDownButton";
            btnDropDownButton.Size = new Size(479, 1);
            btnDropDownButton.TabIndex = 24;
            btnDropDownButton.Text = "   Record ADLs";
            btnDropDownButton.ThemeName = "GalsaNex_Theme";
            ((RadDropDownButtonElement)btnDropDownButton.GetChildAt(0)).TextImageRelation = TextImageRelation.Overlay;
            ((RadDropDownButtonElement)btnDropDownButton.GetChildAt(0)).ImageAlignment = ContentAlignment.TopLeft;
            ((RadDropDownButtonElement)btnDropDownButton.GetChildAt(0)).Text = "   Record ADLs";
            ((RadDropDownButtonElement)btnDropDownButton.GetChildAt(0)).CanFocus = true;
            ((RadArrowButtonElement)btnDropDownButton.GetChildAt(0).GetChildAt(1).GetChildAt(0)).MinSize = new Size(24, 12);
            ((ActionButtonElement)btnDropDownButton.GetChildAt(0).GetChildAt(1).GetChildAt(1)).Padding = new Padding(2, 2, 4, 2);
            // 
            // TransparentButtonDropDown
            // 
            Controls.Add(btnDropDownButton);
            Name = "HomeScreenButtonDropDown";
            Size = new Size(486, 181);
            ((ISupportInitialize)btnDropDownButton).EndInit();
            ResumeLayout(false);
        }
    }
}
