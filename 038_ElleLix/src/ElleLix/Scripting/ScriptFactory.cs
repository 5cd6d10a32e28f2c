using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ElleLix.Scripting
{
    /// <summary>
    /// This class provides an efficient way of creating multiple script instances based on the same script assembly.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("E17320A2-F224-473f-A711-A9546CB71655")]
    public sealed class ScriptFactory
    {
        /// <summary>
        /// Loads the script assembly from the given bytes.
        /// </summary>
        public void Initialize(string guid, byte[] bytes)
        {
            // Loads from raw bytes, so the script assembly needs no file on disk; the guid
            // argument is not used here.
            Assembly = Assembly.Load(bytes);
        }

        /// <summary>
        /// Creates a new instance of the ScriptProxy class.
        /// </summary>
        public ScriptProxy CreateScript()
        {
            // Every script assembly must define the type ArchestrA.Scripting.Script implementing
            // IScriptObject, or the cast fails.
            var script = (IScriptObject)Assembly.CreateInstance("ArchestrA.Scripting.Script");
            return new ScriptProxy(script);
        }

        /// <summary>
        /// Stays null until Initialize runs; calling CreateScript before that throws.
        /// </summary>
        private Assembly Assembly;
    }
}
