#region Using directives
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
#endregion

namespace ElleLix.HistClient.Util
{
// This class is a generic, stateless parser for CSV (Comma Separated Value) files. 
// It is stateless because it relies on any interpretation that is based how to 
// distinguish between the column separator, the fractional seperator, and the 
// time separator. Likewise, it make's no assumption about the file structure 
// other than columns are typically one-to-one with rows.

public class aaCSVParser
{
	#region Private data

    private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer(
        "ElleLix.HistClient.Util.Localization");

    private const char   s_doubleQuote                = '"';
    private const string s_doubleQuoteAsString        = "\"";
    private const string s_doubleQuotePair            = "\"\"";
    /// <summary>
    /// Order is priority. DetermineListSeparator returns the first candidate here that fits every
    /// line, so tab beats semicolon, semicolon beats comma, and comma beats period.
    /// </summary>
    private const string s_candidateListSeparators    = "\t;,.";
    /// <summary>
    /// These are skipped when scanning values for separators. Parentheses are included because
    /// IsNegative reads "(5)" as a negative value.
    /// </summary>
    private const string s_signSymbols                = "-+()";

    #endregion

	#region Public methods

	/// <summary>
	/// Counts every occurrence of character. An empty source gives 0 and a null source throws.
	/// </summary>
	public static int Census(string source, char character) 
	{
		if (source == null)
		{
			throw (new ArgumentNullException("source"));
		}
		int return_value = 0;

		foreach(char c in source)
		{
			if (c == character)
			{
				return_value++;
			}
		}

		return return_value;
	}

    // Convert a list of lines to an a array.
    public static string[,] ConvertToArray (IList list, int columns, char listSeparator)
    {
        if (list == null)
        {
            throw(new ArgumentNullException("list"));
        }

        // One row per line. Fields past the requested column count are dropped, and missing
        // trailing fields stay null. With columns 2 and a list separator of ',', the line
        // a,"b,c",d gives "a" and "b,c", and "d" is discarded.
        string[,] return_value = new string[list.Count,columns];

        StringBuilder tempString = new StringBuilder();

        for(int row=0; row<list.Count; row++)
        {
            string s = (string) list[row];
            bool inDoubleQuotes = false;
            int column = 0; 
            tempString.Length = 0; // Clear the string builder.

            for(int index=0; index<s.Length; index++)
            {
                // A separator splits only outside double quotes, so a quoted value may contain the
                // separator.
                if((!inDoubleQuotes) && (listSeparator == s[index]))
                {
                    return_value[row,column] = tempString.ToString().Trim();
                    tempString.Length = 0;

                    // The break also stops writes past the last column of the array.
                    if(++column >= columns)
                    {
                        break;
                    }

                }
                else if(s_doubleQuote != s[index])
                {
                    tempString.Append(s[index]);
                }
                else if((inDoubleQuotes) && (index+1<s.Length) && (s_doubleQuote == s[index+1]))
                {
                    // Ignore this double quote because it is part of a double quote pair except to append it to the column value.
                    index++;
                    // Inside quotes, a doubled quote yields one literal quote. Outside quotes a
                    // pair toggles the state twice and adds nothing.
                    tempString.Append(s_doubleQuote);
                }
                else
                {
                    // Toggle the double quoted state.
                    inDoubleQuotes = !inDoubleQuotes;
                }
            }

            // Complete this row by adding any value that is left in the buffer.
            if(column < columns)
            {
                // After the break, column equals columns, so the leftover buffer is not stored.
                return_value[row,column] = tempString.ToString().Trim();
            }
        }

        return(return_value);
    }

    // Determine the decimal separator.
    public static char DetermineDecimalSeparator ( Hashtable earlier, Hashtable latest, char defaultDecimalSeparator)
    {
        if (earlier == null)
        {
            throw(new ArgumentNullException("earlier"));
        }
        if (latest == null)
        {
            throw(new ArgumentNullException("latest"));
        }

        // The elements in the latest column that are not in the earlier column are the 
        // character(s) that are the one and only possible decimal separator.
        ArrayList symbols = new System.Collections.ArrayList();
        // latest holds the last separator symbol of each value and earlier holds every symbol
        // before it (see ExamineColumnForSeparators). For "1,234.5" and "12.5", earlier is {','}
        // and latest is {'.'}, so '.' is returned.
        IDictionaryEnumerator enumerator = latest.GetEnumerator();
        while(enumerator.MoveNext())
        {
            if(!earlier.ContainsKey(enumerator.Key))
            {
                symbols.Add(enumerator.Key);
            }
        }

        // When there is only one possible decimal separator it must be it.
        if(1 != symbols.Count)
        {
            // Zero candidates or several candidates are both ambiguous, so the default is used.
            return(defaultDecimalSeparator);
        }

        return((char)symbols[0]);
    }

    // Determine which character is the column separator.
    public static char DetermineListSeparator(IList lines, int columns)
    {
        if (lines == null)
        {
            throw (new ArgumentNullException("lines"));
        }

        // One flag per candidate. It becomes true once any line has a count other than columns-1,
        // and it never resets.
        bool[] tempColumnCounts = new bool[s_candidateListSeparators.Length];
        Array.Clear(tempColumnCounts,0,tempColumnCounts.Length);

        // Split each line into columns by the various separators and count the columns.
        foreach(string s in lines)
        {
            // Quoted sections are removed first so separators inside them are not counted. An
            // unmatched quote throws here.
            string tempString = IgnoreDoubleQuoted(s);

            for(int i=0; i<s_candidateListSeparators.Length; i++)
            {
                if(!tempColumnCounts[i])
                {
                    tempColumnCounts[i] = (columns-1 != Census(tempString,s_candidateListSeparators[i]));
                }
            }
        }

        for(int i=0; i<s_candidateListSeparators.Length; i++)
        {
            if(!tempColumnCounts[i])
            {
                return(s_candidateListSeparators[i]);
            }
        }

        // Reached only when every candidate was disqualified by some line.
        throw(new ApplicationException(s_localizer.Format("aaCSVParser_CanNotIdentifyListSeparator", columns)));
    }

    // Determine the time separator.
    public static char DetermineTimeSeparator ( Hashtable earlier, Hashtable latest, char decimalSeparator, char defaultTimeSeparator)
    {
        if (earlier == null)
        {
            throw(new ArgumentNullException("earlier"));
        }
        if (latest == null)
        {
            throw(new ArgumentNullException("latest"));
        }

        // When the entire time reads like this 'nn:nn+nn' where decimal is '.' we can not determine which 
        // is the time separator. In this case it could be either, so do not pretend to be a know it all, we
        // simply flip flop and say that this time separator is the inverse of the decimal separator.
        if((0==earlier.Count) && (1==latest.Count) && latest.ContainsKey(decimalSeparator)) 
        {
            return(':'==decimalSeparator?';':':');
        }

        // The element(s) in the latest column that are in the earlier column are the characters that are
        // eliminated as being possible time separators. It must be one of the remaining possible columns.

        // When the decimal separator appears in the earlier column, it must be the time separator
        if(earlier.ContainsKey(decimalSeparator))
        {
            // A symbol that appears both before and at the end of values can only be a time
            // separator that is also the decimal separator.
            return(decimalSeparator);
        }

        // Add the times to the earlier column collection.
        IDictionaryEnumerator enumerator = latest.GetEnumerator();
        while(enumerator.MoveNext())
        {
            // This merge writes into the caller's earlier table, so the table no longer holds only
            // the earlier symbols afterwards.
            if((char)enumerator.Key != decimalSeparator)
            {
                earlier[enumerator.Key] = enumerator.Key;
            }
        }

        // At this stage we should have one remaining element that is the time separator. When this is 
        // not the case we are in trouble, so simply default to the supplied time separator.
        if(1 != earlier.Count)
        {
            // For "1:02:03.5" with decimal '.', earlier ends as {':'} and ':' is returned. Zero or
            // several remaining symbols fall back to the default.
            return(defaultTimeSeparator);
        }

        foreach(char c in earlier.Keys)
        {
            return(c);
        }

        return(defaultTimeSeparator);
    }

    // Examine the specified column address and count all of the symbols that it uses.
    public static void ExamineColumnForSeparators(string[,] a, int column, Hashtable earlier, Hashtable latest)
    {
        if (earlier == null)
        {
            throw(new ArgumentNullException("earlier"));
        }
        if (latest == null)
        {
            throw(new ArgumentNullException("latest"));
        }
        if (a == null)
        {
            throw(new ArgumentNullException("a"));
        }

        // Every cell in the column must be non-null. ConvertToArray leaves missing trailing fields
        // null.
        for(int row=0; row<a.GetLength(0); row++)
        {
            string s = a[row,column];

            bool exponentialFormat = false;
            // The scan runs right to left. The first symbol met goes into latest, and all symbols
            // to its left go into earlier. For "12:30.5", latest is {'.'} and earlier is {':'}.
            // Letters, digits, whitespace and sign symbols are skipped, so an exponent such as
            // "1.5E+3" adds nothing.
            for(int i=s.Length-1; i>-1; --i)
            {
                char c = s[i];

                // Ignore whitespace and symbols used in the exponential format.
                if((!char.IsWhiteSpace(c)) && (!char.IsLetterOrDigit(c)) && (-1 == s_signSymbols.IndexOf(c)))
                {
                    // Put the character in the correct bucket.
                    if(exponentialFormat)
                    {
                        earlier[c] = c;
                    }
                    else
                    {
                        // This is the first character we encountered when going backwards,
                        // thereafter is exponential format.
                        exponentialFormat = true;

                        // Update our latest collection.
                        latest[c] = c;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the value with every quoted section removed, quotes included. This is used only for
    /// counting separators.
    /// </summary>
    public static string IgnoreDoubleQuoted(string originalvalue)
    {   
        if (originalvalue == null)
        {
            throw(new ArgumentNullException("originalvalue"));
        }

        // Escaped quote pairs go first so they are not taken as delimiters. a,"b,""c""",d becomes
        // a,"b,c",d and then a,,d.
        string tempValue = originalvalue.Replace(s_doubleQuotePair,"");
        StringBuilder sb = new StringBuilder();

        int sectionBegins = 0;
        int sectionEnds;
        for(; -1 != (sectionEnds = tempValue.IndexOf(s_doubleQuote,sectionBegins)); sectionBegins = sectionEnds+1)
        {
            // Append everything upto the opening double quote.
            sb.Append(tempValue.Substring(sectionBegins, sectionEnds-sectionBegins));

            // Skip past the opening double quote.
            sectionBegins = sectionEnds+1;
        
            // Something is wrong if we don't find the closing double quote.
            if(-1 == (sectionEnds=tempValue.IndexOf(s_doubleQuote,sectionBegins)))
            {
                // An odd number of remaining quotes has no closing quote.
                throw(new ApplicationException(s_localizer.Format("aaCSVParser_MissingClosingQuote", sectionBegins, originalvalue)));
            }
            
        }

        // Append everything left over.
        sb.Append(tempValue.Substring(sectionBegins));
        return(sb.ToString());
    }

    /// <summary>
    /// Removes one sign marker and reports whether the value is negative. The order is leading '-'
    /// or '+', then trailing '-' or '+', then enclosing parentheses. An empty string returns false
    /// unchanged.
    /// </summary>
    public static bool IsNegative(ref string source)
    {
        if (source == null)
        {
            throw(new ArgumentNullException("source"));
        }

	    if(source.StartsWith("-",StringComparison.InvariantCultureIgnoreCase))
	    {
            // An empty trim array trims whitespace, so "- 5" becomes "5".
            source = source.Substring(1).TrimStart(new char[] {});
		    return(true);
	    }
	
	    if(source.StartsWith("+",StringComparison.InvariantCultureIgnoreCase))
	    {
            source = source.Substring(1).TrimStart(new char[] {});
		    return(false);
	    }

	    if(source.EndsWith("-",StringComparison.InvariantCultureIgnoreCase))
	    {
            source = source.Substring(0,source.Length-1).TrimEnd(new char[] {});;
		    return(true);
	    }
	
	    if(source.EndsWith("+",StringComparison.InvariantCultureIgnoreCase))
	    {
            source = source.Substring(0,source.Length-1).TrimEnd(new char[] {});;
		    return(false);
	    }

	    // Both parentheses are required. "(5)" becomes "5" and is negative.
	    if(source.StartsWith("(",StringComparison.InvariantCultureIgnoreCase) && source.EndsWith(")",StringComparison.InvariantCultureIgnoreCase))
	    {
            source = source.Substring(1,source.Length-2).Trim();
		    return(true);
	    }

	    return(false);
    }

    // Parse a time
    public static TimeSpan ParseTime(string source, char decimalSeparator, char timeSeparator)
    {
        // Every failure, including one from the helpers, surfaces as the single
        // ApplicationException naming source.
        try
        {
            string ts = source;
		    bool isNegative = aaCSVParser.IsNegative(ref ts);

            // When the timeSeperator is not the same as the decimalSeparator check to see if we have too few timeSeperator(s) in which 
            // case the timeSeperator is acutally the decimalSeparator otherwise timeSeperator(s) would not appear at all without a days
            // field. This can occur when the time separator = '.' the decimalSeprator = ':' and days is equal to zero and uninitialized.
            if((decimalSeparator != timeSeparator) && (1==aaCSVParser.Census(ts,timeSeparator)))
            {
                // We can not parse this as a time offset without first deferentiating
                // the date oriented portion of the value from the time oriented portion.
                int n;
                int days = aaTimeOffsetFormat.ExtractField(ref ts, " ", false, out n);
                // Prefixes a zero field and a time separator, so the value carries one more time
                // separator than it had.
                ts = string.Concat("0",timeSeparator.ToString(),ts);

                // When there is a zero length string assume that there is no days field but there was one after all because the number of
                // decimalSeparator(s) was too few which indicates that the first decimal separator could very well be a decimal separator.
                if(n>0)
                {
                    // The days field is put back in front, separated by a space, only when the
                    // extraction reported a non-zero n.
                    ts = string.Concat(days," ",ts);
                }
            }

            TimeSpan result = aaTimeOffsetFormat.ParseTimeOffsetUnsigned(ts,decimalSeparator.ToString(),timeSeparator.ToString());
            // The value is parsed unsigned, and the sign taken off by IsNegative is applied last.
            return(isNegative?result.Negate():result);
        }
        catch
        {
            // Nothing to do just fall through to our exception.
        }

        throw(new ApplicationException(s_localizer.Format("aaCSVParser_ErrorParsingTime", source)));
    }

    // Parse a value
    public static double ParseValue(string source, char decimalSeparator)
    {
        try
        {
            string ts = source;
            bool isNegative = aaCSVParser.IsNegative(ref ts);

            // Keeps letters, digits and signs, and maps the decimal separator to the invariant
            // one; everything else is dropped. With decimal ',', "1.234,5" becomes "1234.5".
            StringBuilder temp = new StringBuilder();
            foreach(char c in ts)
            {
                if(decimalSeparator==c)
                {
				    // Replace the decimal separator with the invariant
                    // decimal separator used for parsing
				    temp.Append(NumberFormatInfo.InvariantInfo.NumberDecimalSeparator);
			    }
                else if(char.IsLetterOrDigit(c) || '-'==c || '+'==c)
                {
                    temp.Append(c);
                }
            }

            // Invariant parsing makes the result independent of the machine's culture.
            double result = double.Parse(temp.ToString(),NumberFormatInfo.InvariantInfo);
            return(isNegative?(-result):result);
        }
        catch
        {
            // Nothing to do just fall through to our exception.
        }

        throw(new ApplicationException(s_localizer.Format("aaCSVParser_ErrorParsingValue", source)));
    }

    /// <summary>
    /// Any failure, including a missing or locked file, is reported as one ApplicationException
    /// naming the file.
    /// </summary>
    public static IList ReadFile(string fileName)
    {
        try
        {
            // Use a streamreader to read the contents of the CSV file.
            using(StreamReader reader = new StreamReader(fileName))
            {
                // Delegate the heavy lifting to ReadStream.
                return(ReadStream(reader));
            }
        }
        catch
        {
            // Nothing to do just fall through to our exception.
        }

        throw(new ApplicationException(s_localizer.Format("aaCSVParser_ErrorReadingFile", fileName)));
    }

    public static IList ReadSource(string source)
    {
        // Optimize the FILE case by leveraging the special file support.
        if (File.Exists(source))
        {
            return(ReadFile(source));
        }
    
        try
        {
            // Delegate the heavy lifting to our stream worker;
            WebRequest request = WebRequest.Create(source);
            WebResponse response = request.GetResponse();
            using(StreamReader webStreamReader = new StreamReader(response.GetResponseStream()))
            {
                return(ReadStream(webStreamReader));
            }
        }
        catch
        {
           // Nothing to do just fall through to our exception.
        }

        // Any failure in creating the request, receiving the response or reading it gives this
        // exception.
        throw(new ApplicationException(s_localizer.Format("aaCSVParser_ErrorReadingURL", source)));
    }

	public static IList ReadStream(StreamReader reader)
	{
        if (reader == null)
        {
            throw(new ArgumentNullException("reader"));
        }

        // Lines that are empty or only whitespace are skipped, but kept lines are stored
        // untrimmed. The reader is closed before returning.
        IList lines = new ArrayList();

        for(String s=reader.ReadLine(); s!=null; s=reader.ReadLine())
        {
		    if(s.Trim().Length > 0)
            {
				lines.Add(s);
            }
	    }

        // Close the reader.
	    reader.Close();

        return(lines);
    }

    public static void RemoveHeaderRow(IList list, char listSeparator)
    {
        if (list == null)
        {
            throw(new ArgumentNullException("list"));
        }

        // An empty list is left as it is.
        if(list.Count<=0)
        {
            return;
        }

        // CSV header rows will always begin with a character so we can simply parse the
        // first token to see if it is a character when there is a huge space @ the 
        // begining due to an improperly exported file we simply remove the offending 
        // item and return, otherwise we are done.
        string s = (string)list[0];
        // Only the first row is tested. It is dropped if any field is empty or starts with a
        // letter. "Time,Value" is removed and "0:01,5" is kept.
        foreach(string ss in s.Split(new char[]{listSeparator}))
        {
            // An empty or null string is an obvious result of the huge space header bug:).
            if(0 == ss.Length || char.IsLetter(ss[0]))
            {
                // At most one row is removed per call.
                list.RemoveAt(0); // Sacrifice the offending row, insert it yourself;)
                return;
            }
        }
    }


    /// <summary>
    /// Reverses the quoting ConvertToArray reads. The value a"b becomes "a""b".
    /// </summary>
    public static string WrapInDoubleQuotes(string source)
    {
        if (source == null)
        {
            throw(new ArgumentNullException("source"));
        }

        // When we find an embedded double quote replace it with a double quote pair and wrap the 
        // entire statment in double quotes.
        return(s_doubleQuoteAsString+source.Replace(s_doubleQuoteAsString,s_doubleQuotePair)+s_doubleQuoteAsString); 
    }

	#endregion
}
}
