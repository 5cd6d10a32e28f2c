// Stand-in for the runtime engine's primitive site (the engine is a host program and is not
// rebuilt): what a runtime primitive reaches through IPrimitiveRuntimeSite(2/Ex) and its
// supervisory connection, over an EngineStore.
using System;
using System.Collections.Generic;
using ElleLix.Core;
using ElleLix.Core.Values;
using ElleLix.MessageExchange;

namespace ArchestrA.Engine
{
    public class EngineSite : IPrimitiveRuntimeSite, IPrimitiveRuntimeSite2, IPrimitiveRuntimeSiteEx, IMxConnectionAccess
    {
        private readonly RuntimeEngine engine;
        private readonly EngineStore store;
        private readonly short primitive;

        public EngineSite(RuntimeEngine engine, short primitive)
        {
            this.engine = engine;
            store = engine.Store;
            this.primitive = primitive;
        }

        private EngineAttribute At(short id) => store.GetOrAdd(primitive, id);

        private void Put(short id, MxValue v) => store.Put(At(id), v);

        // IPrimitiveRuntimeSite

        public void GetAttribute(ref AttributeHandle handle, IMxValue value)
        {
            EngineAttribute a = store.GetOrAdd(handle.shPrimitiveId, handle.shAttributeId);
            var target = (MxValue)value;
            switch (handle.shPropertyId)
            {
                case RuntimeEngine.PropertyQuality:
                    short q = a.Quality;
                    target.PutMxDataQuality(ref q);
                    break;
                case RuntimeEngine.PropertyDataType:
                    target.PutMxDataType(a.DataType);
                    break;
                default:
                    MxValue v = store.Get(a);
                    if (handle.shIndex1 > 0)
                    {
                        v.GetElement(handle.shIndex1, target);
                    }
                    else
                    {
                        target.CopyFrom(v);
                    }
                    break;
            }
        }

        public void SetAttribute(ref AttributeHandle handle, IMxValue value)
        {
            EngineAttribute a = store.GetOrAdd(handle.shPrimitiveId, handle.shAttributeId);
            var source = (MxValue)value;
            lock (store.Sync)
            {
                switch (handle.shPropertyId)
                {
                    case RuntimeEngine.PropertyQuality:
                        store.PutQuality(a, source.GetMxDataQuality());
                        break;
                    case RuntimeEngine.PropertyDataType:
                        a.DataType = source.GetMxDataType();
                        store.Put(a, EngineStore.Coerce(a.Value, a.DataType));
                        break;
                    default:
                        if (handle.shIndex1 > 0)
                        {
                            MxValue array = store.Get(a);
                            array.PutElement(handle.shIndex1, source);
                            store.Put(a, array);
                        }
                        else
                        {
                            store.Put(a, source);
                        }
                        break;
                }
            }
        }

        public short AddAttribute(string name, MxAttributeCategory category, bool hasSetHandler)
        {
            return store.Add(primitive, name, hasSetHandler);
        }

        // IPrimitiveRuntimeSite2

        public bool GetBoolean(short id) => store.Get(At(id)).GetBoolean();
        public void PutBoolean(short id, bool value) { var v = new MxValue(); v.PutBoolean(value); Put(id, v); }
        public int GetInteger(short id) => store.Get(At(id)).GetInteger();
        public void PutInteger(short id, int value) { var v = new MxValue(); v.PutInteger(value); Put(id, v); }
        public float GetFloat(short id) => store.Get(At(id)).GetFloat();
        public void PutFloat(short id, float value) { var v = new MxValue(); v.PutFloat(value); Put(id, v); }
        public double GetDouble(short id) => store.Get(At(id)).GetDouble();
        public void PutDouble(short id, double value) { var v = new MxValue(); v.PutDouble(value); Put(id, v); }
        public string GetString(short id) => store.Get(At(id)).GetString();
        public void PutString(short id, string value) { var v = new MxValue(); v.PutString(value); Put(id, v); }
        public VB_LARGE_INTEGER GetElapsedTime(short id) => store.Get(At(id)).GetElapsedTime();
        public void PutElapsedTime(short id, ref VB_LARGE_INTEGER value) { var v = new MxValue(); v.PutElapsedTime(ref value); Put(id, v); }
        public short GetCustomEnum(short id) => (short)store.Get(At(id)).GetInteger();

        public void SetNumElements(short id, int count)
        {
            lock (store.Sync)
            {
                MxValue v = store.Get(At(id));
                v.SetDimensionSize(count);
                Put(id, v);
            }
        }

        public MxStatus GetMxStatusArrayItem(short id, int index)
        {
            var item = new MxValue();
            store.Get(At(id)).GetElement(index, item);
            return item.GetMxStatus();
        }

        public void PutMxStatusArrayItem(short id, int index, MxStatus value)
        {
            var item = new MxValue();
            item.PutMxStatus(ref value);
            PutItem(id, index, item);
        }

        public void PutStringArrayItem(short id, int index, string value)
        {
            var item = new MxValue();
            item.PutString(value);
            PutItem(id, index, item);
        }

        private void PutItem(short id, int index, MxValue item)
        {
            lock (store.Sync)
            {
                MxValue v = store.Get(At(id));
                v.PutElement(index, item);
                Put(id, v);
            }
        }

        public void GetPrimitiveAttributeSite(short primitiveId, ref IPrimitiveRuntimeSite2 site)
        {
            site = new EngineSite(engine, primitiveId);
        }

        // IPrimitiveRuntimeSiteEx

        public void MxConnectionSetResponse(ECALLCONTEXTFLAG callContext, int responseId, ref MxStatus status)
        {
            engine.CompletePending(responseId, status);
        }

        // IMxConnectionAccess

        public void GetMxConnection(out object connection)
        {
            connection = engine.Connection;
        }
    }

    /// <summary>The object's supervisory connection: references to other objects' attributes
    /// resolve in the same store; a write is done at once and answered Ok.</summary>
    public class EngineSupervisoryConnection : IMxSupervisoryConnection
    {
        private readonly EngineStore store;
        private readonly Dictionary<int, EngineAttribute> registered = new Dictionary<int, EngineAttribute>();
        private int nextId;

        public EngineSupervisoryConnection(EngineStore store)
        {
            this.store = store;
        }

        public int SupervisoryRegisterReference(MxReference reference, bool lockReference, bool activate, string statusReference)
        {
            lock (registered)
            {
                registered[++nextId] = store.Resolve(reference.FullReferenceString, reference.Context);
                return nextId;
            }
        }

        public void SupervisoryUnregisterReference(int referenceId)
        {
            lock (registered)
            {
                registered.Remove(referenceId);
            }
        }

        private EngineAttribute Lookup(int referenceId)
        {
            lock (registered)
            {
                EngineAttribute a;
                return registered.TryGetValue(referenceId, out a) ? a : null;
            }
        }

        private static MxStatus Status(MxStatusCategory category)
        {
            return new MxStatus
            {
                success = (short)(category == MxStatusCategory.MxCategoryOk ? -1 : 0),
                Category = category,
                detectedBy = MxStatusSource.MxSourceEngine,
            };
        }

        public IMxValue SupervisoryGetAttribute(int referenceId, out short quality, out MxStatus status)
        {
            EngineAttribute a = Lookup(referenceId);
            if (a == null)
            {
                quality = EngineStore.QualityBad;
                status = Status(MxStatusCategory.MxCategoryConfigurationError);
                return new MxValue();
            }
            lock (store.Sync)
            {
                quality = a.Quality;
                status = Status(MxStatusCategory.MxCategoryOk);
                return store.Get(a);
            }
        }

        public void SupervisorySetAttribute(int referenceId, IMxValue value, out MxStatus status)
        {
            EngineAttribute a = Lookup(referenceId);
            if (a == null)
            {
                status = Status(MxStatusCategory.MxCategoryConfigurationError);
                return;
            }
            lock (store.Sync)
            {
                store.Put(a, (MxValue)value);
                store.PutQuality(a, EngineStore.QualityGood);
            }
            status = Status(MxStatusCategory.MxCategoryOk);
        }
    }
}
