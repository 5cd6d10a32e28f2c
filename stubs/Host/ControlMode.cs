// `Host control <type>`: the client programs. Shows a library control or dialog in a window.
using System;
using System.Windows.Forms;

namespace Host
{
    public static class ControlMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Host control <type>");
                return 2;
            }
            Type type = Program.FindType(args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("type not found: " + args[0]);
                return 2;
            }
            object instance = Activator.CreateInstance(type);
            HandServerList(type, instance);
            switch (instance)
            {
                case Form form:
                    Application.Run(form);
                    break;
                case CommonDialog dialog:
                    Console.WriteLine(dialog.ShowDialog());
                    break;
                case Control control:
                    Form window = new Form { Text = type.FullName, Width = 800, Height = 600 };
                    control.Dock = DockStyle.Fill;
                    window.Controls.Add(control);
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
        /// the history server list, read from and saved to servers.xml.
        /// </summary>
        private static void HandServerList(Type type, object instance)
        {
            System.Reflection.PropertyInfo servers = type.GetProperty("Servers");
            Type factory = Program.FindType("ElleLix.HistClient.Database.aaServersFactory");
            if (servers == null || !servers.CanWrite || factory == null || servers.PropertyType.Name != "IServersInterface")
            {
                return;
            }
            servers.SetValue(instance, factory.GetMethod("Create", new[] { typeof(bool) }).Invoke(null, new object[] { true }));
        }
    }
}
