/*
 * Wraps one generated script object and decides, on each evaluation, whether its trigger condition
 * calls for running the script body. Startup binds every external reference field to an MxClient,
 * records the trigger type and, for data-change triggers, seeds the previous value and quality
 * from the startup context. IsTriggered evaluates the script's expression and routes it to one
 * helper per trigger type; the edge and data-change helpers compare against the stored previous
 * value and update it. Execute runs the body under a watchdog timer, and OnScan, OffScan and
 * Shutdown forward to the script.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using ArchestrA.Core;
using ArchestrA.QuickScript.Runtime;
using ElleLix.Scripting;

#endregion

namespace ElleLix.Scripting
{
    /// <summary>
    /// This class implements an interface to access the internal generated .NET class of a script.
    /// This object should be implemented as a singleton to provide best performance and data integrity.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("1CD10576-A783-46c3-B249-971425E6BB78")]
    public class ScriptProxy
    {
        /// <summary>
        /// Sends the accepted data-change value, as text, and its quality to the native runtime
        /// each time a data-change trigger fires.
        /// </summary>
        [DllImport("ScriptRuntime.dll", CharSet = CharSet.Unicode, EntryPoint = "UpdateLastExpression")]
        [System.Security.SuppressUnmanagedCodeSecurity]
        private static extern void UpdateLastExpression(string newValue, int newQuality);


        /// <summary>
        /// Used only by CheckDataChangeType when the expression yields a type it cannot turn into a
        /// number.
        /// </summary>
        [DllImport("ScriptRuntime.dll", CharSet = CharSet.Unicode, EntryPoint = "LogScriptWarning")]
        [System.Security.SuppressUnmanagedCodeSecurity]
        private static extern void LogScriptWarning(string message);

        /// <summary>
        /// Set in Startup; read only by OnScan to decide whether the edge history must be cleared.
        /// </summary>
        TriggerType TriggerType;
        /// <summary>
        /// True from a data-change Startup until OnDataChange has handled the first evaluation its
        /// startup context accepts.
        /// </summary>
        bool StillInitializing;
        /// <summary>
        /// Previous numeric value for OnTrue, OnFalse and DataChange; NaN means no usable history,
        /// so an edge or difference cannot be judged.
        /// </summary>
        double OldDoubleValue;
        string OldStringValue;
        int OldQuality;
        ESTARTUPCONTEXT StartupContext;

        readonly IScriptObject Script;
        /// <summary>
        /// Looked up once per proxy so Startup can bind every reference through reflection.
        /// </summary>
        readonly MethodInfo BindTo = typeof(ExternalReference).GetMethod("BindTo");

        /// <summary>
        /// Initializes a new instance of the ScriptProxy class.
        /// </summary>
        /// <remarks>
        /// There should be single instance of this class per script.
        /// </remarks>
        public ScriptProxy(IScriptObject script)
        {
            Script = script;
        }

        /// <summary>
        /// Initializes the script.
        /// </summary>
        public void Startup(Int32 clientId, Int32 startupContext, TriggerType triggerType, string oldStringValue, Int32 oldQuality)
        {
            TriggerType = triggerType;

            var mxClient = new MxClient(clientId);

            // Only public fields of the generated script are found here; each ExternalReference
            // field, and each element of an ExternalReference array field, is bound before the
            // script's own Startup sees the client.
            foreach (var field in Script.GetType().GetFields())
            {
                if (field.FieldType == typeof(ExternalReference))
                {
                    BindTo.Invoke((ExternalReference)field.GetValue(Script), new object[] { mxClient, "---.---" });
                }
                else if (field.FieldType.IsArray && field.FieldType.GetElementType() == typeof(ExternalReference))
                {
                    foreach (ExternalReference reference in (Array)field.GetValue(Script))
                    {
                        BindTo.Invoke(reference, new object[] { mxClient, "---.---" });
                    }
                }
            }

            if (triggerType == TriggerType.DataChange)
            {
                // The runtime does not pass in an old value if the primitive is uninitialized
                StartupContext = (ESTARTUPCONTEXT)startupContext;
                switch (StartupContext)
                {
                    case ESTARTUPCONTEXT.DEPLOY:
                    case ESTARTUPCONTEXT.ENABLED:
                        // A null old value from the runtime becomes an empty string so the later
                        // string comparison and parse both have text to work on.
                        OldStringValue = oldStringValue != null ? oldStringValue : "";
                        OldQuality = oldQuality;
                        break;

                    default:
                        OldStringValue = "";
                        // Any other context starts with no previous value and a quality above 1,
                        // which IsAcceptable treats as bad, so the first good value counts as a
                        // quality change.
                        OldQuality = 3;
                        break;
                }

                OldDoubleValue = Double.NaN;

                double parsedOldValue;
                // A non-numeric old value, such as text or the empty string, leaves the numeric
                // history at NaN.
                if (Double.TryParse(OldStringValue, out parsedOldValue))
                {
                    OldDoubleValue = parsedOldValue;
                }

                StillInitializing = true;
            }

            Script.Startup(mxClient);
        }

        public bool IsTriggered(TriggerType triggerType, bool triggerOnQualityChange, double deadband)
        {
            object newValueObject;
            int quality;

            Script.Expression(out newValueObject, out quality);

            switch (triggerType)
            {
                case TriggerType.WhileTrue:
                    // The expression is reduced to 1 or 0 here, so the boolean helpers only ever
                    // compare those two values or NaN.
                    return WhileTrue(IsAcceptable(quality), QuickConvert.ToBoolean(newValueObject) ? 1 : 0);

                case TriggerType.WhileFalse:
                    return WhileFalse(IsAcceptable(quality), QuickConvert.ToBoolean(newValueObject) ? 1 : 0);

                case TriggerType.OnTrue:
                    return OnTrue(IsAcceptable(quality), QuickConvert.ToBoolean(newValueObject) ? 1 : 0);

                case TriggerType.OnFalse:
                    return OnFalse(IsAcceptable(quality), QuickConvert.ToBoolean(newValueObject) ? 1 : 0);

                case TriggerType.DataChange:
                    return OnDataChange(triggerOnQualityChange, quality, newValueObject, deadband);

                case TriggerType.Periodic:
                    // Periodic scripts run on every evaluation; None and unlisted types never run.
                    return true;

                default:
                    return false;
            }
        }

        public void Execute(int timeOutMilliseconds)
        {
            var timer = new ScriptTimer(timeOutMilliseconds);

            Script.Execute(timer);

            // The timer is only checked after the script returns, and the exception reaches COM
            // callers with the HRESULT below.
            if (timer.TimedOut)
            {
                throw new TimeoutException();
            }
        }

        public bool ExecuteIfTriggered(TriggerType triggerType, bool triggerOnQualityChange, double deadband, int timeOutMilliseconds)
        {
            // IsTriggered runs first because it reads the expression and updates the stored
            // previous value.
            if (IsTriggered(triggerType, triggerOnQualityChange, deadband))
            {
                Execute(timeOutMilliseconds);
                return true;
            }
            return false;
        }

        public void Shutdown()
        {
            Script.Shutdown();
        }

        public void OnScan()
        {
            // Clearing the history means the first evaluation after going on scan cannot fire an
            // edge trigger; it only records the current value.
            if (TriggerType == TriggerType.OnTrue || TriggerType == TriggerType.OnFalse)
            {
                OldDoubleValue = Double.NaN;
            }

            Script.OnScan();
        }

        public void OffScan()
        {
            Script.OffScan();
        }

        bool WhileTrue(bool isAcceptableQuality, double newValue)
        {
            if (!isAcceptableQuality)
            {
                newValue = Double.NaN;
            }

            // Bad quality turns the value into NaN, so WhileTrue and WhileFalse both return false
            // then.
            return !Double.IsNaN(newValue) && newValue != 0.0;
        }

        bool WhileFalse(bool isAcceptableQuality, double newValue)
        {
            if (!isAcceptableQuality)
            {
                newValue = Double.NaN;
            }

            return !Double.IsNaN(newValue) && newValue == 0.0;
        }

        bool OnTrue(bool isAcceptableQuality, double newValue)
        {
            if (!isAcceptableQuality)
            {
                newValue = Double.NaN;
            }

            bool retVal = false;
            // An edge needs a known value on both sides: for example, old 0 and new 1 fires
            // OnTrue, while old NaN and new 1 only stores 1.
            if (Double.IsNaN(newValue) || Double.IsNaN(OldDoubleValue))
            {
                retVal = false;
            }
            else
            {
                retVal = OldDoubleValue == 0 && newValue != 0;
            }

            // A bad-quality evaluation keeps the last good value, so a 0, bad, 1 sequence still
            // fires OnTrue on the 1.
            if (isAcceptableQuality)
            {
                OldDoubleValue = newValue;
            }

            return retVal;
        }

        bool OnFalse(bool isAcceptableQuality, double newValue)
        {
            if (!isAcceptableQuality)
            {
                newValue = Double.NaN;
            }

            bool retVal = false;
            if (Double.IsNaN(newValue) || Double.IsNaN(OldDoubleValue))
            {
                retVal = false;
            }
            else
            {
                // Mirror of OnTrue: fires only on a known non-zero to zero transition.
                retVal = OldDoubleValue != 0 && newValue == 0;
            }

            if (isAcceptableQuality)
            {
                OldDoubleValue = newValue;
            }

            return retVal;
        }

        bool OnDataChange(bool triggerOnQualityChange, int newQuality, object newValueObject, double deadband)
        {
            bool retVal = false;

            #region Deal with Startup contexts

            if (StillInitializing)
            {
                switch (StartupContext)
                {
                    // On an initial start the first good-quality value always fires, whatever it
                    // is compared with; a bad value returns before StillInitializing is cleared,
                    // so the next call checks again.
                    case ESTARTUPCONTEXT.INITIAL_START:
                        if (!IsAcceptable(newQuality))
                        {
                            return false;
                        }
                        retVal = true;
                        break;

                    case ESTARTUPCONTEXT.DEPLOY:
                    case ESTARTUPCONTEXT.ENABLED:
                        // A quality of exactly 2 after deploy or enable is skipped and keeps
                        // initialization pending; any other quality falls through to the normal
                        // comparison against the seeded old value.
                        if (newQuality == 2)
                        {
                            return false;
                        }
                        break;
                }
                StillInitializing = false;
            }

            #endregion

            // Without quality triggering, bad-quality values never fire and never change the
            // stored history.
            if (!triggerOnQualityChange && !IsAcceptable(newQuality))
            {
                return false;
            }


            // A reference result is replaced by its current value before its type is inspected.
            if (newValueObject is ExternalReference)
            {
                newValueObject = ((ExternalReference)newValueObject).GetValue();
            }

            double newNumericValue = Double.NaN;
            string newStringValue = ""; // Assignment added to keep compiler happy if we use uninitialized var

            // Under bad quality no value is read, so the number stays NaN and the string stays
            // empty.
            if (IsAcceptable(newQuality))
            {
                if (newValueObject is string)
                {
                    newStringValue = (string)newValueObject;
                }
                else
                {
                    if (!CheckDataChangeType(newValueObject, out newNumericValue))
                    {
                        return false;
                    }
                }
            }

            if (!retVal)
            {
                // A crossing of the acceptable boundary fires even if the value itself is
                // unchanged.
                if (triggerOnQualityChange && (IsAcceptable(newQuality) != IsAcceptable(OldQuality)))
                {
                    retVal = true;
                }
                else if (newValueObject is string)
                {
                    // Ordinal text comparison is not used; String.Compare applies the current
                    // culture's rules.
                    retVal = String.Compare(newStringValue, OldStringValue) != 0;
                }
                else if (Double.IsNaN(newNumericValue) || Double.IsNaN(OldDoubleValue))
                {
                    // Fires when exactly one side is NaN, such as a null result after a number;
                    // two NaNs do not fire.
                    retVal = !(Double.IsNaN(newNumericValue) && Double.IsNaN(OldDoubleValue));
                }
                else
                {
                    // The sign of the deadband is ignored: old 10, new 10.4, deadband 0.5 or -0.5
                    // gives 0.4, not above 0.5, so nothing fires.
                    retVal = Math.Abs(OldDoubleValue - newNumericValue) > Math.Abs(deadband);
                }
            }

            if (retVal)
            {
                // History is only advanced when a trigger fires, so small drifts within the
                // deadband accumulate against the last fired value.
                OldQuality = newQuality;

                if (newValueObject is string)
                {
                    OldStringValue = newStringValue;
                    UpdateLastExpression(newStringValue, newQuality);
                }
                else
                {
                    OldDoubleValue = newNumericValue;
                    // The round-trip format keeps every significant digit of the double in the
                    // text sent to the runtime.
                    UpdateLastExpression(newNumericValue.ToString("r"), newQuality);
                }
            }

            return retVal;
        }

        bool IsAcceptable(int quality)
        {
            // Qualities 0 and 1 are acceptable; every higher value and every negative value passes
            // too, since only the upper bound is checked.
            return quality <= 1;
        }

        bool CheckDataChangeType(object newValue, out double newDoubleValue)
        {
            newDoubleValue = Double.NaN;

            // A null expression yields NaN but is still a valid type, so it is compared as missing
            // data.
            if (newValue == null)
                return true;

            string invalidInputDetected = null;

            if (newValue is DateTime)
            {
                // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds and the
                // deadband is applied in milliseconds.
                newDoubleValue = ((DateTime)newValue).Ticks / 10000.0;
            }
            else if (newValue is TimeSpan)
            {
                newDoubleValue = ((TimeSpan)newValue).Ticks / 10000.0;
            }
            else if (newValue is CustomEnum)
            {
                // Custom enumerations compare by ordinal position.
                newDoubleValue = (newValue as CustomEnum).Ordinal;
            }
            else
            {
                try
                {
                    newDoubleValue = Convert.ToDouble(newValue);
                }
                catch
                {
                    // Only the type name is kept; the warning is logged after the round-trip
                    // normalization below.
                    invalidInputDetected = newValue.GetType().ToString();
                }
            }

            // Make sure to convert the double value to its true double precision value
            newDoubleValue = Double.Parse(newDoubleValue.ToString("r"));

            if (invalidInputDetected != null)
            {
                LogScriptWarning("Invalid type for DataChange expression: " + invalidInputDetected + ".");
                return false;
            }

            return true;
        }
    }

    class TimeoutException : System.Runtime.InteropServices.COMException
    {
        /// <summary>
        /// Returned to COM callers as the exception's error code.
        /// </summary>
        const int Script_E_Timeout = unchecked((int)0x80040200);

        public TimeoutException()
            : base("Watchdog timeout", Script_E_Timeout)
        {
        }
    }
}
