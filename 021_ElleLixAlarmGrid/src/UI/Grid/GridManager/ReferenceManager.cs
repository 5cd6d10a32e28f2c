using Constants = ElleLix.AlarmGrid.Common.Constants;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// This class is for SLManager reference string 
    /// </summary>
    public class ReferenceManager
    {
        /// <summary>
        /// Check if the string contains a reference wrapped with "<>"
        /// </summary>
        /// <param name="singleStr"></param>
        /// <returns></returns>
        static public bool IsStringContainRef(string singleStr)
        {
            // Only the first "<" and the first ">" are compared. For "a>b<c>", end (1) is less
            // than start (3), so this returns false. A null argument throws.
            int start = singleStr.IndexOf("<");
            int end = singleStr.IndexOf(">");
            if (start >= 0 && end > start)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if a string must be Ref , if a string is a ref , return the string which wraped with "<>"
        /// </summary>
        /// <param name="singleStr"></param>
        /// <returns></returns>
        static public string GetRefString(string singleStr)
        {
            string result = string.Empty;
            int start, end;
            string str = singleStr.ToLower();
            foreach (Constants.RelativeReferenceString refStr in Enum.GetValues(typeof(Constants.RelativeReferenceString)))
            {
                // Matches "<name." for each RelativeReferenceString value, in enum order, and
                // stops at the first hit.
                start = str.IndexOf("<" + refStr.ToString().ToLower() + ".");
                // When there is no match, start is -1, so the search begins at 0. The start >= 0
                // check then rejects the result.
                end = str.IndexOf(">", start + 1);
                if (start >= 0 && end > start)
                {
                    // Returns the text between the brackets. For "x <me.tag> y" it returns
                    // "me.tag".
                    result = singleStr.Substring(start+1, (end - start-1));
                    break;
                }
            }            
            return result;
        }

        /// <summary>
        /// Replace the singleStr with Ref , if the expression in the singleString 
        /// </summary>
        /// <param name="singlestr"></param>
        /// <param name="expression"></param>
        /// <returns></returns>
        static public string ReplaceSingleRefString(string singlestr, ExpressionData expression)
        {
            string document = singlestr.ToLower();
            string refString = GetRefString(document);
            string expS = expression.Expression.ExpressionString.Trim().ToLower();

            if (expS == refString)
            {
                // The reference is matched without regard to case; the text around it keeps its
                // case.
                return Regex.Replace(singlestr, Regex.Escape("<" + expS + ">"), m => expression.Value, RegexOptions.IgnoreCase);
            }
            return singlestr;
        }

        /// <summary>
        /// Replace a string which contain ref , if its' wraped by "<>" 
        /// </summary>
        /// <param name="singlestr"></param>
        /// <param name="expressDataList"></param>
        /// <returns></returns>
        static public string ReplaceRefString(string singlestr, 
                                              List<ExpressionData> expressDataList)
        {
            string document = singlestr.ToLower();
            string refString = GetRefString(document);

            foreach (ExpressionData expression in expressDataList)
            {
                string expS = expression.Expression.ExpressionString.Trim().ToLower();
                if (expS == refString)
                {
                    // Only the first matching expression is applied; the text around it keeps its case.
                    return Regex.Replace(singlestr, Regex.Escape("<" + expS + ">"), m => expression.Value, RegexOptions.IgnoreCase);
                }
            }
            return singlestr ;
        }
    }
}
