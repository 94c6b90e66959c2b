/*
 * Static date and time helpers: year range checks, timestamp formatting, soil-test age rules that
 * count a test taken in June or later as the next year, crop-year lookup handed to Parsers.Data,
 * elapsed-time measurements and a random date generator. The methods keep no state of their own
 * except the shared Random used by getRandomDay.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace SnapPlus.Utility {
    public static class DateTimeUtil {
        /// <summary>
        /// Both bounds are exclusive, so 1981 through 2099 pass and 1980 or 2100 fail, the same
        /// range getBoundedYear clamps to.
        /// </summary>
        public static bool isValidYear(int theYear) {
            return theYear > 1980 && theYear < 2100;
        }

        /// <summary>
        /// Clamps into the range isValidYear accepts, so 1975 becomes 1981 and 2150 becomes 2099.
        /// </summary>
        public static int getBoundedYear(int theYear) {
            if (theYear < 1981) theYear = 1981;
            if (theYear > 2099) theYear = 2099;
            return theYear;
        }

        public static string GetDateStamp() {
            return GetDateStamp(DateTime.Now);
        }

        public static string GetDateStamp(DateTime dateTime) {
            var result = "";
            try {
                // "HH" is the 24-hour clock, so 01:30 and 13:30 give different stamps.
                result = dateTime.ToString("yyyy-MM-ddTHHmm");
            } catch {}
            // Stays empty if formatting throws; a time of 14:07 ends the stamp with "T1407".
            return result;
        }

        public static bool isSoilTestAgeValid(string testDate, DateTime theDateTime) {
            var result = false;
            // Null or empty input counts as not valid and is not logged.
            if (testDate == null || testDate == "") return result;
            var theTestDate = new DateTime();
            try {
                theTestDate = DateTime.Parse(testDate);
            } catch (Exception ex) {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Bad DateTime format " + testDate + ": " + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                return result;
            }
            // June onward shifts to the next year, so a July 2020 test counts as 2021; checked in
            // March 2024, 2021 + 4 > 2024 is true, but in March 2025 it is false.
            var testYear = theTestDate.Month < 6 ? theTestDate.Year : theTestDate.AddYears(1).Year;
            var currYear = theDateTime.Month < 6 ? theDateTime.Year : theDateTime.AddYears(1).Year;
            result = (testYear + 4) > currYear;
            return result;
        }

        /// <summary>
        /// Uses the same June shift, so the result is the first shifted year in which
        /// isSoilTestAgeValid turns false; unparseable or null input is logged and gives 0.
        /// </summary>
        public static int getSoilTestNeededYear(string testDate) {
            var result = 0;
            var theTestDate = new DateTime();
            try {
                theTestDate = DateTime.Parse(testDate);
            } catch (Exception ex) {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Bad DateTime format " + testDate + ": " + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                return result;
            }
            result = theTestDate.Year + 4;
            if (theTestDate.Month >= 6) result++;
            return result;
        }

        public static int getCropYear(DateTime theDateTime) {
            // The crop-year rule itself lives in Parsers.Data.getCropYear; this only passes the
            // date as a yyyy-MM-dd string.
            return Parsers.Data.getCropYear(theDateTime.ToString("yyyy-MM-dd"));
        }

        public static int getCropYear() {
            return Parsers.Data.getCropYear(DateTime.Now.ToString("yyyy-MM-dd"));
        }

        public static void Sleep(int milliseconds) {
            Thread.Sleep(milliseconds);
        }

        public static string getElapsedTimeStr(Stopwatch sw) {
            var elapsed = sw.Elapsed;
            var result = "na";
            // Shows the largest nonzero unit and the components below it; below one second it
            // prints TotalMilliseconds, which can be fractional, and an exact zero falls through
            // to "0 Ticks".
            if (!(elapsed.Hours == 0)) result = string.Format("{0}h {1}m {2}s {3}ms", elapsed.Hours, elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds);
            else if (!(elapsed.Minutes == 0)) result = string.Format("{0}m {1}s {2}ms", elapsed.Minutes, elapsed.Seconds, elapsed.Milliseconds);
            else if (!(elapsed.Seconds == 0)) result = string.Format("{0}s {1}ms", elapsed.Seconds, elapsed.Milliseconds);
            else if (!(elapsed.TotalMilliseconds == 0)) result = string.Format("{0} Milliseconds", elapsed.TotalMilliseconds);
            else result = string.Format("{0} Ticks", elapsed.Ticks);
            return result;
        }

        /// <summary>
        /// Stops the stopwatch as a side effect, so later reads keep returning this value until it
        /// is restarted.
        /// </summary>
        public static double getElapsedTimeSec(Stopwatch sw) {
            //Measure the time elapsed  
            sw.Stop();
            return sw.Elapsed.TotalSeconds;
        }

        public static double getElapsedTimeSec(DateTime time) {
            return (DateTime.Now - time).TotalSeconds;
        }
        public static double getElapsedTimeMin(DateTime time) {
            return (DateTime.Now - time).TotalMinutes;
        }

        public static double getElapsedTimeHours(DateTime start, DateTime end) {
            return (end - start).TotalHours;
        }

        public static double getElapsedTimeHours(DateTime start) {
            return (DateTime.Now - start).TotalHours;
        }

        public static double getElapsedTimeDays(DateTime start, DateTime end) {
            return (end - start).TotalDays;
        }

        public static double getElapsedTimeDays(string start, string end) {
            var theStart = new DateTime();
            var theEnd = new DateTime();
            // Either string failing to parse gives -1; an end before start also gives a negative
            // number.
            if (!DateTime.TryParse(start, out theStart)) return -1;
            if (!DateTime.TryParse(end, out theEnd)) return -1;
            return getElapsedTimeDays(theStart, theEnd);
        }
        //returns a random date with time as a string
        public static string getRandomDay(int startYear)
        {
            DateTime start = new DateTime(startYear, 1, 1);
            // Counts whole days from January 1 of startYear to today; the result is formatted as
            // yyyy-MM-dd HH:mm:ss.
            int range = (DateTime.Today - start).Days;
            // The offset covers the range from January 1 of startYear to today.
            return start.AddSeconds(gen.NextDouble() * range * 24.0 * 60 * 60).ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// Created once with the class, so successive getRandomDay calls draw from one sequence.
        /// </summary>
        static System.Random gen = new System.Random();
    }
}
