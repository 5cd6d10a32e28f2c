// Stand-in for the visualization host's expression members that the trend control (036) calls.
using ElleLix.Visualization.GraphicLibraryPublic;

namespace Host
{
    /// <summary>The expression members the trend control (036) calls: error text, empty-text rule, copy, persistence.</summary>
    public sealed partial class HostExpression
    {
        public string ErrorString => HasError ? "Expression is empty: '" + ExpressionString + "'" : string.Empty;

        public bool AllowEmptyExpressionString { get; set; }

        public IExpression Clone()
        {
            return new HostExpression
            {
                ExpressionString = ExpressionString,
                ExpectedExpressionType = ExpectedExpressionType,
                AllowEmptyExpressionString = AllowEmptyExpressionString,
            };
        }

        public void Save(IBinaryWriter writer)
        {
            writer.Write(ExpressionString ?? string.Empty);
        }

        public void Load(IBinaryReader reader)
        {
            ExpressionString = reader.ReadString();
        }

        /// <summary>Drops the last value; the host's subscription of the expression is ended by its Unsubscribe.</summary>
        public void Dispose()
        {
            SetValue(null);
        }
    }
}
