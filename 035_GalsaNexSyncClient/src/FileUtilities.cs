/*
 * Opens files while tolerating sharing locks, and tells a lock apart from other IO failures by the
 * HRESULT carried in the IOException. The single-attempt TryOpen rethrows any IOException that is
 * not a lock and returns false when the file is locked. The timed overload keeps calling it until
 * the deadline passes. IsFileLocked probes separately by opening and closing the file, and it
 * retries once a second.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GalsaNex.Sync.Client {
    public class FileUtilities {
        const uint HR_FILE_LOCKED = 0x80070020;
        const uint HR_PORTION_OF_FILE_LOCKED = 0x80070021;
        public static bool TryOpen(string path, System.IO.FileMode fileMode, System.IO.FileAccess fileAccess, System.IO.FileShare fileShare, TimeSpan timeout, out System.IO.Stream stream) {
            // Attempts follow one another with no pause between them. A zero or negative timeout
            // makes no attempt and returns false with a null stream.
            var waitUntil = DateTime.Now + timeout;
            while (DateTime.Now < waitUntil) {
                if (TryOpen(path, fileMode, fileAccess, fileShare, out stream)) return true;
            }
            stream = null;
            return false;
        }

        public static bool TryOpen(string path, System.IO.FileMode fileMode, System.IO.FileAccess fileAccess, System.IO.FileShare fileShare, out System.IO.Stream stream) {
            try {
                stream = System.IO.File.Open(path, fileMode, fileAccess, fileShare);
                return true;
            } catch (System.IO.IOException ex) {
                // Errors that are not locks, such as a missing file or denied access, propagate to
                // the caller instead of turning into false.
                if (!FileIsLocked(ex)) throw;
                stream = null;
                return false;
            }
        }

        private static bool FileIsLocked(System.IO.IOException ioException) {
            // The value is cast to uint so it compares directly against the unsigned constants,
            // whose high bit is set.
            var errorCode = (uint)Marshal.GetHRForException(ioException);
            return errorCode == HR_FILE_LOCKED || errorCode == HR_PORTION_OF_FILE_LOCKED;
        }

        public static bool IsFileLocked(string filePath, int secondsToWait) {
            bool isLocked = true;
            int i = 0;

            // When secondsToWait is 0, the loop has no attempt limit and no sleep, and it runs
            // until the file opens or an error other than a lock occurs. With 3 it makes up to
            // three attempts, sleeping one second after each failure.
            while (isLocked && ((i < secondsToWait) || (secondsToWait == 0))) {
                try {
                    using (System.IO.File.Open(filePath, System.IO.FileMode.Open)) { }
                    return false;
                } catch (System.IO.IOException e) {
                    // Only the low 16 bits are compared, and 32 and 33 are the low words of the
                    // two constants above.
                    var errorCode = Marshal.GetHRForException(e) & 0xFFFF;
                    isLocked = errorCode == 32 || errorCode == 33;
                    i++;

                    if (secondsToWait != 0)
                        Thread.Sleep(1000);
                }
            }
            // Also returns false when the last failure was an IOException other than a lock.
            return isLocked;
        }
    }
}
