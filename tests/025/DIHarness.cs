using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using IaaEditorFormLib;

namespace ElleLix.Tests.DeviceIntegration
{
    /// <summary>
    /// Opens a device-integration editor the way Host editor does, over a sample object file (changed
    /// by <paramref name="edit"/>) in a temp folder holding the other samples: the galaxy's objects,
    /// phrase tables and applications.
    /// </summary>
    public sealed class DIEditor : IDisposable
    {
        public readonly string Folder;
        public readonly string ObjectFile;
        public readonly aaCAS Cas;
        public readonly aaBaseEditorForm Editor;
        private readonly Form m_Window;

        public DIEditor(aaBaseEditorForm editor, string sample, Func<string, string> edit = null, bool readOnly = false)
        {
            string samples = Path.GetDirectoryName(EditorHarness.SampleFile(sample));
            Folder = Path.Combine(Path.GetTempPath(), "di-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (string file in Directory.GetFiles(samples, "*.xml").Where(f => Path.GetFileName(f) != sample))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(samples))
            {
                Directory.CreateDirectory(Path.Combine(Folder, Path.GetFileName(dir)));
                foreach (string file in Directory.GetFiles(dir))
                {
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(dir), Path.GetFileName(file)));
                }
            }
            string xml = File.ReadAllText(Path.Combine(samples, sample));
            ObjectFile = Path.Combine(Folder, sample);
            File.WriteAllText(ObjectFile, edit == null ? xml : edit(xml));
            Cas = new aaCAS(ObjectFile);
            Editor = editor;
            m_Window = new Form { Width = 700, Height = 760 };
            editor.Dock = DockStyle.Fill;
            m_Window.Controls.Add(editor);
            m_Window.Show();
            editor.Open(Cas, readOnly);
        }

        /// <summary>A control of the editor by its field name.</summary>
        public T Get<T>(string field) where T : class
        {
            for (Type t = Editor.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo info = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    object value = info.GetValue(Editor);
                    // A control's tab is brought to the front, as a user sees it before using it.
                    for (Control c = value as Control; c != null; c = c.Parent)
                    {
                        if (c is TabPage page && page.Parent is TabControl tabs) tabs.SelectedTab = page;
                    }
                    Application.DoEvents();
                    return (T)value;
                }
            }
            throw new MissingFieldException(Editor.GetType().Name, field);
        }

        /// <summary>Types into a text box and leaves it, as a user does.</summary>
        public void Type(Control box, string text)
        {
            box.Focus();
            box.Text = text;
            DI.Call(box, "OnLeave", EventArgs.Empty);
        }

        public bool Apply()
        {
            string error;
            return Editor.Apply(out error);
        }

        /// <summary>A property of an attribute as the object file holds it (what Apply wrote).</summary>
        public object Saved(string attribute, string property = "value")
        {
            return new aaCAS(ObjectFile).get_Data(attribute, property);
        }

        public object Data(string attribute, string property = "value")
        {
            return Cas.get_Data(attribute, property);
        }

        public void Dispose()
        {
            Editor.CloseEditor();
            m_Window.Close();
            m_Window.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public static class DI
    {
        /// <summary>
        /// Runs <paramref name="action"/>, answering each dialog it opens, in order, with the next
        /// answer; returns how many answers were used.
        /// </summary>
        public static int Answer(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int used = 0;
            Timer timer = new Timer { Interval = 150 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!seen.Contains(form) && form.Visible && queue.Count > 0)
                    {
                        seen.Add(form);
                        used++;
                        queue.Dequeue()(form);
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return used;
        }

        /// <summary>Clicks the dialog's button with this text ("Yes", "No", "OK", "Open", "Save").</summary>
        public static Action<Form> Click(string text)
        {
            return form => All<Button>(form).First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Enters a file name in a file dialog and confirms it.</summary>
        public static Action<Form> File(string path, string button)
        {
            return form =>
            {
                DI.All<ComboBox>(form).First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Click(button)(form);
            };
        }

        /// <summary>Selects every entry of the browser's list and confirms.</summary>
        public static Action<Form> PickAll()
        {
            return form =>
            {
                ListBox list = All<ListBox>(form).First();
                for (int i = 0; i < list.Items.Count; i++) list.SetSelected(i, true);
                Click("OK")(form);
            };
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>Calls a non-public method of an object (a handler, a protected On... method).</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        /// <summary>Clicks a control (a button, a lock icon) as the user does.</summary>
        public static void ClickOn(Control control)
        {
            if (control is Button b) b.PerformClick();
            else Call(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>Selects a row of a list by its first column.</summary>
        public static void Select(ListView list, string text)
        {
            list.SelectedItems.Clear();
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == text);
            item.Selected = true;
            item.Focused = true;
        }

        /// <summary>Edits a cell in place and ends the edit as Return does.</summary>
        public static void EditCell(ArchestraEditorFramework.aaListView list, string row, int col, string text)
        {
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == row);
            Call(list, "OnEditing", new ArchestraEditorFramework.aaListView.EditingEventArgs(item, col, text));
        }

        public static string[] Texts(ListView list, int col = 0)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[col].Text).ToArray();
        }
    }
}
