using System;
using System.IO;
using System.Linq;
using ArchestrA.Engine;
using ElleLix.Core;
using ElleLix.Core.Values;
using ElleLix.Visualization.SystemInterop;
using ElleLix.Visualization.ViewEngineRuntime;
using Microsoft.Win32;
using ViewCommonRuntimeLib;
using Xunit;

namespace ElleLix.Tests.ViewEngineRuntime
{
    /// <summary>The view engine's runtime object run by the engine stand-in; its jobs are action
    /// writes whose answers come back through the set-out value, over the platform stand-in.</summary>
    [Collection("ViewEngineRegistry")]
    public class ViewEngineRuntimeTests
    {
        /// <summary>
        /// The object is primitive 100, which is the primitive that Set addresses.
        /// </summary>
        private const string ObjectXml =
            "<object tagname='ViewEngine_001' primitive='100'>" +
            "<attribute id='112' name='_RemotingPort' type='Integer'>0</attribute>" +
            "</object>";

        private readonly RuntimeEngine engine;
        private readonly ViewEnginePlatform platform;

        public ViewEngineRuntimeTests()
        {
            engine = new RuntimeEngine(typeof(aaViewEngineRuntime), EngineStore.Parse(ObjectXml));
            engine.Start();
            platform = ViewEnginePlatform.Of(engine);
        }

        /// <summary>
        /// Builds the handle from primitive 100, the given attribute id and property 10, and
        /// returns the status. For example, writing a string to attribute 102 comes back with
        /// detail 1005.
        /// </summary>
        private MxStatus Set(short attribute, IMxValue value, ECALLCONTEXTFLAG context = ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION)
        {
            var handle = new AttributeHandle { shPrimitiveId = 100, shAttributeId = attribute, shPropertyId = 10 };
            var info = new SetInfo { callContext = context };
            var status = new MxStatus();
            engine.Primitive.SetHandler(ref handle, ref info, value, ref status);
            return status;
        }

        /// <summary>
        /// Wraps raw bytes as a custom struct with type id 255, which is how each request body is
        /// sent.
        /// </summary>
        private static MxValue Struct(byte[] bytes)
        {
            var v = new MxValue();
            v.PutCustomStructVB(255, ref bytes);
            return v;
        }

        /// <summary>
        /// Builds an on-scan object that has primitive 100 "ViewApp", a string attribute 120 and a
        /// boolean attribute 104 on scanCmdPrimitive. Passing 7 points attribute 104 at a primitive
        /// the object lacks, which makes its deploy fail.
        /// </summary>
        private static ViewEngineDeployData App(int id, string name, short scanCmdPrimitive = 2)
        {
            var app = new ViewEngineDeployData { ObjectId = id, Name = name, OnScan = true };
            app.Primitives.Add(Tuple.Create((short)100, "ViewApp"));
            app.Attributes.Add(Tuple.Create(new MxAttributeHandle { primitiveId = 100, attributeId = 120, propertyId = 10 }, "String", "Window1"));
            app.Attributes.Add(Tuple.Create(new MxAttributeHandle { primitiveId = scanCmdPrimitive, attributeId = 104, propertyId = 10 }, "Boolean", "true"));
            return app;
        }

        /// <summary>Deploys the objects and returns the per-object results.</summary>
        private string[] Deploy(params ViewEngineDeployData[] apps)
        {
            // Elements are 1-based: apps[0] goes to element 1, and apps[1] to element 2.
            var request = new MxValue();
            for (int i = 0; i < apps.Length; i++)
            {
                request.PutElement(i + 1, Struct(apps[i].ToBytes()));
            }
            // The write succeeds as a whole even when some objects fail, because each failure is
            // reported in that object's result string.
            Assert.Equal(-1, Set(100, request).success);
            return Elements(platform.SetOut);
        }

        /// <summary>
        /// Sends attribute 101 one struct that lists each object's id and name, together with the
        /// ForceOffScan flag.
        /// </summary>
        private string[] Undeploy(bool force, params ViewEngineDeployData[] apps)
        {
            var request = new ViewEngineUndeployData { ForceOffScan = force };
            request.Objects.AddRange(apps.Select(a => Tuple.Create(a.ObjectId, a.Name)));
            Assert.Equal(-1, Set(101, Struct(request.ToBytes())).success);
            return Elements(platform.SetOut);
        }

        /// <summary>
        /// Reads the array size, then fetches elements 1 to size into one reused MxValue, taking
        /// each one's string.
        /// </summary>
        private static string[] Elements(MxValue array)
        {
            int size;
            array.GetDimensionSize(out size);
            var item = new MxValue();
            return Enumerable.Range(1, size).Select(i => { array.GetElement(i, item); return item.GetString(); }).ToArray();
        }

        /// <summary>
        /// The platform throws ArgumentException for an id it does not host, as the undeploy test
        /// shows.
        /// </summary>
        private CoBaseRuntimeObjectClass Hosted(int id) => (CoBaseRuntimeObjectClass)platform.GetAutomationObject(id);

        [Fact]
        public void CreateViewAppDeploysStartsAndCheckpointsEachObjectAndRejectsARepeat()
        {
            // Both objects go in one request. The first succeeds and the second fails on its
            // missing primitive.
            string[] results = Deploy(App(11, "ViewApp_011"), App(12, "ViewApp_012", scanCmdPrimitive: 7));

            Assert.Equal("SUCCESS", results[0]);
            CoBaseRuntimeObjectClass app = Hosted(11);
            Assert.Equal(ObjectStateEnum.Operational, app.State);
            Assert.True(app.Deployed);
            Assert.Equal("ViewApp_011", platform.GetAutomationObjectCheckpoint(11).AutomationObjectName);
            Assert.True(platform.PersistCount > 0);
            // The second object sets an attribute of a primitive it does not have: its result says which.
            Assert.StartsWith("CANNOT_CREATE_OBJECT|Deploying ViewApp_012 (ID 12) failed to set attribute 104: object ViewApp_012 has no primitive 7", results[1]);

            // Deploying the same id and name again gives OBJECT_ALREADY_EXISTS, while the same
            // name under another id gives DEPLOY_ID_MISMATCH_DETECTED. Both messages end with a
            // space.
            Assert.Equal(new[] { "OBJECT_ALREADY_EXISTS|ViewApp_011 (ID 11) is already deployed. " }, Deploy(App(11, "ViewApp_011")));
            Assert.Equal(new[] { "DEPLOY_ID_MISMATCH_DETECTED|An object with ID 11 is deployed under this name; the request has ID 13. " }, Deploy(App(13, "ViewApp_011")));
            engine.Stop();
        }

        [Fact]
        public void DeleteViewAppTakesAnObjectOffScanOnlyWhenForcingIsAllowed()
        {
            ViewEngineDeployData app = App(21, "ViewApp_021");
            Deploy(app);

            // Without force, an on-scan object is not removed, and the same hosted instance is
            // still returned.
            Assert.Equal(new[] { "VIEWENGINE_ERROR|Cannot set the view application off scan. It is on scan and forcing it off scan is not allowed. " }, Undeploy(false, app));
            Assert.Same(Hosted(21), platform.GetAutomationObject(21));

            Assert.Equal(new[] { "SUCCESS" }, Undeploy(true, app));
            // After a forced undeploy, both lookups throw and nothing remains published.
            Assert.Throws<ArgumentException>(() => platform.GetAutomationObject(21));
            Assert.Throws<ArgumentException>(() => platform.GetAutomationObjectCheckpoint(21));
            Assert.Empty(platform.PublishedObjects);

            Assert.Equal(new[] { "OBJECT_NOT_FOUND|ViewApp_021 (ID 21) is not deployed. " }, Undeploy(true, app));
            engine.Stop();
        }

        [Fact]
        public void StopAndStartHostedObjectsShutDownThenRestoreThemFromTheirCheckpoints()
        {
            Deploy(App(31, "ViewApp_031"));
            CoBaseRuntimeObjectClass first = Hosted(31);
            // Resets is static and shared across tests, so the test compares against the count
            // taken before the write instead of a fixed number.
            int resets = WatchdogObjectClass.Resets;
            var yes = new MxValue();
            yes.PutBoolean(true);

            // Writing true to attribute 103 shuts the hosted objects down and resets the watchdog.
            Assert.Equal(-1, Set(103, yes).success);
            Assert.Equal(ObjectStateEnum.ShutDown, first.State);
            Assert.True(WatchdogObjectClass.Resets > resets);

            // Writing true to attribute 102 rebuilds the object from its checkpoint as a new,
            // operational instance. Its scan attribute (primitive 2, attribute 105) reads true.
            Assert.Equal(-1, Set(102, yes).success);
            CoBaseRuntimeObjectClass restored = Hosted(31);
            Assert.NotSame(first, restored);
            Assert.Equal(ObjectStateEnum.Operational, restored.State);
            var scan = new MxAttributeHandle { primitiveId = 2, attributeId = 105, propertyId = 10 };
            var value = new MxValue();
            short quality = 0;
            var status = new MxStatus();
            restored.GetAttribute(MxOperationContext.ExecutionActionContext, ref scan, value, ref quality, ref status);
            Assert.True(value.GetBoolean());

            var text = new MxValue();
            text.PutString("yes");
            Assert.Equal(1005, Set(102, text).detail);
            engine.Stop();
        }

        [Fact]
        public void GetViewAppReconnectsByIdOrNameAndAnswersTheScanState()
        {
            Deploy(App(41, "ViewApp_041"));
            // BinaryWriter writes the bool, a length-prefixed string and the int. ToArray still
            // works after the writer has closed the stream.
            Func<bool, string, int, MxStatus> get = (reconnect, name, id) =>
            {
                var stream = new MemoryStream();
                using (var w = new BinaryWriter(stream))
                {
                    w.Write(reconnect);
                    w.Write(name);
                    w.Write(id);
                }
                return Set(108, Struct(stream.ToArray()));
            };

            // When the id matches, the answer is empty. When the name is known but the id differs,
            // the deployed id "41" is answered. An unknown name gives detail 8, and a
            // non-reconnect request answers the scan state.
            Assert.Equal(-1, get(true, "ViewApp_041", 41).success);
            Assert.Equal("", platform.SetOut.GetString());
            Assert.Equal(-1, get(true, "ViewApp_041", 99).success);
            Assert.Equal("41", platform.SetOut.GetString());
            Assert.Equal(8, get(true, "Nothing", 99).detail);
            Assert.Equal(-1, get(false, "ViewApp_041", 41).success);
            Assert.True(platform.SetOut.GetBoolean());
            engine.Stop();
        }

        [Fact]
        public void ViewerSessionsAreCountedPerComputerAndTerminalSessionAndKeepTheirLogonId()
        {
            // The session key is the computer name and the terminal session number, answered as
            // "NODE7_3".
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream))
            {
                w.Write("NODE7");
                w.Write(3);
            }
            MxValue create = Struct(stream.ToArray());
            Set(104, create);
            Assert.Equal("NODE7_3", platform.SetOut.GetString());
            // A second create with the same key leaves the session needing two deletes: after the
            // first delete, logon still succeeds, and after the second, it fails with 1009.
            Set(104, create);

            Guid logon = Guid.NewGuid();
            Func<Guid, MxStatus> logonUser = id =>
            {
                var s = new MemoryStream();
                using (var w = new BinaryWriter(s))
                {
                    w.Write("NODE7_3");
                    w.Write(id.ToByteArray());
                }
                return Set(106, Struct(s.ToArray()));
            };
            logonUser(logon);
            // A logon with Guid.Empty answers the stored logon id as a custom struct of its bytes.
            Assert.Equal(-1, logonUser(Guid.Empty).success);
            int guid;
            byte[] answer = null;
            platform.SetOut.GetCustomStructVB(out guid, ref answer);
            Assert.Equal(logon, new Guid(answer));

            var delete = new MxValue();
            delete.PutString("NODE7_3");
            Set(105, delete);
            Assert.Equal(-1, logonUser(Guid.Empty).success);
            Set(105, delete);
            Assert.Equal(1009, logonUser(Guid.Empty).detail);

            // Only actions count: a plain write does nothing.
            Set(104, create, ECALLCONTEXTFLAG.aaCALLCONTEXT_NONE);
            // The session still does not exist after the non-action write.
            Assert.Equal(1009, logonUser(Guid.Empty).detail);
            engine.Stop();
        }

        /// <summary>
        /// Puts back the saved value, or, when none existed, deletes the whole key under
        /// LocalMachine. The path drops the hive name before the first backslash, so
        /// "HKEY_LOCAL_MACHINE\SOFTWARE\X" becomes "SOFTWARE\X". The key is closed before the
        /// delete.
        /// </summary>
        private static void Restore(RegistryKey key, string name, object value)
        {
            string path = key.Name.Substring(key.Name.IndexOf('\\') + 1);
            if (value != null)
            {
                key.SetValue(name, value);
            }
            key.Close();
            if (value == null)
            {
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
        }

        [Fact]
        public void CreatesAndDeletesTheStartMenuShortcutAndAsksViewersForLockout()
        {
            string root = Path.Combine(Path.GetTempPath(), "ViewEngine" + Guid.NewGuid().ToString("N"));
            RegistryKey shell = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders");
            RegistryKey framework = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\\ArchestrA\\Framework");
            // The current values are kept so the finally block can restore them.
            object programs = shell.GetValue("Common Programs");
            object rootPath = framework.GetValue("RootPath");
            shell.SetValue("Common Programs", Path.Combine(root, "Programs"));
            framework.SetValue("RootPath", Path.Combine(root, "Framework"));
            try
            {
                var info = new MxValue();
                var item = new MxValue();
                // The item is four pipe-separated fields. The shortcut is expected at
                // Programs\Plant Views\Mixer.lnk, with its target under RootPath (Bin\view.exe)
                // and the description "Mixer view".
                item.PutString("Plant Views|Mixer|Mixer view|Bin\\view.exe");
                info.PutElement(1, item);
                Set(110, info);
                string link = Path.Combine(root, "Programs", "Plant Views", "Mixer.lnk");
                Assert.Contains("Target=" + Path.Combine(root, "Framework", "Bin", "view.exe"), File.ReadAllText(link));
                Assert.Contains("Description=Mixer view", File.ReadAllText(link));

                // Attribute 111, given the same list, removes the shortcut.
                Set(111, info);
                Assert.False(File.Exists(link));

                // Attribute 113 answers a boolean in SetOut, which is false here.
                Set(113, new MxValue());
                Assert.False(platform.SetOut.GetBoolean());
            }
            finally
            {
                // The registry values and the temp folder are restored even when an assertion
                // fails.
                Restore(shell, "Common Programs", programs);
                Restore(framework, "RootPath", rootPath);
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
            engine.Stop();
        }
    }
}
