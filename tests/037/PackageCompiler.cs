/*
 * Drives a single package compile and hands back its outputs. Compile wraps the section texts and
 * the alias list in MxValue input buffers and creates empty MxValue output buffers. It passes all
 * their handles to ScriptPackage.Compile and copies the filled outputs into a CompiledPackage.
 * Every MxValue made along the way, input or output, goes through the keep helper and is disposed
 * in the finally block, so no buffer outlives the call even when the compile throws.
 */
using System;
using System.Collections.Generic;
using ScriptNative;

namespace ElleLix.Tests.ScriptPackage
{
    /// <summary>What a compile hands back through the MX value buffers.</summary>
    internal sealed class CompiledPackage
    {
        /// <summary>
        /// Compiled assembly image that the runtime tests load; the compile tests expect it to be
        /// empty when compilation reports an error.
        /// </summary>
        public byte[] Binary;
        public string Error;
        public int ErrorLine;
        public int ErrorColumn;
        /// <summary>
        /// The collections start empty rather than null, so callers can enumerate them even when
        /// the compile filled no list.
        /// </summary>
        public List<string> Dependencies = new List<string>();
        /// <summary>
        /// Maps each reference name to its flag. If a name repeats in the reference buffer, the
        /// indexer overwrites it, so the flag of the last occurrence wins.
        /// </summary>
        public Dictionary<string, int> References = new Dictionary<string, int>();
        public List<int> AliasFlags = new List<int>();
    }

    /// <summary>Calls ScriptPackage.Compile the way the native script primitive does.</summary>
    internal static class PackageCompiler
    {
        /// <summary>
        /// Every section defaults to empty text, and a null aliases array becomes an empty string
        /// array, so each argument still gets a buffer.
        /// </summary>
        public static CompiledPackage Compile(string declarations = "", string expression = "", string startup = "", string onScan = "",
            string execute = "", string offScan = "", string shutdown = "", string[] aliases = null)
        {
            var values = new List<MxValue>();
            // Records a value for disposal and returns it unchanged, so buffers can be created
            // inline inside the argument list and still be freed.
            Func<MxValue, MxValue> keep = v => { values.Add(v); return v; };
            try
            {
                MxValue binary = keep(new MxValue()), error = keep(new MxValue()), line = keep(new MxValue()), column = keep(new MxValue());
                MxValue dependencies = keep(new MxValue()), references = keep(new MxValue()), referenceFlags = keep(new MxValue()), aliasFlags = keep(new MxValue());
                // The script name gets a fresh GUID in "N" format (32 hex digits, no hyphens), so
                // no two compiles share a name. Input handles come first, then the output handles
                // in the order they are read back below.
                new ElleLix.Scripting.ScriptPackage().Compile("", "", "Tank1", "Script1", "", "",
                    keep(new MxValue("Script_" + Guid.NewGuid().ToString("N"))).Handle, keep(new MxValue(aliases ?? new string[0])).Handle,
                    keep(new MxValue(declarations)).Handle, keep(new MxValue(startup)).Handle, keep(new MxValue(onScan)).Handle,
                    keep(new MxValue(expression)).Handle, keep(new MxValue(execute)).Handle, keep(new MxValue(offScan)).Handle, keep(new MxValue(shutdown)).Handle,
                    binary.Handle, error.Handle, line.Handle, column.Handle, dependencies.Handle, references.Handle, referenceFlags.Handle, aliasFlags.Handle);
                // The outputs must be copied out here, before the finally block disposes the
                // buffers that hold them.
                var result = new CompiledPackage { Binary = binary.Blob, Error = error.String, ErrorLine = line.Integer, ErrorColumn = column.Integer };
                // The buffers are read with one-based indexes, so a Count of 3 reads StringAt(1)
                // through StringAt(3).
                for (int i = 1; i <= dependencies.Count; i++)
                {
                    result.Dependencies.Add(dependencies.StringAt(i));
                }
                for (int i = 1; i <= references.Count; i++)
                {
                    // references and referenceFlags are parallel buffers, and entry i of one goes
                    // with entry i of the other.
                    result.References[references.StringAt(i)] = referenceFlags.IntegerAt(i);
                }
                for (int i = 1; i <= aliasFlags.Count; i++)
                {
                    result.AliasFlags.Add(aliasFlags.IntegerAt(i));
                }
                return result;
            }
            finally
            {
                values.ForEach(v => v.Dispose());
            }
        }
    }
}
