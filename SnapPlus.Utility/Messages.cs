/*
 * Provides updateTillageCompatible, which takes nutrient, year, season, incorporation and tillage
 * details but returns an empty string for any input.
 */
namespace SnapPlus.Utility
{
    public static class Messages
    {
        public static string updateTillageCompatible(
            int nutrientCode, int cropYear, int seasonCode, int incorpCode,
            string theSource, string lastTillage, string thisTillage, string theValue)
        {
            string message = "";

            return message;
        }
    }
}
