/*
 * Shows the state of the local offline database kept by the shared OfflineMonitor, and lets the
 * user sync, cancel, repair, reinitialize, reset, shrink or upload files from it. Status reaches
 * the form two ways. Monitor notifications are queued onto the UI thread with BeginInvoke, and a
 * five-second timer redraws from the monitor's own properties. Both paths end in DisplayStatus,
 * which keeps the last status text and updating flag in fields between calls. The Find Problem
 * page runs RunDiagnostic step by step and shows the RTF guidance it returns. UpdateLinks then
 * turns %%<text>%<target>%% markers into clickable ranges, which the mouse handlers resolve and
 * HandleLinkClick sends back to the same action buttons; Dispose removes the static event handlers
 * the form adds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseForms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using Telerik.WinControls.UI;

namespace DortaRex.GalsaNex.Controls.Forms
{
    /// <summary>
    /// Derives from SkinnedFormBase, whose contentPanel hosts the page view and the Close button.
    /// </summary>
    public class OfflineDetails : SkinnedFormBase
    {
        /// <summary>
        /// Matches DisplayStatus, so monitor notifications that may arrive on another thread can be
        /// queued to the UI thread through BeginInvoke.
        /// </summary>
        delegate void OnDisplayStatus(OfflineMonitor monitor, string status, bool currentlyUpdating);

        /// <summary>
        /// Detail text from the last RalteNix connectivity check or from an unclassified sync
        /// error. It is cleared at the start of each diagnostic run and shown by the DETAILS link
        /// action.
        /// </summary>
        private string _ralteNixDetailStatus = string.Empty;
        /// <summary>
        /// Character ranges of the clickable links in rtbOutcome's plain text. Each UpdateLinks run
        /// rebuilds the list, and GetLinkAtMousePosition searches it.
        /// </summary>
        private List<RtfLinkData> _rtfLinks = new List<RtfLinkData>();
        /// <summary>
        /// Last non-empty status from the monitor, kept so that timer refreshes passing no status
        /// still show it.
        /// </summary>
        private string _lastStatus;
        /// <summary>
        /// Updating flag from the last DisplayStatus call. The timer passes it back in, so once it
        /// is set, timer ticks keep it set; only a notification with currentlyUpdating false, while
        /// the monitor's own flag is also false, clears it.
        /// </summary>
        private bool _updatingNow;

        public OfflineDetails()
        {
            InitializeComponent();
            // The General page's RTF is a resource passed through Glossary.ApplyGlossary, as the
            // other $(...) texts in this form are.
            rtbGeneralInfo.Rtf = Glossary.ApplyGlossary(Resources.DIAG_GENERAL_INFO);

            // Without a current monitor, the labels keep their designer text and no notification
            // handler is added; the timer also skips refreshes in that case.
            if (OfflineMonitor.CurrentMonitor != null)
            {
                lblLocalDB.Text = Path.GetFileName(OfflineMonitor.CurrentMonitor.LocalDatabaseFileName);
                // Subscribes to a static event, so that event keeps a reference to the form until
                // Dispose removes the handler.
                OfflineMonitor.OfflineStatusNotify += OfflineMonitor_OfflineStatusNotify;
                // Initial paint with an empty status, so the label shows only Online or Offline
                // until a status arrives.
                DisplayStatus(OfflineMonitor.CurrentMonitor, string.Empty, false);
            }

            if (!this.DesignMode)
            {
                tabDetails.Visible = false;  // Only accessible via ctrl+e
                // Opens on the General page, although the designer selects the Details page.
                tstripMain.SelectedPage = tpGeneral;
            }
        }

        /// <summary>
        /// Handler for the monitor's static status event. Only the status text and the updating
        /// flag are passed on; DisplayStatus reads the rest from the monitor again.
        /// </summary>
        private void OfflineMonitor_OfflineStatusNotify(OfflineMonitor sender, bool connected, string status, int pendingUpdates,
            bool dataUpToDate, bool currentlyUpdating, string errorMessage)
        {
            // The event is static and can fire after the form has closed, and BeginInvoke on a
            // disposed control throws.
            if (!IsDisposed)
            {
                // BeginInvoke queues the call and returns at once, so the notifying thread does
                // not wait for the UI.
                BeginInvoke(new OnDisplayStatus(DisplayStatus), sender, status, currentlyUpdating);
            }
        }

        /// <summary>
        /// Refreshes every label on the Details page from the given monitor. Any exception is only
        /// written to the trace, so neither the timer path nor the notification path raises an
        /// error dialog.
        /// </summary>
        private void DisplayStatus(OfflineMonitor monitor, string status, bool currentlyUpdating)
        {
            try
            {
                // A non-empty status replaces the kept one. An empty or null status keeps the old
                // text, except that kept text containing 'Complete' becomes 'Syncing Offline Data'
                // while an update is under way.
                if (!string.IsNullOrEmpty(status))
                    this._lastStatus = status;
                else if ((this._lastStatus != null) && this._lastStatus.Contains("Complete") && currentlyUpdating)
                    this._lastStatus = "Syncing Offline Data";

                // Either the caller's flag or the monitor's own flag counts; the timer passes this
                // value back on its next tick.
                this._updatingNow = currentlyUpdating || monitor.CurrentlyUpdating;

                // Example: connected with kept status 'Idle' gives 'Online - Idle'; disconnected
                // with no kept status gives just 'Offline '.
                lblLastStatus.Text = (monitor.Connected ? "Online " : "Offline ") +
                        (string.IsNullOrEmpty(this._lastStatus) ? "" : "- ") +
                        this._lastStatus;

                // Provide updating message if currently updating
                lblLastSync.Text = (currentlyUpdating) ? "Updating..." : monitor.LastSyncDateTime.ToString(CultureInfo.InvariantCulture);
                // Example: 3 pending updates shows '(3 pending items)'; zero or fewer clears the
                // label.
                lblPendingUpdates.Text = (monitor.PendingUpdatesCount > 0) ? String.Format("({0} pending items)", monitor.PendingUpdatesCount) : "";
                lblSyncResult.Text = monitor.LastSyncResult;
                // Red only when the monitor's result text starts with 'FAILURE', compared
                // case-sensitively under the current culture.
                lblSyncResult.ForeColor = (lblSyncResult.Text.StartsWith("FAILURE")) ? Color.Red : Color.Black;
                // The last result is hidden while an update runs.
                lblSyncResult.Visible = !currentlyUpdating;
                // Time left until the monitor's next scheduled sync, measured against local time;
                // it is negative once that time has passed.
                TimeSpan nextSyncTimeLeft = monitor.NextSyncDateTime.Subtract(DateTime.Now);
                // Each part appears only while its total is above the threshold. Example: 1 hour 5
                // minutes 30 seconds left drops the zero days and gives '1 Hours, 5 Minutes,30
                // Seconds'. With 45 seconds left, only '45 Seconds' shows.
                lblNextSyncTime.Text =
                    (nextSyncTimeLeft.Days > 0 ? nextSyncTimeLeft.Days + "Days, " : "") +
                    (nextSyncTimeLeft.TotalHours >= 1 ? nextSyncTimeLeft.Hours + " Hours, " : "") +
                    (nextSyncTimeLeft.TotalMinutes > 1 ? nextSyncTimeLeft.Minutes + " Minutes," : "") +
                    (nextSyncTimeLeft.TotalSeconds > 0 ? nextSyncTimeLeft.Seconds + " Seconds" : "");
                // When the next sync time is now or already past, every part is dropped and this
                // fallback text is used.
                if (string.IsNullOrEmpty(lblNextSyncTime.Text))
                {
                    lblNextSyncTime.Text = "preparing to synchronize...";
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error OfflineDetails.DisplayStatus: {0}", ex.Message));
            }
        }

        /// <summary>
        /// The message appears only when a monitor exists and reports itself disconnected; with no
        /// current monitor nothing is shown.
        /// </summary>
        private void ShowNotConnected()
        {
            if (OfflineMonitor.CurrentMonitor != null && !OfflineMonitor.CurrentMonitor.Connected)
            {
                MessageBoxOK.ShowMessageBox("Not Connected to the internet", Glossary.ApplyGlossary("Currently not connected to the $(GalsaNex) server, please try again later, or check with your IT Administrator."), this.ParentForm);
            }
        }

        /// <summary>
        /// Starts an immediate sync, passing the Validate Data checkbox as the second UpdateNow
        /// argument. It stops early when the monitor is disconnected.
        /// </summary>
        private void btnSyncNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (OfflineMonitor.CurrentMonitor != null)
                {
                    if (!OfflineMonitor.CurrentMonitor.Connected)
                    {
                        ShowNotConnected();
                        return;
                    }

                    // The finally block resets the cursor on every path, including the early
                    // returns.
                    this.Cursor = Cursors.WaitCursor;
                    // The first argument is true here and in the other button actions, but false
                    // in RunDiagnostic's sync step.
                    OfflineMonitor.CurrentMonitor.UpdateNow(true, this.chkValidateOnSync.Checked);
                }
                else
                    ShowNotConnected();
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

        /// <summary>
        /// Repairs the local database through the monitor and reports the outcome in the status
        /// label for a few seconds.
        /// </summary>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            try
            {
                if (OfflineMonitor.CurrentMonitor != null)
                {
                    if (!OfflineMonitor.CurrentMonitor.Connected)
                    {
                        ShowNotConnected();
                        return;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    // Hides the last sync result so it does not sit beside the repair messages.
                    lblSyncResult.Visible = false;
                    // DisplayStatusForABit holds this handler for five seconds before the repair
                    // starts, pumping messages so the label repaints.
                    DisplayStatusForABit("Repairing local database files...", 5);
                    // RepairDatabase runs on this thread. A true result shows a three-second
                    // message and a false result a five-second one.
                    if (OfflineMonitor.CurrentMonitor.RepairDatabase())
                        DisplayStatusForABit("Repair was successful...", 3);
                    else
                        DisplayStatusForABit("Could not Repair RalteNix...", 5);
                }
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

        /// <summary>
        /// Calls Reinitialize and then UpdateNow, and shows the five-second notice only after both
        /// calls return.
        /// </summary>
        private void btnReinit_Click(object sender, EventArgs e)
        {
            try
            {
                if (OfflineMonitor.CurrentMonitor != null)
                {
                    if (!OfflineMonitor.CurrentMonitor.Connected)
                    {
                        ShowNotConnected();
                        return;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    OfflineMonitor.CurrentMonitor.Reinitialize();
                    OfflineMonitor.CurrentMonitor.UpdateNow(true, false);
                    lblSyncResult.Visible = false;
                    DisplayStatusForABit("Reinitializing - This could take several minutes...", 5);
                }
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

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string localDir = Path.GetDirectoryName(OfflineMonitor.CurrentMonitor.LocalDatabaseFileName);
                // GetDirectoryName returns null for a root path, and then nothing is opened.
                // Otherwise Process.Start opens the directory with the shell's default handler.
                if (localDir != null)
                    Process.Start(localDir);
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

        /// <summary>
        /// Lets the user pick one or more files and starts an asynchronous upload for each.
        /// Progress and completion arrive through the static events handled below.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Multiselect = true;
                    dlg.Title = Glossary.ApplyGlossary("Select Files to Upload to $(GalsaNex) Servers");
                    dlg.CheckFileExists = true;
                    dlg.CheckPathExists = true;
                    dlg.InitialDirectory = AppConfig.DataDirectory;
                    dlg.Filter = "Database Files (*.sdf,*.olc)|*.sdf;*.olc|Log Files (*.log)|*.log|Backup Files (*.backup)|*.backup|All Files(*.*)|*.*";
                    dlg.FilterIndex = 0;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Removing each handler before adding it keeps one subscription per
                        // handler, so repeated uploads do not raise duplicate label updates.
                        CustomerFileUploadCommand.UploadProgress -= CustomerFileUploadCommand_UploadProgress;
                        CustomerFileUploadCommand.UploadProgress += CustomerFileUploadCommand_UploadProgress;
                        CustomerFileUploadCommand.UploadFinished -= CustomerFileUploadCommand_UploadFinished;
                        CustomerFileUploadCommand.UploadFinished += CustomerFileUploadCommand_UploadFinished;

                        this.Cursor = Cursors.WaitCursor;

                        // The label is cleared and shown before the first upload starts, so early
                        // progress events have a visible label.
                        lblUploadProgress.Text = "";
                        lblUploadProgress.Visible = true;

                        // Each selected file is uploaded under the current facility's
                        // organization. Files in one batch normally share one timestamp, since it
                        // has minute precision.
                        foreach (string fullPath in dlg.FileNames)
                        {
                            var fi = new FileInfo(fullPath);
                            // The remote name is the original file name, a 12-digit local
                            // timestamp (yyyyMMddHHmm, 24-hour clock) and ".backup".
                            CustomerFileUploadCommand.UploadFileAsync(EnvironmentInfo.CurrentFacility.OrganizationId, fullPath,
                                fi.Name + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".backup");
                        }
                    }
                }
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

        /// <summary>
        /// The completion event may be raised off the UI thread. In that case the handler queues
        /// itself with BeginInvoke and returns, then runs again on the UI thread, where
        /// InvokeRequired is false.
        /// </summary>
        void CustomerFileUploadCommand_UploadFinished(string fileName, Exception ex)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CustomerFileUploadCommand.UploadFinishedEventHandler(CustomerFileUploadCommand_UploadFinished), fileName, ex);
                return;
            }

            // A null exception means success. Either way the label shows only the file's name, for
            // example 'data.sdf Uploaded Successfully.'.
            string msg = (ex == null) ? "{0} Uploaded Successfully." : "{0} Upload Failed.";
            var fi = new FileInfo(fileName);
            lblUploadProgress.Text = string.Format(msg, fi.Name);

            // The failure detail is shown in a dialog after the label update.
            if (ex != null)
                ExceptionDialog.DisplayException(ex, this);
        }

        /// <summary>
        /// Progress handler that uses the same re-queue step as the completion handler.
        /// </summary>
        void CustomerFileUploadCommand_UploadProgress(string fileName, int percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CustomerFileUploadCommand.UploadProgressEventHandler(CustomerFileUploadCommand_UploadProgress), fileName, percent);
                return;
            }

            string msg = "[{0}%] - Uploading {1}...";
            var fi = new FileInfo(fileName);
            // Example: 40 percent for a file named app.log shows '[40%] - Uploading app.log...'.
            lblUploadProgress.Text = string.Format(msg, percent, fi.Name);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose also carries DialogResult.OK from the designer, so a caller that showed the
            // form modally sees OK when it closes this way.
            Close();
        }

        /// <summary>
        /// Resets the local database after confirmation. Unlike the other actions, it checks the
        /// static CurrentlyOffline flag rather than the monitor's Connected property.
        /// </summary>
        private void btnResetDB_Click(object sender, EventArgs e)
        {
            if (OfflineMonitor.CurrentlyOffline)
            {
                MessageBoxOK.ShowMessageBox("Currently Offline", "Cannot RESET the RalteNix files while disconnected from the internet.", this);
                return;
            }

            // The verbatim string keeps its source indentation and line breaks in the dialog text.
            string msg = @"WARNING:
            This should only be used when directed by GalsaNex support.

            Resetting the Database Does the following:
            
            1. Create backup copy of existing client Database.
            2. Empty all existing data from client database.
            3. Re-synchronize database with the server.

            All pending updates will be lost, but may be recoverable from the backup.  
            It is recommended that you contact GalsaNex support for assistance to retain 
            any pending updates.

            Are you sure you want to proceed?";
            msg = Glossary.ApplyGlossary(msg);

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Only a Yes result continues.
                if (MessageBoxOKCancel.ShowMessageBox("Reset Database", msg, this, DialogResult.Yes, DialogResult.No,
                                                      MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A sync is started right after the reset, as the third step in the warning
                    // text describes.
                    OfflineMonitor.CurrentMonitor.ResetDatabase(true, true);
                    OfflineMonitor.CurrentMonitor.UpdateNow(true, false);

                    lblSyncResult.Visible = false;
                    DisplayStatusForABit("Resetting - This could take several minutes...", 5);
                }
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

        /// <summary>
        /// Shows a message for about displaySeconds seconds, looping five times per second; for
        /// example, 5 seconds gives 25 passes of 200 ms. The calling handler is held for that time,
        /// and DoEvents can run other handlers, such as button clicks or timer ticks, during the
        /// loop.
        /// </summary>
        private void DisplayStatusForABit(string statusMsg, int displaySeconds)
        {
            for (int i = 0; i < displaySeconds * 5; i++)
            {
                // The label is rewritten on every pass, so a timer tick handled by DoEvents cannot
                // replace the text for longer than one 200 ms pass.
                lblLastStatus.Text = statusMsg;
                // Refresh repaints at once instead of waiting for the next paint message.
                lblLastStatus.Refresh();
                Application.DoEvents();
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// After confirmation, deletes the rows of tblTreatmentReminderSnooze and then shrinks the
        /// local database file with SqlCeEngine.
        /// </summary>
        private void btnShrink_Click(object sender, EventArgs e)
        {
            string msg = @"Shrinking the Database reduces the database size.  No data will be lost.
           
            Are you sure you want to proceed?";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (MessageBoxOKCancel.ShowMessageBox("Shrink Database", msg, this, DialogResult.Yes, DialogResult.No,
                                                      MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Connection string built from the monitor's file path with encryption
                    // settings. The same string serves both the connection and the engine.
                    var liveCn =
                        "Data Source=" + OfflineMonitor.CurrentMonitor.LocalDatabaseFileName +
                        "; encrypt database=true; encryption mode=platform default; database password=<DATABASE_PASSWORD>;" ;
                    using (var cn = new SqlCeConnection(liveCn))
                    {
                        cn.Open();
                        using (var cmd = cn.CreateCommand())
                        {
                            // Deletes every row of the table; the row count returned by
                            // ExecuteNonQuery is not used.
                            cmd.CommandText = "DELETE tblTreatmentReminderSnooze";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The using block above closes the connection before the engine opens the same
                    // file for Shrink.
                    using (var eng = new SqlCeEngine(liveCn))
                    {
                        eng.Shrink();
                    }
                }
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

        private void OfflineDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // The form has KeyPreview set, so Ctrl+E reaches this handler even when a child
            // control has focus.
            if (e.Control && (e.KeyCode == Keys.E))
            {
                // Only accessible via Ctrl+E
                this.tabDetails.Visible = true;
                this.tstripMain.SelectedPage = this.tabDetails;
            }
        }

        /// <summary>
        /// Every 5000 ms, redraws from the monitor. It passes null so the kept status text stays,
        /// and passes the kept updating flag; errors are ignored.
        /// </summary>
        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                if (OfflineMonitor.CurrentMonitor != null)
                    DisplayStatus(OfflineMonitor.CurrentMonitor, null, _updatingNow);
            }
                // ReSharper disable once EmptyGeneralCatchClause
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the diagnostic, adds the footer message inside the returned RTF, and loads the
        /// result into rtbOutcome before the link markers are processed.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.lvwOfflineTests.Items.Clear();
                string rtfOutcome = RunDiagnostic();
                string message = Strings.Get("DIAG_FOOTER_MESSAGE", Resources.DIAG_FOOTER_MESSAGE);
                // An RTF document ends with its closing brace, so the footer goes before that
                // brace to stay inside the document. For example, '{\rtf1 Text}' becomes '{\rtf1
                // Text' + footer + '}'.
                if (rtfOutcome.EndsWith("}"))
                {
                    rtfOutcome = rtfOutcome.Substring(0, rtfOutcome.Length - 1) + message + "}";
                }
                else
                {
                    // Otherwise the footer is appended after two line breaks, followed by a
                    // closing brace.
                    rtfOutcome = rtfOutcome + "\r\n\r\n" + message + "}";
                }

                // Skips the update if the box was disposed, for example when the form closed
                // during the DoEvents calls made by the diagnostic.
                if (!rtbOutcome.IsDisposed)
                {
                    rtbOutcome.Rtf = rtfOutcome;
                    // UpdateLinks has to run after Rtf is set, because it reads and rewrites
                    // rtbOutcome.Rtf itself.
                    UpdateLinks();
                }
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

        /// <summary>
        /// Finds each %%&lt;text&gt;%&lt;target&gt;%% marker in the RTF and replaces it with the
        /// bare link text. It records where that text sits in the control's plain Text, which is
        /// what the hit testing uses.
        /// </summary>
        private void UpdateLinks()
        {
            _rtfLinks = new List<RtfLinkData>();

            string originalRtf = this.rtbOutcome.Rtf;
            int linkStart = originalRtf.IndexOf("%%<", StringComparison.Ordinal);
            // With no start marker, the end is set to 0, which fails the loop test below.
            int linkEnd = linkStart > 0 ? originalRtf.IndexOf(">%%", linkStart, StringComparison.Ordinal) : 0;
            while (linkStart > 0 && linkEnd > linkStart)
            {
                // Takes the text between the three-character markers. For example, '%%<Click
                // here>%<action:SYNC>%%' gives 'Click here>%<action:SYNC'.
                string linkDetails = originalRtf.Substring(linkStart + 3, linkEnd - linkStart - 3);
                // Splitting on '>%<' gives 'Click here' and 'action:SYNC': the first part is shown
                // and the second is the target.
                string[] parts = linkDetails.Split(new string[] { ">%<" }, StringSplitOptions.RemoveEmptyEntries);
                string linkText = parts[0];
                string linkTarget = parts[1];
                // A run of '$' the same length as the link text is written in first, so its
                // position in plain Text can be found; for 'Click here' that is ten '$'.
                string fakeLinkText = "".PadRight(linkText.Length, '$');
                string rtfToAdd = fakeLinkText;
                // linkStart and linkEnd were found in the Rtf string last read from the control,
                // so they index this same string.
                rtbOutcome.Rtf = rtbOutcome.Rtf.Substring(0, linkStart) + rtfToAdd + rtbOutcome.Rtf.Substring(linkEnd + 3);

                //now that rtfOutcome is positioned properly, get word positions
                int rtfStart = rtbOutcome.Text.IndexOf(rtfToAdd, StringComparison.Ordinal);
                // Records the range as the start and the start plus the text length. For example,
                // 'Click here' found at 120 covers 120 to 130.
                _rtfLinks.Add(new RtfLinkData(linkText, linkTarget, rtfStart, rtfStart + linkText.Length));

                //now that we have the text's start end end, replace the fake link with the real link text
                rtbOutcome.Rtf = rtbOutcome.Rtf.Replace(fakeLinkText, linkText);
                // The RTF is read back after each replacement so the next search runs on the
                // updated document. The loop ends when no complete marker remains.
                originalRtf = rtbOutcome.Rtf;

                linkStart = originalRtf.IndexOf("%%<", StringComparison.Ordinal);
                linkEnd = linkStart > 0 ? originalRtf.IndexOf(">%%", linkStart, StringComparison.Ordinal) : 0;
            }
        }

        /// <summary>
        /// The checks run in order: network, internet, application server, RalteNix reachability,
        /// sync, then row counts. The first check that fails returns its specific RTF guidance and
        /// skips the rest. If every step passes, the default text is returned.
        /// </summary>
        private string RunDiagnostic()
        {
            // Cleared so a DETAILS link shows only text set during this run.
            _ralteNixDetailStatus = string.Empty;

            #region Network Connection

            // Each step adds a list line before its check and marks that line OK or ERROR
            // afterward.
            ListViewItem item = AddItemToCheck("Checking network connection");
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                MarkItemComplete(item, "No network connection available.");
                // With no network interface available, the run stops here.
                return Glossary.ApplyGlossary(Resources.DIAG_NO_NETWORK_CONN);
            }
            string error;
            // The internet check passes if either of two fixed addresses answers an HTTP download.
            // The second call runs only when the first fails, and error then holds the second
            // call's message.
            if (PingUrlViaHTTP("http://www.google.com", out error) || PingUrlViaHTTP("https://www.vendor-site.example", out error))
                MarkItemComplete(item, null);
            else
            {
                MarkItemComplete(item, error);
                return Glossary.ApplyGlossary(Resources.DIAG_INTERNET_INACCESSIBLE);
            }

            #endregion

            #region GalsaNex Server

            item = AddItemToCheck("Checking GalsaNex application server connection");
            try
            {
                // Pings the application server through the monitor with arguments null and 20. A
                // failure can come back in the result's Exception or be thrown, and both lead to
                // the same guidance.
                var res = OfflineMonitor.CurrentMonitor.PingServerOnDifferentThread(null, 20);
                if (res.Exception == null)
                    MarkItemComplete(item, null);
                else
                {
                    MarkItemComplete(item, res.Exception.GetType().Name + " - " + res.Exception.Message);
                    // This guidance is returned without the glossary step that the other results
                    // get.
                    return Resources.DIAG_GALSANEX_SERVER_INACCESSIBLE;
                }
            }
            catch (Exception ex)
            {
                MarkItemComplete(item, ex.GetType().Name + " - " + ex.Message);
                return Resources.DIAG_GALSANEX_SERVER_INACCESSIBLE;
            }

            #endregion

            #region RalteNix Server Reachability

            item = AddItemToCheck("Checking connectivity to RalteNix Server");
            try
            {
                // The diagnostic text is also stored for the DETAILS link. The check passes only
                // if the text starts with 'Status = Success' and contains no 'FAILED:'.
                var diagnostics = _ralteNixDetailStatus = OfflineMonitor.DiagnosticConnectivityCheck();
                if (diagnostics.StartsWith("Status = Success") && !diagnostics.Contains("FAILED:"))
                    MarkItemComplete(item, null);
                else
                {
                    error = diagnostics;
                    MarkItemComplete(item, error);
                    // Fills the %%ERROR%% and %%URL%% tokens in the guidance with the diagnostic
                    // text and the monitor's sync URL.
                    return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_SERVER_CONFAIL)
                        .Replace("%%ERROR%%", error)
                        .Replace("%%URL%%", OfflineMonitor.CurrentMonitor.SyncUrl);
                }

            }
            catch (Exception ex)
            {
                // An exception from the connectivity check is listed, but the run goes on to the
                // sync step.
                MarkItemComplete(item, ex.GetType().Name + " - " + ex.Message);
            }

            #endregion

            #region RalteNix Synchronization

            item = AddItemToCheck("Updating RalteNix data");
            try
            {
                // Runs a sync with arguments false and true; only a thrown exception counts as
                // failure.
                OfflineMonitor.CurrentMonitor.UpdateNow(false, true);
                MarkItemComplete(item, null);
            }
            catch (Exception ex)
            {
                MarkItemComplete(item, String.IsNullOrEmpty(ex.Message) ? "Unknown Error" : ex.Message);

                // Failures are classified in order, and a last sync more than seven days old comes
                // before any message match. Example: a last sync eight days ago with an IIS
                // message still returns the outdated guidance.
                if (OfflineMonitor.CurrentMonitor.LastSyncDateTime.AddDays(7) < DateTime.Now)
                {
                    return Glossary.ApplyGlossary(Resources.DIAG_GALSANEX_RALTENIX_OUTDATED);
                }

                else if (ex.Message.Contains("A request to send data to the computer running IIS has failed"))
                {
                    return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_SYNC_FAILURE_IIS);
                }
                else if (ex.Message.Contains("A call to SQL Server Reconciler failed") || ex.Message.Contains("Initializing SQL Server Reconciler has failed"))
                {
                    return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_SYNC_FAILURE_RECONCILER);
                }
                else
                {
                    // The message of an unrecognised sync error is kept for the DETAILS link.
                    _ralteNixDetailStatus = ex.Message;
                    return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_OTHER_SYNC_ERROR);
                }
            }

            #endregion

            #region RalteNix rowcount validation

            item = AddItemToCheck("Validating RalteNix rowcounts");
            try
            {
                // Validates row counts for the current facility's organization; a false result
                // stops the run with its error message listed.
                if (DataValidationCommand.ValidateOfflineData(EnvironmentInfo.CurrentFacility.OrganizationId, out error))
                    MarkItemComplete(item, null);
                else
                {
                    MarkItemComplete(item, error);
                    return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_ROWCOUNT_MISMATCH);
                }

            }
            catch (Exception ex)
            {
                // An exception here is listed, but the default guidance is still returned.
                MarkItemComplete(item, ex.Message);
            }

            #endregion
            // Reached when no step returned early.
            return Glossary.ApplyGlossary(Resources.DIAG_RALTENIX_DEFAULT);
        }

        /// <summary>
        /// Adds a line ending in '...' and pumps messages so the line appears before the check that
        /// follows runs.
        /// </summary>
        private ListViewItem AddItemToCheck(string text)
        {
            var item = this.lvwOfflineTests.Items.Add(text + "...");
            item.EnsureVisible();
            Application.DoEvents();
            return item;
        }

        /// <summary>
        /// An empty or null error marks the line OK in bold green. Otherwise the line gets ERROR,
        /// and an indented red line with the message is added beneath it.
        /// </summary>
        private void MarkItemComplete(ListViewItem item, string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                item.ForeColor = Color.DarkGreen;
                // The font is rebuilt from the item's current font with only the Bold style.
                item.Font = new Font(item.Font, FontStyle.Bold);
                item.Text += "  OK";
            }
            else
            {
                item.ForeColor = Color.DarkRed;
                item.Font = new Font(item.Font, FontStyle.Bold);
                item.Text += "  ERROR ";
                // The error line is added at the end of the list, which is directly after the
                // check line, because each check line was the last one added.
                var subitem = item.ListView.Items.Add("   - " + error);
                subitem.ForeColor = Color.DarkRed;
                subitem.Font = new Font(subitem.Font, FontStyle.Bold);
                subitem.EnsureVisible();
            }
        }

        /// <summary>
        /// Downloads the whole response from the URL. Any exception, including an invalid URI or an
        /// HTTP error status, gives false with its message in error.
        /// </summary>
        private bool PingUrlViaHTTP(string fullUrl, out string error)
        {
            // error is set first because an out parameter must be assigned on every path.
            error = null;
            try
            {
                using (var webClient = new WebClient())
                {
                    webClient.DownloadData(new Uri(fullUrl));
                }
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Shows a hand cursor whenever the pointer is over a recorded link range.
        /// </summary>
        private void rtbOutcome_MouseMove(object sender, MouseEventArgs e)
        {
            RtfLinkData currentLink = GetLinkAtMousePosition();
            this.rtbOutcome.Cursor = (currentLink != null) ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Maps the current mouse position to a character index in rtbOutcome and returns the first
        /// recorded link containing it, or null.
        /// </summary>
        private RtfLinkData GetLinkAtMousePosition()
        {
            // Uses Control.MousePosition in screen coordinates rather than an event's point, so
            // the same lookup serves both MouseMove and MouseDown.
            Point clientPoint = rtbOutcome.PointToClient(Control.MousePosition);
            int charIndex = rtbOutcome.GetCharIndexFromPosition(clientPoint);

            RtfLinkData currentLink = null;

            // Index 0 never matches a link. GetCharIndexFromPosition returns the nearest
            // character, so points past the end of the text still map to one.
            if (charIndex > 0)
            {
                foreach (RtfLinkData linkData in _rtfLinks)
                {
                    if (linkData.ContainsChar(charIndex))
                    {
                        currentLink = linkData;
                        break;
                    }
                }
            }
            return currentLink;
        }

        /// <summary>
        /// Acts on mouse down rather than click whenever the pointer is over a link.
        /// </summary>
        private void rtbOutcome_MouseDown(object sender, MouseEventArgs e)
        {
            RtfLinkData currentLink = GetLinkAtMousePosition();
            if (currentLink != null)
                HandleLinkClick(currentLink);
        }

        /// <summary>
        /// Dispatches on the target's prefix, matched ignoring case. 'http:' opens the address,
        /// 'action:' runs a named form action, 'shell:' starts whatever follows the prefix, and
        /// other targets do nothing.
        /// </summary>
        private void HandleLinkClick(RtfLinkData link)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (link.LinkTarget.StartsWith("http:", StringComparison.CurrentCultureIgnoreCase))
                {
                    Process.Start(link.LinkTarget);
                }
                else if (link.LinkTarget.StartsWith("action:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Removes the seven-character 'action:' prefix and normalises the rest; for
                    // example, 'action: sync ' becomes 'SYNC'.
                    string action = link.LinkTarget.Substring(7).ToUpper().Trim();

                    switch (action)
                    {
                        case "REINIT":
                            // Switches to the Details page first, where the status labels that the
                            // action writes are shown, then calls the button handler directly.
                            this.tstripMain.SelectedPage = tabStatus;
                            btnReinit_Click(this, new EventArgs());
                            break;
                        case "RESET":
                            this.tstripMain.SelectedPage = tabStatus;
                            btnResetDB_Click(this, new EventArgs());
                            break;
                        case "SYNC":
                            this.tstripMain.SelectedPage = tabStatus;
                            btnSyncNow_Click(this, new EventArgs());
                            break;
                        case "UPLOAD":
                            this.tstripMain.SelectedPage = tabStatus;
                            btnUpload_Click(this, new EventArgs());
                            break;
                        case "CONTACT":
                            // Opens the contact address from the feature list.
                            Process.Start(EnvironmentInfo.FeatureList.ContactUrl);
                            break;
                        case "DETAILS":
                            // Shows the stored RalteNix detail text in a read-only modal note
                            // window.
                            using (var dlg = new NoteForm())
                            {
                                dlg.Text = "RalteNix Diagnostic";
                                dlg.ReadOnly = true;
                                dlg.Note = this._ralteNixDetailStatus;
                                dlg.Size = new Size(800, 392);
                                dlg.ShowDialog();
                            }
                            break;
                    }
                }
                else if (link.LinkTarget.StartsWith("shell:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Removes the six-character 'shell:' prefix and starts the rest; for example,
                    // 'shell:notepad.exe' runs notepad.exe.
                    Process.Start(link.LinkTarget.Substring(6));
                }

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

        /// <summary>
        /// Switches to the Find Problem page and starts the diagnostic at once.
        /// </summary>
        private void btnFindProblem_Click(object sender, EventArgs e)
        {
            try
            {
                this.tstripMain.SelectedPage = this.tpFindProblem;
                btnStart_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
        }

        private void lvwOfflineTests_Resize(object sender, EventArgs e)
        {
            // Keeps the only column 30 pixels narrower than the list.
            colTestStatus.Width = this.lvwOfflineTests.Width - 30;
        }

        /// <summary>
        /// Asks the monitor to cancel a running sync; it stops early when the monitor is
        /// disconnected.
        /// </summary>
        private void btnCancelUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (OfflineMonitor.CurrentMonitor != null)
                {
                    if (!OfflineMonitor.CurrentMonitor.Connected)
                    {
                        ShowNotConnected();
                        return;
                    }
                    this.Cursor = Cursors.WaitCursor;
                    OfflineMonitor.CurrentMonitor.CancelUpdate();
                }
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

        /// <summary>
        /// Handles links that the RichTextBox itself detects in the text, passing the link text
        /// straight to Process.Start.
        /// </summary>
        private void rtbOutcome_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Removes the handlers added to static events; otherwise those events would keep the
        /// disposed form alive and keep calling into it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OfflineMonitor.OfflineStatusNotify -= OfflineMonitor_OfflineStatusNotify;
                CustomerFileUploadCommand.UploadProgress -= CustomerFileUploadCommand_UploadProgress;
                CustomerFileUploadCommand.UploadFinished -= CustomerFileUploadCommand_UploadFinished;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the three pages of the page view, the actions group and the refresh timer. The
        /// timer is created enabled with a 5000 ms interval, so refreshes start without any other
        /// call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Click 'Find Problem' to start."}, -1, System.Drawing.Color.DarkGreen, System.Drawing.Color.Empty, null);
            this.btnUpload = new Telerik.WinControls.UI.RadButton();
            this.btnOpenFolder = new Telerik.WinControls.UI.RadButton();
            this.lblSyncResult = new System.Windows.Forms.TextBox();
            this.lblNextSyncTime = new System.Windows.Forms.Label();
            this._lblSyncResult = new System.Windows.Forms.Label();
            this.btnSyncNow = new Telerik.WinControls.UI.RadButton();
            this.lblLastStatus = new System.Windows.Forms.Label();
            this._lblLastStatus = new System.Windows.Forms.Label();
            this.lblLastSync = new System.Windows.Forms.Label();
            this.lblPendingUpdates = new System.Windows.Forms.Label();
            this._lblLastSyncTime = new System.Windows.Forms.Label();
            this._lblPendingUpdates = new System.Windows.Forms.Label();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.tstripMain = new Telerik.WinControls.UI.RadPageView();
            this.tpGeneral = new Telerik.WinControls.UI.RadPageViewPage();
            this.btnFindProblem = new Telerik.WinControls.UI.RadButton();
            this.rtbGeneralInfo = new System.Windows.Forms.RichTextBox();
            this._lblGenInfo = new System.Windows.Forms.Label();
            this.tpFindProblem = new Telerik.WinControls.UI.RadPageViewPage();
            this.label1 = new System.Windows.Forms.Label();
            this.rtbOutcome = new System.Windows.Forms.RichTextBox();
            this.btnStart = new Telerik.WinControls.UI.RadButton();
            this.lvwOfflineTests = new System.Windows.Forms.ListView();
            this.colTestStatus = new System.Windows.Forms.ColumnHeader();
            this.tabStatus = new Telerik.WinControls.UI.RadPageViewPage();
            this._lblLocalDB = new System.Windows.Forms.Label();
            this.lblLocalDB = new System.Windows.Forms.Label();
            this.lblUploadProgress = new System.Windows.Forms.Label();
            this.grpActions = new System.Windows.Forms.GroupBox();
            this.chkValidateOnSync = new System.Windows.Forms.CheckBox();
            this.btnCancelUpdate = new Telerik.WinControls.UI.RadButton();
            this.btnReinit = new Telerik.WinControls.UI.RadButton();
            this.btnShrink = new Telerik.WinControls.UI.RadButton();
            this.btnResetDB = new Telerik.WinControls.UI.RadButton();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.tabDetails = new Telerik.WinControls.UI.RadPageViewPage();
            this.btnRepair = new Telerik.WinControls.UI.RadButton();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSyncNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tstripMain)).BeginInit();
            this.tstripMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFindProblem)).BeginInit();
            this.tpFindProblem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).BeginInit();
            this.tabStatus.SuspendLayout();
            this.grpActions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReinit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShrink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRepair)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tstripMain);
            this.contentPanel.Controls.Add(this.btnClose);
            this.contentPanel.Size = new System.Drawing.Size(671, 392);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(6, 247);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(106, 23);
            this.btnUpload.TabIndex = 6;
            this.btnUpload.Text = "Upload Files...";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(6, 219);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(106, 23);
            this.btnOpenFolder.TabIndex = 5;
            this.btnOpenFolder.Text = "Open Folder...";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // lblSyncResult
            // 
            this.lblSyncResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSyncResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSyncResult.Location = new System.Drawing.Point(131, 63);
            this.lblSyncResult.Multiline = true;
            this.lblSyncResult.Name = "lblSyncResult";
            this.lblSyncResult.Size = new System.Drawing.Size(379, 53);
            this.lblSyncResult.TabIndex = 0;
            this.lblSyncResult.Text = "lblSyncResult";
            // 
            // lblNextSyncTime
            // 
            this.lblNextSyncTime.AutoSize = true;
            this.lblNextSyncTime.Location = new System.Drawing.Point(128, 122);
            this.lblNextSyncTime.Name = "lblNextSyncTime";
            this.lblNextSyncTime.Size = new System.Drawing.Size(89, 13);
            this.lblNextSyncTime.TabIndex = 0;
            this.lblNextSyncTime.Text = "lblNextSyncTime";
            // 
            // _lblSyncResult
            // 
            this._lblSyncResult.AutoSize = true;
            this._lblSyncResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSyncResult.Location = new System.Drawing.Point(14, 63);
            this._lblSyncResult.Name = "_lblSyncResult";
            this._lblSyncResult.Size = new System.Drawing.Size(47, 13);
            this._lblSyncResult.TabIndex = 0;
            this._lblSyncResult.Text = "Result:";
            // 
            // btnSyncNow
            // 
            this.btnSyncNow.Location = new System.Drawing.Point(6, 19);
            this.btnSyncNow.Name = "btnSyncNow";
            this.btnSyncNow.Size = new System.Drawing.Size(106, 23);
            this.btnSyncNow.TabIndex = 0;
            this.btnSyncNow.Text = "Sync Now";
            this.btnSyncNow.Click += new System.EventHandler(this.btnSyncNow_Click);
            // 
            // lblLastStatus
            // 
            this.lblLastStatus.AutoSize = true;
            this.lblLastStatus.Location = new System.Drawing.Point(128, 12);
            this.lblLastStatus.Name = "lblLastStatus";
            this.lblLastStatus.Size = new System.Drawing.Size(72, 13);
            this.lblLastStatus.TabIndex = 0;
            this.lblLastStatus.Text = "lblLastStatus";
            // 
            // _lblLastStatus
            // 
            this._lblLastStatus.AutoSize = true;
            this._lblLastStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLastStatus.Location = new System.Drawing.Point(14, 12);
            this._lblLastStatus.Name = "_lblLastStatus";
            this._lblLastStatus.Size = new System.Drawing.Size(47, 13);
            this._lblLastStatus.TabIndex = 0;
            this._lblLastStatus.Text = "Status:";
            // 
            // lblLastSync
            // 
            this.lblLastSync.AutoSize = true;
            this.lblLastSync.Location = new System.Drawing.Point(128, 38);
            this.lblLastSync.Name = "lblLastSync";
            this.lblLastSync.Size = new System.Drawing.Size(63, 13);
            this.lblLastSync.TabIndex = 0;
            this.lblLastSync.Text = "lblLastSync";
            // 
            // lblPendingUpdates
            // 
            this.lblPendingUpdates.AutoSize = true;
            this.lblPendingUpdates.Location = new System.Drawing.Point(256, 122);
            this.lblPendingUpdates.Name = "lblPendingUpdates";
            this.lblPendingUpdates.Size = new System.Drawing.Size(106, 13);
            this.lblPendingUpdates.TabIndex = 0;
            this.lblPendingUpdates.Text = "lblPendingUpdates";
            // 
            // _lblLastSyncTime
            // 
            this._lblLastSyncTime.AutoSize = true;
            this._lblLastSyncTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLastSyncTime.Location = new System.Drawing.Point(14, 38);
            this._lblLastSyncTime.Name = "_lblLastSyncTime";
            this._lblLastSyncTime.Size = new System.Drawing.Size(81, 13);
            this._lblLastSyncTime.TabIndex = 0;
            this._lblLastSyncTime.Text = "Last Synced:";
            // 
            // _lblPendingUpdates
            // 
            this._lblPendingUpdates.AutoSize = true;
            this._lblPendingUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPendingUpdates.Location = new System.Drawing.Point(14, 122);
            this._lblPendingUpdates.Name = "_lblPendingUpdates";
            this._lblPendingUpdates.Size = new System.Drawing.Size(69, 13);
            this._lblPendingUpdates.TabIndex = 0;
            this._lblPendingUpdates.Text = "Next Sync:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(590, 354);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tstripMain
            // 
            this.tstripMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tstripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
            this.tstripMain.Controls.Add(this.tpGeneral);
            this.tstripMain.Controls.Add(this.tpFindProblem);
            this.tstripMain.Controls.Add(this.tabStatus);
            this.tstripMain.Location = new System.Drawing.Point(4, 3);
            this.tstripMain.Name = "tstripMain";
            this.tstripMain.SelectedPage = this.tabStatus;
            this.tstripMain.Size = new System.Drawing.Size(664, 345);
            this.tstripMain.TabIndex = 11;
            this.tstripMain.Text = "radTabStrip1";
            // 
            // tpGeneral
            // 
            this.tpGeneral.BackColor = System.Drawing.Color.White;
            this.tpGeneral.Controls.Add(this.btnFindProblem);
            this.tpGeneral.Controls.Add(this.rtbGeneralInfo);
            this.tpGeneral.Controls.Add(this._lblGenInfo);
            this.tpGeneral.ItemSize = new System.Drawing.SizeF(116F, 28F);
            this.tpGeneral.Location = new System.Drawing.Point(10, 37);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Size = new System.Drawing.Size(643, 297);
            this.tpGeneral.Text = "General Information";
            // 
            // btnFindProblem
            // 
            this.btnFindProblem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFindProblem.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFindProblem.Location = new System.Drawing.Point(23, 258);
            this.btnFindProblem.Name = "btnFindProblem";
            this.btnFindProblem.Size = new System.Drawing.Size(135, 28);
            this.btnFindProblem.TabIndex = 0;
            this.btnFindProblem.Text = "Find Problem -->";
            this.btnFindProblem.Click += new System.EventHandler(this.btnFindProblem_Click);
            // 
            // rtbGeneralInfo
            // 
            this.rtbGeneralInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbGeneralInfo.BackColor = System.Drawing.Color.White;
            this.rtbGeneralInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbGeneralInfo.ForeColor = System.Drawing.Color.Black;
            this.rtbGeneralInfo.Location = new System.Drawing.Point(25, 24);
            this.rtbGeneralInfo.Name = "rtbGeneralInfo";
            this.rtbGeneralInfo.ReadOnly = true;
            this.rtbGeneralInfo.Size = new System.Drawing.Size(608, 228);
            this.rtbGeneralInfo.TabIndex = 10;
            this.rtbGeneralInfo.Text = "";
            // 
            // _lblGenInfo
            // 
            this._lblGenInfo.AutoSize = true;
            this._lblGenInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGenInfo.Location = new System.Drawing.Point(7, 4);
            this._lblGenInfo.Name = "_lblGenInfo";
            this._lblGenInfo.Size = new System.Drawing.Size(182, 17);
            this._lblGenInfo.TabIndex = 0;
            this._lblGenInfo.Text = "When You Work Offline:";
            // 
            // tpFindProblem
            // 
            this.tpFindProblem.BackColor = System.Drawing.Color.White;
            this.tpFindProblem.Controls.Add(this.label1);
            this.tpFindProblem.Controls.Add(this.rtbOutcome);
            this.tpFindProblem.Controls.Add(this.btnStart);
            this.tpFindProblem.Controls.Add(this.lvwOfflineTests);
            this.tpFindProblem.ItemSize = new System.Drawing.SizeF(83F, 28F);
            this.tpFindProblem.Location = new System.Drawing.Point(10, 37);
            this.tpFindProblem.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tpFindProblem.Name = "tpFindProblem";
            this.tpFindProblem.Size = new System.Drawing.Size(643, 297);
            this.tpFindProblem.Text = "Find Problem";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Results:";
            // 
            // rtbOutcome
            // 
            this.rtbOutcome.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbOutcome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbOutcome.Location = new System.Drawing.Point(6, 88);
            this.rtbOutcome.Name = "rtbOutcome";
            this.rtbOutcome.Size = new System.Drawing.Size(632, 196);
            this.rtbOutcome.TabIndex = 1;
            this.rtbOutcome.Text = "";
            this.rtbOutcome.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbOutcome_LinkClicked);
            this.rtbOutcome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtbOutcome_MouseDown);
            this.rtbOutcome.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rtbOutcome_MouseMove);
            // 
            // btnStart
            // 
            this.btnStart.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStart.Location = new System.Drawing.Point(6, 6);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(88, 60);
            this.btnStart.TabIndex = 0;
            this.btnStart.Text = "Find\r\nProblem";
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // lvwOfflineTests
            // 
            this.lvwOfflineTests.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwOfflineTests.AutoArrange = false;
            this.lvwOfflineTests.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTestStatus});
            this.lvwOfflineTests.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwOfflineTests.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwOfflineTests.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvwOfflineTests.LabelWrap = false;
            this.lvwOfflineTests.Location = new System.Drawing.Point(100, 6);
            this.lvwOfflineTests.Name = "lvwOfflineTests";
            this.lvwOfflineTests.Size = new System.Drawing.Size(538, 60);
            this.lvwOfflineTests.TabIndex = 0;
            this.lvwOfflineTests.UseCompatibleStateImageBehavior = false;
            this.lvwOfflineTests.View = System.Windows.Forms.View.Details;
            this.lvwOfflineTests.Resize += new System.EventHandler(this.lvwOfflineTests_Resize);
            // 
            // colTestStatus
            // 
            this.colTestStatus.Width = 500;
            // 
            // tabStatus
            // 
            this.tabStatus.BackColor = System.Drawing.Color.White;
            this.tabStatus.Controls.Add(this._lblLocalDB);
            this.tabStatus.Controls.Add(this.lblLocalDB);
            this.tabStatus.Controls.Add(this.lblUploadProgress);
            this.tabStatus.Controls.Add(this.grpActions);
            this.tabStatus.Controls.Add(this.lblSyncResult);
            this.tabStatus.Controls.Add(this._lblLastStatus);
            this.tabStatus.Controls.Add(this.lblNextSyncTime);
            this.tabStatus.Controls.Add(this._lblPendingUpdates);
            this.tabStatus.Controls.Add(this._lblSyncResult);
            this.tabStatus.Controls.Add(this._lblLastSyncTime);
            this.tabStatus.Controls.Add(this.lblPendingUpdates);
            this.tabStatus.Controls.Add(this.lblLastSync);
            this.tabStatus.Controls.Add(this.lblLastStatus);
            this.tabStatus.ItemSize = new System.Drawing.SizeF(50F, 28F);
            this.tabStatus.Location = new System.Drawing.Point(10, 37);
            this.tabStatus.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tabStatus.Name = "tabStatus";
            this.tabStatus.Size = new System.Drawing.Size(643, 297);
            this.tabStatus.Text = "Details";
            // 
            // _lblLocalDB
            // 
            this._lblLocalDB.AutoSize = true;
            this._lblLocalDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLocalDB.Location = new System.Drawing.Point(14, 148);
            this._lblLocalDB.Name = "_lblLocalDB";
            this._lblLocalDB.Size = new System.Drawing.Size(100, 13);
            this._lblLocalDB.TabIndex = 0;
            this._lblLocalDB.Text = "Local Database:";
            // 
            // lblLocalDB
            // 
            this.lblLocalDB.AutoSize = true;
            this.lblLocalDB.Location = new System.Drawing.Point(128, 148);
            this.lblLocalDB.Name = "lblLocalDB";
            this.lblLocalDB.Size = new System.Drawing.Size(61, 13);
            this.lblLocalDB.TabIndex = 0;
            this.lblLocalDB.Text = "lblLocalDB";
            // 
            // lblUploadProgress
            // 
            this.lblUploadProgress.AutoSize = true;
            this.lblUploadProgress.Location = new System.Drawing.Point(14, 250);
            this.lblUploadProgress.Name = "lblUploadProgress";
            this.lblUploadProgress.Size = new System.Drawing.Size(102, 13);
            this.lblUploadProgress.TabIndex = 0;
            this.lblUploadProgress.Text = "lblUploadProgress";
            this.lblUploadProgress.Visible = false;
            // 
            // grpActions
            // 
            this.grpActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpActions.Controls.Add(this.btnRepair);
            this.grpActions.Controls.Add(this.chkValidateOnSync);
            this.grpActions.Controls.Add(this.btnCancelUpdate);
            this.grpActions.Controls.Add(this.btnSyncNow);
            this.grpActions.Controls.Add(this.btnReinit);
            this.grpActions.Controls.Add(this.btnUpload);
            this.grpActions.Controls.Add(this.btnShrink);
            this.grpActions.Controls.Add(this.btnResetDB);
            this.grpActions.Controls.Add(this.btnOpenFolder);
            this.grpActions.Location = new System.Drawing.Point(516, 3);
            this.grpActions.Name = "grpActions";
            this.grpActions.Size = new System.Drawing.Size(122, 283);
            this.grpActions.TabIndex = 0;
            this.grpActions.TabStop = false;
            this.grpActions.Text = "Actions";
            // 
            // chkValidateOnSync
            // 
            this.chkValidateOnSync.AutoSize = true;
            this.chkValidateOnSync.Location = new System.Drawing.Point(11, 45);
            this.chkValidateOnSync.Name = "chkValidateOnSync";
            this.chkValidateOnSync.Size = new System.Drawing.Size(94, 17);
            this.chkValidateOnSync.TabIndex = 21;
            this.chkValidateOnSync.Text = "Validate Data";
            this.chkValidateOnSync.UseVisualStyleBackColor = true;
            // 
            // btnCancelUpdate
            // 
            this.btnCancelUpdate.Location = new System.Drawing.Point(6, 65);
            this.btnCancelUpdate.Name = "btnCancelUpdate";
            this.btnCancelUpdate.Size = new System.Drawing.Size(106, 23);
            this.btnCancelUpdate.TabIndex = 1;
            this.btnCancelUpdate.Text = "Cancel Sync";
            this.btnCancelUpdate.Click += new System.EventHandler(this.btnCancelUpdate_Click);
            // 
            // btnReinit
            // 
            this.btnReinit.Location = new System.Drawing.Point(6, 122);
            this.btnReinit.Name = "btnReinit";
            this.btnReinit.Size = new System.Drawing.Size(106, 23);
            this.btnReinit.TabIndex = 2;
            this.btnReinit.Text = "Reinitialize";
            this.btnReinit.Click += new System.EventHandler(this.btnReinit_Click);
            // 
            // btnShrink
            // 
            this.btnShrink.Location = new System.Drawing.Point(6, 178);
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.Size = new System.Drawing.Size(106, 23);
            this.btnShrink.TabIndex = 20;
            this.btnShrink.Text = "Shrink Database";
            this.btnShrink.Click += new System.EventHandler(this.btnShrink_Click);
            // 
            // btnResetDB
            // 
            this.btnResetDB.Location = new System.Drawing.Point(6, 150);
            this.btnResetDB.Name = "btnResetDB";
            this.btnResetDB.Size = new System.Drawing.Size(106, 23);
            this.btnResetDB.TabIndex = 3;
            this.btnResetDB.Text = "Reset";
            this.btnResetDB.Click += new System.EventHandler(this.btnResetDB_Click);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 5000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // tabDetails
            // 
            this.tabDetails.BackColor = System.Drawing.Color.White;
            this.tabDetails.Location = new System.Drawing.Point(1, 19);
            this.tabDetails.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Size = new System.Drawing.Size(664, 274);
            this.tabDetails.Text = "Details_old";
            // 
            // btnRepair
            // 
            this.btnRepair.Location = new System.Drawing.Point(6, 94);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Size = new System.Drawing.Size(106, 23);
            this.btnRepair.TabIndex = 22;
            this.btnRepair.Text = "Repair";
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // OfflineDetails
            // 
            this.Caption = "RalteNix Details";
            this.ClientSize = new System.Drawing.Size(683, 448);
            this.KeyPreview = true;
            this.Name = "OfflineDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RalteNix Details";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OfflineDetails_KeyDown);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSyncNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tstripMain)).EndInit();
            this.tstripMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFindProblem)).EndInit();
            this.tpFindProblem.ResumeLayout(false);
            this.tpFindProblem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnStart)).EndInit();
            this.tabStatus.ResumeLayout(false);
            this.tabStatus.PerformLayout();
            this.grpActions.ResumeLayout(false);
            this.grpActions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReinit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShrink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnResetDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRepair)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Container that owns the timer and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblLastStatus;
        private System.Windows.Forms.Label lblLastSync;
        private System.Windows.Forms.Label lblPendingUpdates;
        private System.Windows.Forms.Label _lblLastSyncTime;
        private System.Windows.Forms.Label _lblPendingUpdates;
        private System.Windows.Forms.Label lblLastStatus;
        private Telerik.WinControls.UI.RadButton btnClose;
        private Telerik.WinControls.UI.RadButton btnSyncNow;
        private System.Windows.Forms.Label _lblSyncResult;
        private Telerik.WinControls.UI.RadButton btnUpload;
        private Telerik.WinControls.UI.RadButton btnOpenFolder;
        private System.Windows.Forms.Label lblNextSyncTime;
        /// <summary>
        /// A borderless multi-line TextBox rather than a Label, so long sync results wrap within
        /// its 53-pixel height.
        /// </summary>
        private System.Windows.Forms.TextBox lblSyncResult;
        private Telerik.WinControls.UI.RadPageView tstripMain;
        private Telerik.WinControls.UI.RadPageViewPage tabStatus;
        private Telerik.WinControls.UI.RadButton btnResetDB;
        private Telerik.WinControls.UI.RadButton btnReinit;
        private System.Windows.Forms.Timer tmrRefresh;
        private System.Windows.Forms.Label lblUploadProgress;
        private Telerik.WinControls.UI.RadPageViewPage tpGeneral;
        private System.Windows.Forms.Label _lblGenInfo;
        /// <summary>
        /// List of diagnostic steps and their error lines.
        /// </summary>
        private System.Windows.Forms.ListView lvwOfflineTests;
        private Telerik.WinControls.UI.RadButton btnStart;
        private System.Windows.Forms.ColumnHeader colTestStatus;
        private System.Windows.Forms.RichTextBox rtbGeneralInfo;
        /// <summary>
        /// Holds the diagnostic guidance; the link ranges index its plain Text.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbOutcome;
        private System.Windows.Forms.GroupBox grpActions;
        private Telerik.WinControls.UI.RadPageViewPage tpFindProblem;
        private Telerik.WinControls.UI.RadButton btnFindProblem;
        private System.Windows.Forms.Label _lblLocalDB;
        private System.Windows.Forms.Label lblLocalDB;
        private Telerik.WinControls.UI.RadPageViewPage tabDetails;
        private Telerik.WinControls.UI.RadButton btnCancelUpdate;
        private Telerik.WinControls.UI.RadButton btnShrink;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Only Sync Now passes its state to UpdateNow.
        /// </summary>
        private System.Windows.Forms.CheckBox chkValidateOnSync;
        private Telerik.WinControls.UI.RadButton btnRepair;
    }
}
