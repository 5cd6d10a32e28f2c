/*
 * A combo box edits a non-negative duration as text: the days in brackets, then hours, minutes,
 * seconds and milliseconds joined by the current culture's time and decimal separators. Its
 * drop-down offers predefined ranges chosen by date mode. The duration is held in
 * m_iResolutionInTicks. SetTextFromResolution turns ticks into text, and ExtractResolutionFromText
 * parses the working copy m_RetainedText back into ticks. The key handlers overwrite digits in
 * m_RetainedText one field at a time and copy the result to Text. The day count varies in width,
 * so the caret offset of each field is recomputed from the bracket positions before it is used.
 * Picking an item, pressing Enter, or leaving with a changed value raises ResolutionChanged;
 * entering and leaving also raise their own events.
 */
using System.Runtime.InteropServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Security.Permissions;
using System.Globalization;
using ElleLix.HistClient.Util;
namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Combo box for editing a time offset shown as "[days] hh:mm:ss.fff",
	/// with a drop-down list of predefined ranges.
	/// </summary>
	/// 
	[ComVisible(false)]
	public class aaTimeOffsetControl : System.Windows.Forms.ComboBox
	{
		#region Members

		/// <summary>
		/// Tick counts per unit. A TimeSpan tick is 100 nanoseconds, so one millisecond is 10,000
		/// ticks and one day is 864,000,000,000 ticks.
		/// </summary>
		private const long TICKS_IN_A_DAY = 864000000000;
        private const long TICKS_IN_AN_HOUR = 36000000000;
 		private const long TICKS_IN_A_MINUTE = 600000000; 
 		private const long TICKS_IN_A_SECOND = 10000000; 
 		private const long TICKS_IN_A_MILLISEC = 10000; 
 		private const long DAYMAX = 10675199; //TimeSpan.MaxValue.Days
 		/// <summary>
 		/// Upper limits for each field. Typing checks a digit against them, and the up and down
 		/// keys use them as wrap points, so Down turns hour 00 into 23.
 		/// </summary>
 		private const long HOURMAX = 23;
 		private const long MINUTEMAX = 59;
 		private const long SECONDMAX = 59;
 		private const long MILLISECONDMAX = 999;

 		/// <summary>
 		/// Caret offsets of the first digit of each field in m_RetainedText. DAYPOSITIONLEFT stays
 		/// 1, just after '['. Most handlers recompute the others from the day width n as n+3, n+6,
 		/// n+9 and n+12; for a two-digit day that gives 5, 8, 11 and 14.
 		/// </summary>
 		private int  DAYPOSITIONLEFT;
        private int  HOURPOSITIONLEFT;
 		private int   MINUTEPOSITIONLEFT;
 		private int  SECONDPOSITIONLEFT;
 		private int  MILLISECONDPOSITIONLEFT;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ResolutionChanged passes the picked range (Custom for typed values) and a flag. The flag
		/// is true from a list pick or Enter, and false when the change is only noticed in OnLeave.
		/// </summary>
		public delegate void ResolutionChangedDelegate(aaTimeRangeEnumeration flag, bool fireEvent);

		public delegate void EnteredTimeOffsetControlDelegate();

		/// <summary>
		/// valueChanged is true only in the extra call OnLeave makes when the parsed duration
		/// differs from the one stored before.
		/// </summary>
		public delegate void LeftTimeOffsetControlDelegate(bool valueChanged);

		//Add an event of the type ResolutionChanged.
		public event ResolutionChangedDelegate ResolutionChanged;

		public event EnteredTimeOffsetControlDelegate EnteredTimeOffsetControl;

		public event LeftTimeOffsetControlDelegate LeftTimeOffsetControl;

		/// <summary>
		/// Current duration in ticks. Resolution exposes it in milliseconds and
		/// ResolutionInTimeSpan as a TimeSpan; the main constructor starts it at five minutes.
		/// </summary>
		long m_iResolutionInTicks;

		/// <summary>
		/// The field the caret is in. It decides which part typing, the arrow keys, spinning and
		/// Delete act on.
		/// </summary>
		enum EnumActiveResolutionPart { Day, Hour, Minute, Second, Millisecond }
	
		EnumActiveResolutionPart m_eActiveResolutionPart;
		 /// <summary>
		 /// One item list per date mode. Each item pairs a localized label with an
		 /// aaTimeRangeEnumeration value, and which list is bound follows the mode given to the
		 /// constructor or DateModeChangedInTimeRangePicker.
		 /// </summary>
		 object[] m_DefaultPredefinedRanges;
         object[] m_PredefinedRangesAbsolute;
         object[] m_PredefinedRangesRelative;
		 /// <summary>
		 /// Shared by all instances: maps each aaTimeRangeEnumeration value used here to its
		 /// TimeSpan. The static constructor fills it once, and ranges without a fixed length get a
		 /// zero span.
		 /// </summary>
		 static Hashtable m_AllPredefinedRanges;
		/// <summary>
		/// Filled on the first GetDescription call; GetFormattedText searches its values to
		/// recognise a label shown in the text.
		/// </summary>
		static Hashtable s_durationDescriptions;//Key is a aaTimeRangeEnumeration and value is its localized description

		/// <summary>
		/// Working copy of the formatted text. Parsing, key handling and the position fields all
		/// read it, and Text is assigned from it. NumberOfCharsInDayPortion and the key handlers
		/// fill it from GetFormattedText when it is empty.
		/// </summary>
		string  m_RetainedText;
		/// <summary>
		/// Caret offset after the last typed key, restored by OnGotFocus. Zero means none, and the
		/// caret then goes to the day field.
		/// </summary>
		int m_RememberSelection;
		aaDateModeEnumeration m_TimeRangePickerDateMode;
		/// <summary>
		/// Set when Alt goes down, so the next Down opens the list instead of decrementing a field;
		/// that Down clears it.
		/// </summary>
		bool m_AltKeyPressed;
		/// <summary>
		/// Remainder below one millisecond from the last split into parts. The text shows whole
		/// milliseconds only, so for 15,000 ticks the text shows 001 and 5,000 ticks wait here
		/// until ExtractResolutionFromText adds them back.
		/// </summary>
		long m_LeftOverTicks;
        /// <summary>
        /// The boxed aaTimeRangeEnumeration of the item just picked, or null once the pick is done
        /// or the text is custom. ForeColor, SetTextFromResolution and the TextChanged handler
        /// branch on it.
        /// </summary>
        object m_SelectedValue;
		/// <summary>
		/// True from OnEnter until the first mouse-up or leave. While set, a mouse click on
		/// selected text has its caret index computed from the mouse X position instead of
		/// SelectionStart.
		/// </summary>
		bool m_bEnteredTimeOffsetControl;
	
		/// <summary>
		/// One localizer shared by every instance for item labels, descriptions and log messages.
		/// </summary>
		static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");	

		#endregion

		#region Constructors

	    /// <summary>
	    /// Builds the three item lists and binds the one for the date mode; any mode other than
	    /// Absolute or Relative gets the default list. DataSource is bound before
	    /// cbo_SelectedIndexChanged is hooked, so the binding's first selection neither replaces
	    /// the five-minute default nor raises ResolutionChanged.
	    /// </summary>
	    public aaTimeOffsetControl(aaDateModeEnumeration timeRangePickerDateMode)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
					
		
			// Create the predefined ranges
			m_DefaultPredefinedRanges = new aaStringObjectPair[16] {
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths)
			};
            // The same sixteen fixed ranges, followed by four calendar ranges whose table span is
            // zero.
            m_PredefinedRangesAbsolute = new aaStringObjectPair[20] {
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths),
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_Yesterday"), aaTimeRangeEnumeration.Yesterday),
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_CurrentDay"), aaTimeRangeEnumeration.CurrentDay),
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_PreviousHour"), aaTimeRangeEnumeration.PreviousHour),
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_CurrentHour"), aaTimeRangeEnumeration.CurrentHour)			
			};
            // The sixteen fixed ranges plus FullPeriod, which also has a zero span.
            m_PredefinedRangesRelative = new aaStringObjectPair[17] {
                new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_minute"), aaTimeRangeEnumeration.OneMinute),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_5_minutes"), aaTimeRangeEnumeration.FiveMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_10_minutes"), aaTimeRangeEnumeration.TenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_15_minutes"), aaTimeRangeEnumeration.FifteenMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_30_minutes"), aaTimeRangeEnumeration.ThirtyMinutes),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_hour"), aaTimeRangeEnumeration.OneHour),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_hours"), aaTimeRangeEnumeration.TwoHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_4_hours"), aaTimeRangeEnumeration.FourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_8_hours"), aaTimeRangeEnumeration.EightHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_12_hours"), aaTimeRangeEnumeration.TwelveHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_24_hours"), aaTimeRangeEnumeration.TwentyFourHours),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_days"), aaTimeRangeEnumeration.TwoDays),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_week"), aaTimeRangeEnumeration.OneWeek),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_2_weeks"), aaTimeRangeEnumeration.TwoWeeks),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_1_month"), aaTimeRangeEnumeration.OneMonth),
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_3_months"), aaTimeRangeEnumeration.ThreeMonths),			
				new aaStringObjectPair(s_localizer.GetString ("aaTimeRangePicker_FullPeriod"), aaTimeRangeEnumeration.FullPeriod)
				};
			m_TimeRangePickerDateMode=timeRangePickerDateMode;
			// Default duration: 5 × 600,000,000 = 3,000,000,000 ticks, shown as "[00]
			// 00:05:00.000" when the separators are a colon and a period.
			m_iResolutionInTicks = TICKS_IN_A_MINUTE * 5;
			
			m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
            if (m_TimeRangePickerDateMode == aaDateModeEnumeration.Absolute)
            {
                DataSource = m_PredefinedRangesAbsolute;
            }
            else if (m_TimeRangePickerDateMode == aaDateModeEnumeration.Relative)
            {
                DataSource = m_PredefinedRangesRelative;
            }
            else
            {
                DataSource = m_DefaultPredefinedRanges;
            }
			// These name properties of aaStringObjectPair: the list shows the label and
			// SelectedValue yields the enumeration value, which HelperFunctionToHandleEnterKey
			// casts.
			DisplayMember = "DisplayString";
			ValueMember = "Object";
			SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
			KeyDown += new System.Windows.Forms.KeyEventHandler(cbo_KeyDown);
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(cbo_KeyPress);
			this.TextChanged +=new EventHandler(aaTimeOffsetControl_TextChanged);	
			m_SelectedValue = null;
			m_RetainedText = "";
			// Offsets for a two-digit day. SetTextFromResolution shifts the later four left by one
			// when the day turns out to be a single digit.
			DAYPOSITIONLEFT =1;
		
			HOURPOSITIONLEFT =5;

			MINUTEPOSITIONLEFT =8;
			
			SECONDPOSITIONLEFT =11;
			
			MILLISECONDPOSITIONLEFT =14;

 			m_RememberSelection =  DAYPOSITIONLEFT;
			 
			//Create the text, based on the default resolution of five minutes
			SetTextFromResolution();
			m_AltKeyPressed = false;
		}
		/// <summary>
		/// Creates only the bare combo box: no item lists, no handlers and no initial text. The
		/// position fields keep their default of zero until a handler recomputes them.
		/// </summary>
		public aaTimeOffsetControl()
		{

		}

		/// <summary>
		/// Runs once per type before first use, so every instance shares one table. Hashtable.Add
		/// throws on a duplicate key, so each enumeration value appears once; relative and absolute
		/// names with the same length map to equal spans.
		/// </summary>
		static aaTimeOffsetControl()
		{
			// Create m_AllPredefinedRanges: array of all predefined ranges with their equivalent TimeSpans.
			// Ranges without a fixed length use a 0 TimeSpan.
			if (m_AllPredefinedRanges == null)
			{
				m_AllPredefinedRanges = new Hashtable();
				
				// Custom Resolution
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Custom, new TimeSpan(0));
				
				// Relative Time Ranges
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastMinute, new TimeSpan(0,1,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last5Minutes, new TimeSpan(0,5,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last10Minutes, new TimeSpan(0,10,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last15Minutes, new TimeSpan(0,15,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last30Minutes, new TimeSpan(0,30,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastHour, new TimeSpan(1,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Hours, new TimeSpan(2,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last4Hours, new TimeSpan(4,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last8Hours, new TimeSpan(8,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last12Hours, new TimeSpan(12,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last24Hours, new TimeSpan(24,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Days, new TimeSpan(2,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastWeek, new TimeSpan(7,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last2Weeks, new TimeSpan(14,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.LastMonth, new TimeSpan(0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Last3Months, new TimeSpan(0));				
				
				// Absolute Time Ranges
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneMinute, new TimeSpan(0,1,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FiveMinutes, new TimeSpan(0,5,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TenMinutes, new TimeSpan(0,10,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FifteenMinutes, new TimeSpan(0,15,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.ThirtyMinutes, new TimeSpan(0,30,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneHour, new TimeSpan(1,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoHours, new TimeSpan(2,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FourHours, new TimeSpan(4,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.EightHours, new TimeSpan(8,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwelveHours, new TimeSpan(12,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwentyFourHours, new TimeSpan(24,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoDays, new TimeSpan(2,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneWeek, new TimeSpan(7,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.TwoWeeks, new TimeSpan(14,0,0,0,0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.OneMonth, new TimeSpan(0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.ThreeMonths, new TimeSpan(0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.Yesterday, new TimeSpan(0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.CurrentDay, new TimeSpan(0));
				m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.PreviousHour, new TimeSpan(0));
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.CurrentHour, new TimeSpan(0));
                // Full Period
                m_AllPredefinedRanges.Add(aaTimeRangeEnumeration.FullPeriod, new TimeSpan(0));
			}			
		}

		#endregion
		
		
		#region "Generated Code"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		#endregion

		#region "Custom Code"

		/// <summary>
		/// Duration in milliseconds. The getter truncates the sub-millisecond ticks; the setter
		/// rejects negatives and puts the caret back in the day field.
		/// </summary>
		public long Resolution
		{
			get
			{
				// Reparses first, so digits typed but not yet committed count: "[00] 00:05:00.000"
				// gives 3,000,000,000 ticks and returns 300,000.
				ExtractResolutionFromText();
				return m_iResolutionInTicks/TICKS_IN_A_MILLISEC;
			}
			set
			{
				if (value < 0)
					return;

				// Milliseconds to ticks: 90,000 becomes 900,000,000 ticks, shown as "[00]
				// 00:01:30.000".
				m_iResolutionInTicks = value * TICKS_IN_A_MILLISEC;

				SetTextFromResolution();
				m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
					Select (DAYPOSITIONLEFT, 0);			
			}
		}

		/// <summary>
		/// Only Relative and Absolute swap the list and the stored mode; any other mode changes
		/// nothing. The handler is unhooked around the rebinding so the new list's first selection
		/// neither overwrites the duration nor raises ResolutionChanged.
		/// </summary>
		public void DateModeChangedInTimeRangePicker(aaDateModeEnumeration timeRangePickerDateMode)
		{
			if (timeRangePickerDateMode == aaDateModeEnumeration.Relative)
			{
				m_TimeRangePickerDateMode = timeRangePickerDateMode;
				this.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
				this.DataSource = m_PredefinedRangesRelative;
				this.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
			}
			else if (timeRangePickerDateMode == aaDateModeEnumeration.Absolute)
			{
				m_TimeRangePickerDateMode = timeRangePickerDateMode;
				this.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
				this.DataSource = m_PredefinedRangesAbsolute;
				this.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// The getter returns the stored ticks without reparsing the text, unlike Resolution. The
		/// setter keeps the sub-millisecond remainder through SetTextFromResolution's
		/// m_LeftOverTicks.
		/// </summary>
		public TimeSpan ResolutionInTimeSpan
		{
			get
			{
				long ticks = m_iResolutionInTicks;
				return new TimeSpan(ticks);
			}
			set
			{
				this.m_iResolutionInTicks = value.Ticks;		
				SetTextFromResolution();				
			}
		}

		protected override void OnCreateControl()
		{
			// Starts with the caret in the day field. An empty ContextMenu replaces the default
			// edit menu, so right-click offers no text commands.
			m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
			Select (DAYPOSITIONLEFT, 0);
			ContextMenu = new ContextMenu();
			base.OnCreateControl ();
		}

		/// <summary>
		/// Reading this property rewrites Text. With no pending pick, Text is reset to
		/// m_RetainedText. After a pick with a fixed span, the text is rebuilt from that span;
		/// after the zero-span picks checked below, m_RetainedText is shown. The pick is then
		/// cleared.
		/// </summary>
		public override System.Drawing.Color ForeColor
		{
			get
			{
				if (m_SelectedValue != null)
				{
					// These seven ranges have a zero span in the table, so formatting them would
					// show all zeros.
					if ((aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.Yesterday &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.CurrentDay &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.PreviousHour &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.CurrentHour &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.FullPeriod &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.OneMonth &&
						(aaTimeRangeEnumeration)m_SelectedValue != aaTimeRangeEnumeration.ThreeMonths)
                    {
						m_RetainedText = GetTextForDropDownItems((aaTimeRangeEnumeration)m_SelectedValue);
						Text = m_RetainedText;
                    }
                    else
                    {
                        Text = m_RetainedText;
                    }
					// Clearing the pick and returning to the day field means any later typing
					// reports Custom.
					m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
					m_SelectedValue = null;
				}
				else
				{
					Text = m_RetainedText;
				}
				return base.ForeColor;
			}
			set	
			{
				base.ForeColor = value;
			}
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Snaps the caret to a field, then ends the just-entered state so later clicks use
			// SelectionStart.
			FixSelectionFromMouseActivity(e);
			m_bEnteredTimeOffsetControl = false;
			base.OnMouseUp(e);
		}

		[UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
        [PermissionSet(SecurityAction.Demand, Name="Execution")]
		protected override void OnMouseDown(MouseEventArgs e)
		{
            if (null == e)
                return;

			// A right click takes focus here so that the caret snap below acts on a focused
			// control.
			if(e.Button == MouseButtons.Right)
			{
				this.Focus();
			}
			
			FixSelectionFromMouseActivity(e);
			base.OnMouseDown(e);
		}

		/// OnLeave gets called whenever the focus leaves the offset control, e.g. if you press 
		/// Enter or the down arrow or use the mouse. If the resolution read from the text differs
		/// from the previous one, ResolutionChanged and LeftTimeOffsetControl(true) are fired;
		/// LeftTimeOffsetControl(false) is always fired.
		protected override void OnLeave(EventArgs e)
		{
			// ExtractResolutionFromText overwrites the stored ticks, so the value saved first
			// shows whether the text was edited since the last parse. Changing "00:05" to "00:06"
			// and tabbing away gives 3,000,000,000 then 3,600,000,000, which counts as a change.
			long iLastResolution = m_iResolutionInTicks;
			ExtractResolutionFromText();

			if ( iLastResolution != m_iResolutionInTicks ) 
			{
				if (m_SelectedValue != null)
				{
					aaTimeRangeEnumeration range = (aaTimeRangeEnumeration)m_SelectedValue;
					FireResolutionChanged(range, false);
				}
				else
				{
					FireResolutionChanged(aaTimeRangeEnumeration.Custom, false);
				}	
				FireLeftTimeOffsetControl(true);
			}	

			FireLeftTimeOffsetControl(false);
			m_bEnteredTimeOffsetControl = false;
			base.OnLeave (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			// Set before anything else, so the mouse-down and mouse-up that follow a click entry
			// measure the click by its X position.
			m_bEnteredTimeOffsetControl = true;
			
			FireEnteredTimeOffsetControl();
			// Reformat the text from the stored span on entry. This replaces any description text
			// with the editable layout; text being edited (Mono enters again at each click) stays.
			if (Text != m_RetainedText)
				SetTextFromResolution();
			base.OnEnter (e);
		}
	
		protected override void OnGotFocus(EventArgs e)
		{		
			// The base selects all the text (under Mono), so it runs first. Then put the caret
			// back where typing last left it.
			base.OnGotFocus (e);
			if (m_RememberSelection != 0)
			{
				Select(m_RememberSelection,0);
			}
			else
			{
				Select(DAYPOSITIONLEFT,0);
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
		}

		//in-----aaTimeRangeEnumeration  :which needs Description.
		//outbound--string :Description corresponding to the input.
		public static string GetDescription(aaTimeRangeEnumeration duration)
		{
			// The table is built on the first call and only read afterwards. A value missing from
			// the table returns null, because the Hashtable indexer yields null for an absent key.
			if (s_durationDescriptions == null)
			{
				s_durationDescriptions = new Hashtable();
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Custom, s_localizer.GetString("aaTimeRangePicker_Custom"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.LastMinute, s_localizer.GetString("aaTimeRangePicker_Last_minute"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last5Minutes, s_localizer.GetString("aaTimeRangePicker_Last_5_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last10Minutes, s_localizer.GetString("aaTimeRangePicker_Last_10_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last15Minutes, s_localizer.GetString("aaTimeRangePicker_Last_15_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last30Minutes, s_localizer.GetString("aaTimeRangePicker_Last_30_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.LastHour, s_localizer.GetString("aaTimeRangePicker_Last_hour"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Hours, s_localizer.GetString("aaTimeRangePicker_Last_2_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last4Hours, s_localizer.GetString("aaTimeRangePicker_Last_4_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last8Hours, s_localizer.GetString("aaTimeRangePicker_Last_8_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last12Hours, s_localizer.GetString("aaTimeRangePicker_Last_12_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last24Hours, s_localizer.GetString("aaTimeRangePicker_Last_24_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Days, s_localizer.GetString("aaTimeRangePicker_Last_2_days"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.LastWeek, s_localizer.GetString("aaTimeRangePicker_Last_week"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last2Weeks, s_localizer.GetString("aaTimeRangePicker_Last_2_weeks"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.LastMonth, s_localizer.GetString("aaTimeRangePicker_Last_month"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Last3Months, s_localizer.GetString("aaTimeRangePicker_Last_3_months"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.OneMinute, s_localizer.GetString("aaTimeRangePicker_1_minute"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.FiveMinutes, s_localizer.GetString("aaTimeRangePicker_5_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TenMinutes, s_localizer.GetString("aaTimeRangePicker_10_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.FifteenMinutes, s_localizer.GetString("aaTimeRangePicker_15_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.ThirtyMinutes, s_localizer.GetString("aaTimeRangePicker_30_minutes"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.OneHour, s_localizer.GetString("aaTimeRangePicker_1_hour"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoHours, s_localizer.GetString("aaTimeRangePicker_2_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.FourHours, s_localizer.GetString("aaTimeRangePicker_4_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.EightHours, s_localizer.GetString("aaTimeRangePicker_8_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TwelveHours, s_localizer.GetString("aaTimeRangePicker_12_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TwentyFourHours, s_localizer.GetString("aaTimeRangePicker_24_hours"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoDays, s_localizer.GetString("aaTimeRangePicker_2_days"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.OneWeek, s_localizer.GetString("aaTimeRangePicker_1_week"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.TwoWeeks, s_localizer.GetString("aaTimeRangePicker_2_weeks"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.OneMonth, s_localizer.GetString("aaTimeRangePicker_1_month"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.ThreeMonths, s_localizer.GetString("aaTimeRangePicker_3_months"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.Yesterday, s_localizer.GetString("aaTimeRangePicker_Yesterday"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.CurrentDay, s_localizer.GetString("aaTimeRangePicker_CurrentDay"));
				s_durationDescriptions.Add(aaTimeRangeEnumeration.PreviousHour, s_localizer.GetString("aaTimeRangePicker_PreviousHour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.CurrentHour, s_localizer.GetString("aaTimeRangePicker_CurrentHour"));
                s_durationDescriptions.Add(aaTimeRangeEnumeration.FullPeriod, s_localizer.GetString("aaTimeRangePicker_FullPeriod"));
			}
			return (string) s_durationDescriptions[duration];
		}

		/// <summary>
		/// Looks up the stored span; ranges of variable length give a zero span. A value missing
		/// from the table makes the unboxing of null throw a NullReferenceException.
		/// </summary>
		public static TimeSpan TimeSpan(aaTimeRangeEnumeration duration)
		{
			TimeSpan timeSpan = (TimeSpan)m_AllPredefinedRanges[duration];
			return timeSpan;
		}

		/// <summary>
		/// Handles the navigation and editing keys and marks them handled so the base combo box
		/// does not move the caret; digits and backspace go through HandleKeyPress. Keys not listed
		/// in the switch reach the base control unchanged.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{			
			// ignore ctrl key presses
			if (e.KeyCode == Keys.ControlKey)
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Menu) // Alt key was pressed then we will treat Up/Down key as dropdown menu
			{
				m_AltKeyPressed = true;
			}
			
			ComboBox cbo = (ComboBox)sender;
			// In every field a digit overwrites the character at the caret, so the caret offset is
			// the index of the next character to change.
			int iStart = cbo.SelectionStart;
 			int numChars;

			switch(e.KeyCode)
			{
				case Keys.Return:
                    HelperFunctionToHandleEnterKey();
					e.Handled = true;
					break;
					
				// Left Arrow Key
				case Keys.Left:
					// Recomputed on each arrow key because typing or Delete may have changed the
					// day width since the last key.
					numChars = NumberOfCharsInDayPortion();
					this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
					this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
					this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
					this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
					
					switch (m_eActiveResolutionPart)
					{
						case EnumActiveResolutionPart.Day:
							// Within the day field the caret moves one character left and stops at
							// the first day digit.
							if (iStart > DAYPOSITIONLEFT)
								Select (iStart-1, 0);
							break;
						// With hours at 5, caret 6 moves to 5, and caret 5 moves into the day
						// field at 3, just after the last day digit.
						case EnumActiveResolutionPart.Hour:
							if (iStart > HOURPOSITIONLEFT )
								Select (HOURPOSITIONLEFT, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
								Select (HOURPOSITIONLEFT-2, 0);
							}
							break;
						// The minute and second cases follow the same pattern: from the second
						// digit to the first, then to the second digit of the previous field.
						case EnumActiveResolutionPart.Minute:
							if (iStart > MINUTEPOSITIONLEFT )
								Select (MINUTEPOSITIONLEFT, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
								Select (HOURPOSITIONLEFT+1, 0);
							}
							break;
						case EnumActiveResolutionPart.Second:
							if (iStart > SECONDPOSITIONLEFT )
								Select (SECONDPOSITIONLEFT, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
								Select (MINUTEPOSITIONLEFT+1, 0);
							}
							break;
						case EnumActiveResolutionPart.Millisecond:
							// Milliseconds move one character at a time down to the first digit,
							// then jump to the second seconds digit.
							if (iStart > MILLISECONDPOSITIONLEFT)
								Select (iStart - 1, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
								Select (SECONDPOSITIONLEFT+1, 0);
							}
							break;
					}
					e.Handled = true;
					break;

				// Right Arrow Key
				case Keys.Right:
					numChars = NumberOfCharsInDayPortion();
					this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
					this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
					this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
					this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
					switch (m_eActiveResolutionPart)
					{
						case EnumActiveResolutionPart.Day:
							// Steps through the day digits and then jumps to the hour field. For
							// "[12]" the limit is 2: caret 1 moves to 2, and caret 2 moves to 5.
							if (iStart < (DAYPOSITIONLEFT+numChars-1))
								Select (iStart+1, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
								Select (HOURPOSITIONLEFT, 0);
							}
							break;
						case EnumActiveResolutionPart.Hour:
							// For two-digit fields the first Right goes to the second digit and
							// the next one goes to the following field.
							if (iStart < (HOURPOSITIONLEFT+1))
								Select (HOURPOSITIONLEFT + 1, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
								Select (MINUTEPOSITIONLEFT, 0);
							}
							break;
						case EnumActiveResolutionPart.Minute:
							if (iStart < (MINUTEPOSITIONLEFT+1))
								Select (MINUTEPOSITIONLEFT + 1, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
								Select (SECONDPOSITIONLEFT, 0);
							}
							break;
						case EnumActiveResolutionPart.Second:
							if (iStart < (SECONDPOSITIONLEFT+1))
								Select (SECONDPOSITIONLEFT + 1, 0);
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
								Select (MILLISECONDPOSITIONLEFT, 0);
							}
							break;
						case EnumActiveResolutionPart.Millisecond:
							// The caret may reach MILLISECONDPOSITIONLEFT+3, after the last digit,
							// where HandleKeyPress ignores typed digits because the offset equals
							// the text length.
							if (iStart < (MILLISECONDPOSITIONLEFT+3))
								Select (iStart+1, 0);
							break;						
					}
					e.Handled = true;
					break;

				// Up Arrow Key
				case Keys.Up:
 	
					// With the list closed, Up spins the current field. With the list open, the
					// selection moves up without running cbo_SelectedIndexChanged, so the duration
					// only changes when Enter commits it through HelperFunctionToHandleEnterKey.
					if (!DroppedDown)
					{
						HandleUpButton(sender, e);
						e.Handled = true;
					}
					else
					{
						if (this.SelectedIndex != -1)
						{
							// Up arrow was pressed while in dropdown state.
							this.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
							this.SelectedIndex = this.SelectedIndex - 1;
							this.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
						}
						e.Handled = true;
					}
					break;
					
				// Down Arrow Key
				case Keys.Down:
					// Plain Down on a closed list spins the field down. After Alt, or on an open
					// list, Down opens the list and moves to the next item, wrapping from the last
					// item to index 0. Again the handler is bypassed, so nothing is committed yet.
					if ((!m_AltKeyPressed) && (!DroppedDown)) // Down arrow was just pressed
					{
						HandleDownButton(sender, e);
						e.Handled = true;
					}
					else // Down arrow got pressed while in dropdown state
					{
						DroppedDown = true;
						this.SelectedIndexChanged -= new System.EventHandler(cbo_SelectedIndexChanged);
						if (this.SelectedIndex + 1 < Items.Count)
						{
							this.SelectedIndex = this.SelectedIndex + 1;
						}
						else
						{
							this.SelectedIndex = 0;
						}
						this.SelectedIndexChanged += new System.EventHandler(cbo_SelectedIndexChanged);
						m_AltKeyPressed = false;
						e.Handled = true;
					}
					break;
					
				// Escape Key
				case Keys.Escape:
					// Only closes an open list; on a closed list Escape is left to the base
					// control.
					if (DroppedDown)
					{
						DroppedDown = false;
						e.Handled = true;
					}
					break;

				// Home and End use the stored offsets without recomputing them. End puts the caret
				// after the last millisecond digit.
				case Keys.Home: // Home Key
					m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
					Select (DAYPOSITIONLEFT, 0);
					e.Handled = true;
					break;
					
				case Keys.End: // End Key
					m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
					Select (MILLISECONDPOSITIONLEFT+3, 0);
					e.Handled = true;
					break;

				// Delete works only in the day field and removes the day digit at the caret, which
				// narrows the day: "[123]" with the caret at 2 becomes "[13]" and the caret stays
				// at 2.
				case Keys.Delete:
					//Handle Delete key - only in DAY portion
					numChars = NumberOfCharsInDayPortion();
					if (m_eActiveResolutionPart == EnumActiveResolutionPart.Day)
					{
						string strText = string.Empty;
						if (!string.IsNullOrEmpty(m_RetainedText))
						{
							strText = m_RetainedText;
						}
						else
						{
							strText = m_RetainedText = GetFormattedText();
						}
						string retval = strText;

						// The caret is inside the day digits. It gives up when the caret is at or
						// past the end of the text, on ']', or when the day is empty.
						if (iStart > DAYPOSITIONLEFT)
						{
							if (iStart >= strText.Length)
								return;
							int indexOfCloseBracket = strText.IndexOf(']');
							if (iStart == indexOfCloseBracket)
								return;
							if (NumberOfCharsInDayPortion() == 0)
								return;
							retval = strText.Substring(0, iStart) + strText.Substring(iStart+1);
						}
						else if (NumberOfCharsInDayPortion() > 0) 
						{
							// The caret is at or before the first day digit; a digit is removed
							// only if the day has one.
							retval = strText.Substring(0, iStart) + strText.Substring(iStart+1);
						}

						Text = m_RetainedText = retval;
						Select (iStart,0);
					}
					e.Handled = true;					
					break;
			}
		}
		
		/// <summary>
		/// Counts the characters between the first '[' and the first ']': "[123] …" gives 4 − 0 − 1
		/// = 3 and "[] …" gives 0. It fills m_RetainedText when that is empty, so later callers
		/// read the same text it measured.
		/// </summary>
		private int NumberOfCharsInDayPortion()
		{
			string strText = null;
			if (!string.IsNullOrEmpty(m_RetainedText))
			{
				strText = m_RetainedText;
			}
			else
			{
				strText = m_RetainedText = GetFormattedText();
			}
			int indexOfOpenBracket = strText.IndexOf('[');
			int indexOfCloseBracket = strText.IndexOf(']');
			return (indexOfCloseBracket - indexOfOpenBracket - 1);
		}

		/// <summary>
		/// Handles every typed character itself. The edit is built in a local copy of
		/// m_RetainedText and written to Text only when the changed field passes its range check;
		/// the caret then advances, or steps back after a backspace.
		/// </summary>
		private void HandleKeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Marked handled at once so the base control never inserts the character.
				e.Handled = true;
				
				string strText = null;
				ComboBox cbo = (ComboBox)sender;
				char key = e.KeyChar;

				if (!string.IsNullOrEmpty(m_RetainedText))
				{
					strText = m_RetainedText;
				}
				else
				{
					strText = m_RetainedText = GetFormattedText();
				}

				// Handle other keys here
				// Don't react to non numeric keys unless it is backspace key (\b) in the day portion
				if (Char.IsDigit(key) == false) 
				{
					if ((m_eActiveResolutionPart == EnumActiveResolutionPart.Day) == false || key.ToString().Equals("\b") == false)
					{
						return;
					}
				}
				
				int iStart = cbo.SelectionStart;

				// User has typed too many extra keys, ignore them
				if (iStart >= strText.Length)
				{
					return;
				}
			
		
				long iPart = 0;
				int indexOfCloseBracket = strText.IndexOf(']');

				string val = key.ToString();
				
				if (m_eActiveResolutionPart == EnumActiveResolutionPart.Day)
				{
					// The caret sits just before ']', after the last day digit. A digit there
					// widens the day and backspace removes the last digit: "[5]" with the caret at
					// 2 and the key 3 becomes "[53]".
					if (iStart == indexOfCloseBracket)
					{
						if (val.Equals("\b"))
						{
							if (NumberOfCharsInDayPortion() == 0)
							{
								return;
							}
							strText = strText.Substring(0, iStart-1) + strText.Substring(indexOfCloseBracket);
						}
						else
						{
							// An empty day "[]" has ']' at 1; the first digit is also stored in
							// m_RetainedText straight away.
							if (indexOfCloseBracket == 1)
							{
								strText = strText.Substring(0, iStart) + val + strText.Substring(indexOfCloseBracket);
								m_RetainedText = strText;
							}
							else
							{
								strText = strText.Substring(0, iStart) + val + strText.Substring(indexOfCloseBracket);
							}
						}
					}
					else if (val.Equals("\b"))
					{
						// A backspace with the caret on the first day digit leaves only "[" before
						// the removed character, so there is nothing to delete and the key is
						// ignored.
						if (String.IsNullOrEmpty(strText.Substring(0, iStart-1)))
						{
							return;
						}
						strText = strText.Substring(0, iStart-1) + strText.Substring(SelectionStart);
					}
					else
					{
						strText = strText.Remove(iStart,1);
						strText = strText.Substring(0, iStart) + val + strText.Substring(iStart);
					}
				}
				else
				{
					if (val.Equals("\b"))
					{
						if (String.IsNullOrEmpty(strText.Substring(0, iStart-1)))
						{
							return;
						}
						strText = strText.Substring(0, iStart-1) + strText.Substring(SelectionStart);
					}
					else
					{
						strText = strText.Remove(iStart,1);
						strText = strText.Substring(0, iStart) + val + strText.Substring(iStart);
					}
				}
		
				// Day width of the edited copy; the later offsets are recomputed from it before
				// the field checks below. For example, "[53]" gives 2 and hours at 5.
				int numChars = strText.IndexOf(']') - strText.IndexOf('[') - 1;

				this.HOURPOSITIONLEFT = DAYPOSITIONLEFT +  (numChars - 1 ) + 3;
				this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
				this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
				this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
				

				// DAYMAX has eight digits, so a ninth digit can never be valid. The edit is
				// dropped because Text is not assigned, and the caret moves to the hours.
				if (numChars > 8 )
				{
					m_eActiveResolutionPart = EnumActiveResolutionPart.Hour; 
					Select(HOURPOSITIONLEFT, 0);
					return;
				}

				// Moves the caret past the typed digit unless it already sits after the last
				// millisecond digit.
				if (iStart < MILLISECONDPOSITIONLEFT+3)
				{
					iStart++;
				}
				switch (m_eActiveResolutionPart)
				{
						case EnumActiveResolutionPart.Day:
							// A day emptied by backspace counts as 0.
							if (String.IsNullOrEmpty(strText.Substring(DAYPOSITIONLEFT, numChars)) && val.Equals("\b"))
							{
								iPart = 0;
							}
							else
							{
								iPart = Convert.ToInt64(strText.Substring(DAYPOSITIONLEFT, numChars));
							}
							// A day is accepted only if it is at most DAYMAX and the total does
							// not overflow. Otherwise the edit is dropped, the offsets are rebuilt
							// from the unchanged m_RetainedText and the caret jumps to the hours.
							if ( (iPart<=DAYMAX) && ResolutionWithinBounds(iPart, EnumActiveResolutionPart.Day))
							{
								Text = m_RetainedText = strText;
							}
							else
							{
								numChars = NumberOfCharsInDayPortion();
								this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
								this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
								this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
								this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
								m_eActiveResolutionPart = EnumActiveResolutionPart.Hour; 
								iStart = HOURPOSITIONLEFT;
							}
							break;
						case EnumActiveResolutionPart.Hour:
							// Two digits are read at the field start. With hours "05" and the
							// caret at 5, typing 1 gives "15", which is kept, and the caret moves
							// to 6. Typing 3 instead gives 35, which is over 23, so the text stays
							// "05", yet the caret still advances.
							iPart = Convert.ToInt64(strText.Substring(HOURPOSITIONLEFT, 2));
							if ( (iPart<=HOURMAX) && ResolutionWithinBounds(iPart, EnumActiveResolutionPart.Hour))
							{
								Text = m_RetainedText = strText;
							}
							// After the second digit the caret moves to the next field: typing 2
							// at caret 6 moves it to 7, which is past 6, so editing continues at
							// the minutes.
							if (iStart > HOURPOSITIONLEFT + 1)
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
								iStart = MINUTEPOSITIONLEFT;
							}
							break;

                        case EnumActiveResolutionPart.Minute:
							iPart = Convert.ToInt64(strText.Substring(MINUTEPOSITIONLEFT , 2));
							if ( (iPart<=MINUTEMAX) && ResolutionWithinBounds(iPart, EnumActiveResolutionPart.Minute))
							{
								Text = m_RetainedText = strText;
							}
							if (iStart > MINUTEPOSITIONLEFT + 1)
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
								iStart = SECONDPOSITIONLEFT;
							}
							break;

						case EnumActiveResolutionPart.Second:
							iPart = Convert.ToInt64(strText.Substring(SECONDPOSITIONLEFT , 2));
							if ( (iPart<=SECONDMAX) && ResolutionWithinBounds(iPart, EnumActiveResolutionPart.Second))
							{
								Text = m_RetainedText = strText;
							}
							if (iStart > SECONDPOSITIONLEFT + 1)
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
								iStart = MILLISECONDPOSITIONLEFT;
							}
							break;

						case EnumActiveResolutionPart.Millisecond:
							// Three digits; as the last field, milliseconds do not move on to
							// another field.
							iPart = Convert.ToInt64(strText.Substring(MILLISECONDPOSITIONLEFT , 3));
							if ( (iPart<=MILLISECONDMAX) && ResolutionWithinBounds(iPart, EnumActiveResolutionPart.Millisecond))
							{
								Text = m_RetainedText = strText;
							}
							break;
			}
 			// The caret was already advanced by one, so minus two places it one left of where it
 			// began: a backspace at caret 3 in "[123]" gives "[13]" with the caret at 2.
 			if (val.Equals("\b"))
			{
				// Saved so OnGotFocus can put the caret back here after focus returns.
				m_RememberSelection = iStart - 2;
				Select (iStart-2 , 0);
			}
			else
			{
				m_RememberSelection = iStart ;
 				Select (iStart,0);
			}
		}
		catch ( Exception e1 )
		{
			// For example, Convert.ToInt64 on text that is not a number throws a FormatException.
			// It is logged as a warning, and the key is ignored because it was already marked
			// handled.
			Logger.LogWarning(s_localizer.Format("UI_TimeOffSetControl_HndKeyPress", e1.Message));
		}
		}

		/// <summary>
		/// Adds one to the field at the caret. At its maximum the field wraps to 0 without carrying
		/// into the next field, so minutes 59 become 00 and the hours stay unchanged.
		/// </summary>
		private void HandleUpButton (object sender, KeyEventArgs e)
		{
			string strText = null;
			if (!string.IsNullOrEmpty(m_RetainedText))
			{
				strText = m_RetainedText;
			}
			else
			{
				strText = m_RetainedText = GetFormattedText();
			}
			
			long iPart = 0;

			int numChars = 0;
			
			numChars = NumberOfCharsInDayPortion();
			this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
			this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
			this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
			this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;

			switch (m_eActiveResolutionPart)
			{
				case EnumActiveResolutionPart.Day:
					strText = strText.Substring(DAYPOSITIONLEFT, numChars);
					// An empty day counts as 0. The day is written without padding, so 9 becomes
					// 10 and the brackets widen by one character.
					iPart = String.IsNullOrEmpty(strText) ? 0 : Convert.ToInt64(strText);
					// At DAYMAX the day wraps to 0. Below it, ResolutionWithinBounds refuses an
					// increment whose total would overflow, and the day keeps its value.
					if (iPart < DAYMAX)
					{
						if (ResolutionWithinBounds (iPart+1, EnumActiveResolutionPart.Day))
							iPart++;
					}
					else
						iPart = 0;
					strText = iPart.ToString("0");
					Text =  m_RetainedText = m_RetainedText.Substring(0, DAYPOSITIONLEFT) + strText + m_RetainedText.Substring(DAYPOSITIONLEFT + numChars ); 
					Select (DAYPOSITIONLEFT ,0);
					break;
					
				case EnumActiveResolutionPart.Hour:
					strText = strText.Substring(HOURPOSITIONLEFT, 2);
					iPart = Convert.ToInt64(strText);
					if (iPart < HOURMAX)
					{
						if (ResolutionWithinBounds (iPart+1, EnumActiveResolutionPart.Hour))
							iPart++;
					}
					else
						iPart = 0;
					strText = iPart.ToString("00");
					Text =  m_RetainedText = m_RetainedText.Substring(0, HOURPOSITIONLEFT) + strText + m_RetainedText.Substring(HOURPOSITIONLEFT + 2); 
					Select (HOURPOSITIONLEFT ,0);
					break;
					
				case EnumActiveResolutionPart.Minute:
					strText = strText.Substring(MINUTEPOSITIONLEFT, 2);
					iPart = Convert.ToInt64(strText);
					if (iPart < MINUTEMAX)
					{
						if (ResolutionWithinBounds (iPart+1, EnumActiveResolutionPart.Minute))
							iPart++;
					}
					else
						iPart = 0;
					strText = iPart.ToString("00");
					Text =  m_RetainedText = m_RetainedText.Substring(0, MINUTEPOSITIONLEFT) + strText + m_RetainedText.Substring(MINUTEPOSITIONLEFT + 2); 
					Select (MINUTEPOSITIONLEFT ,0);
					break;
					
				case EnumActiveResolutionPart.Second:
					strText = strText.Substring(SECONDPOSITIONLEFT, 2);
					iPart = Convert.ToInt64(strText);
					if (iPart < SECONDMAX)
					{
						if (ResolutionWithinBounds (iPart+1, EnumActiveResolutionPart.Second))
							iPart++;
					}
					else
						iPart = 0;
					strText = iPart.ToString("00");
					Text = m_RetainedText = m_RetainedText.Substring(0, SECONDPOSITIONLEFT) + strText + m_RetainedText.Substring(SECONDPOSITIONLEFT + 2); 
					Select (SECONDPOSITIONLEFT ,0);
					break;
					
				case EnumActiveResolutionPart.Millisecond:
					strText = strText.Substring(MILLISECONDPOSITIONLEFT, 3);
					iPart = Convert.ToInt64(strText);
					if (iPart < MILLISECONDMAX)
					{
						if (ResolutionWithinBounds (iPart+1, EnumActiveResolutionPart.Millisecond))
							iPart++;
					}
					else
						iPart = 0;
					strText = iPart.ToString("000");
					// Milliseconds are the last field, so nothing after them is kept.
					Text = m_RetainedText = m_RetainedText.Substring(0, MILLISECONDPOSITIONLEFT) + strText;
					Select (MILLISECONDPOSITIONLEFT ,0);
					break;
			}
		}

		/// <summary>
		/// Subtracts one from the field at the caret. Hours, minutes, seconds and milliseconds wrap
		/// from 0 to their maximum; the day stops at 0.
		/// </summary>
		private void HandleDownButton (object sender, KeyEventArgs e)
		{
			string strText = null;

			if (m_RetainedText != null)
			{
				strText = m_RetainedText;
			}
			else
			{
				strText = m_RetainedText = GetFormattedText();
			}
			long iPart = 0;

			int numChars = 0;

			numChars = NumberOfCharsInDayPortion();
			this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
			this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
			this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
			this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
			
			
			switch (m_eActiveResolutionPart)
			{
				case EnumActiveResolutionPart.Day:
					strText = strText.Substring(DAYPOSITIONLEFT, numChars);
					iPart = String.IsNullOrEmpty(strText) ? 0 : Convert.ToInt64(strText);
					if (iPart > 0)
						iPart--;
					// The day is padded to two digits, so "[5]" becomes "[04]" and "[0]" becomes
					// "[00]".
					strText = iPart.ToString("00");
					Text = m_RetainedText = m_RetainedText.Substring(0, DAYPOSITIONLEFT) + strText + m_RetainedText.Substring(DAYPOSITIONLEFT + numChars );
					Select (DAYPOSITIONLEFT , 0);
					break;

				case EnumActiveResolutionPart.Hour:
					strText = strText.Substring(HOURPOSITIONLEFT, 2);
					iPart = Convert.ToInt64(strText);
					if (iPart > 0)
						iPart--;
					else if (ResolutionWithinBounds(HOURMAX, EnumActiveResolutionPart.Hour))
					{
						iPart = HOURMAX;
					}
					strText = iPart.ToString("00");
					Text = m_RetainedText = m_RetainedText.Substring(0, HOURPOSITIONLEFT) + strText +  m_RetainedText.Substring(HOURPOSITIONLEFT + 2);
					Select (HOURPOSITIONLEFT, 0);
					break;

				case EnumActiveResolutionPart.Minute:
					strText = strText.Substring(MINUTEPOSITIONLEFT , 2);
					iPart = Convert.ToInt64(strText);
					if (iPart > 0)
						iPart--;
					else if (ResolutionWithinBounds(MINUTEMAX, EnumActiveResolutionPart.Minute))
					{
						iPart = MINUTEMAX;
					}
					strText = iPart.ToString("00");
					Text = m_RetainedText = m_RetainedText.Substring(0, MINUTEPOSITIONLEFT) + strText + m_RetainedText.Substring(MINUTEPOSITIONLEFT + 2); 
					Select (MINUTEPOSITIONLEFT , 0);
					break;

				case EnumActiveResolutionPart.Second:
					strText = strText.Substring(SECONDPOSITIONLEFT , 2);
					iPart = Convert.ToInt64(strText);
					if (iPart > 0)
						iPart--;
					else if (ResolutionWithinBounds(SECONDMAX, EnumActiveResolutionPart.Second))
					{
						iPart = SECONDMAX;
					}
					strText = iPart.ToString("00");
					Text = m_RetainedText = m_RetainedText.Substring(0, SECONDPOSITIONLEFT) + strText + m_RetainedText.Substring(SECONDPOSITIONLEFT + 2); 
					Select(SECONDPOSITIONLEFT , 0);
					break;

				case EnumActiveResolutionPart.Millisecond:
					strText = strText.Substring(MILLISECONDPOSITIONLEFT , 3);
					iPart = Convert.ToInt64(strText);
					if (iPart > 0)
						iPart--;
					else if (ResolutionWithinBounds(MILLISECONDMAX, EnumActiveResolutionPart.Millisecond))
					{
						iPart = MILLISECONDMAX;
					}
					strText = iPart.ToString("000");
					Text = m_RetainedText = m_RetainedText.Substring(0, MILLISECONDPOSITIONLEFT) + strText ;
					Select ( MILLISECONDPOSITIONLEFT, 0);
					break;
			}
		}

		/// <summary>
		/// Formats a predefined range as it appears after a pick, always with a two-digit day:
		/// TwoDays is 1,728,000,000,000 ticks and gives "[02] 00:00:00.000", OneHour gives "[00]
		/// 01:00:00.000". Zero-span ranges give all zeros.
		/// </summary>
		private string GetTextForDropDownItems(aaTimeRangeEnumeration selectedItem)
		{
			long days, hours, minutes, seconds;
			long milliseconds = 0;

			TimeSpan timeSpan = (TimeSpan)m_AllPredefinedRanges[selectedItem];
			long iLeftOver = timeSpan.Ticks;
			days = (iLeftOver / TICKS_IN_A_DAY);
			iLeftOver -= days * TICKS_IN_A_DAY; 
			hours = iLeftOver / TICKS_IN_AN_HOUR;
			iLeftOver -= hours * TICKS_IN_AN_HOUR; 
			minutes = iLeftOver / TICKS_IN_A_MINUTE;
			iLeftOver -= minutes * TICKS_IN_A_MINUTE; 
			seconds = iLeftOver / TICKS_IN_A_SECOND;
			iLeftOver -= seconds * TICKS_IN_A_SECOND; 

			milliseconds = iLeftOver / 10000;
			iLeftOver -= milliseconds * TICKS_IN_A_MILLISEC; 
			// The table spans are whole minutes, so this sets m_LeftOverTicks to 0 and drops any
			// remainder kept from an earlier value.
			m_LeftOverTicks = iLeftOver;

			// Separators come from the current UI culture. The fixed steps of 3 between field
			// offsets count each separator as one character.
			string strTimeSep = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat.TimeSeparator;
			string strDecSep = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;

			string retval;
			retval =  "[" 
				+ days.ToString("00") 			+ "] "
				+ hours.ToString("00") 			+ strTimeSep
				+ minutes.ToString("00") 		+ strTimeSep
				+ seconds.ToString("00")		+ strDecSep
				+ milliseconds.ToString("000");
			return retval;
		}

		/// <summary>
		/// Parses m_RetainedText into ticks and stores them. "[01] 02:03:04.005" gives
		/// 864,000,000,000 + 72,000,000,000 + 1,800,000,000 + 40,000,000 + 50,000 =
		/// 937,840,050,000. An empty day counts as 0.
		/// </summary>
		private void ExtractResolutionFromText()
		{
			string strText = null;
			if (!string.IsNullOrEmpty(m_RetainedText))
			{
				strText = m_RetainedText;
			}
			else
			{
				strText = GetFormattedText();
			}

			int numChars = NumberOfCharsInDayPortion();
			this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
			this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
			this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
			this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;

			string pieceOfText = strText.Substring(DAYPOSITIONLEFT, numChars);

			long days = 0;
			if (String.IsNullOrEmpty(pieceOfText) == false)
			{
                days = Convert.ToInt64(pieceOfText);
			}
			pieceOfText = strText.Substring(HOURPOSITIONLEFT, 2);
			long hours = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(MINUTEPOSITIONLEFT, 2);
			long minutes = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(SECONDPOSITIONLEFT, 2);
			long seconds = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(MILLISECONDPOSITIONLEFT, 3);
			long milliseconds = Convert.ToInt64(pieceOfText);
			
			// m_LeftOverTicks is added back so sub-millisecond ticks set through
			// ResolutionInTimeSpan survive a parse.
			m_iResolutionInTicks = days * TICKS_IN_A_DAY + hours  * TICKS_IN_AN_HOUR + minutes * TICKS_IN_A_MINUTE 
				+ seconds * TICKS_IN_A_SECOND + milliseconds * TICKS_IN_A_MILLISEC + m_LeftOverTicks; 

		}

		/// <summary>
		/// Splits the stored ticks into parts and rebuilds the text. With one day and two hours,
		/// the text is "[1] 02:00:00.000".
		/// </summary>
		private void SetTextFromResolution()
		{
			long days, hours, minutes, seconds;
			long milliseconds = 0;

			long iLeftOver = m_iResolutionInTicks;
			days = (iLeftOver / TICKS_IN_A_DAY);
			iLeftOver -= days * TICKS_IN_A_DAY; 
			hours = iLeftOver / TICKS_IN_AN_HOUR;
			iLeftOver -= hours * TICKS_IN_AN_HOUR; 
			minutes = iLeftOver / TICKS_IN_A_MINUTE;
			iLeftOver -= minutes * TICKS_IN_A_MINUTE; 
			seconds = iLeftOver / TICKS_IN_A_SECOND;
			iLeftOver -= seconds * TICKS_IN_A_SECOND; 

			milliseconds = iLeftOver / 10000;
			iLeftOver -= milliseconds * TICKS_IN_A_MILLISEC; 
			m_LeftOverTicks = iLeftOver;

			string strTimeSep = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat.TimeSeparator;
			string strDecSep = System.Windows.Forms.Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string daysString = string.Empty;

			// Days 1 to 9 are shown as a single digit; 0 and 10 or more are padded to at least
			// two.
			if (days > 9 || days < 1)
			{
				daysString = days.ToString("00");
			}
			else
			{
				//number of day ie, one-nine
				daysString = days.ToString(CultureInfo.CurrentCulture);

				//since days characters reduced by 1 ie from 2->1
				//hour,minute,second,millisecond needs to be shifted to left by 1 position
				HOURPOSITIONLEFT--;
				MINUTEPOSITIONLEFT--;
				SECONDPOSITIONLEFT--;
				MILLISECONDPOSITIONLEFT--;
			}

			string retval = "["
				+ daysString   + "] "
				+ hours.ToString("00") 			+ strTimeSep
				+ minutes.ToString("00") 		+ strTimeSep
				+ seconds.ToString("00")		+ strDecSep
				+ milliseconds.ToString("000");

			// After a zero-span pick only the working copy changes, and Text keeps showing the
			// item's label.
			if (m_SelectedValue != null)
			{
				if ((aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.Yesterday ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.CurrentDay ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.PreviousHour ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.CurrentHour ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.FullPeriod ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.OneMonth ||
					(aaTimeRangeEnumeration)m_SelectedValue == aaTimeRangeEnumeration.ThreeMonths)
				{
					m_RetainedText = retval;
					return;
				}
			}
			Text = m_RetainedText = retval;	
		}
		
		/// <summary>
		/// If Text equals one of the localized descriptions, returns that range formatted by
		/// GetTextForDropDownItems; otherwise returns Text as it is. A zero-span label gives "[00]
		/// 00:00:00.000".
		/// </summary>
		private string  GetFormattedText()
		{
			string  strText = Text;

			if (s_durationDescriptions.ContainsValue(strText))
			{
				IDictionaryEnumerator enumerator =s_durationDescriptions.GetEnumerator();
				while (enumerator.MoveNext())
				{
					string textDesc = ((string)enumerator.Value);
					if  (textDesc == Text)
					{
						aaTimeRangeEnumeration enumeration = ((aaTimeRangeEnumeration)enumerator.Key);
						strText = GetTextForDropDownItems(enumeration);
						return strText;
					}
				}
			}
			return strText;
		}

		/// <summary>
		/// Replaces the given part of the text's days, hours, minutes, seconds and milliseconds 
		/// with iPart, computes the resulting resolution in ticks and checks that it is not negative.
		/// </summary>
		/// <param name="iPart">New value for the part</param>
		/// <param name="ePart">Part that gets the new value</param>
		/// <returns>true if the resulting resolution is not negative</returns>
		private bool ResolutionWithinBounds (long iPart, EnumActiveResolutionPart ePart)
		{
			string strText = null;
			// Uses m_RetainedText unless it is exactly empty. The other fields are read from that
			// text and only the part named by ePart is replaced by iPart.
			if (m_RetainedText != "")
			{
				strText = m_RetainedText;
			}
			else
			{
				strText = GetFormattedText();
			}
			int numChars = NumberOfCharsInDayPortion();
			this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
			this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
			this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
			this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;

			string pieceOfText = strText.Substring(DAYPOSITIONLEFT, numChars);
			long days = String.IsNullOrEmpty(pieceOfText) ? 0 : Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(HOURPOSITIONLEFT, 2);
			long hours = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(MINUTEPOSITIONLEFT,2);
			long minutes = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(SECONDPOSITIONLEFT, 2);
			long seconds = Convert.ToInt64(pieceOfText);
			pieceOfText = strText.Substring(MILLISECONDPOSITIONLEFT, 3);
			long milliseconds = Convert.ToInt64(pieceOfText);
			long ResolutionInTicks = 0;
			switch (ePart)
			{
				case EnumActiveResolutionPart.Day:
					ResolutionInTicks = iPart*TICKS_IN_A_DAY + hours*TICKS_IN_AN_HOUR + minutes*TICKS_IN_A_MINUTE
										+ seconds*TICKS_IN_A_SECOND + milliseconds*TICKS_IN_A_MILLISEC;
					break;
				case EnumActiveResolutionPart.Hour:
					ResolutionInTicks = days*TICKS_IN_A_DAY + iPart * TICKS_IN_AN_HOUR + minutes*TICKS_IN_A_MINUTE
										+ seconds*TICKS_IN_A_SECOND + milliseconds*TICKS_IN_A_MILLISEC;
					break;
				case EnumActiveResolutionPart.Minute:
					ResolutionInTicks = days*TICKS_IN_A_DAY + hours*TICKS_IN_AN_HOUR + iPart*TICKS_IN_A_MINUTE
										+ seconds*TICKS_IN_A_SECOND + milliseconds*TICKS_IN_A_MILLISEC;
					break;
				case EnumActiveResolutionPart.Second:
					ResolutionInTicks = days*TICKS_IN_A_DAY + hours*TICKS_IN_AN_HOUR + minutes*TICKS_IN_A_MINUTE
										+ iPart*TICKS_IN_A_SECOND + milliseconds*TICKS_IN_A_MILLISEC;
					break;
				case EnumActiveResolutionPart.Millisecond:
					ResolutionInTicks = days*TICKS_IN_A_DAY + hours*TICKS_IN_AN_HOUR + minutes*TICKS_IN_A_MINUTE
										+ seconds*TICKS_IN_A_SECOND + iPart*TICKS_IN_A_MILLISEC;
					break;
			}
			// In the default unchecked context an overflow wraps to a negative number, so this is
			// how an oversized total is refused. Day 10675199 with 23 hours gives
			// 9,223,371,936,000,000,000 + 828,000,000,000, which is past long.MaxValue and returns
			// false.
			if ((ResolutionInTicks) >= 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Finds the character under the mouse by measuring longer and longer prefixes of
		/// m_RetainedText until one spans e.X. A hit on character i returns i+1; a click past the
		/// end returns the text length.
		/// </summary>
		private int GetCharacterPositionOfMouseCursor(MouseEventArgs e)
		{
			int returnPosition = 0;
			try
			{
				Font TextFont = (Font)this.Font;
				Graphics g = this.CreateGraphics();
				int i;
				string StringToMeasure ="";
				SizeF sz;
				float  tZOOM = 0;
				float tPOS = 0;
				bool found = false;
				for (i = 0; i < m_RetainedText.Length; i++)
				{
					StringToMeasure = StringToMeasure + m_RetainedText.Substring(i, 1);
					sz = g.MeasureString(StringToMeasure, TextFont);
					tZOOM = sz.Width;
					// If the third prefix is the first to reach e.X, then i is 2 and the result is
					// caret 3, after that character.
					if ((e.X >= tPOS) & (e.X <= tZOOM))
					{
						found = true;
						break;
					}
					tPOS = tZOOM;
				}
				if (found  == true)
					returnPosition = i+1;
				else
					returnPosition = i;
			} 
			catch (Exception e1)
			{
				Logger.LogError(e1.ToString());
			}
			
			return returnPosition;
		}

		/// <summary>
		/// Turns the click into a field choice and snaps the caret into that field. Right after
		/// entry with text selected, the offset comes from the mouse X; otherwise it comes from
		/// SelectionStart.
		/// </summary>
		private void FixSelectionFromMouseActivity(MouseEventArgs e)
		{
			int iSelectionStart = 0;
			// Mono has already put the caret where the click was; only a selection is measured.
			if (m_bEnteredTimeOffsetControl && SelectionLength > 0)
			{
				int characterPositionOfMouseCursor = GetCharacterPositionOfMouseCursor(e);		
				iSelectionStart = characterPositionOfMouseCursor;
			}
			else
			{
				iSelectionStart = SelectionStart;				
			}
			
			int numChars = NumberOfCharsInDayPortion();
			this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
			this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
			this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
			this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
			
			// The day takes offsets up to DAYPOSITIONLEFT+1, each two-digit field up to its start
			// plus 1, and milliseconds up to their start plus 3; an offset before a field's start
			// snaps to that start. In "[00] 00:05:00.000", caret 7 becomes minutes at 8, and caret
			// 3 becomes hours at 5.
			if (iSelectionStart <= DAYPOSITIONLEFT+1)
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
				if (iSelectionStart < DAYPOSITIONLEFT)
					iSelectionStart = DAYPOSITIONLEFT;
			}
			else if (iSelectionStart <= HOURPOSITIONLEFT+1)
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
				if (iSelectionStart < HOURPOSITIONLEFT)
					iSelectionStart = HOURPOSITIONLEFT;
			}
			else if (iSelectionStart <= MINUTEPOSITIONLEFT+1)
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
				if (iSelectionStart < MINUTEPOSITIONLEFT)
					iSelectionStart = MINUTEPOSITIONLEFT;
			}
			else if (iSelectionStart <= SECONDPOSITIONLEFT+1)
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
				if (iSelectionStart < SECONDPOSITIONLEFT)
					iSelectionStart = SECONDPOSITIONLEFT;
			}
			else if (iSelectionStart <= MILLISECONDPOSITIONLEFT+3)
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
				if (iSelectionStart < MILLISECONDPOSITIONLEFT)
					iSelectionStart = MILLISECONDPOSITIONLEFT;
			}
			Select (iSelectionStart, 0);
		}

		/// <summary>
		/// Fires ResolutionChanged event with the given range
		/// </summary>
		private void FireResolutionChanged(aaTimeRangeEnumeration flag, bool fireEvent)
		{
			if (ResolutionChanged != null)
			{
				this.ResolutionChanged(flag, fireEvent);
			}
		}

		/// <summary>
		/// Fires EnteredTimeOffsetControl event 
		/// </summary>
		private void FireEnteredTimeOffsetControl()
		{
			if (EnteredTimeOffsetControl != null)
			{
				EnteredTimeOffsetControl();
			}
		}

		/// <summary>
		/// Fires LeftTimeOffsetControl event passing valueChanged
		/// </summary>
		private void FireLeftTimeOffsetControl(bool valueChanged)
		{
			if (LeftTimeOffsetControl != null)
			{
				LeftTimeOffsetControl(valueChanged);
			}
		}

		/// <summary>
		/// Returns the first key whose span equals the argument, or Custom if none does. Hashtable
		/// order is not defined, so a span shared by LastMinute and OneMinute may return either
		/// key; a zero span may match Custom or any variable-length range.
		/// </summary>
		public aaTimeRangeEnumeration GetPredefinedDurationForTimeSpan(TimeSpan timeSpanShownInOffsetControl)
		{
			IDictionaryEnumerator enumerator = m_AllPredefinedRanges.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TimeSpan timeSpan = (TimeSpan)(enumerator.Value);
				if (timeSpan == timeSpanShownInOffsetControl)
				{
					return (aaTimeRangeEnumeration)(enumerator.Key);
				}
			}
			return aaTimeRangeEnumeration.Custom;
		}

		/// <summary>
		/// Scans the table for the key and returns its span, or a zero span when the key is absent.
		/// </summary>
		public TimeSpan GetPredefinedTimeSpanForDuration(aaTimeRangeEnumeration enumDuration)
		{
			IDictionaryEnumerator enumerator = m_AllPredefinedRanges.GetEnumerator();
			while (enumerator.MoveNext())
			{
				aaTimeRangeEnumeration timeRange = (aaTimeRangeEnumeration)(enumerator.Key);
				if (timeRange == enumDuration)
				{
					return (TimeSpan)(enumerator.Value);
				}
			}
			return new TimeSpan(0);
		}

		public void GetPartsOfTimeOffsetControl(out string dd, out string hours, out string mi, out string seconds, out string ms)
		{
			// Uses the offsets as they were last computed without recomputing them; only the day
			// width is measured here.
			dd = m_RetainedText.Substring(DAYPOSITIONLEFT, NumberOfCharsInDayPortion());
			hours = m_RetainedText.Substring(HOURPOSITIONLEFT, 2);
			mi = m_RetainedText.Substring(MINUTEPOSITIONLEFT, 2);
			seconds = m_RetainedText.Substring(SECONDPOSITIONLEFT, 2);
			ms = m_RetainedText.Substring(MILLISECONDPOSITIONLEFT, 3);
		}

		/// <summary>
		/// With the list closed, parses the text and reports the pending pick or Custom, with the
		/// flag set to true. With the list open and an item selected, it shows that item's text,
		/// closes the list, reparses so the stored ticks match the item (zero for variable-length
		/// ranges) and reports the item.
		/// </summary>
		public void HelperFunctionToHandleEnterKey()
		{
			if (DroppedDown == false)
			{
				ExtractResolutionFromText();
                if (m_SelectedValue != null)
				{
					aaTimeRangeEnumeration range = (aaTimeRangeEnumeration)m_SelectedValue; 
					FireResolutionChanged(range, true);
				}
				else // Custom
				{
					FireResolutionChanged(aaTimeRangeEnumeration.Custom, true);
				}
			}
			else
			{
				// Show the updated TextBox contents. Don't leave Focus!!!
				if (this.SelectedIndex != -1)
				{
					// SelectedValue yields the enumeration value because ValueMember names the
					// pair's Object property.
					aaTimeRangeEnumeration range = (aaTimeRangeEnumeration)SelectedValue;
					this.Text = m_RetainedText = GetTextForDropDownItems(range);
					Select (DAYPOSITIONLEFT, 0);
					DroppedDown = false;
					aaTimeRangeEnumeration val = range;
					ExtractResolutionFromText();
					FireResolutionChanged(val, true);
				}
			}
		}
		#endregion

        #region Event Handlers
        private void cbo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A cleared selection picks nothing (Windows clears it unasked when the text is set;
				// under Mono the time range picker clears it).
				if (SelectedItem == null)
					return;
                // Casts to aaStringObjectPair; an item of another type throws and is only logged
                // below.
                m_SelectedValue = ((aaStringObjectPair)SelectedItem).Object;	
				
				// The duration is taken from the table, so a zero-span range sets it to zero
				// ticks.
				TimeSpan timeSpan = (TimeSpan)m_AllPredefinedRanges[(aaTimeRangeEnumeration)m_SelectedValue];
				m_iResolutionInTicks = timeSpan.Ticks;
				
				// Only the working copy is set here; Text is rebuilt later through ForeColor.
				m_RetainedText = GetTextForDropDownItems((aaTimeRangeEnumeration)m_SelectedValue);
				int numChars= NumberOfCharsInDayPortion();
				this.HOURPOSITIONLEFT = DAYPOSITIONLEFT + (numChars -1)+3;
				this.MINUTEPOSITIONLEFT = this.HOURPOSITIONLEFT + 3;
				this.SECONDPOSITIONLEFT =this.MINUTEPOSITIONLEFT + 3;
				this.MILLISECONDPOSITIONLEFT = this.SECONDPOSITIONLEFT + 3;
									
				aaTimeRangeEnumeration val = (aaTimeRangeEnumeration)m_SelectedValue;
				FireResolutionChanged(val, true);
				// Windows reads ForeColor when it next paints the text, which ends the pick (see
				// ForeColor), so later typing is a custom offset; Mono paints without reading it.
				m_SelectedValue = null;
			}
			catch (System.Exception exception)
			{
				Logger.LogError(exception.ToString());
			}
		}

		private void cbo_KeyDown (object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleKeyDown( sender,  e);
		}

		private void cbo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(sender, e);  
		}

		private void aaTimeOffsetControl_TextChanged(object sender, EventArgs e)
		{
			//move the selection to the Days section whenever a predefined range is selected.
			//Do not raise this handler again while moving the selection.
			if(m_SelectedValue != null)
			{
				this.TextChanged-=new EventHandler(aaTimeOffsetControl_TextChanged);		
				Select(DAYPOSITIONLEFT,0);
				this.TextChanged+=new EventHandler(aaTimeOffsetControl_TextChanged);		
			}
		}
		#endregion
	}
}
