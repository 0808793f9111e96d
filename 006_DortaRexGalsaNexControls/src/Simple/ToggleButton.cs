/*
 * Wraps a Telerik RadToggleButton in a UserControl and exposes its state as IsChecked, showing a
 * check image and bold text while it is on. The _loading flag lets the IsChecked setter change the
 * state even when OneWayToggle stops the user from turning the button off. IsCheckedChanged is
 * raised from the inner button's ToggleStateChanged handler, which also refreshes the look.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Windows.Forms;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.Simple {
    /// <summary>
    /// This is used a base for other controls which provides a checked state
    /// </summary>
    [DefaultEvent("IsCheckedChanged")]
    public class ToggleButton : UserControl {
        /// <summary>
        /// When true, the user can turn the button on but not back off.
        /// </summary>
        bool _oneWayToggle;
        /// <summary>
        /// True only inside the IsChecked setter, so that a change made in code is not cancelled by
        /// OneWayToggle.
        /// </summary>
        bool _loading;
        private System.ComponentModel.IContainer components;
        private RadToggleButton btnBase;
        public event EventHandler IsCheckedChanged;

        public ToggleButton() {
            InitializeComponent();
        }

        [Bindable(true), Browsable(true), DefaultValue(false)]
        public bool IsChecked {
            get {
                return btnBase.IsChecked;
            }
            set {
                try {
                    _loading = true;
                    btnBase.ToggleState = value ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                    // The look is refreshed here directly as well as in the ToggleStateChanged
                    // handler.
                    DisplayState(value);
                }
                finally {
                    // Cleared in finally so that a throw from the inner button cannot leave later
                    // user clicks unchecked by OneWayToggle.
                    _loading = false;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public override string Text {
            get {
                return base.Text;
            }
            set {
                // Kept on both the UserControl and the inner button; the button is what displays
                // it.
                this.btnBase.Text = base.Text = value;
            }
        }

        [Browsable(true), DefaultValue(false)]
        public bool OneWayToggle {
            get {
                return _oneWayToggle;
            }
            set {
                _oneWayToggle = value;
            }
        }
        /// <summary>
        /// Used by the IsChecked setter and after each state change of the inner button.
        /// </summary>
        private void DisplayState(bool isChecked) {
            this.btnBase.Image = isChecked ? GalsaNex.Controls.Properties.Resources.smallCheck : null;
            // A new Font is built from the current one, keeping its family and size and switching
            // only between bold and regular.
            // Only a change of style replaces it: .NET keeps a font equal to the current one
            // unassigned, and the current one would be disposed while still shown.
            System.Drawing.FontStyle style = isChecked ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
            if (btnBase.Font.Style != style) {
                System.Drawing.Font oldFont = btnBase.Font;
                btnBase.Font = new System.Drawing.Font(oldFont, style);
                oldFont.Dispose();
            }
        }

        private void btnBase_ToggleStateChanging(object sender, StateChangingEventArgs args) {
            if (!_loading && OneWayToggle) {
                // Only a change to Off is cancelled, which keeps the button on; a change to On
                // always passes.
                if (args.NewValue == Telerik.WinControls.Enumerations.ToggleState.Off) {
                    args.Cancel = true;
                }
            }
        }

        private void btnBase_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            // Reads IsChecked back from btnBase, so the look follows the state the button actually
            // ended in.
            DisplayState(IsChecked);
            if (IsCheckedChanged != null) {
                IsCheckedChanged(this, new EventArgs());
            }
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
            this.btnBase = new Telerik.WinControls.UI.RadToggleButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBase
            // 
            this.btnBase.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBase.ImageAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBase.IsChecked = false;
            this.btnBase.Location = new System.Drawing.Point(0, 0);
            this.btnBase.Name = "btnBase";
            this.btnBase.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnBase.Size = new System.Drawing.Size(103, 28);
            this.btnBase.TabIndex = 0;
            this.btnBase.Text = "ToggleButton";
            this.btnBase.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBase.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnBase.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            this.btnBase.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnBase_ToggleStateChanged);
            this.btnBase.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.btnBase_ToggleStateChanging);
            // 
            // ToggleButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBase);
            this.Name = "ToggleButton";
            this.Size = new System.Drawing.Size(103, 28);
            ((System.ComponentModel.ISupportInitialize)(this.btnBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
