/*
 * Runs the view application runtime object in a RuntimeEngine built from inline object XML, with
 * its share and local folders under a new temporary root. The constructor points the framework
 * RootPath registry value at that root and starts the engine. Dispose stops the engine, restores
 * or removes that value and deletes the root. Tests drive the object by writing attributes and
 * calling Scan, then check files, profile-file entries and attribute values. ScanUntil repeats
 * scans for up to twenty seconds where the object's work spans several scans.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Archestra.Visualization.InTouchViewAppRuntimePrimitive;
using ArchestrA.Engine;
using Ellelix.Visualization.InTouchViewAppRuntimePrimitive;
using ElleLix.Core;
using Microsoft.Win32;
using ViewCommonRuntimeLib;
using Xunit;

namespace ElleLix.Tests.InTouchViewApp
{
    /// <summary>The view application object run by the engine stand-in on folders the test makes:
    /// the share is a local folder, the local copy goes under the framework's RootPath.</summary>
    [Collection("ViewEngineRegistry")]
    public class InTouchViewAppRuntimeTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance gives every run its own temporary root, so folders
        /// from different runs do not collide.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "ViewApp" + Guid.NewGuid().ToString("N"));
        private readonly string share;
        private readonly string local;
        /// <summary>
        /// Calls the runtime type's non-public static AppListPath through reflection, so the test
        /// reads the same list file the object writes. Backslashes are replaced with the platform
        /// separator.
        /// </summary>
        private readonly string appList = ((string)typeof(aaInTouchViewAppRuntime).GetMethod("AppListPath", BindingFlags.NonPublic | BindingFlags.Static)
            .Invoke(null, null)).Replace('\\', Path.DirectorySeparatorChar);
        private readonly RuntimeEngine engine;
        /// <summary>
        /// Holds the RootPath value found before the test, or null if there was none, so Dispose
        /// can put the machine back as it was.
        /// </summary>
        private readonly object rootPath;

        public InTouchViewAppRuntimeTests()
        {
            share = Path.Combine(root, "Share", "ViewApp_001");
            // The local copy is expected at RootPath\ViewApps\<tag name>, and the first test
            // checks that the object reports this path as LocalFolder.
            local = Path.Combine(root, "Framework", "ViewApps", "ViewApp_001");
            Directory.CreateDirectory(share);
            // The app list's folder is created before the engine starts, because the object's
            // local folder is already in the list right after construction.
            Directory.CreateDirectory(Path.GetDirectoryName(appList));
            using (RegistryKey framework = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Archestra\Framework"))
            {
                // GetValue returns null when there is no RootPath value, and Dispose takes null to
                // mean the whole key should be removed.
                rootPath = framework.GetValue("RootPath");
                framework.SetValue("RootPath", Path.Combine(root, "Framework"));
            }
            // Attribute ids repeat across primitives (105, for example, appears both on the object
            // and under primitive 2), so each attribute is identified by its primitive and id
            // together. The two reference elements supply the transfer-completed target and the
            // platform's tag name.
            string xml =
                "<object tagname='ViewApp_001' primitive='100'>" +
                "<attribute id='100' name='GRSharePath' type='String'>" + share + "</attribute>" +
                "<attribute id='101' name='LocalFolder' type='String' />" +
                "<attribute id='102' name='SyncInProgress' type='Boolean'>false</attribute>" +
                "<attribute id='104' name='UndeployNotify' type='String' />" +
                "<attribute id='105' name='StartSynchronization' type='Boolean'>false</attribute>" +
                "<attribute id='106' name='SyncStatusMessage' type='String' />" +
                "<attribute primitive='2' id='105' name='ScanState' type='Integer'>1</attribute>" +
                "<attribute primitive='2' id='106' name='SecurityGroup' type='String'>Default</attribute>" +
                "<attribute primitive='101' id='104' name='Proxy.ConnectionStatus' type='Integer'>0</attribute>" +
                "<attribute primitive='101' id='108' name='Proxy.Reconnect' type='Boolean'>false</attribute>" +
                "<reference name='GR.FileTransferCompleted' type='String' />" +
                "<reference name='MyPlatform.Tagname' type='String'>Platform_001</reference>" +
                "</object>";
            engine = new RuntimeEngine(typeof(aaInTouchViewAppRuntime), EngineStore.Parse(xml));
            engine.Start();
        }

        public void Dispose()
        {
            // The engine is stopped first, so the object no longer scans while its registry value
            // and folders are taken away.
            engine.Stop();
            // A framework key with no RootPath stops the object's startup: put back what was there.
            if (rootPath == null)
            {
                // With no earlier value, the whole framework key is deleted; passing false means
                // no exception is thrown if the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Archestra\Framework", false);
            }
            else
            {
                using (RegistryKey framework = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Archestra\Framework"))
                {
                    framework.SetValue("RootPath", rootPath);
                }
            }
            if (Directory.Exists(root))
            {
                // A recursive delete removes both the share tree and the local tree under the
                // root.
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// Looks the name up as an attribute first, and if Find returns null, resolves it as a
        /// reference, which is how GR.FileTransferCompleted and MyPlatform.Tagname are read. The
        /// value comes back as a string, so booleans are compared as "True" and "False".
        /// </summary>
        private string Value(string name) => engine.Store.Get(engine.Store.Find(name) ?? engine.Store.Resolve(name, null)).GetString();

        private static string Profile(string section, string key, string file)
        {
            var text = new StringBuilder(1000);
            // GetPrivateProfileString fills a 1000-character buffer and falls back to the empty
            // default when the key or the file is missing.
            WindowsApi.PrivateProfile.GetPrivateProfileString(section, key, "", text, 1000, file);
            return text.ToString();
        }

        private bool InAppList()
        {
            // An empty AppCount becomes "0" through PadLeft(1, '0'), so int.Parse reads 0 instead
            // of failing: "" becomes "0", while "3" stays "3".
            int count = int.Parse(Profile("InTouch", "AppCount", appList).PadLeft(1, '0'));
            for (int i = 0; i < count; i++)
            {
                // Keys run App00000, App00001 and so on, using a five-digit index, and an entry
                // matches only if it equals the local path exactly.
                if (Profile("InTouch", "App" + i.ToString("D5"), appList) == local)
                {
                    return true;
                }
            }
            return false;
        }

        private void ScanUntil(Func<bool> condition)
        {
            // The condition is checked before each scan, so a condition that is already true costs
            // no scan. The assert fails the test once 20 seconds have passed.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                engine.Scan();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void StartSynchronizationCopiesTheShareMarksTheChangeAndReportsTheTransfer()
        {
            // The share gets a window file, a profile file and two files of other kinds; the
            // assertions below expect only the first two in the local copy.
            File.WriteAllText(Path.Combine(share, "Window1.win"), "window");
            File.WriteAllText(Path.Combine(share, "intouch.ini"), "[InTouch]\nAppName=Mixer\n");
            File.WriteAllText(Path.Combine(share, "retentiv.x"), "retentive");
            File.WriteAllText(Path.Combine(share, "alarms.log"), "log");
            Assert.Equal(local, Value("LocalFolder"));
            Assert.True(InAppList());

            // The security-test flag matters here: the end of this test shows that the same write
            // without the flag starts nothing.
            engine.Write("StartSynchronization", "true", ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST);
            bool seenInProgress = false;
            // The |= latches seenInProgress once SyncInProgress has read "True" in any pass, so
            // the loop ends when that has happened and the transfer reference is non-empty, even
            // if SyncInProgress has already dropped back.
            ScanUntil(() => (seenInProgress |= Value("SyncInProgress") == "True") && Value("GR.FileTransferCompleted") != "");

            // The reference receives the object's tag name and the platform tag name taken from
            // MyPlatform.Tagname, in braces.
            Assert.Equal("{ViewApp_001, Platform_001}", Value("GR.FileTransferCompleted"));
            Assert.Equal("window", File.ReadAllText(Path.Combine(local, "Window1.win")));
            Assert.False(File.Exists(Path.Combine(local, "retentiv.x")));
            Assert.False(File.Exists(Path.Combine(local, "alarms.log")));
            // The copy leaves a change-marker file in the local folder.
            Assert.True(File.Exists(Path.Combine(local, "appchngd.fsm")));
            // Read under the upper-case name: besides the AppName copied from the share, the file
            // must carry the managed-app keys that the object adds.
            string ini = Path.Combine(local, "INTOUCH.INI");
            Assert.Equal("Mixer", Profile("InTouch", "AppName", ini));
            Assert.Equal("2", Profile("InTouch", "IdeManagedApp", ini));
            Assert.Equal(local, Profile("InTouch", "IdeManagedAppMasterPath", ini));
            Assert.Equal("1", Profile("InTouch", "IdeManagedInitialDeployment", ini));
            // The connection to the share made for the copy is expected to be released afterwards.
            Assert.False(WindowsApi.Mpr.IsConnected(share));
            // The acknowledged synchronization is over.
            ScanUntil(() => Value("SyncInProgress") == "False");

            // Only a security-tested write starts one.
            engine.Write("StartSynchronization", "true");
            // A single scan after the unflagged write is enough to show that no synchronization
            // started.
            engine.Scan();
            Assert.Equal("False", Value("SyncInProgress"));
        }

        /// <summary>The response type at the head of the answer the last undeploy request handed back.</summary>
        private static int UndeployResponse(ViewEnginePlatform platform)
        {
            int tag;
            byte[] answer = null;
            // GetCustomStructVB fills answer by ref. BitConverter reads its first four bytes, so
            // an answer that is null or shorter than four bytes throws here.
            platform.SetOut.GetCustomStructVB(out tag, ref answer);
            return BitConverter.ToInt32(answer, 0);
        }

        [Fact]
        public void UndeployNotifyDeletesTheFolderOnlyForAPermittedUserWhileNoViewerRuns()
        {
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, "Window1.win"), "window");
            Guid user = Guid.NewGuid();
            ViewEnginePlatform platform = ViewEnginePlatform.Of(engine);
            // Only some other user is granted Operate first, so the first notify comes from a user
            // without that right and must leave the folder in place.
            platform.Grant(Guid.NewGuid(), MxSecurityClassification.MxSecurityOperate);

            engine.Write("UndeployNotify", user.ToString(), ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST);
            Assert.True(Directory.Exists(local));

            platform.Grant(user, MxSecurityClassification.MxSecurityOperate);
            // Holding a named semaphore under the viewer's global name, with the lower-case tag
            // name, counts as a running viewer. While it is held, even a permitted user gets Deny.
            using (new ProcessSemaphore("Global\\Viewer:viewapp_001"))
            {
                engine.Write("UndeployNotify", user.ToString(), ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST);
                Assert.True(Directory.Exists(local));
                Assert.Equal((int)ViewAppUndeployResponseType.ViewAppUndeployResponseTypeDeny, UndeployResponse(platform));
            }

            // Once the semaphore is released, the same user gets Allow: the folder is deleted and
            // its app-list entry is removed as well.
            engine.Write("UndeployNotify", user.ToString(), ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST);
            Assert.False(Directory.Exists(local));
            Assert.Equal((int)ViewAppUndeployResponseType.ViewAppUndeployResponseTypeAllow, UndeployResponse(platform));
            Assert.False(InAppList());

            // A value that is not a GUID is rejected with a configuration-error status and detail
            // 1005, rather than being ignored.
            EngineWrite bad = engine.Write("UndeployNotify", "not a user", ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST);
            Assert.Equal(MxStatusCategory.MxCategoryConfigurationError, bad.Status.Category);
            Assert.Equal(1005, bad.Status.detail);
        }

        [Fact]
        public void WhileTheViewerRunsADroppedProxyConnectionIsRetriggered()
        {
            // Two scans with no viewer running leave Reconnect false.
            engine.Scan();
            engine.Scan();
            Assert.Equal("False", Value("Proxy.Reconnect"));

            using (new ProcessSemaphore("Global\\Viewer:viewapp_001"))
            {
                // Writing 2 does not trigger a reconnect, even after two scans. Only the later
                // write of 0 does, and that can take several scans, hence ScanUntil.
                engine.Write("Proxy.ConnectionStatus", "2");
                engine.Scan();
                engine.Scan();
                Assert.Equal("False", Value("Proxy.Reconnect"));

                engine.Write("Proxy.ConnectionStatus", "0");
                ScanUntil(() => Value("Proxy.Reconnect") == "True");
            }
        }
    }
}
