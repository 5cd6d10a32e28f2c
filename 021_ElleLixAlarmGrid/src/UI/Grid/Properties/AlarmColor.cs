/*
 * Holds the alarm grid's color rules as separate tables for acknowledged, unacknowledged and
 * flashing alarms. Each row of a table gives a state text, a priority range and foreground and
 * background colors. Edits to those tables, and changes reported by the RTN objects, end in
 * AlarmColor.PropertyChange, which restarts a 200 ms timer. When the timer fires it raises
 * ColorEvent once, so a burst of edits produces one notification. Binary Save/Load and XML
 * WriteXml/ReadXml walk the same child objects, and each method in a pair must keep the order used
 * by the other.
 */
using System;
using System.Xml;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Action;
using System.Xml.Serialization;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Windows.Forms;
using System.Drawing.Design;
namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class AlarmColor : IXmlSerializable, IDisposable
    {
        /// <summary>
        /// Raised from TimerTicker with ColorProperties.AlarmColor. The timer has no
        /// SynchronizingObject, so this runs on a thread-pool thread, not the UI thread.
        /// </summary>
        public event ColorEventHandler ColorEvent;

        /// <summary>
        /// Timer that collects bursts of change notifications from all child tables into one
        /// ColorEvent.
        /// </summary>
        System.Timers.Timer timer;

        public AlarmColor()
        {
            this.timer = new System.Timers.Timer(200);
            this.timer.Enabled = false;
            // The timer starts disabled, so nothing fires until PropertyChange turns it on.
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerTicker);
            this.m_Acknowledge = new Acknowledge( this );
            // m_Flash must exist before Unacknowledge is built, because Unacknowledge.Flash reads
            // it through this object.
            this.m_Flash = new Flash( );
            this.m_RTN = new RTN( this );
            this.m_Unacknowledge = new Unacknowledge( this );
            // Initialize runs before the handlers below are attached, so filling in the defaults
            // never starts the timer.
            this.Initialize();
            // Range is created here but is not part of Save, Load or the XML methods.
            m_Range = new IntList2(this);
            m_Acknowledge.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_Unacknowledge.PropEvent += new PropertyEventHandler(this.PropertyChange);
            // PropEvent2 carries changes from the RTN held inside Ack and Unack, separate from
            // their own list changes on PropEvent.
            m_Acknowledge.PropEvent2 += new PropertyEventHandler(this.PropertyChange);
            m_Unacknowledge.PropEvent2 += new PropertyEventHandler(this.PropertyChange);            
            m_Flash.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_RTN.PropEvent += new PropertyEventHandler(PropertyChange);
        }

        private void TimerTicker(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disabling first makes the timer fire once per burst instead of repeating every 200
            // ms.
            this.timer.Enabled = false;
            if (this.ColorEvent != null)
            {
                this.ColorEvent(ColorProperties.AlarmColor);
            }
        }

        private void PropertyChange()
        {
            // Switching off and on again restarts the 200 ms wait. Changes arriving less than 200
            // ms apart keep pushing ColorEvent back until they stop.
            this.timer.Enabled = false;
            this.timer.Enabled = true;
        }

        
        private IntList2 m_Range;
        private Acknowledge m_Acknowledge;
        private RTN m_RTN;
        private Unacknowledge m_Unacknowledge;
        private Flash m_Flash;

        public IntList2 Range
        {
            get
            {
                return m_Range;
            }
        }

        public Acknowledge Ack
        {
            get
            {
                return m_Acknowledge;
            }
        }

        public RTN RTN
        {
            get
            {
                return m_RTN;
            }
        }

        public Unacknowledge Unack
        {
            get
            {
                return m_Unacknowledge;
            }
        }

        public Flash Flash
        {
            get
            {
                return m_Flash;
            }
        }

        /// <summary>
        /// Initializes all the properties using the default values.
        /// </summary>
        public void Initialize()
        {
            Ack.InitializeProperties();            
            Unack.InitializeProperties();
            Flash.InitializeProperties();
        }

        public void Save(IBinaryWriter writer)
        {
            try
            {
                // Binary order is Ack, Unack, Flash, RTN, and Load reads in the same order. Any
                // exception is swallowed, so a failed write is not reported to the caller.
                Ack.Save(writer);
                Unack.Save(writer);
                Flash.Save(writer);
                this.RTN.Save(writer);
            }
            catch { }
        }

        public void Load(IBinaryReader reader)
        {
            try
            {
                // Reads in Save's order. An exception stops loading silently, leaving later tables
                // with their current values.
                Ack.Load(reader);
                Unack.Load(reader);
                Flash.Load(reader);
                this.RTN.Load(reader);
            }
            catch { }
        }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Expects an AlarmColor wrapper element around Ack, Flash, RTN and Unack, in that
            // order.
            reader.ReadStartElement("AlarmColor");
            this.Ack.ReadXml(reader);
            this.Flash.ReadXml(reader);
            this.RTN.ReadXml(reader);
            this.Unack.ReadXml(reader);
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the four children in the order ReadXml reads them but no AlarmColor element
            // of its own. The wrapper that ReadXml consumes has to be written by whoever calls
            // WriteXml, as XmlSerializer does for IXmlSerializable types.
            Ack.WriteXml(writer);
            this.Flash.WriteXml(writer);
            this.RTN.WriteXml(writer);
            this.Unack.WriteXml(writer);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Base class for a priority-band color table made of five parallel lists indexed by row. Save,
    /// Load and the XML methods loop from row 1 to State.Length minus one, so row 0, which some
    /// subclasses fill with colors only, is never persisted. PropEvent fires whenever one of the
    /// lists reports a change, once InitializeProperties(int) has wired them up.
    /// </summary>
    public abstract class AlarmColorProperty : IXmlSerializable
    {
        public event PropertyEventHandler PropEvent;

        private void PropertyChange()
        {
            if (this.PropEvent != null)
            {
                this.PropEvent();
            }
        }

        #region Members


        private StringList m_State;
        private IntList m_ToPri;
        private IntList m_FromPri;
        private ColorList m_BackGround;
        private ColorList m_ForeGround;

        #endregion

        #region Properties

        public StringList State
        {
            get 
            {
        
                return m_State; 
            }
            set { m_State = value; }
        }

        public IntList FromPri
        {
            get { return m_FromPri; }
            set { m_FromPri = value; }
        }

        public IntList ToPri
        {
            get { return m_ToPri; }
            set { m_ToPri = value; }
        }

        public virtual ColorList BackGround
        {
            get
            {
                return m_BackGround;
            }
            set
            {
                m_BackGround = value;
            }
        }

        public virtual  ColorList ForeGround
        {
            get
            {
                return m_ForeGround;
            }
            set
            {
                m_ForeGround = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the properties with their default values.
        /// </summary>
        public abstract void InitializeProperties();

        /// <summary>
        /// This performs the initialization of the the separate color properties.
        /// </summary>
        /// <param name="itemsCount">The number of possible acknowledge colors.</param>
        public void InitializeProperties(int itemsCount)
        {
            // Every call replaces all five lists with new ones of itemsCount entries and
            // subscribes to the new ones. All loops take their row count from State.Length, so the
            // five lists must share that size.
            m_BackGround = new ColorList(itemsCount);
            m_ForeGround = new ColorList(itemsCount);
            m_FromPri = new IntList(itemsCount);
            m_State = new StringList(itemsCount);
            m_ToPri = new IntList(itemsCount);
            m_State.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_ToPri.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_FromPri.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_BackGround.PropEvent += new PropertyEventHandler(this.PropertyChange);
            m_ForeGround.PropEvent += new PropertyEventHandler(this.PropertyChange);
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="writer"></param>
        public void Save(IBinaryWriter writer)
        {
            try
            {
                for (int i = 1; i < this.State.Length; i++)
                {
                    // Each row is written as FromPri, State, ToPri, background, foreground, with
                    // colors packed into integers by StringUtil. Load reads the same sequence.
                    writer.Write(this.FromPri[i]);
                    writer.Write(this.State[i]);
                    writer.Write(this.ToPri[i]);

                    writer.Write(StringUtil.ConvertColorToInteger(this.BackGround[i]));
                    writer.Write(StringUtil.ConvertColorToInteger(this.ForeGround[i]));
                }
            }
            catch { }
        }

        /// <summary>
        /// Load Binary
        /// </summary>
        /// <param name="reader"></param>
        public void Load(IBinaryReader reader)
        {
            try
            {
                for (int i = 1; i < this.State.Length; i++)
                {
                    if (i == 1)
                    {
                        // Only 1 is accepted as row 1's FromPri, the value every default table
                        // uses. On any other value this table keeps its current contents.
                        int checkValue = reader.ReadInt32();
                        if (checkValue != 1)
                        {
                            // if it was not 1 then we just read an old legacy value 
                            // which we wish to discard, because old examples had bad legacy attributes
                            return;
                        }
                        else
                        {
                            this.FromPri[i] = checkValue;
                        }
                    }
                    else
                    {
                        this.FromPri[i] = reader.ReadInt32();
                    }

                    this.State[i] = reader.ReadString();
                    this.ToPri[i] = reader.ReadInt32();

                    this.BackGround[i] = StringUtil.ConvertIntegerToColor(reader.ReadInt32());
                    this.ForeGround[i] = StringUtil.ConvertIntegerToColor(reader.ReadInt32());
                }
            }
            catch { }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // The wrapper element is named after the runtime type's full name, so XML written by
            // one subclass is read back only by the same type.
            reader.ReadStartElement(this.GetType().ToString());
            for (int i = 1; i < this.State.Length; i++)
            {
                // Elements must appear in the order WriteXml writes them (ForeGround, BackGround,
                // FromPri, State, ToPri), each suffixed with its row, e.g. ForeGround_1.
                // ReadStartElement throws on a different name.
                reader.ReadStartElement("ForeGround_" + i.ToString());
                this.m_ForeGround[i] = StringUtil.ConvertRGBToColor(reader.ReadString());
                reader.ReadEndElement();

                reader.ReadStartElement("BackGround_" + i.ToString());
                this.m_BackGround[i] = StringUtil.ConvertRGBToColor(reader.ReadString());
                reader.ReadEndElement();

                reader.ReadStartElement("FromPri_" + i.ToString());
                // int.Parse throws on empty or non-numeric text, and the exception propagates out
                // of ReadXml.
                this.m_FromPri[i] = int.Parse(reader.ReadString());
                reader.ReadEndElement();

                reader.ReadStartElement("State_" + i.ToString());
                this.m_State[i] = reader.ReadString();
                reader.ReadEndElement();

                reader.ReadStartElement("ToPri_" + i.ToString());
                this.m_ToPri[i] = int.Parse(reader.ReadString());
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(this.GetType().ToString());
            for (int i = 1; i < this.State.Length; i++)
            {
                // Colors are written as RGB text by StringUtil, and ReadXml turns that text back
                // into colors with ConvertRGBToColor.
                writer.WriteElementString("ForeGround_" + i.ToString(), StringUtil.ConvertColorToRGB(this.m_ForeGround[i]));
                writer.WriteElementString("BackGround_" + i.ToString(), StringUtil.ConvertColorToRGB(this.m_BackGround[i]));
                writer.WriteElementString("FromPri_" + i.ToString(), this.m_FromPri[i].ToString());
                writer.WriteElementString("State_" + i.ToString(), this.m_State[i]);
                writer.WriteElementString("ToPri_" + i.ToString(), this.m_ToPri[i].ToString());
            }
            writer.WriteEndElement();
        }
        #endregion
    }

    /// <summary>
    /// Color table for acknowledged alarms. It owns a separate RTN whose changes are forwarded
    /// through PropEvent2 instead of PropEvent.
    /// </summary>
    public class Acknowledge : AlarmColorProperty
    {
        private AlarmColor alarmColor;

        public Acknowledge(AlarmColor ac)
        {
            this.alarmColor = ac;
        }

        public event PropertyEventHandler PropEvent2;


        /// <summary>
        /// This RTN is distinct from AlarmColor.RTN. Its changes reach AlarmColor only through
        /// PropEvent2.
        /// </summary>
        private RTN m_RTN = new RTN();

        public RTN RTN
        {
            get
            {
                return this.m_RTN;
            }
        }

        private void RTNChange()
        {
            if (this.PropEvent2 != null)
            {
                this.PropEvent2();
            }
        }

        public override void InitializeProperties()
        {
            // Creates five entries. Row 0 gets only black-on-white colors, and rows 1 to 4 split
            // priority 1 to 999 into bands of 250: 1–249, 250–499, 500–749 and 750–999.
            InitializeProperties(5);
            //Initialize each individually so that designers can still make just one change and see the results.
            ForeGround[ 0 ] = System.Drawing.Color.Black;
            BackGround[ 0 ] = System.Drawing.Color.White;

            State[ 1 ] = "Ack";
            FromPri[ 1 ] = 1;
            ToPri[ 1 ] = 249;
            ForeGround[ 1 ] = System.Drawing.Color.Black;
            BackGround[ 1 ] = System.Drawing.Color.White;
            State[ 2 ] = "Ack";
            FromPri[ 2 ] = 250;
            ToPri[ 2 ] = 499;
            ForeGround[ 2 ] = System.Drawing.Color.Black;
            BackGround[ 2 ] = System.Drawing.Color.White;
            State[ 3 ] = "Ack";
            FromPri[ 3 ] = 500;
            ToPri[ 3 ] = 749;
            ForeGround[ 3 ] = System.Drawing.Color.Black;
            BackGround[ 3 ] = System.Drawing.Color.White;
            State[ 4 ] = "Ack";
            FromPri[ 4 ] = 750;
            ToPri[ 4 ] = 999;
            ForeGround[ 4 ] = System.Drawing.Color.Black;
            BackGround[ 4 ] = System.Drawing.Color.White;
            // Subscribed here rather than in the constructor, so RTN changes are forwarded only
            // after InitializeProperties has run.
            this.m_RTN.PropEvent += new PropertyEventHandler(this.RTNChange);
        }
    }

    /// <summary>
    /// Uses the same row layout and priority bands as Acknowledge, with red on white defaults and
    /// its own RTN forwarded through PropEvent2.
    /// </summary>
    public class Unacknowledge : AlarmColorProperty
    {
        private AlarmColor alarmColor;

        public Unacknowledge(AlarmColor ac)
        {
            this.alarmColor = ac;
        }

        public event PropertyEventHandler PropEvent2;

        private RTN m_RTN = new RTN();

        public RTN RTN
        {
            get
            {
                return this.m_RTN;
            }
        }

        public Flash Flash
        {
            get
            {
                // Returns the owner's Flash table rather than a copy, so edits made through either
                // path change the same object.
                return this.alarmColor.Flash;
            }
        }

        private void RTNChange()
        {
            if (this.PropEvent2 != null)
            {
                this.PropEvent2();
            }
        }

        public override void InitializeProperties()
        {
            InitializeProperties(5);
            //Initialize each individually so that designers can still make just one change and see the results.
            ForeGround[ 0 ] = System.Drawing.Color.Red;
            BackGround[ 0 ] = System.Drawing.Color.White;

            State[ 1 ] = "Unack";
            FromPri[ 1 ] = 1;
            ToPri[ 1 ] = 249;
            ForeGround[ 1 ] = System.Drawing.Color.Red;
            BackGround[ 1 ] = System.Drawing.Color.White;
            State[ 2 ] = "Unack";
            FromPri[ 2 ] = 250;
            ToPri[ 2 ] = 499;
            ForeGround[ 2 ] = System.Drawing.Color.Red;
            BackGround[ 2 ] = System.Drawing.Color.White;
            State[ 3 ] = "Unack";
            FromPri[ 3 ] = 500;
            ToPri[ 3 ] = 749;
            ForeGround[ 3 ] = System.Drawing.Color.Red;
            BackGround[ 3 ] = System.Drawing.Color.White;
            State[ 4 ] = "Unack";
            FromPri[ 4 ] = 750;
            ToPri[ 4 ] = 999;
            ForeGround[ 4 ] = System.Drawing.Color.Red;
            BackGround[ 4 ] = System.Drawing.Color.White;
            this.m_RTN.PropEvent += new PropertyEventHandler( this.RTNChange );
        }

    }

    /// <summary>
    /// Has no owner reference and no RTN of its own. The defaults use the same four priority bands,
    /// green on white, and row 0 is not set here.
    /// </summary>
    public class Flash : AlarmColorProperty
    {
        public override void InitializeProperties()
        {
            InitializeProperties(5);
            // initialize each individually so that designers can still make just one change and seet the results
            State[ 1 ] = "Flash Unack";
            FromPri[ 1 ] = 1;
            ToPri[ 1 ] = 249;
            ForeGround[ 1 ] = System.Drawing.Color.Green;
            BackGround[ 1 ] = System.Drawing.Color.White;
            State[ 2 ] = "Flash Unack";
            FromPri[ 2 ] = 250;
            ToPri[ 2 ] = 499;
            ForeGround[ 2 ] = System.Drawing.Color.Green;
            BackGround[ 2 ] = System.Drawing.Color.White;
            State[ 3 ] = "Flash Unack";
            FromPri[ 3 ] = 500;
            ToPri[ 3 ] = 749;
            ForeGround[ 3 ] = System.Drawing.Color.Green;
            BackGround[ 3 ] = System.Drawing.Color.White;
            State[ 4 ] = "Flash Unack";
            FromPri[ 4 ] = 750;
            ToPri[ 4 ] = 999;
            ForeGround[ 4 ] = System.Drawing.Color.Green;
            BackGround[ 4 ] = System.Drawing.Color.White;
        }
    }
}
