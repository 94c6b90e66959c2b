using System;

namespace SnapPlus.SQL
{
    static class SQLiteRealString
    {
        /// <summary>
        /// SQLite does not deal with NaN, +/-Infinity Double values; these must be replaced with -9999.
        /// SQLite will convert these to null if attempting to place them into a double field
        /// </summary>
        public static string ToSQLiteRealString(this Double num)
        {
            // NaN and both infinities become -9999; every finite value, including zero and
            // negatives, passes through unchanged.
            var result = num;
            if (Double.IsInfinity(num))
            {
                result = -9999;
            }
            else if(Double.IsNaN(num))
            {
                result = -9999;
            }
            // The invariant culture keeps the decimal point under a comma-decimal culture.
            return result.ToString(System.Globalization.CultureInfo.InvariantCulture);//in general, do not use -9999 or other magic numbers. In this case, SQLite will replace Infinity and NaNs with blanks- a bad thing (tm).
        }

    }
}
