// `Host ide <view type> <galaxy.xml>`: the IDE with one view plug-in ([aaPlugin], IaaIDEView2) docked
// beside a log of what the IDE hears from it. The galaxy file (see stubs/Host/samples/014-galaxy.xml) is
// loaded into the configuration-repository stand-in, whose package manager is the IDE's
// IGalaxyConfiguration service. The log prints the view's selection and rename events; the "Select"
// box selects objects by id in the view as the IDE would (SelectObjects), "Refresh" refreshes it.
using System;
using System.Linq;
using System.Windows.Forms;
using ArchestrA.Configuration;
using ArchestrA.Configuration.Internal;
using ElleLix.IDE.Extensibility;

namespace Host
{
    /// <summary>
    /// Opens the galaxy file as the IGalaxyConfiguration service, then creates, initializes and
    /// activates the view before the window exists. Selection and rename events go to the console
    /// and to a list box. Select parses comma- or space-separated ids, wraps each with its tag name
    /// from the galaxy, and calls SelectObject for one id or SelectObjects for several. Closing the
    /// window uninitializes the view.
    /// </summary>
    public static class IdeMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host ide <view type> <galaxy.xml>");
                return 2;
            }
            Type type = Program.FindType(args[0]);
            if (type == null)
            {
                Console.Error.WriteLine("type not found: " + args[0]);
                return 2;
            }
            var services = new ServiceManager();
            PackageManagerClass galaxy = PackageManagerClass.OpenGalaxyFile(args[1]);
            services.RegisterService(typeof(IGalaxyConfiguration), galaxy);
            var view = Activator.CreateInstance(type) as IaaIDEView2;
            if (view == null)
            {
                Console.Error.WriteLine(type.FullName + " is not an IDE view (IaaIDEView2)");
                return 2;
            }
            var log = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            Action<string> write = text => { Console.WriteLine(text); log.Items.Add(text); log.TopIndex = log.Items.Count - 1; };
            string names(SelectionEventArgs e) => string.Join(", ", e.Objects.OfType<IaaGalaxyObject>().Select(o => o.Name + " (" + o.Id + ")"));
            view.SelectionReset += (s, e) => write("selection reset: " + names(e));
            view.SelectionAdd += (s, e) => write("selection add: " + names(e));
            view.SelectionRemove += (s, e) => write("selection remove: " + names(e));
            view.RenameInPlaceEnd += (s, e) => write("renamed: " + e.OldName + " -> " + e.NewName);
            view.Initialize(services);
            view.OnActivated();

            var ids = new TextBox { Width = 120 };
            var select = new Button { Text = "Select", AutoSize = true };
            select.Click += (s, e) =>
            {
                var objects = ids.Text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(int.Parse).Select(id => { var info = galaxy.GetGObjectInfoFromID(ref id); return (IaaObject)new aaGalaxyObject(id, info?.TagName); }).ToArray();
                if (objects.Length == 1)
                    write("select " + objects[0].Name + ": " + view.SelectObject(objects[0]));
                else
                    view.SelectObjects(objects);
            };
            var refresh = new Button { Text = "Refresh", AutoSize = true };
            refresh.Click += (s, e) => view.RefreshObjects();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "Object ids:", AutoSize = true }, ids, select, refresh });
            var control = (Control)view;
            control.Dock = DockStyle.Fill;
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(control);
            split.Panel2.Controls.Add(log);
            var window = new Form { Text = "IDE - " + type.FullName, Width = 1000, Height = 600 };
            window.Controls.Add(split);
            window.Controls.Add(bar);
            window.Load += (s, e) => split.SplitterDistance = 560;
            window.FormClosed += (s, e) => view.Uninitialize();
            Application.Run(window);
            return 0;
        }
    }
}
