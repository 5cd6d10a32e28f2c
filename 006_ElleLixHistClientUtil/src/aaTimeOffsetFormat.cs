using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;

namespace ElleLix.HistClient.Util
{
	/**
	 <summary>
	 A static wrapper class providing methods for parsing and displaying Windows
	 NT compatible time offset strings.</summary>

	 <remarks>
	 Methods in this class decompose time offset values supplied as strings and 
	 return a <code>TimeSpan</code> object encapsulating the parsed time offset.
	 These methods all pay attention to the current UI Culture. <P> In Windows NT, 
	 a valid time offset string in the English (US) culture looks like this: 

	 <pre>
	 [-][DD ]H[H]:MM[:SS[.ms]]
	 </pre>

	 The seconds and milliseconds components are optional. For example, these are 
	 all valid time offsets:
	 <pre>
	 36:45
	 16:45:30
	 13 8:30
	 -01:34:30.0036
	 </pre></remarks>

	 */
	public class aaTimeOffsetFormat {

		private static aaLocalizer s_localizer =
			aaLocalizer.GetLocalizer(
			"ElleLix.HistClient.Util.Localization");

		/// <summary>
		/// These are millisecond divisors used to peel off fields from the largest unit to the
		/// smallest.
		/// </summary>
		static private readonly int MS_PER_DAY	    = 24 * 60*60*1000;
		static private readonly int MS_PER_HOUR	    =      60*60*1000;
		static private readonly int MS_PER_MIN	    =           60*1000;
		static private readonly int MS_PER_SEC	    =                1000;

		/// <summary>
		/// This is about 200 years in days; larger parsed offsets are rejected.
		/// </summary>
		static private readonly double MAXIMUM_TIME_OFFSET_IN_DAYS = 200 * 365.25;

		/**
		 <summary>
		 Parses a pair of time offsets, ensuring that the first
		 is less than or equal to the second.
		 </summary>
		 <param name="s1">
		 A string containing the first time offset.
		 </param>
		 <param name="s2">
		 A string containing the second time offset.
		 </param>
		 <param name="ts1">
		 Output parameter containing the first TimeSpan.
		 </param>
		 <param name="ts2">
		 Output parameter containing the second TimeSpan.
		 </param>
		 <returns>
		 Returns true if both time offsets are successfully parsed
		 and the first is less than or equal to the second, otherwise false.
		 </returns>
		 */
		public static bool ParseTimeOffsets(string s1, string s2, 
			out TimeSpan ts1, out TimeSpan ts2, out bool bParsed)
		{
			ts1 = TimeSpan.Zero;
			ts2 = TimeSpan.Zero;
			bParsed = false;
			try
			{
				ts1 = aaTimeOffsetFormat.ParseTimeOffset(s1);
				ts2 = aaTimeOffsetFormat.ParseTimeOffset(s2);
				bParsed = true;
				// bParsed tells a parse failure (false) apart from a wrong order (true with a
				// false result).
				return ts1.Ticks <= ts2.Ticks;
			}
			catch{}
			return false;
		}

		/**
		 <summary>
		 Parses a time offset string.</summary>

		 <param name="s">
		 A time offset encoded in a string such
		 as "1 13:45:23.456" or "8:20". Localized strings 
		 are supported.</param>
		 <returns>
		 The time offset in TimeSpan format.</returns>
		 */
		public static TimeSpan ParseTimeOffset(string s) 
		{
			if(null == s)
			{
				throw new ArgumentNullException("s");
			}
			s = s.Trim();
			// The sign is removed before the unsigned parse. The range check below then sees the
			// magnitude only.
			bool bNegative = IsNegative(ref s);
			TimeSpan ts = ParseTimeOffsetUnsigned(s,
				Application.CurrentCulture.NumberFormat.NumberDecimalSeparator,
				Application.CurrentCulture.DateTimeFormat.TimeSeparator);

			// TotalDays is only negative if a sign survived inside the unsigned text.
			if(0 > ts.TotalDays || ts.TotalDays > MAXIMUM_TIME_OFFSET_IN_DAYS)
			{
				throw new ApplicationException(s_localizer.GetString("aaTimeOffsetFormat_TimeOffsetTooLarge"));
			}
			return bNegative ? ts.Negate() : ts;
		}
		
		/**
		<summary>
		Parses a time offset string that is presummed
		to be unsigned.  The decimal and time separators
		used must be specified.  These are cultre specific.
		</summary>
		<param name="s">
		Time offset string.
		</param>
		<param name="decimalSeparator">
		String separating days from fractional days.
		</param>
		<param name="timeSeparator">
		String separating the parts within  fractional days,
		e.g. hours from minutes from seconds.
		</param>
		<returns>
		The time offset in TimeSpan.
		</returns>
		*/
		public static TimeSpan ParseTimeOffsetUnsigned(string s,
			string decimalSeparator,
			string timeSeparator)
		{
			if(null == s)
			{
				throw new ArgumentNullException("s");
			}
			if(null == decimalSeparator)
			{
				throw new ArgumentNullException("decimalSeparator");
			}
			if(null == timeSeparator)
			{
				throw new ArgumentNullException("timeSeparator");
			}

			// With identical separators a fractional-day form cannot be told apart from a time, so
			// the time form is always assumed.
			if(timeSeparator.Equals(decimalSeparator))
			{
				// If separator is same, must be an equal case insensitive match to 
				// colon, in which case we parse assuming form, "HH:MM:SS[.DDD]", i.e.
				// no days in prefix. 
				return ParseTimeOffset12(s,decimalSeparator,timeSeparator);
			}
			// It's safe to presume a natural timeSeparator or no TOD separator.
			int index = s.IndexOf(timeSeparator);	
			// Without a time separator the text is read as fractional days. For example, "1.5"
			// gives 36 hours.
			if (-1 == index)
			{
				return ParseTimeOffset3(s,decimalSeparator);
			}
			// Now with day prefix
			return ParseTimeOffset12(s,decimalSeparator,timeSeparator);
		}

		private static TimeSpan ParseTimeOffset12(string s, 
			string decimalSeparator, 
			string timeSeparator)
		{
			// Parse out those days!!
			int digits;
			// The day prefix is optional. With no space, day is 0 and digits 0, and s is left
			// unchanged.
			int day = ExtractField(ref s," ",false,out digits);
			bool bHaveDay = digits > 0;
			s = s.Trim();
			
			// Parse hours
			int hour = ExtractField(ref s,timeSeparator,false,out digits);
			if(digits > 0)
			{
				// Parse minutes
				if(!bHaveDay || hour < 24)
				{
					if (hour >= 0)
					{
						int min = ExtractField(ref s,timeSeparator,true,out digits);
						if(digits > 0)
						{
							if(min < 60 && min >= 0)
							{
								// When nothing follows the minutes, the seconds and milliseconds
								// default to zero.
								if(s.Length == 0)
								{
									return new TimeSpan(day,hour,min,0,0);
								}
								int second = ExtractField(ref s,decimalSeparator,true,out digits);
								if (digits > 0)
								{
									if(0 <= second && second < 60)
									{
										// Parse milliseconds
										int ms = ExtractField(ref s," ",true,out digits);
										// Scale milliseconds from pure form to proper unit.
										return new TimeSpan(day,hour,min,second,
											Scale(ms, digits, 3));
									}
								}
							}
						}
					}
				}
			}
			// Every out-of-range or missing field ends here with the same localized error.
			throw new ApplicationException(s_localizer.GetString("aaTimeOffsetFormat_InvalidTimeOffset"));
		}

		private static TimeSpan ParseTimeOffset3(string s, string decimalSeparator)
		{
			// Otherwise expect floating point number of days
			double d = Double.Parse(
				s.Replace(decimalSeparator,
				Application.CurrentCulture.NumberFormat.NumberDecimalSeparator));
			// Guarding assignment of integer from floating point.
			return new TimeSpan((long)(TimeSpan.TicksPerDay*d));
		}

		private static int Scale(int n, int digits, int dp)
		{
			while(digits > dp)
			{
				--digits;
				// Extra digits are dropped one at a time with rounding. For example, "12345" to 3
				// digits goes 12345, then 1235, then 124, and "5" to 3 digits becomes 500.
				n = (n+5)/10;
			}
			while(digits < dp)
			{
				++digits;
				n *= 10;
			}
			return n;
		}

		/**
		<summary>
		Find the numerical value of the prefix portion of the
		string, thereby shortening it, based on a delimiter supplied.
		</summary> 
		<param name="source">
		The string.  After return, this parameter will contain
		any text following the delimiter.  Note that
		if the delimiter was not found and the end is treated as the delimiter,
		an empty string will remain in this
		parameter.  No space separators will be removed.
		</param>
		<param name="delimiter">
		The position of the first occurance of this string will
		be searched.  All text preceding the delimiter, if found,
		will be parsed as an integer and returned.
		</param>
		<param name="treatEndAsDelimiter">
		If the delimter is not found, this parameter will
		determine the behavior.  If true the entire string will be passed
		to the return value and the source string will become empty.
		If false the return value is zero and the string is not modified.
		</param>
		<param name="digits">
		The parameter takes the length of the parsed string.  If the
		delimiter was not found and the mode is set to false, then zero
		will be returned.
		</param>
		<returns>
		Numerical value parsed out or zero if no digits were found.
		</returns>
		<example>
		<code>
		string s = "123 days";
		int d;
		int value = ExtractField(ref s,"^",false,out d);
		// value == 0
		// d == 0
		// s == "123 days"
		</code>
		<code>
		string s = "123days";
		int d;
		int value = ExtractField(ref s,"days",false,out d);
		// value == 123
		// d == 3
		// s == ""
		</code>
		<code>
		string s = "123 days";
		int d;
		int value = ExtractField(ref s," ",false,out d);
		// value == 123
		// d == 3
		// s == "days"
		</code>
		</example>
		*/

		public static int ExtractField(ref string source, 
			string delimiter,
			bool treatEndAsDelimiter,
			out int digits)
		{
			int n = 0;
			digits = 0;
			if (null == source)
			{
				throw new ArgumentNullException("source");
			}
			if (null == delimiter)
			{
				throw new ArgumentNullException("delimiter");
			}
			// Int32.Parse uses the current culture and throws on empty or non-numeric text, for
			// example when a delimiter is at index 0.
			int index = source.IndexOf(delimiter);
			if(-1 == index)
			{
				if(treatEndAsDelimiter)
				{	
					digits = source.Length;
					if(digits > 0)
					{
						n = Int32.Parse(source);
					}
					source = "";
				}
				return n;
			}
			n = Int32.Parse(source.Substring(0,index));
			digits = index;

			source = source.Substring(index+delimiter.Length);
			return n;
		}
		
		/**
		 <summary>
		 Checks for a presumably localized sign.
		 </summary>
		 <param name="s">
		 The string to check and possibly remove the leading
		 sign from.
		 </param>
		 <returns>
		 True if a sign was found for a negative number, which
		 will also have been removed from <code>s</code>.
		 </returns>
		 */
		private static bool IsNegative(ref string s) 
		{
			string sNeg = Application.CurrentCulture.NumberFormat.NegativeSign;
			// The negative sign is checked first, so one leading sign is removed at most.
			if(s.StartsWith(sNeg)) 
			{
				s = s.Substring(sNeg.Length);
				return true;
			}
			// In deference to other international nations, check for a language 
			// specific positive sign.
			string sPos = Application.CurrentCulture.NumberFormat.PositiveSign;
			if(s.StartsWith(sPos)) 
			{
				s = s.Substring(sPos.Length);
			}
			return false;
		}

		/**
		 <summary>
		 Parses each time span in the input array of such
		 and returns a corresponding, presentable
		 short form, localized string.
		 </summary>		 
		 <param name="spans">
		 Array of time span.
		 </param> 
		 <returns>
		 Array of equally sized array of display strings.
		 </returns>
		 */
		public static string[] ToShortForm(TimeSpan []spans) 
		{
			if(null == spans)
			{
				throw new ArgumentNullException("spans");
			}
			// The spans are treated as ordered by using the first and last as the range. An empty
			// array throws IndexOutOfRangeException.
			TimeSpan min = spans[0];
			TimeSpan max = spans[spans.Length - 1];

			bool bDays = IncludeDays(min) || IncludeDays(max);
			TimeSpan diff = max - min;
			// Seconds are shown when the range is 24 hours or less, and milliseconds when it is 60
			// seconds or less.
			bool bMinuteAccuracy = Math.Abs(diff.TotalHours) <= 24;
			bool bSecondAccuracy = Math.Abs(diff.TotalSeconds) <= 60;

			string []strings = new string[spans.Length];
			for(int i = 0;i < spans.Length;++i)
			{
				strings[i] = ToShortForm(spans[i],bDays,bMinuteAccuracy,bSecondAccuracy);
			}
			return strings;
		}

		/**
		 <summary>
		 Converts a time span to a presentable short form, localized string.
		 </summary>		 
		 <param name="ts">
		 A time offset encoded in TimeSpan.</param> 
		 <remarks>
		 No synchronization is done.</remarks>
		 <returns>
		 A localized string representation.  No special decoration
		 such as double-quotes will be inserted.</returns>
		 */
		public static string ToShortForm(TimeSpan ts) 
		{
			return ToShortForm(ts,IncludeDays(ts),true,true);
		}
		/**
		 <summary>
		 Determines whether a time span is long enough for days
		 to be included in its display.</summary>
		 <param name="ts">
		 A time offset encoded in TimeSpan.</param> 
		 <returns>
		 True if the time span exceeds 48 hours in either direction.
		 </returns>
		 */
		private static bool IncludeDays(TimeSpan ts)
		{
			// Offsets up to 48 hours show as hours alone. For example, 47 hours shows as "47:00".
			return Math.Abs(ts.TotalHours) > 48;
		}
		/**
		 <summary>
		 Converts a time span to a short form, localized string.</summary>
		 <param name="ts">
		 A time offset encoded in TimeSpan.
		 or "8:20". Localized strings are supported.</param> 
		 <remarks>
		 This method is safe, but is otherwise not thread safe.  All
		 changes are local so no mutual exclusion or restriction is required,
		 that is unless strict single thread is imposed elsewhere. </remarks>
		 <returns>
		 A zero-synchronized time span to string conversion, using a
		 friendly, short, localized format, combining hours, minutes,
		 seconds and fractions of seconds, with conditional, stylish
		 references to 24 hours a day, 60 seconds per minute and so on
		 without the use of literals.</returns>
		 */
		public static string ToShortForm(TimeSpan ts,
			bool bIncludeDays,
			bool bIncludeSeconds,
			bool bIncludeMilliseconds) 
		{
			// Cache local references for speed. ;o)
			string tod = Application.CurrentCulture.DateTimeFormat.TimeSeparator;
			StringBuilder sb = new StringBuilder();
			AppendSign(sb, ref ts);

			long n;
			if(bIncludeSeconds)
			{
				if(bIncludeMilliseconds)
				{
					// All formats work on a whole number of milliseconds after rounding.
					n = (long)Math.Round(ts.TotalMilliseconds); 
				}
				else
				{
					n = MS_PER_SEC * (long)Math.Round(ts.TotalSeconds); 
				}
			}
			else
			{
				n = MS_PER_MIN * (long)Math.Round(ts.TotalMinutes);
			}
			// If effective value is ZERO, then clear out any
			// sign, etc., so the value displays as match zero.
			if(0 == n)
			{
				// This also removes the sign AppendSign added, so a value that rounds to zero
				// shows no sign.
				sb.Length = 0; // reset
			}
			if(bIncludeDays)
			{
				// Each AppendField takes its unit off n. For example, 1 day 2:03:04.5 with ":" and
				// "." gives "+1 2:03:04.500", and hours are not padded.
				AppendField(sb, ref n,MS_PER_DAY,0," ",false);
			}
			AppendField(sb, ref n,MS_PER_HOUR,0,tod,false);
			if(bIncludeSeconds)
			{
				AppendField(sb, ref n,MS_PER_MIN,2,tod,false);

				if(bIncludeMilliseconds)
				{
					AppendField(sb, ref n,MS_PER_SEC,2,Application.CurrentCulture.NumberFormat.NumberDecimalSeparator,false);
					return AppendLastField(sb, n,1,3);
				}
				else
				{
					return AppendLastField(sb, n,MS_PER_SEC,2);
				}
			}
			return AppendLastField(sb, n,MS_PER_MIN,2);
		}

		/**
		 <summary>
		 Converts a time span to its string representation, which
		 is always long form, that is with milliseconds, seconds, hours, and
		 days (if applicable).</summary>		 
		 <param name="ts">
		 A time offset encoded in TimeSpan.</param> 
		 <returns>
		 A special, long form of the specified
		 time span with a localized day unit.</returns>
		 */
		public static string ToLongForm(TimeSpan ts) 
		{
			// Cache local references for speed. ;o)
			string tod = Application.CurrentCulture.DateTimeFormat.TimeSeparator;
			StringBuilder sb = new StringBuilder();
			AppendSign(sb, ref ts);

			long n = (long)Math.Round(ts.TotalMilliseconds);
			long days = n / MS_PER_DAY;
			// The singular unit is used only for exactly one whole day; zero days uses the plural.
			string day = 1 != days ? 
				s_localizer.GetString("aaTimeOffsetFormat_Days") : s_localizer.GetString("aaTimeOffsetFormat_Day");
			// Long form always writes days, even zero. For example, one hour gives "+0 <days>
			// 1:00:00.000".
			AppendField(sb, ref n,MS_PER_DAY,0," " + day + " ",false);
			AppendField(sb, ref n,MS_PER_HOUR,0,tod,false);
			AppendField(sb, ref n,MS_PER_MIN,2,tod,false);
			AppendField(sb, ref n,MS_PER_SEC,2,Application.CurrentCulture.NumberFormat.NumberDecimalSeparator,false);
			return AppendLastField(sb, n,1,3);
		}

			
		/**
		<summary>
		Converts a time span to its string representation in canonical
		form.
		</summary>
		<param name="ts">
		A time offset encoded in TimeSpan.
		</param> 
		<remarks>
		The canonical string representation is always in absolute
		terms, culture independent format.
		</remarks>
		<returns>
		A special, absolute, culture independent,
		time offset string.
		</returns>
		*/
		public static string ToCanonicalForm(TimeSpan ts) 
		{
			// Cache local references for speed. ;o)
			string tod = CultureInfo.InvariantCulture.DateTimeFormat.TimeSeparator;
			StringBuilder sb = new StringBuilder();
			if(ts.Ticks > 0)
			{
				sb.Append(CultureInfo.InvariantCulture.NumberFormat.PositiveSign);
			}
			else if(ts.Ticks < 0)
			{
				sb.Append(CultureInfo.InvariantCulture.NumberFormat.NegativeSign);
				ts = ts.Negate();
			}

			long n = (long)Math.Round(ts.TotalMilliseconds);     // round to the nearest millisecond
			// Here zero days are suppressed, so offsets under a day start with the hour.
			AppendField(sb, ref n,MS_PER_DAY,0," ",true);
			AppendField(sb, ref n,MS_PER_HOUR,0,tod,false);
			AppendField(sb, ref n,MS_PER_MIN,2,tod,false);
			AppendField(sb, ref n,MS_PER_SEC,2,CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator,false);
			return AppendLastField(sb, n,1,3);
		}

		private static void AppendSign(StringBuilder sb, ref TimeSpan ts) 
		{
			long n = ts.Ticks;
			if(n > 0) 
			{
				// Positive values get an explicit sign, while zero gets none.
				sb.Append(Application.CurrentCulture.NumberFormat.PositiveSign);
			} 
			else if(n < 0) 
			{
				sb.Append(Application.CurrentCulture.NumberFormat.NegativeSign);
				// The caller continues with the magnitude; the sign lives only in the builder.
				ts = ts.Negate();
			}
		}

		private static void AppendField(StringBuilder sb, ref long n, long divisor, int width, string separator, bool bZeroSuppress) 
		{
			long x = n / divisor;
			n %= divisor;
			if(x > 0 || !bZeroSuppress) 
			{
				sb.Append(zeroFillRight(x,width)).Append(separator);
			}
		}

		private static string AppendLastField(StringBuilder sb, long n, long divisor, int width) 
		{
			return sb.Append(zeroFillRight(n / divisor,width)).ToString();
		}

		private static string zeroFillRight(long n, int width) 
		{
			if(width > 0) 
			{
				string s = zeros(width) + n;
				// Only the rightmost width digits are kept, so a wider value is cut. For example,
				// 123 at width 2 gives "23".
				return s.Substring(s.Length - width);
			}
			return n.ToString(CultureInfo.InvariantCulture);
		}

		private static string zeros(int n) 
		{
			StringBuilder sb = new StringBuilder("00000000");
			while(sb.Length < n)
			{
				// The buffer doubles until it reaches at least n characters, and is then cut to n.
				sb.Append(sb);
			}
			sb.Length = n;
			return sb.ToString();
		}
	}
}
