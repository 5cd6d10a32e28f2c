// Stand-in for the platform's native view engine utility (ElleLix.Visualization.SystemInterop:
// deploy and undeploy data, object creation, shortcuts, window messages) and for the view common
// runtime library's GUID helpers (ViewCommonRuntimeLib). The platform's deploy data format is not
// known here: ViewEngineDeployData below defines a plain one, written by BinaryWriter.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ArchestrA.Engine;
using ElleLix.Core;
using ElleLix.Core.Values;

namespace ElleLix.Visualization.SystemInterop
{
    /// <summary>One object of a deploy request.</summary>
    public class ViewEngineDeployData
    {
        public int ObjectId;
        public string Name = "";
        public bool OnScan;
        public Guid UserId;
        /// <summary>The object's primitives (ID, name): its shape.</summary>
        public List<Tuple<short, string>> Primitives = new List<Tuple<short, string>>();
        /// <summary>Configured values: handle, type name (as in the engine's object file) and value text.</summary>
        public List<Tuple<MxAttributeHandle, string, string>> Attributes = new List<Tuple<MxAttributeHandle, string, string>>();
        public List<string> DynamicAttributes = new List<string>();

        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream))
            {
                w.Write(ObjectId);
                w.Write(Name);
                w.Write(OnScan);
                w.Write(UserId.ToByteArray());
                w.Write(Primitives.Count);
                foreach (Tuple<short, string> p in Primitives)
                {
                    w.Write(p.Item1);
                    w.Write(p.Item2);
                }
                w.Write(Attributes.Count);
                foreach (Tuple<MxAttributeHandle, string, string> a in Attributes)
                {
                    w.Write(a.Item1.primitiveId);
                    w.Write(a.Item1.attributeId);
                    w.Write(a.Item1.propertyId);
                    w.Write(a.Item1.index1);
                    w.Write(a.Item1.signature);
                    w.Write(a.Item2);
                    w.Write(a.Item3);
                }
                w.Write(DynamicAttributes.Count);
                foreach (string d in DynamicAttributes)
                {
                    w.Write(d);
                }
            }
            return stream.ToArray();
        }

        public static ViewEngineDeployData Parse(byte[] data)
        {
            var d = new ViewEngineDeployData();
            using (var r = new BinaryReader(new MemoryStream(data)))
            {
                d.ObjectId = r.ReadInt32();
                d.Name = r.ReadString();
                d.OnScan = r.ReadBoolean();
                d.UserId = new Guid(r.ReadBytes(16));
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    d.Primitives.Add(Tuple.Create(r.ReadInt16(), r.ReadString()));
                }
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var h = new MxAttributeHandle { primitiveId = r.ReadInt16(), attributeId = r.ReadInt16(), propertyId = r.ReadInt16(), index1 = r.ReadInt16(), signature = r.ReadInt32() };
                    d.Attributes.Add(Tuple.Create(h, r.ReadString(), r.ReadString()));
                }
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    d.DynamicAttributes.Add(r.ReadString());
                }
            }
            return d;
        }
    }

    /// <summary>An undeploy request: who asks, whether objects on scan may be forced off scan,
    /// and the objects (ID, name).</summary>
    public class ViewEngineUndeployData
    {
        public Guid UserId;
        public bool ForceOffScan;
        public List<Tuple<int, string>> Objects = new List<Tuple<int, string>>();

        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            using (var w = new BinaryWriter(stream))
            {
                w.Write(Objects.Count);
                w.Write(UserId.ToByteArray());
                w.Write(ForceOffScan);
                foreach (Tuple<int, string> o in Objects)
                {
                    w.Write(o.Item1);
                    w.Write(o.Item2);
                }
            }
            return stream.ToArray();
        }
    }

    public interface IViewEngineUtility
    {
        void InitializeDeployedObject(byte[] data);
        void GetObjectInfo(out int objectId, out string objectName, ref IMxValue primitives, out int cfgAttributeCount, out int dynAttributeCount, out bool onScan, out Guid userId);
        void GetNextCfgAttribute(out MxAttributeHandle handle, ref IMxValue value);
        void GetDynamicAttributes(ref IMxValue names);
        void InitializeDeployedObjectMxValue(ERRORCODE errorCode, IMxValue messages, ref IMxValue result);
        void InitializeUnDeployedObject(byte[] data);
        void GetUndeploymentInfo(out int objectCount, out Guid userId, out bool forceOffScan);
        void GetNextUndeployedObject(out int objectId, out string objectName);
        void InitializeUndeployedObjectMxValue(ref IMxValue result, ERRORCODE errorCode, string message);
        void CoCreateAutomationObject(Guid clsid, out IAutomationObject automationObject);
        Guid GetBROUUID();
        Guid GetGUIDNULL();
        string GetSourceName(bool verifier);
        void CreateShortCut(string targetPath, string linkPath, string description);
        void AddMessageToList(string message);
        void EmptyMessageList();
        void UnInitializeObjectData();
    }

    public class ViewEngineUtilityClass : IViewEngineUtility
    {
        private readonly List<string> messages = new List<string>();
        private ViewEngineDeployData deployed;
        private int nextAttribute;
        private BinaryReader undeploy;
        private int undeployCount;
        private Guid undeployUser;
        private bool undeployForce;

        public void InitializeDeployedObject(byte[] data)
        {
            deployed = ViewEngineDeployData.Parse(data);
            nextAttribute = 0;
        }

        public void GetObjectInfo(out int objectId, out string objectName, ref IMxValue primitives, out int cfgAttributeCount, out int dynAttributeCount, out bool onScan, out Guid userId)
        {
            objectId = deployed.ObjectId;
            objectName = deployed.Name;
            cfgAttributeCount = deployed.Attributes.Count;
            dynAttributeCount = deployed.DynamicAttributes.Count;
            onScan = deployed.OnScan;
            userId = deployed.UserId;
            ((MxValue)primitives).SetDimensionSize(deployed.Primitives.Count);
            var element = new MxValue();
            for (int i = 0; i < deployed.Primitives.Count; i++)
            {
                var stream = new MemoryStream();
                using (var w = new BinaryWriter(stream))
                {
                    w.Write(deployed.Primitives[i].Item1);
                    w.Write(deployed.Primitives[i].Item2);
                }
                byte[] bytes = stream.ToArray();
                element.PutCustomStructVB(255, ref bytes);
                primitives.PutElement(i + 1, element);
            }
        }

        public void GetNextCfgAttribute(out MxAttributeHandle handle, ref IMxValue value)
        {
            Tuple<MxAttributeHandle, string, string> a = deployed.Attributes[nextAttribute++];
            handle = a.Item1;
            ((MxValue)value).CopyFrom(EngineStore.ParseValue(EngineStore.ParseType(a.Item2), a.Item3));
        }

        public void GetDynamicAttributes(ref IMxValue names)
        {
            var item = new MxValue();
            ((MxValue)names).SetDimensionSize(deployed.DynamicAttributes.Count);
            for (int i = 0; i < deployed.DynamicAttributes.Count; i++)
            {
                item.PutString(deployed.DynamicAttributes[i]);
                names.PutElement(i + 1, item);
            }
        }

        /// <summary>The per-object result: the code, then the messages, separated by "|".</summary>
        public void InitializeDeployedObjectMxValue(ERRORCODE errorCode, IMxValue messagesValue, ref IMxValue result)
        {
            result.PutString(string.Join("|", new[] { errorCode.ToString() }.Concat(messages)));
        }

        public void InitializeUnDeployedObject(byte[] data)
        {
            undeploy = new BinaryReader(new MemoryStream(data));
            undeployCount = undeploy.ReadInt32();
            undeployUser = new Guid(undeploy.ReadBytes(16));
            undeployForce = undeploy.ReadBoolean();
        }

        public void GetUndeploymentInfo(out int objectCount, out Guid userId, out bool forceOffScan)
        {
            objectCount = undeployCount;
            userId = undeployUser;
            forceOffScan = undeployForce;
        }

        public void GetNextUndeployedObject(out int objectId, out string objectName)
        {
            objectId = undeploy.ReadInt32();
            objectName = undeploy.ReadString();
        }

        public void InitializeUndeployedObjectMxValue(ref IMxValue result, ERRORCODE errorCode, string message)
        {
            result.PutString(message.Length == 0 ? errorCode.ToString() : errorCode + "|" + message);
        }

        public void CoCreateAutomationObject(Guid clsid, out IAutomationObject automationObject)
        {
            // This stub looks only among the classes of the assembly that holds
            // CoBaseRuntimeObjectClass, matches the first with that GUID, and throws
            // ArgumentException when none fits. COM's CoCreateInstance instead creates whatever
            // class is registered under the CLSID and fails with a class-not-registered
            // COMException.
            Type type = typeof(CoBaseRuntimeObjectClass).Assembly.GetTypes()
                .FirstOrDefault(t => t.GUID == clsid && typeof(IAutomationObject).IsAssignableFrom(t) && !t.IsInterface);
            if (type == null)
            {
                throw new ArgumentException("no automation object class " + clsid);
            }
            automationObject = (IAutomationObject)Activator.CreateInstance(type);
        }

        public Guid GetBROUUID() => typeof(CoBaseRuntimeObjectClass).GUID;

        public Guid GetGUIDNULL() => Guid.Empty;

        public string GetSourceName(bool verifier) => Environment.UserName + "@" + Environment.MachineName;

        /// <summary>Writes the shortcut as a small text file (target and description) at the link path.</summary>
        public void CreateShortCut(string targetPath, string linkPath, string description)
        {
            linkPath = linkPath.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(linkPath));
            // Windows shell shortcuts are binary .lnk files that the shell follows to their
            // target. This plain text file is not one, so opening it does not start the target.
            File.WriteAllText(linkPath, "[Shortcut]\nTarget=" + targetPath.Replace('\\', Path.DirectorySeparatorChar) + "\nDescription=" + description + "\n");
        }

        public void AddMessageToList(string message) => messages.Add(message);

        public void EmptyMessageList() => messages.Clear();

        public void UnInitializeObjectData()
        {
            deployed = null;
            undeploy?.Dispose();
            undeploy = null;
        }
    }

    /// <summary>Window messages to other programs' top windows. No windowing system answers here.</summary>
    public class EnumWindows
    {
        private static readonly Dictionary<string, int> registered = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A message number unique to the name for this machine's session (0xC000 on).</summary>
        public int RegisterWindowMessage(string name)
        {
            lock (registered)
            {
                int id;
                if (!registered.TryGetValue(name, out id))
                {
                    // The numbers here live only in this process and count up from 0xC000 in order
                    // of first use, with no upper bound. Windows' RegisterWindowMessage gives a
                    // name the same number in every process of the session, within 0xC000 through
                    // 0xFFFF.
                    registered[name] = id = 0xC000 + registered.Count;
                }
                return id;
            }
        }
    }

    public class EnumWindowsItem
    {
        private readonly IntPtr window;

        public EnumWindowsItem(IntPtr window)
        {
            this.window = window;
        }

        /// <summary>Sends the message and returns the window's answer; a window that is not there answers 0.</summary>
        public int SendMessage(int message) => 0;
    }
}

namespace ViewCommonRuntimeLib
{
    public enum ViewAppUndeployResponseType
    {
        ViewAppUndeployResponseTypeAllow = 0,
        ViewAppUndeployResponseTypeDeny = 1,
    }

    /// <summary>GUID helpers over the VB form (VBGUID), written as 16 bytes.</summary>
    public static class VbGuid
    {
        public static VBGUID EmptyGuid => new VBGUID { Data4 = new byte[8] };

        public static VBGUID FromGuid(Guid guid)
        {
            byte[] b = guid.ToByteArray();
            return new VBGUID { Data1 = BitConverter.ToInt32(b, 0), Data2 = BitConverter.ToInt16(b, 4), Data3 = BitConverter.ToInt16(b, 6), Data4 = b.Skip(8).ToArray() };
        }

        public static Guid ToGuid(VBGUID g) => new Guid(g.Data1, g.Data2, g.Data3, g.Data4 ?? new byte[8]);

        public static string ToString(VBGUID g) => ToGuid(g).ToString("B");

        public static VBGUID ReadGuid(BinaryReader reader) => FromGuid(new Guid(reader.ReadBytes(16)));

        public static byte[] WriteGuid(VBGUID g) => ToGuid(g).ToByteArray();

        public static bool IsSameGuid(VBGUID a, VBGUID b) => ToGuid(a) == ToGuid(b);
    }
}
