/*
 * General-purpose helpers for a WinForms program, reached through one shared instance. They cover
 * several areas: checking field names and logging them, comparing version strings, placing dialogs
 * on the monitors, building paths and quoted text, making zero-padded sort keys, reading
 * yield-goal and range strings, mapping dates to season codes and crop years, labelling fertilizer
 * products with their nutrient numbers, making random passwords, and ordering strings the way
 * people read numbers. Season code numbers 0 to 3 index Lists.Data.SeasonStr, and getSeason,
 * getSeasonCode and getCropYear build on one another. Many methods log a failure through
 * Log.WriteEntry and hand back a fallback value instead of throwing, so callers must check the
 * returned value.
 */
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using SnapPlus.Utility;

namespace SnapPlus.Utility
{
    /// <summary>
    /// Every helper is an instance member reached through Data. The class's only per-instance state
    /// is the random generator, so every caller shares it.
    /// </summary>
    public class Parsers : AbstractSnapPlus
    {
        private const string exceptionHeader = "Parsers exception: ";
        /// <summary>
        /// Prefix for the source argument of log entries written by this class.
        /// GetTotalMemoryInBytes declares a local of the same name that hides it.
        /// </summary>
        private const string className = "Parsers: ";

        /// <summary>
        /// Created once when the type is initialized. With the private constructor below, this is
        /// the only Parsers object, and Data returns it.
        /// </summary>
        private static readonly Parsers instance = new Parsers();
        /// <summary>
        /// Feeds NextRandomDouble, and through it RandomNumber, RandomString and GetPassword. One
        /// generator serves all callers of the singleton.
        /// </summary>
        private RandomNumberGenerator random = RandomNumberGenerator.Create();

        private Parsers()
        {
        }

        public static Parsers Data
        {
            get { return instance; }
        }

        /// <summary>
        /// Counts the names that Validity.isValidName rejects and returns that count, so 0 means
        /// every name passed. When any name is rejected, it writes one warning that lists those
        /// names, three to a line, followed by the distinct invalid characters the validator
        /// reported.
        /// </summary>
        public int VerifyFieldNames(string Prefix, List<string> theNames)
        {
            int invalidNames = 0;

            string theList = "";
            string theCharacters = "";

            try
            {
                int perLine = 3;

                foreach (string item in theNames)
                {
                    // check for valid field names
                    string whichInvalidField = "";

                    // The validator explains the failure through whichInvalidField. Only the
                    // characters named inside that message are kept below.
                    if (!Validity.isValidName(item, out whichInvalidField))
                    {
                        invalidNames++;

                        // Strips the validator's wording so only the characters are left: a
                        // message "contains invalid characters (# $)" becomes "# $".
                        whichInvalidField = whichInvalidField.Replace("contains invalid characters (", "");
                        whichInvalidField = whichInvalidField.TrimEnd(new char[] { ')' });
                        whichInvalidField = whichInvalidField.Trim();
                        // A character group is recorded once, tested by substring, so bad
                        // characters shared by several names show up only once in the message.
                        if (!theCharacters.Contains(whichInvalidField)) theCharacters = theCharacters + whichInvalidField + " ";

                        whichInvalidField = "'" + item + "', ";

                        // With perLine at 3, the 1st, 4th, 7th… names open a line with four spaces
                        // and the 3rd, 6th… close it with a line break. Three bad names therefore
                        // come out as "    'a', 'b', 'c', " plus a line break.
                        if (invalidNames % perLine == 1)
                            theList = theList + "    " + whichInvalidField;
                        else if (invalidNames % perLine == 0)
                            theList = theList + whichInvalidField + "\r\n";
                        else
                            theList += whichInvalidField;
                    }
                }

                if (invalidNames > 0)
                {
                    // A custom prefix is singularised only if it contains the exact text "NAMES".
                    // Any other prefix stays as given.
                    if (string.IsNullOrWhiteSpace(Prefix)) Prefix = "INVALID FIELD NAMES: ";
                    if (invalidNames == 1) Prefix = Prefix.Replace("NAMES", "NAME");
                    Prefix += "\r\n";

                    theCharacters = theCharacters.Trim();
                    // Singular or plural depends on the length of the collected text, so one
                    // character such as "#" reads "character" and "# $" reads "characters".
                    if (theCharacters.Length > 1)
                        theCharacters = "\r\n\r\ninvalid characters used: " + theCharacters.Trim(); // get rid of trailing space
                    else
                        theCharacters = "\r\n\r\ninvalid character used: " + theCharacters.Trim(); // get rid of trailing space

                    // Trim removes the final space and TrimEnd the final comma, so the list "'a',
                    // 'b', " ends as "'a', 'b'".
                    theList = theList.Trim();
                    theList = theList.TrimEnd(new char[] {','});

                    // One warning covers all invalid names. Nothing is logged when every name is
                    // valid.
                    Log.WriteEntry(Prefix + theList + theCharacters, className + "VerifyFieldNames()", Log.Warning);
                }
            }
            catch (Exception ex)
            {
                // A failure part way through still returns the number of invalid names counted
                // before it.
                Log.WriteEntry(ex.Message, "VerifyFieldNames()", Log.Error);
            }
            return invalidNames;
        }

        /// <summary>
        /// Returns true when priorVersion is lower than thisVersion. It compares the major number
        /// first and the minor number only on a tie, and ignores any later parts. "2.9" against
        /// "2.10" gives true because the minor numbers compare as integers, 9 &lt; 10. A null
        /// argument throws on Split.
        /// </summary>
        public bool isPriorVersion(string thisVersion, string priorVersion)
        {
            bool status = false;

            string[] thisArray = thisVersion.Split(new char[] {'.'});
            string[] priorArray = priorVersion.Split(new char[] {'.'});

            // A version without a dot, such as "3", on either side always yields false.
            if (thisArray.Length > 1 && priorArray.Length > 1)
            {
                int nowValue = 0;
                int priorValue = 0;

                int localInt = 0;

                // A part that is not an integer leaves its value at 0, so "x.5" compares as major
                // 0, minor 5.
                if (int.TryParse(thisArray[0], out localInt))
                    nowValue = localInt;

                if (int.TryParse(priorArray[0], out localInt ))
                    priorValue = localInt;

                status = (priorValue < nowValue);

                // The minor compare runs only when the major numbers are equal.
                if (!status && priorValue == nowValue)
                {
                    int nowValue2 = 0;
                    int priorValue2 = 0;

                    if (int.TryParse(thisArray[1], out localInt))
                        nowValue2 = localInt;

                    if (int.TryParse(priorArray[1], out localInt))
                        priorValue2 = localInt;

                    status = (priorValue2 < nowValue2);
                }
            }

            return status;
        }

        /// <summary>
        /// Returns the largest width and writes the largest height found across all monitors' full
        /// bounds. The two maxima are taken separately and may come from different monitors.
        /// </summary>
        public int getScreenDimensions(out int height)
        {
            // Not to be confused with Screen.PrimaryScreen.WorkingArea
            //    this WorkingArea excludes the Taskbar

            int width = 0;
            height = 0;

            // For monitors of 1920 by 1080 and 1280 by 1440 pixels, the result is width 1920 with
            // height 1440.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                int thisW = Math.Abs(Screen.AllScreens[i].Bounds.Right - Screen.AllScreens[i].Bounds.Left);
                int thisH = Math.Abs(Screen.AllScreens[i].Bounds.Top - Screen.AllScreens[i].Bounds.Bottom);

                width = Math.Max(width, thisW);
                height = Math.Max(height, thisH);
            }

            return width;
        }

        /// <summary>
        /// Adjusts a proposed left edge for a dialog of the given width. It finds the first screen
        /// in Screen.AllScreens whose horizontal span contains Left. If less than half the dialog
        /// would fit before that screen's right edge, it shifts the dialog left by half its width.
        /// A Left outside every screen is pulled back to the last or first screen.
        /// </summary>
        public int getDialogLeftOnScreen(int Left, int Width)
        {
            int width2 = Width / 2;
            int whichScreen = 0;

            int founded = -1;

            foreach (Screen aScreen in Screen.AllScreens)
            {
                // Only the horizontal span is tested. The vertical position plays no part.
                if ((aScreen.Bounds.Left <= Left) && (aScreen.Bounds.Right > Left))
                {
                    founded = whichScreen;

                    // form would be cut off to the right
                    if ((aScreen.Bounds.Right - Left) < width2)
                    {
                        // Screen from 0 to 1920, Left 1800, Width 400: half the width is 200, only
                        // 120 pixels remain, so Left becomes 1600.
                        Left -= width2;
                    }
                    break;
                }
                whichScreen++;
            }

            // A Left found on some screen is returned here, shifted or not.
            if (founded >= 0)
                return Left;

            // move to the right
            whichScreen--;
            // The loop ran to the end without a match, so whichScreen equals the number of screens
            // and, after the decrement, indexes the last entry of Screen.AllScreens.
            if (Left > Screen.AllScreens[whichScreen].Bounds.Right)
            {
                Left = Screen.AllScreens[whichScreen].Bounds.Right - width2;
            }
            // move to the left
            else if (Left < Screen.AllScreens[0].Bounds.Left)
            {
                // Left lies before the first screen's left edge, so the dialog is aligned to that
                // edge. A Left that falls in a gap between screens matches neither branch and is
                // returned unchanged.
                Left = Screen.AllScreens[0].Bounds.Left;
            }

            return Left;
        }

        /// <summary>
        /// Normalises the caller's string in place to "" when it is null or blank, or trims it
        /// otherwise. Returns true when the result is empty.
        /// </summary>
        public bool TrimIt(ref string theValue)
        {
            if (string.IsNullOrWhiteSpace(theValue)) theValue = "";
            else theValue = theValue.Trim();
            return (string.IsNullOrWhiteSpace(theValue));
        }

        /// <summary>
        /// Removes one trailing backslash only, so a path ending in two keeps one. A null path
        /// throws.
        /// </summary>
        public string RemoveTrailingBackSlash(string myPath)
        {
            if (myPath.EndsWith(@"\"))
                myPath = myPath.Substring(0, myPath.Length - 1);
            return myPath;
        }

        /// <summary>
        /// Appends a backslash unless one is already there, so repeated calls add at most one.
        /// </summary>
        public string AddTrailingBackSlash(string myPath)
        {
            if (!myPath.EndsWith(@"\"))
                myPath += @"\";
            return myPath;
        }

        /// <summary>
        /// The result always ends in exactly one backslash: "C:\data\" with "sub\" gives
        /// "C:\data\sub\".
        /// </summary>
        public string AddFolderToPath(string myPath, string folder)
        {
            folder = RemoveTrailingBackSlash(folder);
            myPath = RemoveTrailingBackSlash(myPath) + @"\" + folder + @"\";
            return myPath;
        }

        /// <summary>
        /// Existing quotes are stripped first, so "'abc'" becomes "\"abc\"" rather than gaining a
        /// second layer.
        /// </summary>
        public string QuotedStr(string s)
        {
            s = TrimQuotes(s);

            return ("\"" + s + "\"");
        }

        /// <summary>
        /// Single-quote counterpart of QuotedStr; the name differs only in case.
        /// </summary>
        public string quotedStr(string s)
        {
            s = TrimQuotes(s);
            return ("'" + s + "'");
        }

        /// <summary>
        /// Trims whitespace, then every leading and trailing double quote, then every leading and
        /// trailing single quote. Because of that order, "'\"x\"'" keeps its inner double quotes.
        /// An empty string returns "", and null throws on Length.
        /// </summary>
        public string TrimQuotes(string s)
        {
            string s1 = "";
            if (s.Length > 0)
            {
                s1 = s.Trim();
                s1 = s1.Trim(new char[] { '"' });
                s1 = s1.Trim(new char[] { '\'' });
            }
            return s1;
        }

        /// <summary>
        /// Accepts five digits or five digits, a hyphen and four digits, after trimming. Blank
        /// input counts as valid. A null argument throws on Trim.
        /// </summary>
        public bool IsValidZipCode(string zipcode)
        {
            bool result = true;
            zipcode = zipcode.Trim();
            if (string.IsNullOrWhiteSpace(zipcode)) return result;

            // Both alternatives are anchored, so "12345-67" and "123456" fail.
            Regex regex = new Regex("(^[0-9]{5}$)|(^[0-9]{5}-[0-9]{4}$)");
            result = regex.IsMatch(zipcode);

            return result;
        }

        /// <summary>
        /// Tries to turn name into a zero-padded key that is padTotal characters long. On success
        /// it rewrites name and returns true. If name is neither one integer nor two integers
        /// joined by one of the separators below, it returns false and leaves name unchanged.
        /// </summary>
        private bool padIntegerParts(int padLeft, int padRight, int padTotal, ref string name)
        {
            // Separators are tried in this order, and the first one that splits name into exactly
            // two integers wins.
            List<char> number_seperators = new List<char>(new char[] { ' ', '-', ',', '_', '.', '+', '&', '/', ':', '|', '!', '@', '#' });

            // potential invalid padding results
            try
            {
                int num = 0;
                // A whole integer is left-padded to padLeft digits and then right-padded to
                // padTotal: "42" with 5 and 32 gives "00042" followed by 27 zeros.
                if (int.TryParse(name, out num))
                {
                    name = num.ToString().PadLeft(padLeft, '0');
                    name = name.ToString().PadRight(padTotal, '0');
                    return true;
                }

                int num1, num2;
                foreach (char c in number_seperators)
                {
                    string[] numbers = name.Split(new char[] { c });
                    if (numbers.Length.Equals(2) && int.TryParse(numbers[0], out num1) && int.TryParse(numbers[1], out num2))
                    {
                        // After '.', the second number is right-padded like a fraction, so "3.5"
                        // gives "00003.500". After any other separator, both sides are
                        // left-padded, so "12-7" gives "00012-00007". Either form is then filled
                        // to padTotal with zeros.
                        if (c != '.') name = num1.ToString().PadLeft(padLeft, '0') + c.ToString() + num2.ToString().PadLeft(padLeft, '0');
                        else name = num1.ToString().PadLeft(padLeft, '0') + c.ToString() + num2.ToString().PadRight(padRight, '0');

                        name = name.ToString().PadRight(padTotal, '0');
                        return true;
                    }
                }
            }
            catch (Exception ex2)
            {
                Log.WriteEntry(ex2.Message, className + "padIntegerParts()", Log.Error);
            }

            // Reached when no separator produced two integers or padding failed. The caller then
            // builds the key itself.
            return false;
        }

        /// <summary>
        /// Builds an uppercase key, at least 32 characters long, in which runs of digits sort in
        /// numeric order as plain text. padIntegerParts handles one number or a pair of numbers.
        /// Otherwise each digit run is left-padded to five digits, except a run that directly
        /// follows a number ending in '.', which is right-padded to three as a fraction.
        /// </summary>
        public string GetAlphaNumericString(string name)
        {
            string outputString = "";
            int padLeft = 5;
            int padRight = 3;
            int padTotal = 32;

            // Names such as "42" or "3.5" are finished here with the same padding widths.
            if (padIntegerParts(padLeft, padRight, padTotal, ref name))
                return name;

            try
            {
                // Set only when the character that ends a digit run is '.', so the next run is
                // treated as decimals.
                bool endDecimal = false;

                string numbers = "";
                for (int i = 0; i < name.Length; i++)
                {
                    var c = name[i];

                    if (char.IsDigit(c))
                    {
                        numbers += c.ToString();
                    }
                    else
                    {
                        if (numbers.Length > 0)
                        {
                            if (endDecimal)
                            {
                                outputString += numbers.ToString().PadRight(padRight, '0');
                                endDecimal = false;
                            }
                            else
                            {
                                outputString += numbers.ToString().PadLeft(padLeft, '0');
                                // "1.25x" becomes "00001." here. The "25" run then sees endDecimal
                                // and becomes "250", giving "00001.250X" plus zeros.
                                endDecimal = (c == '.');
                            }
                        }
                        // Non-digit characters are copied unchanged, so only digit runs are
                        // padded: "Field 2b" becomes "FIELD 00002B" followed by 20 zeros.
                        outputString += c.ToString();
                        numbers = "";
                    }
                }
                // A digit run at the end of name has no closing character and is flushed here with
                // the same rule.
                if (numbers.Length > 0)
                {
                    if (endDecimal)
                        outputString += numbers.ToString().PadRight(padRight, '0');
                    else
                        outputString += numbers.ToString().PadLeft(padLeft, '0');
                }

                // PadRight never shortens, so a key longer than 32 characters keeps its full
                // length.
                outputString = outputString.ToString().PadRight(padTotal, '0'); 
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "GetAlphaNumericString()", Log.Error);
                // On failure the unpadded name is used, still uppercased below.
                outputString = name;
            }

            return outputString.ToUpper();
        }

        /// <summary>
        /// Turns a range label into one number. A label containing "Missing" gives -1. A single
        /// value, typically after "More than", is multiplied by 1.25. Two values are averaged.
        /// Results are rounded to one decimal, halves away from zero.
        /// </summary>
        public double GetMidpointValue(string theValue, string seperator)
        {
            // -1 is returned for a missing field, a part that is not a number, or a label with
            // three or more parts.
            double Midpoint = -1; // Invalid Midpoint

            if(theValue.Contains("Missing"))
                return Midpoint; // cannot compute a valid value for a missing field

            // seperator is mapped to a comma before splitting, so a comma already in the label
            // also splits it.
            string[] myArray = theValue.Replace("More than", "").Replace(seperator, ",").Split(new char[] { ',' });

            if (myArray.Length.Equals(1))
            {
                double result1;
                if (!double.TryParse(myArray[0], out result1))
                    return Midpoint;

                // "More than 40" becomes " 40", which parses as 40 and gives 50.0.
                Midpoint = Math.Round((result1 * 1.25), 1, MidpointRounding.AwayFromZero);
            }
            else if (myArray.Length.Equals(2))
            {
                double value1, value2;
                double result1;
                
                if (!double.TryParse(myArray[0], out result1))
                    return Midpoint;
                else
                    value1 = result1;

                if (!double.TryParse(myArray[1], out result1))
                    return Midpoint;
                else
                    value2 = result1;

                // "10-25" with seperator "-" gives (10 + 25) / 2 = 17.5.
                Midpoint = Math.Round(((value1 + value2) / 2), 1, MidpointRounding.AwayFromZero);
            }

            return Midpoint;
        }

        /// <summary>
        /// Reads the crop-th entry of a yield goal such as "150-180/4", counting crops from 1. A
        /// single value sets low, high and midpoint alike. A range sets low and high and their
        /// unrounded average. Returns true only if every needed number parsed.
        /// </summary>
        public bool GetYieldValues(string YieldGoal, int crop, out double midpoint, out double low, out double high)
        {
            bool rv = false;
            midpoint = -1;
            low = -1;
            high = -1;

            string[] crops = YieldGoal.Split(new char[] { '/' });
            // A crop number beyond the last '/' part returns false with all outputs still -1.
            if (crops.Length < crop)
                return rv;

            string theCrop = crops[crop - 1];

            // Only the first two '-' parts are read, so "1-2-3" uses 1 and 2.
            string[] yields = crops[crop - 1].Split(new char[] { '-' });

            // common occurrance for crop 2
            if (yields.Length.Equals(1))
            {
                // For "150-180/4" and crop 2, midpoint, low and high are all 4.
                if (double.TryParse(yields[0], out midpoint))
                {
                    low = midpoint;
                    high = midpoint;
                    rv = true;
                }
            }
            else
            {
                // A failed double.TryParse writes 0 to its out argument, so after a false return
                // low or high may be 0 rather than -1.
                if (double.TryParse(yields[0], out low))
                {
                    if (double.TryParse(yields[1], out high))
                    {
                        // "150-180" gives midpoint 165.
                        midpoint = (low + high) / 2;
                        rv = true;
                    }
                }
            }

            return rv;
        }

        /// <summary>
        /// Combines the farm Guid and a timestamp with milliseconds into one identifier. Returns ""
        /// if formatting fails.
        /// </summary>
        public string GetSnapMapFarmID(Guid farmID, DateTime time)
        {
            string rv = "";

            try
            {
                // The custom format uses '-' and '_' literals, avoiding ':' and '/', which custom
                // formats replace with culture separators and which are not allowed in file names.
                rv = farmID.ToString() + "_" + time.ToString("yyyy-MM-dd_HH_mm_ss_fff");
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "GetSnapMapFarmID()", Log.Error);
            }
            
            return rv;
        }

        /// <summary>
        /// Returns, as one-character strings, the characters Windows rejects in file names and in
        /// paths, leaving out control characters. File-name characters come first, followed by any
        /// path characters not already listed.
        /// </summary>
        public List<string> getInvalidCharacters()
        {
            List<string> invalidChars = new List<string>();

            char[] invalidFileChars = Path.GetInvalidFileNameChars();
            foreach (char c in invalidFileChars)
            {
                // Codes below 32 are control characters, so only printable ones reach the list.
                if (c < 32) continue;  // skip white space

                string x = Convert.ToString(c);
                invalidChars.Add(x);
            }

            invalidFileChars = Path.GetInvalidPathChars();
            foreach (char c in invalidFileChars)
            {
                if (c < 32) continue;  // skip white space

                string x = Convert.ToString(c);
                // Only this second pass checks for duplicates, since the two arrays overlap.
                if (!invalidChars.Contains(x))
                    invalidChars.Add(x);
            }

            return invalidChars;
        }

        public string getUsername()
        {
            return WindowsIdentity.GetCurrent().Name.ToString();
        }

        public string getUserHome()
        {
            // Reads the USERPROFILE environment variable. The result is null if it is not set.
            return Environment.GetEnvironmentVariable("USERPROFILE");
        }

        /// <summary>
        /// Returns the horizontal DPI of the screen, read through a Graphics built on the desktop
        /// window (handle zero). The using block releases the Graphics.
        /// </summary>
        public double getDPI()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                float dpiX = g.DpiX;
                float dpiY = g.DpiY;
                return dpiX;
            }
        }

        /// <summary>
        /// On screens above 100 DPI, switches the form to DPI scaling at 96 and enlarges its font,
        /// then reports 96. Otherwise it leaves the form alone and returns the measured DPI.
        /// </summary>
        public double setDPI(Form parent)
        {
            double currentDPI = this.getDPI();

            // 96 is the 100% setting, so 120 at 125% scaling qualifies and 96 does not.
            if (currentDPI > 100)
            {

                // This is the only configuration of the AutoScale properties which is supported.
                parent.AutoScaleDimensions = new SizeF(96F, 96F);
                parent.AutoScaleMode = AutoScaleMode.Dpi;

                // It is necessary to scale the forms font manually because we changed the AutoScale properties to not use the fonts size.
                parent.Font = new Font(parent.Font.FontFamily, parent.Font.SizeInPoints * 175F / 96F);

                // The font grows by 175/96, about 1.82, whatever the actual DPI: a 9 pt font
                // becomes about 16.4 pt. Each further call on the same form enlarges it again.
                currentDPI = 96;
            }

            return currentDPI;
        }

        // caller used solely for debugging
        public string GetTotalMemoryInBytes(string caller)
        {
            // Despite the method name, the result is text in whole gigabytes, such as
            // "Win32_PhysicalMemory: 8GB", or "<na>GB" when the WMI query fails. caller only
            // enters the log source.
            string className = "Parsers: GetTotalMemoryInBytes(" + caller + ")";

            string theMemory = "<na>GB";

            try
            {
                ManagementScope scope = new ManagementScope();
                // Win32_PhysicalMemory has one object per installed memory module, so the loop
                // adds up each module's Capacity in bytes.
                ObjectQuery query = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
                ManagementObjectSearcher search = new ManagementObjectSearcher(scope, query);

                ManagementObjectCollection moc = search.Get();
                Int64 memory = 0;
                Int64 value = 0;
                foreach (ManagementObject mo in moc)
                {
                    value = Convert.ToInt64(mo["Capacity"]);
                    memory += value;
                }
                // Integer division by 1073741824 truncates: two 4294967296-byte modules give 8,
                // and 12.5 GB in total reports 12.
                memory /= (1024 * 1024 * 1024);

                theMemory = "Win32_PhysicalMemory: " + memory.ToString() + "GB";
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and the "<na>GB" text is kept.
                Log.WriteEntry(ex.Message, className, Log.Warning);
            }

            return theMemory;
        }

        /// <summary>
        /// Returns a new list ordered by NumericComparer, so "file2" comes before "file10". If the
        /// comparer throws, the caller's own list object is returned instead.
        /// </summary>
        public List<string> SortNumericList(List<string> theList)
        {
            List<string> returnList = new List<string>();

            // Added try/catch since we don't actually care if this method fails - -we'll just return theList
            // There could be combinations of strings and numerics which would fail

            bool sortedOkay = true;

            try
            {
                // Sorts the caller's list in place, so the caller sees the alphabetical order even
                // when the numeric sort succeeds.
                theList.Sort(); // alphetical

                string[] sortableArray = new string[theList.Count];

                for (int i = 0; i < theList.Count; i++)
                    sortableArray[i] = theList[i];

                // NumericComparer works on object arrays through the non-generic IComparer, hence
                // the copy into a string array.
                NumericComparer comparer = new NumericComparer();

                Array.Sort(sortableArray, comparer);

                for (int i = 0; i < sortableArray.Length; i++)
                    returnList.Add(sortableArray[i]);
            }
            catch(Exception ex)
            {
                sortedOkay = false;
                Log.WriteEntry(ex.Message + "\r\n\r\nNumericComparer Array.Sort() failed - return theList sorted by string", className + "SortNumericList()", Log.Warning);
            }

            if (!sortedOkay)
            {

                // The fallback is the same list object the caller passed, already in alphabetical
                // order. A null list throws inside the try and comes back as null.
                returnList = theList;
            }

            return returnList;
        }

        // lines must be passed in reverse order if intent is to sort in descending order
        public bool SaveToFile(string theFile, List<string> theList)
        {
            // Writes each string as one line, replacing any existing file. Returns false after
            // logging if the file cannot be opened or written.
            string sname = "SaveToFile";

            try
            {
                // StreamWriter with only a path overwrites the file and writes UTF-8. Disposing it
                // at the end of the using block flushes the lines.
                using (StreamWriter file = new StreamWriter(theFile))
                {
                    foreach (string s1 in theList)
                    {
                        //Write each changed line out
                        file.WriteLine(s1);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string msg = "Problem saving file " + theFile + ":" + ex.Message;
                Log.WriteEntry(msg, sname, Log.Error);
                // Any I/O failure, such as a missing folder or a locked file, lands here.
                return false;
            }
        }

        /// <summary>
        /// Shows an open-file dialog owned by form. On OK it returns the chosen file name and moves
        /// path to that file's folder, so the next call starts there. On any other result, fileName
        /// is "" and path is left as it was.
        /// </summary>
        public DialogResult OpenFile(Form form, string theTitle, string theFilter, ref string path, out string fileName)
        {
            fileName = "";

            OpenFileDialog OpenFile = new OpenFileDialog();

            OpenFile.Title = theTitle;
            // path both seeds the starting folder and, through ref, receives the folder of the
            // chosen file.
            OpenFile.InitialDirectory = path;
            OpenFile.Filter = theFilter;
            DialogResult dlr = OpenFile.ShowDialog(form);

            if (dlr == DialogResult.OK)
            {
                fileName = OpenFile.FileName;
                path = Path.GetDirectoryName(OpenFile.FileName);
            }

            return dlr;
        }

        // numerics not passed, regular strings only
        public List<string> SortDesc(List<string> inputList)
        {
            // Returns a new list in descending order. It also sorts inputList ascending in place
            // as a side effect.
            List<string> resultList = new List<string>();
            // List.Sort with no comparer uses the default culture-sensitive string comparison.
            inputList.Sort();

            for (int i = inputList.Count - 1; i >= 0; i--)
                resultList.Add(inputList[i]);

            return resultList;
        }

        // Seasonal Definitions: SNAP-N
        //     Fall   Sep 1 through Dec 15
        //     Winter Dec 16 through Mar 15
        //     Spring Mar 16 through Jun 15
        //     Summer Jun 16 through Aug 31
        public bool getSeason(string theDate, out int code)
        {
            // Finds the season code for a date by testing it against the ranges from
            // getSeasonDates. code is -1 only when the date does not parse. If no range matches,
            // the method returns false with code left at 3, which happens when a needed crop year
            // is below 1981 and getSeasonDates fails, leaving DateTime.MinValue bounds.
            code = -1;
            DateTime dtest;

            if (!DateTime.TryParse(theDate, out dtest))
                return false;

            // Season(0) start = {9/1/crop-1} end = {12/15/crop-1+1}
            // Season(1) start = {12/16/crop-1} end = {3/15/crop}
            // Season(2) start = {3/16/crop} end = {6/15/crop}
            // Season(3) start = {6/16/crop} end = {9/1/crop}

            string season = "";
            DateTime startSeason;
            DateTime endSeason;

            // The bounds are at midnight and dtest keeps its time of day. For the half-open tests,
            // the end day therefore belongs to the next range.
            code = 0;
            season = Lists.Data.SeasonStr[code];
            // Fall uses CropYear - 1, so crop year dtest.Year + 1 places fall in September to
            // December of dtest's own year.
            getSeasonDates(season, dtest.Year + 1, out startSeason, out endSeason);
            if ((dtest >= startSeason) && dtest < endSeason)
                return true;

            code = 1;
            season = Lists.Data.SeasonStr[code];
            // Crop year dtest.Year + 1 gives the winter that starts in December of dtest's own
            // year.
            getSeasonDates(season, dtest.Year + 1, out startSeason, out endSeason);
            if ((dtest >= startSeason) && dtest < endSeason)
                return true;

            // Crop year dtest.Year gives the winter that began the previous December, covering
            // January to March dates.
            getSeasonDates(season, dtest.Year, out startSeason, out endSeason);
            if ((dtest >= startSeason) && dtest < endSeason)
                return true;

            code = 2;
            season = Lists.Data.SeasonStr[code];
            // Spring and summer lie wholly inside their crop year, so dtest.Year is used directly.
            getSeasonDates(season, dtest.Year, out startSeason, out endSeason);
            if ((dtest >= startSeason) && dtest < endSeason)
                return true;

            code = 3;
            season = Lists.Data.SeasonStr[code];
            getSeasonDates(season, dtest.Year, out startSeason, out endSeason);
            // Only summer uses <=, making its end inclusive. A midnight date on that day has
            // already matched fall above.
            if ((dtest >= startSeason) && dtest <= endSeason)
                return true;

            // Reached only when every range test failed, with code still 3.
            return false;
        }

        public bool getSeason(string theDate, out string season)
        {
            season = "";

            DateTime dtest;

            // This parse only rejects bad input early. getSeason parses the date again.
            if (!DateTime.TryParse(theDate, out dtest))
                return false;

            int code = -1;
            if (!getSeason(theDate, out code))
                return false;

            season = Lists.Data.SeasonStr[code];
            return true;
        }

        /// <summary>
        /// Builds "yyyy-MM-dd" start and end strings for a named season in a crop year. The name is
        /// trimmed and matched case-insensitively against Lists.Data.SeasonStr entries 0 to 3. Fall
        /// and the start of winter fall in CropYear - 1, the rest in CropYear. Consecutive seasons
        /// share a boundary day, so each caller's comparisons decide which side gets it.
        /// </summary>
        public bool getSeasonDates(string season, int CropYear,
            out string startSeason, out string endSeason)
        {
            startSeason = "";
            endSeason = "";

            // Crop years below 1981 are rejected, as are a null or empty name. An unknown name
            // also returns false, with both strings left "".
            if (CropYear < 1981) return false;

            if (string.IsNullOrEmpty(season))
                return false;

            bool Status = true;

            season = season.Trim();

            // SeasonStr[0] is the season that runs from September 1 to December 15 of the year
            // before the crop year.
            if (season.Equals(Lists.Data.SeasonStr[0], StringComparison.OrdinalIgnoreCase))
            {
                startSeason = (CropYear - 1).ToString() + "-09-01";
                endSeason = (CropYear - 1).ToString() + "-12-15";
            }
            else if (season.Equals(Lists.Data.SeasonStr[1], StringComparison.OrdinalIgnoreCase))
            {
                // Winter crosses the year boundary: crop year Y gives "(Y-1)-12-15" to "Y-03-15".
                startSeason = (CropYear - 1).ToString() + "-12-15";
                endSeason = (CropYear).ToString() + "-03-15";
            }
            else if (season.Equals(Lists.Data.SeasonStr[2], StringComparison.OrdinalIgnoreCase))
            {
                startSeason = (CropYear).ToString() + "-03-15"; // end inclusive of dt
                endSeason = (CropYear).ToString() + "-06-15";
            }
            else if (season.Equals(Lists.Data.SeasonStr[3], StringComparison.OrdinalIgnoreCase))
            {
                startSeason = (CropYear).ToString() + "-06-15";
                endSeason = (CropYear).ToString() + "-09-01"; // end inclusive of dt
            }
            else
            {
                Status = false;
            }

            return Status;
        }

        /// <summary>
        /// Same ranges as the string overload, parsed to DateTime values at midnight. On failure
        /// both dates stay at default(DateTime).
        /// </summary>
        public bool getSeasonDates(string season, int CropYear,
            out DateTime startDate, out DateTime endDate)
        {
            startDate = new DateTime();
            endDate = new DateTime();

            bool Status = false;

            string startSeason;
            string endSeason;

            if (getSeasonDates(season, CropYear, out startSeason, out endSeason))
            {
                // The strings are in "yyyy-MM-dd" form, which DateTime.Parse reads independently
                // of the culture's day and month order.
                startDate = DateTime.Parse(startSeason);
                endDate = DateTime.Parse(endSeason);

                Status = true;
            }

            return Status;
        }

        // examples http://www.csharp-examples.net/string-format-datetime/
        public bool getDateFromString(string inValue, string outFormat, out DateTime outDate, out string outString, out string errMsg)
        {
            // Parses inValue against every en-US date and time pattern and, on success, formats it
            // with outFormat. It returns false in two cases. If inValue matches no pattern,
            // outDate is default(DateTime) and errMsg is empty. If outFormat is invalid, errMsg
            // carries the message and outDate is set to a fixed sentinel.
            string myErrorHeader = "getFormattedDateString(" + inValue + ") ";

            bool success = false;
            outString = "";
            errMsg = "";

            var cultureInfo = new CultureInfo("en-US");
            // GetAllDateTimePatterns supplies the culture's standard forms, such as "M/d/yyyy" and
            // "dddd, MMMM d, yyyy", so only input in one of those exact shapes parses.
            string[] DateTimePatterns = cultureInfo.DateTimeFormat.GetAllDateTimePatterns();

            // inValue is trimmed first. A null inValue throws here.
            if (DateTime.TryParseExact(inValue.Trim(), DateTimePatterns,
                                    cultureInfo, DateTimeStyles.AssumeLocal, out outDate))
            {
                try
                {
                    // An invalid custom format throws FormatException, handled below.
                    outString = outDate.ToString(outFormat);
                    success = true;
                }
                catch (Exception ex)
                {
                    errMsg = myErrorHeader + ex.Message;
                    // The sentinel, built from 1980, 1, 1, replaces the parsed date, so callers
                    // cannot use a date whose formatting failed.
                    outDate = new DateTime(1980, 1, 1);
                    outString = "";
                    success = false;
                }
            }

            return success;
        }

        // props: http://stackoverflow.com/questions/3550874/get-short-date-from-date
        public string getDateFromDateTime(string theDate)
        {
            // Keeps only the text before the first space, turning a date followed by a time into
            // just the date part. Blank input gives "".
            if (string.IsNullOrWhiteSpace(theDate))
                return "";

            int i = theDate.IndexOf(" ");

            // The i > 0 test leaves a string that starts with a space whole, and one without
            // spaces unchanged.
            if (i > 0)
                theDate = theDate.Remove(i);

            return theDate;
        }

        /// <summary>
        /// Time parts are joined by dots instead of colons, so the stamp can be used in a file
        /// name. The trailing space separates it from whatever the caller appends.
        /// </summary>
        public string getFileTimeStamp()
        {
            string timeFormat = "yyyy-MM-dd HH.mm.ss";

            DateTime dt = DateTime.Now;

            return dt.ToString(timeFormat) + " ";
        }
        public string getTimeStamp(string timeFormat)
        {
            // A blank format falls back to "yyyy-MM-dd HH:mm:ss". A null format throws here,
            // outside the try.
            if (timeFormat.Trim().Length == 0)
                timeFormat = "yyyy-MM-dd HH:mm:ss";

            DateTime dt = DateTime.Now;

            try
            {
                // An invalid custom format throws FormatException, and the catch answers with the
                // default format instead.
                return dt.ToString(timeFormat);
            }
            catch
            {
                // default in case of validation problems
                return dt.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        // Seasonal Definitions: SNAP-N
        //     Fall   Sep 1 through Dec 15
        //     Winter Dec 16 through Mar 15
        //     Spring Mar 16 through Jun 15
        //     Summer Jun 16 through Aug 31
        public int getSeasonCode(string theDate)
        {
            // Maps a date to a season code by month and day alone, ignoring year and time. Codes
            // run as follows: 0 for September, October, November and December days 1 to 14; 1 for
            // December day 15 on, January, February and March days 1 to 14; 2 for March day 15 on,
            // April, May and June days 1 to 14; 3 for June day 15 on, July and August. Day 15 of
            // December, March and June therefore already belongs to the next code.
            int season = -1;
            DateTime dtest;

            if (!DateTime.TryParse(theDate, out dtest))
                return season;

            // Season(0) start = {9/1/crop-1} end = {12/15/crop-1+1}

            if (dtest.Month == 9 && dtest.Day >= 1) season = 0;
            else if (dtest.Month == 10 || dtest.Month == 11) season = 0;
            else if (dtest.Month == 12 && dtest.Day < 15) season = 0;

            // Season(1) start = {12/16/crop-1} end = {3/15/crop}
            else if (dtest.Month == 12 && dtest.Day >= 15) season = 1;
            else if (dtest.Month == 1 || dtest.Month == 2) season = 1;
            else if (dtest.Month == 3 && dtest.Day < 15) season = 1;

            // Season(2) start = {3/16/crop} end = {6/15/crop}
            else if (dtest.Month == 3 && dtest.Day >= 15) season = 2;
            else if (dtest.Month == 4 || dtest.Month == 5) season = 2;
            else if (dtest.Month == 6 && dtest.Day < 15) season = 2;

            // Season(3) start = {6/16/crop} end = {9/1/crop}
            else if (dtest.Month == 6 && dtest.Day >= 15) season = 3;
            else if (dtest.Month == 7 || dtest.Month == 8) season = 3;
            else if (dtest.Month == 9 && dtest.Day < 1) season = 3;

            // Every month is covered, so -1 comes back only for a date that does not parse.
            return season;
        }

        /// <summary>
        /// Adds the season name to getSeasonCode's result. A code missing from
        /// Lists.Data.SeasonStr, including the -1 of an unparseable date, is replaced by code 0 and
        /// its name, so through this overload a bad date looks like fall.
        /// </summary>
        public int getSeasonCode(string theDate, ref string season)
        {
            int season_id = getSeasonCode(theDate);

            if (Lists.Data.SeasonStr.ContainsKey(season_id)) season = Lists.Data.SeasonStr[season_id];
             else {
                season_id = 0;
                season = Lists.Data.SeasonStr[0];
             }

            return season_id;
        }

        // winter for Fertilizer SNAP-N is Dec through Feb
        // winter for Nitrogen SNAP-N is defined above
        public int getSeasonCodeFertilizer(string theDate, ref string season)
        {
            // Uses the seasons of getSeasonCode but never returns winter. A winter date in
            // December or January becomes code 0. Any other winter date, in February or March up
            // to day 14, becomes code 2.
            int season_id = getSeasonCode(theDate, ref season);

            if (season_id.Equals(1) || season.Equals("Winter", StringComparison.OrdinalIgnoreCase))
            {
                DateTime dt = Convert.ToDateTime(theDate);
                // theDate is parsed again with Convert.ToDateTime, which throws rather than
                // returning false if the text does not parse.
                if (dt.Month == 12 || dt.Month == 1)
                {
                    season_id = 0;
                }
                else
                {
                    season_id = 2;
                }
            }

            // The name is refreshed to match the remapped code, falling back to the name for 0.
            if (Lists.Data.SeasonStr.ContainsKey(season_id)) season = Lists.Data.SeasonStr[season_id];
            else season = Lists.Data.SeasonStr[0];
            return season_id;
        }

        // First, determine in which Season the date/time falls and then
        // determine in which crop year that season begins
        public int getCropYear(string theDate)
        {
            // Returns the crop year a date belongs to: its calendar year, plus one for fall dates
            // and for December winter dates. A date in October or December of year Y gives Y + 1,
            // and one in February gives Y. An unparseable date gives 1980.
            int default_year = 1980;

            DateTime dtest;

            if (!DateTime.TryParse(theDate, out dtest))
                return default_year;

            // The -1 check duplicates the parse test above, since getSeasonCode returns -1 only
            // for a date that does not parse.
            int ss_return = getSeasonCode(theDate);
            if (ss_return < 0)
                return default_year;

            // Start with Current Year
            default_year = dtest.Year;

            // If in Fall, advance 1 year to next crop year
            if (ss_return.Equals(0))
                default_year++;

            // If in Winter but Month is Dec, advance 1 year to next crop year
            if (ss_return.Equals(1) && dtest.Month == 12)
                default_year++;

            // Spring and summer dates, and winter dates from January to March, keep their calendar
            // year.
            return default_year;
        }

        /// <summary>
        /// Formats the date as "yyyy-MM-dd" so the string overload can parse it. The time of day is
        /// dropped, which does not matter because seasons depend on month and day only.
        /// </summary>
        public int getCropYear(DateTime dt)
        {
            return getCropYear(dt.ToString("yyyy-MM-dd"));
        }

        public int getDefaultPlanningYear()
        {
            DateTime dt = DateTime.Now;

            int intDisplay = dt.Year;
            // From August on, the planning year moves to the next year. getCropYear moves one
            // month later, when fall begins in September.
            if (dt.Month >= 8)
                intDisplay++;

            return intDisplay;
        }

        // Return Default Crop Year = Current Crop Year
        public int getCropYear()
        {
            // Crop year of the current local date.
            return getCropYear(System.DateTime.Now);
        }

        /// <summary>
        /// Builds a line such as "&lt;product&gt; 3.2 built on &lt;date&gt; &lt;hh:mm&gt;" from a
        /// dotted version. The third part starts with two year digits and three day-of-year digits.
        /// The hour and minute come from the executing assembly file's last write time. If the
        /// version has fewer than three parts, or the third part is shorter than five characters,
        /// the result is "".
        /// </summary>
        public string getVersionDateStr(string product, string myVersion)
        {
            string build = "";

            try
            {
                product = product.Trim();
                myVersion = myVersion.Trim();

                string[] versionParts = myVersion.Split(new Char[] { '.' });
                if (versionParts.Length > 2)
                {
                    // "20" is prefixed, so the two digits are read as a year in the 2000s.
                    string theYear = "20" + versionParts[2].Substring(0, 2);
                    string theYDay = versionParts[2].Substring(2, 3);
                    int iYDay = 1;
                    // A day part that is not a number leaves iYDay at 0, since int.TryParse writes
                    // 0 on failure. The date then lands on the last day of the previous year.
                    int.TryParse(theYDay, out iYDay);

                    DateTime dYear;
                    DateTime.TryParse(theYear + "-1-1", out dYear);

                    // Day 1 maps to January 1 because one fewer day is added than the day number.
                    dYear = dYear.AddDays(iYDay - 1);
                    build = product + " " +  versionParts[0] + "." + versionParts[1] + " built on " + dYear.ToString("yyyy-MM-dd");

                    try
                    {
                        // A failure reading the file time only drops the time, keeping the date
                        // text built above.
                        string fileLocation = Assembly.GetExecutingAssembly().Location;
                        dYear = System.IO.File.GetLastWriteTime(fileLocation);
                        build = build + " " + dYear.Hour.ToString("00") + ":" + dYear.Minute.ToString("00");
                    }
                    catch { }
                }
            }
            catch
            {
            }

            // Any exception in the outer block, such as Substring on a short third part, is
            // swallowed and the text built so far is returned.
            return build;
        }

        /// <summary>
        /// Decodes the build date from the third part of a dotted version the same way
        /// getVersionDateStr does and returns it as "yyyy-MM-dd". It returns "" when there are
        /// fewer than three parts.
        /// </summary>
        public string getVersionBuildDateStr(string myVersion)
        {
            string buildDateStr = "";

            try
            {
                myVersion = myVersion.Trim();

                string[] versionParts = myVersion.Split(new Char[] { '.' });
                if (versionParts.Length > 2)
                {
                    string theYear = "20" + versionParts[2].Substring(0, 2);
                    string theYDay = versionParts[2].Substring(2, 3);
                    int iYDay = 1;
                    int.TryParse(theYDay, out iYDay);

                    DateTime dYear;
                    DateTime.TryParse(theYear + "-1-1", out dYear);

                    dYear = dYear.AddDays(iYDay - 1);

                    buildDateStr = dYear.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Parsers::getVersionBuildDateStr()", Log.Warning);
                // On failure the trimmed version string itself is returned in place of a date,
                // after a warning is logged.
                buildDateStr = myVersion;
            }

            return buildDateStr;
        }

        /// <summary>
        /// Builds a ten-character string: four lowercase letters, a number from 1000 to 9998, and
        /// two uppercase letters, each drawn from the cryptographic generator.
        /// </summary>
        public string GetPassword()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(RandomString(4, true));
            builder.Append(RandomNumber(1000, 9999));
            builder.Append(RandomString(2, false));
            return builder.ToString();
        }

        // uniform value in [0, 1) from the cryptographic generator
        private double NextRandomDouble()
        {
            byte[] bytes = new byte[8];
            random.GetBytes(bytes);
            // Shifting the 64 random bits right by 11 leaves 53, the precision of a double.
            // Dividing by 2^53 maps them onto evenly spaced values from 0 up to, but not
            // including, 1.
            return (BitConverter.ToUInt64(bytes, 0) >> 11) / (double)(1UL << 53);
        }

        public int RandomNumber(int min, int max)
        {
            // An empty or reversed range returns min without drawing a random value.
            if (max <= min) return min;
            // Casting to long keeps max - min from overflowing for spans wider than int. The draw
            // is below 1, so results run from min to max - 1: RandomNumber(1000, 9999) gives 1000
            // to 9998.
            return min + (int)Math.Floor(NextRandomDouble() * ((long)max - min));
        }

        public string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // 26 times a value in [0, 1), plus 65, floors to 65 through 90, the codes of 'A'
                // to 'Z', so each letter is equally likely.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * NextRandomDouble() + 65)));
                builder.Append(ch);
            }
            // lowerCase converts the whole string with the current culture's ToLower.
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
        /// <summary>
        /// Fills versionNumbers with up to four numeric parts of a dotted version and returns the
        /// version text unchanged on success. A part that is not an integer becomes 0.
        /// </summary>
        public string getVersionNumbers(string myVersion, out int[] versionNumbers)
        {
            string theVersion = "0.0.0.0";
            versionNumbers = new int[4];

            try
            {
                string[] nums = myVersion.Split(new Char[] { '.' });

                for (int i = 0; i < nums.Length; i++)
                {
                    int.TryParse(nums[i], out versionNumbers[i]);
                }

                theVersion = myVersion;
            }
            catch
            {
            }

            return theVersion;
        }

        /// <summary>
        /// Reads the ProductVersion resource of the file holding the assembly that defines objType.
        /// It can differ from the assembly version.
        /// </summary>
        public string getProductVersion(Type objType)
        {
            Assembly asm = Assembly.GetAssembly(objType);

            FileVersionInfo fieVerInfo = FileVersionInfo.GetVersionInfo(asm.Location);
            return fieVerInfo.ProductVersion;
        }

        /// <summary>
        /// The "None" test is case-insensitive but untrimmed, so " None" does not count as empty.
        /// </summary>
        public bool isEmptyOrNone(string name)
        {
            return (string.IsNullOrWhiteSpace(name) || (name.Equals("None", StringComparison.OrdinalIgnoreCase)));
        }

        public YieldGoalData getYieldGoalData(string yieldStr)
        {
            YieldGoalData yieldData = new YieldGoalData();

            // A blank string returns the new YieldGoalData without Crop1 or Crop2 being assigned
            // here.
            if (string.IsNullOrWhiteSpace(yieldStr))
                return yieldData;

            yieldData.Crop1 = new YieldGoalElement();
            yieldData.Crop2 = new YieldGoalElement();

            // A space also separates crops, so "150-180 / 4" splits into "150-180", "", "" and
            // "4". The empty second piece is then logged as missing crop2 data.
            string[] crops = yieldStr.Split(new char[] { '/', ' ' });

            if (crops == null || crops.Length == 0)
            {
                yieldData.Crop1.Minimum = yieldData.Crop1.Maximum = -1;
                Log.WriteEntry("Crop yield goals not found: " + yieldStr, Log.Error);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(crops[0]))
                {
                    yieldData.Crop1 = new YieldGoalElement();
                    string[] crop1 = crops[0].Split(new char[] { '-', ' ' });

                    if (!string.IsNullOrWhiteSpace(crop1[0]) && crop1[0] != "None")
                        yieldData.Crop1.Minimum = Convert.ToDouble(crop1[0]);

                    // A crop with one number, such as the "4" in "150-180/4", gets only a Minimum.
                    // Its Maximum keeps whatever YieldGoalElement sets by default.
                    if (crop1.Length > 1)
                    {
                        if (crop1[1] != null && crop1[1] != "")
                            yieldData.Crop1.Maximum = Convert.ToDouble(crop1[1]);
                    }
                }
                else
                {
                    // A blank first piece, as in "/4", marks Crop1 with -1 for both limits.
                    yieldData.Crop1.Minimum = yieldData.Crop1.Maximum = -1;
                    Log.WriteEntry("Can't find min/max for crop1: " + yieldStr, Log.Error);
                }

                // Only the first two pieces are read, so a third crop is ignored.
                bool hasCrop2 = (crops != null && crops.Length > 1);
                if (hasCrop2)
                {
                    if (!string.IsNullOrWhiteSpace(crops[1]))
                    {
                        yieldData.Crop2 = new YieldGoalElement();
                        string[] crop2 = crops[1].Split(new char[] { '-', ' ' });

                        if (!string.IsNullOrWhiteSpace(crop2[0]) && crop2[0] != "None")
                            yieldData.Crop2.Minimum = Convert.ToDouble(crop2[0]);
                        if (crop2.Length > 1)
                        {
                            if (crop2[1] != null && crop2[1] != "")
                                yieldData.Crop2.Maximum = Convert.ToDouble(crop2[1]);
                        }
                    }
                    else
                    {
                        Log.WriteEntry("Can't find min/max for crop2: " + yieldStr, Log.Error);
                    }
                }
            }

            return yieldData;
        }

        /// <summary>
        /// Matches names beginning with "corn" in any case, except those ending in "popcorn": "Corn
        /// grain" is true, and "Corn, popcorn" is false. A null name throws.
        /// </summary>
        public bool IsCorn(string cropName)
        {
            return (cropName.StartsWith("corn", StringComparison.OrdinalIgnoreCase) && !cropName.EndsWith("popcorn",StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// True if either crop name passes the single-name test. Both arguments must be non-null.
        /// </summary>
        public bool IsCorn(string crop1, string crop2)
        {
            // Reference Number 27192 // corn%
            return IsCorn(crop1) || IsCorn(crop2);
        }
        /// <summary>
        /// Only the two exact names match, ignoring case. Surrounding spaces or other corn names do
        /// not.
        /// </summary>
        public bool IsCornPre2013(string cropName)
        {
            return (cropName.Equals("corn grain", StringComparison.OrdinalIgnoreCase) ||
                        cropName.Equals("corn silage", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the low or high end of one crop's range as trimmed text, without parsing it;
        /// whichCrop counts from 1. The result is "" for blank or "None" input, for a crop number
        /// of zero or less (logged), for a crop past the last '/' part (not logged), and for a crop
        /// without '-' (logged). With "150-180/4", crop 1 low gives "150", while crop 2 gives ""
        /// because "4" is not a range.
        /// </summary>
        public string getYieldGoalFromRange(string yieldGoalRangeIn, int whichCrop, bool low)
        {
            string yieldOut = "";

            if (isEmptyOrNone(yieldGoalRangeIn))
                return yieldOut;

            if (whichCrop <= 0)
            {
                string msg = "whichCrop <= 0 : " + yieldGoalRangeIn + ", " + whichCrop.ToString() + ", " + low.ToString();
                Log.WriteEntry(msg, Log.Error);
                return yieldOut;
            }

            char[] delim = { '/' };
            string[] crops = yieldGoalRangeIn.Split(delim);

            if (crops.Length < whichCrop)
            {
                return yieldOut;
            }

            delim[0] = '-';
            // A range with several hyphens keeps only its first two parts.
            string[] range = crops[whichCrop - 1].Split(delim);
            if (range.Length < 2)
            {
                string msg = "Bad yield goal range format " + yieldGoalRangeIn + ", " + whichCrop.ToString() + ", " + low.ToString();
                Log.WriteEntry(msg, Log.Error);
                return yieldOut;
            }

            if (low) yieldOut = range[0].Trim();
            else yieldOut = range[1].Trim();

            return yieldOut;
        }

        /// <summary>
        /// Merges restriction letters. When addRestriction has content, the result holds each of W,
        /// P, R and + found in either string, once each, in that fixed order, and drops other
        /// characters: "pw" plus "R" gives "WPR". Otherwise the uppercased NRestriction is returned
        /// as is. A null NRestriction throws on ToUpper.
        /// </summary>
        public string AddRestriction(string addRestriction, string NRestriction)
        {
            string restriction = "";
            NRestriction = NRestriction.ToUpper();

            // "None" in any case counts as no restriction on either side.
            if (Data.isEmptyOrNone(addRestriction)) addRestriction = "";
            if (Data.isEmptyOrNone(NRestriction)) NRestriction = "";

            if (!string.IsNullOrWhiteSpace(addRestriction))
            {
                NRestriction += addRestriction.ToUpper();
                if (NRestriction.Contains("W")) restriction += "W";
                if (NRestriction.Contains("P")) restriction += "P";
                if (NRestriction.Contains("R")) restriction += "R";
                if (NRestriction.Contains("+")) restriction += "+";
            }
            else restriction = NRestriction;

            return restriction;
        }

        /// <summary>
        /// Tests whether name already carries its analysis as hyphen-joined numbers, for example
        /// "10-34-0" for N 10, P2O5 34 and K2O 0. Separators in the name are first turned into
        /// hyphens. The test is a substring match.
        /// </summary>
        private bool ContainsFormulation(string name, double N, double P2O5, double K2O, double S, double Mg, double Ca)
        {
            string n = "#0";
            // p2o5, k2o and s hold the whole-number N, P2O5 and K2O values, in that order.
            // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            string p2o5 = Convert.ToInt32(N).ToString(n);
            string k2o = Convert.ToInt32(P2O5).ToString(n);
            string s = Convert.ToInt32(K2O).ToString(n);

            n = "#0.##";
            // The secondary nutrients are rounded to one decimal, halves away from zero, and
            // written without trailing zeros, so 2.46 becomes "2.5" and 2.0 becomes "2".
            string ss = Math.Round(S, 1, MidpointRounding.AwayFromZero).ToString(n);
            string mg = Math.Round(Mg, 1, MidpointRounding.AwayFromZero).ToString(n);
            string ca = Math.Round(Ca, 1, MidpointRounding.AwayFromZero).ToString(n);

            List<string> seperators = new List<string>(new string[] { "-", ",", ".", "/", "_", ";", " " });

            string theName = name;
            // "10,34,0", "10/34/0", "10 34 0" and "10-34-0" all become "10-34-0" before the
            // comparison.
            foreach (string item in seperators)
                theName = theName.Replace(item, "-");

            // Each later field is appended only when it or a following nutrient is positive. S 0
            // with Mg 1 still writes an S field of "0".
            string eqName1 = p2o5 + "-" + k2o + "-" + s; // name Str
            if ((S > 0) || (Mg > 0) || (Ca > 0))
            {
                eqName1 = eqName1 + "-" + ss;

                if ((Mg > 0) || (Ca > 0))
                {
                    eqName1 = eqName1 + "-" + mg;

                    if (Ca > 0)
                    {
                        eqName1 = eqName1 + "-" + ca;
                    }
                }
            }

            string eqName2 = eqName1.Replace(" ", "");

            if (theName.Contains(eqName2))
                return true;

            return false;
        }

        /// <summary>
        /// Returns name unchanged when it is a liquid product or already seems to show its N, P2O5
        /// and K2O numbers. Otherwise it returns "(N,P2O5,K2O)" joined to name with "; ", before or
        /// after it depending on prefix. Name "Urea" with 46, 0 and 0 and prefix false gives "Urea;
        /// (46,0,0)". A null name throws.
        /// </summary>
        public string getFormulation(string name, double N, double P2O5, double K2O, bool prefix)
        {
            // The liquid check is case-insensitive and allows one space after the parenthesis.
            if (name.ToLower().Contains("(liquid")) return name;
            if (name.ToLower().Contains("( liquid")) return name;

            // supports multitude of hyphen variations
            if (ContainsFormulation(name, N, P2O5, K2O, 0, 0, 0))
                return name;

            // "N0" rounds to whole numbers with the current culture's group separator, so 1234.5
            // becomes "1,235" in en-US.
            string NStr = N.ToString("N0");
            string P2O5Str = P2O5.ToString("N0");
            string K2OStr = K2O.ToString("N0");

            // Any one of these hyphen patterns is taken as proof that the numbers are already in
            // the name.
            if (name.Contains(NStr + "-")) return name;
            if (name.Contains("-" + P2O5Str + "-")) return name;
            if (name.Contains("-" + K2OStr))
                return name;

            int found = 0; // multiple product names with 0's can lead to false determination
            if (name.Contains(NStr)) found++;
            if (name.Contains(P2O5Str)) found++;
            if (name.Contains(K2OStr)) found++;

            // Two or more of the three numbers appearing anywhere in the name also count as
            // already labelled.
            if (found >= 2)
                return name;

            string formulation = "(" + NStr + "," + P2O5Str + "," + K2OStr + ")";
            // An empty name returns just the parenthesised numbers.
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (prefix)
                    formulation = formulation + "; " + name;
                else
                    formulation = name + "; " + formulation;
            }

            return formulation;
        }

        /// <summary>
        /// Six-nutrient form of the method above, labelling "(N,P2O5,K2O,S,Mg,Ca)". The early
        /// ContainsFormulation check looks only at the first three nutrients. The liquid test comes
        /// after it.
        /// </summary>
        public string getFormulation(string name, double N, double P2O5, double K2O, double S, double Mg, double Ca, bool prefix)
        {
            // supports multitude of hyphen variations
            if (ContainsFormulation(name, N, P2O5, K2O, 0, 0, 0))
                return name;

            if (name.ToLower().Contains("(liquid")) return name;
            if (name.ToLower().Contains("( liquid")) return name;

            // All six values are rounded to whole numbers here, so an S of 0.4 is written as "0".
            string NStr = N.ToString("N0");
            string P2O5Str = P2O5.ToString("N0");
            string K2OStr = K2O.ToString("N0");
            string SStr = S.ToString("N0");
            string MgStr = Mg.ToString("N0");
            string CaStr = Ca.ToString("N0");

            if (name.Contains(NStr + "-")) return name;
            if (name.Contains("-" + P2O5Str + "-")) return name;
            if (name.Contains("-" + K2OStr)) return name;
            if (name.Contains("-" + SStr)) return name;
            if (name.Contains("-" + MgStr)) return name;
            if (name.Contains("-" + CaStr)) return name;

            int found = 0; // multiple product names with 0's can lead to false determination
            if (name.Contains(NStr)) found++;
            if (name.Contains(P2O5Str)) found++;
            if (name.Contains(K2OStr)) found++;
            if (name.Contains(SStr)) found++;
            if (name.Contains(MgStr)) found++;
            if (name.Contains(CaStr)) found++;

            // Two matches among all six numbers are enough to keep name unchanged.
            if (found >= 2)
                return name;

            string formulation = "(" + NStr + "," + P2O5Str + "," + K2OStr + "," + SStr + "," + MgStr + "," + CaStr + ")";
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (prefix)
                    formulation = formulation + "; " + name;
                else
                    formulation = name + "; " + formulation;
            }

            return formulation;
        }

        /// <summary>
        /// Like the six-nutrient form, but each value is right-aligned in a field at least decimals
        /// characters wide. Values of 1 or less for decimals hand off to the three-nutrient
        /// overload, which drops S, Mg and Ca.
        /// </summary>
        public string getFormulation(string name, double N, double P2O5, double K2O, double S, double Mg, double Ca, bool prefix, int decimals)
        {
            if (decimals <= 1) return getFormulation(name, N, P2O5, K2O, prefix);

            // "{0,4}" right-aligns to width 4, so N 46 prints as "  46". Longer values are not
            // cut.
            string decPred = "{0," + decimals.ToString() + "}";

            // supports multitude of hyphen variations
            if (ContainsFormulation(name, N, P2O5, K2O, S, Mg, Ca))
                return name;

            string NStr = String.Format(decPred, Convert.ToInt32(N));
            string P2O5Str = String.Format(decPred, Convert.ToInt32(P2O5));
            string K2OStr = String.Format(decPred, Convert.ToInt32(K2O));
            // S, Mg and Ca keep one decimal, rounded halves away from zero, so 2.46 prints as
            // "2.5".
            string SStr = String.Format(decPred, Math.Round(S, 1, MidpointRounding.AwayFromZero));
            string MgStr = String.Format(decPred, Math.Round(Mg, 1, MidpointRounding.AwayFromZero));
            string CaStr = String.Format(decPred, Math.Round(Ca, 1, MidpointRounding.AwayFromZero));

            // "##.##" writes zero as an empty string, so N 46, P2O5 0 and K2O 0 give "46--" here.
            string ppk = N.ToString("##.##") + "-" + P2O5.ToString("##.##") + "-" + K2O.ToString("##.##");
            if (name.Contains(ppk)) return name;

            decPred = decPred.Replace("-", ",");

            // should help identify products in the wrong format
            if (name.Contains(ppk)) return name;

            // The padded fields are joined with commas, for example "(  46,   0,   0,   0,   0,
            // 0)" for width 4.
            string formulation = "(" + NStr + "," + P2O5Str + "," + K2OStr + "," + SStr + "," + MgStr + "," + CaStr + ")";
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (prefix)
                    formulation = formulation + "; " + name;
                else
                    formulation = name + "; " + formulation;
            }

            return formulation;
        }

        /// <summary>
        /// Three-nutrient label with fixed-width fields. When positiveOnly is set, negative values
        /// are shown as dashes. Any value at or beyond 9999 in size is shown as "na". Values of 1
        /// or less for decimals hand off to the plain three-nutrient overload.
        /// </summary>
        public string getFormulation(string name, double N, double P2O5, double K2O, bool prefix, int decimals, bool positiveOnly)
        {
            // That handoff ignores positiveOnly and the "na" rule.
            if (decimals <= 1) return getFormulation(name, N, P2O5, K2O, prefix);

            string decPred = "{0," + decimals.ToString() + "}";

            // supports multitude of hyphen variations
            if (ContainsFormulation(name, N, P2O5, K2O, 0, 0, 0))
                return name;

            string NStr = String.Format(decPred, Convert.ToInt32(N));
            string P2O5Str = String.Format(decPred, Convert.ToInt32(P2O5));
            string K2OStr = String.Format(decPred, Convert.ToInt32(K2O));

            if (positiveOnly)
            {
                // The number of dashes grows with the size of the negative value: -5 gives "-",
                // -50 gives "--", and -150 gives "---", each right-aligned in the field.
                string builder = String.Format(decPred, "-");
                string builder2 = String.Format(decPred, "--");
                string builder3 = String.Format(decPred, "---");

                if (N <= -100) NStr = builder3;
                else if (N <= -10) NStr = builder2;
                else if (N < 0) NStr = builder;

                if (P2O5 <= -100) P2O5Str = builder3;
                else if (P2O5 <= -10) P2O5Str = builder2;
                else if (P2O5 < 0) P2O5Str = builder;

                if (K2O <= -100) K2OStr = builder3;
                else if (K2O <= -10) K2OStr = builder2;
                else if (K2O < 0) K2OStr = builder;
            }

            // This rule runs after the dash rule and overrides it. With decimals 4, N 12, P2O5
            // -20, K2O 99999 and positiveOnly set, the label is "(  12,  --, na )".
            string missing = String.Format(decPred, "na ");
            if (N <= -9999 || N >= 9999) NStr = missing;

            if (P2O5 <= -9999 || P2O5 >= 9999) P2O5Str = missing;
            if (K2O <= -9999 || K2O >= 9999) K2OStr = missing;

            string formulation = "(" + NStr + "," + P2O5Str + "," + K2OStr + ")";
            if (!string.IsNullOrWhiteSpace(name))
            {
                if (prefix)
                    formulation = formulation + "; " + name;
                else
                    formulation = name + "; " + formulation;
            }

            return formulation;
        }

        // wanted to do this inside CropProductManager.cs but no/minimal direct nitrogen
        // product access outside of display (or wouldn't want it).  Legacy o/wise.
        public List<double> getFormulation(string theName)
        {
            // Reads the nutrient numbers from a product label, in the order they appear.
            // Parentheses, hyphens, commas, spaces and semicolons are turned into tabs, and every
            // piece that parses as a non-negative number is kept. "Urea; (46,0,0)" and "10-34-0
            // MAP" give [46, 0, 0] and [10, 34, 0].
            List<double> nutrients = new List<double>();

            // Hyphens become separators too, so a "-5" in a label is read as 5.
            string theString = theName.Replace("(", "\t");
            theString = theString.Replace(")", "\t");

            theString = theString.Replace("-", "\t");
            theString = theString.Replace(",", "\t");
            theString = theString.Replace(",", "\t");
            theString = theString.Replace(" ", "\t");
            theString = theString.Replace(";", "\t");

            string[] strArr = theString.Split(new char[] { '\t' });
            foreach (string item in strArr)
            {
                double itemValue = -1;
                // Empty pieces and words fail the parse and are skipped.
                if (double.TryParse(item, out itemValue))
                    if (itemValue >= 0)
                        nutrients.Add(itemValue);
            }

            // formatted as liquid 5-29-0; make sure format is N-P-S
            if (theName.StartsWith("("))
            {
                if (strArr.Length != 0)
                {
                    theString = strArr[0];                    
                }
            }

            if (strArr.Length == 2)
            {
                theString = strArr[1];
            }

            return nutrients;
        }

        /// <summary>
        /// Natural string ordering. Nulls come before empty strings, which come before all others.
        /// Runs of digits compare by numeric value and letters compare ignoring case, so "file2"
        /// sorts before "file10" and "B" after "a". Compare walks both strings together and lets
        /// CompareNum advance the positions past each run of digits.
        /// </summary>
        public class StringLogicalComparer
        {
            // http://www.codeproject.com/Articles/105017/Sorting-strings-the-way-humans-understand-them-wit

            public static int Compare(string s1, string s2)
            {
                //get rid of special cases
                if ((s1 == null) && (s2 == null)) return 0;
                else if (s1 == null) return -1;
                else if (s2 == null) return 1;
                else if (s1.Equals(string.Empty) && s2.Equals(string.Empty)) return 0;
                else if (s1.Equals(string.Empty)) return -1;
                else if (s2.Equals(string.Empty)) return 1;

                //special case: both strings start with chars but they are not the same
                //Also covers boolean and other types which can't be determined if they are letters or digits
                bool isLetterOrDigit1 = char.IsLetterOrDigit(s1, 0);
                bool isLetterOrDigit2 = char.IsLetterOrDigit(s2, 0);

                // A string that starts with a letter or digit sorts after one that starts with any
                // other character.
                if (isLetterOrDigit1 && !isLetterOrDigit2) return 1;
                else if (!isLetterOrDigit1 && isLetterOrDigit2) return -1;

                int cmp;
                int i1 = 0, i2 = 0;
                // i1 and i2 move together, one character per pass, except after CompareNum, which
                // leaves each on the last digit of its run. Runs of different lengths therefore
                // stay aligned.
                while (true)
                {
                    bool c1 = char.IsDigit(s1, i1);
                    bool c2 = char.IsDigit(s2, i2);

                    if (!c1 && !c2)
                    {
                        bool letter1 = char.IsLetter(s1, i1);
                        bool letter2 = char.IsLetter(s2, i2);

                        if ((letter1 && letter2) || (!letter1 && !letter2))
                        {
                            if (letter1 && letter2)
                            {
                                // Letters compare by lowercase code, and two other characters by
                                // raw code. A non-letter, such as punctuation, sorts before a
                                // letter.
                                cmp = char.ToLower(s1[i1]).CompareTo(char.ToLower(s2[i2]));
                            }
                            else
                            {
                                cmp = s1[i1].CompareTo(s2[i2]);
                            }

                            if (cmp != 0) return cmp;
                        }
                        else
                        {
                            //Numbers go before characters
                            if (!letter1 && letter2) return -1;
                            if (letter1 && !letter2) return 1;
                        }
                    }
                    else  if (c1 && c2)
                    {
                        // CompareNum returns 0 only when both runs are the same number with the
                        // same count of leading zeros.
                        cmp = CompareNum(s1, ref i1, s2, ref i2);
                        if (cmp != 0) return cmp;
                    }
                    else
                    {
                        // Where one side has a digit and the other does not, the digit sorts
                        // first.
                        if(c1) { return -1;}
                        if(c2) {return 1;}
                    }

                    i1++;
                    i2++;

                    // Running out of characters ends the walk, and a string that is a prefix of
                    // the other sorts first.
                    if ((i1 >= s1.Length) && (i2 >= s2.Length))
                    {
                        return 0;
                    }
                    if (i1 >= s1.Length)
                    {
                        return -1;
                    }
                    if (i2 >= s2.Length)
                    {
                        return 1;
                    }
                }
            }

            /// <summary>
            /// Compares the digit runs starting at i1 and i2. The run with fewer significant digits
            /// is smaller, so "99" sorts before "100". Runs of equal length compare digit by digit.
            /// A remaining tie goes to the run with more leading zeros, so "007" sorts before "7".
            /// On return, each index points at the last digit of its run.
            /// </summary>
            private static int CompareNum(string s1, ref int i1, string s2, ref int i2)
            {
                //collect numbers
                int nonZeroStart1 = i1, nonZeroStart2 = i2;
                int start1 = i1, start2 = i2;
 
                // Afterwards start1 holds the index just past the run, and nonZeroStart1 the index
                // of its first non-zero digit.
                ScanNumEnd(s1, i1, ref start1, ref nonZeroStart1);
                ScanNumEnd(s2, i2, ref start2, ref nonZeroStart2);

                // end1 keeps the run's first index, and i1 moves back onto its last digit.
                int end1 = i1; i1 = start1 - 1;
                int end2 = i2; i2 = start2 - 1;

                // For "0099", the significant length is 2.
                int nonZeroLength1 = start1 - nonZeroStart1;
                int nonZeroLength2 = start2 - nonZeroStart2;

                //compare length of numbers
                if (nonZeroLength1 < nonZeroLength2) return -1;
                else if (nonZeroLength1 > nonZeroLength2) return 1;

                int j1, j2;
                // The significant lengths are equal at this point, so j2 stays inside s2's run.
                for (j1 = nonZeroStart1, j2 = nonZeroStart2; j1 <= i1; j1++, j2++)
                {
                    int cmp = s1[j1].CompareTo(s2[j2]);
                    if (cmp != 0) return cmp;
                }
    
                //compare leading zeroes
                int lz1 = start1 - end1;
                int lz2 = start2 - end2;

                // start - end is each run's total length. With equal significant digits, the
                // longer run has more leading zeros and sorts first. "00" sorts before "0".
                if (lz1 == lz2) return 0;
                else if (lz1 > lz2) return -1;
                else return 1;
            }

            /// <summary>
            /// Sets end to the index just past the run of digits beginning at start, and nzStart to
            /// the first non-zero digit in it. For an all-zero run, nzStart ends equal to end.
            /// </summary>
            private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
            {
                nzStart = start;
                end = start;
                bool countZeros = true;
                while (char.IsDigit(s, end))
                {
                    if (countZeros && s[end].Equals('0'))
                    {
                        nzStart++;
                    }
                    else countZeros = false;

                    end++;

                    // Stops at the end of the string before char.IsDigit would be asked about an
                    // index past it.
                    if (end >= s.Length) return;
                }
            }
        }

        /// <summary>
        /// Non-generic adapter, so StringLogicalComparer can drive Array.Sort over object arrays.
        /// </summary>
        public class NumericComparer : IComparer
        {
            public NumericComparer()
            { }

            /// <summary>
            /// Any pair where either value is not a string, including null, yields -1, whatever the
            /// order.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                // xName should never be null
                if ((x is string) && (y is string))
                {
                    //improved algorithm that works properly with multiple digits and decimals
                    return StringLogicalComparer.Compare((string)x, (string)y);
                }
                else return -1;
            }
        }

        /// <summary>
        /// This class compares two strings and sort those strings as expected. "1" is less than "2" and "1.1" is less "1.2": 
        /// But: "99" is less than "100"
        /// "1.2a" is less than "1.11b", "1.3" is less than "1.10c", "10a" is less than "100b"
        /// Disadvantage: Time
        ///  
        /// Example of using:
        /// var input = new[] { "1", "2", "1.1", "1.2", "10", "5b", "2b", "1b", "1a", "1.10c", "1.11b", "1.3", "10a", "100b", "99", "1.2a", "2.2.3", "2.1.2", "2.1.3", "2.1.1", "2.2" };
        /// var result = input.OrderBy(x => x, new NaturalSortComparer()).ToList();
        /// </summary>
        public class NaturalSortComparer<T> : IComparer<string>, IDisposable
        {
            /// <summary>
            /// Flips the sign of every result when the comparer is built for descending order.
            /// </summary>
            private bool isAscending;
            /// <summary>
            /// Caches each string's split parts. It grows with every distinct string compared until
            /// Dispose clears it, and Compare must not run after Dispose, which sets it to null.
            /// </summary>
            private Dictionary<string, string[]> table = new Dictionary<string, string[]>();

            public NaturalSortComparer(bool inAscendingOrder = true)
            {
                isAscending = inAscendingOrder;
            }

            /// <summary>
            /// Splits each string, with spaces removed, into alternating text and digit parts, and
            /// compares the parts in order. Two distinct strings where only one is null throw,
            /// because null cannot be a dictionary key.
            /// </summary>
            int IComparer<string>.Compare(string x, string y)
            {
                #region Equality

                // Two nulls, or equal strings, return 0 before any lookup.
                if (x == y)
                    return 0;

                #endregion

                #region Set up

                string[] x1, y1;

                if (!table.TryGetValue(x, out x1))
                {
                    // The capturing group keeps the digit runs in the result: "abc12def" gives
                    // "abc", "12", "def", and "12ab" gives "", "12", "ab".
                    x1 = Regex.Split(x.Replace(" ", ""), "([0-9]+)");
                    table.Add(x, x1);
                }

                if (!table.TryGetValue(y, out y1))
                {
                    y1 = Regex.Split(y.Replace(" ", ""), "([0-9]+)");
                    table.Add(y, y1);
                }

                #endregion

                #region Compare

                int returnVal;

                // The first differing part decides the result. A part equal in number but not in
                // text, such as "007" against "7", returns 0 without looking at later parts.
                for (int i = 0; i < x1.Length && i < y1.Length; i++)
                {
                    if (x1[i] != y1[i])
                    {
                        returnVal = PartCompare(x1[i], y1[i]);
                        return isAscending ? returnVal : -returnVal;
                    }
                }

                // When every shared part matches, the string with more parts sorts first, so "a1"
                // sorts before "a".
                if (y1.Length > x1.Length)
                {
                    returnVal = 1;
                }
                else if (x1.Length > y1.Length)
                {
                    returnVal = -1;
                }
                else
                {
                    returnVal = 0;
                }

                return isAscending ? returnVal : -returnVal;

                #endregion
            }

            /// <summary>
            /// Two integer parts compare numerically. Otherwise the parts compare as
            /// culture-sensitive text, including digit runs too long for int.
            /// </summary>
            private static int PartCompare(string left, string right)
            {
                int x, y;

                if (!int.TryParse(left, out x))
                    return left.CompareTo(right);

                if (!int.TryParse(right, out y))
                    return left.CompareTo(right);

                return x.CompareTo(y);
            }

            /// <summary>
            /// Empties the split cache and drops it, after which the comparer cannot be used.
            /// </summary>
            public void Dispose()
            {
                table.Clear();
                table = null;
            }
        }
    }
}
