/*
 * A modal dialog that updates one service instance. The ShowDialog overload fills the labels and
 * stores the update, instance and monitor. Clicking Install then runs, in order on the UI thread,
 * download, service stop, installer, and an optional service start. Each step writes to the status
 * list through Log. The first exception stops the remaining steps and is both logged and shown in
 * a message box, while finally restores the cursor and the Install button.
 */
using AppUpdaterObjects;
using AppUpdaterObjects.Data;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

namespace JalleZa.Forms
{
    public class UpdateInstance : Form
    {
        #region Members

        /// <summary>
        /// Set only by the ShowDialog overload below, and read by the Install steps, so the form
        /// must be opened through that overload.
        /// </summary>
        private ProductUpdate _update;
        private ServiceInstance _instance;
        private UpdateMonitor _monitor;

        private IContainer components;
        private Label _lblStatus;
        private ListBox lstStatus;
        private Button btnInstall;
        private Button btnClose;
        private Label _lblCurVer;
        private Label _lblUpdVer;
        private Label lblCurVer;
        private Label lblUpdVer;
        private CheckBox chkRestartService;
        private Label _lblID;
        private Label lblInstance;
        #endregion


        #region Constructors

        public UpdateInstance()
        {
            InitializeComponent();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Copies the version texts and instance name into the labels and keeps the objects the
        /// Install click needs, then shows the form modally over parent and returns its result.
        /// </summary>
        internal DialogResult ShowDialog(Form parent, string curVersion, ProductUpdate update, ServiceInstance inst, UpdateMonitor monitor)
        {
            lblCurVer.Text = curVersion;
            lblUpdVer.Text = update.UpdateVersion.ToString();
            lblInstance.Text = inst.Name;
            _update = update;
            _instance = inst;
            _monitor = monitor;

            return ShowDialog(parent);
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The steps run in sequence and each throws on failure, so the installer never runs unless
        /// the service reported Stopped within 90 seconds.
        /// </summary>
        void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                btnInstall.Enabled = false;
                this.lstStatus.Items.Clear();

                // Download update
                string file = this.DownloadUpdate();

                // Stop the service
                this.StopService(_instance.Name, 90);

                // Run the installer
                this.RunInstall(file, 60);

                // Start the service, if the checkbox is checked
                if (this.chkRestartService.Checked)
                {
                    // Skipped when the box is unchecked, which leaves the service stopped after
                    // installing; the box is checked by default.
                    this.StartService(_instance.Name, 60);
                }

                // Reached only if every earlier step returned without throwing.
                this.Log("Update Complete!");
            }
            catch (Exception ex)
            {
                Log(ex.Message);
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                btnInstall.Enabled = true;
            }
        }

        private string DownloadUpdate()
        {
            this.Log("Downloading Update...");

            // After the download, the monitor is asked for the local path of the same update, and
            // that path is what RunInstall starts.
            this._monitor.DownloadUpdate(this._update, 90);

            return this._monitor.GetUpdateDownloadLocation(this._update);
        }

        private void RunInstall(string installFile, int timeoutSeconds)
        {
            Process installProcess = Process.Start(installFile);

            // WaitForExit takes milliseconds, so 60 seconds becomes 60000; a false return means
            // the installer is still running and is reported as a timeout.
            if (!installProcess.WaitForExit(timeoutSeconds * 1000))
            {
                throw new System.TimeoutException("Timed out waiting for installer to finish.");
            }

            // Any nonzero exit code counts as failure, so the service is not restarted afterwards.
            if (installProcess.ExitCode != 0)
            {
                throw new Exception("Installer failed with exit code " + installProcess.ExitCode + ".");
            }
        }

        private void StopService(string instance, int timeoutSeconds)
        {
            this.Log("Stopping service...");

            ServiceControllerStatus status = ServiceAdmin.GetStatus(instance, Environment.MachineName);

            // Any state other than Stopped, including a pending one, leads to a Stop request.
            if (status != ServiceControllerStatus.Stopped)
            {
                // Stop the service and wait for it to stop, since we need to install service objects
                ServiceAdmin.Stop(instance);
                // The deadline is checked before each 500 ms sleep, so with 90 seconds the status
                // is polled about 180 times and the wait can overrun by up to one sleep.
                DateTime date = DateTime.Now.AddSeconds(timeoutSeconds);

                while (status != ServiceControllerStatus.Stopped)
                {
                    if (DateTime.Now > date)
                    {
                        throw new System.TimeoutException("Timed out waiting for Service to stop.");
                    }

                    Thread.Sleep(500);
                    status = ServiceAdmin.GetStatus(instance, Environment.MachineName);
                }

                Log("Service stopped successfully");
            }
            else
            {
                Log("Service already stopped.");
            }
        }
        private void StartService(string instance, int timeoutSeconds)
        {
            Log("Starting service...");

            ServiceControllerStatus status = ServiceAdmin.GetStatus(instance, Environment.MachineName);

            // Any state other than Running, including StartPending, leads to a Start request
            // followed by the same 500 ms polling.
            if (status != ServiceControllerStatus.Running)
            {
                // Start the service and wait for it to be running
                ServiceAdmin.Start(instance, null, Environment.MachineName);
                DateTime date = DateTime.Now.AddSeconds(timeoutSeconds);

                while (status != ServiceControllerStatus.Running)
                {
                    if (DateTime.Now > date)
                    {
                        throw new System.TimeoutException("Timed out waiting for Service to start.");
                    }

                    Thread.Sleep(500);
                    status = ServiceAdmin.GetStatus(instance, Environment.MachineName);
                }

                Log("Service started successfully");
            }
            else
            {
                Log("Servis is already running.");
            }
        }

        private void Log(string logEntry)
        {
            lstStatus.Items.Add(logEntry);
            // Selecting the newest entry scrolls the list so the latest message stays visible.
            lstStatus.SelectedIndex = lstStatus.Items.Count - 1;

            // Force to repaint:
            Application.DoEvents();
        }

        #endregion


        #region Disposers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; other controls are disposed by the
            // base Form through its Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Builds the layout. With ControlBox false, the Close button is the only close control on
        /// the form, and Install and Close are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            _lblStatus = new Label();
            lstStatus = new ListBox();
            btnInstall = new Button();
            btnClose = new Button();
            _lblCurVer = new Label();
            _lblUpdVer = new Label();
            lblCurVer = new Label();
            lblUpdVer = new Label();
            chkRestartService = new CheckBox();
            _lblID = new Label();
            lblInstance = new Label();
            SuspendLayout();

            _lblStatus.AutoSize = true;
            _lblStatus.Location = new System.Drawing.Point(23, 84);
            _lblStatus.Name = "_lblStatus";
            _lblStatus.Size = new System.Drawing.Size(75, 13);
            _lblStatus.TabIndex = 10;
            _lblStatus.Text = "Update Status";

            lstStatus.FormattingEnabled = true;
            lstStatus.Location = new System.Drawing.Point(26, 107);
            lstStatus.Name = "lstStatus";
            lstStatus.Size = new System.Drawing.Size(403, 121);
            lstStatus.TabIndex = 9;

            btnInstall.Cursor = Cursors.Hand;
            btnInstall.Location = new System.Drawing.Point(354, 20);
            btnInstall.Name = "btnInstall";
            btnInstall.Size = new System.Drawing.Size(75, 23);
            btnInstall.TabIndex = 8;
            btnInstall.Text = "Install";
            btnInstall.UseVisualStyleBackColor = true;
            btnInstall.Click += btnInstall_Click;

            btnClose.Cursor = Cursors.Hand;
            btnClose.Location = new System.Drawing.Point(354, 61);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 11;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;

            _lblCurVer.AutoSize = true;
            _lblCurVer.Location = new System.Drawing.Point(23, 32);
            _lblCurVer.Name = "_lblCurVer";
            _lblCurVer.Size = new System.Drawing.Size(82, 13);
            _lblCurVer.TabIndex = 10;
            _lblCurVer.Text = "Current Version:";

            _lblUpdVer.AutoSize = true;
            _lblUpdVer.Location = new System.Drawing.Point(23, 58);
            _lblUpdVer.Name = "_lblUpdVer";
            _lblUpdVer.Size = new System.Drawing.Size(83, 13);
            _lblUpdVer.TabIndex = 10;
            _lblUpdVer.Text = "Update Version:";

            lblCurVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCurVer.Location = new System.Drawing.Point(111, 32);
            lblCurVer.Name = "lblCurVer";
            lblCurVer.Size = new System.Drawing.Size(224, 18);
            lblCurVer.TabIndex = 13;

            lblUpdVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblUpdVer.Location = new System.Drawing.Point(111, 58);
            lblUpdVer.Name = "lblUpdVer";
            lblUpdVer.Size = new System.Drawing.Size(224, 16);
            lblUpdVer.TabIndex = 12;

            this.chkRestartService.AutoSize = true;
            this.chkRestartService.Checked = true;
            this.chkRestartService.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRestartService.Location = new System.Drawing.Point(238, 234);
            this.chkRestartService.Name = "chkRestartService";
            this.chkRestartService.Size = new System.Drawing.Size(191, 17);
            this.chkRestartService.TabIndex = 14;
            this.chkRestartService.Text = "Start service after update complete";
            this.chkRestartService.UseVisualStyleBackColor = true;

            _lblID.AutoSize = true;
            _lblID.Location = new System.Drawing.Point(23, 6);
            _lblID.Name = "_lblID";
            _lblID.Size = new System.Drawing.Size(65, 13);
            _lblID.TabIndex = 10;
            _lblID.Text = "Instance ID:";

            lblInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInstance.Location = new System.Drawing.Point(111, 6);
            lblInstance.Name = "lblInstance";
            lblInstance.Size = new System.Drawing.Size(224, 18);
            lblInstance.TabIndex = 13;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Update Instance";
            ClientSize = new System.Drawing.Size(444, 253);
            ControlBox = false;
            Controls.Add(this.chkRestartService);
            Controls.Add(lblUpdVer);
            Controls.Add(lblInstance);
            Controls.Add(lblCurVer);
            Controls.Add(btnClose);
            Controls.Add(_lblID);
            Controls.Add(_lblCurVer);
            Controls.Add(_lblUpdVer);
            Controls.Add(_lblStatus);
            Controls.Add(lstStatus);
            Controls.Add(btnInstall);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "UpdateInstance";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
