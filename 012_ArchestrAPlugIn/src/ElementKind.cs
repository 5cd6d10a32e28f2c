/// <summary>
/// What a run of points of a polyline group stands for: a straight line, the sampled points of a
/// curve or arc, or the layout of a symbol.
/// </summary>
internal enum ElementKind
{
    Unknown,
    Line,
    PolyLine,
    Arc,
    Bezier,
    PolyBezier,
    QuadraticBezier,
    PolyQuadraticBezier,
    SymbolLayout
}
