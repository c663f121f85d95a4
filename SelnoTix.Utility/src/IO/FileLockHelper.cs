/*
 * Checks whether a file can be opened with a given access and sharing mode, and retries every 50
 * ms until the open succeeds or the timeout passes. Both public methods call Await. They differ
 * only in the mode they use and in whether a missing file counts as free. The file is closed again
 * at once, so a result only says that the file could be opened at that moment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SelnoTix.Utility.ASIoUtility.FileLockHelper
{
    public enum EFileLockStatus
    {
        FileUnlocked,
        FileLockFailure
    }

    public class FileLockResult
    {
        public FileLockResult(EFileLockStatus status, string message)
        {
            FileLockStatus = status;
            Message = message;
        }

        public EFileLockStatus FileLockStatus { get; }

        public string Message { get; }
    }

    public interface IFileLockHelper
    {
        FileLockResult AwaitFileReadUnlocked(string fileName, int timeoutMilliseconds);

        FileLockResult AwaitFileWriteUnlocked(string fileName, int timeoutMilliseconds);
    }

    /// <summary>
    /// Waits, up to the timeout, until no other process holds a file in a way that stops this
    /// one reading it (nobody writing) or writing it (nobody else has it open).
    /// </summary>
    public class FileLockHelper : IFileLockHelper
    {
        /// <summary>
        /// This is the pause between attempts, so a timeout can be overshot by up to this much plus
        /// the time of one open.
        /// </summary>
        private const int RetryMilliseconds = 50;

        /// <summary>A missing file cannot be read: that is a failure.</summary>
        public FileLockResult AwaitFileReadUnlocked(string fileName, int timeoutMilliseconds)
        {
            // FileShare.Read fails while another handle has the file open for writing, but it
            // succeeds alongside other readers.
            return Await(fileName, timeoutMilliseconds, false, FileAccess.Read, FileShare.Read);
        }

        /// <summary>A missing file is free to be written.</summary>
        public FileLockResult AwaitFileWriteUnlocked(string fileName, int timeoutMilliseconds)
        {
            // FileShare.None fails while any other handle is open on the file, whether that handle
            // reads or writes.
            return Await(fileName, timeoutMilliseconds, true, FileAccess.ReadWrite, FileShare.None);
        }

        private static FileLockResult Await(string fileName, int timeoutMilliseconds, bool missingIsFree, FileAccess access, FileShare share)
        {
            // File.Exists is also false for a null or malformed path, so such a name fails a read
            // wait and passes a write wait without opening anything.
            if (!File.Exists(fileName))
            {
                return missingIsFree
                    ? new FileLockResult(EFileLockStatus.FileUnlocked, null)
                    : new FileLockResult(EFileLockStatus.FileLockFailure, $"The file '{fileName}' was not found.");
            }
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    using (new FileStream(fileName, FileMode.Open, access, share))
                    {
                        return new FileLockResult(EFileLockStatus.FileUnlocked, null);
                    }
                }
                catch (IOException ex)
                {
                    // The timeout is checked only after a failed try, so a timeout of 0 still
                    // makes one attempt. A file deleted after the existence check throws
                    // FileNotFoundException, which is an IOException, so it is retried until the
                    // timeout.
                    if (watch.ElapsedMilliseconds >= timeoutMilliseconds)
                    {
                        return new FileLockResult(EFileLockStatus.FileLockFailure, $"The file '{fileName}' stayed locked for {timeoutMilliseconds} ms: {ex.Message}");
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Waiting does not change a missing permission, so this fails at once without
                    // retrying.
                    return new FileLockResult(EFileLockStatus.FileLockFailure, ex.Message);
                }
                Thread.Sleep(RetryMilliseconds);
            }
        }
    }
}
