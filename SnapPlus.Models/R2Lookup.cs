/*
 * Gives one-call soil and slope lookups against the R2 erosion data without the caller managing
 * the erosion model's lifetime. Each public method first confirms that the R2 data folder and
 * lookup database exist. It then opens a fresh ErosionModel on those paths inside a using block,
 * reads one value or a set of values, and disposes the model. If either path is missing, the
 * numeric lookups return -9999 and the combined lookup returns an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using System.IO;

namespace SnapPlus.Models
{
    /// <summary>
    /// Class to do the R2 Lookups for R2 Doctor
    /// </summary>
    public class R2Lookup
    {
        /// <summary>
        /// Checks the folder before the database file and logs an error naming the first missing
        /// path. Returns true only when both exist.
        /// </summary>
        private bool checkR2Paths()
        {
            bool success = false;
            // Check for R2 data folder
            if (!(Directory.Exists(Paths.R2DataDir)))
            {
                Log.WriteEntry("Cannot find " + Paths.R2DataDir, Log.Error);
                return success;
            }
            // Check for the lookup db
            if (!(File.Exists(Paths.R2DataBase)))
            {
                Log.WriteEntry("Cannot find " + Paths.R2DataBase, Log.Error);
                return success;
            }
            success = true;
            return success;
        }

        public double getDefaultSlope(string soilSymbol, string soilName, string state, string county)
        {
            // This -9999 is returned unchanged when the path check fails, marking the value as
            // unavailable.
            double slope = -9999;
            // Check for R2 data folder and lookup file
            if (!checkR2Paths())
            {
                return slope;
            }

            // The model is opened for this call alone and disposed at the end of the using block,
            // so nothing stays open between lookups.
            using (ErosionModel r2Temp = new ErosionModel(Paths.R2DataDir, Paths.R2DataBase))
            {
                slope = r2Temp.getDefaultSlope(soilSymbol, soilName, state, county);
            }
            return slope;
        }

        public double getDefaultSlopeLength(string soilSymbol, string soilName, string state, string county, bool inMeters)
        {
            double slopeLength = -9999;
            // Check for R2 data folder and lookup file
            if (!checkR2Paths())
            {
                return slopeLength;
            }

            using (ErosionModel r2Temp = new ErosionModel(Paths.R2DataDir, Paths.R2DataBase))
            {
                slopeLength = r2Temp.getDefaultSlopeLength(soilSymbol, soilName, state, county, inMeters);
            }
            return slopeLength;
        }

        /// <summary>
        /// Takes state and county first, unlike getDefaultSlope, and passes them to the model in
        /// that same order.
        /// </summary>
        public double getSoilT(string theState, string theCounty, string soilSymbol, string soilName)
        {
            double T = -9999;
            // Check for R2 data folder and lookup file
            if (!checkR2Paths())
            {
                return T;
            }

            using (ErosionModel r2Temp = new ErosionModel(Paths.R2DataDir, Paths.R2DataBase))
            {
                T = r2Temp.getSoilT(theState, theCounty, soilSymbol, soilName);
            }
            return T;
        }

        public double getSoilK(string theState, string theCounty, string soilSymbol, string soilName)
        {
            double K = -9999;
            // Check for R2 data folder and lookup file
            if (!checkR2Paths())
            {
                return K;
            }

            using (ErosionModel r2Temp = new ErosionModel(Paths.R2DataDir, Paths.R2DataBase))
            {
                K = r2Temp.getSoilK(theState, theCounty, soilSymbol, soilName);
            }
            return K;
        }

        /// <summary>
        /// Returns five strings in fixed order: slope, slope length, T, K, then texture
        /// description. Callers read them by position. If the path check fails, the list is empty
        /// rather than holding -9999 values.
        /// </summary>
        public List<string> getLookupTableValues(string theState, string theCounty, string soilSymbol, string soilName, bool inMeters)
        {
            List<string> LookupValues = new List<string>();

            // Check for R2 data folder and lookup file
            if (!checkR2Paths())
            {
                return LookupValues;
            }

            string slope = string.Empty;
            string slopeLength = string.Empty;
            string textureDescription = string.Empty;
            string soilT = string.Empty;
            string soilK = string.Empty;

            double result;

            // One model instance serves all five queries, instead of the open and dispose that
            // each single-value method does.
            using (ErosionModel r2Temp = new ErosionModel(Paths.R2DataDir, Paths.R2DataBase))
            {

                result = r2Temp.getDefaultSlope(soilSymbol, soilName, theState, theCounty);
                // ToString uses the current culture, so the decimal separator follows the
                // machine's settings.
                slope = result.ToString();
                result = r2Temp.getDefaultSlopeLength(soilSymbol, soilName, theState, theCounty, inMeters);
                slopeLength = result.ToString();
                result = r2Temp.getSoilT(theState, theCounty, soilSymbol, soilName);
                soilT = result.ToString();
                result = r2Temp.getSoilK(theState, theCounty, soilSymbol, soilName);
                soilK = result.ToString();
                textureDescription = r2Temp.getSoilTexture(theState, theCounty, soilSymbol, soilName);
            }

            LookupValues.Add(slope);
            LookupValues.Add(slopeLength);
            LookupValues.Add(soilT);
            LookupValues.Add(soilK);
            LookupValues.Add(textureDescription);

            return LookupValues;
        }
    }
}
