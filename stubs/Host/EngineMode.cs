// Stand-in for the runtime engine host program.
// Usage: Host engine <ProgId> <object.xml> [scans] [--period=ms] [--context=action|security] [[scan:]Attribute=Value ...]
//                    [+ <ProgId> <object.xml> [[scan:]Attribute=Value ...] ...]
// Runs the runtime object marked [ProgId] over the attributes of the object file
// (format: stubs/ArchestrA/EngineStore.cs): Initialize, Startup, on scan, then <scans> scans
// of Execute every <period> ms (default 10 scans, 200 ms). Each Attribute=Value is a client
// write handed to SetHandler before scan <scan> (default 1). The attributes are printed after
// the first scan, those that changed after each later one, and all of them after Shutdown.
// Objects after "+" run in the same process (sharing what is process-wide, such as the DCM's
// connections), started in order and scanned together; each has its own writes.
// A value "@file" or "base64:..." is a custom structure of those bytes; an array attribute takes
// ";"-separated elements. The file's registry values are set in HKLM while the object runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using ArchestrA.Engine;
using Microsoft.Win32;

namespace Host
{
    public static class EngineMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host engine <ProgId> <object.xml> [scans] [--period=ms] [--context=action|security] [[scan:]Attribute=Value ...] [+ <ProgId> <object.xml> [[scan:]Attribute=Value ...] ...]");
                return 2;
            }
            int scans = 10;
            int period = 200;
            var context = ElleLix.Core.ECALLCONTEXTFLAG.aaCALLCONTEXT_NONE;
            var objects = new List<string[]>();
            var writes = new List<List<KeyValuePair<int, string>>>();
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (i == 0 || arg == "+")
                {
                    // An object: its ProgId and file, first or after "+".
                    int at = arg == "+" ? i + 1 : i;
                    if (at + 1 >= args.Length)
                    {
                        Console.Error.WriteLine("+ needs <ProgId> <object.xml>");
                        return 2;
                    }
                    objects.Add(new[] { args[at], args[at + 1] });
                    writes.Add(new List<KeyValuePair<int, string>>());
                    i = at + 1;
                }
                else if (arg.StartsWith("--period=", StringComparison.Ordinal))
                {
                    period = int.Parse(arg.Substring(9), CultureInfo.InvariantCulture);
                }
                else if (arg.StartsWith("--context=", StringComparison.Ordinal))
                {
                    // How the writes come: as actions (action), security-tested writes (security) or plain (none).
                    string c = arg.Substring(10);
                    context = c == "action" ? ElleLix.Core.ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION
                        : c == "security" ? ElleLix.Core.ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST : ElleLix.Core.ECALLCONTEXTFLAG.aaCALLCONTEXT_NONE;
                }
                else if (arg.Contains("="))
                {
                    int colon = arg.IndexOf(':');
                    int at = 1;
                    if (colon > 0 && colon < arg.IndexOf('=') && int.TryParse(arg.Substring(0, colon), out at))
                    {
                        arg = arg.Substring(colon + 1);
                    }
                    else
                    {
                        at = 1;
                    }
                    writes[writes.Count - 1].Add(new KeyValuePair<int, string>(at, arg));
                }
                else
                {
                    scans = int.Parse(arg, CultureInfo.InvariantCulture);
                }
            }

            var engines = new List<RuntimeEngine>();
            var restore = new List<Action>();
            try
            {
                foreach (string[] o in objects)
                {
                    Type runtimeClass = RuntimeEngine.FindByProgId(o[0], Program.BaseDirectory);
                    if (runtimeClass == null)
                    {
                        Console.Error.WriteLine("no runtime object with ProgId " + o[0]);
                        return 2;
                    }
                    EngineStore store = EngineStore.Load(o[1]);
                    restore.InsertRange(0, SetRegistry(store));
                    var engine = new RuntimeEngine(runtimeClass, store) { Log = Console.Out };
                    Console.WriteLine("engine: " + runtimeClass.FullName + " as " + engine.Store.Tagname);
                    engine.Start();
                    engines.Add(engine);
                }
                for (int scan = 1; scan <= scans; scan++)
                {
                    for (int e = 0; e < engines.Count; e++)
                    {
                        foreach (KeyValuePair<int, string> w in writes[e])
                        {
                            if (w.Key == scan)
                            {
                                int eq = w.Value.IndexOf('=');
                                engines[e].Write(w.Value.Substring(0, eq), w.Value.Substring(eq + 1), context);
                            }
                        }
                        engines[e].Scan();
                    }
                    foreach (RuntimeEngine engine in engines)
                    {
                        Console.WriteLine("scan " + scan + Of(engine, engines) + ":");
                        engine.Store.Print(Console.Out, scan > 1);
                    }
                    Thread.Sleep(period);
                }
                foreach (RuntimeEngine engine in engines)
                {
                    foreach (EngineWrite pending in engine.Pending)
                    {
                        Console.WriteLine("still pending: #" + pending.ResponseId + Of(engine, engines) + " " + pending.Name + "=" + pending.Text);
                    }
                }
                foreach (RuntimeEngine engine in engines)
                {
                    engine.Stop();
                }
                foreach (RuntimeEngine engine in engines)
                {
                    Console.WriteLine("after shutdown" + Of(engine, engines) + ":");
                    engine.Store.Print(Console.Out, false);
                }
            }
            finally
            {
                restore.ForEach(undo => undo());
            }
            Console.Out.Flush();
            // Threads the object left running (connection queues, timers) do not hold the engine.
            Environment.Exit(0);
            return 0;
        }

        /// <summary>" <tagname>" when several objects run, else nothing.</summary>
        private static string Of(RuntimeEngine engine, List<RuntimeEngine> engines)
        {
            return engines.Count > 1 ? " " + engine.Store.Tagname : "";
        }

        /// <summary>Sets the object file's HKLM values; returns what puts the earlier ones back
        /// (a key that was not there is removed again).</summary>
        private static List<Action> SetRegistry(EngineStore store)
        {
            var restore = new List<Action>();
            foreach (Tuple<string, string, string> v in store.RegistryValues)
            {
                RegistryKey existing = Registry.LocalMachine.OpenSubKey(v.Item1);
                object old = existing?.GetValue(v.Item2);
                existing?.Close();
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(v.Item1))
                {
                    key.SetValue(v.Item2, v.Item3);
                }
                restore.Insert(0, () =>
                {
                    if (existing == null)
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(v.Item1, false);
                        return;
                    }
                    using (RegistryKey k = Registry.LocalMachine.CreateSubKey(v.Item1))
                    {
                        if (old == null)
                        {
                            k.DeleteValue(v.Item2, false);
                        }
                        else
                        {
                            k.SetValue(v.Item2, old);
                        }
                    }
                });
            }
            return restore;
        }
    }
}
