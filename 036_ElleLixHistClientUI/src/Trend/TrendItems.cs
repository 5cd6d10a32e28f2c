/*
 * Defines the data model behind the chart's pens. The aaTrendItem constructor turns a pen
 * configuration (RTPenData with its PenStyle) into a value scale, color, width, dash, number
 * format, trend type and retrieval mode. Each item keeps its own time-ordered sample list, and
 * every access to it locks on that list. aaRTTrendItem adds the owning chart and exposes the
 * history tag as HTag. RTDataRow is the row a trend container hands over for each pen id through
 * ITrendContainer. aaTrendDataRequest collects one server's tags and items with a time range, the
 * returned DataSet and retrieval options built from the chart's mode and width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient
{
    /// <summary>What the chart knows of one plotted pen: look, scale and retrieval.</summary>
    public interface ITrendItemImpl
    {
        /// <summary>
        /// Lower and upper ends of the pen's own value scale; the chart draws a value v at (v -
        /// BottomY) / (TopY - BottomY) * 100 percent of the plot height.
        /// </summary>
        double BottomY { get; set; }
        double TopY { get; set; }
        int DecimalPlaces { get; set; }
        aaRetrievalMode ItemRetrievalMode { get; set; }
        Color PenColor { get; set; }
        int PenWidth { get; set; }
        ElleLix.HistClient.Util.aaDashStyle Style { get; set; }
        /// <summary>
        /// Added to each sample time when the chart draws, and subtracted from the cursor time when
        /// the chart reads a pen's value at the cursor.
        /// </summary>
        TimeSpan TimeOffset { get; set; }
        aaTrendType TrendType { get; set; }
        ElleLix.HistClient.Util.aaTrendValueFormat ValueFormat { get; set; }
        bool Visible { get; set; }
    }

    /// <summary>Width, dash, number format, trend type and retrieval mode of a pen.</summary>
    public class PenStyle
    {
        public int Width;
        public DashStyle Style;
        public int Decimals;
        public aaTrendValueFormat Format;
        /// <summary>
        /// Raw trend type number; the aaTrendItem constructor falls back to Connect when no
        /// aaTrendType member has this value.
        /// </summary>
        public int Type;
        /// <summary>
        /// Raw retrieval mode number, cast to aaRetrievalMode with no range check.
        /// </summary>
        public int RetrievalMode;

        public PenStyle(int width, DashStyle style, int decimals, aaTrendValueFormat format, int type, int retrievalMode)
        {
            Width = width;
            Style = style;
            Decimals = decimals;
            Format = format;
            Type = type;
            RetrievalMode = retrievalMode;
        }
    }

    /// <summary>The pen configuration a chart item is built from.</summary>
    public class RTPenData
    {
        public bool Show;
        public string PenName;
        public string RTTagName;
        public string Description;
        public string HistTag;
        public Color PenColor;
        public string HistSource;
        public string Units;
        public PenStyle Style;
        public string PenID;

        public RTPenData(bool show, string penName, string rtTagName, string description, string histTag, Color penColor,
                         string histSource, string units, PenStyle style, string penID)
        {
            Show = show;
            PenName = penName;
            RTTagName = rtTagName;
            Description = description;
            HistTag = histTag;
            PenColor = penColor;
            HistSource = histSource;
            Units = units;
            Style = style;
            PenID = penID;
        }
    }

    /// <summary>A pen of the chart: its history tag, scale, look and plotted samples (time, value).</summary>
    public class aaTrendItem : ITrendItemImpl
    {
        /// <summary>
        /// Kept sorted by time with at most one entry per time, which is what AddSample maintains
        /// and ValueAt relies on; every reader and writer in the shown code, including the chart's
        /// drawing and autoscale, locks on this list itself.
        /// </summary>
        public readonly List<KeyValuePair<DateTime, double>> Samples = new List<KeyValuePair<DateTime, double>>();

        public aaTrendItem(RTPenData penData, aaTag tag, double min, double max)
        {
            PenData = penData;
            Tag = tag;
            BottomY = min;
            TopY = max;
            // With no pen data, only the scale is set; width stays 1, Visible stays true and the
            // other look properties keep their zero or empty defaults.
            if (penData != null)
            {
                PenColor = penData.PenColor;
                Visible = penData.Show;
                if (penData.Style != null)
                {
                    PenWidth = penData.Style.Width;
                    // The dash and format values are carried over by their numeric value; the
                    // chart's drawing casts Style back to DashStyle the same way.
                    Style = (ElleLix.HistClient.Util.aaDashStyle)penData.Style.Style;
                    DecimalPlaces = penData.Style.Decimals;
                    ValueFormat = (ElleLix.HistClient.Util.aaTrendValueFormat)penData.Style.Format;
                    // A number outside aaTrendType becomes Connect, which the chart plots as a
                    // straight line; any other type is plotted as a step line.
                    TrendType = Enum.IsDefined(typeof(aaTrendType), penData.Style.Type) ? (aaTrendType)penData.Style.Type : aaTrendType.Connect;
                    ItemRetrievalMode = (aaRetrievalMode)penData.Style.RetrievalMode;
                }
            }
        }

        public RTPenData PenData { get; set; }
        public aaTag Tag { get; set; }
        /// <summary>
        /// Empty when there is no pen data; the chart looks up the container's rows for the pen
        /// under this id.
        /// </summary>
        public string PenID { get { return PenData == null ? string.Empty : PenData.PenID; } }
        /// <summary>
        /// Setters here and below ignore the value when there is no pen data.
        /// </summary>
        public string PenName { get { return PenData == null ? string.Empty : PenData.PenName; } set { if (PenData != null) PenData.PenName = value; } }
        /// <summary>
        /// Prefers the history tag's name and falls back to the pen name.
        /// </summary>
        public string Name { get { return Tag != null ? Tag.Name : PenName; } }
        public string PenDescription { get { return PenData == null ? string.Empty : PenData.Description; } set { if (PenData != null) PenData.Description = value; } }
        public string PenUnits { get { return PenData == null ? string.Empty : PenData.Units; } set { if (PenData != null) PenData.Units = value; } }

        public double BottomY { get; set; }
        public double TopY { get; set; }
        public int DecimalPlaces { get; set; }
        public aaRetrievalMode ItemRetrievalMode { get; set; }
        public Color PenColor { get; set; }
        public int PenWidth { get; set; } = 1;
        public ElleLix.HistClient.Util.aaDashStyle Style { get; set; }
        public TimeSpan TimeOffset { get; set; }
        public aaTrendType TrendType { get; set; }
        public ElleLix.HistClient.Util.aaTrendValueFormat ValueFormat { get; set; }
        public bool Visible { get; set; } = true;

        /// <summary>Drops the plotted samples.</summary>
        public void ResetData()
        {
            lock (Samples)
            {
                Samples.Clear();
            }
        }

        /// <summary>Adds a sample in time order (a repeated time replaces the value).</summary>
        public void AddSample(DateTime time, double value)
        {
            lock (Samples)
            {
                // Walks back from the end past every sample later than the new time, so appending
                // in time order costs one comparison; e.g. times 1, 2, 4 with a new 3: i stops at
                // 2 and 3 is inserted before 4, while a new 2 finds an equal time just before i
                // and replaces its value.
                int i = Samples.Count;
                while (i > 0 && Samples[i - 1].Key > time)
                    i--;
                if (i > 0 && Samples[i - 1].Key == time)
                    Samples[i - 1] = new KeyValuePair<DateTime, double>(time, value);
                else
                    Samples.Insert(i, new KeyValuePair<DateTime, double>(time, value));
            }
        }

        /// <summary>The value at a time: the last sample at or before it (NaN when none).</summary>
        public double ValueAt(DateTime time)
        {
            lock (Samples)
            {
                // Scans forward and keeps the last value whose time is not after the asked time;
                // e.g. samples 10:00=5 and 10:05=7 give 5 at 10:03, 7 at 10:05 and NaN at 09:59.
                double v = double.NaN;
                foreach (KeyValuePair<DateTime, double> s in Samples)
                {
                    if (s.Key > time)
                        break;
                    v = s.Value;
                }
                return v;
            }
        }

        public override string ToString()
        {
            // Empty when there is no pen data.
            return PenName;
        }
    }

    /// <summary>A pen of the real-time trend: live values of an expression plus history of its tag.</summary>
    public class aaRTTrendItem : aaTrendItem
    {
        public aaRTTrendItem(ElleLix.HistClient.UI.aaChartControl chart, RTPenData penData, aaTag tag, double min, double max)
            : base(penData, tag, min, max)
        {
            Chart = chart;
        }

        /// <summary>
        /// Set once, by the constructor.
        /// </summary>
        public ElleLix.HistClient.UI.aaChartControl Chart { get; private set; }

        /// <summary>The history tag of the pen.</summary>
        public aaTag HTag { get { return Tag; } set { Tag = value; } }
    }

    /// <summary>One sample of a pen: time (UTC), value, text and quality.</summary>
    public class RTDataRow
    {
        /// <summary>
        /// The chart converts a Local time to UTC and takes any other kind as UTC already.
        /// </summary>
        public DateTime Time;
        public string TagName;
        /// <summary>
        /// Of these fields, the chart reads only Time and Value when it copies rows into a pen.
        /// </summary>
        public double Value;
        public string StringValue;
        public int Quality;
        public int OPCQuality;
        public int QualityDetail;
        public int Status;
        public int Flag;

        public RTDataRow()
        {
        }

        public RTDataRow(DateTime time, string tagName, double value, string stringValue, int quality, int opcQuality, int qualityDetail, int status, int flag)
        {
            Time = time;
            TagName = tagName;
            Value = value;
            StringValue = stringValue;
            Quality = quality;
            OPCQuality = opcQuality;
            QualityDetail = qualityDetail;
            Status = status;
            Flag = flag;
        }
    }

    /// <summary>Pen item properties that editors report by index.</summary>
    public enum aaRTItemPropertyIndices
    {
        /// <summary>
        /// The members take the indices 0 to 7 in the order listed.
        /// </summary>
        PenName, TagName, PenDescription, PenColor, HighValue, LowValue, TagUnits, TagHist
    }

    /// <summary>Hands the chart the live samples of its pens (pen id to list of RTDataRow).</summary>
    public interface ITrendContainer
    {
        /// <summary>
        /// The chart subscribes when it is given the container and then pulls the rows of all its
        /// pens.
        /// </summary>
        event DataSetForTrendFetchedEventHandler OnDataSetForTrendFetched;
        /// <summary>
        /// Keys are pen ids and values are List&lt;RTDataRow&gt;; the chart reads only rows past
        /// those it took before, and it reads a list that has grown shorter again from the start.
        /// </summary>
        SortedList GetDataSetForTrend();
    }

    public delegate void DataSetForTrendFetchedEventHandler(object sender, EventArgs e);

    public delegate void TrendDataRefreshed();

    /// <summary>A history request of the chart: one server, its tags and trend items, a time range and the result.</summary>
    public class aaTrendDataRequest
    {
        public aaTrendDataRequest(IServerInterface server, DateTime startTime, DateTime endTime)
        {
            Server = server;
            StartTime = startTime;
            EndTime = endTime;
            // Filled in step with TrendItems, one aaTag per item, when the chart groups its pens
            // by server.
            Tags = new ArrayList();
            TrendItems = new List<aaTrendItem>();
        }

        public IServerInterface Server { get; private set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public ArrayList Tags { get; private set; }
        public List<aaTrendItem> TrendItems { get; private set; }
        /// <summary>
        /// Set by whoever runs the request; the chart reads only its first table.
        /// </summary>
        public System.Data.DataSet DataSet { get; set; }
        public bool RetrieveCompleted { get; set; }

        /// <summary>The retrieval options of the chart for this request: its mode, the chart's time zone, one row per pixel.</summary>
        public aaRetrievalOptions GetRetrievalOptions(ElleLix.HistClient.UI.aaChartControl chart)
        {
            // With no chart or no options, the mode falls back to Cyclic.
            aaRetrievalMode mode = chart != null && chart.Options != null ? chart.Options.RetrievalMode : aaRetrievalMode.Cyclic;
            // One cycle per pixel of chart width, at least 2: a 640-pixel chart asks for 640
            // cycles, a zero-wide one for 2, and no chart for 100.
            int cycles = chart != null ? Math.Max(2, chart.Width) : 100;
            // Every other option is left at its type default or zero.
            return new aaRetrievalOptions(default(aaRetrievalSource), mode, 0, cycles, 0, default(aaInterpolationType), 0, 0,
                default(aaRetrievalVersion), default(aaTimeStampRules), default(aaQualityRules), default(aaStateCalculation), string.Empty, 0, 0, 0);
        }
    }
}
