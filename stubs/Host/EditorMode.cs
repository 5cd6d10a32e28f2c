// `Host editor <ProgId> <object.xml> [readonly]`: the IDE. Creates the object editor registered
// under the ProgId (there is no COM: the [ProgId] attributes of the classes beside the Host are
// searched), opens it over the object file's attribute store (IaaEditorFormLib.aaCAS) and shows it
// in a window with Apply (the controls write, the store is committed to the file) and Close.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ArchestraEditorFramework;
using IaaEditorFormLib;

namespace Host
{
    public static class EditorMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host editor <ProgId> <object.xml> [readonly]");
                return 2;
            }
            Type type = FindProgId(args[0]);
            if (type == null || !typeof(aaBaseEditorForm).IsAssignableFrom(type))
            {
                Console.Error.WriteLine("no object editor registered as " + args[0]);
                return 2;
            }
            aaCAS cas = new aaCAS(args[1], args.Length > 2 && string.Equals(args[2], "readonly", StringComparison.OrdinalIgnoreCase));
            bool readOnly = cas.ObjectReadOnly;
            aaBaseEditorForm editor = (aaBaseEditorForm)Activator.CreateInstance(type);
            using (Form window = CreateWindow(editor, cas, readOnly, args[0]))
            {
                Application.Run(window);
            }
            return 0;
        }

        /// <summary>The class whose [ProgId] is <paramref name="progId"/>, in the dlls beside the Host.</summary>
        public static Type FindProgId(string progId)
        {
            foreach (string path in Directory.GetFiles(Program.BaseDirectory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(path).GetTypes();
                }
                catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
                {
                    continue;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }
                foreach (Type type in types)
                {
                    ProgIdAttribute attribute = type == null ? null : (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute), false);
                    if (attribute != null && string.Equals(attribute.Value, progId, StringComparison.OrdinalIgnoreCase))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        private static Form CreateWindow(aaBaseEditorForm editor, aaCAS cas, bool readOnly, string progId)
        {
            Form window = new Form();
            string title = cas.Tagname + " - " + progId + (readOnly ? " (read-only)" : "");
            window.Text = title;
            window.ClientSize = new Size(Math.Max(editor.Width, 640), Math.Max(editor.Height, 600) + 40);

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Size = new Size(window.ClientSize.Width, 40) };
            Button apply = new Button { Text = "Apply", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right, Enabled = false };
            Button close = new Button { Text = "Close", Size = new Size(80, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            close.Location = new Point(window.ClientSize.Width - 92, 7);
            apply.Location = new Point(close.Left - 90, 7);
            buttons.Controls.Add(apply);
            buttons.Controls.Add(close);

            editor.Dock = DockStyle.Fill;
            window.Controls.Add(editor);
            window.Controls.Add(buttons);

            editor.DirtyChanged += delegate
            {
                window.Text = title + (editor.Dirty ? " *" : "");
                apply.Enabled = editor.Dirty && !readOnly;
            };
            apply.Click += delegate
            {
                string error;
                if (editor.Apply(out error))
                {
                    Console.WriteLine("applied: " + cas.FilePath);
                }
                else
                {
                    MessageBox.Show(window, error, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };
            // Commands (add, delete, change type) go straight to the store without making the editor dirty.
            EventHandler storeChanged = delegate { apply.Enabled = (editor.Dirty || cas.Dirty) && !readOnly; };
            Application.Idle += storeChanged;
            close.Click += delegate { window.Close(); };
            // As the IDE does, the editor is bound to its object before it shows, so its own Load
            // comes after the data is in (010 opens a notice's gate there).
            editor.Open(cas, readOnly);
            window.FormClosed += delegate
            {
                Application.Idle -= storeChanged;
                editor.CloseEditor();
                cas.Dispose();
            };
            return window;
        }
    }
}
