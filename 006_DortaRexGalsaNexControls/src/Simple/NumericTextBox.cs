using System;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
    /// <summary>
    /// A text box that only allows numeric input
    /// </summary>
    public class NumericTextBox : TextBox {
        private System.ComponentModel.IContainer components;

        public NumericTextBox() {
            this.InitializeComponent();
        }

        private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Control characters pass through so that Backspace and keyboard shortcuts still work.
            // Other non-digit key presses are dropped.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        public int Value {
            get {
                int value;
                // Empty text, non-numeric text, or text outside the int range gives 0. For
                // example, "99999999999" yields 0.
                if (Int32.TryParse(this.Text, out value)) {
                    return value;
                }
                else {
                    return 0;
                }
            }
            set {
                this.Text = value.ToString();
            }
        }

        /// <summary>
        /// Raised as the text changes: a binding of Value that updates on property change listens to it.
        /// </summary>
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(System.Boolean disposing) {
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
            this.SuspendLayout();
            // 
            // NumericTextBox
            // 
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);

            this.ResumeLayout(false);

        }
        #endregion

    }
}
