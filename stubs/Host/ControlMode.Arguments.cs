// `Host control <type> [arguments]`: the client programs create some dialogs with constructor arguments
// (e.g. the About box with the program it is for, the time offset control with its date mode). Unless the
// argument is a properties file or none is given, the type is built with the public constructor taking as many parameters as arguments are given, each string converted to its
// parameter's type (enums by name, numbers and bools as written).
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Host
{
    public static partial class ControlMode
    {
        private static object Create(Type type, string[] args)
        {
            if (type.GetConstructor(Type.EmptyTypes) != null && (args.Length < 2 || HasPropertiesFile(args)))
            {
                return Activator.CreateInstance(type);
            }
            string[] given = args.Skip(1).ToArray();
            ConstructorInfo ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == given.Length);
            if (ctor == null)
            {
                Console.Error.WriteLine(type.FullName + " has no public constructor taking " + given.Length + " arguments; it takes ("
                    + string.Join("), (", type.GetConstructors().Select(c => string.Join(", ", c.GetParameters().Select(p => p.ParameterType.Name + " " + p.Name)))) + ")");
                return null;
            }
            ParameterInfo[] parameters = ctor.GetParameters();
            object[] values = new object[given.Length];
            for (int i = 0; i < given.Length; i++)
            {
                try
                {
                    values[i] = TypeDescriptor.GetConverter(parameters[i].ParameterType).ConvertFromInvariantString(given[i]);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(parameters[i].Name + ": " + (ex.InnerException ?? ex).Message);
                    return null;
                }
            }
            return ctor.Invoke(values);
        }

        private static bool HasPropertiesFile(string[] args)
        {
            return args.Length == 2 && System.IO.File.Exists(args[1]);
        }
    }
}
