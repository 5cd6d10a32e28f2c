// Stand-in for the runtime engine (a host program, not rebuilt) that runs one runtime object:
// it creates the primitive, calls Initialize with a site over an EngineStore, Startup,
// SetScanState, Execute once per scan, hands client writes to SetHandler (completing the
// answers that come back Pending when the primitive responds), and Shutdown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using ElleLix.Core;
using ElleLix.Core.Values;

namespace ArchestrA.Engine
{
    /// <summary>A client write handed to the primitive, with its immediate and final status.</summary>
    public class EngineWrite
    {
        public int ResponseId;
        public string Name;
        public string Text;
        /// <summary>What SetHandler returned.</summary>
        public MxStatus Status;
        /// <summary>The final answer: Status, or the one given later through MxConnectionSetResponse.</summary>
        public MxStatus Result;
        public bool Completed;
    }

    public class RuntimeEngine
    {
        public const short PropertyDataType = 4;
        public const short PropertyValue = 10;
        public const short PropertyQuality = 13;

        private int nextResponseId;
        private readonly List<EngineWrite> writes = new List<EngineWrite>();

        public EngineStore Store { get; }
        public IPrimitiveRuntime Primitive { get; }
        public EngineSite Site { get; }
        public EngineSupervisoryConnection Connection { get; }
        /// <summary>Where the engine reports write answers; null for none.</summary>
        public TextWriter Log { get; set; }

        public RuntimeEngine(Type runtimeClass, EngineStore store)
        {
            Store = store;
            store.NameFrom(runtimeClass);
            Connection = new EngineSupervisoryConnection(store);
            Site = new EngineSite(this, store.PrimitiveId);
            Primitive = (IPrimitiveRuntime)Activator.CreateInstance(runtimeClass);
        }

        /// <summary>Finds the class marked [ProgId(<paramref name="progId"/>)] in the dlls of a folder.</summary>
        public static Type FindByProgId(string progId, string folder)
        {
            foreach (string path in Directory.GetFiles(folder, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(path).GetTypes();
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                foreach (Type t in types)
                {
                    var id = t.GetCustomAttribute<ProgIdAttribute>();
                    if (id != null && string.Equals(id.Value, progId, StringComparison.OrdinalIgnoreCase))
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>Initialize, Startup (fresh after deploy) and on scan.</summary>
        public void Start(ESTARTUPCONTEXT context = ESTARTUPCONTEXT.S_FRESH)
        {
            Call(() =>
            {
                Primitive.Initialize(Store.PrimitiveId, Site);
                var info = new StartupInfo { startupContext = context };
                Primitive.Startup(ref info);
                Primitive.SetScanState(true);
            });
        }

        public void Scan()
        {
            Call(Primitive.Execute);
        }

        /// <summary>Calls the primitive as the engine thread does: with no synchronization
        /// context, so that what the object starts completes on pool threads, not on the caller's
        /// context (a test runner's, a window's).</summary>
        private static void Call(Action call)
        {
            SynchronizationContext caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(caller);
            }
        }

        /// <summary>A client writes <paramref name="text"/> to this object's attribute <paramref name="name"/>:
        /// through SetHandler when the attribute has one, else stored by the engine.</summary>
        public EngineWrite Write(string name, string text, ECALLCONTEXTFLAG context = ECALLCONTEXTFLAG.aaCALLCONTEXT_NONE)
        {
            EngineAttribute a = Store.Find(name);
            if (a == null)
            {
                throw new ArgumentException("unknown attribute: " + name);
            }
            MxDataType type = a.DataType;
            if (type == MxDataType.MxNoData)
            {
                type = Store.Get(a).GetDataType();
            }
            MxValue value = a.IsArray ? EngineStore.ParseArray(type, text) : EngineStore.ParseValue(type, text);
            var write = new EngineWrite { Name = a.Name, Text = text };
            lock (writes)
            {
                write.ResponseId = ++nextResponseId;
                writes.Add(write);
            }
            if (a.HasSetHandler && a.Primitive == Store.PrimitiveId)
            {
                var handle = new AttributeHandle { shPrimitiveId = a.Primitive, shAttributeId = a.Id, shPropertyId = PropertyValue };
                var info = new SetInfo { callContext = context, responseId = write.ResponseId };
                var status = new MxStatus { success = -1 };
                Call(() => Primitive.SetHandler(ref handle, ref info, value, ref status));
                write.Status = status;
            }
            else
            {
                lock (Store.Sync)
                {
                    Store.Put(a, value);
                    Store.PutQuality(a, EngineStore.QualityGood);
                }
                write.Status = new MxStatus { success = -1, Category = MxStatusCategory.MxCategoryOk, detectedBy = MxStatusSource.MxSourceEngine };
            }
            if (write.Status.Category != MxStatusCategory.MxCategoryPending)
            {
                write.Result = write.Status;
                write.Completed = true;
            }
            Report("write", write, write.Status);
            return write;
        }

        internal void CompletePending(int responseId, MxStatus status)
        {
            EngineWrite write;
            lock (writes)
            {
                write = writes.FirstOrDefault(w => w.ResponseId == responseId && !w.Completed);
                if (write == null)
                {
                    return;
                }
                write.Result = status;
                write.Completed = true;
            }
            Report("response", write, status);
        }

        private void Report(string what, EngineWrite write, MxStatus status)
        {
            if (Log == null)
            {
                return;
            }
            string text = what + " #" + write.ResponseId + " " + write.Name + "=" + write.Text + ": " + (status.Category == MxStatusCategory.MxCategoryOk ? "MxCategoryOk" : status.Category.ToString());
            if (status.detail != 0)
            {
                text += " " + status.detail + " (" + Primitive.GetStatusDescription(status.detail) + ")";
            }
            Log.WriteLine(text);
        }

        /// <summary>The writes still waiting for the primitive's answer.</summary>
        public IList<EngineWrite> Pending
        {
            get
            {
                lock (writes)
                {
                    return writes.Where(w => !w.Completed).ToList();
                }
            }
        }

        /// <summary>Off scan, then Shutdown. The Marshal.ReleaseComObject that primitives call on
        /// their (managed) site there throws: the engine catches it as the primitive's failure.</summary>
        public void Stop()
        {
            Call(() =>
            {
                Primitive.SetScanState(false);
                try
                {
                    Primitive.Shutdown();
                }
                catch (ArgumentException ex)
                {
                    Log?.WriteLine("Shutdown: " + ex.Message);
                }
                (Primitive as IDisposable)?.Dispose();
            });
        }
    }
}
