// Stand-in for the runtime engine's part in running scripts (the native script primitive).
// Usage: Host script <file> [scans]
// Compiles the file's script sections with the script package compiler (037), loads the assembly
// bytes with the script runtime (038), starts it over an attribute store, runs <scans> scans
// (default: as many as the longest attribute list) of ExecuteIfTriggered and prints what each scan
// did, the data-change values the runtime reports and the attributes; then OffScan and Shutdown.
// File format (samples in stubs/Host/samples/*.script):
//   [Settings]     Trigger = WhileTrue|WhileFalse|OnTrue|OnFalse|DataChange|Periodic, Deadband = 0.5,
//                  QualityChange = true, Timeout = 1000 (ms), Context = INITIAL_START|DEPLOY|ENABLED,
//                  OldValue = text, OldQuality = 0, Aliases = name, name
//   [Attributes]   Object.Attribute = value of scan 1, value of scan 2, ...  (set before each scan;
//                  numbers, true/false, text, or ? for bad quality; past the list the value stays)
//   [Declarations] [Expression] [Startup] [OnScan] [Execute] [OffScan] [Shutdown]: script text
// Lines starting with # in Settings and Attributes are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ArchestrA.Core;
using ElleLix.Core;
using ElleLix.Scripting;
using ScriptNative;

namespace Host
{
    /// <summary>
    /// Splits the file into named sections, reads the trigger and timing from Settings and a value
    /// list per attribute from Attributes, and compiles the script sections, returning 1 on a
    /// compile error. The compiled bytes feed a ScriptFactory whose script starts under client id
    /// 1, with scan 1's values already stored. Each scan writes its values into that client's
    /// attribute store, so a used-up list leaves its last value and "?" keeps the value at quality
    /// 3. It then calls ExecuteIfTriggered and reports a COMException as a stop. Unless a count is
    /// given, the number of scans is the longest list's length, at least 1.
    /// </summary>
    public static class ScriptMode
    {
        private static readonly string[] Sections = { "Declarations", "Expression", "Startup", "OnScan", "Execute", "OffScan", "Shutdown" };
        private const int ClientId = 1;

        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Host script <file> [scans]");
                return 2;
            }
            var sections = ReadSections(args[0]);
            var settings = Pairs(sections, "Settings").ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
            var attributes = Pairs(sections, "Attributes").Select(p => new KeyValuePair<string, string[]>(p.Key, p.Value.Split(',').Select(v => v.Trim()).ToArray())).ToList();
            Func<string, string, string> setting = (name, fallback) => settings.ContainsKey(name) ? settings[name] : fallback;
            TriggerType trigger = (TriggerType)Enum.Parse(typeof(TriggerType), setting("Trigger", "Periodic"), true);
            double deadband = double.Parse(setting("Deadband", "0"), CultureInfo.InvariantCulture);
            bool qualityChange = bool.Parse(setting("QualityChange", "false"));
            int timeout = int.Parse(setting("Timeout", "1000"), CultureInfo.InvariantCulture);
            var context = (ESTARTUPCONTEXT)Enum.Parse(typeof(ESTARTUPCONTEXT), setting("Context", "INITIAL_START"), true);
            string[] aliases = setting("Aliases", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
            int scans = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : Math.Max(1, attributes.Select(a => a.Value.Length).DefaultIfEmpty(1).Max());

            byte[] binary = Compile(Path.GetFileNameWithoutExtension(args[0]), sections, aliases);
            if (binary == null)
            {
                return 1;
            }

            ScriptRuntimeHost.Register(
                (value, quality) => Console.WriteLine("  data change reported: " + value + " (quality " + quality + ")"),
                message => Console.WriteLine("  warning: " + message));
            var factory = new ScriptFactory();
            factory.Initialize(Guid.NewGuid().ToString(), binary);
            ScriptProxy proxy = factory.CreateScript();
            Apply(attributes, 1);
            proxy.Startup(ClientId, (int)context, trigger, setting("OldValue", ""), int.Parse(setting("OldQuality", "0"), CultureInfo.InvariantCulture));
            proxy.OnScan();
            Console.WriteLine("started: trigger " + trigger + ", context " + context);
            for (int scan = 1; scan <= scans; scan++)
            {
                Apply(attributes, scan);
                string result;
                try
                {
                    result = proxy.ExecuteIfTriggered(trigger, qualityChange, deadband, timeout) ? "executed" : "not triggered";
                }
                catch (COMException ex)
                {
                    result = "stopped: " + ex.Message + " (0x" + ex.ErrorCode.ToString("X8") + ")";
                }
                Console.WriteLine("scan " + scan + ": " + result + " | " + Print());
            }
            proxy.OffScan();
            proxy.Shutdown();
            Console.WriteLine("shutdown | " + Print());
            return 0;
        }

        /// <summary>Compiles the sections the way the native script primitive calls the package;
        /// prints the references or the error.</summary>
        private static byte[] Compile(string name, Dictionary<string, string> sections, string[] aliases)
        {
            var values = new List<MxValue>();
            Func<MxValue, MxValue> keep = v => { values.Add(v); return v; };
            Func<string, IntPtr> text = section => keep(new MxValue(sections.ContainsKey(section) ? sections[section] : "")).Handle;
            try
            {
                MxValue binary = keep(new MxValue()), error = keep(new MxValue()), line = keep(new MxValue()), column = keep(new MxValue());
                MxValue dependencies = keep(new MxValue()), references = keep(new MxValue()), referenceFlags = keep(new MxValue()), aliasFlags = keep(new MxValue());
                new ScriptPackage().Compile("", "", "Object_001", name, "", "",
                    keep(new MxValue("Script_" + Guid.NewGuid().ToString("N"))).Handle, keep(new MxValue(aliases)).Handle,
                    text("Declarations"), text("Startup"), text("OnScan"), text("Expression"), text("Execute"), text("OffScan"), text("Shutdown"),
                    binary.Handle, error.Handle, line.Handle, column.Handle, dependencies.Handle, references.Handle, referenceFlags.Handle, aliasFlags.Handle);
                if (error.String.Length > 0)
                {
                    Console.WriteLine("compile error at line " + line.Integer + ", column " + column.Integer + ": " + error.String);
                    return null;
                }
                byte[] bytes = binary.Blob;
                Console.WriteLine("compiled: " + bytes.Length + " bytes");
                for (int i = 1; i <= references.Count; i++)
                {
                    Console.WriteLine("  reference " + references.StringAt(i) + Usage(referenceFlags.IntegerAt(i)));
                }
                for (int i = 1; i <= aliasFlags.Count; i++)
                {
                    Console.WriteLine("  alias " + aliases[i - 1] + Usage(aliasFlags.IntegerAt(i)));
                }
                for (int i = 1; i <= dependencies.Count; i++)
                {
                    Console.WriteLine("  library " + dependencies.StringAt(i));
                }
                return bytes;
            }
            finally
            {
                values.ForEach(v => v.Dispose());
            }
        }

        private static string Usage(int flags)
        {
            return ((flags & 1) != 0 ? " read" : "") + ((flags & 2) != 0 ? " written" : "") + (flags == 0 ? " unused" : "");
        }

        private static Dictionary<string, string> ReadSections(string path)
        {
            var sections = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string current = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    current = trimmed.Substring(1, trimmed.Length - 2);
                    if (current != "Settings" && current != "Attributes" && !Sections.Contains(current, StringComparer.OrdinalIgnoreCase))
                    {
                        throw new FormatException("unknown section [" + current + "]");
                    }
                    sections[current] = "";
                }
                else if (current != null)
                {
                    sections[current] += (sections[current].Length > 0 ? "\n" : "") + line;
                }
            }
            foreach (string key in sections.Keys.ToList())
            {
                sections[key] = sections[key].Trim();
            }
            return sections;
        }

        private static IEnumerable<KeyValuePair<string, string>> Pairs(Dictionary<string, string> sections, string section)
        {
            string text;
            if (!sections.TryGetValue(section, out text))
            {
                yield break;
            }
            foreach (string line in text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int eq = line.IndexOf('=');
                yield return new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
        }

        /// <summary>Puts each attribute's value of the scan into the store.</summary>
        private static void Apply(List<KeyValuePair<string, string[]>> attributes, int scan)
        {
            IDictionary<string, MxAttribute> store = MxClient.Attributes(ClientId);
            foreach (KeyValuePair<string, string[]> attribute in attributes)
            {
                if (scan > attribute.Value.Length)
                {
                    continue;
                }
                string text = attribute.Value[scan - 1];
                MxAttribute current;
                if (text == "?")
                {
                    store[attribute.Key] = new MxAttribute(store.TryGetValue(attribute.Key, out current) ? current.Value : null, 3);
                    continue;
                }
                int integer;
                double real;
                bool flag;
                object value = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer) ? integer
                    : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real) ? real
                    : bool.TryParse(text, out flag) ? (object)flag : text.Trim('"');
                store[attribute.Key] = new MxAttribute(value);
            }
        }

        private static string Print()
        {
            return string.Join("  ", MxClient.Attributes(ClientId).OrderBy(a => a.Key, StringComparer.OrdinalIgnoreCase).Select(a => a.Key + "=" + a.Value));
        }
    }
}
