/*
 * Lists the log files of an interface service, shows the contents of the chosen file, and uploads
 * a file either through the service or from this machine. Show stores the service address and a
 * local flag that every later call reuses: in local mode commands go to LocalCommandHandler
 * in-process, otherwise they are sent with SendReceive. Choosing a file fetches its contents.
 * Upload first asks the service to queue the upload; if that fails and the user agrees, the
 * displayed contents are written to a temp file and uploaded asynchronously. Static upload events
 * report progress and completion on a label, marshalled onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands.Handlers;

namespace GalsaNexPharmacyAdmin
{
    public partial class LogFileViewer : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// These are set by Show and read by every later command, so they stay unset until Show
        /// runs.
        /// </summary>
        private String _serviceUri;
        private Boolean _isLocal;

        public LogFileViewer()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This hides the base Show, so callers must use this overload for the address and mode to
        /// be set before the list loads. This first request returns names and dates only; file
        /// contents are fetched one file at a time on selection.
        /// </summary>
        public new void Show(Form parentForm, string destUri, Boolean isLocal)
        {
            _serviceUri = destUri;
            _isLocal = isLocal;

            GetLogFilesCommand command = new GetLogFilesCommand(destUri);
            // In local mode the command is handled in-process with no timeout. In remote mode the
            // timeout argument is 10000 here and 30000 for the content fetch and the upload.
            GetLogFilesReply reply = _isLocal
                ? LocalCommandHandler.HandleCommand(command)
                : command.SendReceive<GetLogFilesReply>(10000, true);

            cboLogFile.Items.Clear();
            System.Collections.Generic.SortedList<string, LogFileInfo> sortedList = new SortedList<string, LogFileInfo>();
            foreach (LogFileInfo lfi in reply.Files)
            {
                // The fixed-width stamp yyyyMMddHHmmss comes first, so the key's text order is
                // chronological, and the name only orders files that share the same second.
                String key = lfi.ModifiedDate.ToString("yyyyMMddHHmmss") + lfi.Name;
                sortedList.Add(key, lfi);
            }

            // SortedList keeps keys in ascending order, so walking it backwards puts the newest
            // file at the top of the drop-down.
            for (int i = sortedList.Count - 1; i >= 0; i--)
                cboLogFile.Items.Add(sortedList.Values[i]);
            this.Show(parentForm);
        }

        private void cboLogFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                LogFileInfo selectedFile = SelectedLogFile;
                if (selectedFile != null)
                {
                    // A new command filtered to the selected name, with ReturnContents set,
                    // fetches that one file with its body. Files[0] is taken, so an empty reply
                    // throws and the catch shows it in the exception dialog.
                    GetLogFilesCommand command = new GetLogFilesCommand(_serviceUri);
                    command.FileNameFilter = selectedFile.Name;
                    command.ReturnContents = true;
                    LogFileInfo fileInfo = 
                        (_isLocal
                            ? LocalCommandHandler.HandleCommand(command)
                            : command.SendReceive<GetLogFilesReply>(30000, true)).Files[0];
                    // ToUpper makes the extension test case-insensitive. RTF files load as rich
                    // text to keep their formatting.
                    if (fileInfo.Name.ToUpper().EndsWith(".RTF"))
                    {
                        rtbFileContents.Rtf = fileInfo.GetFileContents();
                    }
                    else
                    {
                        // Other files get the box cleared and a fixed-width black font set before
                        // the plain text goes in, so no formatting is left over from an RTF file
                        // shown earlier.
                        rtbFileContents.Clear();
                        rtbFileContents.Font = new Font("Courier New", 9);
                        rtbFileContents.ForeColor = Color.Black;
                        rtbFileContents.Text = fileInfo.GetFileContents();
                    }
                    rtbFileContents.Focus();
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
        /// Returns null when nothing is selected or the item is not a LogFileInfo, so callers check
        /// for null.
        /// </summary>
        private LogFileInfo SelectedLogFile
        {
            get 
            {
                if (cboLogFile.SelectedItem != null
                    && cboLogFile.SelectedItem is LogFileInfo)
                {
                    return (LogFileInfo)cboLogFile.SelectedItem;
                }
                return null;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms with OK.
            if (DortaRex.GalsaNex.Controls.Forms.MessageBoxOKCancel.ShowMessageBox(
                "Confirm Upload",
                "Selected file will be uploaded to the GalsaNex Servers.\r\n\r\nClick OK to continue.",
                this, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                try
                {
                    LogFileInfo selectedFile = SelectedLogFile;
                    UploadLogFilesCommand command = new UploadLogFilesCommand(_serviceUri);
                    command.FileNames = new String[] { selectedFile.Name };

                    // Both paths give a reply typed as CommandReplyBase, so the Success check
                    // below works the same in either mode.
                    CommandReplyBase reply = _isLocal
                        ? LocalCommandHandler.HandleCommand(command)
                        : command.SendReceive<UploadLogFilesReply>(30000, true);
                    // A null Success counts as false, and a reply that is not a success leads to the
                    // fallback, as an exception does.
                    Boolean success = reply.Success != null && (Boolean)reply.Success;
                    if (!success)
                        throw new Exception("The service did not queue the upload.");

                    MessageBoxOK.ShowMessageBox(
                        "Upload Queued",
                        "The upload has been successfully queued.",
                        this);
                }
                catch (Exception ex)
                {
                    // An exception from the command and the one raised for an unsuccessful reply
                    // both lead here, and the local upload runs only if the user answers Yes.
                    String message = "Unable to queue upload on service machine (Error:" + ex.Message + ")\r\nAttempt to upload from this machine?";

                    if (DortaRex.GalsaNex.Controls.Forms.MessageBoxYesNo.ShowMessageBox("Confirm Upload",
                        message, this, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        UploadLocalFileData();
                    }
                }
            }
        }

        private void UploadLocalFileData()
        {
            try
            {
                // The events are static and outlive this form. Removing the handlers before adding
                // them keeps each one subscribed once, even after several local uploads.
                CustomerFileUploadCommand.UploadProgress -= new CustomerFileUploadCommand.UploadProgressEventHandler(CustomerFileUploadCommand_UploadProgress);
                CustomerFileUploadCommand.UploadFinished -= new CustomerFileUploadCommand.UploadFinishedEventHandler(CustomerFileUploadCommand_UploadFinished);
                CustomerFileUploadCommand.UploadProgress += new CustomerFileUploadCommand.UploadProgressEventHandler(CustomerFileUploadCommand_UploadProgress);
                CustomerFileUploadCommand.UploadFinished += new CustomerFileUploadCommand.UploadFinishedEventHandler(CustomerFileUploadCommand_UploadFinished);
                // The label is cleared and shown here and stays visible afterwards, holding the
                // last progress or result message.
                lblUploadProgress.Text = "";
                lblUploadProgress.Visible = true;

                if (SelectedLogFile != null)
                {
                    // The temp copy takes the log file's own name in the system temp folder and is
                    // overwritten each time, since append is false.
                    String tempFile = Path.Combine(Path.GetTempPath(), SelectedLogFile.Name);
                    using (StreamWriter sw = new StreamWriter(tempFile, false))
                    {
                        // What gets uploaded is what the viewer currently shows, not a fresh read:
                        // for RTF names the Rtf markup is written, for others the plain text.
                        if (SelectedLogFile.Name.ToUpper().EndsWith("RTF"))
                        {
                            sw.Write(rtbFileContents.Rtf);
                        }
                        else
                        {
                            sw.Write(rtbFileContents.Text);
                        }
                        sw.Flush();
                        sw.Close();
                    }

                    // The remote name adds a timestamp to the file name. For example, app.rtf
                    // becomes app.rtf.202401021504.log (the 24-hour clock).
                    CustomerFileUploadCommand.UploadFileAsync(
                        DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentPharmacy.OrganizationId,
                        tempFile,
                        SelectedLogFile.Name + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".log");
                }
                else
                {
                    MessageBox.Show(this, "No Log file selected.", "Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                ExceptionDialog.DisplayException(ex, this);
            }
        }

        void CustomerFileUploadCommand_UploadFinished(string fileName, Exception ex)
        {
            // The upload may raise this event off the UI thread. BeginInvoke posts the same call
            // to the UI thread without waiting, and the else branch then runs there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CustomerFileUploadCommand.UploadFinishedEventHandler(CustomerFileUploadCommand_UploadFinished),
                    fileName, ex);
            }
            else
            {
                // A null exception means success. FileInfo is used only to cut the path down to
                // the file name for display.
                String message = (ex == null) ? "{0} Uploaded Successfully." : "{0} Upload Failed.";
                FileInfo file = new FileInfo(fileName);
                // The error dialog follows the label.
                lblUploadProgress.Text = String.Format(message, file.Name);
                if (ex != null)
                {
                    ExceptionDialog.DisplayException(ex, this);
                }
            }
        }

        void CustomerFileUploadCommand_UploadProgress(string fileName, int percent)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CustomerFileUploadCommand.UploadProgressEventHandler(CustomerFileUploadCommand_UploadProgress),
                    fileName, percent);
            }
            else
            {
                String message = "[{0}%] - Uploading {1}...";
                FileInfo file = new FileInfo(fileName);
                // For example, percent 45 and a path ending in \app.log give "[45%] - Uploading
                // app.log...".
                lblUploadProgress.Text = String.Format(message, percent, file.Name);
            }
        }
    }
}
