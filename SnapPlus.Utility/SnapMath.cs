/*
 * Static helpers for unit conversion, rounding and integer bit masks. The conversion methods turn
 * pounds or dry tons into whole tons with away-from-zero rounding, and ConvertToTonsPerAcre picks
 * a factor by matching text in a units string. The buffer checks compare the area of a 300-ft
 * circle with the applied part of a field. The mask methods share one int mask in two forms:
 * "keys" are power-of-two values found in powersOfTwo, and "bits" are positions 0 to 31.
 * SetMaskKey turns a key into its position before calling SetMaskBit, which appends problems to a
 * caller-owned errMsg string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;  // Added in for wet tons field width calculation

namespace SnapPlus.Utility
{
    public static partial class SnapMath
    
    {
        // Added in for Wet Tons/Acre field width calculation

        public static int getStringWidth(string msg, Font theFont)
        {
            // MeasureText returns the rendered size of msg in the given font, so the width is in
            // pixels.
            System.Drawing.Size textSize = TextRenderer.MeasureText(msg, theFont);
            return textSize.Width;

        }


        /// <summary>
        /// AwayFromZero makes halves go outward, so 2.5 gives 3 and -2.5 gives -3, where plain
        /// Math.Round would give 2 and -2; Convert.ToInt32 throws if the rounded value is outside
        /// the int range.
        /// </summary>
        public static int RoundCorrect(double num)
        {
            return Convert.ToInt32(Math.Round(num, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Divides by 2000 and rounds half away from zero, so 3000 gives 1.5, which rounds to 2.
        /// </summary>
        public static int PoundsToMetricTons(double num)
        {
            double tons = num / 2000;
            return Convert.ToInt32(Math.Round(tons, MidpointRounding.AwayFromZero));
        }

        public static string PoundsToMetricTonsStr(double num)
        {
            return PoundsToMetricTons(num).ToString("N0");
        }

        /// <summary>
        /// pctSolid is a percentage; for example 4000 lb at 25 gives 2 tons / 0.25 = 8. When
        /// pctSolid is zero or negative, w keeps int.MinValue and that value is returned.
        /// </summary>
        public static int DryPoundsToWetTons(double num, double pctSolid)
        {
            double p = pctSolid / 100;
            double tons = num / 2000;
            double w = int.MinValue;
            if (p > 0)
                w = tons / p;
            return Convert.ToInt32(Math.Round(w, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Same as DryPoundsToWetTons but starts from tons, so 3 tons at 50 percent gives 6, and a
        /// non-positive pctSolid also returns int.MinValue.
        /// </summary>
        public static int DryTonsToWetTons(double dryTons, double pctSolid)
        {
            double p = pctSolid / 100;
            double w = int.MinValue;
            if (p > 0)
                w = dryTons / p;
            return Convert.ToInt32(Math.Round(w, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// theUnits must not be null, because ToLower is called on it. Matching is by substring on
        /// the lowercased text, so "dry ton" must be tested before "ton".
        /// </summary>
        public static double ConvertToTonsPerAcre(double theValue, double pctSolids, string theUnits)
        {
            double solidsPerUnit = 0.0;
            pctSolids = pctSolids / 100.0;                                          // convert % to [0.0,1.0]
            theUnits = theUnits.ToLower();
            double convFactor = 0.0;
            // When solids are near zero, convFactor stays 0.0, so the product below is 0 whatever
            // the units.
            if (pctSolids < 0.00001)
                solidsPerUnit = 0.0;    // defend against divide by zero problems.
            else if (theUnits.IndexOf("cubic yards/a") >= 0 || theUnits.IndexOf("cu yd/a") >= 0)     // "cubic yards/a" rather than "cubic yards" so that apps such as Straw Mulch which are cubic yards but not per acre are not matched
                convFactor = 0.84243;
            else if (theUnits.IndexOf("dry ton") >= 0)
            {
                // Dry tons already count only solids, so the percentage is forced to 1 and
                // theValue passes through unchanged.
                convFactor = 1.0;
                pctSolids = 1.0;
            }
            else if (theUnits.IndexOf("ton") >= 0)
                convFactor = 1.0;
            else if (theUnits.IndexOf("gal") >= 0)
                convFactor = 0.00417;
            else
                convFactor = 1.0;

            // Example: 10 cubic yards/a at 20 percent solids gives 10 * 0.84243 * 0.2 = 1.684860;
            // 5000 gal at 5 percent gives 1.0425. The result is rounded to 6 decimals.
            solidsPerUnit =
                Math.Round(theValue * convFactor * pctSolids, 6, MidpointRounding.AwayFromZero);

            return solidsPerUnit;
        }

        public static double getNInjectFromNH4(double TotalN, double NH4, double NInject, double DM)
        {
            // Returns NInject unchanged when TotalN or NH4 is not positive or DM is 2 or more.
            if (TotalN <= 0 || DM >= 2 || NH4 <= 0) return NInject;
            double InjectionLossRatio = NH4 - NInject;
            // Example: TotalN 10, NH4 9, NInject 1 gives a difference of 8, above 7.5, so NInject
            // becomes 8 + 0.25 * (10 - 9 - 1) = 8.
            if (InjectionLossRatio > .75 * TotalN)
                NInject = NH4 - NInject + .25 * (TotalN - NH4 - NInject);
            return NInject;
        }

        public static void getMinMax(ref int min, ref int max)
        {
            // Swaps the values in place so that min ends no larger than max.
            if (min > max)
            {
                int tmp = min;
                min = max;
                max = tmp;
            }
        }

        public static bool IsEven(int value)
        {
            return value % 2 == 0;
        }

        public static bool IsOdd(int value)
        {
            // Tests against 0 instead of 1, because % keeps the sign of a negative value (-3 % 2
            // is -1).
            return value % 2 != 0;
        }


        /// <summary>
        /// Determines whether or not the value passed in is between the low and high values passed in inclusive.
        /// </summary>
        public static bool isBetween(double value, double low, double high)
        {
            // When low is greater than high, no value can pass, so the result is false.
            return (low <= value && value <= high);
        }

        public static void isInBuffer(double PercentOfField, double Acres, out bool is200ft, out bool is100ft, out bool is50ft)
        {
            // The 39.55 test is the strictest, and each looser flag ORs in the stricter ones, so
            // is50ft implies is100ft, which implies is200ft.
            is50ft = isInBuffer(PercentOfField, Acres, 300.0, 39.55);
            is100ft = is50ft || isInBuffer(PercentOfField, Acres, 300.0, 29.15);
            is200ft = is50ft || is100ft || isInBuffer(PercentOfField, Acres, 300.0, 10.83);
        }

        public static bool isInBuffer(double PercentOfField, double Acres, double buffer, double r)
        {
            bool is200ft = false;
            // A zero or negative percentage returns false without computing anything.
            if (PercentOfField > 0)
            {
                // Example: 100 percent of 10 acres is about 435,601 sq ft; a 300-ft circle is
                // about 282,743 sq ft, so about 64.9 percent, which meets 39.55. Zero acres makes
                // the division give positive infinity, so the result is true.
                double fieldAcresApplied = (PercentOfField / 100.0) * Acres;
                double AreaOfFieldSquareFeet = fieldAcresApplied * 43560.078059659885;      // 43560.078059659885 = Convert.ToDouble(peAppConstants.car.SQUARE_FEET_PER_ACRE));
                double circleAreaBuffer = (Math.PI * Math.Pow(buffer, 2));                  // area of whole waterway setback circle
                double percWaterwayBuffer = (circleAreaBuffer / AreaOfFieldSquareFeet) * 100;
                is200ft = percWaterwayBuffer >= r;                                          // if percWaterwayBuffer < r (10.83) then manure will be setback another 50 ft
            }
            return is200ft;
        }

        /// <summary>
        /// Returns 0.5 * D^2 * (baseAngle - sin baseAngle), where D = h + r and baseAngle is in
        /// radians, as Math.Sin expects.
        /// </summary>
        static public double getAreaOfCircularSector(double h, double r, double baseAngle)
        {
            double perimeter = 0;
            double D = h + r;
            double chord = D * baseAngle;
            double sagitta = Math.Sqrt(h * (2 * D - h));

            perimeter = 0.5 * D * D * (baseAngle - Math.Sin(baseAngle));
            return perimeter;
        }

        public static bool getAppRate(ref double val)
        {
            bool retVal = true;
            try
            {
                // Negative, NaN or infinite rates are replaced by 0 and reported by a false
                // return.
                if (Double.IsNaN(val) || double.IsInfinity(val) || double.IsNegativeInfinity(val) || double.IsPositiveInfinity(val) || val < 0)
                {
                    retVal = false;
                    val = 0;
                }
            }
            catch (Exception)
            {
                retVal = false;
                val = 0;
            }
            return retVal;
        }

        /// <summary>
        /// Holds 2^0 through 2^30, 31 entries, so each value's index equals its bit position.
        /// </summary>
        public static List<int> powersOfTwo = new List<int>
            {1,2,4,8,16,32,64,128,256,512,1024,2048,4096,8192,16384,32768,	//  0 - 15
             65536,131072,262144,524288,1048576,2097152,4194304,8388608,16777216,33554432, 67108864, 134217728, 268435456, 536870912, 1073741824};   //  16 - 31
        /// <summary>
        /// Returns bit positions rather than the powers themselves, so (4, 32) gives [2, 3, 4, 5].
        /// If maxKey is not in the list, max is -1 and the list comes back empty.
        /// </summary>
        static public List<int> GetPowersOfTwo(int minKey, int maxKey)
        {
            List<int> powers = new List<int>();
            int min = powersOfTwo.IndexOf(minKey);
            int max = powersOfTwo.IndexOf(maxKey);
            for (int i = min; i <= max; i++)
            {
                powers.Add(i);
            }
            return powers;
        }
        static public int IndexOfPowersOfTwo(int key)
        {
            // Gives -1 for anything not in the list, such as 0, negatives or values that are not
            // powers of two.
            return powersOfTwo.FindIndex(f => f.Equals(key));
        }
        static public int SetMaskKey(int mask, int key, bool value, ref string errMsg)
        {
            // A key that is not a listed power becomes bit -1, which SetMaskBit reports in errMsg
            // and leaves the mask unchanged.
            int bit = IndexOfPowersOfTwo(key);
            return SetMaskBit(mask, bit, value, ref errMsg);
        }
        static public int SetMaskKeys(List<int> keys, bool state)
        {
            // Negative keys are skipped, and the messages collected in the local errMsg are not
            // returned.
            int mask = 0; string errMsg = "";
            foreach (int key in keys)
                if (key >= 0)
                    mask = SetMaskKey(mask, key, state, ref errMsg);
            return mask;
        }
        static public bool isMaskKeySet(int mask, int key)
        {
            // key is a value, not a position; a key with several bits counts as set if any of them
            // overlap, so mask 6 with key 4 is true.
            return ((mask & key) != 0);
        }
        static public List<int> GetMaskKeys(int mask, int maxKey)
        {
            // Capping at 2^30 keeps the doubling loop within positive ints; a maxKey below 1
            // yields an empty list.
            if (maxKey > 1073741824)
                maxKey = 1073741824;
            List<int> setBits = new List<int>();
            for (int key = 1; key > 0 && key <= maxKey; key *= 2)
            {
                if (isMaskKeySet(mask, key))
                {
                    setBits.Add(key);
                }
                // Stops at 2^30 before doubling it, which would overflow to a negative int.
                if (key == 0 || key >= 1073741824)
                    break;
            }
            return setBits;
        }
        /// <summary>
        /// Lists keys whose state matches, so passing false lists the unset keys up to maxKey.
        /// </summary>
        static public List<int> GetMaskKeys(int mask, int maxKey, bool state)
        {
            if (maxKey > 1073741824)
                maxKey = 1073741824;
            List<int> setBits = new List<int>();
            for (int key = 1; key > 0 && key <= maxKey; key *= 2)
            {
                bool isSet = isMaskKeySet(mask, key);
                if (isSet == state)
                {
                    setBits.Add(key);
                }
                if (key == 0 || key >= 1073741824)
                    break;
            }
            return setBits;
        }
        static public List<int> GetMaskBitsSet(int mask)
        {
            List<int> setBits = new List<int>();
            // Checks all 32 positions, including bit 31, the sign bit.
            for (int i = 0; i < 32; i++)
            {
                if (isMaskBitSet(mask, i))
                {
                    setBits.Add(i);
                }
            }
            return setBits;
        }
        static public int GetBitFromKey(int key)
        {
            // Takes the base-2 logarithm and truncates it, so key 8 gives 3.
            return (int)(Math.Log(key) / Math.Log(2));
        }
        /// <summary>
        /// First pass reports expected keys missing from the mask; second pass reports set keys
        /// that are not in the expected list.
        /// </summary>
        static public List<String> logMaskDifferences(int mask, List<int> keys, string name)
        {
            List<string> logs = new List<string>();
            foreach (var key in keys)
            {
                if (!isMaskKeySet(mask, key)) logs.Add(key + " not set in " + name);
            }
            List<int> setBits = GetMaskKeys(mask, 1073741824, true);
            foreach (int key in setBits)
            {
                if (keys.FindIndex(k => k.Equals(key)) < 0) logs.Add(key + " key set in " + name + " but not in keys");
            }

            return logs;
        }

        static public int SetMaskBit(int mask, int bit, bool value, ref string errMsg)
        {
            // An out-of-range bit is recorded in errMsg, a negative mask is reset to 0, and the
            // mask is returned without any bit being changed.
            if (bit < 0 || bit > 31) // check for out of range bit
            {
                errMsg += "Input Bit " + bit + " out of range 0 to 31;  mask=" + mask + ".\t";
                if (mask < 0) mask = 0;
                if (bit < 0 || bit > 31) return mask;
            }
            // Is the mask out of range?  // Check for inputs out of range.

            if (mask < 0)                                       // input mask must be >0
            {
                errMsg += "Input Mask < 0  mask=" + mask + "  bit = " + bit + ".\t";
                mask = 0;
            }
            int inputMask = mask;
            try
            {
                // Setting bit 31 gives 1 << 31, which is int.MinValue, so the result is negative;
                // that is reported below but the mask is still returned.
                if (value)
                    mask |= (1 << bit);                         // set the bit
                else
                    mask &= ~(1 << bit);                        // reset the bit
            }
            catch (Exception ex)
            {
                errMsg += ex.Message + "  bit=" + bit + ".\t";
                mask = inputMask;                               // return the inputMask.
            }
            if ((mask < 0) || (mask > int.MaxValue))
            {
                errMsg += "Mask " + mask + " out of range 0 to " + int.MaxValue + ";  bit=" + bit + ".\t";
            }
            return mask;
        }

        static public int SetMaskBits(List<int> bits, ref string errMsg)
        {
            int mask = 0;
            // errMsg is cleared first, then each SetMaskBit call appends to it.
            errMsg = "";
            foreach (int bit in bits)
            {
                mask = SetMaskBit(mask, bit, true, ref errMsg);
            }
            return mask;
        }

        static public bool isMaskBitSet(int mask, int bit)
        {
            // The arithmetic shift brings position bit to the lowest place, and & 1 keeps only it.
            return ((mask >> bit) & 1) == 1;
        }

        static public List<int> GetMaskBits(int mask, int maxBit)
        {
            List<int> setBits = new List<int>();
            // maxBit is inclusive, so passing 3 checks positions 0 through 3.
            for (int i = 0; i <= maxBit; i++)
            {
                if (isMaskBitSet(mask, i))
                {
                    setBits.Add(i);
                }
            }
            return setBits;
        }

        /// <summary>
        /// Checks some error values and determines if based on those values, non erosion calculations are not neccessary.
        /// </summary>
        public static bool isNonErosionNeccessary(int InvalidModelMask)
        {
            bool retVal = false;
            // Returns true when either key 16 or key 4 is set in the mask.
            retVal = SnapMath.isMaskKeySet(InvalidModelMask, 16) || SnapMath.isMaskKeySet(InvalidModelMask, 4);
            return retVal;
        }

        /// <summary>
        /// Checks some error values and determines if based on those values, erosion calculations are not neccessary.
        /// </summary>
        public static bool isErosionNeccessary(int InvalidModelMask)
        {
            // Returns true when either key 1 or key 2 is set in the mask.
            return SnapMath.isMaskKeySet(InvalidModelMask, 1) || SnapMath.isMaskKeySet(InvalidModelMask, 2);
        }


    }

}
