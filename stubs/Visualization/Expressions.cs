// Stand-in for the visualization host's public library (ElleLix.Visualization.GraphicLibraryPublic):
// expressions a control creates through the host, their values (IData) and quality, and the
// subscription service that tells the control when a value changed.
using System;

namespace ElleLix.Visualization.GraphicLibraryPublic
{
    public enum aaDataType
    {
        AADATATYPE_Unknown = 0,
        AADATATYPE_Boolean,
        AADATATYPE_Integer,
        AADATATYPE_Float,
        AADATATYPE_Double,
        AADATATYPE_String,
        AADATATYPE_Time,
        // The names the graphic library's attribute animations use (012).
        aaDataType_Boolean = AADATATYPE_Boolean,
        aaDataType_Integer = AADATATYPE_Integer,
        aaDataType_Float = AADATATYPE_Float,
        aaDataType_String = AADATATYPE_String,
    }

    /// <summary>What kind of text an expression accepts.</summary>
    public enum aaExpressionType
    {
        Numeric,
        AlphaNumeric,
        StringExpression,
        StringConstant,
        StaticText,
        NonStaticText,
        FreeStringAliasDotDot,
        // The output types of the graphic library's expressions (012).
        aaExprAnalogOutput,
        aaExprBooleanOutput,
        aaExprStringOutput,
    }

    public enum aaDataStatus
    {
        aaDataStatus_Ok = 0,
        aaDataStatus_Pending,
        aaDataStatus_Error,
    }

    /// <summary>A typed value.</summary>
    public interface IData
    {
        aaDataType DataType { get; }
        object Value { get; }
        bool Boolean { get; }
        int Integer { get; }
        float Float { get; }
        double Double { get; }
        string String { get; }
    }

    /// <summary>OPC-style quality of a value (192 good, 64 uncertain, 0 bad).</summary>
    public class aaQuality
    {
        public aaQuality(short quality)
        {
            GraphicLibraryQuality = quality;
        }

        public short GraphicLibraryQuality { get; }
        public bool IsGood => (GraphicLibraryQuality & 0xC0) == 0xC0;
        public bool IsUncertain => (GraphicLibraryQuality & 0xC0) == 0x40;
        public bool IsBad => (GraphicLibraryQuality & 0xC0) == 0;

        public override string ToString() => GraphicLibraryQuality.ToString();
    }

    /// <summary>An expression text the host compiles and evaluates.</summary>
    public partial interface IExpression
    {
        string ExpressionString { get; set; }
        aaExpressionType ExpectedExpressionType { get; set; }
        bool HasError { get; }
        bool IsConstant { get; }
        bool IsExpression { get; }
        IData Value { get; }
        aaQuality Quality { get; }
        DateTime Time { get; }
        void Compile(ICompiledData compiledData);
        void GetValueQualityAndStatus(out IData value, out aaQuality quality, out aaDataStatus status);
    }

    /// <summary>Host service that creates expressions.</summary>
    public interface IExpressionCreator
    {
        IExpression CreateExpression();
    }

    /// <summary>Host service that evaluates subscribed expressions and calls back on change.</summary>
    public interface IExpressionSubscription
    {
        void Subscribe(IExpression expression, IExpressionDataChangeCallback callback, int userData, out int subscriptionHandle);
        void Unsubscribe(int subscriptionHandle);
        void Activate(int subscriptionHandle);
        void Suspend(int subscriptionHandle);
    }

    /// <summary>Implemented by a control to hear of subscribed expression changes.</summary>
    public interface IExpressionDataChangeCallback
    {
        void OnExpressionDataChange(int userData);
    }
}
