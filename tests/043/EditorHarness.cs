using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ArchestraEditorFramework;
using IaaEditorFormLib;

namespace ElleLix.Tests.Editors
{
    /// <summary>Opens a real editor the way Host editor does, over an object file in a temp folder.</summary>
    public sealed class EditorHarness : IDisposable
    {
        public readonly string ObjectFile;
        public readonly aaCAS Cas;
        public readonly aaBaseEditorForm Editor;
        private readonly Form m_Window;

        public EditorHarness(aaBaseEditorForm editor, string objectXml, bool readOnly = false)
        {
            string folder = Path.Combine(Path.GetTempPath(), "editors-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ObjectFile = Path.Combine(folder, "object.xml");
            File.WriteAllText(ObjectFile, objectXml);
            Cas = new aaCAS(ObjectFile);
            Editor = editor;
            m_Window = new Form { Width = 700, Height = 760 };
            editor.Dock = DockStyle.Fill;
            m_Window.Controls.Add(editor);
            m_Window.Show();
            editor.Open(Cas, readOnly);
        }

        /// <summary>A sample object file Host editor ships (stubs/Host/samples).</summary>
        public static string SampleFile(string name, [CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(here))), "stubs", "Host", "samples", name);
        }

        /// <summary>A control of the editor by its field name.</summary>
        public T Get<T>(string field) where T : class
        {
            FieldInfo info = Editor.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)info.GetValue(Editor);
        }

        /// <summary>Types into a bound text box and leaves it, as a user does.</summary>
        public void Type(TextBox box, string text)
        {
            box.Focus();
            box.Text = text;
            MethodInfo leave = typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic);
            leave.Invoke(box, new object[] { EventArgs.Empty });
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

        public void Dispose()
        {
            Editor.CloseEditor();
            m_Window.Close();
            m_Window.Dispose();
            Directory.Delete(Path.GetDirectoryName(ObjectFile), true);
        }
    }
}
