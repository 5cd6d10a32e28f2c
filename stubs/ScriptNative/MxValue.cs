// Stand-in for the native script host's side of ScriptPackage.dll and ScriptRuntime.dll (see the .c files
// beside this one): MX value buffers handed to the script package compiler, and the receiver of the
// script runtime's data-change reports and warnings.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ScriptNative
{
    /// <summary>Loads the two libraries from the application folder, so DllImports of them resolve
    /// also where assemblies run from a shadow copy (test runners).</summary>
    public static class NativeLibraries
    {
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        private static bool loaded;

        public static void Load()
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            foreach (string name in new[] { "libScriptPackage.so", "libScriptRuntime.so" })
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
                if (File.Exists(path))
                {
                    dlopen(path, 0x102); // RTLD_NOW | RTLD_GLOBAL
                }
            }
        }
    }

    /// <summary>An MX value buffer: integer, text, blob and 1-based elements.</summary>
    public sealed class MxValue : IDisposable
    {
        private const string Library = "ScriptPackage.dll";

        [DllImport(Library)] private static extern IntPtr MxValueCreate();
        [DllImport(Library)] private static extern void MxValueFree(IntPtr value);
        [DllImport(Library, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.BStr)] private static extern string GetMxValueString(IntPtr value);
        [DllImport(Library, CharSet = CharSet.Unicode)] private static extern void PutMxValueString(IntPtr value, string text);
        [DllImport(Library)] private static extern int GetMxValueInteger(IntPtr value);
        [DllImport(Library)] private static extern int GetMxValueBlobSize(IntPtr value);
        [DllImport(Library)] private static extern void GetMxValueBlob(IntPtr value, [Out] byte[] bytes, int size);
        [DllImport(Library)] private static extern int GetMxValueElementCount(IntPtr value);
        [DllImport(Library, CharSet = CharSet.Unicode)] [return: MarshalAs(UnmanagedType.BStr)] private static extern string GetMxValueElementString(IntPtr value, int index);
        [DllImport(Library, CharSet = CharSet.Unicode)] private static extern void PutMxValueElementString(IntPtr value, int index, string text);
        [DllImport(Library)] private static extern int GetMxValueElementInteger(IntPtr value, int index);

        static MxValue()
        {
            NativeLibraries.Load();
        }

        public MxValue()
        {
            Handle = MxValueCreate();
        }

        public MxValue(string text) : this()
        {
            PutMxValueString(Handle, text ?? "");
        }

        public MxValue(string[] elements) : this()
        {
            for (int i = 0; i < elements.Length; i++)
            {
                PutMxValueElementString(Handle, i + 1, elements[i]);
            }
        }

        public IntPtr Handle { get; private set; }

        public string String => GetMxValueString(Handle);

        public int Integer => GetMxValueInteger(Handle);

        public byte[] Blob
        {
            get
            {
                byte[] bytes = new byte[GetMxValueBlobSize(Handle)];
                GetMxValueBlob(Handle, bytes, bytes.Length);
                return bytes;
            }
        }

        public int Count => GetMxValueElementCount(Handle);

        public string StringAt(int index) => GetMxValueElementString(Handle, index);

        public int IntegerAt(int index) => GetMxValueElementInteger(Handle, index);

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                MxValueFree(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }

    /// <summary>Receives what the script runtime reports through ScriptRuntime.dll.</summary>
    public static class ScriptRuntimeHost
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void UpdateHandler(string value, int quality);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private delegate void WarningHandler(string message);

        [DllImport("ScriptRuntime.dll")]
        private static extern void RegisterScriptRuntimeHost(UpdateHandler update, WarningHandler warning);

        static ScriptRuntimeHost()
        {
            NativeLibraries.Load();
        }

        // Kept alive while registered.
        private static UpdateHandler update;
        private static WarningHandler warning;

        /// <summary>Sends every data-change report (value, quality) and warning to the handlers.</summary>
        public static void Register(Action<string, int> onUpdate, Action<string> onWarning)
        {
            update = (value, quality) => onUpdate(value, quality);
            warning = message => onWarning(message);
            RegisterScriptRuntimeHost(update, warning);
        }
    }
}
