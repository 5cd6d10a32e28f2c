using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;

using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// This class provides general configuration properties for a trend symbol instance.
    /// </summary>
    [DisplayName("Trend Options")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class aaTrendOption : IDisposable
    {
        #region fields

        /// <summary>
        /// The parameterless constructor sets none of these. A new instance holds false, zero,
        /// DateTime.MinValue, Color.Empty and Version 0 until Clear is called or the copy
        /// constructor is given null. With Version 0, Load and Save use the culture-dependent
        /// string form for the two times.
        /// </summary>
        Boolean m_showSelector;
        Boolean m_showContextMenu;
        Int32 m_retrivalMode;
        Int64 m_duration;
        private DateTime m_startTime;
        private DateTime m_EndTime;
        aaTimeRangeEnumeration m_rangeEnumeration;
        Decimal m_freshSecond;
        Boolean m_allowFreeze;
        Decimal m_freezeSecond;
        /// <summary>
        /// Load derives this from the range: it is true only for Custom and Replay. It is not
        /// saved, and neither Clone nor the copy constructor carries it over.
        /// </summary>
        private Boolean Inreplaymode;
        /// <summary>
        /// The version is not part of the stream. Load and Save branch on it for the time layout,
        /// so it must hold the value the data was written with before Load is called. Otherwise
        /// every entry after the duration is misread.
        /// </summary>
        private Int32 m_version;
        /// <summary>
        /// flag to tell if TrendClient has error value need to be update
        /// </summary>
        internal Boolean m_hasErrors = false;
        private int m_PenPrecision;
        private Boolean m_enableRefreshChart;
        private Int32 m_refreshChartInterval;
        private Color m_trendBackGroundColor;
        private Int32 m_labelsDisplay;

        private ICustomConfigurationSite m_editorSite = null;
        #endregion

        /// <summary>
        /// Gets or sets the serialization version.
        /// </summary>
        public int Version
        {
            get { return this.m_version; }
            set { this.m_version = value; }
        }

        /// <summary>
        /// To control whether it's in replay mode.
        /// </summary>
        public bool InReplayMode
        {
            get { return Inreplaymode; }
            set { Inreplaymode = value; }
        }

        System.IFormatProvider provider = (new System.Globalization.CultureInfo(System.Globalization.CultureInfo.InvariantCulture.ToString()));


        /// <summary>
        /// Default constructor.
        /// </summary>
        public aaTrendOption()
        {
        }

        /// <summary>
        /// Constructor. When the aaTrendOption is not set, the constructor will create a default
        /// <see cref="aaTrendOption"/>.  Optionally, if the aaTrendOption is set the 
        /// constructor will create an aaTrendOption instance that is a copy of the
        /// <paramref name="src"/>.
        /// </summary>
        /// <param name="src">The source aaTrenOption to be cloned from.</param>
        public aaTrendOption(aaTrendOption src):this()
        {
            // Only the listed settings are copied. InReplayMode keeps the
            // value of the parameterless constructor, false. A null source gives the
            // defaults from SetDefaultValues instead.
            if (src != null)
            {
                this.ShowSelector = src.ShowSelector;
                this.ShowContextMenu = src.ShowContextMenu;
                this.RetrivalMode = src.RetrivalMode;
                this.Duration = src.Duration;
                this.m_rangeEnumeration = src.m_rangeEnumeration;
                this.m_startTime = src.m_startTime;
                this.m_EndTime = src.m_EndTime;
                this.FreshSecond = src.FreshSecond;
                this.FreezeSecond = src.FreezeSecond;
                this.AllowFreeze = src.AllowFreeze;
                this.EnableRefreshChart = src.EnableRefreshChart;
                this.RefreshChartInterval = src.RefreshChartInterval;
                this.PenPrecision = src.PenPrecision;
                this.TrendBackGroundColor = src.TrendBackGroundColor;
                this.TrendLabelsDisplay = src.TrendLabelsDisplay;
                this.Version = src.Version;
            }
            else
            {
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// Gets or sets the StartTime.
        /// <para>The StartTime should be DateTime.Now - Duration if the RangeEnumeration is not Custom</para>
        /// <para>The StartTime should be what user input if the RangeEnumeration is Custom</para>
        /// </summary>        
        [DisplayName("StartTime")]
        [Description("StartTime of Trend")]
        public DateTime StartTime
        {
            get { return m_startTime; }
            set { m_startTime = value; }
        }

        /// <summary>
        /// Gets or sets the EndTime.
        /// <para>The EndTime should be DateTime.Now if the RangeEnumeration is not Custom</para>
        /// <para>The EndTime should be what user input if the RangeEnumeration is Custom</para>
        /// </summary>        
        [DisplayName("EndTime")]
        [Description("EndTime of Trend")]
        public DateTime EndTime
        {
            get { return m_EndTime; }
            set { m_EndTime = value; }
        }

        /// <summary>
        /// Gets or sets the RangeEnumeration.
        /// </summary>        
        [DisplayName("RangeEnumeration")]
        [Description("RangeEnumeration of Trend")]
        public aaTimeRangeEnumeration RangeEnumeration
        {
            get { return m_rangeEnumeration; }
            set { m_rangeEnumeration = value; }
        }
        /// <summary>
        ///Gets a value indicating the hasErrors has been changed.
        /// </summary>
        internal Boolean HasErrors
        {
            get { return m_hasErrors; }
        }

        /// <summary>
        /// Gets or sets to show the tag selector.
        /// </summary>
        [DisplayName("ShowSelector")]
        [Description("ShowTrendTagSelector")]
        public Boolean ShowSelector
        {
            get { return m_showSelector; }
            set { m_showSelector = value; }
        }

        /// <summary>
        /// Gets or sets to show the context menu when right click the trend chart.
        /// </summary>
        [DisplayName("ShowContextMenu")]
        [Description("Show trend context menu")]
        public Boolean ShowContextMenu
        {
            get { return m_showContextMenu; }
            set { m_showContextMenu = value; }
        }

        /// <summary>
        /// Gets or sets the Retrival mode.
        /// </summary>
        [DisplayName("RetrivalMode")]
        [Description("Retrival Mode of Trend")]
        public Int32 RetrivalMode
        {
            get { return m_retrivalMode; }
            set { m_retrivalMode = value; }
        }


        /// <summary>
        /// Gets or sets the duration length.
        /// </summary>
        [DisplayName("Duration")]
        [Description("Duration In Milliseconds of Trend")]
        public Int64 Duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }


        /// <summary>
        /// Gets or sets the fresh second.
        /// </summary>
        [DisplayName("FreshSecond")]
        [Description("FreshSecond of Trend")]
        public Decimal FreshSecond
        {
            get { return m_freshSecond; }
            set { m_freshSecond = value; }
        }


        /// <summary>
        /// Gets or sets to allow chart freeze.
        /// </summary>
        [DisplayName("AllowFreeze")]
        [Description("Allow Trend Freeze?")]
        public Boolean AllowFreeze
        {
            get { return m_allowFreeze; }
            set { m_allowFreeze = value; }
        }


        /// <summary>
        /// Gets or sets the freeze second.
        /// </summary>
        [DisplayName("FreezeSecond")]
        [Description("FreezeSecond of Trend")]
        public Decimal FreezeSecond
        {
            get { return m_freezeSecond; }
            set { m_freezeSecond = value; }
        }


        /// <summary>
        /// Gets or sets the pen precision.
        /// </summary>
        [DisplayName("PenPrecision")]
        [Description("PenPrecision of Trend")]
        public Int32 PenPrecision
        {
            get { return m_PenPrecision; }
            set { m_PenPrecision = value; }
        }


        /// <summary>
        /// Gets or sets to allow the trend RefreshChart.
        /// </summary>
        [DisplayName("EnableRefreshChart")]
        [Description("Re-paint the not data chart?")]
        public Boolean EnableRefreshChart
        {
            get { return m_enableRefreshChart; }
            set { m_enableRefreshChart = value; }
        }


        /// <summary>
        /// Gets or sets the refresh chart interval.
        /// <para>The chart is refresh when trend is redered and value retrived,
        /// but will not refresh if no data/ no tagname/ render with error within this time span.
        /// </para>
        /// </summary>
        [DisplayName("RefreshChartInterval")]
        [Description("Redraw the not data chart in Millisecond.")]
        public Int32 RefreshChartInterval
        {
            get { return m_refreshChartInterval; }
            set { m_refreshChartInterval = value; }
        }


        /// <summary>
        /// Gets or sets the trend background color.
        /// </summary>
        [DisplayName("TrendBackGroundColor")]
        [Description("Color of Trend background")]
        public Color TrendBackGroundColor
        {
            get { return m_trendBackGroundColor; }
            set { m_trendBackGroundColor = value; }
        }


        
        /// <summary>
        /// Gets or sets the display source of the trend symbol instance labels.
        /// </summary>
        [DisplayName("TrendLabelsDisplay")]
        [Description("Display source of the trend instance labels")]
        public Int32 TrendLabelsDisplay
        {
            get { return m_labelsDisplay; }
            set { m_labelsDisplay = value; }
        }

        /// <summary>
        /// Gets or sets the host environment of the editor's GUI site.
        /// </summary>
        internal ICustomConfigurationSite EditorSite
        {
            set { m_editorSite = value; }
        }

        public aaTrendOption Clone()
        {
            aaTrendOption cloned = new aaTrendOption();

            cloned.m_showSelector = this.m_showSelector;
            cloned.m_showContextMenu = this.m_showContextMenu;
            cloned.m_retrivalMode = this.m_retrivalMode;
            cloned.m_duration = this.m_duration;
            cloned.m_startTime = this.m_startTime;
            // For Custom and Replay ranges both times are kept. For the others, the end time
            // becomes the time of cloning while the start time is copied unchanged. The span of
            // the copy therefore grows with how long after the start it is made.
            if (this.m_rangeEnumeration == aaTimeRangeEnumeration.Custom ||
                this.m_rangeEnumeration == aaTimeRangeEnumeration.Replay)
            {
                cloned.m_EndTime = this.m_EndTime;
            }
            else
            {
                cloned.EndTime = DateTime.Now;
            }
            cloned.m_rangeEnumeration = this.m_rangeEnumeration;
            cloned.m_freshSecond = this.m_freshSecond;
            cloned.m_freezeSecond = this.m_freezeSecond;
            cloned.m_allowFreeze = this.m_allowFreeze;
            cloned.m_PenPrecision = this.m_PenPrecision;
            cloned.m_refreshChartInterval = this.m_refreshChartInterval;
            cloned.m_enableRefreshChart = this.m_enableRefreshChart;
            cloned.m_trendBackGroundColor = this.m_trendBackGroundColor;
            cloned.m_labelsDisplay = this.m_labelsDisplay;
            cloned.Version = this.Version;
            return cloned;
        }



        /// <summary>
        /// SetDefaultVlaues.
        /// </summary>
        private void SetDefaultValues()
        {
            ShowSelector = false;
            ShowContextMenu = true;
            RetrivalMode = 0;
            // 300000 ms is five minutes, matching the five-minute start offset and the
            // Last5Minutes range below.
            Duration = 300000;
            m_EndTime = DateTime.Now;
            // Start and end come from two separate reads of the clock, so the span can differ from
            // exactly five minutes by the time between them.
            m_startTime = DateTime.Now.Subtract(new TimeSpan(0,5,0));
            m_rangeEnumeration = aaTimeRangeEnumeration.Last5Minutes;
            FreshSecond = 1;
            FreezeSecond = 600;
            AllowFreeze = false;
            EnableRefreshChart = true;
            RefreshChartInterval = 100;
            PenPrecision = 0;
            TrendBackGroundColor = System.Drawing.Color.White;
            m_hasErrors = false;
            m_labelsDisplay = 0;
            
            // Version 3 makes Save write the times as DateTime.ToBinary values.
            Version = 3; 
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
        public void Validate(ElleLix.Visualization.GraphicLibraryPublic.ICompiledData compileData)
        {
            m_hasErrors = false;
        }

        /// <summary>
        /// Loads the <see cref="aaTrendOption"/> from a stream.
        /// </summary>
        /// <param name="reader"><see cref="IBinaryReader"/> for loading
        /// the object, see on-line help for additional information</param>
        public void Load(ElleLix.Visualization.GraphicLibraryPublic.IBinaryReader reader)
        {
            // Entries are read in the order Save writes them, and nothing here catches a failed
            // read. A short or mismatched stream throws out of this method, and the fields read so
            // far are already replaced.
            this.m_showSelector = reader.ReadBoolean();
            this.m_showContextMenu = reader.ReadBoolean();
            m_retrivalMode = reader.ReadInt32();
            m_duration = reader.ReadInt64();

            if (this.Version >= 3) 
            {
                // ToBinary keeps the DateTime kind, and a local time is converted back to the
                // local time of the loading machine.
                this.m_startTime = DateTime.FromBinary(reader.ReadInt64());
                this.m_EndTime = DateTime.FromBinary(reader.ReadInt64());
            }
            else if (this.Version == 2)
            {
                // Version 2 stores the saving culture's LCID before the two strings and parses
                // them with that culture, so day and month order survive a change of culture. An
                // LCID unknown on the loading machine makes the CultureInfo constructor throw.
                Int32 LCID = reader.ReadInt32();
                System.Globalization.CultureInfo srcCulture = new System.Globalization.CultureInfo(LCID);
                this.m_startTime = Convert.ToDateTime(reader.ReadString(), srcCulture);
                this.m_EndTime = Convert.ToDateTime(reader.ReadString(), srcCulture);
            }
            else
            {
                // Older data is parsed with the current culture. A string written under a
                // different date order can be read with day and month swapped, or fail to parse.
                this.m_startTime = Convert.ToDateTime(reader.ReadString());
                this.m_EndTime = Convert.ToDateTime(reader.ReadString());
            }
            this.m_rangeEnumeration = (aaTimeRangeEnumeration)reader.ReadInt32();
            if (this.m_rangeEnumeration == aaTimeRangeEnumeration.Custom || this.m_rangeEnumeration == aaTimeRangeEnumeration.Replay)
            {
                InReplayMode = true;
            }
            else
            {
                InReplayMode = false;
            }
            m_freshSecond = reader.ReadDecimal();
            m_freezeSecond = reader.ReadDecimal();;
            m_allowFreeze = reader.ReadBoolean();
            m_PenPrecision = reader.ReadInt32();
            m_enableRefreshChart = reader.ReadBoolean();
            m_refreshChartInterval = reader.ReadInt32();
            m_labelsDisplay = reader.ReadInt32();
            m_trendBackGroundColor = System.Drawing.Color.FromArgb(reader.ReadInt32());

        }

        /// <summary>
        /// Saves the <see cref="aaTrendOption"/> to a stream.
        /// </summary>
        /// <param name="writer"><see cref="IBinaryWriter"/> for saving
        /// the object, see on-line help for additional information</param>
        public void Save(ElleLix.Visualization.GraphicLibraryPublic.IBinaryWriter writer)
        {
            writer.Write(this.m_showSelector);
            writer.Write(this.m_showContextMenu);
            writer.Write(Convert.ToInt32(this.m_retrivalMode, provider));
            writer.Write(this.m_duration);
            if (this.Version >= 3)
            {
                writer.Write(this.m_startTime.ToBinary());
                writer.Write(this.m_EndTime.ToBinary());
            }
            else if (this.Version == 2)
            {
                writer.Write(System.Globalization.CultureInfo.CurrentCulture.LCID);
                // ToString with no format keeps whole seconds only. For example, 10:15:30.750 is
                // saved as 10:15:30, so versions below 3 lose the fraction.
                writer.Write(this.m_startTime.ToString());
                writer.Write(this.m_EndTime.ToString());
            }
            else
            {
                writer.Write(this.m_startTime.ToString());
                writer.Write(this.m_EndTime.ToString());
            }
            // The range is stored as an Int32 and cast back in Load without a check, so a number
            // with no enum member loads as that raw value.
            writer.Write(Convert.ToInt32(m_rangeEnumeration));
            writer.Write(m_freshSecond);
            writer.Write(m_freezeSecond);
            writer.Write(m_allowFreeze);
            writer.Write(m_PenPrecision);
            writer.Write(this.m_enableRefreshChart);
            writer.Write(this.m_refreshChartInterval);
            writer.Write(this.m_labelsDisplay);
            writer.Write(Convert.ToInt32(this.m_trendBackGroundColor.ToArgb(), provider));
        }

        

        /// <summary>
        /// Dispose ressources when ScriptEditor is closed.
        /// </summary>
        public void Dispose()
        {
            m_editorSite = null;
        }
    }
}
