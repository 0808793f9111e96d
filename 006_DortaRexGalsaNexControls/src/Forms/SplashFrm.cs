/*
 * Shows a fixed picture centered on white in a borderless window centered on the screen. A click
 * on the picture or on the form calls the virtual handler, which by default only hides the window.
 */
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Properties;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// A borderless window filled with the application's picture (the look of the sign-in
    /// screen). A click anywhere on it calls OnSplashFromMouseClick, which closes it unless a
    /// derived window does otherwise.
    /// </summary>
    public class SplashFrm : Form
    {
        private PictureBox picSplash;

        public SplashFrm()
        {
            InitializeComponent();
        }

        protected virtual void OnSplashFromMouseClick(object sender, MouseEventArgs e)
        {
            Hide();
        }

        private void InitializeComponent()
        {
            this.picSplash = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picSplash)).BeginInit();
            this.SuspendLayout();
            // 
            // picSplash
            // 
            this.picSplash.BackColor = System.Drawing.Color.White;
            this.picSplash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picSplash.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.AccessLogo;
            this.picSplash.Name = "picSplash";
            this.picSplash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSplash.TabStop = false;
            this.picSplash.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSplashFromMouseClick);
            // 
            // SplashFrm
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(427, 260);
            this.Controls.Add(this.picSplash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnSplashFromMouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.picSplash)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
