// Stand-in for the visualization host's site: the services a client control asks its
// IGraphicSite for (expressions and their subscriptions, undo/redo, error status).
// Expression values come from a values file ("name=value" lines, read again each second) or,
// for names the file does not give, from a counter that changes each second.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace Host
{
    public sealed class ClientSite : IGraphicSite, IExpressionCreator, IExpressionSubscription, IUndoRedoService, IUpdateErrorStatus
    {
        private readonly Dictionary<int, Subscription> m_subscriptions = new Dictionary<int, Subscription>();
        private readonly Timer m_timer = new Timer { Interval = 1000 };
        private int m_nextHandle = 1;
        private int m_tick;

        private sealed class Subscription
        {
            public HostExpression Expression;
            public IExpressionDataChangeCallback Callback;
            public int UserData;
            public bool Active;
        }

        public ClientSite(bool designMode, string valuesFile)
        {
            DesignMode = designMode;
            ValuesFile = valuesFile;
            m_timer.Tick += (s, e) => Feed();
        }

        public bool DesignMode { get; }
        public string ValuesFile { get; }

        /// <summary>Undo entries recorded by the control (property, description).</summary>
        public List<string> UndoEntries { get; } = new List<string>();

        public int ErrorStatusUpdates { get; private set; }

        public object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        public IExpression CreateExpression() => new HostExpression();

        public void Subscribe(IExpression expression, IExpressionDataChangeCallback callback, int userData, out int subscriptionHandle)
        {
            subscriptionHandle = m_nextHandle++;
            m_subscriptions[subscriptionHandle] = new Subscription
            {
                Expression = expression as HostExpression ?? new HostExpression { ExpressionString = expression?.ExpressionString },
                Callback = callback,
                UserData = userData,
            };
        }

        public void Unsubscribe(int subscriptionHandle) => m_subscriptions.Remove(subscriptionHandle);

        public void Activate(int subscriptionHandle)
        {
            if (m_subscriptions.TryGetValue(subscriptionHandle, out Subscription s))
            {
                s.Active = true;
                m_timer.Enabled = true;
            }
        }

        public void Suspend(int subscriptionHandle)
        {
            if (m_subscriptions.TryGetValue(subscriptionHandle, out Subscription s))
            {
                s.Active = false;
            }
        }

        public void AddUndoRedo(object property, object value, string description, IUndoRedo target)
        {
            UndoEntries.Add(property + ": " + description);
            var entry = new UndoEntry { Property = property, Value = value, Target = target };
            if (m_undoing)
            {
                m_redo.Push(entry);
                return;
            }
            m_undo.Push(entry);
            if (!m_redoing)
            {
                m_redo.Clear();
            }
        }

        private sealed class UndoEntry
        {
            public object Property;
            public object Value;
            public IUndoRedo Target;
        }

        private readonly Stack<UndoEntry> m_undo = new Stack<UndoEntry>();
        private readonly Stack<UndoEntry> m_redo = new Stack<UndoEntry>();
        private bool m_undoing;
        private bool m_redoing;

        /// <summary>Undoes the last recorded change: the control sets the value saved before it,
        /// and the entry that setting records becomes the redo. False when there is nothing to undo.</summary>
        public bool Undo()
        {
            if (m_undo.Count == 0)
            {
                return false;
            }
            UndoEntry entry = m_undo.Pop();
            m_undoing = true;
            try
            {
                entry.Target.ProcessUndoRedo(entry.Property, entry.Value);
            }
            finally
            {
                m_undoing = false;
            }
            return true;
        }

        /// <summary>Redoes the last undone change. False when there is nothing to redo.</summary>
        public bool Redo()
        {
            if (m_redo.Count == 0)
            {
                return false;
            }
            UndoEntry entry = m_redo.Pop();
            m_redoing = true;
            try
            {
                entry.Target.ProcessUndoRedo(entry.Property, entry.Value);
            }
            finally
            {
                m_redoing = false;
            }
            return true;
        }

        public void Update() => ErrorStatusUpdates++;

        /// <summary>Gives each active subscription its current value and calls back when it changed.</summary>
        public void Feed()
        {
            m_tick++;
            Dictionary<string, string> values = ReadValues();
            foreach (Subscription s in new List<Subscription>(m_subscriptions.Values))
            {
                if (!s.Active)
                {
                    continue;
                }
                string name = s.Expression.ExpressionString ?? string.Empty;
                // A constant (a string-constant or static-text expression, or an empty text) keeps its own value; other names not in the values file count up.
                aaExpressionType type = s.Expression.ExpectedExpressionType;
                string value = values.TryGetValue(name, out string v) ? v
                    : s.Expression.IsConstant || type == aaExpressionType.StringConstant || type == aaExpressionType.StaticText
                        || type == aaExpressionType.FreeStringAliasDotDot || name.Trim().Length == 0 ? name.Trim().Trim('"')
                    : (m_tick % 100).ToString(CultureInfo.InvariantCulture);
                if (s.Expression.SetValue(value))
                {
                    s.Callback?.OnExpressionDataChange(s.UserData);
                }
            }
        }

        private Dictionary<string, string> ReadValues()
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!string.IsNullOrEmpty(ValuesFile) && File.Exists(ValuesFile))
            {
                foreach (string line in File.ReadAllLines(ValuesFile))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return values;
        }
    }

    /// <summary>An expression of the host: its text, the last value fed to it, good quality.</summary>
    public sealed partial class HostExpression : IExpression
    {
        private HostData m_value = new HostData(null);

        public string ExpressionString { get; set; }
        public aaExpressionType ExpectedExpressionType { get; set; }
        public bool HasError { get; private set; }
        public bool IsConstant => ExpressionString != null && (ExpressionString.StartsWith("\"") || double.TryParse(ExpressionString, out double _));
        /// <summary>A computed expression: neither a constant nor a plain reference (such as Tank.Level).</summary>
        public bool IsExpression => !IsConstant && !string.IsNullOrEmpty(ExpressionString)
            && !System.Text.RegularExpressions.Regex.IsMatch(ExpressionString.Trim(), @"^[A-Za-z_]\w*(\.\w+)*$");
        public IData Value => m_value;
        public aaQuality Quality { get; private set; } = new aaQuality(0);
        public DateTime Time { get; private set; }

        /// <summary>An empty expression text is an error; anything else compiles.</summary>
        public void Compile(ICompiledData compiledData)
        {
            HasError = !AllowEmptyExpressionString && string.IsNullOrWhiteSpace(ExpressionString);
        }

        public void GetValueQualityAndStatus(out IData value, out aaQuality quality, out aaDataStatus status)
        {
            value = m_value;
            quality = Quality;
            status = m_value.Value == null ? aaDataStatus.aaDataStatus_Pending : aaDataStatus.aaDataStatus_Ok;
        }

        /// <summary>Sets a new value; true when it differs from the last one.</summary>
        internal bool SetValue(string text)
        {
            if (m_value.Value != null && m_value.String == text)
            {
                return false;
            }
            m_value = new HostData(text);
            Quality = new aaQuality(192);
            Time = DateTime.Now;
            return true;
        }
    }

    /// <summary>A value as text, read as a number where it is one.</summary>
    public sealed class HostData : IData
    {
        private readonly string m_text;

        public HostData(string text)
        {
            m_text = text;
        }

        public aaDataType DataType =>
            m_text == null ? aaDataType.AADATATYPE_Unknown
            : int.TryParse(m_text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int _) ? aaDataType.AADATATYPE_Integer
            : double.TryParse(m_text, NumberStyles.Float, CultureInfo.InvariantCulture, out double _) ? aaDataType.AADATATYPE_Double
            : aaDataType.AADATATYPE_String;

        public object Value => m_text;
        public bool Boolean => m_text == "1" || string.Equals(m_text, "true", StringComparison.OrdinalIgnoreCase);
        public int Integer => int.TryParse(m_text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        public float Float => (float)Double;
        public double Double => double.TryParse(m_text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        public string String => m_text ?? "No Data";
    }
}
