using System;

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
            
            // Uses the current culture's format, so the decimal separator can vary.
            return converted.ToString();
        }
    }
}
