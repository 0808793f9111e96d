/*
 * Shows a modeless window that mirrors everything written through System.Diagnostics.Trace and
 * offers a few developer tools. A DebugTraceListener registered in the constructor hands each
 * message to traceListen_Trace. That method appends the message to a locked buffer from whatever
 * thread wrote it and starts a 200 ms timer. The timer handler moves to the UI thread, swaps the
 * buffer out and appends it to the text box. ShowDebugWindow keeps one instance at a time, and
 * Dispose unregisters the listener and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class DebugDialog : Form
    {
        DebugTraceListener traceListen;
        /// <summary>
        /// Shared by every ShowDebugWindow call; it is replaced only after the previous window has
        /// been disposed.
        /// </summary>
        static DebugDialog _oneDialog = null;
        Form _parentForm = null;
        /// <summary>
        /// Written by trace threads and drained on the UI thread, always under _bufferLock.
        /// </summary>
        StringBuilder _buffer = new StringBuilder();
        readonly object _bufferLock = new object();
        // Refresh buffer every 200ms
        System.Timers.Timer _refreshTimer;

        public DebugDialog(Form parentForm)
        {
            InitializeComponent();

            traceListen = new DebugTraceListener();
            traceListen.Trace += new DebugTraceListener.TraceMessageReceivedEvent(traceListen_Trace);
            // The listener joins the process-wide collection, so every Trace write anywhere
            // reaches this dialog until Dispose removes it.
            System.Diagnostics.Trace.Listeners.Add(traceListen);

            // The timer is only created here; traceListen_Trace starts it when a message arrives.
            _refreshTimer = new System.Timers.Timer(200);
            _refreshTimer.Elapsed += new ElapsedEventHandler(_refreshTimer_Elapsed);

            _parentForm = parentForm;

            btnSendBarcode.Enabled = _parentForm != null;
        }

        void _refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes each flush a single shot, and later messages start the timer
            // again. The handler runs on a thread-pool thread, so it re-posts itself to the UI
            // thread, where this Stop runs again with no effect.
            _refreshTimer.Stop();
            // A disposed window must not be posted to or updated.
            if (this.IsDisposed || this.Disposing)
                return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ElapsedEventHandler(_refreshTimer_Elapsed), sender, e);
                return;
            }
            string pending;
            // The buffer is swapped under the lock and the text box is updated outside it, so
            // trace writers are not held up by the UI work.
            lock (_bufferLock)
            {
                pending = _buffer.ToString();
                _buffer = new StringBuilder();
            }
            txtOutput.Text += pending;
            // Moving the caret to the end keeps the newest output in view.
            txtOutput.SelectionStart = txtOutput.Text.Length;
            txtOutput.ScrollToCaret();
        }
        private void traceListen_Trace(string msg)
        {
            lock (_bufferLock)
            {
                _buffer.Append(msg);
            }
            _refreshTimer.Start();
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdCopyToClipboard_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtOutput.Text))
                Clipboard.SetText(txtOutput.Text);
        }

        public static void ShowDebugWindow(Form parentForm)
        {
            // Closing a modeless form disposes it, so a closed window is replaced. An open one is
            // reused and keeps the parent form it was first given.
            if (_oneDialog == null || _oneDialog.IsDisposed)
                _oneDialog = new DebugDialog(parentForm);
            _oneDialog.Show();
        }

        private void btnRefreshSecurity_Click(object sender, EventArgs e)
        {
            // These messages go through Trace and so appear in this window's own output.
            Trace.Write("Refreshing Security Profile...");
            UserIdentity.LoggedInUser.RefreshSecurityProfile();
            Trace.Write("Security Profile Refreshed!");
        }

        private void btnSendBarcode_Click(object sender, EventArgs e)
        {
            string barcode = null;
            if (_parentForm != null && 
                 GetInputDialog.ShowMessageBox("Barcode Tester", "Enter barcode string to send to application", this, ref barcode) == DialogResult.OK)
            {
                // The parent is focused so SendKeys types the barcode into it, and DoEvents lets
                // the keystrokes be processed before focus comes back here. SendKeys treats
                // characters such as +, ^, %, ~ and braces as commands rather than text.
                _parentForm.Focus();
                System.Windows.Forms.SendKeys.Send(barcode);
                Application.DoEvents();
                this.Focus();
            }
        }

        private void btnLoadFileToBinary_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "PNG Files (*.png)|*.png|All Files (*.*)|*.*";
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Example: bytes 0x01 and 0xAB give "01-AB", which becomes "0x01AB" once the
                // dashes are removed.
                var hex = BitConverter.ToString(File.ReadAllBytes(dlg.FileName));
                hex = "0x" + hex.Replace("-", "");
                Clipboard.SetText(hex);
                MessageBox.Show(hex + "\r\n\r\nValue copied to clipboard.", "File Data", MessageBoxButtons.OK);
            }
        }

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs even when disposing is false, so the global listener collection never keeps a
            // listener for a disposed window.
            if (traceListen != null)
            {
                Trace.Listeners.Remove(traceListen);
                traceListen.Dispose();
                traceListen = null;
            }
            if (_refreshTimer != null)
            {
                _refreshTimer.Stop();
                _refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null ;

        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private Button cmdCopyToClipboard;
        private Button btnRefreshSecurity;
        private Button btnSendBarcode;
        private Button btnLoadFileToBinary;

        private void InitializeComponent()
        {
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmdCopyToClipboard = new System.Windows.Forms.Button();
            this.btnRefreshSecurity = new System.Windows.Forms.Button();
            this.btnSendBarcode = new System.Windows.Forms.Button();
            this.btnLoadFileToBinary = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtOutput
            // 
            this.txtOutput.AcceptsReturn = true;
            this.txtOutput.AcceptsTab = true;
            this.txtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutput.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutput.Location = new System.Drawing.Point(13, 25);
            this.txtOutput.Multiline = true;
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOutput.Size = new System.Drawing.Size(380, 474);
            this.txtOutput.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Debug Messages:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(407, 475);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(114, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmdCopyToClipboard
            // 
            this.cmdCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCopyToClipboard.Location = new System.Drawing.Point(407, 25);
            this.cmdCopyToClipboard.Name = "cmdCopyToClipboard";
            this.cmdCopyToClipboard.Size = new System.Drawing.Size(114, 24);
            this.cmdCopyToClipboard.TabIndex = 3;
            this.cmdCopyToClipboard.Text = "Copy to Clipboard";
            this.cmdCopyToClipboard.UseVisualStyleBackColor = true;
            this.cmdCopyToClipboard.Click += new System.EventHandler(this.cmdCopyToClipboard_Click);
            // 
            // btnRefreshSecurity
            // 
            this.btnRefreshSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshSecurity.Location = new System.Drawing.Point(407, 55);
            this.btnRefreshSecurity.Name = "btnRefreshSecurity";
            this.btnRefreshSecurity.Size = new System.Drawing.Size(114, 24);
            this.btnRefreshSecurity.TabIndex = 3;
            this.btnRefreshSecurity.Text = "Refresh Security";
            this.btnRefreshSecurity.UseVisualStyleBackColor = true;
            this.btnRefreshSecurity.Click += new System.EventHandler(this.btnRefreshSecurity_Click);
            // 
            // btnSendBarcode
            // 
            this.btnSendBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendBarcode.Location = new System.Drawing.Point(407, 85);
            this.btnSendBarcode.Name = "btnSendBarcode";
            this.btnSendBarcode.Size = new System.Drawing.Size(114, 24);
            this.btnSendBarcode.TabIndex = 3;
            this.btnSendBarcode.Text = "Send Barcode...";
            this.btnSendBarcode.UseVisualStyleBackColor = true;
            this.btnSendBarcode.Click += new System.EventHandler(this.btnSendBarcode_Click);
            // 
            // btnLoadFileToBinary
            // 
            this.btnLoadFileToBinary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoadFileToBinary.Location = new System.Drawing.Point(407, 115);
            this.btnLoadFileToBinary.Name = "btnLoadFileToBinary";
            this.btnLoadFileToBinary.Size = new System.Drawing.Size(114, 24);
            this.btnLoadFileToBinary.TabIndex = 4;
            this.btnLoadFileToBinary.Text = "Load File to Binary";
            this.btnLoadFileToBinary.UseVisualStyleBackColor = true;
            this.btnLoadFileToBinary.Click += new System.EventHandler(this.btnLoadFileToBinary_Click);
            // 
            // DebugDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 511);
            this.Controls.Add(this.btnLoadFileToBinary);
            this.Controls.Add(this.btnRefreshSecurity);
            this.Controls.Add(this.btnSendBarcode);
            this.Controls.Add(this.cmdCopyToClipboard);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOutput);
            this.Name = "DebugDialog";
            this.Text = "DebugDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
