// Stand-in for the platform SDK's attribute value (IMxValue, MxValue, MxValueClass): a tagged
// variant holding one value of an MxDataType, or a one-dimensional array of such values.
// MxValue and MxValueClass stand in ElleLix.Core.Values, not ElleLix.Core, so that they do not
// clash with the script stand-in's ScriptNative.MxValue where both namespaces are imported
// (stubs/Host/ScriptMode.cs); a runtime part adds <Using Include="ElleLix.Core.Values" />.
using System;
using System.Globalization;
using System.Linq;

namespace ElleLix.Core
{
    public interface IMxValue
    {
        MxDataType GetDataType();
        void Empty();
        bool GetBoolean();
        void PutBoolean(bool value);
        int GetInteger();
        void PutInteger(int value);
        float GetFloat();
        void PutFloat(float value);
        double GetDouble();
        void PutDouble(double value);
        string GetString();
        void PutString(string value);
        void GetTime(out VBFILETIME value);
        void PutTime(ref VBFILETIME value);
        VB_LARGE_INTEGER GetElapsedTime();
        void PutElapsedTime(ref VB_LARGE_INTEGER value);
        void PutMxDataType(MxDataType value);
        short GetMxDataQuality();
        void PutMxDataQuality(ref short value);
        void GetDimensionCount(out short count);
        void GetDimensionSize(out int size);
        void GetElement(int index, IMxValue element);
        void PutElement(int index, IMxValue element);
    }

}

namespace ElleLix.Core.Values
{
    public class MxValue : IMxValue
    {
        private MxDataType type = MxDataType.MxNoData;
        private object value;
        private MxValue[] elements;

        public MxDataType GetDataType() => type;

        public void Empty()
        {
            type = MxDataType.MxEmpty;
            value = null;
            elements = null;
        }

        private void Set(MxDataType t, object v)
        {
            type = t;
            value = v;
            elements = null;
        }

        public void PutBoolean(bool v) => Set(MxDataType.MxBoolean, v);
        public void PutInteger(int v) => Set(MxDataType.MxInteger, v);
        public void PutFloat(float v) => Set(MxDataType.MxFloat, v);
        public void PutDouble(double v) => Set(MxDataType.MxDouble, v);
        public void PutString(string v) => Set(MxDataType.MxString, v);
        public void PutTime(ref VBFILETIME v) => Set(MxDataType.MxTime, ((long)v.HighDateTime << 32) | (uint)v.LowDateTime);
        public void PutElapsedTime(ref VB_LARGE_INTEGER v) => Set(MxDataType.MxElapsedTime, ((long)v.HighPart << 32) | (uint)v.LowPart);
        public void PutMxDataType(MxDataType v) => Set(MxDataType.MxDataTypeEnum, v);
        public void PutMxDataQuality(ref short v) => Set(MxDataType.MxDataQualityType, v);
        public void PutMxStatus(ref MxStatus v) => Set(MxDataType.MxStatusType, v);

        public bool GetBoolean()
        {
            switch (value)
            {
                case bool b: return b;
                case string s: return bool.TryParse(s, out bool r) ? r : (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && d != 0);
                case null: return false;
                default: return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            }
        }

        public int GetInteger()
        {
            switch (value)
            {
                case string s: return (int)Math.Round(double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture));
                case float f: return (int)Math.Round(f);
                case double d: return (int)Math.Round(d);
                case MxDataType t: return (int)t;
                case MxStatus st: return (int)st.Category;
                case null: return 0;
                default: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
        }

        public float GetFloat() => (float)GetDouble();

        public double GetDouble()
        {
            switch (value)
            {
                case string s: return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
                case MxDataType t: return (int)t;
                case MxStatus st: return (int)st.Category;
                case null: return 0;
                default: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }

        public string GetString()
        {
            if (elements != null)
            {
                return "{" + string.Join(", ", elements.Select(e => e.GetString())) + "}";
            }
            switch (type)
            {
                case MxDataType.MxTime:
                    return DateTime.FromFileTimeUtc((long)value).ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
                case MxDataType.MxElapsedTime:
                    return TimeSpan.FromTicks((long)value).ToString();
                case MxDataType.MxStatusType:
                    MxStatus st = (MxStatus)value;
                    return (st.Category == MxStatusCategory.MxCategoryOk ? "MxCategoryOk" : st.Category.ToString()) + (st.detail != 0 ? "/" + st.detail : "");
                case MxDataType.MxFloat:
                    return ((float)value).ToString("R", CultureInfo.InvariantCulture);
                case MxDataType.MxDouble:
                    return ((double)value).ToString("R", CultureInfo.InvariantCulture);
                default:
                    return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public void GetTime(out VBFILETIME v)
        {
            long ft = value is long l ? l : 0;
            v.HighDateTime = (int)(ft >> 32);
            v.LowDateTime = (int)(ft & 0xFFFFFFFF);
        }

        public VB_LARGE_INTEGER GetElapsedTime()
        {
            long ticks = value is long l ? l : 0;
            VB_LARGE_INTEGER v;
            v.HighPart = (int)(ticks >> 32);
            v.LowPart = (int)(ticks & 0xFFFFFFFF);
            return v;
        }

        public MxDataType GetMxDataType() => value is MxDataType t ? t : MxDataType.MxNoData;

        public short GetMxDataQuality() => value is short q ? q : Convert.ToInt16(value ?? 0, CultureInfo.InvariantCulture);

        public MxStatus GetMxStatus() => value is MxStatus s ? s : default(MxStatus);

        public void GetDimensionCount(out short count) => count = (short)(elements == null ? 0 : 1);

        public void GetDimensionSize(out int size) => size = elements?.Length ?? 0;

        /// <summary>Copies element <paramref name="index"/> (1-based) into <paramref name="element"/>.</summary>
        public void GetElement(int index, IMxValue element)
        {
            MxValue source = elements != null && index >= 1 && index <= elements.Length ? elements[index - 1] : new MxValue();
            ((MxValue)element).CopyFrom(source);
        }

        /// <summary>Stores a copy of <paramref name="element"/> at <paramref name="index"/> (1-based), growing the array.</summary>
        public void PutElement(int index, IMxValue element)
        {
            SetDimensionSize(Math.Max(index, elements?.Length ?? 0));
            elements[index - 1].CopyFrom((MxValue)element);
            type = elements[index - 1].type;
        }

        /// <summary>Makes this value an array of <paramref name="size"/> elements, keeping those that fit.</summary>
        public void SetDimensionSize(int size)
        {
            MxValue[] old = elements ?? new MxValue[0];
            elements = new MxValue[size];
            for (int i = 0; i < size; i++)
            {
                elements[i] = i < old.Length ? old[i] : new MxValue();
            }
            value = null;
        }

        /// <summary>Makes this value a deep copy of <paramref name="source"/>.</summary>
        public void CopyFrom(MxValue source)
        {
            type = source.type;
            value = source.value;
            elements = source.elements?.Select(e => e.Clone()).ToArray();
        }

        public MxValue Clone()
        {
            MxValue copy = new MxValue();
            copy.CopyFrom(this);
            return copy;
        }

        public override string ToString() => GetString();
    }

    public class MxValueClass : MxValue
    {
    }
}
