using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Dundas.Charting.WinControl.Design
{
	/// <summary>
	/// Type editor for the MarkerStyle enum in the property grid. This type editor
	/// displays marker images in the style selection combo box.
	/// </summary>
	public class MarkerStyleEditor : System.Drawing.Design.UITypeEditor
	{
		#region Members

		// ChartGraphics for painting
		private ChartGraphics	chartGraph;

		#endregion

		/// <summary>
		/// GetPaintValueSupported method returns always true.
		/// </summary>
		/// <param name="context">Type descriptor context object.</param>
		/// <returns>True always.</returns>
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true ;
		}

		/// <summary>
		/// PaintValue is an overriden method of UITypeEditor base class.
		/// </summary>
		/// <param name="e">PaintValueEventArgs object.</param>
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		public override void PaintValue(PaintValueEventArgs e) 
		{
			if(e.Value is MarkerStyle)
			{
				// Create chart graphics if it is null
				if(chartGraph == null)
				{
					// Created once per editor with no chart and reused on every paint; only its
					// Graphics target is swapped for each call.
					chartGraph = new ChartGraphics(null);
				}
				chartGraph.Graphics = e.Graphics;

				// Try to get chart data point object
				DataPointAttributes dataPoint = null;
				if(e.Context !=null && 
					e.Context.Instance != null)
				{
					object selectedObject = e.Context.Instance;

					// Get first selected object
					if(e.Context.Instance is Array)
					{
						Array selectedObjects = (Array)e.Context.Instance;
						if(selectedObjects.Length > 0)
						{
							selectedObject = selectedObjects.GetValue(0);
						}
					}

					// Check type of the selected object
					if(selectedObject is Series)
					{
						dataPoint = (DataPointAttributes)selectedObject;
					}
					else if(selectedObject is DataPoint)
					{
						dataPoint = (DataPointAttributes)selectedObject;
					}
					else if(selectedObject is DataPointAttributes)
					{
						dataPoint = (DataPointAttributes)selectedObject;
					}
					else if(selectedObject is LegendItem)
					{
						dataPoint = new DataPointAttributes();
						dataPoint.MarkerColor = ((LegendItem)selectedObject).markerColor;
						dataPoint.MarkerBorderColor = ((LegendItem)selectedObject).markerBorderColor;
						dataPoint.MarkerSize = ((LegendItem)selectedObject).markerSize;
					}

				}

				// Draw style if data point object is availabe
				if(dataPoint != null && (MarkerStyle)e.Value != MarkerStyle.None)
				{
					// Create drawing points
					PointF point = new PointF(
						(e.Bounds.X + (float)e.Bounds.Width/2f - 0.5f),
						(e.Bounds.Y + (float)e.Bounds.Height/2f - 0.5f));

					// Paint value
					Color markerColor = dataPoint.MarkerColor == Color.Empty ? Color.Black : dataPoint.MarkerColor;
					int markerSize = dataPoint.MarkerSize;
					// Caps the size so the marker keeps a 2-pixel margin in the box; with a height
					// of 16 any size over 12 is drawn as 12.
					if(markerSize > e.Bounds.Height - 4)
					{
						markerSize = e.Bounds.Height - 4;
					}
					
					// Draw marker
					this.chartGraph.DrawMarkerAbs(
						point, 
						(MarkerStyle)e.Value, 
						markerSize, 
						markerColor,
						dataPoint.MarkerBorderColor, 
						1, "",
						Color.Empty,
						0,
						Color.Empty,
						RectangleF.Empty,
						true);
				}
			}
		}
	
	}
}
