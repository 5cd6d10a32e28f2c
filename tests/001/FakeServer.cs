/*
 * Stands in for a history server through RealProxy: every call on the IServerInterface proxy
 * arrives in Invoke and is served by its method name. Calls that run SQL are logged in Sql in call
 * order and answered by the test's Answer delegate, while cursor calls are logged by name and
 * argument. GroupProxy serves IGroup the same way and hands back this fake's server, so both
 * proxies share one log and one set of settings. TagRows and InterpolationRows build the result
 * tables that a test's Answer returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.Tests.HistClient
{
    /// <summary>
    /// A history server and tag group for the tests: records the SQL that 001 hands it and
    /// answers from the test's own rows.
    /// </summary>
    internal sealed class FakeServer : RealProxy
    {
        /// <summary>
        /// Each SQL string, or cursor call name plus its first argument, in the order the code
        /// under test made the calls.
        /// </summary>
        public readonly List<string> Sql = new List<string>();
        /// <summary>
        /// Given each SQL string; the default answers null, and an Exception answer is thrown to
        /// the caller instead of being returned.
        /// </summary>
        public Func<string, object> Answer = sql => null;
        /// <summary>
        /// Read back through IsVersion9OrHigher, IsVersion10Pt2OrHigher and SystemVersion, so a
        /// test can act as an older server.
        /// </summary>
        public bool Version9 = true, Version10Pt2 = true;
        public string GroupSql = "";
        /// <summary>
        /// Must be set by any test whose code calls BuildTimeRanges without ranges, because that
        /// case converts through this zone.
        /// </summary>
        public aaTimeZone Zone;
        /// <summary>
        /// Returned for every ConnectionLock read, so callers that lock it all share one monitor.
        /// </summary>
        private readonly object m_lock = new object();

        public FakeServer() : base(typeof(IServerInterface)) { }

        /// <summary>
        /// Each read makes a new transparent proxy, but all of them route to this instance and its
        /// state.
        /// </summary>
        public IServerInterface Server { get { return (IServerInterface)GetTransparentProxy(); } }

        public IGroup Group { get { return (IGroup)new GroupProxy(this).GetTransparentProxy(); } }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            object result;
            switch (call.MethodName)
            {
                case "get_Name": result = "hist1"; break;
                case "get_ConnectionLock": result = m_lock; break;
                case "get_IsVersion9OrHigher": result = Version9; break;
                case "get_IsVersion10Pt2OrHigher": result = Version10Pt2; break;
                case "get_SystemVersion": result = Version10Pt2 ? "10.2.0.0" : "9.0.0.0"; break;
                case "get_UseHttp": result = false; break;
                case "CreateDataViewNoLock":
                case "CreateDataViewForWorker":
                case "ExecuteSingleIntValueCommandNoLock":
                case "CreateCursorNoLock":
                    Sql.Add((string)args[0]);
                    result = Answer((string)args[0]);
                    // Lets a test make one query fail, for example by answering a matching SQL
                    // string with an exception.
                    if (result is Exception) throw (Exception)result;
                    break;
                case "OpenCursorNoLock":
                case "CloseCursor":
                case "DeallocateCursor":
                    Sql.Add(call.MethodName + " " + args[0]);
                    result = null;
                    break;
                case "BuildTimeRanges":
                    // As the server does: one range per offset of its time zone.
                    if (args[0] == null) args[0] = Zone.ConvertToRanges((DateTime)args[1], (DateTime)args[2]);
                    result = null;
                    break;
                default:
                    // Any member not listed here fails loudly, so a test notices calls it does not
                    // expect.
                    throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }

        private sealed class GroupProxy : RealProxy
        {
            private readonly FakeServer m_server;
            public GroupProxy(FakeServer server) : base(typeof(IGroup)) { m_server = server; }
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object result;
                switch (call.MethodName)
                {
                    // Returns the owning fake's server proxy, so SQL issued through the group
                    // lands in the same Sql log.
                    case "GetServer": result = m_server.Server; break;
                    case "get_SQLString": result = m_server.GroupSql; break;
                    case "get_Name": result = "Public Groups"; break;
                    default: throw new NotSupportedException(call.MethodName);
                }
                // The group's members take no arguments to pass back, hence the null argument
                // array.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>Rows shaped like the tag queries' result: name, description, type.</summary>
        public static DataView TagRows(params object[] nameDescriptionType)
        {
            DataTable t = new DataTable();
            t.Columns.Add("TagName", typeof(string));
            t.Columns.Add("HierarchicalName", typeof(string));
            t.Columns.Add("TagType", typeof(int));
            t.Columns.Add("DateCreated", typeof(DateTime));
            t.Columns.Add("Description", typeof(string));
            t.Columns.Add("StorageType", typeof(short));
            t.Columns.Add("EU", typeof(string));
            foreach (string c in new[] { "AnalogMinRaw", "AnalogMaxRaw", "AnalogMinEU", "AnalogMaxEU" }) t.Columns.Add(c, typeof(double));
            foreach (string c in new[] { "Address", "Msg0", "Msg1" }) t.Columns.Add(c, typeof(string));
            t.Columns.Add("AnalogRawType", typeof(int));
            t.Columns.Add("SourceTag", typeof(string));
            t.Columns.Add("SourceServer", typeof(string));
            // Arguments come in triples of name, description and aaTagType, for example
            // ("Pump.Flow", "Flow", aaTagType.ANALOG) makes one row.
            for (int i = 0; i < nameDescriptionType.Length; i += 3)
            {
                string name = (string)nameDescriptionType[i];
                // The name fills both TagName and HierarchicalName; the remaining columns get the
                // same fixed values in every row.
                t.Rows.Add(name, name, (int)(aaTagType)nameDescriptionType[i + 2], new DateTime(2020, 1, 1), nameDescriptionType[i + 1],
                    (short)aaStorageType.Delta, "", 0.0, 4095.0, 0.0, 100.0, "", "OFF", "ON", 3, "", "");
            }
            return t.DefaultView;
        }

        /// <summary>The analog tags' interpolation types: TagName, AnalogInterpolationType.</summary>
        public static DataView InterpolationRows(params object[] nameType)
        {
            DataTable t = new DataTable();
            t.Columns.Add("TagName", typeof(string));
            t.Columns.Add("AnalogInterpolationType", typeof(byte));
            // Arguments come in pairs of tag name and aaInterpolationType, stored as a byte to
            // match the column type.
            for (int i = 0; i < nameType.Length; i += 2) t.Rows.Add(nameType[i], (byte)(aaInterpolationType)nameType[i + 1]);
            return t.DefaultView;
        }
    }
}
