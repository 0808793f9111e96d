using System.Windows.Forms;
using System.Drawing;

namespace DortaRex.GalsaNex.Controls.Simple {
    /// <summary>
    /// Represents a windows combo box that is two rows in size
    /// </summary>
    public class LargeComboBox : ComboBox {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="LargeComboBox"/> class.
        /// </summary>
        public LargeComboBox() {
            InitializeComponent();
            // Height 40 gives two rows of standard text.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Height = 40;
            this.ItemHeight = 40;
        }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count) {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
        protected override void SetClientSizeCore(int x, int y) {
            base.SetClientSizeCore(x, y);
        }
        protected override Size DefaultSize {
            get {
                // Designer-placed instances start at a height of 40 rather than the single-row
                // default.
                return new Size(base.DefaultSize.Width, 40);
            }
        }
        public int PreferredHeight {
            get {
                return 40;
            }
        }
        /// <summary>
        /// The proposed height is ignored, so layout engines always size this control to a height
        /// of 40.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize) {
            return new Size(proposedSize.Width, 40);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
