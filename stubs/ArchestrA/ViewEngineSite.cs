// Stand-in for the view engine's internal primitive site (the engine is a host program and is not
// rebuilt): the platform services of ViewEnginePlatform, the value a set handler hands back to
// the writing client, the platform's registration and a system connection whose writes go into
// the engine's store and are answered through the caller's IMxCallback.
using System;
using System.Collections.Generic;
using ElleLix.Core;
using ElleLix.Core.Values;

namespace ArchestrA.Engine
{
    public partial class EngineSite : IInternalPrimitiveRuntimeSite
    {
        public RuntimeEngine Engine => engine;

        private ViewEnginePlatform Platform => ViewEnginePlatform.Of(engine);

        /// <summary>Kept as the engine's attribute "SystemSetOut" (ID 0 of the primitive) so that the
        /// value the handler fills in is printed with the attributes.</summary>
        public IMxValue GetSystemSetOutMxValue()
        {
            var value = new MxValue();
            Platform.SetOut = value;
            lock (store.Sync)
            {
                EngineAttribute a = store.GetOrAdd(primitive, 0);
                a.Name = "SystemSetOut";
                a.HasSetHandler = false;
                a.Value = value;
                a.Version++;
            }
            return value;
        }

        public void GetAccessManagerHost(ref IAccessManagerHost host) => host = Platform;

        public IScheduler GetScheduler() => Platform;

        public void GetCheckpointer(ref ICheckpointer checkpointer) => checkpointer = Platform;

        public ISecurityChecker GetSecurityChecker() => Platform;

        public IUserAuthenticator GetUserAuthenticator() => Platform;

        public IMxSystemConnection GetMxSystemConnection() => Platform.SystemConnection(engine);

        /// <summary>The platform is this machine; its name is the object file's "MyPlatform.Tagname"
        /// reference when it has one.</summary>
        public void GetPlatformInformation(out tagPlatformRegistrationInformation platform, out tagClusterRegistrationInformation cluster)
        {
            EngineAttribute name = store.Resolve("MyPlatform.Tagname", null);
            platform = new tagPlatformRegistrationInformation
            {
                platformName = name != null ? store.Get(name).GetString() : Environment.MachineName,
                nodeName = Environment.MachineName,
            };
            cluster = new tagClusterRegistrationInformation { clusterName = "" };
        }
    }

    public partial class ViewEnginePlatform
    {
        private ViewEngineSystemConnection connection;

        /// <summary>The value the last set handler handed back to its client.</summary>
        public MxValue SetOut { get; set; }

        public ViewEngineSystemConnection SystemConnection(RuntimeEngine engine) =>
            connection ?? (connection = new ViewEngineSystemConnection(engine.Store));
    }

    /// <summary>System writes to other objects' attributes ("Object.Attribute" references of the
    /// object file): stored at once and answered through the callback; an unknown reference is
    /// answered with a configuration error.</summary>
    public class ViewEngineSystemConnection : IMxSystemConnection
    {
        private readonly EngineStore store;
        private readonly Dictionary<int, string> references = new Dictionary<int, string>();
        private int next;

        public ViewEngineSystemConnection(EngineStore store)
        {
            this.store = store;
        }

        public int SystemRegisterReference(string reference)
        {
            lock (references)
            {
                references[++next] = reference;
                return next;
            }
        }

        public void SystemUnregisterReference(int referenceHandle)
        {
            lock (references)
            {
                references.Remove(referenceHandle);
            }
        }

        public void SystemSetAttribute(int referenceHandle, IMxValue value, IMxCallback callback)
        {
            string reference;
            lock (references)
            {
                references.TryGetValue(referenceHandle, out reference);
            }
            EngineAttribute a = store.Resolve(reference, store.Tagname);
            var status = new MxStatus { success = -1, Category = MxStatusCategory.MxCategoryOk, detectedBy = MxStatusSource.MxSourceEngine };
            if (a == null)
            {
                status.success = 0;
                status.Category = MxStatusCategory.MxCategoryConfigurationError;
            }
            else
            {
                lock (store.Sync)
                {
                    store.Put(a, (MxValue)value);
                    store.PutQuality(a, EngineStore.QualityGood);
                }
            }
            callback.OnSetAttributeResult(referenceHandle, ref status, status.success == -1 ? "" : "unknown reference " + reference, new MxValue());
        }
    }
}
