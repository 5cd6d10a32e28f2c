using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// This class provides the appearance properties for a trend chart symbol instance.
    /// </summary>
    [DisplayName("Trend Appearance")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class aaTrendAppearance : IDisposable
    {
        #region fields
        //flag to tell if the vlaue from TrendClient needs to be updated
        internal Boolean m_hasErrors = false; 
        /// <summary>
        /// The constructor calls SetDefaultValues after these initializers run, so the values that
        /// take effect are the ones set there. Keep both lists in step so the values declared here
        /// do not mislead.
        /// </summary>
        private Boolean m_singleMode = false;
        private Color m_bgColor = System.Drawing.Color.White;
        private Color m_bLblColor = Color.Black;
        private Color m_gradientColor = System.Drawing.Color.White;
        private Int32 m_gradientType = 0;
        private Boolean m_allowHighlightPen = true;
        private Color m_hightlightColor = System.Drawing.Color.Yellow;
        private Int32 m_highlightWidth = 2;
        private Boolean m_showHGrid = true;
        private Boolean m_showVGrid = true;
        private Color m_gridColor = System.Drawing.Color.LightGray;
        private Int32 m_gridWidth = 1;
        private Int32 m_gridStyle = 0;
        private Int32 m_numXValue = 6;
        private Int32 m_gridLinesX = 3;
        private Boolean m_showCursor = false;
        private Color m_color1 = System.Drawing.Color.Red;
        private Color m_color2 = System.Drawing.Color.Blue;
        private Int32 m_width1 = 1;
        private Int32 m_width2 = 1;
        private Int32 m_style1 = 0;
        private Int32 m_style2 = 0;
        private Color m_plotBColor = Color.Black ;
        private Int32 m_numYValue = 6;
        private Int32 m_gridLinesY = 2;
        private Int32 m_valueLabel = 0;

        private ICustomConfigurationSite m_editorSite = null;

        System.IFormatProvider provider = (new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString()));
        #endregion


        /// <summary>
        /// Provides the flag of it has a error value.
        /// </summary>
        internal Boolean HasErrors
        {
            // Nothing in this class sets the flag to true; Validate only clears it.
            get { return m_hasErrors; }
        }

        /// <summary>
        /// Default constructor.
        /// Sets the default values.
        /// </summary>
        public aaTrendAppearance()
        {
            // Every new instance begins with the values from SetDefaultValues, including the one
            // Clone starts from.
            SetDefaultValues();
        }

        /// <summary>
        /// Sets the default value
        /// </summary>
        [DisplayName("Default appearance")]
        [Description("Default appearance")]
        public void SetDefaultValues()
        {
            //Reset the default value
            m_singleMode = false;
            // Neither the error flag nor the editor site is touched here, so resetting keeps them
            // as they were.
            m_showHGrid = true;
            m_showVGrid = true;
            m_highlightWidth = 2;
            m_gridWidth = 1;
            m_gradientType = 0;
            m_gridStyle = 0;
            m_bgColor = System.Drawing.Color.White;
            m_gradientColor = System.Drawing.Color.White;
            m_hightlightColor = System.Drawing.Color.Yellow;
            m_gridColor = System.Drawing.Color.LightGray;
            m_allowHighlightPen = true;
            m_showCursor = false;
            m_width1 = 1;
            m_width2 = 1;
            m_style1 = 0;
            m_style2 = 0;
            m_valueLabel = 0;

            m_numXValue = 6;
            m_gridLinesX = 3;
            m_numYValue = 6;
            m_gridLinesY = 2;
            m_color1 = System.Drawing.Color.Red;
            m_color2 = System.Drawing.Color.Blue;
            m_plotBColor = Color.Black;
            m_bLblColor = Color.Black;
        }

        /// <summary>
        /// Gets or sets single trend pen mode.
        /// </summary>
        [DisplayName("Single Mode")]
        [Description("Show data in single trend pen mode?")]
        public Boolean SingleMode
        {
            get { return m_singleMode; }
            set { m_singleMode = value; }
        }

        /// <summary>
        /// Gets or sets color of trend background.
        /// </summary>
        [DisplayName("BackgroundColor")]
        [Description("Backgroundcolor of TrendObject")]
        public System.Drawing.Color BgColor
        {
            get { return m_bgColor; }
            set { m_bgColor = value; }
        }

        /// <summary>
        /// Gets or sets gradient color of trend background.
        /// </summary>
        [System.ComponentModel.DisplayName("Gradient2Color")]
        [Description("Gradient2 Color of BackgroundColor")]
        public System.Drawing.Color GradientColor
        {
            get { return m_gradientColor; }
            set { m_gradientColor = value; }
        }

        /// <summary>
        /// Gets or sets gradient type of trend background.
        /// </summary>
        [System.ComponentModel.DisplayName("GradientType")]
        [Description("GradientType of BackgroundColor of TrendObject")]
        public Int32 GradientType
        {
            get { return m_gradientType; }
            set { m_gradientType = value; }
        }

        /// <summary>
        /// Gets or sets to allow high light the trend pen.
        /// </summary>
        [DisplayName("AllowHightlightPen")]
        [Description("Allow Hight light Pen")]
        public Boolean AllowHighlightPen
        {
            get { return m_allowHighlightPen; }
            set { m_allowHighlightPen = value; }
        }

        /// <summary>
        /// Gets or sets color of hightlight trend pen.
        /// </summary>
        [DisplayName("HightLightPenColor")]
        [Description("Color of Hightlight Pen")]
        public System.Drawing.Color HightlightColor
        {
            get { return m_hightlightColor; }
            set { m_hightlightColor = value; }
        }

        /// <summary>
        /// Gets or sets width of hightlight trend pen.
        /// </summary>
        [DisplayName("HighlightWidth")]
        [Description("Width of Higlight Pen")]
        public Int32 HighlightWidth
        {
            get { return m_highlightWidth; }
            set { m_highlightWidth = value; }
        }

        /// <summary>
        /// Gets or sets to show Horizontal Grid.
        /// </summary>
        [DisplayName("ShowHGrid")]
        [Description("ShowHorizontal Grid?")]
        public Boolean ShowHGrid
        {
            get { return m_showHGrid; }
            set { m_showHGrid = value; }
        }

        /// <summary>
        /// Gets or sets to show Vertical Grid.
        /// </summary>
        [DisplayName("ShowVGrid")]
        [Description("Show Vertical Grid?")]
        public Boolean ShowVGrid
        {
            get { return m_showVGrid; }
            set { m_showVGrid = value; }
        }

        /// <summary>
        /// Gets or sets Color of the Grid.
        /// </summary>
        [DisplayName("GridColor")]
        [Description("Color of Grid")]
        public System.Drawing.Color GridColor
        {
            get { return m_gridColor; }
            set { m_gridColor = value; }
        }

        /// <summary>
        /// Gets or sets Width of the Grid.
        /// </summary>
        [DisplayName("GridWidth")]
        [Description("Width of Grid")]
        public Int32 GridWidth
        {
            get { return m_gridWidth; }
            set { m_gridWidth = value; }
        }

        /// <summary>
        /// Gets or sets Grid Style of the chart trend object.
        /// </summary>
        [DisplayName("GridStyle")]
        [Description("Style of Grid")]
        public Int32 GridStyle
        {
            get { return m_gridStyle; }
            set { m_gridStyle = value; }
        }

        /// <summary>
        /// Gets or sets Number of X Value.
        /// </summary>
        [DisplayName("NumberOfXValue")]
        [Description("Number of X Value")]
        public Int32 NumXValue
        {
            get { return m_numXValue; }
            set { m_numXValue = value; }
        }

        /// <summary>
        /// Gets or sets the number of X grid line.
        /// </summary>
        [DisplayName("NumberOfXGridLine")]
        [Description("Number of X Grid Line")]
        public Int32 GridLinesX
        {
            get { return m_gridLinesX; }
            set { m_gridLinesX = value; }
        }

        /// <summary>
        /// Gets or sets to show cursor.
        /// </summary>
        [DisplayName("ShowCursor")]
        [Description("Show Cursor?")]
        public Boolean ShowCursor
        {
            get { return m_showCursor; }
            set { m_showCursor = value; }
        }

        /// <summary>
        /// Color of the first trend pen.
        /// </summary>
        [DisplayName("TrendPenColor1")]
        [Description("Color Of TrendPen1")]
        public System.Drawing.Color Color1
        {
            get { return m_color1; }
            set { m_color1 = value; }
        }

        /// <summary>
        /// Color of the second trend pen.
        /// </summary>
        [DisplayName("TrendPenColor2")]
        [Description("Color Of TrendPen2")]
        public System.Drawing.Color Color2
        {
            get { return m_color2; }
            set { m_color2 = value; }
        }

        /// <summary>
        /// Gets or sets Width of the first trend pen.
        /// </summary>
        [DisplayName("TrendPenWidth1")]
        [Description("Width Of TrendPen1")]
        public Int32 Width1
        {
            get { return m_width1; }
            set { m_width1 = value; }
        }

        /// <summary>
        /// Gets or sets the Width of the second trend pen.
        /// </summary>
        [DisplayName("TrendPenWidth2")]
        [Description("Width Of TrendPen2")]
        public Int32 Width2
        {
            get { return m_width2; }
            set { m_width2 = value; }
        }

        /// <summary>
        /// Gets or sets the style of the first trend pen.
        /// </summary>
        [DisplayName("Style1")]
        [Description("Style Of TrendPen1")]
        public Int32 Style1
        {
            get { return m_style1; }
            set { m_style1 = value; }
        }

        /// <summary>
        /// Gets or sets the style of the second trend pen.
        /// </summary>
        [DisplayName("Style2")]
        [Description("Style Of TrendPen2")]
        public Int32 Style2
        {
            get { return m_style2; }
            set { m_style2 = value; }
        }

        /// <summary>
        /// Gets or sets the number of Y values.
        /// </summary>
        [DisplayName("NumberOfYValue")]
        [Description("Number Of Y value")]
        public Int32 NumYValue
        {
            get { return m_numYValue; }
            set { m_numYValue = value; }
        }

        /// <summary>
        /// Gets or sets the number of Y value Grid line.
        /// </summary>
        [DisplayName("NumberOfYGridLine")]
        [Description("Number Of YGridLine")]
        public Int32 GridLinesY
        {
            get { return m_gridLinesY; }
            set { m_gridLinesY = value; }
        }

        /// <summary>
        /// Gets or sets the Y value label style.
        /// </summary>
        [DisplayName("DecimalPlacesInYLabel")]
        [Description("Style of YLabel")]
        public Int32 ValueLabel
        {
            get { return m_valueLabel; }
            set { m_valueLabel = value; }
        }

        /// <summary>
        /// Gets or sets the host environment of the editor's GUI site.
        /// </summary>
        internal ICustomConfigurationSite EditorSite
        {
            set { m_editorSite = value; }
        }

        /// <summary>
        /// Gets or sets the color of the chart trend object background.
        /// </summary>
        [DisplayName("Background_Label_Color")]
        [Description("Background Label Color")]
        public Color BackgroundLabelColor
        {
            get { return m_bLblColor; }
            set { m_bLblColor = value; }
        }

        /// <summary>
        /// Gets or sets the border color of the chart trend object background.
        /// </summary>
        [DisplayName("PlotAreaBorderColor")]
        [Description("PlotArea Border Color")]
        public Color PlotAreaBorderColor
        {
            get { return m_plotBColor; }
            set { m_plotBColor = value; }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns></returns>
        public aaTrendAppearance Clone()
        {
            // The copy starts from defaults and then takes each setting field by field. A field
            // added to the class keeps its default in the copy unless it is also copied here. The
            // error flag and the editor site are not copied, so the copy has HasErrors false and
            // no site.
            aaTrendAppearance cloned = new aaTrendAppearance();
            cloned.m_bgColor = this.m_bgColor;
            cloned.m_color1 = this.m_color1;
            cloned.m_color2 = this.m_color2;
            cloned.m_gradientColor = this.m_gradientColor;
            cloned.m_gradientType = this.m_gradientType;
            cloned.m_gridColor = this.m_gridColor;
            cloned.m_gridLinesX = this.m_gridLinesX;
            cloned.m_gridLinesY = this.m_gridLinesY;
            cloned.m_gridStyle = this.m_gridStyle;
            cloned.m_gridWidth = this.m_gridWidth;
            cloned.m_allowHighlightPen = this.m_allowHighlightPen;
            cloned.m_highlightWidth = this.m_highlightWidth;
            cloned.m_hightlightColor = this.m_hightlightColor;
            cloned.m_numXValue = this.m_numXValue;
            cloned.m_numYValue = this.m_numYValue;
            cloned.m_showCursor = this.m_showCursor;
            cloned.m_showHGrid = this.m_showHGrid;
            cloned.m_showVGrid = this.m_showVGrid;
            cloned.m_singleMode = this.m_singleMode;
            cloned.m_style1 = this.m_style1;
            cloned.m_style2 = this.m_style2;
            cloned.m_valueLabel = this.m_valueLabel;
            cloned.m_width1 = this.m_width1;
            cloned.m_width2 = this.m_width2;
            cloned.m_plotBColor = this.m_plotBColor;
            cloned.m_bLblColor = this.m_bLblColor;

            return cloned;
        }

        /// <summary>
        /// Clears the properties with default values.
        /// </summary>
        public void Clear()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Validates the properties against the object's transferred environment.
        /// </summary>
        /// <param name="compileData">Provides access to the symbol's runtime
        /// environment during validation.</param>
        public void Validate(ICompiledData compileData)
        {
            // No check is made against compileData. HasErrors is false after any call.
            m_hasErrors = false;
        }

        /// <summary>
        /// Loads the <see cref="aaTrendAppearance"/> from a stream.
        /// </summary>
        /// <param name="reader"><see cref="IBinaryReader"/> for loading
        /// the object, see on-line help for additional information</param>
        public void Load(IBinaryReader reader)
        {
            // Fields are read in exactly the order Save writes them, and every color is one Int32
            // holding alpha, red, green and blue. Changing the order or type of any entry on one
            // side without the other shifts every later value. If a read throws partway, the
            // exception is swallowed. Fields already read keep the loaded values, and the rest
            // keep what they held before the call, which on a fresh instance are the defaults. For
            // example, a stream that ends after the grid width leaves the highlight settings,
            // value counts, flags, styles, widths and the last two colors unchanged.
            try
            {
                // FromArgb returns an unnamed color with the same channels. Color.White is saved
                // as -1 (0xFFFFFFFF) and loads back with equal ARGB, but it is not equal to
                // Color.White under ==, and IsNamedColor is false.
                m_bgColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_color1 = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_color2 = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_gradientColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                // GradientType, GridStyle, Style1, Style2 and ValueLabel are stored as raw Int32
                // values with no range check, so any number that was written comes back as is.
                m_gradientType = reader.ReadInt32();
                m_gridColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_gridLinesX = reader.ReadInt32();
                m_gridLinesY = reader.ReadInt32();
                m_gridStyle = reader.ReadInt32();
                m_gridWidth = reader.ReadInt32();
                m_allowHighlightPen = reader.ReadBoolean();
                m_highlightWidth = reader.ReadInt32();
                m_hightlightColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_numXValue = reader.ReadInt32();
                m_numYValue = reader.ReadInt32();
                m_showCursor = reader.ReadBoolean();
                m_showHGrid = reader.ReadBoolean();
                m_showVGrid = reader.ReadBoolean();
                m_singleMode = reader.ReadBoolean();
                m_style1 = reader.ReadInt32();
                m_style2 = reader.ReadInt32();
                m_valueLabel = reader.ReadInt32();
                m_width1 = reader.ReadInt32();
                m_width2 = reader.ReadInt32();
                // New settings must go after the last entry in both Load and Save. That way a
                // shorter stream still fills every field that comes before its end.
                m_plotBColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
                m_bLblColor = System.Drawing.Color.FromArgb(reader.ReadInt32());
            }
            catch  //for backward compatiable, set default status if the property out of date
           {
            }
        }

        /// <summary>
        /// Saves the <see cref="aaTrendAppearance"/> to a stream.
        /// </summary>
        /// <param name="writer"><see cref="IBinaryWriter"/> for saving
        /// the object, see on-line help for additional information</param>
        public void Save(IBinaryWriter writer)
        {
            // Convert.ToInt32 on an Int32 returns the same number, so each color is stored as its
            // ToArgb value. The write order here is the read order in Load.
            writer.Write(Convert.ToInt32(m_bgColor.ToArgb(), provider));
            writer.Write(Convert.ToInt32(m_color1.ToArgb(), provider));
            writer.Write(Convert.ToInt32(m_color2.ToArgb(), provider));
            writer.Write(Convert.ToInt32(m_gradientColor.ToArgb(), provider));
            writer.Write(m_gradientType);
            writer.Write(Convert.ToInt32(m_gridColor.ToArgb(), provider));
            writer.Write(m_gridLinesX);
            writer.Write(m_gridLinesY);
            writer.Write(m_gridStyle);
            writer.Write(m_gridWidth);
            writer.Write(m_allowHighlightPen);
            writer.Write(m_highlightWidth);
            writer.Write(Convert.ToInt32(m_hightlightColor.ToArgb(), provider));
            writer.Write(m_numXValue);
            writer.Write(m_numYValue);
            writer.Write(m_showCursor);
            writer.Write(m_showHGrid);
            writer.Write(m_showVGrid);
            writer.Write(m_singleMode);
            writer.Write(m_style1);
            writer.Write(m_style2);
            writer.Write(m_valueLabel);
            writer.Write(m_width1);
            writer.Write(m_width2);
            writer.Write(Convert.ToInt32(m_plotBColor.ToArgb(), provider));
            writer.Write(Convert.ToInt32(m_bLblColor.ToArgb(), provider));
        }


        /// <summary>
        /// Dispose ressources when ScriptEditor is closed.
        /// </summary>
        public void Dispose()
        {
            // Only the editor site reference is released. All settings stay readable, and the
            // instance can still be saved after this call.
            m_editorSite = null;            
        }
    }
}
