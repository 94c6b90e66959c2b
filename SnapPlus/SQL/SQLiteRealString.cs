using System;
using System.Globalization;

namespace SnapPlus.SQL
{
    static class SQLiteRealString
    {
        public static string ToSQLiteRealString(this Double num)
        {
            Double converted = num;
            // Negative infinity and NaN both become -9999.0; positive infinity passes through
            // unchanged.
            if (Double.IsNegativeInfinity(num))
            {
                converted = -9999.0;
            }
            else if (Double.IsNaN(num))
            {
                converted = -9999.0;
            }
            
            // Uses the invariant culture's format, so the decimal separator is always a period.
            return converted.ToString(CultureInfo.InvariantCulture);
        }
    }
}
