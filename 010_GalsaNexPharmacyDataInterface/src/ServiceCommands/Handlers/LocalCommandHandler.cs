/*
 * Answers commands on the local machine. Log file listings and transaction logs are built
 * synchronously into their replies. An upload request is checked against the log directory and
 * then handed to a new thread, so its reply reports Success as soon as the thread starts, not when
 * the uploads finish.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using DortaRex.GalsaNex.Core;
using GalsaNex.Pharmacy.DataInterface.Engines.Base;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Pharmacy.DataInterface.Data;

namespace GalsaNex.Pharmacy.DataInterface.ServiceCommands.Handlers
{
    public class LocalCommandHandler
    {
        public static GetLogFilesReply HandleCommand(GetLogFilesCommand cmd)
        {
            GetLogFilesReply ret = new GetLogFilesReply();
            // Searches only the top level of the activity log directory.
            foreach (string file in Directory.GetFiles(ActivityLog.LogDirectory, cmd.FileNameFilter))
				ret.AddFile(file, cmd.ReturnContents);
            return ret;
        }

        public static GetTransactionLogReply HandleCommand(GetTransactionLogCommand cmd)
        {
            GetTransactionLogReply ret = new GetTransactionLogReply();
            ret.LoadLogs(cmd);
            return ret;
        }

        public static UploadLogFilesReply HandleCommand(UploadLogFilesCommand cmd)
        {
            var ret = new UploadLogFilesReply();

            // Add the fiile objects to this list
            var files = new List<FileInfo>();
            // Each name is joined to the log directory and kept only if the result stays inside
            // it. For a log directory C:\Logs, the name ..\other.txt resolves to C:\other.txt and
            // is skipped.
            foreach (string name in cmd.FileNames)
            {
                string path = Path.Combine(ActivityLog.LogDirectory, name);
                if (IsInsideDirectory(ActivityLog.LogDirectory, path))
                    files.Add(new FileInfo(path));
                else
                    ActivityLog.Trace(1, "Skipping log file '" + name + "': not in the log directory.");
            }

            // Use a new thread to upload the log files
            var thread = new Thread(UploadLogFiles_Thread);
            thread.Start(files);
            ret.Success = true;
            return ret;
        }

        /// <summary>
        /// Adding the trailing separator first stops a sibling such as C:\LogsOld from passing as
        /// inside C:\Logs. An empty or null base means the current directory, and the comparison
        /// ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDir, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Static, so uploads from separate requests run one file at a time.
        /// </summary>
        private static readonly object _singleFileUploadLock = new object();
        private static void UploadLogFiles_Thread(object filesToUpload)
        {
            // The outer catch keeps any exception from leaving the thread, where it would end the
            // process.
            try
            {
                ActivityLog.Trace(1, "Beginning upload of log files... ");
                foreach (FileInfo fi in (List<FileInfo>)filesToUpload)
                {
                    // A failure on one file is traced, and the loop moves on to the next.
                    try
                    {
                        // Synchronize File Uploads:
                        lock (_singleFileUploadLock)
                        {
                            ActivityLog.Trace(1, "Uploading log file '" + fi.Name + "'... ");
                            // The upload name is the file name followed by a minute-resolution
                            // timestamp and .log.
                            CustomerFileUploadCommand.UploadFile(EnvironmentInfo.CurrentOrganization.OrganizationId, fi.FullName, fi.Name + "." + DateTime.Now.ToString("yyyyMMddHHmm") + ".log");
                        }
                    }
                    catch (Exception ex)
                    {
                        ActivityLog.Trace(1, "Failed to upload log file '" + fi.Name + "' with error: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(1, "Failed to upload log files with error: " + ex.Message);
            }
        }

    }
}
