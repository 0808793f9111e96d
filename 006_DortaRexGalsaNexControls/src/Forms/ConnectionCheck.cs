/*
 * Runs one connection test to the application server on a background thread and writes its
 * progress to a read-only log box. StartTest disables Start, shows the wait cursor and launches a
 * fresh BackgroundWorker whose work is RunTest; its completion handler restores both. RunTest
 * sends one ping command, timed by a stopwatch, and logs either the elapsed milliseconds and
 * server version or the failure message. Every log write goes through AppendLog, which moves it
 * onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Offline;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Tests the connection to the application server: one round trip through the data portal (the
    /// server ping), with its time, the server's version or the error.
    /// </summary>
    public class ConnectionCheck : SkinnedFormBase
    {
        private TextBox txtLog;
        private RadButton btnStart;
        private RadButton btnClose;
        private BackgroundWorker _worker;

        public ConnectionCheck()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Show comes before the test so the form has a window handle when the worker's log writes
        /// are marshalled to it.
        /// </summary>
        public void ShowAndStartTest()
        {
            Show();
            StartTest();
        }

        private void StartTest()
        {
            // A Start while a test is still running is ignored, so two workers never write to the
            // log at once.
            if (_worker != null && _worker.IsBusy)
            {
                return;
            }
            txtLog.Text = "";
            btnStart.Enabled = false;
            Cursor = Cursors.WaitCursor;
            _worker = new BackgroundWorker();
            _worker.DoWork += (sender, e) => RunTest();
            _worker.RunWorkerCompleted += (sender, e) =>
            {
                btnStart.Enabled = true;
                Cursor = Cursors.Default;
            };
            _worker.RunWorkerAsync();
        }

        private void RunTest()
        {
            AppendLog("Server: " + (AppConfig.RunLocal ? "local database" : AppConfig.DataPortalURL) + "\r\n");
            AppendLog("Contacting the server...       ");
            var watch = Stopwatch.StartNew();
            try
            {
                // With no current organization the ping is sent for organization 0.
                var organizationId = EnvironmentInfo.CurrentOrganization?.OrganizationId ?? 0;
                var result = RemoteServerPingCommand.Send(new RemoteServerPingCommand(organizationId));
                AppendLog(string.Format("Success! [{0} ms]\r\nServer version: {1}\r\n", watch.ElapsedMilliseconds, result.ServerAssemblyVersion));
            }
            catch (Exception ex)
            {
                AppendLog(string.Format("FAILED after {0} ms: {1}\r\n", watch.ElapsedMilliseconds, ex.Message));
            }
        }

        private void AppendLog(string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AppendLog), text);
                return;
            }
            txtLog.AppendText(text);
        }

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnStart = new Telerik.WinControls.UI.RadButton();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(8, 8);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(472, 230);
            this.txtLog.TabIndex = 0;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Location = new System.Drawing.Point(324, 246);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 28);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Start Test";
            this.btnStart.Click += (sender, e) => this.StartTest();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(405, 246);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += (sender, e) => this.Close();
            // 
            // contentPanel
            // 
            this.contentPanel.Size = new System.Drawing.Size(488, 284);
            this.contentPanel.Controls.Add(this.txtLog);
            this.contentPanel.Controls.Add(this.btnStart);
            this.contentPanel.Controls.Add(this.btnClose);
            // 
            // ConnectionCheck
            // 
            this.Caption = "Connection Test";
            this.ClientSize = new System.Drawing.Size(500, 330);
            this.Name = "ConnectionCheck";
            this.Text = "Connection Test";
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
