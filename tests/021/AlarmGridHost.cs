/*
 * Runs the alarm grid the way the visualization host does and gives tests handles on it. The
 * constructor clears the shared alarm list and has Configure build and save a binary configuration
 * from a design-mode grid. It loads those bytes into a new run-time grid on a TestSite, docks it
 * in a window, counts its NewAlarm, Startup and ShutDown events, and sends OnStartup then OnShow.
 * Dispose sends OnHide and OnShutDown, closes the window and clears the list again. WaitFor and
 * Settle pump messages so the grid's timers and events run on the test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AlarmMgrDataProviderCOM;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>
    /// The alarm grid as the visualization host runs it: configured at design time (query
    /// "\Plant!Area1 \Plant!Area2", errors hidden), saved, loaded into a run-time control in a
    /// window, started and shown, fed by the in-process alarm list.
    /// </summary>
    internal sealed class AlarmGridHost : IDisposable
    {
        private readonly Form m_window = new Form { Width = 900, Height = 400, ShowInTaskbar = false };

        public AlarmGridHost(Action<AlarmClient> configure = null)
        {
            // Clearing here and again in Dispose keeps alarms from one test out of the next, since
            // the list is process-wide.
            AlarmList.Clear();
            byte[] config = Configure(configure);
            Grid = new AlarmClient();
            // The run-time site is not in design mode. The grid is initialized on it before Load,
            // the same order the design-time tests use.
            Site = new TestSite(false);
            ((IWellKnownClientControl)Grid).Initialize(Site);
            using (var stream = new MemoryStream(config))
            {
                ((IWellKnownClientControl)Grid).Load(new StreamReader2(stream));
            }
            Grid.Dock = DockStyle.Fill;
            m_window.Controls.Add(Grid);
            // The counters are hooked before OnStartup, so the first start and any alarms that
            // come in right away are counted.
            Grid.NewAlarm += () => NewAlarms++;
            Grid.Startup += () => Started++;
            Grid.ShutDown += () => ShutDowns++;
            m_window.Show();
            ((IRuntimeEvents)Grid).OnStartup();
            ((IRuntimeEvents)Grid).OnShow();
        }

        public AlarmClient Grid { get; }

        /// <summary>The grid control inside the alarm grid.</summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid Table
        {
            get
            {
                // Returns the first UltraGrid among the grid's direct children, or null when there
                // is none.
                foreach (Control c in Grid.Controls)
                {
                    if (c is Infragistics.Win.UltraWinGrid.UltraGrid g)
                    {
                        return g;
                    }
                }
                return null;
            }
        }
        public TestSite Site { get; }
        public int NewAlarms { get; private set; }
        public int Started { get; private set; }
        public int ShutDowns { get; private set; }

        private static byte[] Configure(Action<AlarmClient> configure)
        {
            var design = new AlarmClient();
            ((IWellKnownClientControl)design).Initialize(new TestSite(true));
            design.AlarmQuery = @"\Plant!Area1 \Plant!Area2";
            design.HideErrors = true;
            design.NewAlarmEventMode = (int)ElleLix.AlarmGrid.Common.Constants.NewAlarmEventMode.ContinueTiger;
            // The callback runs after the defaults, so a test can override the query, HideErrors
            // or the event mode.
            configure?.Invoke(design);
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter2(stream);
                ((IWellKnownClientControl)design).Save(writer);
                writer.Flush();
                // The design-time grid is disposed once its bytes are saved, because only the
                // bytes are passed on.
                design.Dispose();
                return stream.ToArray();
            }
        }

        /// <summary>Pumps the window's messages until the condition holds (or 15 s pass).</summary>
        public bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                // The condition is tested right after each pump, so it can return true on the
                // first pass. A timeout returns false rather than throwing, and callers wrap the
                // call in Assert.True.
                if (condition())
                {
                    return true;
                }
                System.Threading.Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>Lets two polls of the alarm list pass.</summary>
        public void Settle()
        {
            DateTime end = DateTime.Now.AddSeconds(2.5);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>The grid's rows as "name:state" from top to bottom.</summary>
        public List<string> Rows()
        {
            var rows = new List<string>();
            // Rows are read by index through GetItem, in the order the grid reports them.
            for (int i = 0; i < Grid.TotalRowCount; i++)
            {
                rows.Add(Grid.GetItem(i, "Name") + ":" + Grid.GetItem(i, "State"));
            }
            return rows;
        }

        /// <summary>
        /// The ":" suffix keeps a name from matching a longer one: RowOf("Tank1") does not match
        /// "Tank1.Level:…". An absent name gives -1.
        /// </summary>
        public int RowOf(string name) => Rows().FindIndex(r => r.StartsWith(name + ":"));

        /// <summary>Once a form of the named class shows (inside the modal loop that opened it),
        /// runs the action on it.</summary>
        public static void WhenShown(string formClass, Action<Form> action)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == formClass && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        // Enumeration stops after the action, because the action may open or close
                        // forms and change OpenForms.
                        action(form);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>A control or other field of a form, the way its designer code names it.</summary>
        public static T Field<T>(object owner, string name) => (T)owner.GetType()
            .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
            .GetValue(owner);

        /// <summary>
        /// The grid is hidden and shut down before the window closes, the reverse of start-up, and
        /// then the shared list is cleared.
        /// </summary>
        public void Dispose()
        {
            ((IRuntimeEvents)Grid).OnHide();
            ((IRuntimeEvents)Grid).OnShutDown();
            m_window.Close();
            m_window.Dispose();
            AlarmList.Clear();
        }
    }

    /// <summary>The host site: it creates no expressions (the grid's live values are not under
    /// test here), counts undo entries.</summary>
    internal sealed class TestSite : IGraphicSite, IExpressionSubscription, IUndoRedoService, IUpdateErrorStatus
    {
        /// <summary>
        /// The last subscription handle given out. Handles start at 1 and rise by one per
        /// Subscribe.
        /// </summary>
        private int m_handle;

        public TestSite(bool designMode)
        {
            DesignMode = designMode;
        }

        public bool DesignMode { get; }
        public int UndoEntries { get; private set; }

        /// <summary>
        /// The site returns itself for any of the interfaces it implements and null for anything
        /// else.
        /// </summary>
        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
        public void Subscribe(IExpression expression, IExpressionDataChangeCallback callback, int userData, out int subscriptionHandle) => subscriptionHandle = ++m_handle;
        public void Unsubscribe(int subscriptionHandle) { }
        public void Activate(int subscriptionHandle) { }
        public void Suspend(int subscriptionHandle) { }
        /// <summary>
        /// Undo requests are only counted. Nothing is stored, so this site cannot undo.
        /// </summary>
        public void AddUndoRedo(object property, object value, string description, IUndoRedo target) => UndoEntries++;
        public void Update() { }
    }

    /// <summary>
    /// Adapts BinaryWriter to the grid's save interface. A byte array is written raw without a
    /// length, so the reader must already know how many bytes to read.
    /// </summary>
    internal sealed class BinaryWriter2 : IBinaryWriter
    {
        private readonly BinaryWriter m_w;
        public BinaryWriter2(Stream s) { m_w = new BinaryWriter(s); }
        public void Write(bool value) => m_w.Write(value);
        public void Write(byte value) => m_w.Write(value);
        public void Write(byte[] value) => m_w.Write(value);
        public void Write(short value) => m_w.Write(value);
        public void Write(int value) => m_w.Write(value);
        public void Write(long value) => m_w.Write(value);
        public void Write(uint value) => m_w.Write(value);
        public void Write(float value) => m_w.Write(value);
        public void Write(double value) => m_w.Write(value);
        public void Write(decimal value) => m_w.Write(value);
        /// <summary>
        /// A null string is written as an empty one, so it loads back as "" and not as null.
        /// </summary>
        public void Write(string value) => m_w.Write(value ?? string.Empty);
        public void Flush() => m_w.Flush();
    }

    /// <summary>
    /// Adapts BinaryReader to the grid's load interface, reading values in the same encoding
    /// BinaryWriter2 writes them.
    /// </summary>
    internal sealed class StreamReader2 : IBinaryReader2
    {
        private readonly BinaryReader m_r;
        public StreamReader2(Stream s) { m_r = new BinaryReader(s); }
        public bool ReadBoolean() => m_r.ReadBoolean();
        public byte ReadByte() => m_r.ReadByte();
        public byte[] ReadBytes(int count) => m_r.ReadBytes(count);
        public short ReadInt16() => m_r.ReadInt16();
        public int ReadInt32() => m_r.ReadInt32();
        public long ReadInt64() => m_r.ReadInt64();
        public uint ReadUInt32() => m_r.ReadUInt32();
        public float ReadSingle() => m_r.ReadSingle();
        public double ReadDouble() => m_r.ReadDouble();
        public decimal ReadDecimal() => m_r.ReadDecimal();
        public string ReadString() => m_r.ReadString();
        /// <summary>
        /// These two members expose the underlying stream's position, so a caller can record an
        /// offset, read ahead and move back to it.
        /// </summary>
        public long GetCurrentStreamPosition() => m_r.BaseStream.Position;
        public void SeekStream(long position) => m_r.BaseStream.Position = position;
    }
}
