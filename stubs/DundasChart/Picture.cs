// Stand-in for the chart library's internal plumbing: chart picture and image, the common elements,
// GDI+ chart graphics, element positions, hot regions and hit-test results, the image loader,
// border skins and the palette tables. The library's core could not be had; this replacement
// draws plainly with GDI+ and answers hit tests from the regions it drew.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;

namespace Dundas.Charting.WinControl
{
	/// <summary>Position of an element in percent (0-100) of the chart picture; Auto while laid out
	/// by the chart.</summary>
	[TypeConverter(typeof(Design.ElementPositionConverter))]
	public class ElementPosition
	{
		internal CommonElements common;
		internal bool resetAreaAutoPosition;
		private float x, y, width, height;
		private bool auto = true;

		public ElementPosition() { }

		public ElementPosition(float x, float y, float width, float height)
		{
			SetPositionNoAuto(x, y, width, height);
			auto = false;
		}

		public bool Auto
		{
			get { return auto; }
			set
			{
				auto = value;
				if (value)
					x = y = width = height = 0;
			}
		}

		public float X { get { return x; } set { x = value; auto = false; } }
		public float Y { get { return y; } set { y = value; auto = false; } }
		public float Width { get { return width; } set { width = value; auto = false; } }
		public float Height { get { return height; } set { height = value; auto = false; } }

		/// <summary>Sets the rectangle and leaves the Auto flag as it is.</summary>
		internal void SetPositionNoAuto(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public RectangleF ToRectangleF() { return new RectangleF(x, y, width, height); }

		public override string ToString()
		{
			return auto ? "Auto" : string.Format(CultureInfo.CurrentCulture, "{0}, {1}, {2}, {3}", x, y, width, height);
		}
	}

	public class HitTestResult
	{
		public Series Series { get; set; }
		public int PointIndex { get; set; } = -1;
		public ChartArea ChartArea { get; set; }
		public Axis Axis { get; set; }
		public ChartElementType ChartElementType { get; set; } = ChartElementType.Nothing;
		public object Object { get; set; }
	}

	/// <summary>Regions drawn in the last paint, searched last-drawn first.</summary>
	internal class HotRegionsList
	{
		internal class HotRegion
		{
			internal RectangleF Rectangle;
			internal GraphicsPath Path;
			internal object Object;
			internal ChartElementType Type;
			internal string SeriesName = "";
			internal int PointIndex = -1;
		}

		internal ArrayList regions = new ArrayList();
		private readonly CommonElements common;

		internal HotRegionsList(CommonElements common) { this.common = common; }

		internal void Clear() { regions.Clear(); }

		/// <summary>Adds a rectangle, in pixels or (relative) in percent of the picture.</summary>
		internal void AddHotRegion(RectangleF rect, object obj, ChartElementType type, bool relative)
		{
			if (relative)
				rect = common.graph.GetAbsoluteRectangle(rect);
			regions.Add(new HotRegion { Rectangle = rect, Object = obj, Type = type });
		}

		internal void AddHotRegion(RectangleF rect, object obj, ChartElementType type, string seriesName, int pointIndex)
		{
			regions.Add(new HotRegion { Rectangle = rect, Object = obj, Type = type, SeriesName = seriesName ?? "", PointIndex = pointIndex });
		}

		internal void AddHotRegion(GraphicsPath path, object obj, ChartElementType type, string seriesName, int pointIndex)
		{
			regions.Add(new HotRegion { Path = path, Rectangle = path.GetBounds(), Object = obj, Type = type, SeriesName = seriesName ?? "", PointIndex = pointIndex });
		}

		internal HotRegion Find(float x, float y, ChartElementType requested)
		{
			for (int i = regions.Count - 1; i >= 0; i--)
			{
				HotRegion r = (HotRegion)regions[i];
				if (requested != ChartElementType.Nothing && r.Type != requested)
					continue;
				bool hit = r.Path != null ? r.Path.IsVisible(x, y) : r.Rectangle.Contains(x, y);
				if (hit)
					return r;
			}
			return null;
		}
	}

	namespace Borders3D
	{
		internal interface IBorderType
		{
			/// <summary>Shrinks a relative rectangle by the border's frame.</summary>
			void AdjustAreasPosition(ChartGraphics graph, ref RectangleF areasRect);
		}

		/// <summary>A frame of fixed pixel widths around the picture.</summary>
		internal class PlainBorder : IBorderType
		{
			private readonly float side, top;

			internal PlainBorder(float side, float top) { this.side = side; this.top = top; }

			public void AdjustAreasPosition(ChartGraphics graph, ref RectangleF areasRect)
			{
				SizeF size = graph.GetRelativeSize(new SizeF(side, top));
				areasRect.X += size.Width;
				areasRect.Width -= 2 * size.Width;
				areasRect.Y += size.Height;
				areasRect.Height -= 2 * size.Height;
			}
		}

		internal class BorderTypeRegistry
		{
			internal IBorderType GetBorderType(string name)
			{
				if (string.IsNullOrEmpty(name) || name == "None")
					return null;
				if (name == "Emboss" || name == "Raised" || name == "Sunken")
					return new PlainBorder(6, 6);
				if (name.StartsWith("FrameTitle"))
					return new PlainBorder(10, 20);
				return new PlainBorder(10, 10);
			}
		}
	}

	/// <summary>Loads images by file name or "resource.base::name".</summary>
	internal class ImageLoader
	{
		private readonly Hashtable cache = new Hashtable();

		internal Image LoadImage(string name)
		{
			Image image = (Image)cache[name];
			if (image != null)
				return image;
			int sep = name.IndexOf("::", StringComparison.Ordinal);
			if (sep > 0)
			{
				// Images embedded as files ("<base>.<name>.bmp") come first, then resource tables.
				System.IO.Stream stream = typeof(ImageLoader).Assembly.GetManifestResourceStream(name.Substring(0, sep) + "." + name.Substring(sep + 2) + ".bmp");
				if (stream != null)
					image = new Bitmap(stream);
			}
			if (image == null && sep > 0)
			{
				ResourceManager rm = new ResourceManager(name.Substring(0, sep), typeof(ImageLoader).Assembly);
				image = rm.GetObject(name.Substring(sep + 2)) as Image;
			}
			else if (System.IO.File.Exists(name))
			{
				image = Image.FromFile(name);
			}
			if (image == null)
				throw new ArgumentException("Cannot load image '" + name + "'.");
			cache[name] = image;
			return image;
		}
	}

	/// <summary>Border skin (frame) of the chart or of the toolbar.</summary>
	[TypeConverter(typeof(Design.NoNameExpandableObjectConverter))]
	public class BorderSkinAttributes
	{
		internal object ownerElement;
		internal ServiceContainer serviceContainer;

		public BorderSkinStyle SkinStyle { get; set; } = BorderSkinStyle.None;
		public Color PageColor { get; set; } = Color.White;
		public Color FrameBackColor { get; set; } = Color.Gray;
		public Color FrameBackGradientEndColor { get; set; } = Color.Empty;
		public Color FrameBorderColor { get; set; } = Color.DimGray;
	}

	/// <summary>Everything the chart's drawing code shares.</summary>
	internal class CommonElements
	{
		internal Chart Chart;
		internal ChartPicture ChartPicture;
		internal ChartGraphics graph;
		internal HotRegionsList HotRegionsList;
		internal ImageLoader ImageLoader = new ImageLoader();
		internal Borders3D.BorderTypeRegistry BorderTypeRegistry = new Borders3D.BorderTypeRegistry();
		internal bool ProcessModeRegions = true;

		internal CommonElements() { HotRegionsList = new HotRegionsList(this); }
	}

	/// <summary>GDI+ drawing in pixels ("Abs") or percent of the picture ("Rel").</summary>
	public class ChartGraphics : IDisposable
	{
		internal CommonElements common;

		internal ChartGraphics(CommonElements common) { this.common = common; }

		public Graphics Graphics { get; set; }
		internal RenderingType ActiveRenderingType { get; set; } = RenderingType.Gdi;

		private SizeF PictureSize
		{
			get
			{
				if (common != null && common.ChartPicture != null)
					return new SizeF(Math.Max(1, common.ChartPicture.Width - 1), Math.Max(1, common.ChartPicture.Height - 1));
				return new SizeF(100, 100);
			}
		}

		internal RectangleF GetAbsoluteRectangle(RectangleF rel)
		{
			SizeF s = PictureSize;
			return new RectangleF(rel.X * s.Width / 100f, rel.Y * s.Height / 100f, rel.Width * s.Width / 100f, rel.Height * s.Height / 100f);
		}

		internal RectangleF GetRelativeRectangle(RectangleF abs)
		{
			SizeF s = PictureSize;
			return new RectangleF(abs.X * 100f / s.Width, abs.Y * 100f / s.Height, abs.Width * 100f / s.Width, abs.Height * 100f / s.Height);
		}

		internal SizeF GetRelativeSize(SizeF abs)
		{
			SizeF s = PictureSize;
			return new SizeF(abs.Width * 100f / s.Width, abs.Height * 100f / s.Height);
		}

		internal static Color GetGradientColor(Color beginColor, Color endColor, double position)
		{
			position = Math.Max(0, Math.Min(1, position));
			return Color.FromArgb(
				(int)(beginColor.A + (endColor.A - beginColor.A) * position),
				(int)(beginColor.R + (endColor.R - beginColor.R) * position),
				(int)(beginColor.G + (endColor.G - beginColor.G) * position),
				(int)(beginColor.B + (endColor.B - beginColor.B) * position));
		}

		internal Brush GetGradientBrush(RectangleF rect, Color first, Color second, GradientType type)
		{
			rect.Inflate(1, 1);
			if (rect.Width <= 0 || rect.Height <= 0)
				return new SolidBrush(first);
			switch (type)
			{
				case GradientType.LeftRight:
					return new LinearGradientBrush(rect, first, second, LinearGradientMode.Horizontal);
				case GradientType.TopBottom:
					return new LinearGradientBrush(rect, first, second, LinearGradientMode.Vertical);
				case GradientType.DiagonalLeft:
					return new LinearGradientBrush(rect, first, second, LinearGradientMode.ForwardDiagonal);
				case GradientType.DiagonalRight:
					return new LinearGradientBrush(rect, first, second, LinearGradientMode.BackwardDiagonal);
				case GradientType.HorizontalCenter:
				case GradientType.VerticalCenter:
				{
					LinearGradientBrush b = new LinearGradientBrush(rect, first, second,
						type == GradientType.HorizontalCenter ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
					b.SetBlendTriangularShape(0.5f);
					return b;
				}
				case GradientType.Center:
				{
					GraphicsPath path = new GraphicsPath();
					path.AddEllipse(rect);
					PathGradientBrush b = new PathGradientBrush(path);
					b.CenterColor = first;
					b.SurroundColors = new[] { second };
					return b;
				}
				default:
					return new SolidBrush(first);
			}
		}

		internal Brush GetHatchBrush(ChartHatchStyle hatchStyle, Color backColor, Color foreColor)
		{
			HatchStyle style = (HatchStyle)Enum.Parse(typeof(HatchStyle), hatchStyle.ToString());
			return new HatchBrush(style, foreColor.IsEmpty ? Color.Black : foreColor, backColor);
		}

		internal Pen CreatePen(Color color, int width, ChartDashStyle style)
		{
			Pen pen = new Pen(color, Math.Max(1, width));
			switch (style)
			{
				case ChartDashStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
				case ChartDashStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
				case ChartDashStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
				case ChartDashStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
			}
			return pen;
		}

		/// <summary>Brush for a background: gradient, hatch or plain colour.</summary>
		internal Brush CreateBackBrush(RectangleF rect, Color backColor, ChartHatchStyle hatch, GradientType gradient, Color endColor)
		{
			if (hatch != ChartHatchStyle.None)
				return GetHatchBrush(hatch, backColor, endColor);
			if (gradient != GradientType.None && !endColor.IsEmpty)
				return GetGradientBrush(rect, backColor, endColor, gradient);
			return new SolidBrush(backColor);
		}

		/// <summary>
		/// The back image, its wrap mode, transparent colour and alignment, and the pen alignment
		/// are accepted here but ignored. Only the fill and the border are drawn, unlike the
		/// library, which also draws a set back image.
		/// </summary>
		internal void FillRectangleAbs(RectangleF rect, Color backColor, ChartHatchStyle backHatchStyle, string backImage,
			ChartImageWrapMode backImageMode, Color backImageTranspColor, ChartImageAlign backImageAlign,
			GradientType backGradientType, Color backGradientEndColor, Color borderColor, int borderWidth,
			ChartDashStyle borderStyle, PenAlignment penAlignment)
		{
			if (!backColor.IsEmpty && backColor != Color.Transparent)
				using (Brush b = CreateBackBrush(rect, backColor, backHatchStyle, backGradientType, backGradientEndColor))
					Graphics.FillRectangle(b, rect);
			DrawBorder(rect, borderColor, borderWidth, borderStyle);
		}

		internal void FillRectangleRel(RectangleF rectF, Color backColor, ChartHatchStyle backHatchStyle, string backImage,
			ChartImageWrapMode backImageMode, Color backImageTranspColor, ChartImageAlign backImageAlign,
			GradientType backGradientType, Color backGradientEndColor, Color borderColor, int borderWidth,
			ChartDashStyle borderStyle, Color shadowColor, int shadowOffset, PenAlignment penAlignment)
		{
			RectangleF rect = GetAbsoluteRectangle(rectF);
			if (shadowOffset != 0 && !shadowColor.IsEmpty)
				using (Brush b = new SolidBrush(shadowColor))
					Graphics.FillRectangle(b, rect.X + shadowOffset, rect.Y + shadowOffset, rect.Width, rect.Height);
			FillRectangleAbs(rect, backColor, backHatchStyle, backImage, backImageMode, backImageTranspColor, backImageAlign,
				backGradientType, backGradientEndColor, borderColor, borderWidth, borderStyle, penAlignment);
		}

		private void DrawBorder(RectangleF rect, Color borderColor, int borderWidth, ChartDashStyle borderStyle)
		{
			if (borderWidth > 0 && borderStyle != ChartDashStyle.NotSet && !borderColor.IsEmpty && borderColor != Color.Transparent)
				using (Pen pen = CreatePen(borderColor, borderWidth, borderStyle))
					Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>Draws a border skin frame with the page inside it.</summary>
		internal void Draw3DBorderAbs(BorderSkinAttributes borderSkin, RectangleF rect, Color backColor,
			ChartHatchStyle backHatchStyle, string backImage, ChartImageWrapMode backImageMode, Color backImageTranspColor,
			ChartImageAlign backImageAlign, GradientType backGradientType, Color backGradientEndColor,
			Color borderColor, int borderWidth, ChartDashStyle borderStyle)
		{
			// Every skin style other than None is drawn here as a flat frame of one colour or a
			// vertical gradient, with a one-pixel outline. The library draws each style with its
			// own shading.
			Borders3D.IBorderType border = common?.BorderTypeRegistry.GetBorderType(borderSkin.SkinStyle.ToString());
			if (border == null)
			{
				FillRectangleAbs(rect, backColor, backHatchStyle, backImage, backImageMode, backImageTranspColor, backImageAlign,
					backGradientType, backGradientEndColor, borderColor, borderWidth, borderStyle, PenAlignment.Inset);
				return;
			}
			using (Brush frame = CreateBackBrush(rect, borderSkin.FrameBackColor, ChartHatchStyle.None,
				borderSkin.FrameBackGradientEndColor.IsEmpty ? GradientType.None : GradientType.TopBottom, borderSkin.FrameBackGradientEndColor))
				Graphics.FillRectangle(frame, rect);
			RectangleF inner = GetRelativeRectangle(rect);
			border.AdjustAreasPosition(this, ref inner);
			inner = GetAbsoluteRectangle(inner);
			FillRectangleAbs(inner, backColor.IsEmpty ? borderSkin.PageColor : backColor, backHatchStyle, backImage, backImageMode,
				backImageTranspColor, backImageAlign, backGradientType, backGradientEndColor, borderColor, borderWidth, borderStyle, PenAlignment.Inset);
			using (Pen pen = new Pen(borderSkin.FrameBorderColor))
				Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		internal void DrawImage(Image image, RectangleF rect)
		{
			Graphics.DrawImage(image, rect);
		}

		/// <summary>Draws a marker centred on point (pixels).</summary>
		internal void DrawMarkerAbs(PointF point, MarkerStyle markerStyle, int markerSize, Color markerColor,
			Color markerBorderColor, int markerBorderSize, string markerImage, Color markerImageTranspColor,
			int shadowSize, Color shadowColor, RectangleF imageScaleRect, bool forceAntiAlias)
		{
			if (markerStyle == MarkerStyle.None || markerSize <= 0)
				return;
			float h = markerSize / 2f;
			RectangleF r = new RectangleF(point.X - h, point.Y - h, markerSize, markerSize);
			PointF[] shape;
			switch (markerStyle)
			{
				case MarkerStyle.Circle:
					using (Brush b = new SolidBrush(markerColor)) Graphics.FillEllipse(b, r);
					if (!markerBorderColor.IsEmpty && markerBorderSize > 0)
						using (Pen p = new Pen(markerBorderColor, markerBorderSize)) Graphics.DrawEllipse(p, r);
					return;
				case MarkerStyle.Diamond:
					shape = new[] { new PointF(point.X, r.Top), new PointF(r.Right, point.Y), new PointF(point.X, r.Bottom), new PointF(r.Left, point.Y) };
					break;
				case MarkerStyle.Triangle:
					shape = new[] { new PointF(point.X, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
					break;
				case MarkerStyle.Cross:
					float t = markerSize / 6f;
					shape = new[] {
						new PointF(point.X - t, r.Top), new PointF(point.X + t, r.Top), new PointF(point.X + t, point.Y - t),
						new PointF(r.Right, point.Y - t), new PointF(r.Right, point.Y + t), new PointF(point.X + t, point.Y + t),
						new PointF(point.X + t, r.Bottom), new PointF(point.X - t, r.Bottom), new PointF(point.X - t, point.Y + t),
						new PointF(r.Left, point.Y + t), new PointF(r.Left, point.Y - t), new PointF(point.X - t, point.Y - t) };
					break;
				case MarkerStyle.Star4: case MarkerStyle.Star5: case MarkerStyle.Star6: case MarkerStyle.Star10:
					int n = markerStyle == MarkerStyle.Star4 ? 4 : markerStyle == MarkerStyle.Star5 ? 5 : markerStyle == MarkerStyle.Star6 ? 6 : 10;
					shape = new PointF[n * 2];
					for (int i = 0; i < n * 2; i++)
					{
						double a = Math.PI * i / n - Math.PI / 2;
						float rad = i % 2 == 0 ? h : h / 2.5f;
						shape[i] = new PointF(point.X + (float)(rad * Math.Cos(a)), point.Y + (float)(rad * Math.Sin(a)));
					}
					break;
				default:
					shape = new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
					break;
			}
			using (Brush b = new SolidBrush(markerColor)) Graphics.FillPolygon(b, shape);
			if (!markerBorderColor.IsEmpty && markerBorderSize > 0)
				using (Pen p = new Pen(markerBorderColor, markerBorderSize)) Graphics.DrawPolygon(p, shape);
		}

		public void Dispose() { }
	}

	namespace Utilities
	{
		/// <summary>Colour tables of the chart palettes.</summary>
		internal static class ChartPaletteColors
		{
			static Color[] C(params int[] rgb)
			{
				Color[] colors = new Color[rgb.Length];
				for (int i = 0; i < rgb.Length; i++)
					colors[i] = Color.FromArgb(255, Color.FromArgb(rgb[i]));
				return colors;
			}

			internal static Color[] GetPaletteColors(ChartColorPalette palette)
			{
				switch (palette)
				{
					case ChartColorPalette.None: return new Color[0];
					case ChartColorPalette.Excel: return C(0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF, 0x000080, 0xFF00FF);
					case ChartColorPalette.Light: return C(0xE6E6FA, 0xFFF0F5, 0xFFDAB9, 0xFFFACD, 0xFFE4E1, 0xF0FFF0, 0xF0F8FF, 0xF5F5F5, 0xFAEBD7, 0xE0FFFF);
					case ChartColorPalette.Pastel: return C(0x87CEEB, 0x32CD32, 0xBA55D3, 0xF08080, 0x4682B4, 0x9ACD32, 0x40E0D0, 0xFF69B4, 0xF0E68C, 0xD2B48C);
					case ChartColorPalette.EarthTones: return C(0xFF8000, 0xB8860B, 0xC04000, 0x6B8E23, 0xCD853F, 0xC0C000, 0x228B22, 0xD2691E, 0x808000, 0x20B2AA);
					case ChartColorPalette.SemiTransparent:
					{
						Color[] c = C(0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0x00FFFF, 0xFF00FF, 0xAA7814, 0xFF8000, 0x8000FF, 0x0080FF);
						for (int i = 0; i < c.Length; i++) c[i] = Color.FromArgb(150, c[i]);
						return c;
					}
					case ChartColorPalette.Berry: return C(0x8A2BE2, 0xBA55D3, 0x4169E1, 0xC71585, 0x0000FF, 0x8A2BE2, 0xDA70D6, 0x7B68EE, 0xC000C0, 0x0000CD);
					case ChartColorPalette.Chocolate: return C(0xA0522D, 0xD2691E, 0x8B0000, 0xCD853F, 0xA52A2A, 0xF4A460, 0x8B4513, 0xC04000, 0xB22222, 0xB65C3A);
					case ChartColorPalette.Fire: return C(0xFFD700, 0xFF0000, 0xFF1493, 0xDC143C, 0xFF8C00, 0xFF00FF, 0xFFFF00, 0xFF4500, 0xC71585, 0xDDE221);
					case ChartColorPalette.SeaGreen: return C(0x2E8B57, 0x66CDAA, 0x4682B4, 0x008B8B, 0x5F9EA0, 0x3CB371, 0x48D1CC, 0xB0C4DE, 0xFFFFFF, 0x87CEEB);
					case ChartColorPalette.GrayScale: return C(0xC8C8C8, 0xBDBDBD, 0xB2B2B2, 0xA7A7A7, 0x9C9C9C, 0x919191, 0x868686, 0x7B7B7B, 0x707070, 0x656565);
					case ChartColorPalette.BrightPastel: return C(0x418CF0, 0xFCB441, 0xE0400A, 0x056492, 0xBFBFBF, 0x1A3B69, 0xFFE382, 0x129CDD, 0xCA6B4B, 0x005CDB);
					case ChartColorPalette.Dundas: return C(0x4169E1, 0xFF6347, 0x9ACD32, 0xFFD700, 0x20B2AA, 0xBA55D3, 0xFF8C00, 0x4682B4, 0xDC143C, 0x3CB371);
					default: return C(0x008000, 0x0000FF, 0x800080, 0x00FF00, 0xFF00FF, 0x008080, 0xFFFF00, 0x808080, 0x00FFFF, 0x000080, 0x800000, 0xFF0000, 0x808000, 0xC0C0C0, 0xFF6347, 0xFFE4B5);
				}
			}
		}
	}
}
