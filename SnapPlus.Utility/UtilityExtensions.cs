using System.Collections.Generic;

namespace SnapPlus.Utility
{
    /// <summary>
    /// Extension forms of the SnapMath mask and Parsers list helpers.
    /// </summary>
    public static class UtilityExtensions
    {
        /// <summary>Same as SnapMath.SetMaskKey: key is the bit's value, such as 8.</summary>
        public static int SetMaskKey(this int mask, int key, bool value, ref string errMsg)
        {
            return SnapMath.SetMaskKey(mask, key, value, ref errMsg);
        }

        /// <summary>Same as SnapMath.isMaskKeySet: key is the bit's value, such as 8.</summary>
        public static bool isMaskKeySet(this int mask, int key)
        {
            return SnapMath.isMaskKeySet(mask, key);
        }

        /// <summary>Same as Parsers.isEmptyOrNone.</summary>
        public static bool isEmptyOrNone(this string name)
        {
            return Parsers.Data.isEmptyOrNone(name);
        }

        /// <summary>Same as Parsers.SortNumericList.</summary>
        public static List<string> SortNumericList(this List<string> theList)
        {
            return Parsers.Data.SortNumericList(theList);
        }
    }
}
