/*
 * Grants cooperative exclusive sections keyed by facility id. Callers poll CanProceed until it
 * returns true, do their work, then call ReleaseLock from the same thread. Entries sit in request
 * order in one list, and a request waits while any earlier live entry from another thread shares
 * its facility or either entry is global. Requests that wait too long throw, and holders stuck
 * past a second limit have their thread aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  class ThreadLockManager
  {
    private List<ThreadLock> _allLocks = new List<ThreadLock>();
    /// <summary>
    /// The entry is looked up by calling thread, not by name, so repeat polls reuse the first entry
    /// and its original RequestTime; a different name from the same thread is ignored until
    /// release.
    /// </summary>
    public bool CanProceed(string name, int timeoutSeconds, int killExistingTimeoutMinutes)
    {
      lock (_allLocks)
      {
        // Entries of dead threads are purged first, so a holder that exited without ReleaseLock
        // stops blocking others.
        Cleanup();
        ThreadLock cur = GetLock(Thread.CurrentThread, name, true);
        ThreadLock blocking = GetBlockingThread(cur);
        if (blocking == null)
        {
          cur.Start();
          return true;
        }

        // see if we should abort thread existing thread as its been stuck
        if (blocking.IsActive)
        {
          // RequestTime is when the holder first asked, not when it started. With
          // killExistingTimeoutMinutes 5, a holder that first polled at 09:00 is aborted on the
          // first waiting poll after 09:05.
          if (blocking.RequestTime.AddMinutes(killExistingTimeoutMinutes) < DateTime.Now)
          {
            string abortFrank = "Aborting Lock after " + killExistingTimeoutMinutes + " minutes - Currently locked by thread " + (blocking.ProcessingThread.Name ?? blocking.ProcessingThread.ManagedThreadId.ToString());
            abortFrank += $" Lock started at '{blocking.StartTime}' IsGlobalLock={blocking.IsGlobalLock}";
            abortFrank += " FacilityId holding lock = " + blocking.FacilityId;
            ActivityLog.Trace(0, abortFrank);
            blocking.ProcessingThread.Abort();
          }
        }

        // see if we are past the timeout time limit, if so, somebody is hogging the lock, so throw an exception
        if (cur.RequestTime.AddSeconds(timeoutSeconds) < DateTime.Now)
        {
          string msg = "Timed out waiting for Exclusive Processing Lock.  Currently locked by thread " + (blocking.ProcessingThread.Name ?? blocking.ProcessingThread.ManagedThreadId.ToString());
          msg += $" Lock started at '{blocking.StartTime}' IsGlobalLock={blocking.IsGlobalLock}";
          msg += " FacilityId holding lock = " + blocking.FacilityId;
          #pragma warning disable 618
          throw new TimeoutException(msg);
          #pragma warning restore 618

        }
        return false;
      }

    }

    private ThreadLock GetLock(Thread requestingThread, string facilId, bool createIfMissing)
    {
      lock (_allLocks)
      {
        var found = _allLocks.FirstOrDefault(t => t.ProcessingThread == requestingThread);
        if (found != null) return found;
        if (createIfMissing)
        {
          ThreadLock newLock = new ThreadLock(facilId);
          _allLocks.Add(newLock);
          return newLock;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Only entries ahead in the list are checked, so of two same-facility requests the first
    /// proceeds and the later one waits. Entries of the current thread never block it.
    /// </summary>
    private ThreadLock GetBlockingThread(ThreadLock thisLock)
    {
      int myIdx = _allLocks.IndexOf(thisLock);
      for (int i = 0; i < myIdx; i++)
      {
        if (_allLocks[i].IsBlocking(thisLock) && _allLocks[i].ProcessingThread != Thread.CurrentThread)
        {
          return _allLocks[i];
        }
      }
      return null;
    }

    private void Cleanup()
    {
      lock (_allLocks)
      {
        for (int i = _allLocks.Count - 1; i >= 0; i--)
        {
          if (!_allLocks[i].IsActive)
          {
            _allLocks.RemoveAt(i);
          }
        }
      }
    }

    /// <summary>
    /// Only the calling thread's entry is removed; a thread with no entry changes nothing.
    /// </summary>
    public void ReleaseLock()
    {
      lock (_allLocks)
      {
        ThreadLock cur = GetLock(Thread.CurrentThread, "", false);
        if (cur != null)
        {
          _allLocks.Remove(cur);
        }
      }
    }
  }

  class ThreadLock
  {
    public ThreadLock(string facilId)
    {
      this.FacilityId = facilId;
      this.ProcessingThread = Thread.CurrentThread;
      RequestTime = DateTime.Now;
    }

    public string FacilityId { get; private set; }

    public DateTime? StartTime { get; private set; }

    public DateTime RequestTime { get; private set; }

    public Thread ProcessingThread { get; private set; }

    public void Start()
    {
      StartTime = DateTime.Now;
    }

    public bool IsStarted => StartTime.HasValue;

    public bool IsActive => ProcessingThread != null && ProcessingThread.IsAlive;

    /// <summary>
    /// A "*" or empty id is global and blocks, or is blocked by, every other entry. Otherwise ids
    /// match case-insensitively, so "12" and "12" block each other while "12" and "7" do not.
    /// </summary>
    public bool IsGlobalLock => FacilityId == "*" || String.IsNullOrEmpty(FacilityId);

    public bool IsBlocking(ThreadLock otherLock)
    {
      // see if any global lock is considered blocking
      if (otherLock.IsGlobalLock || IsGlobalLock)
      {
        return true;
      }
      else
      {
        return otherLock.FacilityId.Equals(this.FacilityId, StringComparison.InvariantCultureIgnoreCase);
      }
    }
  }
}
