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
    }
}
