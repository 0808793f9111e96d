using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Simple.Base
{
    /// <summary>
    /// A field that shows what was picked, in one line, and opens the derived entry's popup
    /// (OnPopup) when clicked, or on Space or F4; with nothing picked it shows EmptyListText.
    /// </summary>
    public abstract class MultiSelectEntry : UserControl
    {
        /// <summary>
        /// The family of controls an entry's lists are drawn with.
        /// </summary>
        public enum ControlsType
        {
            WinForms,
            RadControls,
            ListBox
        }

        protected Label lblTitle;
        private string _text = string.Empty;
        private string _emptyListText = string.Empty;

        protected MultiSelectEntry()
        {
            InitializeComponent();
        }

        [DefaultValue(ControlsType.WinForms)]
        public ControlsType PreferedControls { get; set; }

        /// <summary>
        /// Shown while nothing is picked.
        /// </summary>
        public string EmptyListText
        {
            get { return _emptyListText; }
            set
            {
                _emptyListText = value ?? string.Empty;
                ShowText();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                ShowText();
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the entry's popup; runs when the enabled entry is clicked.
        /// </summary>
        protected abstract void OnPopup();

        private void ShowText()
        {
            lblTitle.Text = _text.Length > 0 ? _text : _emptyListText;
            lblTitle.ForeColor = _text.Length > 0 ? SystemColors.WindowText : SystemColors.GrayText;
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            if (Enabled)
            {
                OnPopup();
            }
        }

        /// <summary>
        /// From the keyboard (the entry reached with Tab), Space or F4 opens the popup a click opens.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.F4)
            {
                lblTitle_Click(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // MultiSelectEntry
            // 
            this.Controls.Add(this.lblTitle);
            this.Name = "MultiSelectEntry";
            this.Size = new System.Drawing.Size(165, 21);
            this.ResumeLayout(false);
        }
    }
}
