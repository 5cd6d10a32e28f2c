// Stand-in for the host programs that load the product's parts (there is no COM here).
// Usage: Host <mode> ...   Each mode is a class named Host.<Mode>Mode with
// "public static int Run(string[] args)" in a file of its own beside this one.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Host
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveBySimpleName;
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Host <control|editor|engine|client|script> ...");
                return 2;
            }
            string name = "Host." + CultureInfo.InvariantCulture.TextInfo.ToTitleCase(args[0].ToLowerInvariant()) + "Mode";
            Type mode = typeof(Program).Assembly.GetType(name);
            MethodInfo run = mode?.GetMethod("Run", BindingFlags.Public | BindingFlags.Static);
            if (run == null)
            {
                Console.Error.WriteLine("unknown mode: " + args[0]);
                return 2;
            }
            string[] rest = new string[args.Length - 1];
            Array.Copy(args, 1, rest, 0, rest.Length);
            Application.EnableVisualStyles();
            try
            {
                return (int)run.Invoke(null, new object[] { rest });
            }
            catch (TargetInvocationException ex)
            {
                Console.Error.WriteLine(ex.InnerException);
                return 1;
            }
        }

        /// <summary>Loads an assembly asked for by strong name (a build made here can't match
        /// its key) by its simple name from the Host's folder.</summary>
        public static Assembly ResolveBySimpleName(object sender, ResolveEventArgs e)
        {
            string simple = new AssemblyName(e.Name).Name;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(loaded.GetName().Name, simple, StringComparison.OrdinalIgnoreCase))
                {
                    return loaded;
                }
            }
            foreach (string ext in new[] { ".dll", ".exe" })
            {
                string path = Path.Combine(BaseDirectory, simple + ext);
                if (File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return null;
        }

        public static string BaseDirectory => Path.GetDirectoryName(typeof(Program).Assembly.Location);

        /// <summary>Finds a type by full or simple name in the assemblies beside the Host.</summary>
        public static Type FindType(string typeName)
        {
            foreach (string path in Directory.GetFiles(BaseDirectory, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(path);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                Type type = assembly.GetType(typeName, false);
                if (type != null)
                {
                    return type;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }
                foreach (Type candidate in types)
                {
                    if (candidate != null && candidate.Name == typeName)
                    {
                        return candidate;
                    }
                }
            }
            return null;
        }
    }
}
