using System;
using System.Collections.Generic;
using System.Threading;

namespace DortaRex.GalsaNex.Core.Util
{
    /// <summary>
    /// A lock by name shared by every process of the machine (a named mutex), so two programs do
    /// not run the same job at once.
    /// </summary>
    public static class CrossApplicationLock
    {
        private static readonly Dictionary<string, Mutex> _held = new Dictionary<string, Mutex>();

        /// <summary>
        /// Waits up to timeoutSeconds for the lock; returns false when it stays taken. With
        /// machineWide the lock is seen across user sessions too.
        /// </summary>
        public static bool GetLock(string name, int timeoutSeconds, bool machineWide)
        {
            var mutex = new Mutex(false, (machineWide ? @"Global\" : @"Local\") + name);
            bool taken;
            try
            {
                taken = mutex.WaitOne(TimeSpan.FromSeconds(timeoutSeconds));
            }
            catch (AbandonedMutexException)
            {
                taken = true;
            }
            if (!taken)
            {
                mutex.Dispose();
                return false;
            }
            lock (_held) _held[name] = mutex;
            return true;
        }

        public static void ReleaseLock(string name)
        {
            Mutex mutex;
            lock (_held)
            {
                if (!_held.TryGetValue(name, out mutex)) return;
                _held.Remove(name);
            }
            mutex.ReleaseMutex();
            mutex.Dispose();
        }
    }
}
