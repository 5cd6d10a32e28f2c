using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ArchestraEditorFramework;
using IaaEditorFormLib;

namespace ElleLix.Tests.Editors
{
    /// <summary>
    /// Opens a real editor over a sample object file together with the phrase tables beside it
    /// (stubs/Host/samples), the way `Host editor` runs it from the samples folder.
    /// </summary>
    public sealed class SampleEditorHarness : IDisposable
    {
        public readonly string ObjectFile;
        public readonly aaCAS Cas;
        public readonly aaBaseEditorForm Editor;
        private readonly Form m_Window;

        public SampleEditorHarness(aaBaseEditorForm editor, string objectSample, params string[] dictionarySamples)
            : this(editor, objectSample, null, dictionarySamples)
        {
        }

        /// <summary>As above, with the object file's text changed by <paramref name="edit"/> first.</summary>
        public SampleEditorHarness(aaBaseEditorForm editor, string objectSample, Func<string, string> edit, params string[] dictionarySamples)
        {
            string folder = Path.Combine(Path.GetTempPath(), "editors-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ObjectFile = Path.Combine(folder, "object.xml");
            string xml = File.ReadAllText(EditorHarness.SampleFile(objectSample));
            File.WriteAllText(ObjectFile, edit == null ? xml : edit(xml));
            foreach (string dictionary in dictionarySamples)
            {
                File.Copy(EditorHarness.SampleFile(dictionary), Path.Combine(folder, dictionary));
            }
            Cas = new aaCAS(ObjectFile);
            Editor = editor;
            m_Window = new Form { Width = 820, Height = 760 };
            editor.Dock = DockStyle.Fill;
            m_Window.Controls.Add(editor);
            m_Window.Show();
            editor.Open(Cas, false);
        }

        /// <summary>A control or field of the editor by its name (declared in the editor's class or a base).</summary>
        public T Get<T>(string field) where T : class
        {
            for (Type type = Editor.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    return (T)info.GetValue(Editor);
                }
            }
            throw new MissingFieldException(Editor.GetType().Name, field);
        }

        /// <summary>Types into a bound text box and leaves it, as a user does.</summary>
        public void Type(TextBox box, string text)
        {
            box.Focus();
            box.Text = text;
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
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

        /// <summary>
        /// Runs <paramref name="action"/> and answers the first dialog it opens with
        /// <paramref name="answer"/>; gives back the dialog's caption (null when none opened).
        /// </summary>
        public string AnswerDialog(Action action, Action<Form> answer)
        {
            string caption = null;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form != m_Window && form.Modal)
                        {
                            timer.Stop();
                            caption = form.Text;
                            answer(form);
                            return;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return caption;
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
