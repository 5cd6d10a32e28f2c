// `Host client <type> [config] [options]`: the visualization host for client controls
// (IWellKnownClientControl). It creates the control, initializes it with a site (ClientSite),
// loads the configuration (.xml through Load(XmlNode), anything else through the binary
// Load(IBinaryReader)), runs OnStartup/OnShow in a window and OnHide/OnShutDown on close.
// Options:
//   --design           design mode: no run-time start; shows the configuration pages
//   --pages            show the control's configuration pages (OK commits them)
//   --values <file>    expression values, "name=value" a line (read again each second)
//   --run <file>       a run script, one command a line:
//                        wait <seconds> | alarm <alarm-list command> | call <member path> [args]
//                        get <member path> | pages | save <file> | close | undo | redo
//   --save <file>      save the configuration on close (.xml or binary)
// The control's parameterless events are printed as "event <Name>" when raised.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace Host
{
    public static class ClientMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Host client <type> [config] [--design] [--pages] [--values file] [--run file] [--save file]");
                return 2;
            }
            Type type = Program.FindType(args[0]);
            if (type == null || !typeof(IWellKnownClientControl).IsAssignableFrom(type))
            {
                Console.Error.WriteLine("client control not found: " + args[0]);
                return 2;
            }
            string config = null, values = null, run = null, save = null;
            bool design = false, pages = false;
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--design": design = true; break;
                    case "--pages": pages = true; break;
                    case "--values": values = args[++i]; break;
                    case "--run": run = args[++i]; break;
                    case "--save": save = args[++i]; break;
                    default: config = args[i]; break;
                }
            }
            var control = (Control)Activator.CreateInstance(type);
            var client = (IWellKnownClientControl)control;
            var site = new ClientSite(design, values);
            client.Initialize(site);
            if (config != null)
            {
                Load(client, config);
            }
            HookEvents(control);

            var window = new Form { Text = type.Name, Width = 1000, Height = 600 };
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            var runtime = control as IRuntimeEvents;
            window.Shown += (s, e) =>
            {
                if (!design && runtime != null)
                {
                    runtime.OnStartup();
                    runtime.OnShow();
                }
                if (pages)
                {
                    ShowPages(client, site);
                }
                if (run != null)
                {
                    new ScriptRunner(window, control, site, File.ReadAllLines(run)).Start();
                }
            };
            window.FormClosing += (s, e) =>
            {
                if (!design && runtime != null)
                {
                    runtime.OnHide();
                    runtime.OnShutDown();
                }
                if (save != null)
                {
                    Save(client, save);
                }
            };
            Application.Run(window);
            return 0;
        }

        public static void Load(IWellKnownClientControl client, string path)
        {
            if (path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                var doc = new XmlDocument();
                doc.Load(path);
                client.Load(doc.DocumentElement);
            }
            else
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    client.Load(new ClientBinaryReader(stream));
                }
            }
        }

        public static void Save(IWellKnownClientControl client, string path)
        {
            if (path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                var doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Configuration");
                doc.AppendChild(root);
                client.Save(doc, root);
                doc.Save(path);
            }
            else
            {
                using (FileStream stream = File.Create(path))
                {
                    var writer = new ClientBinaryWriter(stream);
                    client.Save(writer);
                    writer.Flush();
                }
            }
            Console.WriteLine("saved " + path);
        }

        /// <summary>The control's configuration pages as tabs; OK commits each page, Cancel cancels.</summary>
        public static DialogResult ShowPages(IWellKnownClientControl client, ClientSite site)
        {
            var dialog = new Form { Text = "Configuration", Width = 900, Height = 640, StartPosition = FormStartPosition.CenterParent };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var controls = new List<ICustomConfigurationControl>();
            var editor = new PageSite();
            foreach (ICustomConfigurationData data in client.CustomConfigurations ?? new ICustomConfigurationData[0])
            {
                ICustomConfigurationControl page = data.Control;
                var tab = new TabPage(data.DisplayName) { AutoScroll = true };
                if (page is Control pageControl)
                {
                    tab.Controls.Add(pageControl);
                }
                tabs.TabPages.Add(tab);
                page.Initialize(editor);
                controls.Add(page);
            }
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            dialog.Controls.Add(tabs);
            dialog.Controls.Add(buttons);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            DialogResult result = dialog.ShowDialog();
            foreach (ICustomConfigurationControl page in controls)
            {
                if (result == DialogResult.OK)
                {
                    page.Commit();
                }
                else
                {
                    page.Cancel();
                }
            }
            Console.WriteLine("pages " + result);
            return result;
        }

        private sealed class PageSite : ICustomConfigurationSite
        {
            public bool IsReadOnly => false;
            public void ErrorStateChanged() => Console.WriteLine("pages error state changed");
        }

        /// <summary>Prints each raise of the control's parameterless events.</summary>
        private static void HookEvents(Control control)
        {
            foreach (EventInfo e in control.GetType().GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                MethodInfo invoke = e.EventHandlerType.GetMethod("Invoke");
                if (invoke.GetParameters().Length != 0 || invoke.ReturnType != typeof(void))
                {
                    continue;
                }
                string name = e.Name;
                Action print = () => Console.WriteLine("event " + name);
                e.AddEventHandler(control, Delegate.CreateDelegate(e.EventHandlerType, print.Target, print.Method));
            }
        }

        /// <summary>Runs a run script on the UI thread, one command per timer tick.</summary>
        private sealed class ScriptRunner
        {
            private readonly Form m_window;
            private readonly Control m_control;
            private readonly ClientSite m_site;
            private readonly Queue<string> m_lines;
            private readonly Timer m_timer = new Timer { Interval = 100 };

            public ScriptRunner(Form window, Control control, ClientSite site, IEnumerable<string> lines)
            {
                m_window = window;
                m_control = control;
                m_site = site;
                m_lines = new Queue<string>(lines);
                m_timer.Tick += (s, e) => Step();
            }

            public void Start() => m_timer.Start();

            private void Step()
            {
                m_timer.Stop();
                m_timer.Interval = 100;
                while (m_lines.Count > 0)
                {
                    string line = m_lines.Dequeue().Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    string verb = line.Split(' ')[0].ToLowerInvariant();
                    string rest = line.Substring(verb.Length).Trim();
                    try
                    {
                        switch (verb)
                        {
                            case "wait":
                                m_timer.Interval = Math.Max(1, (int)(double.Parse(rest, CultureInfo.InvariantCulture) * 1000));
                                m_timer.Start();
                                return;
                            case "alarm":
                                Console.WriteLine("alarm " + rest + ": " + Alarms.Apply(rest));
                                break;
                            case "call":
                            case "get":
                                object result = Invoke(m_control, rest);
                                Console.WriteLine(verb + " " + rest + " = " + result);
                                break;
                            case "pages":
                                ShowPages((IWellKnownClientControl)m_control, m_site);
                                break;
                            case "undo":
                                Console.WriteLine("undo: " + m_site.Undo());
                                break;
                            case "redo":
                                Console.WriteLine("redo: " + m_site.Redo());
                                break;
                            case "save":
                                Save((IWellKnownClientControl)m_control, rest);
                                break;
                            case "close":
                                m_window.Close();
                                return;
                            default:
                                Console.WriteLine("unknown command: " + line);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Exception inner = ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex;
                        Console.WriteLine(verb + " " + rest + " failed: " + inner);
                    }
                }
            }
        }

        /// <summary>Calls a member path on the control: "Ack.All 'comment'" calls the method All of the
        /// object in property Ack with the arguments (quoted strings, numbers, true/false); a path
        /// naming a property reads it (sets it, given one argument); a number in the path indexes a list.</summary>
        public static object Invoke(object target, string command)
        {
            Match m = Regex.Match(command, @"^([\w.]+)\s*(.*)$");
            string[] path = m.Groups[1].Value.Split('.');
            var args = new List<string>();
            foreach (Match a in Regex.Matches(m.Groups[2].Value, @"'((?:[^']|'')*)'|""([^""]*)""|(\S+)"))
            {
                args.Add(a.Groups[1].Success ? a.Groups[1].Value.Replace("''", "'") : a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Value);
            }
            object current = target;
            for (int i = 0; i < path.Length - 1; i++)
            {
                // a number steps into a list: "HistorySources.Items.0.UNCPath"
                current = current is System.Collections.IList list && int.TryParse(path[i], out int index)
                    ? list[index] : current.GetType().GetProperty(path[i]).GetValue(current, null);
            }
            string last = path[path.Length - 1];
            MethodInfo method = current.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == last && x.GetParameters().Length == args.Count);
            if (method == null)
            {
                PropertyInfo property = current.GetType().GetProperty(last);
                if (property == null)
                {
                    throw new MissingMemberException(current.GetType().Name, last);
                }
                if (args.Count == 1)
                {
                    property.SetValue(current, Convert.ChangeType(args[0], property.PropertyType, CultureInfo.InvariantCulture), null);
                }
                return property.GetValue(current, null);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[args.Count];
            for (int i = 0; i < args.Count; i++)
            {
                values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
            }
            return method.Invoke(current, values);
        }

        /// <summary>The alarm manager stand-in's alarm list, where one is loaded.</summary>
        private static class Alarms
        {
            public static bool Apply(string command) => AlarmMgrDataProviderCOM.AlarmList.Apply(command);
        }
    }
}
