/*
 * Runs offline database synchronization through a SyncManager and passes its progress, log and
 * error events on. Each Synchronize call builds a new manager with handlers attached and runs
 * Sync. Its finally block then fills SyncResults from the manager's Statistics, fires the
 * completion event and clears _sync, so CancelSync only reaches a run in progress. The
 * connectivity check always builds its own manager without handlers. Repair and reinitialize use
 * the current manager if there is one, and otherwise build the same kind of handler-less manager.
 * Setting DbFileName rebuilds the manager.
 */
using System;
using System.Diagnostics;
using System.Threading;
using GalsaNex.Sync.Client;
using GalsaNex.Sync.Core;

namespace DortaRex.GalsaNex.Core.Offline.Sync
{
	/// <summary>
	/// This provider synchronizes the offline database through a SyncManager instance.
	/// It inherits from <see cref="BaseSyncProvider">BaseSyncProvider</see>.
	/// </summary>
	internal class MedSyncProvider : BaseSyncProvider
	{
		private SyncManager _sync;
		public event MedSyncExceptionHandler OnMedSyncException;

		/// <summary>Specifies the current SLSB Synchronization URL</summary>
		public string SyncURL { get; set; }
		/// <summary>Specifies the current Synchronization URL for RESTful calls</summary>
		public string SyncRESTfulUrl { get; set; }
		/// <summary>Specifies the current Synchronization User name</summary>
		public string SyncUserName { get; set; }
		/// <summary>Specifies the current Synchronization authorization token</summary>
		public string SyncAuth { get; set; }
		/// <summary>Specifies the current Synchronization partition guid</summary>
		public Guid PartitionGuid { get; set; }
		/// <summary>Specifies the current session guid</summary>
		public Guid SessionGuid { get; set; }

		public override string DbFileName
		{
			get
			{
				return base.DbFileName;
			}
			set
			{
				base.DbFileName = value;
				// The manager is rebuilt after the base setter runs, so it is constructed after
				// the file name has changed.
				_sync = null;
				_sync = this.GetSyncManager();
			}
		}

		internal MedSyncProvider(string dbName, string pwd, Guid orgGuid,string url, string username, string auth, Guid sessionGuid, string urlRestFul = "") : base(dbName, pwd)
		{
			PartitionGuid = orgGuid;
			SyncAuth = auth;
			// A non-empty RESTful URL wins. For example, url "A" with urlRestFul "" gives SyncURL
			// "A", while a set urlRestFul becomes both SyncURL and SyncRESTfulUrl.
			SyncURL = string.IsNullOrEmpty(urlRestFul) ? url : urlRestFul;
			SyncUserName = username;
			SyncRESTfulUrl = urlRestFul;
			this.SessionGuid = sessionGuid;
		}

		/// <summary>
		/// With hookUpEvents false, the manager's updates, logs and exceptions reach no handler of
		/// this provider.
		/// </summary>
		private SyncManager GetSyncManager(bool hookUpEvents=true)
		{
			SyncManager syncManager = new SyncManager(SyncURL, ConnectionString, new Version(AppConfig.GetAppVersion()), PartitionGuid, SyncUserName, SyncAuth, AppConfig.SyncDebugMode, false) { SerializationType = SerializationType.CustomTextMobilePackager, SessionGuid = SessionGuid };
			if (hookUpEvents)
			{
				syncManager.SyncUpdate += _sync_SyncUpdate;
				syncManager.Log += _sync_Log;
				syncManager.MedSyncException += _sync_MedSyncException;
			}
			return syncManager;
		}

		private void _sync_MedSyncException(object sender, MedSyncExceptionArgs e)
		{
			if (e.Error != null)
				Trace.WriteLine(e.Error.Message);

			if (OnMedSyncException != null) OnMedSyncException(sender, e);
		}

		private void _sync_Log(LogEventArgs msg)
		{
			Trace.WriteLine(msg.Message);
		}

		private void _sync_SyncUpdate(int upd, string report)
		{
			Trace.WriteLine(report);
			// Passes the same report text on as a status update for the provider's listeners.
			FireSyncStatusUpdate(report);
		}

		internal override string DiagnosticConnectivityCheck()
		{
			return this.GetSyncManager(false).GetServerConnectivityStatus();
		}

		internal override void SyncAsync()
		{
			Thread syncThread = new Thread(Synchronize);
			// A background thread does not keep the process alive when the application exits.
			syncThread.IsBackground = true;
			syncThread.Start();
		}

		internal override void Synchronize()
		{
			SyncResults results = new SyncResults();
			try
			{
				results.UploadCount = 0;
				results.DownloadCount = 0;

			// A new manager for each run gives each run its own Statistics.
			_sync= GetSyncManager(true);
				this._sync.Sync();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("ERROR: MedSyncProvider.Synchronize(): " + ex.Message);

				results.Exception = ex;

				// The event needs a manager because its Knowledge and Statistics go into the
				// arguments.
				if (OnMedSyncException != null && _sync != null)
					OnMedSyncException(this, new MedSyncExceptionArgs(_sync.Knowledge, _sync.Statistics, ex));
			}
			finally
			{
				try
				{
					if (_sync != null && _sync.Statistics != null)
					{
						results.DownloadCount = this._sync.Statistics.GetDownloadTotal();
						// A non-empty Statistics.Error replaces any exception caught above in the
						// reported results.
						if (!string.IsNullOrEmpty(_sync.Statistics.Error))
							results.Exception = new RalteNixException(_sync.Statistics.Error);

					}

					this.FireSyncCompleteEvent(results);

					Trace.WriteLine(_sync != null && _sync.Statistics != null ? _sync.Statistics.GetSummary() : "_sync.Statistics is null");
                    // After this, CancelSync does nothing, and repair or reinitialize build a
                    // handler-less manager.
                    _sync = null;
                }
				catch (Exception ex)
				{
					// Reporting errors are only traced, so they never leave the sync thread as
					// unhandled exceptions.
					Trace.WriteLine("MedSyncProvider.Synchronize(): " + ex.Message);

                }
			}
		}

		internal override void CancelSync()
		{
			// A local copy keeps a concurrent Synchronize that clears _sync from causing a null
			// dereference between the check and the call.
			SyncManager sync = this._sync;
			if (sync != null)
				sync.DoCancel();
		}

		internal override bool RepairDatabase()
		{
			if (this._sync == null) {
			// With no run in progress, a handler-less manager performs the repair.
			return GetSyncManager(false).RepairDataBase();
			}
			return this._sync.RepairDataBase();
		}

		internal override void Reinitialize()
		{
			if (this._sync == null)
			{
				 GetSyncManager(false).Reinitialize();
				return;
			}
			this._sync.Reinitialize();
		}
	}
}
