// Stand-in for the visualization host's public library: the expression members the trend control (036) calls.
namespace ElleLix.Visualization.GraphicLibraryPublic
{
    public partial interface IExpression
    {
        /// <summary>Why the expression does not compile (empty when it does).</summary>
        string ErrorString { get; }

        /// <summary>Whether an empty text compiles without error.</summary>
        bool AllowEmptyExpressionString { get; set; }

        IExpression Clone();

        /// <summary>Writes the expression's configuration (its text).</summary>
        void Save(IBinaryWriter writer);

        /// <summary>Reads what Save wrote.</summary>
        void Load(IBinaryReader reader);

        /// <summary>Ends the expression's use.</summary>
        void Dispose();
    }
}
