/*
 * Image button with a caption label underneath that appears only while the pointer is over the
 * button. Click, EnabledChanged and Image pass straight through to the inner RadButton. When the
 * control's Enabled changes, the image is swapped for a disabled version built from the first
 * image seen.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    public class ImageButton4Editor : UserControl
    {
        public ImageButton4Editor()
        {
            InitializeComponent();
            // The caption starts hidden and is shown only by the button's mouse-enter handler.
            lblCaption.Visible = false;
            // The caption takes its font's line: the designer's 13 pixels are lower than Mono's, and Mono's label draws no line that does not fit whole.
            lblCaption.Height = lblCaption.PreferredHeight;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            // The normal image is captured once, at the first enabled change. After that it is the
            // source for both states, so re-enabling restores it rather than the disabled copy.
            if (_defaultImage == null)
            {
                _defaultImage = this.Image;
            }

            this.Image = this.Enabled ? _defaultImage : ControlsCommon.ConvertIconToDisabled(_defaultImage);
        }

        private string _caption;
        private Image _defaultImage;

        [Browsable(true)]
        public string Caption
        {
            get { return this._caption; }
            set
            {
                this._caption = value;
                this.lblCaption.Text = value;
            }
        }

        /// <summary>
        /// Hides the caption when the pointer is over this control but outside the button.
        /// </summary>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.lblCaption.Visible = false;
        }

        /// <summary>
        /// Subscribers are attached to the inner button, so only clicks on the button reach them,
        /// not clicks on the caption or the margins.
        /// </summary>
        public event System.EventHandler Click
        {
            add
            {
                this.btnAction.Click += value;
            }
            remove
            {
                this.btnAction.Click -= value;
            }
        }

        public Image Image
        {
            get
            {
                return this.btnAction.Image;
            }
            set
            {
                this.btnAction.Image = value;
            }
        }

        /// <summary>
        /// Handlers attach to the inner button's EnabledChanged rather than to this control's own
        /// event.
        /// </summary>
        public event System.EventHandler EnabledChanged
        {
            add
            {
                this.btnAction.EnabledChanged += value;
            }
            remove
            {
                this.btnAction.EnabledChanged -= value;
            }
        }

        #region Event Launchers
        private void btnAction_MouseEnter(object sender, System.EventArgs e)
        {
            this.lblCaption.Visible = true;
        }

        private void btnAction_MouseLeave(object sender, System.EventArgs e)
        {
            this.lblCaption.Visible = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnAction = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnAction)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(0, 40);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(48, 13);
            this.lblCaption.TabIndex = 28;
            this.lblCaption.Text = "[]";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAction
            // 
            this.btnAction.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAction.Location = new System.Drawing.Point(6, 3);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(35, 34);
            this.btnAction.TabIndex = 0;
            this.btnAction.MouseEnter += new System.EventHandler(this.btnAction_MouseEnter);
            this.btnAction.MouseLeave += new System.EventHandler(this.btnAction_MouseLeave);
            // 
            // ImageButton4Editor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.btnAction);
            this.Name = "ImageButton4Editor";
            this.Size = new System.Drawing.Size(48, 55);
            ((System.ComponentModel.ISupportInitialize)(this.btnAction)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Label lblCaption;
        public Telerik.WinControls.UI.RadButton btnAction;

        #endregion


    }
}
