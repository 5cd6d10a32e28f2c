#region Using Directives

using System.Linq;
using System.Windows;

#endregion

internal sealed partial class PolylineGroupList
{
    /// <summary>
    /// The editor holds at most this many points in the elements of one path.
    /// </summary>
    private const int MaxPoints = short.MaxValue;

    /// <summary>
    /// A path is too complex to import when its figures hold more points than the editor takes.
    /// </summary>
    public bool IsTooComplex()
    {
        return this.Sum(group => 1 + group.Sum(segment => segment.Count)) > MaxPoints;
    }
}

internal sealed partial class PolylineGroup
{
    public Point GetStartPoint()
    {
        return point;
    }

    private void SetPoint(Point value)
    {
        point = value;
    }

    private void SetLineTo(bool value)
    {
        lineTo = value;
    }

    /// <summary>
    /// The figure returns to its start point with a drawn line.
    /// </summary>
    public bool IsClosed()
    {
        return lineTo;
    }
}
