/*
 * Edits a span of milliseconds as text in the form [DD] HH:MM:SS.mmm inside an UpDownBase spin
 * box, using the current culture's time separator. An int field holds the span.
 * SetTextFromResolution writes it to the text and ExtractResolutionFromText reads it back. Spin
 * buttons, arrow keys and typed digits change only the text, one field at a time. The field being
 * edited is tracked in m_eActiveResolutionPart, and ResolutionWithinBounds checks each change
 * against int overflow. ResolutionChanged is raised when a spin or keystroke alters the text, and
 * when Return or leaving focus finds text that differs from the text captured on entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

namespace ElleLix.HistClient.UI
{
	public class aaResolutionPicker : UpDownBase
	{
		#region Private Attributes
		/// <summary>
		/// Unit sizes used to pack and unpack the five fields; 24 days is 2,073,600,000 ms, close
		/// to int.MaxValue of 2,147,483,647.
		/// </summary>
		private const int MILLISECONDS_IN_A_DAY = 86400000;
		private const int MILLISECONDS_IN_AN_HOUR = 3600000;
		private const int MILLISECONDS_IN_A_MINUTE = 60000;
		private const int MILLISECONDS_IN_A_SECOND = 1000;

		/// <summary>
		/// Character offsets of each field in the fixed text: '[' at 0, day 1-2, hour 5-6, minute
		/// 8-9, second 11-12, millisecond 14-16, for a total length of 17. They hold only while the
		/// culture's time separator is one character.
		/// </summary>
		private const int DAYPOSITIONLEFT = 1;
		private const int HOURPOSITIONLEFT = 5;
		private const int MINUTEPOSITIONLEFT = 8;
		private const int SECONDPOSITIONLEFT = 11;
		private const int MILLISECONDPOSITIONLEFT = 14;

		/// <summary>
		/// Largest value each field may take. Day allows 24, but the int total then limits the
		/// rest: 24 days plus 20:31:23.647 is exactly int.MaxValue, so larger clock values on day
		/// 24 are rejected.
		/// </summary>
		private const int DAYMAX = 24;
		private const int HOURMAX = 23;
		private const int MINUTEMAX = 59;
		private const int SECONDMAX = 59;
		private const int MILLISECONDMAX = 999;

		/// <summary>
		/// Order matches the left-to-right order of the fields in the text.
		/// </summary>
		private enum EnumActiveResolutionPart
		{
			Day = 0, Hour, Minute, Second, Millisecond
		};

		private System.ComponentModel.Container components = null;
		//
		// Delegates to support control internal event
		//
		public delegate void ResolutionChangedDelegate( object sender, EventArgs args );
		/// <summary>
		/// Raised with this control as sender, and with null, the KeyEventArgs of Return or the
		/// Leave EventArgs as args, so handlers must accept null args.
		/// </summary>
		public event ResolutionChangedDelegate ResolutionChanged;
		/// <summary>
		/// Total span in milliseconds; only the Resolution getter and OnLeave refresh it from the
		/// text, so it can lag behind edits while focus is inside.
		/// </summary>
		private int m_iResolution;
		/// <summary>
		/// Field that spin buttons, Up/Down keys and typed digits act on.
		/// </summary>
		private EnumActiveResolutionPart m_eActiveResolutionPart;
		/// <summary>
		/// Gates the event for spins and typed digits only; Return and Leave fire regardless of it.
		/// </summary>
		private bool m_bFireOnTextChange;
		/// <summary>
		/// Text snapshot taken in OnEnter and compared on Return and on Leave.
		/// </summary>
		private string m_TextOnEnter;
		#endregion

		#region Public Methods
		/// <summary>
		/// The text keeps no layout until the Resolution setter, OnCreateControl or OnEnter builds
		/// it, and every parsing method depends on that layout.
		/// </summary>
		public aaResolutionPicker()
		{
			InitializeComponent();
			m_iResolution = 0;
			m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
			this.FireOnTextChange = true;
			this.TextAlign = HorizontalAlignment.Right;
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Left empty so the base class never rewrites the text; only this class's methods format
		/// it, which keeps the fixed layout.
		/// </summary>
		protected override void UpdateEditText()
		{
		}

		/// <summary>
		/// Raises the active field by one and wraps from its maximum back to 00. The increment is
		/// applied only if ResolutionWithinBounds accepts the new total; otherwise the field keeps
		/// its value. Example: day 24 wraps to 00, while hour 20 on day 24 with 31:23.647 stays 20,
		/// because hour 21 would overflow.
		/// </summary>
		public override void UpButton()
		{
			String strCurrentValue = this.Text;
			// Kept so the method can decide at the end whether anything changed.
			string strOriginalString = strCurrentValue; 
			int iCurrentValue = 0;
			switch ( m_eActiveResolutionPart )
			{
				case EnumActiveResolutionPart.Day:
					strCurrentValue = strCurrentValue.Substring( DAYPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue < DAYMAX )
					{
						if ( ResolutionWithinBounds( iCurrentValue + 1, EnumActiveResolutionPart.Day ) )
						{
							iCurrentValue += 1;
						}
					}
					else
					{
						iCurrentValue = 0;
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					// Replaces only the two digits, keeps the rest of the text, and puts the caret
					// back at the field start.
					this.Text = this.Text.Substring( 0, DAYPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( DAYPOSITIONLEFT + 2 );
					this.Select( DAYPOSITIONLEFT, 0 );
 					break;

  				case EnumActiveResolutionPart.Hour:
					strCurrentValue = strCurrentValue.Substring( HOURPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue < HOURMAX )
					{
						if ( ResolutionWithinBounds( iCurrentValue + 1, EnumActiveResolutionPart.Hour ) )
						{
							iCurrentValue += 1;
						}
					}
					else
					{
						iCurrentValue = 0;
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, HOURPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( HOURPOSITIONLEFT + 2 );
					this.Select( HOURPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Minute:
					strCurrentValue = strCurrentValue.Substring( MINUTEPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue < MINUTEMAX )
					{
						if ( ResolutionWithinBounds( iCurrentValue + 1, EnumActiveResolutionPart.Minute ) )
						{
							iCurrentValue += 1;
						}
					}
					else
					{
						iCurrentValue = 0;
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, MINUTEPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( MINUTEPOSITIONLEFT + 2 );
					this.Select( MINUTEPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Second:
					strCurrentValue = strCurrentValue.Substring( SECONDPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue < SECONDMAX )
					{
						if ( ResolutionWithinBounds( iCurrentValue + 1, EnumActiveResolutionPart.Second ) )
						{
							iCurrentValue += 1;
						}
					}
					else
					{
						iCurrentValue = 0;
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, SECONDPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( SECONDPOSITIONLEFT + 2 );
					this.Select( SECONDPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Millisecond:
					// The millisecond field has three digits and ends the text, so nothing follows
					// it when the text is rebuilt.
					strCurrentValue = strCurrentValue.Substring( MILLISECONDPOSITIONLEFT, 3 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue < MILLISECONDMAX )
					{
						if ( ResolutionWithinBounds( iCurrentValue + 1, EnumActiveResolutionPart.Millisecond ) )
						{
							iCurrentValue += 1;
						}
					}
					else
					{
						iCurrentValue = 0;
					}
					strCurrentValue = iCurrentValue.ToString( "000" );
					this.Text = this.Text.Substring( 0, MILLISECONDPOSITIONLEFT ) + strCurrentValue;
					this.Select( MILLISECONDPOSITIONLEFT, 0 );
					break;
			}
			//
			// fire the event that the resolution changed
			//
			if ( m_bFireOnTextChange && this.Text.CompareTo( strOriginalString ) != 0 )
			{
				// An unchanged text, such as a rejected step, raises nothing.
				FireResolutionChanged( this, null );
			}
		}

		/// <summary>
		/// Lowers the active field by one. From 00 it wraps to the field's maximum only if the
		/// resulting total stays a non-negative int; otherwise it stays 00. Example: day 00 with
		/// 00:00:00.000 wraps to 24 (2,073,600,000 ms), but day 00 with 21:00:00.000 stays 00.
		/// </summary>
		public override void DownButton()
		{
			String strCurrentValue = this.Text;
			string strOriginalString = strCurrentValue;
			int iCurrentValue = 0;

			switch ( m_eActiveResolutionPart )
			{

				case EnumActiveResolutionPart.Day:
					strCurrentValue = strCurrentValue.Substring( DAYPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue > 0 )
					{
						iCurrentValue--;
					}
					else
					{
						if ( ResolutionWithinBounds( DAYMAX, EnumActiveResolutionPart.Day ) )
						{
							iCurrentValue = DAYMAX;
						}
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					// Offsets 1 and 3 are DAYPOSITIONLEFT and the end of the day digits.
					this.Text = this.Text.Substring( 0, 1 ) + strCurrentValue + this.Text.Substring( 3 );
					this.Select( DAYPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Hour:
					strCurrentValue = strCurrentValue.Substring( HOURPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue > 0 )
					{
						iCurrentValue--;
					}
					else
					{
						if ( ResolutionWithinBounds( HOURMAX, EnumActiveResolutionPart.Hour ) )
						{
							iCurrentValue = HOURMAX;
						}
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, HOURPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( HOURPOSITIONLEFT + 2 );
					this.Select( HOURPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Minute:
					strCurrentValue = strCurrentValue.Substring( MINUTEPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue > 0 )
					{
						iCurrentValue--;
					}
					else
					{
						if ( ResolutionWithinBounds( MINUTEMAX, EnumActiveResolutionPart.Minute ) )
						{
							iCurrentValue = MINUTEMAX;
						}
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, MINUTEPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( MINUTEPOSITIONLEFT + 2 );
					this.Select( MINUTEPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Second:
					strCurrentValue = strCurrentValue.Substring( SECONDPOSITIONLEFT, 2 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue > 0 )
					{
						iCurrentValue--;
					}
					else
					{
						if ( ResolutionWithinBounds( SECONDMAX, EnumActiveResolutionPart.Second ) )
						{
							iCurrentValue = SECONDMAX;
						}
					}
					strCurrentValue = iCurrentValue.ToString( "00" );
					this.Text = this.Text.Substring( 0, SECONDPOSITIONLEFT ) + strCurrentValue + this.Text.Substring( SECONDPOSITIONLEFT + 2 );
					this.Select( SECONDPOSITIONLEFT, 0 );
					break;
 
 				 case EnumActiveResolutionPart.Millisecond:
					strCurrentValue = strCurrentValue.Substring( MILLISECONDPOSITIONLEFT, 3 );
					iCurrentValue = Convert.ToInt32( strCurrentValue );
					if ( iCurrentValue > 0 )
					{
						iCurrentValue--;
					}
					else
					{
						if ( ResolutionWithinBounds( MILLISECONDMAX, EnumActiveResolutionPart.Millisecond ) )
						{
							iCurrentValue = MILLISECONDMAX;
						}
					}
					strCurrentValue = iCurrentValue.ToString( "000" );
					this.Text = this.Text.Substring( 0, MILLISECONDPOSITIONLEFT ) + strCurrentValue;
					this.Select( MILLISECONDPOSITIONLEFT, 0 );
					break;
			}
			//
			// fire the event that the resolution changed
			//
			if ( m_bFireOnTextChange && this.Text.CompareTo( strOriginalString ) != 0 )
			{
				FireResolutionChanged( this, null );
			}
		}
		#endregion

		#region Properties
		public int Resolution
		{
			// Parses the current text on each call, so it reflects edits that leaving focus has
			// not yet stored.
			get
			{
				ExtractResolutionFromText();
				return m_iResolution;	 
			}
			set
			{
				// Negative spans are ignored, leaving the previous value and text in place.
				if ( value < 0 )
				{
					return;
				}
				m_iResolution = value;
				SetTextFromResolution();
				// Editing restarts at the day field because the whole text was replaced.
				m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
				this.Select( DAYPOSITIONLEFT, 0 );
			}
		}

		public bool FireOnTextChange
		{
			get
			{
				return m_bFireOnTextChange;
			}
			set
			{
				m_bFireOnTextChange = value;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Rebuilds the total from the displayed fields, with iPart replacing the field named by
		/// ePart, and returns whether the total is non-negative. Callers check the per-field
		/// maxima; this test catches a sum past int.MaxValue, which wraps to a negative number in
		/// C#'s default unchecked arithmetic. Example: Hour 21 on day 24 gives 2,073,600,000 +
		/// 75,600,000 = 2,149,200,000, which wraps negative, so the result is false.
		/// </summary>
		private bool ResolutionWithinBounds( int iPart, EnumActiveResolutionPart ePart )
		{
			//
			// extract the display componeng parts
			//
			String strCurrentValue = this.Text.Substring( DAYPOSITIONLEFT, 2 );
			int iDax = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( HOURPOSITIONLEFT, 2 );
			int iHourx = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( MINUTEPOSITIONLEFT, 2 );
			int iMinutex = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( SECONDPOSITIONLEFT, 2 );
			int iSecondx = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( MILLISECONDPOSITIONLEFT, 3 );
			int iMillisecondx = Convert.ToInt32( strCurrentValue );
			int iValue = 0;
			//
			// now build the resolution, with the updated item
			//
			switch ( ePart )
			{
				case EnumActiveResolutionPart.Day:
					iValue = iPart * MILLISECONDS_IN_A_DAY + iHourx * MILLISECONDS_IN_AN_HOUR + iMinutex * MILLISECONDS_IN_A_MINUTE + iSecondx * MILLISECONDS_IN_A_SECOND + iMillisecondx;
					break;
				case EnumActiveResolutionPart.Hour:
					iValue = iDax * MILLISECONDS_IN_A_DAY + iPart * MILLISECONDS_IN_AN_HOUR + iMinutex * MILLISECONDS_IN_A_MINUTE + iSecondx * MILLISECONDS_IN_A_SECOND + iMillisecondx;
					break;
				case EnumActiveResolutionPart.Minute:
					iValue = iDax * MILLISECONDS_IN_A_DAY + iHourx * MILLISECONDS_IN_AN_HOUR + iPart * MILLISECONDS_IN_A_MINUTE + iSecondx * MILLISECONDS_IN_A_SECOND + iMillisecondx;
					break;
				case EnumActiveResolutionPart.Second:
					iValue = iDax * MILLISECONDS_IN_A_DAY + iHourx * MILLISECONDS_IN_AN_HOUR + iMinutex * MILLISECONDS_IN_A_MINUTE + iPart * MILLISECONDS_IN_A_SECOND + iMillisecondx;
					break;
				case EnumActiveResolutionPart.Millisecond:
					iValue = iDax * MILLISECONDS_IN_A_DAY + iHourx * MILLISECONDS_IN_AN_HOUR + iMinutex * MILLISECONDS_IN_A_MINUTE + iSecondx * MILLISECONDS_IN_A_SECOND + iPart;
					break;
			}
			return ( iValue >= 0 );
		}

		/// <summary>
		/// Splits m_iResolution by repeated division and subtraction, largest unit first. Example:
		/// 90,061,001 ms gives 1 day with remainder 3,661,001, then 1 hour, 1 minute, 1 second and
		/// 1 ms, shown as [01] 01:01:01.001 with a colon separator. Since int.MaxValue is under 25
		/// days, the day field never needs more than two digits.
		/// </summary>
		private void SetTextFromResolution()
		{
			int iDay;
			int iHour;
			int iMinute;
			int iSecond;
			int iSecondRemainder = 0;
			int iRemainder = m_iResolution;

			iDay = iRemainder / MILLISECONDS_IN_A_DAY;
			iRemainder = iRemainder - iDay * MILLISECONDS_IN_A_DAY;
			iHour = iRemainder / MILLISECONDS_IN_AN_HOUR;
			iRemainder = iRemainder - iHour * MILLISECONDS_IN_AN_HOUR;
			iMinute = iRemainder / MILLISECONDS_IN_A_MINUTE;
			iRemainder = iRemainder - iMinute * MILLISECONDS_IN_A_MINUTE;
			iSecond = iRemainder / MILLISECONDS_IN_A_SECOND;
			iRemainder = iRemainder - iSecond * MILLISECONDS_IN_A_SECOND;
			iSecondRemainder = iRemainder;

			// Read on each call, so OnEnter picks up the current culture's separator.
			String strSeparator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
			String strResultText =
				"[" +
				iDay.ToString( "00" ) +
				"] " +
				iHour.ToString( "00" ) +
				strSeparator +
				iMinute.ToString( "00" ) +
				strSeparator +
				iSecond.ToString( "00" ) +
				"." +
				iSecondRemainder.ToString( "000" );
			this.Text = strResultText;
		}

		/// <summary>
		/// Inverse of SetTextFromResolution: parses the five digit fields at their fixed offsets
		/// and stores their millisecond total. Convert.ToInt32 throws on a field that is not all
		/// digits, so the text must keep its layout.
		/// </summary>
		private void ExtractResolutionFromText()
		{
			//
			// extract the display component parts
			//
			String strCurrentValue = this.Text.Substring( DAYPOSITIONLEFT, 2 );
			int iDax = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( HOURPOSITIONLEFT, 2 );
			int iHourx = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( MINUTEPOSITIONLEFT, 2 );
			int iMinutex = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( SECONDPOSITIONLEFT, 2 );
			int iSecondx = Convert.ToInt32( strCurrentValue );
			strCurrentValue = this.Text.Substring( MILLISECONDPOSITIONLEFT, 3 );
			int iMillisecondx = Convert.ToInt32( strCurrentValue );
			//
			// now build the resolution, with the updated item
			//
			m_iResolution = iDax * MILLISECONDS_IN_A_DAY + iHourx * MILLISECONDS_IN_AN_HOUR + iMinutex * MILLISECONDS_IN_A_MINUTE + iSecondx * MILLISECONDS_IN_A_SECOND + iMillisecondx;
		}

		/// <summary>
		/// Maps the caret after a click to the field it lies in, and moves it off brackets and
		/// separators to that field's first digit. Example: caret 0 goes to 1 in Day, caret 3 or 4
		/// to 5 in Hour, and caret 13 to 14 in Millisecond. Past 17 the active field is left
		/// unchanged.
		/// </summary>
		private void FixSelectionFromMouseActivity()
		{
			//
			// make sure that the caret is selecting the currently active part
			// if not adjust it
			//
			TextBox editBox = ( TextBox ) ActiveControl;
			// With no active inner control, the click changes nothing.
			if ( editBox == null )
			{
				return;
			}
			int iCaretPosition = editBox.SelectionStart;
			if ( iCaretPosition <= 2 )
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
				if ( iCaretPosition < 1 )
				{
					iCaretPosition = 1;
				}
			}
			else if ( iCaretPosition <= 6 )
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
				if ( iCaretPosition < 5 )
				{
					iCaretPosition = 5;
				}
			}
			else if ( iCaretPosition <= 9 )
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
				if ( iCaretPosition < 8 )
				{
					iCaretPosition = 8;
				}
			}
			else if ( iCaretPosition <= 12 )
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
				if ( iCaretPosition < 11 )
				{
					iCaretPosition = 11;
				}
			}
			else if ( iCaretPosition <= 17 )
			{
				m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
				if ( iCaretPosition < 14 )
				{
					iCaretPosition = 14;
				}
			}
			this.Select( iCaretPosition, 0 );
		}

		/// <summary>
		/// Moves the caret field by field and turns Up and Down into spin steps; keys not matched
		/// here are left to the key-press step.
		/// </summary>
		protected override void OnTextBoxKeyDown( object source, KeyEventArgs e )
		{
			//
			// handle the CTRL and DEL keys
			//
			if ( e.KeyCode == Keys.Delete || e.KeyCode == Keys.ControlKey )
			{
				// Delete and Ctrl are swallowed so that no character can be removed, which keeps
				// the fixed offsets valid.
				e.Handled = true;
				return;
			}
			//
			// get current selection location
			//
			TextBox editbox = ( TextBox ) source;
			int iCaretPosition = editbox.SelectionStart;
			switch ( e.KeyCode )
			{
				case Keys.Return:
					// Return raises the event whenever the text differs from the snapshot taken on
					// entry, whatever FireOnTextChange says.
					if ( this.Text.CompareTo( m_TextOnEnter ) != 0 )
					{
						FireResolutionChanged( this, e );
					}
                    e.Handled = true;
					break;
 
 				 case Keys.Home:
					m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
					this.Select( DAYPOSITIONLEFT, 0 );
					e.Handled = true;
					break;
 
 				 case Keys.End:
					m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
					// Offset 17 is just past the last millisecond digit.
					this.Select( MILLISECONDPOSITIONLEFT + 3, 0 );
					e.Handled = true;
					break;
 
 				 case Keys.Left:
					// Within a field, Left jumps to the field's first digit. From the first digit
					// it moves to the second digit of the previous field, for example from 5 to 2
					// or from 8 to 6. In milliseconds it steps back one digit at a time.
					switch ( m_eActiveResolutionPart )
					{
						case EnumActiveResolutionPart.Day:
							if ( iCaretPosition > DAYPOSITIONLEFT )
							{
								this.Select( DAYPOSITIONLEFT, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Hour:
							if ( iCaretPosition > HOURPOSITIONLEFT )
							{
								this.Select( HOURPOSITIONLEFT, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
								this.Select( DAYPOSITIONLEFT + 1, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Minute:
							if ( iCaretPosition > MINUTEPOSITIONLEFT )
							{
								this.Select( MINUTEPOSITIONLEFT, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
								this.Select( MINUTEPOSITIONLEFT - 2, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Second:
							if ( iCaretPosition > SECONDPOSITIONLEFT )
							{
								this.Select( SECONDPOSITIONLEFT, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
								this.Select( SECONDPOSITIONLEFT - 2, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Millisecond:
							if ( iCaretPosition > MILLISECONDPOSITIONLEFT )
							{
								this.Select( iCaretPosition - 1, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
								this.Select( MILLISECONDPOSITIONLEFT - 2, 0 );
							}
							break;
					}
					e.Handled = true;
					break;
 
 				 case Keys.Right:
					// From a field's first digit, Right moves to its second digit; from the second
					// it jumps to the next field's start, for example from 5 to 6, then from 6 to
					// 8. In milliseconds it steps forward one digit, up to 17.
					switch ( m_eActiveResolutionPart )
					{
						case EnumActiveResolutionPart.Day:
							if ( iCaretPosition < DAYPOSITIONLEFT + 1 )
							{
								this.Select( DAYPOSITIONLEFT + 1, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
								this.Select( HOURPOSITIONLEFT, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Hour:
							if ( iCaretPosition < HOURPOSITIONLEFT + 1 )
							{
								this.Select( HOURPOSITIONLEFT + 1, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
								this.Select( MINUTEPOSITIONLEFT, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Minute:
							if ( iCaretPosition < MINUTEPOSITIONLEFT + 1 )
							{
								this.Select( MINUTEPOSITIONLEFT + 1, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
								this.Select( SECONDPOSITIONLEFT, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Second:
							if ( iCaretPosition < SECONDPOSITIONLEFT + 1 )
							{
								this.Select( SECONDPOSITIONLEFT + 1, 0 );
							}
							else
							{
								m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
								this.Select( MILLISECONDPOSITIONLEFT, 0 );
							}
							break;
 
 						 case EnumActiveResolutionPart.Millisecond:
							if ( iCaretPosition < ( MILLISECONDPOSITIONLEFT + 3 ) )
							{
								this.Select( iCaretPosition + 1, 0 );
							}
							break;
					}
					e.Handled = true;
					break;
 
 				 case Keys.Up:
					UpButton();
					e.Handled = true;
					break;
 
 				 case Keys.Down:
					DownButton();
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Works in overwrite mode. Every key press is marked handled, so the inner box inserts
		/// nothing itself, and a digit replaces the character under the caret. The new text is kept
		/// only if the field stays within its maximum and passes ResolutionWithinBounds, yet the
		/// caret advances either way. Example: with day 01 and the caret at 1, typing 2 gives 21;
		/// typing 5 then gives 25, which is over 24, so 21 stays but the caret jumps to hour at 5.
		/// </summary>
		protected override void OnTextBoxKeyPress( object source, KeyPressEventArgs e )
		{
			e.Handled = true;
			//
			// get current selection location
			//
			TextBox editbox = ( TextBox ) source;
			char sKeyCode = e.KeyChar;
			if ( !Char.IsDigit( sKeyCode ) )
			{
				return;
			}
			int iCaretPosition = editbox.SelectionStart;
			// At offset 17 the caret is past the last digit, so there is nothing to overwrite.
			if ( iCaretPosition >= this.Text.Length )
			{
				return;
			}
			string strText = this.Text;
			string strOriginalString = strText;
			int iValue = 0;
			//
			// delete the character at the caret
			//
			strText = strText.Remove( iCaretPosition, 1 );
			//
			// now insert the new value
			//
			string strKeyStroke = sKeyCode.ToString();
			strText = strText.Substring( 0, iCaretPosition ) + strKeyStroke + strText.Substring( iCaretPosition );
			// The caret stops at 17, the end of the text.
			if ( iCaretPosition < MILLISECONDPOSITIONLEFT + 3 )
			{
				iCaretPosition++;
			}
			switch ( m_eActiveResolutionPart )
			{
				case EnumActiveResolutionPart.Day:
					iValue = Convert.ToInt32( strText.Substring( DAYPOSITIONLEFT, 2 ) );
					if ( iValue <= DAYMAX && ResolutionWithinBounds( iValue, EnumActiveResolutionPart.Day ) )
					{
						this.Text = strText;
					}
					// Past the second day digit, typing continues in the hour field.
					if ( iCaretPosition > DAYPOSITIONLEFT + 1 )
					{
						m_eActiveResolutionPart = EnumActiveResolutionPart.Hour;
						iCaretPosition = HOURPOSITIONLEFT;
					}
					break;
 
 				 case EnumActiveResolutionPart.Hour:
					iValue = Convert.ToInt32( strText.Substring( HOURPOSITIONLEFT, 2 ) );
					if ( iValue <= HOURMAX && ResolutionWithinBounds( iValue, EnumActiveResolutionPart.Hour ) )
					{
						this.Text = strText;
					}
					if ( iCaretPosition > HOURPOSITIONLEFT + 1 )
					{
						m_eActiveResolutionPart = EnumActiveResolutionPart.Minute;
						iCaretPosition = MINUTEPOSITIONLEFT;
					}
					break;
 
 				 case EnumActiveResolutionPart.Minute:
					iValue = Convert.ToInt32( strText.Substring( MINUTEPOSITIONLEFT, 2 ) );
					if ( iValue <= MINUTEMAX && ResolutionWithinBounds( iValue, EnumActiveResolutionPart.Minute ) )
					{
						this.Text = strText;
					}
					if ( iCaretPosition > MINUTEPOSITIONLEFT + 1 )
					{
						m_eActiveResolutionPart = EnumActiveResolutionPart.Second;
						iCaretPosition = SECONDPOSITIONLEFT;
					}
					break;
 
 				 case EnumActiveResolutionPart.Second:
					iValue = Convert.ToInt32( strText.Substring( SECONDPOSITIONLEFT, 2 ) );
					if ( iValue <= SECONDMAX && ResolutionWithinBounds( iValue, EnumActiveResolutionPart.Second ) )
					{
						this.Text = strText;
					}
					if ( iCaretPosition > SECONDPOSITIONLEFT + 1 )
					{
						m_eActiveResolutionPart = EnumActiveResolutionPart.Millisecond;
						iCaretPosition = MILLISECONDPOSITIONLEFT;
					}
					break;
 
 				 // The last field has no next field, so the caret stays among the millisecond
 				 // digits.
 				 case EnumActiveResolutionPart.Millisecond:
					iValue = Convert.ToInt32( strText.Substring( MILLISECONDPOSITIONLEFT, 3 ) );
					if ( iValue <= MILLISECONDMAX && ResolutionWithinBounds( iValue, EnumActiveResolutionPart.Millisecond ) )
					{
						this.Text = strText;
					}
					break;
			}
			//
			// adjust the selection after modifcation
			//
			this.Select( iCaretPosition, 0 );
			//
			// fire the event that the resolution changed
			//
			if ( m_bFireOnTextChange && this.Text.CompareTo( strOriginalString ) != 0 )
			{
				FireResolutionChanged( this, null );
			}
		}

		protected override void OnEnter( System.EventArgs e )
		{
			// Rebuilds the text from the stored span and snapshots it for the Return and Leave
			// comparisons.
			SetTextFromResolution();
			m_TextOnEnter = this.Text;
			base.OnEnter( e );
		}

		protected override void OnLeave( System.EventArgs e )
		{
			// Stores the text's total before comparing, so m_iResolution matches the text once
			// focus has left; the event fires whatever FireOnTextChange says.
			ExtractResolutionFromText();
			if ( string.Compare( this.Text, m_TextOnEnter, StringComparison.OrdinalIgnoreCase ) != 0 )
			{
				FireResolutionChanged( this, e );
			}
			base.OnLeave( e );
		}

		[UIPermission(SecurityAction.Assert, Window = UIPermissionWindow.AllWindows)]
		[PermissionSet( SecurityAction.Demand, Name = "Execution" )]
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// A right click takes focus first, so the control is active when the caret is mapped.
			if ( e.Button == MouseButtons.Right )
			{
				this.Focus();
			}
			FixSelectionFromMouseActivity();
			base.OnMouseDown( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			// Mapped again on release, since a drag may have moved the caret into another field.
			FixSelectionFromMouseActivity();
			base.OnMouseUp( e );
		}

		protected override void OnCreateControl()
		{
			// Shows the span once the control is created and starts editing at the day field.
			SetTextFromResolution();
			m_eActiveResolutionPart = EnumActiveResolutionPart.Day;
			this.Select( DAYPOSITIONLEFT, 0 );
			// Replaces the context menu with one that has no items.
			base.ContextMenu = new ContextMenu();
			base.OnCreateControl();
		}

		private void InitializeComponent()
		{
		}

		private void FireResolutionChanged( object sender, EventArgs e )
		{
			// Raises only when a handler is attached; the args passed through may be null.
			if ( ResolutionChanged != null )
			{
				ResolutionChanged( sender, e );
			}
		}
		#endregion
	}
}
