#region Using Directives

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using ElleLix.Visualization.GraphicLibrary;

#endregion

/// <summary>
/// Holds every polyline group of a shape; order is kept as added.
/// </summary>
internal sealed partial class PolylineGroupList : List<PolylineGroup>
{
}

//1 a point with lineTo set to TRUE or FALSE
internal sealed partial class PolylineGroup : List<Polyline2>
{
	#region Data Members

	private Point point;
	private bool lineTo;

	#endregion
	/// <summary>
	/// Each group starts at one point; lineTo records whether that point is reached by a drawn line
	/// or a move.
	/// </summary>
	public PolylineGroup(Point point, bool lineTo)
	{
		SetPoint(point);
		SetLineTo(lineTo);
	}
}

//2 points only
internal class Polyline2 : List<Point>
{
	#region Data Members

	private ElementKind polyPointsType;

	#endregion
	/// <summary>
	/// The kind is fixed at construction and read back through GetKind.
	/// </summary>
	public Polyline2(ElementKind polyPointsType)
	{
		this.polyPointsType = polyPointsType;
	}

	public ElementKind GetKind()
	{
		return polyPointsType;
	}

	private void setPolyPointsType(ElementKind polyPointsType)
	{
		this.polyPointsType = polyPointsType;
	}
}
