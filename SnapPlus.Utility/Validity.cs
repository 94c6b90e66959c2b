/*
 * Static checks that turn user-entered text into a pass/fail result plus a message for display.
 * isInRange parses a number and tests it against integer bounds with an exclusive maximum and an
 * inclusive or exclusive minimum. isValidDate rewrites accepted dates as year-month-day text.
 * isValidName screens characters and then defers to isValidSourceName, which also refuses names
 * that parse as dates. getValidGuid swaps reserved Guid values for fresh ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Office.Interop.Excel;

namespace SnapPlus.Utility
{
    public static class Validity
    {
        /// <summary>
        /// Returns true when valStr parses and lies in range. errMsg is set to "" first and stays
        /// empty on success. isDouble chooses whether the raw double or its rounded int is tested,
        /// and leMin makes minVal inclusive when true or exclusive when false.
        /// </summary>
        public static bool isInRange(bool isDouble, bool leMin, string valStr, int minVal, int maxVal,
                        string headerText, string units, out string errMsg)
        {
            bool result = true;
            errMsg = "";
            

            string minValUnits = minVal.ToString() + units;
            string maxValUnits = maxVal.ToString() + units;

            int AsInt = int.MinValue;
            double AsDouble = double.MinValue;

            // Parsing follows the current culture, so the accepted decimal and group separators
            // depend on the machine's settings.
            if(!double.TryParse(valStr, out AsDouble))
            {
                if(leMin)
                    errMsg = headerText + " invalid entry. Enter value " + minVal.ToString() + " to " + maxValUnits;
                else
                    errMsg = headerText + " invalid entry. Enter value >" + minVal.ToString() + " to " + maxValUnits;
                result = false;
            }
            else
            {
                try
                {
                    // Rounds half away from zero, so 2.5 becomes 3 and -2.5 becomes -3; only the
                    // integer branch uses this value.
                    AsInt = (int)Math.Round(AsDouble, 0, MidpointRounding.AwayFromZero);
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    if (leMin)
                        errMsg = headerText + " invalid entry. Enter value " + minVal.ToString() + " to " + maxValUnits;
                    else
                        errMsg = headerText + " invalid entry. Enter value >" + minVal.ToString() + " to " + maxValUnits;
                    result = false;
                }
            }
            if (result)
            {
                if (isDouble)
                {
                    // With minVal 0, maxVal 10 and leMin false, "0" fails as not > 0, "0.5"
                    // passes, and "10" fails as not < 10.
                    double dNum = AsDouble;

                    if (dNum >= maxVal)
                    {
                        errMsg = headerText + " out of range. Enter value < " + maxValUnits;
                        result = false;
                    }
                    else if (leMin && dNum < minVal)
                    {
                        errMsg = headerText + " out of range. Enter value >= " + minValUnits;
                        result = false;
                    }
                    else if (!leMin && dNum <= minVal)
                    {
                        errMsg = headerText + " out of range. Enter value > " + minValUnits;
                        result = false;
                    }
                }
                else
                {
                    // The rounded value is tested, so with minVal 1, maxVal 10 and leMin true,
                    // "0.6" rounds to 1 and passes while "9.5" rounds to 10 and fails.
                    int iNum = AsInt;

                    if (iNum >= maxVal)
                    {
                        errMsg = headerText + " out of range. Enter value < " + maxValUnits;
                        result = false;
                    }
                    else
                    {
                        if (leMin && iNum < minVal)
                        {
                            errMsg = headerText + " out of range. Enter value >= " + minValUnits;
                            result = false;
                        }
                        else if (!leMin && iNum <= minVal)
                        {
                            errMsg = headerText + " out of range. Enter value > " + minValUnits;
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// On success, retStr holds the date as yyyy-MM-dd; on failure it keeps val unchanged. The
        /// current-culture parse runs first, so its month/day order wins, and the exact en-US
        /// formats are tried only when it fails.
        /// </summary>
        public static bool isValidDate(string val, out string retStr)
        {
            bool retVal = false;
            
            string[] dateformats = { "M/d/yyyy", "MM/dd/yyyy" };
            retStr = val;

            DateTime dt = new DateTime();

            if (DateTime.TryParse(val, out dt))
            {
                retStr = dt.ToString("yyyy-MM-dd");
                retVal = true;
            }
            else if (DateTime.TryParseExact(val, dateformats, new CultureInfo("en-US"), DateTimeStyles.None, out dt))
            {
                retStr = dt.ToString("yyyy-MM-dd");
                retVal = true;
            }
            else
                retVal = false;

            return retVal;
        }

        /// <summary>
        /// Reports every disallowed character first, then applies the split test, then the
        /// source-name rules, leaving the failing step's message in retStr.
        /// </summary>
        public static bool isValidName(string theName, out string retStr)
        {
            List<string> invalidChars = new List<string>();

            foreach(char invalidChar in Validity.InvalidSourceNameChars)
            {
                invalidChars.Add(invalidChar.ToString());
            }
            bool result = true;
            retStr = "";
            for (int i = 0; i < theName.Length; i++)
            {
                string aChar = theName[i].ToString();
                char theChar = theName[i];

                // A character fails if it is listed in InvalidSourceNameChars or lies outside
                // printable ASCII 32–126, so tabs and accented letters fail too.
                if ((invalidChars.IndexOf(aChar) > -1) || theChar < (char)32 || theChar >= (char)127)
                {
                    // Each bad character is appended after a space, so "a|b" ends as "contains
                    // invalid characters ( | )".
                    retStr = retStr + " " + aChar;
                    result = false;
                }
            }
            if (!result)
            {
                retStr = "contains invalid characters (" + retStr + " )";
                return result;
            }
            // The split yields more than one piece only when some InvalidNameChars character is
            // present.
            string[] sub = theName.Split(Validity.InvalidNameChars);

            if (string.IsNullOrEmpty(theName))
                retStr = "The name is null or empty.";
            else if(sub.Length > 1)
            {
                retStr = "The name contains invalid characters.";
                result = false;
            }
            else if(!isValidSourceName(theName, out retStr))
                result = false;
            return result;
        }

        /// <summary>
        /// Refuses names with control or non-ASCII characters or any InvalidSourceNameChars
        /// character, then names that parse exactly as full or month-day dates.
        /// </summary>
        public static bool isValidSourceName(string theName, out string retStr)
        {
            bool result = true;
            retStr = "";
            for (int i = 0; i < theName.Length; i++)
            {
                string aChar = theName[i].ToString();
                char theChar = theName[i];

                if (theChar < (char)32 || theChar >= (char)127)
                {
                    retStr = retStr + " " + aChar;
                    result = false;
                }
            }
            string[] sub = theName.Split(Validity.InvalidSourceNameChars);
            if(!result || sub.Length > 1 )
            {
                retStr = "The name contains invalid characters. " + retStr;
                result = false;
            }
            else
            {
                DateTime thisDateTime;
                // Exact matches only: the whole name must be a two-digit month, a two-digit day
                // and a four-digit year in one of these orders.
                if (DateTime.TryParseExact(theName, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "MM-dd-yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime))
                {
                    retStr = "The name is in date/time format which is not valid.";
                    result = false;
                }
                // Day-month order is tried too, so "13-05" is refused even though 13 is not a
                // month.
                if (DateTime.TryParseExact(theName, "MM/dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "dd/MM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime) ||
                    DateTime.TryParseExact(theName, "dd-MM", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out thisDateTime))
                {
                    retStr = "The name may be in date/time format which may cause problems.";
                    result = false;
                }
            }
            return result;
            }

        /// <summary>
        /// Returns objGuid unchanged unless it is Guid.Empty or one of the two Const values, in
        /// which case new Guids are drawn until one matches none of them.
        /// </summary>
        public static Guid getValidGuid(Guid objGuid)
        {
            while (objGuid.Equals(Guid.Empty) || objGuid.Equals(Const.GROUPID_ALL_FIELDS) ||
                objGuid.Equals(Const.SUBFARMID_ALL_FIELDS))
                objGuid = Guid.NewGuid();
            return objGuid;
        }

        /// <summary>
        /// Rejected anywhere in a name by both name checks.
        /// </summary>
        public static char[] InvalidSourceNameChars = new char[] {'|', '\'', '"', ',', ';', '/', '\\', '<', '>', '`', '~', '!', '?', ':', '$', '#', '%', '&', '+', '*', '^', '=', '@'};
        /// <summary>
        /// isValidName splits on these, so any one present fails the name.
        /// </summary>
        public static char[] InvalidNameChars = new char[] { ',', '\t', ';', '"', '\'' };
    }
}
