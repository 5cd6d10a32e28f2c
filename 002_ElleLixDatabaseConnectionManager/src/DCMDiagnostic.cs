using System;
using System.Collections.Generic;
using System.Data;

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// Base of the DCM diagnostics (counters, durations, times, strings): a named value with a
    /// description and units. Each kind overrides the operations that make sense for it; the others
    /// refuse.
    /// </summary>
    abstract class DCMDiagnostic
    {
        private string m_name;
        private string m_description;
        private string m_units;
        private bool m_canReset = true;

        internal DCMDiagnostic()
            : this("", "", "")
        {
        }

        internal DCMDiagnostic(string name, string description, string units)
        {
            m_name = name;
            m_description = description;
            m_units = units;
        }

        internal string Name { get { return m_name; } }
        internal string Description { get { return m_description; } }
        internal string Units { get { return m_units; } }

        /// <summary>False for entries that describe present state; Reset leaves them as they are.</summary>
        internal bool CanReset
        {
            get { return m_canReset; }
            set { m_canReset = value; }
        }

        internal abstract object Value { get; set; }
        internal abstract object SetCalculatedValue { set; }
        internal abstract void Reset();

        internal virtual void Start()
        {
            throw new InvalidOperationException(GetType().Name + "::Start is not a valid call for this type of DCMDiagnostic");
        }

        internal virtual void Stop()
        {
            throw new InvalidOperationException(GetType().Name + "::Stop is not a valid call for this type of DCMDiagnostic");
        }

        internal virtual void Add(DCMDiagnostic diag)
        {
            throw new InvalidOperationException(GetType().Name + "::Add is not a valid call for this type of DCMDiagnostic");
        }

        internal virtual void Increment()
        {
            throw new InvalidOperationException(GetType().Name + "::Increment is not a valid call for this type of DCMDiagnostic");
        }

        internal virtual void Decrement()
        {
            throw new InvalidOperationException(GetType().Name + "::Decrement is not a valid call for this type of DCMDiagnostic");
        }
    }

    /// <summary>
    /// The diagnostics of a connection or of the manager, addressed by the index their diag-ID
    /// struct holds.
    /// </summary>
    class DCMDiagnosticCollection : IDisposable
    {
        private List<DCMDiagnostic> m_list = new List<DCMDiagnostic>();

        internal int Add(DCMDiagnostic diag)
        {
            m_list.Add(diag);
            return m_list.Count - 1;
        }

        internal DCMDiagnostic this[int index]
        {
            get { return m_list[index]; }
        }

        internal int Count { get { return m_list.Count; } }

        /// <summary>One row per diagnostic: Name, Value, Description, Units.</summary>
        internal DataTable CreateDataTable(string tableName)
        {
            DataTable table = new DataTable(tableName);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Value", typeof(object));
            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Units", typeof(string));
            foreach (DCMDiagnostic diag in m_list)
                table.Rows.Add(diag.Name, diag.Value, diag.Description, diag.Units);
            return table;
        }

        internal void Reset()
        {
            foreach (DCMDiagnostic diag in m_list)
                diag.Reset();
        }

        public void Dispose()
        {
            m_list.Clear();
        }
    }
}
