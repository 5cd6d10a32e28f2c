/*
 * A key/value store that the grid's components share, plus one last-error string. Every dictionary
 * access locks the dictionary itself, so calls from different threads are serialized.
 */
using System.Collections.Generic;

namespace ElleLix.AlarmGrid.UI.Shared.Context
{
    /// <summary>The grid's run-time values by key (visible alarms, frozen state, connection
    /// status, ...) and its last error.</summary>
    public class UIContext : IContext
    {
        private readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();
        private string m_lastError = string.Empty;

        public void AddParameter(string contextKey, object contextValue)
        {
            lock (m_parameters)
            {
                // The indexer adds a new key or overwrites an existing one, so a repeated key
                // keeps the last value.
                m_parameters[contextKey] = contextValue;
            }
        }

        public object GetParameter(string contextKey)
        {
            lock (m_parameters)
            {
                // A missing key returns null, the same as a stored null.
                return m_parameters.TryGetValue(contextKey, out object value) ? value : null;
            }
        }

        public void DeleteParameter(string contextKey)
        {
            lock (m_parameters)
            {
                m_parameters.Remove(contextKey);
            }
        }

        public void DeleteAllParamters()
        {
            lock (m_parameters)
            {
                m_parameters.Clear();
            }
        }

        public void SetLastError(string errorMsg)
        {
            // Null is stored as an empty string, so GetLastError never returns null.
            m_lastError = errorMsg ?? string.Empty;
        }

        public string GetLastError()
        {
            return m_lastError;
        }

        public int GetContextCount()
        {
            lock (m_parameters)
            {
                return m_parameters.Count;
            }
        }
    }
}
