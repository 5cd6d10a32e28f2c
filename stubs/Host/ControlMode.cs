// `Host control <type> [properties]`: the client programs. Shows a library control or dialog in a window.
// A properties file ("Name=Value" a line, # comments) sets the control's properties in order once the
// window is shown, as a graphic's scripts would (cmd* triggers included). Arguments that are not a properties
// file are constructor arguments instead: `Host control <type> [arguments]` (ControlMode.Arguments.cs).
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Host
{
    public static partial class ControlMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Host control <type> [properties]");
                return 2;
            }
            Type type = Program.FindType(args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("type not found: " + args[0]);
                return 2;
            }
            object instance = Create(type, args);
            if (instance == null)
            {
                return 2;
            }
            HandServerList(type, instance);
            switch (instance)
            {
                case Form form:
                    if (HasPropertiesFile(args))
                    {
                        form.Shown += (s, e) => SetProperties(form, args[1]);
                    }
                    Application.Run(form);
                    break;
                case CommonDialog dialog:
                    Console.WriteLine(dialog.ShowDialog());
                    break;
                case Control control:
                    Form window = new Form { Text = type.FullName, Width = 800, Height = 600 };
                    control.Dock = DockStyle.Fill;
                    window.Controls.Add(control);
                    if (HasPropertiesFile(args))
                    {
                        window.Shown += (s, e) => SetProperties(control, args[1]);
                    }
                    Application.Run(window);
                    break;
                default:
                    Console.Error.WriteLine(type.FullName + " is not a control, form or dialog");
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// The history client programs hand their controls (tag picker, server list configurator)
        /// the history server list, read from and saved to servers.xml; their dialogs get it logged on.
        /// </summary>
        private static void HandServerList(Type type, object instance)
        {
            System.Reflection.PropertyInfo servers = type.GetProperty("Servers");
            Type factory = Program.FindType("ElleLix.HistClient.Database.aaServersFactory");
            if (servers == null || !servers.CanWrite || factory == null || servers.PropertyType.Name != "IServersInterface")
            {
                return;
            }
            object list = factory.GetMethod("Create", new[] { typeof(bool) }).Invoke(null, new object[] { true });
            if (instance is Form)
            {
                // a program's dialog (the publishing form) opens once the program has logged on to its servers
                list.GetType().GetMethod("QuickLogon").Invoke(list, null);
            }
            servers.SetValue(instance, list);
        }

        private static void SetProperties(object target, string file)
        {
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || eq < 1)
                {
                    continue;
                }
                string name = line.Substring(0, eq).Trim();
                try
                {
                    PropertyDescriptor p = TypeDescriptor.GetProperties(target)[name];
                    p.SetValue(target, p.Converter.ConvertFromInvariantString(line.Substring(eq + 1).Trim()));
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(name + ": " + (ex.InnerException ?? ex).Message);
                }
            }
        }
    }
}
