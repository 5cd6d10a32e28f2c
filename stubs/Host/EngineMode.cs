// Stand-in for the runtime engine host program.
// Usage: Host engine <ProgId> <object.xml> [scans] [--period=ms] [--context=action|security] [[scan:]Attribute=Value ...]
// Runs the runtime object marked [ProgId] over the attributes of the object file
// (format: stubs/ArchestrA/EngineStore.cs): Initialize, Startup, on scan, then <scans> scans
// of Execute every <period> ms (default 10 scans, 200 ms). Each Attribute=Value is a client
// write handed to SetHandler before scan <scan> (default 1). The attributes are printed after
// the first scan, those that changed after each later one, and all of them after Shutdown.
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
                Console.Error.WriteLine("usage: Host engine <ProgId> <object.xml> [scans] [--period=ms] [--context=action|security] [[scan:]Attribute=Value ...]");
                return 2;
            }
            int scans = 10;
            int period = 200;
            var context = ElleLix.Core.ECALLCONTEXTFLAG.aaCALLCONTEXT_NONE;
            var writes = new List<KeyValuePair<int, string>>();
            for (int i = 2; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.StartsWith("--period=", StringComparison.Ordinal))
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
                    writes.Add(new KeyValuePair<int, string>(at, arg));
                }
                else
                {
                    scans = int.Parse(arg, CultureInfo.InvariantCulture);
                }
            }

            Type runtimeClass = RuntimeEngine.FindByProgId(args[0], Program.BaseDirectory);
            if (runtimeClass == null)
            {
                Console.Error.WriteLine("no runtime object with ProgId " + args[0]);
                return 2;
            }
            EngineStore store = EngineStore.Load(args[1]);
            List<Action> restore = SetRegistry(store);
            try
            {
                var engine = new RuntimeEngine(runtimeClass, store) { Log = Console.Out };
                Console.WriteLine("engine: " + runtimeClass.FullName + " as " + engine.Store.Tagname);
                engine.Start();
                for (int scan = 1; scan <= scans; scan++)
                {
                    foreach (KeyValuePair<int, string> w in writes)
                    {
                        if (w.Key == scan)
                        {
                            int eq = w.Value.IndexOf('=');
                            engine.Write(w.Value.Substring(0, eq), w.Value.Substring(eq + 1), context);
                        }
                    }
                    engine.Scan();
                    Console.WriteLine("scan " + scan + ":");
                    engine.Store.Print(Console.Out, scan > 1);
                    Thread.Sleep(period);
                }
                foreach (EngineWrite pending in engine.Pending)
                {
                    Console.WriteLine("still pending: #" + pending.ResponseId + " " + pending.Name + "=" + pending.Text);
                }
                engine.Stop();
                Console.WriteLine("after shutdown:");
                engine.Store.Print(Console.Out, false);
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
