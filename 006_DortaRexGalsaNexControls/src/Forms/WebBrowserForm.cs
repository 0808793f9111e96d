/*
 * Single shared window that shows a web page and titles itself with the page's title. The static
 * Form property creates the window on first use or after it was disposed, and shows it on every
 * access; callers then set Url to navigate. Each completed navigation and each resize shortens the
 * title to fit the form width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DortaRex.GalsaNex.Controls.BaseForms;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class WebBrowserForm : SkinnedFormBase
    {
        #region Singleton
        private static WebBrowserForm _currentInstance;

        /// <summary>
        /// Returns an instance of the WebBrowserForm class
        /// </summary>
        public static WebBrowserForm Form
        {
            get
            {
                // A closed form is disposed, so a fresh one replaces it rather than being reused.
                if (_currentInstance == null || _currentInstance.IsDisposed)
                {
                    _currentInstance = new WebBrowserForm();
                    _currentInstance.StartPosition = FormStartPosition.CenterParent;
                }
                _currentInstance.Show();
                return _currentInstance;
            }
        }
        #endregion

        private System.ComponentModel.IContainer components;

        private WebBrowser Browser;

        private WebBrowserForm()
        {
            InitializeComponent();

            Browser.Navigated += new WebBrowserNavigatedEventHandler(Browser_Navigated);
        }

        public string Url
        {
            get
            {
                return Browser.Url == null ? null : Browser.Url.OriginalString;
            }
            set
            {
                // The Uri is built only to validate the address. A relative or malformed address
                // throws UriFormatException, and a null one throws ArgumentNullException, before
                // any navigation.
                new Uri(value, UriKind.Absolute);
                Browser.Navigate(value);
            }
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.Caption = Browser.DocumentTitle;
            WebBrowserForm_Resize(sender, EventArgs.Empty);
        }

        private void WebBrowserForm_Resize(object sender, EventArgs e)
        {
            string text = Browser.DocumentTitle;
            //note: TextRenderer.MeasureText returns the size of the entire text 
            //not for a single  line. 
            Size s = TextRenderer.MeasureText(text, this.TitleBar.Font);
            // Example: a 500-pixel, 50-character title on a 400-pixel form gives cw 10 and keeps
            // (400 - 50) / 10 - 20 = 15 characters plus an ellipsis; Math.Max stops a negative
            // length.
            if (s.Width > this.Width - 50)
            {
                //calculate the size of one character
                //width of one character = width of the total text 
                //                          / char count in string
                int cw = s.Width / text.Length;
                this.Caption = text.Substring(0, Math.Max(0, (this.Width - 50) / cw - 20)) + "...";
            }
            else
                this.Caption = text;

        }

        #region Windows Form designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Browser = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.Browser);
            this.contentPanel.Location = new System.Drawing.Point(8, 38);
            // 
            // Browser
            // 
            this.Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browser.Location = new System.Drawing.Point(8, 0);
            this.Browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.Browser.Name = "Browser";
            this.Browser.ScriptErrorsSuppressed = true;
            this.Browser.Size = new System.Drawing.Size(621, 339);
            this.Browser.TabIndex = 0;
            // 
            // WebBrowserForm
            // 
            this.ClientSize = new System.Drawing.Size(649, 424);
            this.Name = "WebBrowserForm";
            this.Resize += new System.EventHandler(this.WebBrowserForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.TitleBar)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
