/*
 * Shows a modal "update needed" dialog, starts a sync through OfflineMonitor and polls it every
 * 500 ms. ShowDialog(int, Form) fills in the pending count, sets the deadlines, starts the timer
 * and the update, then blocks in the standard modal loop. Each tick animates the status label
 * until the update stops, then returns OK once the three-second minimum has passed. After 120
 * seconds it cancels the update instead. The finally block stops and disposes the timer however
 * the dialog ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Objects.Offline;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public class OfflineSyncPrompt : SkinnedFormBase
    {
        DateTime _timeoutTime;
        DateTime _minTime;
        private Timer _watchTimer;

        private IContainer components;
        private Label lblMessage;
        protected RadButton btnContinue;
        private Label lblUpdateStatus;
        private Label lblNote;

        public OfflineSyncPrompt()
        {
            InitializeComponent();
        }

        public string Note
        {
            get { return lblNote.Text; }
            set { lblNote.Text = value; }
        }

        public DialogResult ShowDialog(int updateCount, Form parentForm)
        {
            // The designer text holds the "{0}" template, so 5 becomes "5 pending changes that
            // must be synchronized."
            lblMessage.Text = string.Format(lblMessage.Text, updateCount);

            try
            {
                _watchTimer = new Timer();
                _watchTimer.Interval = 500;
                _watchTimer.Tick += new EventHandler(_watchTimer_Tick);
                _watchTimer.Start();
                // The timeout is checked only while an update is still running. The minimum keeps
                // the dialog open at least three seconds even if the update ends at once.
                _timeoutTime = DateTime.Now.AddSeconds(120);
                _minTime = DateTime.Now.AddSeconds(3);

                OfflineMonitor.CurrentMonitor.UpdateNow(true, false);

                return this.ShowDialog(parentForm);
            }
            catch (Exception)
            {
                // Any exception from the setup, the update call or the dialog itself is reported
                // as Cancel.
                return DialogResult.Cancel;
            }
            finally
            {
                if (_watchTimer != null)
                {
                    _watchTimer.Stop();
                    _watchTimer.Dispose();
                }
            }
        }

        void _watchTimer_Tick(object sender, EventArgs e)
        {
            // A call from another thread posts itself to the UI thread and returns, so the labels
            // are only touched there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(_watchTimer_Tick), new object[] { sender, e });
                return;
            }

            if (OfflineMonitor.CurrentMonitor.CurrentlyUpdating)
            {
                string prefix = "Updating Now ";
                // Counts the characters past the prefix and shows one more dot each tick. The
                // first tick finds "Updating Now..." (2 extra) and pads to "Updating Now ..." (3
                // dots). Past 10 the count wraps to 0, so the dots cycle from 1 to 11.
                int seed = lblUpdateStatus.Text.Length - prefix.Length;

                if (seed > 10)
                {
                    seed = 0;
                }

                lblUpdateStatus.Text = prefix.PadRight(prefix.Length + seed + 1, '.');
                if (DateTime.Now > _timeoutTime)
                {
                    CancelSync();
                    this.Close();
                }
            }
            else
            {
                lblUpdateStatus.Text = "Update Complete.";
                if (DateTime.Now > _minTime)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Failures are swallowed so that the timeout and the button can still close the dialog.
        /// </summary>
        private void CancelSync()
        {
            try
            {
                OfflineMonitor.CurrentMonitor.CancelUpdate();
            }
            catch { }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            CancelSync();
            Close();
        }

        /// <summary>
        /// Runs UpdateNow(false, false) under a wait cursor and confirms success, or shows the
        /// exception. The finally block restores the cursor.
        /// </summary>
        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                OfflineMonitor.CurrentMonitor.UpdateNow(false, false);
                MessageBoxOK.ShowMessageBox("Update Complete", "All data was synchronized successfully.", this);
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button labelled "Cancel and Exit" is both the AcceptButton and a Cancel-result
        /// button, so Enter also cancels.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnContinue = new RadButton();
            this.lblUpdateStatus = new Label();
            this.lblNote = new Label();
            this.contentPanel.SuspendLayout();
            ((ISupportInitialize)(this.btnContinue)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblNote);
            this.contentPanel.Controls.Add(this.lblUpdateStatus);
            this.contentPanel.Controls.Add(this.btnContinue);
            this.contentPanel.Controls.Add(this.lblMessage);
            this.contentPanel.Size = new Size(374, 109);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new Point(12, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(283, 20);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "{0} pending changes that must be synchronized.";
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnContinue.DialogResult = DialogResult.Cancel;
            this.btnContinue.Location = new Point(235, 65);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(130, 28);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "Cancel and Exit";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.AutoSize = true;
            this.lblUpdateStatus.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateStatus.Location = new Point(53, 41);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new Size(123, 17);
            this.lblUpdateStatus.TabIndex = 0;
            this.lblUpdateStatus.Text = "Updating Now...";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new Point(15, 71);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(182, 13);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "Application will close when complete.";
            // 
            // OfflineSyncPrompt
            // 
            this.AcceptButton = this.btnContinue;
            this.Caption = "Update Needed";
            this.ClientSize = new Size(386, 165);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "OfflineSyncPrompt";
            this.Text = "Update Needed";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((ISupportInitialize)(this.btnContinue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
