using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.Tests.Editors;
using IaaEditorFormLib;

namespace ElleLix.Tests.SqlDataEditor
{
    /// <summary>
    /// The SQL Server stand-in on 127.0.0.1:1433 (the editor's server name carries no port, so it
    /// reaches SQL Server's own) with database SQLDataDemo: table Batches (identity key, a unique
    /// product, a default, a long text), a quality table and a view.
    /// </summary>
    public sealed class SqlDataServerFixture : IDisposable
    {
        private readonly SqlServer.TdsServer m_server;
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "sqldata-" + Guid.NewGuid().ToString("N"));

        public SqlDataServerFixture()
        {
            // The Windows logon stand-in goes beside the editor's shadow copy, where Mono looks for it.
            string logon = Path.Combine(Path.GetDirectoryName(typeof(_SQLDataEditor).Assembly.Location), "libADVAPI32.dll.so");
            if (!File.Exists(logon))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libADVAPI32.dll.so"), logon);
            }
            m_server = new SqlServer.TdsServer(1433, m_folder);
            m_server.Start();
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1;User ID=sa;Password=sa;Encrypt=false;Connect Timeout=10"))
            {
                c.Open();
                SqlCommand cmd = c.CreateCommand();
                cmd.CommandText = "CREATE DATABASE [SQLDataDemo]";
                cmd.ExecuteNonQuery();
                c.ChangeDatabase("SQLDataDemo");
                cmd.CommandText =
                    "CREATE TABLE Batches (BatchID int IDENTITY(1,1) PRIMARY KEY, Product nvarchar(50) NOT NULL, Quantity int, Weight real, " +
                    "Passed bit, Produced datetime, Notes ntext, Line nvarchar(20) DEFAULT 'L1');" +
                    "CREATE UNIQUE INDEX UX_Batches_Product ON Batches(Product);" +
                    "CREATE TABLE Recipes_aaQuality (RecipeID int, ColumnName nvarchar(50));" +
                    "CREATE VIEW PassedBatches AS SELECT BatchID, Product FROM Batches WHERE Passed = 1;" +
                    "INSERT INTO Batches (Product, Quantity, Weight, Passed, Produced, Notes) VALUES (N'Widget', 12, 3.5, 1, '2024-05-01 08:30:00', N'first; run');" +
                    "INSERT INTO Batches (Product, Quantity, Weight, Passed, Produced, Notes) VALUES (N'Gadget', 7, 1.25, 0, '2024-05-02 09:00:00', NULL);" +
                    "INSERT INTO Batches (Product, Quantity, Weight, Passed, Produced, Notes) VALUES (N'Gizmo', 3, 9.0, 1, '2024-05-03 10:15:00', N'x');";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            m_server.Stop();
            try { Directory.Delete(m_folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }

    /// <summary>
    /// Opens the SQLData editor (as Host editor does) over the sample object with its phrase table,
    /// answers its message boxes and remembers their texts.
    /// </summary>
    public sealed class SQLDataHarness : IDisposable
    {
        public readonly string ObjectFile;
        public readonly aaCAS Cas;
        public readonly _SQLDataEditor Editor = new _SQLDataEditor();
        public readonly List<string> Messages = new List<string>();
        /// <summary>The button the next message boxes are answered with.</summary>
        public string Answer = "Yes";
        private readonly Form m_Window;
        private readonly Timer m_Timer = new Timer { Interval = 100 };

        public SQLDataHarness(Func<string, string> edit = null, Action<aaCAS> prepare = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "sqldata-editor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ObjectFile = Path.Combine(folder, "object.xml");
            string xml = File.ReadAllText(EditorHarness.SampleFile("039-SQLData_001.xml"));
            File.WriteAllText(ObjectFile, edit == null ? xml : edit(xml));
            File.Copy(EditorHarness.SampleFile("039-SQLData3.aadct.xml"), Path.Combine(folder, "SQLData3.aadct.xml"));
            Cas = new aaCAS(ObjectFile);
            if (prepare != null)
            {
                prepare(Cas);
            }
            m_Timer.Tick += delegate { AnswerMessageBoxes(); };
            m_Timer.Start();
            m_Window = new Form { Width = 700, Height = 760 };
            Editor.Dock = DockStyle.Fill;
            m_Window.Controls.Add(Editor);
            m_Window.Show();
            Editor.Open(Cas, false);
        }

        private void AnswerMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
            {
                FieldInfo text = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .FirstOrDefault(f => f.FieldType == typeof(string) && f.Name.ToLowerInvariant().Contains("text"));
                Messages.Add(text == null ? box.Text : Convert.ToString(text.GetValue(box)));
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Answer)
                    ?? box.Controls.OfType<Button>().FirstOrDefault();
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    box.Close();
                }
            }
        }

        /// <summary>The text of all message boxes shown so far, and forgets them.</summary>
        public string TakeMessages()
        {
            string all = string.Join("\n----\n", Messages);
            Messages.Clear();
            return all;
        }

        /// <summary>A control of the editor by its field name.</summary>
        public T Get<T>(string field) where T : class
        {
            return (T)typeof(SQLDataEditor.SQLDataEditor).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Editor);
        }

        /// <summary>Runs one of the editor's handlers, as its control's event does.</summary>
        public void Raise(string handler, EventArgs e = null)
        {
            typeof(SQLDataEditor.SQLDataEditor).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Editor, new object[] { Editor, e ?? EventArgs.Empty });
        }

        /// <summary>Types into a text box and leaves it, as a user does.</summary>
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

        public void Dispose()
        {
            m_Timer.Stop();
            Editor.CloseEditor();
            m_Window.Close();
            m_Window.Dispose();
            m_Timer.Dispose();
            Directory.Delete(Path.GetDirectoryName(ObjectFile), true);
        }
    }
}
