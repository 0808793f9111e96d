/*
 * Derived banners pass their colours and icon to the constructor, then call Initialize with the
 * title and message. ShowTitle and Expandable then decide which labels show. The title label stays
 * hidden until it has text and ShowTitle is on. Clicking the title toggles the message only while
 * the banner is expandable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.BaseControls
{
    /// <summary>
    /// Shared look of the information banners on the contact screens: an icon, a bold title and a
    /// message, in the colours each banner passes in. An expandable banner shows or hides its
    /// message when its title is clicked.
    /// </summary>
    public class BaseInfoBanner : UserControl
    {
        private TableLayoutPanel tlpMain;
        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblMessage;
        private bool _showTitle = true;
        private bool _expandable;

        /// <summary>
        /// Without arguments the banner uses the system text and info colours and shows no icon.
        /// </summary>
        public BaseInfoBanner() : this(SystemColors.ControlText, SystemColors.Info, null)
        {
        }

        public BaseInfoBanner(Color foreColor, Color backColor, Image icon)
        {
            InitializeComponent();
            ForeColor = foreColor;
            BackColor = backColor;
            picIcon.Image = icon;
        }

        /// <summary>
        /// With ShowTitle off only the message shows, even when a title was given.
        /// </summary>
        public bool ShowTitle
        {
            get { return _showTitle; }
            set
            {
                _showTitle = value;
                // An empty title stays hidden even with ShowTitle on, so no blank bold row takes
                // up space.
                lblTitle.Visible = value && lblTitle.Text.Length > 0;
            }
        }

        public bool Expandable
        {
            get { return _expandable; }
            set
            {
                _expandable = value;
                lblTitle.Cursor = value ? Cursors.Hand : Cursors.Default;
                // Turning Expandable off shows the message again, so a banner collapsed earlier
                // cannot be left with its message hidden and no way to open it.
                if (!value)
                {
                    lblMessage.Visible = true;
                }
            }
        }

        protected void Initialize(string title, string message)
        {
            lblTitle.Text = title ?? string.Empty;
            // Visibility is worked out again here because ShowTitle may have been set before the
            // title text existed.
            lblTitle.Visible = _showTitle && lblTitle.Text.Length > 0;
            lblMessage.Text = message ?? string.Empty;
        }

        private void lblTitle_Click(object sender, EventArgs e)
        {
            if (_expandable)
            {
                lblMessage.Visible = !lblMessage.Visible;
            }
        }

        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.picIcon, 0, 0);
            this.tlpMain.Controls.Add(this.lblTitle, 1, 0);
            this.tlpMain.Controls.Add(this.lblMessage, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(4);
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.SetRowSpan(this.picIcon, 2);
            // 
            // picIcon
            // 
            this.picIcon.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(20, 20);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Visible = false;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblMessage.Name = "lblMessage";
            // 
            // BaseInfoBanner
            // 
            this.AutoSize = true;
            this.Controls.Add(this.tlpMain);
            this.Name = "BaseInfoBanner";
            this.Size = new System.Drawing.Size(400, 40);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
