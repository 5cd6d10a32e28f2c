// Stand-in for the platform SDK types the script runtime (038) and compiled scripts use: the startup
// context enum, the MX client a script exchanges attribute values through, and that exchange interface.
// MxClient keeps one attribute table per client id; the engine stand-in fills it and reads it back.
using System;
using System.Collections.Generic;
using ArchestrA.QuickScript.Runtime;

namespace ElleLix.Core
{
    /// <summary>Why an object is started (038, and the runtime objects 011 and 042). The runtime-engine
    /// stand-in defines this same enum in Runtime.cs (ElleLix.Core, reached through "using
    /// ArchestrA.Core" plus a global using of ElleLix.Core): once both are merged, one definition stays.</summary>
    public enum ESTARTUPCONTEXT
    {
        S_FRESH = 0,
        aaSTARTUPCONTEXT_ONSCAN = 1,
        DEPLOY = 2,
        ENABLED = 3,
        INITIAL_START = 4,
    }
}

namespace ArchestrA.Core
{
    /// <summary>One attribute of the engine's store: its value and quality (0 good, 1 uncertain,
    /// 2 initializing, 3 bad).</summary>
    public sealed class MxAttribute
    {
        public object Value;
        public int Quality;

        public MxAttribute(object value, int quality = 0)
        {
            Value = value;
            Quality = quality;
        }

        public override string ToString()
        {
            return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) + (Quality > 1 ? " (quality " + Quality + ")" : "");
        }
    }

    /// <summary>The engine's client connection of one script: reads and writes the attribute table
    /// registered for its client id.</summary>
    public class MxClient : IScriptExchange
    {
        private static readonly Dictionary<int, Dictionary<string, MxAttribute>> Tables = new Dictionary<int, Dictionary<string, MxAttribute>>();

        private readonly Dictionary<string, MxAttribute> table;

        public MxClient(int clientId)
        {
            ClientId = clientId;
            table = (Dictionary<string, MxAttribute>)Attributes(clientId);
        }

        public int ClientId { get; }

        /// <summary>The attribute table of a client (names compare case-insensitively), created empty
        /// on first use.</summary>
        public static IDictionary<string, MxAttribute> Attributes(int clientId)
        {
            lock (Tables)
            {
                Dictionary<string, MxAttribute> result;
                if (!Tables.TryGetValue(clientId, out result))
                {
                    result = new Dictionary<string, MxAttribute>(StringComparer.OrdinalIgnoreCase);
                    Tables[clientId] = result;
                }
                return result;
            }
        }

        /// <summary>An attribute that does not exist reads as null with bad quality.</summary>
        public object GetValue(string reference, out int quality)
        {
            lock (table)
            {
                MxAttribute attribute;
                if (!table.TryGetValue(reference, out attribute))
                {
                    quality = 3;
                    return null;
                }
                quality = attribute.Quality;
                return attribute.Value;
            }
        }

        /// <summary>A write creates the attribute if needed and leaves it with good quality.</summary>
        public void SetValue(string reference, object value)
        {
            lock (table)
            {
                table[reference] = new MxAttribute(value);
            }
        }
    }
}

namespace ArchestrA.QuickScript.Runtime
{
    /// <summary>How a running script reads and writes the attributes its references name.</summary>
    public interface IScriptExchange
    {
        object GetValue(string reference, out int quality);

        void SetValue(string reference, object value);
    }
}
