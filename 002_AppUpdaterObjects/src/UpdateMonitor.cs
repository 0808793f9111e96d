/*
 * Checks an update server for newer versions of a product and downloads update files. Setting
 * Enabled starts a timer; each tick calls GetAvailableUpdatesAsync, which raises BeforeUpdateCheck
 * and then starts an asynchronous broker call. On completion that call raises AfterUpdateCheck and
 * UpdateAvailable, or ErrorOcurred. DownloadUpdate and DownloadUpdateAsync save the file under a
 * temporary name in LocalInstallDir and then move it to its final name. They raise
 * UpdateDownloadProgressChanged and UpdateDownloaded along the way. The static _broker marks a
 * pending check and is shared by every instance. Timer ticks and the download thread mean handlers
 * can run off the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Timers;
using AppUpdaterObjects.Data;
using AppUpdaterObjects.AppUpdaterServer;
using StringFormat = AppUpdaterObjects.AppUpdaterServer.StringFormat;
namespace AppUpdaterObjects
{
	public class UpdateMonitor : IDisposable
	{
		private delegate void StartBackGroundDownloader(ProductUpdate update, string localDir);
		public delegate void ErrorOccurredEventHandler(UpdateMonitor sender, Exception ex, bool displayToUser);
		public delegate void BeforeUpdateCheckEventHandler(UpdateMonitor sender, ref bool cancel);
		public delegate void AfterUpdateCheckEventHandler(UpdateMonitor sender, Product product);
		public delegate void UpdateAvailableEventHandler(UpdateMonitor sender, Product product, ProductUpdate update, bool required);
		public delegate void UpdateDownloadedEventHandler(UpdateMonitor sender, ProductUpdate update, string fileLocation);
		public delegate void UpdateDownloadProgressEventHandler(UpdateMonitor sender, int percentComplete);
		private System.Timers.Timer _timer;
		/// <summary>
		/// Non-null only while an asynchronous check is outstanding; the next timer tick uses it to
		/// detect a call that never completed.
		/// </summary>
		private static UpdateBroker _broker;
		public event ErrorOccurredEventHandler ErrorOcurred;
		public event BeforeUpdateCheckEventHandler BeforeUpdateCheck;
		public event AfterUpdateCheckEventHandler AfterUpdateCheck;
		public event UpdateAvailableEventHandler UpdateAvailable;
		public event UpdateDownloadedEventHandler UpdateDownloaded;
		public event UpdateDownloadProgressEventHandler UpdateDownloadProgressChanged;
		public string ProductID { get; set; }
		public string CurrentVersion { get; set; }
		public Guid CustomerGUID { get; set; }
		public string CustomerName { get; set; }
		public StringFormat NotesFormat { get; set; }
		/// <summary>
		/// Seconds between checks; read only when the timer is first created.
		/// </summary>
		public int CheckInterval { get; set; }
		public string UpdateCheckURL { get; set; }
		public string LocalInstallDir { get; set; }
		public bool Enabled
		{
			get
			{
				return this._timer != null && this._timer.Enabled;
			}
			set
			{
				if (value != this.Enabled)
				{
					if (this._timer == null)
					{
						// Created lazily on first enable. The default 1800 seconds gives 1,800,000
						// ms, or 30 minutes. A later change to CheckInterval does not alter an
						// existing timer.
						this._timer = new System.Timers.Timer((double)(this.CheckInterval * 1000));
						this._timer.Elapsed += new ElapsedEventHandler(this._timer_Elapsed);
					}
					this._timer.Enabled = value;
				}
			}
		}
		public UpdateMonitor()
		{
			this.CheckInterval = 1800;
			this.NotesFormat = StringFormat.Rtf;
		}
		public Product GetAvailableUpdates(StringFormat notesFormat)
		{
			// Stored so later timer-driven checks request notes in the same format.
			this.NotesFormat = notesFormat;
			Product result;
			// A fresh broker is created per call and disposed by the using block once the
			// synchronous result arrives.
			using (UpdateBroker updateBroker = new UpdateBroker())
			{
				updateBroker.Url = this.UpdateCheckURL;
				result = new Product(updateBroker.GetAvailableUpdate_v2(this.CustomerGUID, this.ProductID, this.CurrentVersion, this.NotesFormat));
			}
			return result;
		}
		public void AssignCustomerVersion(string newVersion, bool defaultForAllCustomers)
		{
			using (UpdateBroker updateBroker = new UpdateBroker())
			{
				updateBroker.Url = this.UpdateCheckURL;
				updateBroker.AssignOrganizationVersion(this.CustomerGUID, this.ProductID, newVersion);
			}
		}
		public void GetAvailableUpdatesAsync(StringFormat notesFormat)
		{
			this.NotesFormat = notesFormat;
			bool cancel = false;
			// Handlers can set cancel to true to skip this check; no broker is created then.
			this.FireBeforeUpdateCheck(ref cancel);
			if (!cancel)
			{
				UpdateBroker broker = new UpdateBroker();
				broker.Url = this.UpdateCheckURL;
				broker.GetAvailableUpdate_v2Completed += new GetAvailableUpdate_v2CompletedEventHandler(this._broker_GetAvailableUpdateCompleted);
				// Recorded before the call starts, so a tick that fires while it is pending sees
				// it.
				UpdateMonitor._broker = broker;
				broker.GetAvailableUpdate_v2Async(this.CustomerGUID, this.ProductID, this.CurrentVersion, notesFormat);
			}
		}
		private void _timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Takes and clears the pending broker in one atomic step. A non-null value means the
			// previous check's completion handler never ran.
			UpdateBroker staleBroker = Interlocked.Exchange(ref UpdateMonitor._broker, null);
			if (staleBroker != null)
			{
				this.FireErrorOcurredEvent(new Exception("Last Call to AutoUpdate Server did not complete."), false);
				staleBroker.GetAvailableUpdate_v2Completed -= new GetAvailableUpdate_v2CompletedEventHandler(this._broker_GetAvailableUpdateCompleted);
				staleBroker.Dispose();
			}
			// A new check starts whether or not a stale call was found.
			this.GetAvailableUpdatesAsync(this.NotesFormat);
		}
		private void _broker_GetAvailableUpdateCompleted(object sender, GetAvailableUpdate_v2CompletedEventArgs e)
		{
			// The prior timer state is captured so the finally block can restore it after the
			// timer is paused below.
			bool timerWasEnabled = this._timer != null && this._timer.Enabled;
			try
			{
				UpdateBroker broker = (UpdateBroker)sender;
				broker.GetAvailableUpdate_v2Completed -= new GetAvailableUpdate_v2CompletedEventHandler(this._broker_GetAvailableUpdateCompleted);
				broker.Dispose();
				// Clears the shared slot only if it still holds this broker, so a newer check
				// started meanwhile is not forgotten.
				Interlocked.CompareExchange(ref UpdateMonitor._broker, null, broker);
				if (this._timer != null)
				{
					// Paused while result handlers run, so no tick starts another check in the
					// middle of processing.
					this._timer.Enabled = false;
				}
				if (e.Error == null)
				{
					Product product = new Product(e.Result);
					this.FireAfterUpdateCheck(product);
					// The two branches differ only in the required flag passed to UpdateAvailable.
					if (product.RequiredUpdateExistsForVersion(this.CurrentVersion))
					{
						this.FireUpdateAvailable(product, product.Updates[product.CurrentVersion], true);
					}
					else
					{
						this.FireUpdateAvailable(product, product.Updates[product.CurrentVersion], false);
					}
				}
				else
				{
					this.FireErrorOcurredEvent(e.Error, false);
				}
			}
			catch (Exception ex)
			{
				// Failures while building the Product or inside event handlers are reported here
				// instead of escaping the completion callback.
				this.FireErrorOcurredEvent(ex, false);
			}
			finally
			{
				if (this._timer != null)
				{
					// Runs even after an exception, returning the timer to the state it had on
					// entry.
					this._timer.Enabled = timerWasEnabled;
				}
			}
		}
		public bool InstallDownloaded(ProductUpdate update)
		{
			FileInfo fileInfo = new FileInfo(GetUpdateDownloadLocation(update));
			// Files of 1000 bytes or fewer count as not downloaded.
			return fileInfo.Exists && fileInfo.Length > 1000L;
		}
		public void DownloadUpdateAsync(ProductUpdate update, int timeout)
		{
			PerformBackgroundDownload(update, timeout);
		}
		private void PerformBackgroundDownload(ProductUpdate update, int timeoutSeconds)
		{
			// The update and timeout travel as an object array; BackgroundDownload_Start unpacks
			// them in the same order.
			Thread thread = new Thread(new ParameterizedThreadStart(BackgroundDownload_Start));
			thread.Name = "BackgroundDownload_Start";
			thread.Start(new object[] { update, timeoutSeconds });
		}
		private void BackgroundDownload_Start(object update)
		{
			object[] args = (object[])update;
			DownloadUpdate((ProductUpdate)args[0], (int)args[1], true);
		}
		private class TimeoutWebClient : WebClient
		{
			public int TimeoutSeconds { get; set; }
			protected override WebRequest GetWebRequest(Uri address)
			{
				WebRequest request = base.GetWebRequest(address);
				if (this.TimeoutSeconds > 0)
				{
					request.Timeout = this.TimeoutSeconds * 1000;
					HttpWebRequest httpRequest = request as HttpWebRequest;
					if (httpRequest != null)
					{
						httpRequest.ReadWriteTimeout = this.TimeoutSeconds * 1000;
					}
				}
				return request;
			}
		}
		public void DownloadUpdate(ProductUpdate update, int timeout)
		{
			DownloadUpdate(update, timeout, false);
		}
		private void DownloadUpdate(ProductUpdate update, int timeout, bool async)
		{
			// The local name is derived from the update URL by GetUpdateDownloadLocation.
			FileInfo finalFileInfo = new FileInfo(GetUpdateDownloadLocation(update));
			if (!finalFileInfo.Directory.Exists)
			{
				finalFileInfo.Directory.Create();
			}
			if (finalFileInfo.Exists)
			{
				// The old copy is removed before downloading, so it is gone even if the download
				// then fails.
				finalFileInfo.Delete();
			}
			// The temporary file sits in the same folder, named "tmp_" plus a second-resolution
			// timestamp and the millisecond count, so the final step is a move within one
			// directory.
			FileInfo tempFileInfo = new FileInfo(finalFileInfo.Directory.FullName + "\\tmp_" + DateTime.Now.ToString("yyyyMMddHHmmss_") + DateTime.Now.Millisecond.ToString());
			using (WebClient webClient = new TimeoutWebClient { TimeoutSeconds = timeout })
			{
				if (async)
				{
					Dictionary<string, object> downloadState = new Dictionary<string, object>();
					// Example: timeout 30 gives 30000 ms; a timeout of 0 or less gives Infinite,
					// and the watchdog never fires.
					int timeoutMs = timeout > 0 ? timeout * 1000 : Timeout.Infinite;
					downloadState.Add("TIMEOUT_MS", timeoutMs);
					// One-shot timer that cancels the download after timeoutMs with no progress;
					// each progress event resets it, so the limit measures inactivity, not total
					// time.
					downloadState.Add("WATCHDOG", new System.Threading.Timer(state => ((WebClient)state).CancelAsync(), webClient, timeoutMs, Timeout.Infinite));
					downloadState.Add("TMP_FILE", tempFileInfo);
					downloadState.Add("FINAL_FILE", finalFileInfo);
					downloadState.Add("UPDATE", update);
					webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.client_DownloadProgressChanged);
					webClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.client_DownloadFileCompleted);
					webClient.DownloadFileAsync(new Uri(update.UpdateFileURL), tempFileInfo.FullName, downloadState);
				}
				else
				{
					// The blocking path relies only on TimeoutWebClient's per-request timeouts.
					webClient.DownloadFile(update.UpdateFileURL, tempFileInfo.FullName);
					FinishDownload(tempFileInfo, finalFileInfo, update);
				}
			}
		}
		private void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			((System.Threading.Timer)((Dictionary<string, object>)e.UserState)["WATCHDOG"]).Dispose();
			// A watchdog cancellation ends here with Cancelled set and no error, so no event is
			// raised for it.
			if (!e.Cancelled && e.Error == null)
			{
				Dictionary<string, object> downloadState = (Dictionary<string, object>)e.UserState;
				FinishDownload((FileInfo)downloadState["TMP_FILE"], (FileInfo)downloadState["FINAL_FILE"], (ProductUpdate)downloadState["UPDATE"]);
			}
			else if (e.Error != null)
			{
				this.FireErrorOcurredEvent(e.Error, true);
			}
		}
		private void FinishDownload(FileInfo tmpFile, FileInfo finalFile, ProductUpdate update)
		{
			// A leftover file is deleted on a best-effort basis; File.Move throws if the
			// destination still exists.
			if (finalFile.Exists)
			{
				try
				{
					finalFile.Delete();
				}
				catch
				{
				}
			}
			File.Move(tmpFile.FullName, finalFile.FullName);
			this.FireUpdateDownloaded(update, finalFile.FullName);
		}
		private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			Dictionary<string, object> state = (Dictionary<string, object>)e.UserState;
			try
			{
				((System.Threading.Timer)state["WATCHDOG"]).Change((int)state["TIMEOUT_MS"], Timeout.Infinite);
			}
			catch (ObjectDisposedException)
			{
				// A late progress report can run after the download has completed.
			}
			if (this.UpdateDownloadProgressChanged != null)
			{
				this.UpdateDownloadProgressChanged(this, e.ProgressPercentage);
			}
		}
		public string GetUpdateDownloadLocation(ProductUpdate update)
		{
			// Takes the text after the last '/'. For example, a URL ending in "/files/setup.msi"
			// gives "setup.msi" under LocalInstallDir. With no slash, LastIndexOf returns -1 and
			// the whole string is used.
			int lastSlash = update.UpdateFileURL.LastIndexOf('/');
			string fileName = update.UpdateFileURL.Substring(lastSlash + 1);
			return Path.Combine(LocalInstallDir, fileName);
		}
		private void FireUpdateDownloaded(ProductUpdate update, string fileLocation)
		{
			// Each Fire helper does nothing when no handler is subscribed.
			if (this.UpdateDownloaded != null)
			{
				this.UpdateDownloaded(this, update, fileLocation);
			}
		}
		private void FireUpdateAvailable(Product product, ProductUpdate update, bool required)
		{
			if (this.UpdateAvailable != null)
			{
				this.UpdateAvailable(this, product, update, required);
			}
		}
		private void FireAfterUpdateCheck(Product product)
		{
			if (this.AfterUpdateCheck != null)
			{
				this.AfterUpdateCheck(this, product);
			}
		}
		private void FireBeforeUpdateCheck(ref bool cancel)
		{
			if (this.BeforeUpdateCheck != null)
			{
				this.BeforeUpdateCheck(this, ref cancel);
			}
		}
		public void FireErrorOcurredEvent(Exception ex, bool displayToUser)
		{
			if (this.ErrorOcurred != null)
			{
				this.ErrorOcurred(this, ex, displayToUser);
			}
		}
		public void Dispose()
		{
			// Stops and releases only the timer; an outstanding broker call or download continues.
			if (this._timer != null)
			{
				this._timer.Dispose();
				this._timer = null;
			}
		}
	}
}
