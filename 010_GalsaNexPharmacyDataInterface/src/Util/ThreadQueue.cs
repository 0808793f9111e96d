/*
 * Runs named work items, each on its own dedicated thread, at most MaxThreads at a time, in the
 * order they were queued. QueueThread adds an item, starts whatever fits, and starts a 3-second
 * housekeeping timer. That timer calls Cleanup to drop finished threads, abort those running
 * longer than TimeoutMinutes and start waiting items. List changes in QueueThread, Cleanup and
 * Clear happen under _threadLockObj. WaitForExit drains the queue for shutdown, and Clear can
 * abort running work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Collections.Concurrent;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
  public class ThreadQueue : IDisposable
  {
    private System.Timers.Timer _checkTimer;
    /// <summary>
    /// The counter is static, so numbering is shared by every queue. It is incremented before use,
    /// which makes the first thread QUEUE_0002.
    /// </summary>
    private static int _threadId = 1;

    private class ThreadQueueItem
    {
      public string Name;
      public ParameterizedThreadStart ThreadStartDelegate;
      /// <summary>
      /// Thread stays null until the item is started, which is how queued and running items are
      /// told apart.
      /// </summary>
      public Thread Thread = null;
      public object ParamValue;
      public DateTime? StartDateTime = null;
    }


    private object _threadLockObj = new object();
    private List<ThreadQueueItem> _allThreads = new List<ThreadQueueItem>();


    public ThreadQueue(int maxConcurrent, int timeoutMinutes)
    {
      MaxThreads = maxConcurrent;
      TimeoutMinutes = timeoutMinutes;
    }

    public int MaxThreads { get; set; }
    public int TimeoutMinutes { get; set; }

    // performs maintenance to ensure threads are terminated correctly
    public void Cleanup()
    {
      lock (_threadLockObj)
      {
        RemoveCompletedThreads(false);
        StartNextThreads();
      }
    }

    public void WaitForExit(int waitSeconds)
    {
      DateTime maxWaitTime = System.DateTime.Now.AddSeconds(waitSeconds);
      if (_checkTimer != null)
      {
        _checkTimer.Stop();
      }

      // always work backwards to remove queued threads that were never started
      lock (_threadLockObj)
      {
        // Walking backwards lets RemoveAt run without shifting entries not yet visited.
        for (int i = _allThreads.Count - 1; i >= 0; i--)
        {
          if (_allThreads[i].Thread == null)
          {
            _allThreads.RemoveAt(i);
          }
        }
      }


      // if there are threads that will never exist from the queue, the loop would never end, so this is forced somewhat
      while (_allThreads.Count > 0)
      {
        // Loops until every started thread is gone. Once waitSeconds have passed, each pass aborts
        // and removes all remaining started threads, which empties the list.
        RemoveCompletedThreads(false);

        if (DateTime.Now > maxWaitTime)
        {
          RemoveCompletedThreads(true);
        }
      }

    }

    // performs cleanup
    private void RemoveCompletedThreads(bool abortAll)
    {

      lock (_threadLockObj)
      {
        for (int i = _allThreads.Count - 1; i >= 0; i--)
        {
          Thread thr = _allThreads[i].Thread;
          ThreadQueueItem cur = _allThreads[i];
          // Unstarted items are left alone and finished ones are removed. Live ones are aborted
          // and removed when abortAll is set or when they have run longer than TimeoutMinutes, for
          // example 31 minutes against a limit of 30.
          if (thr != null)
          {
            if (!thr.IsAlive)
            {
              Trace.WriteLine("Thread Completed: " + cur.Name);
              _allThreads.RemoveAt(i);
            }
            else if ((_allThreads[i].StartDateTime.HasValue && DateTime.Now.Subtract(_allThreads[i].StartDateTime.Value).TotalMinutes > TimeoutMinutes) || abortAll)
            {
              thr.Abort();

              _allThreads.RemoveAt(i);
            }

          }

        }
      }
    }

    private bool Exists(string name)
    {
      foreach (ThreadQueueItem i in _allThreads)
      {
        if (i.Name == name)
        {
          return true;
        }
      }
      return false;
    }
    private int RunningThreads
    {
      get
      {
        // Counts only items that were started and whose thread is still alive; finished items
        // still in the list are not counted.
        int cnt = 0;
        foreach (ThreadQueueItem i in _allThreads)
        {
          if (i.StartDateTime.HasValue)
          {
            if (i.StartDateTime != null)
            {
              if (i.Thread != null)
              {
                if (i.Thread.IsAlive)
                {
                  cnt++;
                }
              }
            }
          }
        }
        return cnt;
      }
    }
    /// <summary>
    /// Aborts all Currently running threads
    /// </summary>
    public void Clear(bool abortExisting)
    {
      // With abortExisting false this only drops finished threads; with true it also aborts every
      // started one. Queued items that never started remain in both cases.
      lock (_threadLockObj)
      {
        RemoveCompletedThreads(abortExisting);
      }
    }

    public void QueueThread(string name, object paramValue, ParameterizedThreadStart threadStart, bool ignoreIfExists)
    {
      lock (_threadLockObj)
      {
        // The item is added when ignoreIfExists is true or when no item with that name is already
        // listed, whether queued or running.
        if (ignoreIfExists || !Exists(name))
        {
          ThreadQueueItem newItem = new ThreadQueueItem();
          newItem.Name = name;
          newItem.ParamValue = paramValue;
          newItem.ThreadStartDelegate = threadStart;
          _allThreads.Add(newItem);
          Trace.WriteLine("Thread Queued: " + name);
        }

        RemoveCompletedThreads(false);
        StartNextThreads();

        // start the housekeeping timer if its not running
        if (_checkTimer == null)
        {
          // The timer is created once per queue, on the first QueueThread call.
          _checkTimer = new System.Timers.Timer(3000);
          _checkTimer.Elapsed += _checkTimer_Elapsed;
          _checkTimer.Start();
        }



      }
    }

    private void _checkTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      try
      {
        // Stopping the timer during the handler keeps Cleanup calls from overlapping; finally
        // restarts it unless Dispose has nulled it.
        _checkTimer.Stop();
        Cleanup();
      }
      catch (System.Exception)
      {
        // suppress error
      }
      finally
      {
        if (_checkTimer != null)
        {
          _checkTimer.Start();
        }
      }
    }
    private void StartNextThreads()
    {
      // Each pass starts the first unstarted item in list order. For example, with MaxThreads 2
      // and five queued, two start now and the rest wait for a later Cleanup or QueueThread.
      while (RunningThreads < MaxThreads && _allThreads.Count > 0)
      {
        bool threadFound = false;
        for (int i = 0; i < _allThreads.Count; i++)
        {

          ThreadQueueItem cur = _allThreads[i];
          if (cur.Thread == null)
          {
            Thread newThread = new Thread(cur.ThreadStartDelegate);
            cur.StartDateTime = DateTime.Now;
            cur.Thread = newThread;
            _threadId++;
            newThread.Name = "QUEUE_" + _threadId.ToString("0000");
            newThread.Start(cur.ParamValue);
            threadFound = true;
            Trace.WriteLine("Thread Started: " + cur.Name);
            break;
          }
        }
        if (!threadFound)
        {
          break;
        }
      }
    }

    public void Dispose()
    {
      if (_checkTimer != null)
      {
        _checkTimer.Stop();
        _checkTimer.Dispose();
        _checkTimer = null;
      }
      _allThreads = null;
    }

  }

}
