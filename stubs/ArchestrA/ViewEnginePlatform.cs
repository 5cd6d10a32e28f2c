// Stand-in for the platform services that the view engine hands its primitives (the platform is a
// host program and is not rebuilt): the access manager (hosted objects by ID and name), the
// scheduler, the checkpointer, the security checker and the event publisher, with their state in
// memory; and the base runtime object (CoBaseRuntimeObjectClass) that hosts a deployed view
// application: its attributes in memory, its primitives from the deploy data's shape.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ElleLix.Core;
using ElleLix.Core.Values;
using ElleLix.Security;

namespace ElleLix.Core
{
    /// <summary>The base runtime object: hosts one deployed object's attributes.</summary>
    [Guid("6A0BC4A1-3C5E-4F55-9D0B-2F7C1D7B9E01")]
    public class CoBaseRuntimeObjectClass : IAutomationObject2, IObjectDeployment
    {
        public const short ShapePrimitive = 1;
        public const short CommonPrimitive = 2;
        public const short ScanStateCmd = 104;
        public const short ScanState = 105;
        /// <summary>Detail of a write to a primitive the object does not have.</summary>
        public const short UnknownPrimitive = 8001;

        private readonly Dictionary<Tuple<short, short, short, short>, MxValue> attributes = new Dictionary<Tuple<short, short, short, short>, MxValue>();
        private readonly HashSet<short> primitives = new HashSet<short> { ShapePrimitive, CommonPrimitive };
        private readonly List<string> messages = new List<string>();

        public string Name { get; private set; }
        public int Id { get; private set; }
        public ObjectStateEnum State { get; private set; }
        public bool HostOnScan { get; private set; }
        public bool Deployed { get; private set; }
        public IAutomationObjectCheckpoint Checkpoint { get; private set; }

        private static Tuple<short, short, short, short> Key(MxAttributeHandle h) => Tuple.Create(h.primitiveId, h.attributeId, h.propertyId, h.index1);

        public void Initialize(string name, int objectId, IAccessManagerHost accessManagerHost, IScheduler scheduler,
            ICheckpointer checkpointer, IAutomationObjectCheckpoint checkpoint, object reserved,
            ISecurityChecker securityChecker, IUserAuthenticator userAuthenticator, IEventPublisher eventPublisher, object reserved2)
        {
            Name = name;
            Id = objectId;
            Checkpoint = checkpoint ?? checkpointer.GetAutomationObjectCheckpoint(objectId);
            var tag = new MxValue();
            tag.PutString(name);
            attributes[Tuple.Create(CommonPrimitive, (short)100, (short)10, (short)0)] = tag;
        }

        public void Startup(ESTARTUPCONTEXT context)
        {
            State = ObjectStateEnum.Operational;
            if (context == ESTARTUPCONTEXT.aaSTARTUPCONTEXT_ONSCAN)
            {
                var on = new MxValue();
                on.PutBoolean(true);
                Put(new MxAttributeHandle { primitiveId = CommonPrimitive, attributeId = ScanStateCmd, propertyId = 10 }, on);
            }
        }

        public void Shutdown() => State = ObjectStateEnum.ShutDown;

        public void SetState(ObjectStateEnum state) => State = state;

        public void OnHostScanStateChange(bool onScan) => HostOnScan = onScan;

        public void GetAttribute(MxOperationContext context, ref MxAttributeHandle handle, IMxValue value, ref short quality, ref MxStatus status)
        {
            MxValue v;
            lock (attributes)
            {
                if (!attributes.TryGetValue(Key(handle), out v))
                {
                    v = new MxValue();
                    if (handle.primitiveId == CommonPrimitive && (handle.attributeId == ScanState || handle.attributeId == ScanStateCmd))
                    {
                        v.PutBoolean(false);
                    }
                }
                ((MxValue)value).CopyFrom(v);
            }
            quality = 192;
            status.success = -1;
            status.Category = MxStatusCategory.MxCategoryOk;
        }

        public void SystemSetAttribute(ref MxAttributeHandle handle, IMxValue value, IMxValue valueOut, ref MxStatus status)
        {
            if (!primitives.Contains(handle.primitiveId))
            {
                status.success = 0;
                status.Category = MxStatusCategory.MxCategoryConfigurationError;
                status.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
                status.detail = UnknownPrimitive;
                return;
            }
            Put(handle, (MxValue)value);
            status.success = -1;
            status.Category = MxStatusCategory.MxCategoryOk;
        }

        public void UserSetAttribute(ref MxAttributeHandle handle, IMxValue value, ref Guid userId, ref Guid verifierId, bool verified, string source, ref MxStatus status)
        {
            SystemSetAttribute(ref handle, value, null, ref status);
        }

        /// <summary>Stores a value; the scan state command sets the scan state.</summary>
        private void Put(MxAttributeHandle handle, MxValue value)
        {
            lock (attributes)
            {
                attributes[Key(handle)] = value.Clone();
                if (handle.primitiveId == CommonPrimitive && handle.attributeId == ScanStateCmd)
                {
                    attributes[Tuple.Create(CommonPrimitive, ScanState, handle.propertyId, handle.index1)] = value.Clone();
                }
            }
        }

        public void GetStatusDescription(ref MxAttributeHandle handle, ref MxStatus status, ref string description)
        {
            description = status.detail == UnknownPrimitive
                ? "object " + Name + " has no primitive " + handle.primitiveId
                : status.Category + " " + status.detail;
        }

        /// <summary>The deploy data's primitives: each element is a struct holding the primitive ID
        /// (Int16) and its name (string).</summary>
        public void InitializeShape(IMxValue shape)
        {
            int size;
            shape.GetDimensionSize(out size);
            var element = new MxValue();
            for (int i = 1; i <= size; i++)
            {
                shape.GetElement(i, element);
                int guid;
                byte[] data = null;
                element.GetCustomStructVB(out guid, ref data);
                using (var reader = new BinaryReader(new MemoryStream(data)))
                {
                    primitives.Add(reader.ReadInt16());
                }
            }
            if (size == 0)
            {
                messages.Add("object " + Name + " was deployed with no primitives");
            }
        }

        public void DeployComplete() => Deployed = true;

        public void GetMessages(IMxValue list)
        {
            var item = new MxValue();
            ((MxValue)list).SetDimensionSize(messages.Count);
            for (int i = 0; i < messages.Count; i++)
            {
                item.PutString(messages[i]);
                list.PutElement(i + 1, item);
            }
            messages.Clear();
        }

        /// <summary>Writes every attribute into the object's checkpoint (the scheduler's checkpoint pass).</summary>
        internal void CheckpointTo(IAutomationObjectCheckpoint checkpoint)
        {
            lock (attributes)
            {
                foreach (KeyValuePair<Tuple<short, short, short, short>, MxValue> a in attributes)
                {
                    byte flags = 0;
                    IPrimitiveCheckpoint p = checkpoint.GetPrimitiveCheckpoint(a.Key.Item1) ?? checkpoint.CreatePrimitiveCheckpoint(a.Key.Item1, 0, ref flags);
                    IAttributeCheckpoint at = p.GetAttributeCheckpoint(a.Key.Item2);
                    if (at == null)
                    {
                        p.CreateAttributeCheckpoint(a.Key.Item2, ref at);
                    }
                    at.CreatePropertyCheckpoint(a.Key.Item3, a.Key.Item4, a.Value);
                }
            }
        }
    }
}

namespace ArchestrA.Engine
{
    /// <summary>A checkpoint of one object: property values by primitive, attribute and property.</summary>
    public class ViewEngineCheckpoint : IAutomationObjectCheckpoint, IPrimitiveCheckpoint, IAttributeCheckpoint
    {
        private readonly Dictionary<Tuple<short, short, short, short>, MxValue> values;
        private readonly short primitive;
        private readonly short attribute;

        public ViewEngineCheckpoint(int id, string name, Guid clsid, int signature)
        {
            Id = id;
            AutomationObjectName = name;
            AutomationObjectCLSID = clsid;
            AutomationObjectSignature = signature;
            values = new Dictionary<Tuple<short, short, short, short>, MxValue>();
        }

        private ViewEngineCheckpoint(ViewEngineCheckpoint owner, short primitive, short attribute)
        {
            values = owner.values;
            this.primitive = primitive;
            this.attribute = attribute;
        }

        public int Id { get; }
        public Guid AutomationObjectCLSID { get; }
        public string AutomationObjectName { get; }
        public int AutomationObjectSignature { get; }
        /// <summary>The checkpoint's own data (for the view engine: its hosted object IDs).</summary>
        public byte[] Data { get; set; } = new byte[0];

        public byte[] GetCheckpointData() => Data;

        public IDictionary<Tuple<short, short, short, short>, MxValue> Values => values;

        public IPrimitiveCheckpoint GetPrimitiveCheckpoint(short primitiveId) =>
            values.Keys.Any(k => k.Item1 == primitiveId) ? new ViewEngineCheckpoint(this, primitiveId, 0) : null;

        public IPrimitiveCheckpoint CreatePrimitiveCheckpoint(short primitiveId, int signature, ref byte flags) => new ViewEngineCheckpoint(this, primitiveId, 0);

        public IAttributeCheckpoint GetAttributeCheckpoint(short attributeId) =>
            values.Keys.Any(k => k.Item1 == primitive && k.Item2 == attributeId) ? new ViewEngineCheckpoint(this, primitive, attributeId) : null;

        public void CreateAttributeCheckpoint(short attributeId, ref IAttributeCheckpoint checkpoint) => checkpoint = new ViewEngineCheckpoint(this, primitive, attributeId);

        public void SetPropertyCheckpointValue(short propertyId, IMxValue value)
        {
            var key = values.Keys.FirstOrDefault(k => k.Item1 == primitive && k.Item2 == attribute && k.Item3 == propertyId);
            if (key == null)
            {
                throw new KeyNotFoundException("no checkpoint of property " + propertyId);
            }
            values[key] = ((MxValue)value).Clone();
        }

        public void CreatePropertyCheckpoint(short propertyId, short index, IMxValue value)
        {
            values[Tuple.Create(primitive, attribute, propertyId, index)] = ((MxValue)value).Clone();
        }
    }

    /// <summary>The platform under one view engine: access manager, scheduler, checkpointer,
    /// security checker and event publisher, in memory.</summary>
    public partial class ViewEnginePlatform : IAccessManagerHost, IAccessManagerProvider, IInternalAccessManagerHost, IScheduler,
        ICheckpointer2, ISecurityChecker, IUserAuthenticator, IEventPublisher
    {
        private static readonly ConditionalWeakTable<RuntimeEngine, ViewEnginePlatform> platforms = new ConditionalWeakTable<RuntimeEngine, ViewEnginePlatform>();

        /// <summary>The view engine's own checkpoint: the IDs of the objects it hosts.</summary>
        public const int EngineCheckpointId = 0;

        private readonly Dictionary<int, IAutomationObject> objects = new Dictionary<int, IAutomationObject>();
        private readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private readonly Dictionary<int, ViewEngineCheckpoint> checkpoints = new Dictionary<int, ViewEngineCheckpoint>();
        private readonly List<int> hosted = new List<int>();
        private readonly Dictionary<Guid, HashSet<MxSecurityClassification>> grants = new Dictionary<Guid, HashSet<MxSecurityClassification>>();

        public ViewEnginePlatform()
        {
            checkpoints[EngineCheckpointId] = new ViewEngineCheckpoint(EngineCheckpointId, "ViewEngine", Guid.Empty, 0);
        }

        public static ViewEnginePlatform Of(RuntimeEngine engine) => platforms.GetValue(engine, e => new ViewEnginePlatform());

        public static ViewEnginePlatform Of(IPrimitiveRuntimeSite site) => Of(((EngineSite)site).Engine);

        /// <summary>The names of the objects registered, as the last UpdateObjectsAttribute published them.</summary>
        public IList<string> PublishedObjects { get; private set; } = new List<string>();
        public IList<string> Events { get; } = new List<string>();
        public int CheckpointPasses { get; private set; }
        public int PersistCount { get; private set; }

        // Access manager

        public void RegisterAutomationObject(IAutomationObject automationObject, int objectId, string name, int signature)
        {
            lock (objects)
            {
                objects[objectId] = automationObject;
                names[objectId] = name;
            }
        }

        public void UnregisterAutomationObjectNoUpdate(int objectId)
        {
            lock (objects)
            {
                objects.Remove(objectId);
                names.Remove(objectId);
            }
        }

        public void ObjectRestored(IAutomationObject automationObject, int objectId) => Events.Add("restored " + objectId);

        public void UpdateObjectsAttribute()
        {
            lock (objects)
            {
                PublishedObjects = names.OrderBy(n => n.Key).Select(n => n.Value).ToList();
            }
        }

        public IAutomationObject GetAutomationObject(int objectId)
        {
            lock (objects)
            {
                IAutomationObject o;
                if (!objects.TryGetValue(objectId, out o))
                {
                    throw new ArgumentException("no automation object with ID " + objectId);
                }
                return o;
            }
        }

        public void GetAutomationObjectIdByName(string name, ref int objectId)
        {
            lock (objects)
            {
                foreach (KeyValuePair<int, string> n in names)
                {
                    if (string.Equals(n.Value, name, StringComparison.OrdinalIgnoreCase))
                    {
                        objectId = n.Key;
                        return;
                    }
                }
            }
            throw new ArgumentException("no automation object named " + name);
        }

        public void GetMxStatusDescription(MxStatus status, ref string description)
        {
            description = status.Category + (status.detail != 0 ? " (" + status.detail + ")" : "");
        }

        // Scheduler

        public void CheckpointObjects()
        {
            lock (objects)
            {
                foreach (KeyValuePair<int, IAutomationObject> o in objects)
                {
                    ViewEngineCheckpoint c;
                    if (o.Value is CoBaseRuntimeObjectClass bro && checkpoints.TryGetValue(o.Key, out c))
                    {
                        bro.CheckpointTo(c);
                    }
                }
            }
            CheckpointPasses++;
        }

        // Checkpointer

        public IAutomationObjectCheckpoint GetAutomationObjectCheckpoint(int objectId)
        {
            lock (checkpoints)
            {
                ViewEngineCheckpoint c;
                if (!checkpoints.TryGetValue(objectId, out c))
                {
                    throw new ArgumentException("no checkpoint for object " + objectId);
                }
                return c;
            }
        }

        public IAutomationObjectCheckpoint CreateAutomationObjectCheckpoint(int objectId, string name, Guid clsid, int signature)
        {
            lock (checkpoints)
            {
                var c = new ViewEngineCheckpoint(objectId, name, clsid, signature);
                checkpoints[objectId] = c;
                return c;
            }
        }

        public void DeleteCheckpoint(int objectId)
        {
            lock (checkpoints)
            {
                checkpoints.Remove(objectId);
            }
        }

        /// <summary>Deletes the checkpoints of count unregistered objects, from firstObjectId on the
        /// unregistered list.</summary>
        public void DeleteCheckpoints(int count, ref int firstObjectId)
        {
            lock (checkpoints)
            {
                int first = unregistered.IndexOf(firstObjectId);
                foreach (int id in unregistered.Skip(Math.Max(first, 0)).Take(count).ToList())
                {
                    checkpoints.Remove(id);
                    unregistered.Remove(id);
                }
            }
        }

        private readonly List<int> unregistered = new List<int>();

        public void RegisterAutomationObject(int objectId)
        {
            lock (checkpoints)
            {
                if (!hosted.Contains(objectId))
                {
                    hosted.Add(objectId);
                }
                WriteHosted();
            }
        }

        public void UnRegisterAutomationObject(int objectId)
        {
            lock (checkpoints)
            {
                hosted.Remove(objectId);
                unregistered.Add(objectId);
                WriteHosted();
            }
        }

        private void WriteHosted()
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(hosted.Count);
                foreach (int id in hosted)
                {
                    writer.Write(id);
                }
            }
            checkpoints[EngineCheckpointId].Data = stream.ToArray();
        }

        /// <summary>Sets the checkpointed property values back into the object.</summary>
        public void RestoreAutomationObject(IInternalAccessManagerHost host, int objectId)
        {
            IAutomationObject o = host.GetAutomationObject(objectId);
            var c = (ViewEngineCheckpoint)GetAutomationObjectCheckpoint(objectId);
            foreach (KeyValuePair<Tuple<short, short, short, short>, MxValue> v in c.Values.ToList())
            {
                var handle = new MxAttributeHandle { primitiveId = v.Key.Item1, attributeId = v.Key.Item2, propertyId = v.Key.Item3, index1 = v.Key.Item4 };
                var status = new MxStatus();
                o.SystemSetAttribute(ref handle, v.Value, new MxValue(), ref status);
            }
        }

        public void PersistDeployedCheckpoints() => PersistCount++;

        // Security: with no user granted (a galaxy without security) every operation is granted.

        public void Grant(Guid user, MxSecurityClassification classification)
        {
            lock (grants)
            {
                HashSet<MxSecurityClassification> set;
                if (!grants.TryGetValue(user, out set))
                {
                    grants[user] = set = new HashSet<MxSecurityClassification>();
                }
                set.Add(classification);
            }
        }

        public void CheckOperationPermission(Guid user, string securityGroup, MxSecurityClassification classification, out EPERMISSION_ACCESS result)
        {
            lock (grants)
            {
                HashSet<MxSecurityClassification> set;
                bool granted = grants.Count == 0 || (grants.TryGetValue(user, out set) && set.Contains(classification));
                result = granted ? EPERMISSION_ACCESS.ePERMISSION_GRANTED : EPERMISSION_ACCESS.ePERMISSION_DENIED;
            }
        }

        public void PublishEvent(string source, string message) => Events.Add(source + ": " + message);
    }
}
