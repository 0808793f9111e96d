/*
 * Runs a delegate on a named background thread and waits for it up to a timeout. On timeout the
 * thread is aborted and a TimeoutException is thrown. StartAsync does the same wait on a
 * delegate-invoked worker, then reports the elapsed seconds, and any exception, to an end
 * delegate. The worker receives this TimeoutThread instance as its argument.
 */
using System;
using System.Linq;
using System.Threading;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
	public class TimeoutThread
	{

		#region Constructors

		public TimeoutThread(string newThreadName)
		{
			Name = newThreadName;
		}

		#endregion

		#region Properties


		public string Name { get; private set; }


		public Thread WorkerThread { get; private set; }

		#endregion

		#region Methods

		public void Start(ThreadStartDelegate startDel, int timeoutSeconds)
		{
			// ThreadStartDelegate must accept a single object argument; the worker is handed this
			// instance through thread.Start(this).
			ParameterizedThreadStart pts = new ParameterizedThreadStart(startDel.Invoke);
			Thread thread = new Thread(pts);
			thread.Name = Name;
			thread.IsBackground = true;
			this.WorkerThread = thread;
			thread.Start(this);
			// The timeout is converted to milliseconds, so 30 seconds waits 30000 ms. Abort and
			// the exception happen only if the thread is still alive after the wait.
			if (thread.Join(timeoutSeconds * 1000) == false)
			{
				if (thread.IsAlive)
				{
					thread.Abort();
					throw new System.TimeoutException("Thread '" + Name + "' timed out after " + timeoutSeconds.ToString() + " seconds.");
				}
			}
		}

		public void StartAsync(ThreadStartDelegate startDel, ThreadEndDelegate endDel, int timeoutSeconds)
		{
			StartThreadAsyncDelegate sda = new StartThreadAsyncDelegate(ThreadStartAsync);
			// Returns at once; the result is seen only through endDel.
			sda.BeginInvoke(startDel, endDel, timeoutSeconds, null, null);
		}

		private void ThreadStartAsync(ThreadStartDelegate startDel, ThreadEndDelegate endDel, int timeoutSeconds)
		{
			DateTime begin = DateTime.Now;
			try
			{
				Start(startDel, timeoutSeconds);
				if (endDel != null)
				{
					// Elapsed time is truncated to whole seconds, so a run of 2.9 s reports 2.
					endDel(this, (int)DateTime.Now.Subtract(begin).TotalSeconds, null);
				}
			}
			catch (Exception ex)
			{
				if (endDel != null)
				{
					endDel(this, (int)DateTime.Now.Subtract(begin).TotalSeconds, ex);
				}
			}
		}

		#endregion

	}

}
