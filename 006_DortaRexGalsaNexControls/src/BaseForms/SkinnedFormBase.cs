using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Objects.Offline;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.BaseForms
{
    /// <summary>
    /// Base of the application's dialogs: a skinned borderless form with a title bar, whose text
    /// is the Caption, above the content panel that derived dialogs fill. Once loaded it
    /// translates its text and, like the screens (Base), follows the offline state through
    /// SetOfflineState.
    /// </summary>
    public class SkinnedFormBase : GalsaNexBaseForm
    {
        protected internal RadTitleBar TitleBar;
        protected internal Panel contentPanel;
        private bool _displayGalsaNexLogo = true;
        private bool _followsOffline;

        /// <summary>
        /// The last offline state given to SetOfflineState, as in Base.
        /// </summary>
        protected bool _offline;

        public SkinnedFormBase()
        {
            InitializeComponent();
            InitDialogStyle(this, contentPanel);
        }

        /// <summary>
        /// The title shown in the title bar; the window text (taskbar) is set apart.
        /// </summary>
        [Category("Appearance")]
        public string Caption
        {
            get { return TitleBar.Text; }
            set { TitleBar.Text = value; }
        }

        /// <summary>
        /// The window text; the title bar follows it while the two agree (dialogs retitled at run time set the text alone),
        /// and a Caption set apart from it stays.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (TitleBar != null && TitleBar.Text == base.Text)
                    TitleBar.Text = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// Shows the application's icon at the left of the title bar.
        /// </summary>
        [DefaultValue(true)]
        public bool DisplayGalsaNexLogo
        {
            get { return _displayGalsaNexLogo; }
            set
            {
                _displayGalsaNexLogo = value;
                TitleBar.TitleBarElement.IconPrimitive.Image = value && Icon != null ? Icon.ToBitmap() : null;
            }
        }

        /// <summary>
        /// Dialogs that change with the connection override this; overrides call the base method.
        /// </summary>
        public virtual void SetOfflineState(bool offline)
        {
        }

        /// <summary>
        /// Gives a dialog the skin: the skin colour around a white content panel, and title bars
        /// with only their close button.
        /// </summary>
        public static void InitDialogStyle(Form form, Panel contentPanel)
        {
            form.BackColor = SkinColor;
            if (form is ShapedForm)
            {
                ((ShapedForm)form).BorderColor = SkinColor;
            }

            contentPanel.BackColor = Color.White;

            foreach (var titleBar in form.Controls.OfType<RadTitleBar>())
            {
                titleBar.TitleBarElement.MinimizeButton.Visibility = ElementVisibility.Collapsed;
                titleBar.TitleBarElement.MaximizeButton.Visibility = ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs only at run time: the first offline state is applied before the handler is
        /// subscribed, and the text is translated after the derived dialog has built its controls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A dialog with no owner (one shown before the main window, as the expired password's) is centred on the
            // screen, as .NET centres it; Mono's CenterToParent leaves it at the screen's top-left.
            if (StartPosition == FormStartPosition.CenterParent && Owner == null && TopLevel)
                CenterToScreen();
            if (!DesignMode)
            {
                if (OfflineMonitor.OfflineEnabled)
                {
                    _offline = OfflineMonitor.CurrentlyOffline;
                    SetOfflineState(_offline);
                    OfflineMonitor.ConnectionStateChanged += OfflineMonitor_ConnectionStateChanged;
                    _followsOffline = true;
                }

                Base.LocalizeForm(this, TitleBar);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_followsOffline)
            {
                OfflineMonitor.ConnectionStateChanged -= OfflineMonitor_ConnectionStateChanged;
                _followsOffline = false;
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The monitor may raise this on another thread; the call is moved to the UI thread.
        /// </summary>
        private void OfflineMonitor_ConnectionStateChanged(OfflineMonitor sender, bool connected)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OfflineMonitor.ConnectionStateChangedEventHandler(OfflineMonitor_ConnectionStateChanged), sender, connected);
                return;
            }

            if (OfflineMonitor.OfflineEnabled)
            {
                _offline = !connected;
                SetOfflineState(_offline);
            }
        }

        private void InitializeComponent()
        {
            this.TitleBar = new Telerik.WinControls.UI.RadTitleBar();
            this.contentPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleBar
            // 
            this.TitleBar.BackColor = System.Drawing.Color.Transparent;
            this.TitleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleBar.ForeColor = System.Drawing.Color.White;
            this.TitleBar.Location = new System.Drawing.Point(6, 2);
            this.TitleBar.Margin = new System.Windows.Forms.Padding(0);
            this.TitleBar.Name = "TitleBar";
            this.TitleBar.Size = new System.Drawing.Size(388, 38);
            this.TitleBar.TabIndex = 0;
            this.TitleBar.TabStop = false;
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(6, 40);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(388, 254);
            this.contentPanel.TabIndex = 1;
            // 
            // SkinnedFormBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderWidth = 1;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.TitleBar);
            this.Name = "SkinnedFormBase";
            this.Padding = new System.Windows.Forms.Padding(6, 2, 6, 6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
