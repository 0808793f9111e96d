using System;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Simple.Base
{
    /// <summary>
    /// A small window opened under a control (ParentControl) to pick or enter values: a title with
    /// a close button above the content panel that derived popups fill. A click outside closes it
    /// keeping what was picked (DialogResult OK); the close button and Escape close it cancelled.
    /// </summary>
    public class SelectionPopup : Form
    {
        protected Panel pnlContents;
        private Panel pnlHeader;
        private Label lblTitle;
        private Label btnClose;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer popupComponents;

        public SelectionPopup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The control the popup opens under and whose form owns it.
        /// </summary>
        public Control ParentControl { get; set; }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// Shows a sizing edge, so the popup can be made larger.
        /// </summary>
        public bool ShowGripElement
        {
            get { return FormBorderStyle != FormBorderStyle.None; }
            set { FormBorderStyle = value ? FormBorderStyle.SizableToolWindow : FormBorderStyle.None; }
        }

        public string CloseToolTip
        {
            get { return toolTip.GetToolTip(btnClose); }
            set { toolTip.SetToolTip(btnClose, value); }
        }

        /// <summary>
        /// Opens under ParentControl (above it when there is no room below), inside the screen.
        /// </summary>
        public new void Show()
        {
            if (ParentControl != null)
            {
                var below = ParentControl.PointToScreen(new Point(0, ParentControl.Height));
                var screen = Screen.FromControl(ParentControl).WorkingArea;
                var top = below.Y + Height <= screen.Bottom ? below.Y : ParentControl.PointToScreen(Point.Empty).Y - Height;
                Location = new Point(Math.Max(screen.Left, Math.Min(below.X, screen.Right - Width)), Math.Max(screen.Top, top));
                base.Show(ParentControl.FindForm());
            }
            else
            {
                base.Show();
            }
        }

        /// <summary>
        /// Mono's Form.OnLayout returns before laying out the children of an AutoSize form whose size already holds
        /// them, so they kept the size they were laid out at before it was set: they are laid out here.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (AutoSize) LayoutEngine.Layout(this, levent);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!IsDisposed && Visible && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CloseCancelled();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseCancelled();
        }

        private void CloseCancelled()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popupComponents != null)
            {
                popupComponents.Dispose();
                popupComponents = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.popupComponents = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.popupComponents);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Label();
            this.pnlContents = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = GalsaNexBaseForm.SkinColor;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(166, 22);
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.Text = "X";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlContents
            // 
            this.pnlContents.BackColor = System.Drawing.Color.White;
            this.pnlContents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContents.Location = new System.Drawing.Point(1, 22);
            this.pnlContents.Name = "pnlContents";
            this.pnlContents.Size = new System.Drawing.Size(164, 198);
            // 
            // SelectionPopup
            // 
            this.BackColor = GalsaNexBaseForm.SkinColor;
            this.ClientSize = new System.Drawing.Size(166, 221);
            this.ControlBox = false;
            this.Controls.Add(this.pnlContents);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SelectionPopup";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
