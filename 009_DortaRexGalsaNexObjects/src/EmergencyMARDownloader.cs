/*
 * Downloads today's emergency MAR PDF for each cart into a local folder, using one background
 * worker thread fed by a static queue. DownloadMAR(carts) deletes old PDFs, then queues each cart
 * whose file is not yet on disk. The per-cart overload enqueues the item and starts a worker only
 * when no worker is registered. PerformDownloads takes one item at a time, downloads it to a temp
 * file with WebClient, and blocks on an AutoResetEvent until client_DownloadFileCompleted handles
 * the file and signals it. All state is static and shared; errors collect in Exceptions, and
 * QueueProcessingCompleted is raised once the worker drains the queue.
 */
using System.Diagnostics;
using System.Net;
using System.Threading;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Commands;
using System.Collections.Concurrent;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DortaRex.GalsaNex.Objects
{
    public class EmergencyMARDownloader
    {
        private static string _currentFileBeingDownloaded;
        /// <summary>
        /// Pending downloads, each a remote URI paired with its final local path. DownloadMAR fills
        /// the queue on caller threads and the worker drains it.
        /// </summary>
        private static ConcurrentQueue<KeyValuePair<Uri, string>> _queue = new ConcurrentQueue<KeyValuePair<Uri, string>>();
        /// <summary>
        /// Each new worker replaces this event; the completion handler sets it so the worker's wait
        /// ends.
        /// </summary>
        private static AutoResetEvent _threadWait = null;

        // Background Download Thread
        private static System.Threading.Thread _downloaderThread = null;

        /// <summary>
        /// True from the start of a download until its completion handler finishes.
        /// </summary>
        private static bool _isDownloading = false;
        private static string _status = "no activity";
        private static List<Exception> _exceptions = new List<Exception>();
        private static string _currentTempFileName;
        private static string _currentLocalFileName;
        /// <summary>
        /// Guards both the check-and-start of the worker and its release, so an enqueue cannot slip
        /// between the worker deciding to stop and clearing its field.
        /// </summary>
        private static readonly object _threadLock = new object();
        /// <summary>
        /// Set only when a DownloadMAR call started a new worker. The cart-list overload reads it
        /// to tell whether a worker will report completion.
        /// </summary>
        private static volatile bool _downloaderThreadStarted = false;
        /// <summary>
        /// Folder under the application directory, computed once when the type is first used.
        /// </summary>
        private static string _localDirectoryPath = System.IO.Path.Combine(AppConfig.ApplicationDirectory, "EmergencyMAR");

        public static event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public static event AsyncCompletedEventHandler DownloadFileCompleted;
        public static event EventHandler QueueProcessingCompleted;
        public static string LastLocalFileName { get; private set; }
        public static Uri LastURI { get; private set; }
        public static int QueueCount { get { return _queue.Count; } }
        public static string Status { get { return _status; } protected set { _status = value; } }

        public static List<Exception> Exceptions { get { return _exceptions; } }

        public static string LocalDirectoryPath
        {
            get
            {
                return _localDirectoryPath;
            }
        }

        /// <summary>
        /// Counts PDFs directly in the folder, not in subfolders. Returns 0 when the folder is
        /// missing or holds none.
        /// </summary>
        public static int LocalFilesCount
        {
            get
            {
                if (System.IO.Directory.Exists(LocalDirectoryPath)
                    && (System.IO.Directory.GetFiles(LocalDirectoryPath, "*.pdf").Length) > 0)
                {
                    return System.IO.Directory.GetFiles(LocalDirectoryPath, "*.pdf").Length;
                }

                return 0;
            }
        }
        /// <summary>
        /// Clears earlier errors, then prunes and queues. If this call started no worker, nothing
        /// will raise QueueProcessingCompleted later, so it is raised here and Status is emptied.
        /// </summary>
        public static void DownloadMAR(CartList carts)
        {
            _downloaderThreadStarted = false;
            lock (_exceptions) _exceptions.Clear();

            string localFolder = LocalDirectoryPath;
            string emarLocation = RemoteSystemConfig.CurrentConfig.EmergencyMARLocation;

            // An empty configured location queues nothing and only sets the invalid-URL status.
            if (!string.IsNullOrEmpty(emarLocation))
            {
                DeleteOldMARs(localFolder);
                //get all carts
                foreach (CartInfo ci in carts)
                {
                    DownloadMAR(ci.CartGuid, ci.CartName, emarLocation, localFolder);
                    if (_downloaderThreadStarted)
                    {
                        Status = "Downloading Now...";
                    }
                }

                if (!_downloaderThreadStarted)
                {
                    Status = string.Empty;
                    if (QueueProcessingCompleted != null)
                    {
                        QueueProcessingCompleted.Invoke(null, EventArgs.Empty);
                    }
                }
            }
            else
            {
                Status = "MAR Download URL is invalid";
            }
        }

        /// <summary>
        /// Builds the remote and local names for one cart and queues the pair unless today's local
        /// file already exists. Errors, such as a URL that Uri rejects, are traced and added to
        /// Exceptions instead of being thrown.
        /// </summary>
        public static void DownloadMAR(Guid cartGUID, string cartName, string downloadUrl, string localFolder)
        {
            LastLocalFileName = string.Empty;

            if (!System.IO.Directory.Exists(localFolder))
            {
                System.IO.Directory.CreateDirectory(localFolder);
            }
            try
            {
                //example file name: 20180409_ba294f8d-9ccc-4282-9cba-d51b473b213d.PDF
                string fileName = downloadUrl + "/" + DateTime.Today.ToString("yyyyMMdd") + "_" + cartGUID.ToString() + ".PDF";

                //example file name: TestCart [12-Apr-2018].pdf
                string localFileName = new char[] { '\\', '/', '*', '?', '<', '>', '|', '.' }.Aggregate(cartName, (current, oldChar) => current.Replace(oldChar, '-'));
                // Each of \ / * ? < > | and . in the cart name becomes '-', so "Cart 2.B" becomes
                // "Cart 2-B". The date suffix then gives one file per cart per day, and the exists
                // check below relies on that.
                localFileName = localFileName + " [" + DateTime.Today.ToString("dd-MMM-yyyy") + "].pdf";
                localFileName = System.IO.Path.Combine(localFolder, localFileName);

                var fi = new System.IO.FileInfo(localFileName);
                if (fi.Exists && fi.Length == 0) //remove the zero byte file, so that if we were in process of downloading MAR but, had an error, the next go-around will download the file.
                {
                    Trace.WriteLine("Deleting zero byte file: " + localFileName);
                    fi.Delete();
                }

                // A non-empty file that already exists means today's copy is present, so the cart
                // is skipped.
                if (!System.IO.File.Exists(localFileName)
                    && !string.IsNullOrEmpty(downloadUrl))
                {
                    LastLocalFileName = localFileName; //for debugging helping

                    // The item is enqueued before the lock is taken. A running worker therefore
                    // either sees it when it checks the queue under the lock, or has already
                    // cleared the field, in which case a new worker is started below.
                    _queue.Enqueue(new KeyValuePair<Uri, string>(new Uri(fileName), localFileName));

                    // The worker clears this field when it exits, so a later call may start a new
                    // thread. The check and the start are made under a lock shared with the
                    // worker's exit.
                    lock (_threadLock)
                    if (_downloaderThread == null)
                    {
                        _downloaderThread = new Thread(new ThreadStart(PerformDownloads))
                        {
                            IsBackground = true,
                            Name = "EMAR Downloader"
                        };
                        //this thread starts, but terminates as soon as all available objects are downloaded.
                        _downloaderThread.Start();

                        _downloaderThreadStarted = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                lock (_exceptions) _exceptions.Add(ex);
            }
        }

        /// <summary>
        /// Worker loop that handles one download at a time until QueueEmptyReleaseWorker reports an
        /// empty queue.
        /// </summary>
        protected static void PerformDownloads()
        {
            // Replaces the shared event; client_DownloadFileCompleted sets whichever event is
            // stored here.
            _threadWait = new AutoResetEvent(false);
            // 180000 ms = 3 minutes wait per file before its download is cancelled.
            int timeoutInMs = 180000;

            try
            {
                while (!QueueEmptyReleaseWorker())
                {
                    //this begins downloading the added file.
                    KeyValuePair<Uri, string> download;
                    // If the item is already gone, nothing is downloaded and the loop checks the
                    // queue again.
                    bool hasDownload = _queue.TryDequeue(out download);
                    if (hasDownload)
                    {
                        using (var client = new WebClient())
                        {
                            _isDownloading = true;
                            client.DownloadProgressChanged += client_DownloadProgressChanged;
                            client.DownloadFileCompleted += client_DownloadFileCompleted;
                            LastURI = download.Key;
                            LastLocalFileName = download.Value;
                            _currentLocalFileName = download.Value;
                            // The download goes to a random temp name, so a partial file never
                            // appears under the final name.
                            _currentTempFileName = System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName();
                            client.DownloadFileAsync(download.Key, _currentTempFileName);

                            //Block until the event DownloadFileCompleted() is raised;
                            if (!_threadWait.WaitOne(timeoutInMs, true))
                            {
                                // After three minutes the download is cancelled. Cancelling still
                                // raises the completion event, so the untimed wait that follows
                                // ends when the handler runs.
                                client.CancelAsync();
                                _threadWait.WaitOne();
                            }

                            // The completion handler has cleared this before the wait ends, also
                            // for a cancelled download; the message is built but not logged, and
                            // the WebClient is disposed as the using block ends.
                            if (_isDownloading) //Set only while the completion event of the download has not arrived.
                            {
                                string staleDownloadMessage = string.Format("Time Out Reached on file ({0}) Continuing on...", download.Value);
                            }
                        }
                    }
                }

                // Any error recorded during the batch, including one from DownloadMAR, marks the
                // batch as failed.
                Status = _exceptions.Count > 0 ? "Downloading Failed!" : string.Empty;
                if (QueueProcessingCompleted != null)
                {
                    QueueProcessingCompleted.Invoke(null, EventArgs.Empty);
                }
            }
            finally
            {
                lock (_threadLock)
                {
                    // A later call may already have started a new worker after
                    // QueueEmptyReleaseWorker cleared the field. This check keeps the exiting
                    // thread from clearing that newer worker's reference.
                    if (_downloaderThread == Thread.CurrentThread)
                    {
                        _downloaderThread = null;
                    }
                }
            }
        }

        /// <summary>
        /// When the queue is empty, returns true and clears the worker field, both under the lock.
        /// An enqueuer that takes the lock afterwards then starts a new worker instead of relying
        /// on this one.
        /// </summary>
        private static bool QueueEmptyReleaseWorker()
        {
            lock (_threadLock)
            {
                if (_queue.Count > 0)
                {
                    return false;
                }
                _downloaderThread = null;
                return true;
            }
        }

        //Sharing Violation is  raised by .NET's File.Move() when the target file is in use
        private static bool IsSharingViolation(Exception ex)
        {
            if (ex != null)
            {
                // The low 16 bits of the HRESULT hold the Win32 error code; 32 and 33 are the
                // sharing and lock violation codes.
                int hr = System.Runtime.InteropServices.Marshal.GetHRForException(ex) & 0xffff;
                return hr == 32 || hr == 33;
            }
            return false;
        }
        /// <summary>
        /// Runs once per download, including after a cancel. On error it records the failure unless
        /// it is a sharing violation or a 404. On success it moves a temp file over 500 bytes to
        /// its final name. The finally block always deletes the temp file, clears _isDownloading
        /// and signals the worker, so the worker's wait ends even if this handler throws.
        /// </summary>
        protected static void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    //custom exceptionof type url, local file name, and the error.

                    var message = string.Format("Error Downloading EMar File {0} to {1} : {2} ", LastURI, LastLocalFileName, e.Error.ToString());
                    Trace.WriteLine(message);

                    if (!IsSharingViolation(e.Error.InnerException))
                    {
                        // A file missing on the server (a 404 in the message) is traced but not
                        // counted, so a cart with no MAR for today does not fail the batch.
                        var ex = new Exception(message, e.Error);
                        //do not add, if url does not exist.
                        if (!e.Error.Message.Contains("(404) Not Found"))
                        {
                            lock (_exceptions) Exceptions.Add(ex);
                            ExceptionLoggingCommand.LogException(ex, System.Threading.Thread.CurrentThread);
                        }
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("Process downloaded file: {0}", _currentTempFileName));
                    var fi = new System.IO.FileInfo(_currentTempFileName);
                    // A file of 500 bytes or less is not moved and is deleted in the finally
                    // block. No local file results, so the next run queues the cart again.
                    if (fi.Exists && fi.Length > 500) //arbitrary malformed pdf threshhold
                    {
                        // File.Move throws if the destination exists. MoveFile traces that and
                        // returns false, and the temp file is then removed.
                        if (MoveFile(_currentTempFileName, _currentLocalFileName))
                        {
                            Trace.WriteLine(string.Format("Downloaded EMAR: {0} successfully saved", _currentLocalFileName));
                        }

                    }
                }

                // Subscribers hear about every completion, successful or not, after the file has
                // been handled.
                if (DownloadFileCompleted != null)
                {
                    DownloadFileCompleted(sender, e);
                }

            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("Error client_DownloadFileCompleted for file: {0}: {1}", LastLocalFileName, exc.Message));

                ExceptionLoggingCommand.LogException(exc, System.Threading.Thread.CurrentThread);
                lock (_exceptions) _exceptions.Add(exc);
            }
            finally
            {
                // cleanup temp file
                var fi = new System.IO.FileInfo(_currentTempFileName);
                if (fi.Exists)
                {
                    Trace.WriteLine("Deleting temp file: " + _currentTempFileName);
                    fi.Delete();
                }

                Trace.WriteLine("client_DownloadFileCompleted() _isDownloading set to false");
                _isDownloading = false;
                _threadWait.Set();
            }
        }



        /// <summary>
        /// Forwards WebClient progress to subscribers. An exception thrown by a subscriber is
        /// recorded instead of reaching WebClient.
        /// </summary>
        protected static void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                if (DownloadProgressChanged != null)
                {
                    DownloadProgressChanged(sender, e);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error client_DownloadProgressChanged: " + exc.Message);
                lock (_exceptions) _exceptions.Add(exc);
            }
        }

        /// <summary>
        /// Returns the newest creation time among PDFs directly in the folder, or null when the
        /// folder is missing or has no PDFs. DateTime.MinValue serves only as the starting value
        /// for the comparison.
        /// </summary>
        public static DateTime? GetMostRecentDownloadTime(string localFolder)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(localFolder);
            DateTime mostRecentFileTime = DateTime.MinValue;
            if (di.Exists)
            {
                var files = di.GetFiles("*.pdf");
                foreach (var fi in files)
                {
                    mostRecentFileTime = fi.CreationTime > mostRecentFileTime ? fi.CreationTime : mostRecentFileTime;
                }

                return mostRecentFileTime > DateTime.MinValue ? mostRecentFileTime : (DateTime?)null;
            }

            return null;
        }

        //we will try to delete files in the EmergencyMAR folder only if so older than 7 days.
        public static void DeleteOldMARs(string localFolder)
        {
            try
            {
                // Keeps seven days of files. Errors from listing the folder are traced and
                // swallowed, so downloads still go ahead.
                DeleteFiles(localFolder, 7, "*.pdf");
            }
            catch (Exception exc)
            {
                Trace.WriteLine("Error Delete Old MARs: " + exc.Message);
            }
        }

        protected static void DeleteFiles(string dirName, int maxAgeDays, string fileFilter)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirName);
            if (di.Exists)
            {
                DeleteFiles(di, maxAgeDays, fileFilter);
            }
            else
            {
                Trace.WriteLine(string.Format("Directory {0} not found.", di));
            }
        }

        /// <summary>
        /// Walks the folder tree depth-first. A file is removed once its last write time plus
        /// maxAgeDays is before now: with 7, a file written 8 days ago is deleted and one written 6
        /// days ago stays. A file that cannot be deleted is traced and skipped.
        /// </summary>
        protected static void DeleteFiles(System.IO.DirectoryInfo dir, int maxAgeDays, string fileFilter)
        {
            var files = dir.GetFiles(fileFilter);
            foreach (var fi in files)
            {
                if (fi.LastWriteTime.AddDays(maxAgeDays) < DateTime.Now)
                {
                    Trace.WriteLine(string.Format("Deleting File {0} : {1} days old.", fi.FullName, (int)DateTime.Now.Subtract(fi.LastWriteTime).TotalDays));
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception exc)
                    {
                        Trace.WriteLine(string.Format("    Error:{0} - {1}", exc.GetType().Name, exc.Message));
                    }
                }
            }

            var dirs = dir.GetDirectories();
            foreach (var d in dirs)
            {
                DeleteFiles(d, maxAgeDays, fileFilter);
            }
        }

        /// <summary>
        /// Returns false instead of throwing, so a failed move only skips the success trace.
        /// </summary>
        private static bool MoveFile(string sourceFileName, string destFileName)
        {
            try
            {
                System.IO.File.Move(sourceFileName, destFileName);
                return true;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(string.Format("    Error:{0} - {1}", exc.GetType().Name, exc.Message));
            }

            return false;
        }
    }
}
