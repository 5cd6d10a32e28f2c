/*
 * Tests the folder synchronizer through its ISyncFolder interface, using throwaway folder trees
 * under a temporary root that is unique to each test instance. Each test starts a job under a
 * fresh moniker and polls its status until the job finishes or reports an error. It then checks
 * the files on disk and the codes that acknowledge and cancel return. The manager instance and the
 * root folder are the only shared state. xUnit builds a new instance for every test, so Dispose
 * removes that test's root recursively.
 */
using System;
using System.IO;
using System.Threading;
using ElleLix.Visualization.Synchronization;
using Xunit;

namespace ElleLix.Tests.FolderSync
{
    public class FolderSyncMgrTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format, 32 hex digits without dashes, keeps parallel or leftover runs
        /// from sharing a root. The folder itself only appears once Write or a test creates it.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "SyncTest" + Guid.NewGuid().ToString("N"));
        private readonly ISyncFolder m_sync = new FolderSyncMgr();

        public FolderSyncMgrTests()
        {
            // This is set in the constructor, before any job is started, so every job in these
            // tests runs with this retry wait.
            m_sync.RetryWaitPeriod = 20;
        }

        public void Dispose()
        {
            // The check is needed because the parameter test never creates the root, and
            // Directory.Delete throws DirectoryNotFoundException on a missing folder.
            if (Directory.Exists(m_root))
            {
                Directory.Delete(m_root, true);
            }
        }

        private string Write(string relative, string text)
        {
            string path = Path.Combine(m_root, relative);
            // This creates every missing parent, so "Source/Sub/Deep/Beta.txt" yields Source, Sub
            // and Deep in one call.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Polls until the job is complete (it may still report idle just after the start).</summary>
        private ESyncOperationStatus WaitForCompletion(string moniker, out string message)
        {
            ESyncOperationStatus status;
            DateTime end = DateTime.Now.AddSeconds(20);
            // The loop sleeps before its first poll, so a status that still reads idle just after
            // the start is not taken as the result. After 20 seconds it returns whatever status it
            // saw last, and the caller's assertion then fails.
            do
            {
                Thread.Sleep(20);
                status = m_sync.GetSyncOperationStatus(moniker, out message);
            }
            while (status != ESyncOperationStatus.eSyncComplete && DateTime.Now < end);
            return status;
        }

        [Fact]
        public void MirrorsMixedCaseSourceIntoTargetThenAcknowledges()
        {
            string src = Path.Combine(m_root, "Source");
            string dst = Path.Combine(m_root, "Target");
            // The source mixes a nested tree, a .bmp file the test expects to be skipped and a
            // .log file matched by the exclusion list. The target holds a stale file, a stale
            // folder, an outdated Alpha.txt and Keep.LOG, which differs from "log" only in case.
            Write("Source/Alpha.txt", "alpha");
            Write("Source/Sub/Deep/Beta.txt", "beta");
            Write("Source/WinLogo.bmp", "skipped by rule");
            Write("Source/Trace.log", "skipped by list");
            Write("Target/Stale.txt", "stale");
            Write("Target/Alpha.txt", "old alpha");
            Write("Target/OldDir/x.txt", "x");
            Write("Target/Keep.LOG", "excluded, so kept");
            string moniker = "Job" + Guid.NewGuid().ToString("N");

            // The exclusion is given as "log" without a dot. The later asserts expect it to match
            // Keep.LOG as well, so the excluded target file survives the mirror.
            Assert.Equal(ESyncErrorCode.eNoError, m_sync.StartSyncOperation(moniker, src, dst, new[] { "log" }, out string message));
            string error;
            Assert.Equal(ESyncOperationStatus.eSyncComplete, WaitForCompletion(moniker, out error));

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dst, "Alpha.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dst, "Sub", "Deep", "Beta.txt")));
            Assert.False(File.Exists(Path.Combine(dst, "Stale.txt")));
            Assert.False(Directory.Exists(Path.Combine(dst, "OldDir")));
            Assert.True(File.Exists(Path.Combine(dst, "Keep.LOG")));
            Assert.False(File.Exists(Path.Combine(dst, "WinLogo.bmp")));
            Assert.False(File.Exists(Path.Combine(dst, "Trace.log")));
            // A completed job is expected to leave no folder named after its moniker in the temp
            // path.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), moniker)));

            // A finished job must be acknowledged before it can run again; the moniker ignores case.
            Assert.Equal(ESyncErrorCode.eSyncTransferNotCompleted, m_sync.StartSyncOperation(moniker.ToLower(), src, dst, null, out message));
            Assert.Equal(ESyncErrorCode.eNoError, m_sync.AcknowledgeSyncCompletion(moniker, out message));
            // A second acknowledge finds no started job under this moniker and must say why in the
            // message.
            Assert.Equal(ESyncErrorCode.eSyncOperationNotStarted, m_sync.AcknowledgeSyncCompletion(moniker, out message));
            Assert.False(string.IsNullOrEmpty(message));
        }

        [Fact]
        public void ReportsRetryErrorWhilePollingAndCancels()
        {
            string moniker = "Job" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(m_root);
            // A missing source makes the diff retry, reporting the error while it is polled.
            Assert.Equal(ESyncErrorCode.eNoError,
                m_sync.StartSyncOperation(moniker, Path.Combine(m_root, "Missing"), Path.Combine(m_root, "Target"), null, out string message));
            string error = "";
            ESyncOperationStatus status = ESyncOperationStatus.eSyncIdle;
            DateTime end = DateTime.Now.AddSeconds(20);
            while (error == "" && DateTime.Now < end)
            {
                Thread.Sleep(20);
                status = m_sync.GetSyncOperationStatus(moniker, out error);
            }
            Assert.Equal(ESyncOperationStatus.eSyncTransferring, status);
            Assert.Contains("Missing", error);
            Assert.Equal(ESyncErrorCode.eSyncTransferNotCompleted, m_sync.AcknowledgeSyncCompletion(moniker, out message));

            Assert.Equal(ESyncErrorCode.eNoError, m_sync.CancelSyncOperation(moniker, out message));
            Assert.Equal(ESyncOperationStatus.eSyncIdle, m_sync.GetSyncOperationStatus(moniker, out message));
            Assert.Equal(ESyncErrorCode.eSyncOperationNotStarted, m_sync.CancelSyncOperation(moniker, out message));
            Assert.False(Directory.Exists(Path.Combine(m_root, "Target")));
        }

        [Fact]
        public void RejectsInvalidParameters()
        {
            string message;
            Assert.Equal(ESyncErrorCode.eSyncOperationInvalidParams, m_sync.StartSyncOperation("m", "/tmp/Same", "/TMP/same", null, out message));
            Assert.False(string.IsNullOrEmpty(message));
            Assert.Equal(ESyncErrorCode.eSyncOperationInvalidParams, m_sync.StartSyncOperation("", "/a", "/b", null, out message));
            Assert.Equal(ESyncOperationStatus.eSyncUndefined, m_sync.GetSyncOperationStatus(null, out message));
            Assert.Equal(ESyncErrorCode.eSyncOperationInvalidParams, m_sync.CancelSyncOperation(null, out message));
        }
    }
}
