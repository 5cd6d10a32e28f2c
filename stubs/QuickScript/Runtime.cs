// Stand-in for the platform's script runtime library (ArchestrA.QuickScript.Runtime): the base class of
// compiled scripts, external references, the watchdog timer and the value conversions scripts and the
// script runtime (038) use. IScriptObject is the product's own interface (ElleLix.Scripting); it is kept
// here because ScriptBase implements it and its members take this library's types.
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using ArchestrA.QuickScript.Runtime;

namespace ElleLix.Scripting
{
    /// <summary>What the script runtime calls on a compiled script.</summary>
    public interface IScriptObject
    {
        void Startup(IScriptExchange scriptExchange);

        void Expression(out object value, out int quality);

        void Execute(ScriptTimer timer);

        void OnScan();

        void OffScan();

        void Shutdown();
    }
}

namespace ArchestrA.QuickScript.Runtime
{
    /// <summary>Base of the compiled class ArchestrA.Scripting.Script. The compiler overrides the
    /// protected methods of the sections a script has; the others do nothing.</summary>
    public class ScriptBase : ElleLix.Scripting.IScriptObject
    {
        /// <summary>Set by Startup; references read and write through it.</summary>
        public IScriptExchange ScriptExchange;

        public string TagName;

        /// <summary>The script's external references by compile-time index, created on first use.</summary>
        public ExternalReference[] References = new ExternalReference[0];

        public ScriptBase()
        {
        }

        /// <summary>The reference of the given index, bound to this script's exchange.</summary>
        public ExternalReference Reference(int index, string referenceString)
        {
            if (index >= References.Length)
            {
                int length = References.Length;
                Array.Resize(ref References, index + 1);
                for (int i = length; i <= index; i++)
                {
                    References[i] = new ExternalReference();
                }
            }
            ExternalReference reference = References[index];
            if (reference.ReferenceString != referenceString || !reference.IsBound)
            {
                reference.BindTo(ScriptExchange, referenceString);
            }
            return reference;
        }

        protected internal virtual void Startup(IScriptExchange scriptExchange)
        {
            ScriptExchange = scriptExchange;
        }

        protected internal virtual void Expression(out object value, out int quality)
        {
            value = null;
            quality = 0;
        }

        protected internal virtual void Execute(ScriptTimer timer)
        {
        }

        protected internal virtual void OnScan()
        {
        }

        protected internal virtual void OffScan()
        {
        }

        protected internal virtual void Shutdown()
        {
        }

        void ElleLix.Scripting.IScriptObject.Startup(IScriptExchange scriptExchange) { Startup(scriptExchange); }

        void ElleLix.Scripting.IScriptObject.Expression(out object value, out int quality) { Expression(out value, out quality); }

        void ElleLix.Scripting.IScriptObject.Execute(ScriptTimer timer) { Execute(timer); }

        void ElleLix.Scripting.IScriptObject.OnScan() { OnScan(); }

        void ElleLix.Scripting.IScriptObject.OffScan() { OffScan(); }

        void ElleLix.Scripting.IScriptObject.Shutdown() { Shutdown(); }
    }

    /// <summary>A named attribute a script reads or writes. At compile time it records the name and
    /// how the script uses it (Flags: 1 read, 2 written); at run time it is bound to an exchange.</summary>
    public class ExternalReference
    {
        /// <summary>Reference string of a reference not yet pointed at an attribute.</summary>
        public const string Unbound = "---.---";

        public string ReferenceString;
        public bool IsAlias;
        public int Flags;
        private IScriptExchange exchange;

        public ExternalReference() : this(Unbound, false)
        {
        }

        public ExternalReference(string referenceString, bool isAlias)
        {
            ReferenceString = referenceString;
            IsAlias = isAlias;
        }

        public bool IsBound => exchange != null && ReferenceString != Unbound;

        /// <summary>Binds to an exchange (null keeps the current one) and to an attribute name
        /// (Unbound keeps the current name).</summary>
        public void BindTo(IScriptExchange scriptExchange, string referenceString)
        {
            if (scriptExchange != null)
            {
                exchange = scriptExchange;
            }
            if (referenceString != null && referenceString != Unbound)
            {
                ReferenceString = referenceString;
            }
        }

        public object GetValue()
        {
            int quality;
            return Read(out quality);
        }

        /// <summary>Quality of the attribute; an unbound reference reads as bad (3).</summary>
        public int Quality
        {
            get
            {
                int quality;
                Read(out quality);
                return quality;
            }
        }

        public void SetValue(object value)
        {
            if (!IsBound)
            {
                throw new InvalidOperationException("Reference " + ReferenceString + " is not bound");
            }
            exchange.SetValue(ReferenceString, QuickConvert.Value(value));
        }

        private object Read(out int quality)
        {
            if (!IsBound)
            {
                quality = 3;
                return null;
            }
            return exchange.GetValue(ReferenceString, out quality);
        }

        /// <summary>Debug builds call this from Startup: binds the script's references so a
        /// debugger sees their values.</summary>
        public static void EnableDebugSupport(ScriptBase script)
        {
            foreach (ExternalReference reference in script.References)
            {
                reference.BindTo(script.ScriptExchange, Unbound);
            }
        }

        public override string ToString()
        {
            return QuickConvert.ToText(GetValue());
        }
    }

    /// <summary>Base of the nested types a debug build defines for alias names.</summary>
    public class ExternalReferenceDebug : ExternalReference
    {
    }

    /// <summary>The references of the script being compiled, in the order they were met.</summary>
    public static class ExternalReferences
    {
        public static readonly IList List = new ArrayList();

        /// <summary>Registers an alias name the runtime resolves itself.</summary>
        public static void AddAlias(string name)
        {
            if (Find(name) < 0)
            {
                List.Add(new ExternalReference(name, true));
            }
        }

        internal static void Clear()
        {
            List.Clear();
        }

        internal static int Find(string name)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (string.Equals(((ExternalReference)List[i]).ReferenceString, name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        internal static bool IsAlias(string name)
        {
            int index = Find(name);
            return index >= 0 && ((ExternalReference)List[index]).IsAlias;
        }

        /// <summary>Index of a reference, added if new; flags accumulate.</summary>
        internal static int Use(string name, int flags)
        {
            int index = Find(name);
            if (index < 0)
            {
                index = List.Add(new ExternalReference(name, false));
            }
            ((ExternalReference)List[index]).Flags |= flags;
            return index;
        }
    }

    /// <summary>Watchdog of one Execute run: times out once the given milliseconds have passed.</summary>
    public class ScriptTimer
    {
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();
        private readonly int timeOutMilliseconds;
        private bool timedOut;

        public ScriptTimer(int timeOutMilliseconds)
        {
            this.timeOutMilliseconds = timeOutMilliseconds;
        }

        public bool TimedOut
        {
            get
            {
                if (!timedOut && stopwatch.ElapsedMilliseconds > timeOutMilliseconds)
                {
                    timedOut = true;
                }
                return timedOut;
            }
        }
    }

    /// <summary>Base of enumeration values scripts can hold.</summary>
    public abstract class CustomEnum
    {
        public abstract int Ordinal { get; }
    }

    /// <summary>Conversions between script values.</summary>
    public static class QuickConvert
    {
        /// <summary>The value behind a reference, or the value itself.</summary>
        public static object Value(object value)
        {
            ExternalReference reference = value as ExternalReference;
            return reference != null ? reference.GetValue() : value;
        }

        public static bool ToBoolean(object value)
        {
            value = Value(value);
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value as string;
            if (text != null)
            {
                bool flag;
                if (bool.TryParse(text.Trim(), out flag))
                {
                    return flag;
                }
                double number;
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number != 0;
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
        }

        public static string ToText(object value)
        {
            value = Value(value);
            if (value is double)
            {
                return ((double)value).ToString("r", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>The value as the given type; null becomes the type's empty value.</summary>
        public static object ChangeType(object value, Type type)
        {
            value = Value(value);
            if (type == typeof(object) || (value != null && type.IsInstanceOfType(value)))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return ToText(value);
            }
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(bool))
            {
                return ToBoolean(value);
            }
            if (value is string && (type == typeof(int) || type == typeof(double) || type == typeof(float)))
            {
                value = double.Parse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(int) && (value is double || value is float))
            {
                return (int)Math.Round(Convert.ToDouble(value));
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The operators of the script language on values of any type: numbers compute as
    /// integers when both sides are integers and as reals otherwise; '+' joins text.</summary>
    public static class Operators
    {
        private static bool IsInteger(object value)
        {
            return value is int || value is short || value is long || value is byte || value is bool;
        }

        private static double Real(object value)
        {
            return value == null ? 0 : Convert.ToDouble(value is string ? QuickConvert.ChangeType(value, typeof(double)) : value, CultureInfo.InvariantCulture);
        }

        private static object Arithmetic(object left, object right, Func<long, long, long> integer, Func<double, double, double> real)
        {
            left = QuickConvert.Value(left);
            right = QuickConvert.Value(right);
            if (IsInteger(left) && IsInteger(right) && integer != null)
            {
                long result = integer(Convert.ToInt64(left), Convert.ToInt64(right));
                return result >= int.MinValue && result <= int.MaxValue ? (object)(int)result : (double)result;
            }
            return real(Real(left), Real(right));
        }

        public static object Add(object left, object right)
        {
            object l = QuickConvert.Value(left), r = QuickConvert.Value(right);
            if (l is string || r is string)
            {
                return QuickConvert.ToText(l) + QuickConvert.ToText(r);
            }
            return Arithmetic(l, r, (a, b) => a + b, (a, b) => a + b);
        }

        public static object Subtract(object left, object right) { return Arithmetic(left, right, (a, b) => a - b, (a, b) => a - b); }

        public static object Multiply(object left, object right) { return Arithmetic(left, right, (a, b) => a * b, (a, b) => a * b); }

        public static object Divide(object left, object right) { return Arithmetic(left, right, null, (a, b) => a / b); }

        public static object Modulo(object left, object right) { return Arithmetic(left, right, (a, b) => a % b, (a, b) => a % b); }

        public static object Negate(object value) { return Arithmetic(0, value, (a, b) => a - b, (a, b) => a - b); }

        public static object Not(object value) { return !QuickConvert.ToBoolean(value); }

        public static object And(object left, object right) { return QuickConvert.ToBoolean(left) && QuickConvert.ToBoolean(right); }

        public static object Or(object left, object right) { return QuickConvert.ToBoolean(left) || QuickConvert.ToBoolean(right); }

        /// <summary>Numbers compare as reals; anything else compares as text.</summary>
        public static int Compare(object left, object right)
        {
            left = QuickConvert.Value(left);
            right = QuickConvert.Value(right);
            double l, r;
            if (TryReal(left, out l) && TryReal(right, out r))
            {
                return l.CompareTo(r);
            }
            return string.CompareOrdinal(QuickConvert.ToText(left), QuickConvert.ToText(right));
        }

        private static bool TryReal(object value, out double real)
        {
            real = 0;
            if (value == null || value is string)
            {
                return value != null && double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out real);
            }
            if (value is IConvertible)
            {
                real = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            return false;
        }

        public static object Equal(object left, object right) { return Compare(left, right) == 0; }

        public static object NotEqual(object left, object right) { return Compare(left, right) != 0; }

        public static object Less(object left, object right) { return Compare(left, right) < 0; }

        public static object LessOrEqual(object left, object right) { return Compare(left, right) <= 0; }

        public static object Greater(object left, object right) { return Compare(left, right) > 0; }

        public static object GreaterOrEqual(object left, object right) { return Compare(left, right) >= 0; }
    }
}
