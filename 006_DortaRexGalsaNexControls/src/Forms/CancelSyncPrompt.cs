/*
 * Shows a modal prompt while an offline sync runs, and lets the user either close it and wait or
 * pick a pause length from a drop-down menu opened under the cancel button. Picking a pause asks
 * OfflineMonitor to pause sync until now plus the chosen minutes and sets DialogResult to Retry.
 * The dialog then polls the monitor until it stops updating or ten seconds pass, and closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Forms
{
    public partial class CancelSyncPrompt : Controls.BaseForms.SkinnedFormBase
    {
        public CancelSyncPrompt()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCancelUpdate_Click(object sender, EventArgs e)
        {
            // Placing the menu at y = the button's Height puts it just under the button's bottom
            // edge; the pause itself happens in the menu item handlers.
            mnuPause.Show(btnCancelUpdate, 0, btnCancelUpdate.Height);
        }

        private void PauseUpdates(int minutes)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                OfflineMonitor.CurrentMonitor.PauseSync(DateTime.Now.AddMinutes(minutes));

                // Retry tells the caller that a pause was chosen; closing through btnClose leaves
                // no result set, so the modal dialog returns Cancel.
                DialogResult = DialogResult.Retry;

                var expireTime = DateTime.Now.AddSeconds(10);

                // Polls every 500 ms for at most 10 s, so about 20 checks; the dialog closes as
                // soon as the monitor stops updating or when the deadline passes.
                while (OfflineMonitor.CurrentMonitor.CurrentlyUpdating && DateTime.Now < expireTime)
                {
                    Thread.Sleep(500);
                }
                Close();
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuPause15Min_Click(object sender, EventArgs e)
        {
            PauseUpdates(15);
        }

        private void mnuPause30Min_Click(object sender, EventArgs e)
        {
            PauseUpdates(30);
        }

        private void mnuPause5Min_Click(object sender, EventArgs e)
        {
            PauseUpdates(5);
        }

        #endregion
    }
}
