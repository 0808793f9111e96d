using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple {
    /// <summary>
    /// Represents a Combo box that displays the timezones (abbyreviated)
    /// </summary>
    public class TimezoneComboBox : ComboBox {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The array holds pairs of (code, display name). Only the odd entries are listed, so the
        /// items are "- SELECT -" followed by 9 names.
        /// </summary>
        string[] _timezones = new string[] { "GMT", "GMT", "ATLANTIC", "Atlantic Time", "EASTERN", "Eastern Time", "CENTRAL", "Central Time", "MOUNTAIN", "Mountain Time", "ARIZONA", "Arizona", "PACIFIC", "Pacific Time", "ALASKA", "Alaska", "HAWAII", "Hawaii" };

        public TimezoneComboBox() {
            InitializeComponent();
            Reset();
        }

        public void Reset() {
            Items.Clear();
            Items.Add("- SELECT -");

            for (int i = 1; i < _timezones.Length; i += 2) {
                Items.Add(_timezones[i]);
            }

            SelectedIndex = 0;
        }

        protected override void OnCreateControl() {
            int currItem = this.SelectedIndex;
            // After Reset there are 10 items. A reset happens here only when more than 19 items
            // are present.
            if (this.Items.Count > (_timezones.Length + 1)) { // self-healing against errant programs that don't acknowledge this.SelectedIndex yet.
                Reset();
                if (currItem >= 0 && currItem < this.Items.Count) {
                    this.SelectedIndex = currItem;
                }
            }
            base.OnCreateControl();
        }

        /// <summary>
        /// Gets the selected timezone code
        /// </summary>
        [Bindable(true)]
        public string SelectedCode {
            get {
                // For an item, find it in the array and return it's timezone
                int index = Array.IndexOf(_timezones, SelectedItem as string);
                if (index >= 0) {
                    // An even index is a code. An odd index is a display name whose code sits just
                    // before it. For example, "Central Time" at index 7 gives "CENTRAL".
                    if (index % 2 == 0) {
                        return _timezones[index];
                    }
                    else {
                        return _timezones[index - 1];
                    }
                }
                return null;
            }
            set {
                // if the timezone given, select it, otherwise select "- SELECT -" (should be the very first item, so SelectedIndex = 0)
                int index = Array.IndexOf(_timezones, value);

                if (index >= 0) {
                    // Each pair maps to one item after the placeholder. For example, "CENTRAL" at
                    // index 6 gives 1 + 3 = 4, which is "Central Time". Passing that display name
                    // (index 7) selects the same item.
                    this.SelectedIndex = 1 + index / 2;
                }
                else {
                    this.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Raised as the selected timezone changes, so that a binding of SelectedCode writes it then.
        /// </summary>
        public event EventHandler SelectedCodeChanged;

        protected override void OnSelectedIndexChanged(EventArgs e) {
            base.OnSelectedIndexChanged(e);
            SelectedCodeChanged?.Invoke(this, e);
        }

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // TimezoneComboBox
            // 
            this.Name = "TimezoneComboBox";
            this.Size = new System.Drawing.Size(140, 150);
            this.ResumeLayout(false);
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        #endregion
    }
}
