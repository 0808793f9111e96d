/*
 * Turns the home-screen tile into a drop-down trigger: a Telerik drop-down button anchored along
 * its bottom edge supplies the menu, its Items are exposed directly, and a click on the tile opens
 * that menu instead of running the base click behaviour.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
  public class HomeScreenButtonDropDown : HomeScreenButton {
    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadDropDownButton btnDropDownButton;

    public HomeScreenButtonDropDown() {
      InitializeComponent();
    }

    public Telerik.WinControls.RadItemOwnerCollection Items {
      get { return this.btnDropDownButton.Items; }
    }

    protected override void OnClick(System.EventArgs e) {
      btnDropDownButton.ShowDropDown();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.btnDropDownButton = new Telerik.WinControls.UI.RadDropDownButton();
      ((System.ComponentModel.ISupportInitialize)(this.btnDropDownButton)).BeginInit();
      this.SuspendLayout();
      // 
      // btnDropDownButton
      // 
      this.btnDropDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDropDownButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDropDownButton.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
      this.btnDropDownButton.Location = new System.Drawing.Point(3, 181);
      this.btnDropDownButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
      this.btnDropDownButton.Name = "btnDropDownButton";
      this.btnDropDownButton.Size = new System.Drawing.Size(479, 1);
      this.btnDropDownButton.TabIndex = 24;
      this.btnDropDownButton.Text = "   Record ADLs";
      this.btnDropDownButton.ThemeName = "GalsaNex_Theme";
      ((Telerik.WinControls.UI.RadDropDownButtonElement)(this.btnDropDownButton.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
      ((Telerik.WinControls.UI.RadDropDownButtonElement)(this.btnDropDownButton.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
      ((Telerik.WinControls.RadItem)(this.btnDropDownButton.GetChildAt(0))).Text = "   Record ADLs";
      ((Telerik.WinControls.RadElement)(this.btnDropDownButton.GetChildAt(0))).CanFocus = true;
      ((Telerik.WinControls.RadElement)(this.btnDropDownButton.GetChildAt(0).GetChildAt(1).GetChildAt(0))).MinSize = new System.Drawing.Size(24, 12);
      ((Telerik.WinControls.RadElement)(this.btnDropDownButton.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Padding = new System.Windows.Forms.Padding(2, 2, 4, 2);
      // 
      // HomeScreenButtonDropDown
      // 
      this.Controls.Add(this.btnDropDownButton);
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "HomeScreenButtonDropDown";
      this.Size = new System.Drawing.Size(486, 181);
      ((System.ComponentModel.ISupportInitialize)(this.btnDropDownButton)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
