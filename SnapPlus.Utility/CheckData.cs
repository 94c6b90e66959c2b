using System;
using System.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.CheckData
{
    /// <summary>
    /// Checks on the farm data of the open farm database (read through GetData and GetLookup):
    /// what a field's plan, crop years and applications hold, and whether the inputs the models
    /// need are there.
    /// </summary>
    public static class Data
    {
        private const string className = "CheckData: ";

        /// <summary>
        /// True when the field lies on an N restricted soil: the 590 restriction (is590) or the
        /// CAFO one names a restriction or a restricted soil symbol.
        /// </summary>
        public static bool hasNRestrictedSoil(FieldRestrictions restrictions, bool is590)
        {
            if (restrictions == null) return false;
            string restriction = is590 ? restrictions.NRestriction : restrictions.CafoNRestriction;
            string symbol = is590 ? restrictions.NRestrictionSoilSymbol : restrictions.CafoNRestrictionSoilSymbol;
            return !string.IsNullOrWhiteSpace(restriction) || !Parsers.Data.isEmptyOrNone(symbol);
        }

        /// <summary>
        /// True when the field has a manure application in a crop year from firstYear to lastYear.
        /// </summary>
        public static bool HasManure(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            return GetData.Data.getNutrientApps(farmID, fieldID, firstYear, lastYear).Count > 0;
        }

        /// <summary>
        /// True when the field has a manure application in the plan's P balance rotation years.
        /// </summary>
        public static bool HasManure(FieldPlans plan)
        {
            if (plan == null || plan.ID.Equals(Guid.Empty)) return false;
            return HasManure(plan.farmID, plan.fieldID, plan.PBalStartYear, plan.PBalStartYear + plan.PBalRotationLength - 1);
        }

        /// <summary>
        /// True for a field of a CAFO farm whose soil test P is 100 ppm or more.
        /// </summary>
        public static bool IsCafoSTP100(FieldPlans plan)
        {
            if (plan == null || plan.ID.Equals(Guid.Empty)) return false;
            Farms farm = GetData.Data.getFarmByID(plan.farmID);
            return farm != null && farm.IsCafo && plan.SoilTestP >= 100;
        }

        /// <summary>
        /// True when the crop year grows a crop (first or second) with a corn MRTN N rate.
        /// </summary>
        public static bool HasCornMRTN(CropYears cropYear)
        {
            if (cropYear == null || string.IsNullOrWhiteSpace(cropYear.CropName)) return false;
            return GetLookup.Data.getCropData_UsesCornMRTN(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 1), cropYear.CropYear)
                || GetLookup.Data.getCropData_UsesCornMRTN(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 2), cropYear.CropYear);
        }

        /// <summary>
        /// True when the crop year grows a crop (first or second) with a wheat MRTN N rate.
        /// </summary>
        public static bool HasWheatMRTN(CropYears cropYear)
        {
            if (cropYear == null || string.IsNullOrWhiteSpace(cropYear.CropName)) return false;
            return GetLookup.Data.getCropData_UsesWheatMRTN(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 1), cropYear.CropYear)
                || GetLookup.Data.getCropData_UsesWheatMRTN(GetLookup.Data.getA2809Crop(cropYear.CropName, cropYear.CropYear, 2), cropYear.CropYear);
        }

        /// <summary>
        /// True when a crop year from firstYear to lastYear grows potatoes.
        /// </summary>
        public static bool HasPotatoes(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            return GetData.Data.getCropYears(farmID, fieldID, firstYear, lastYear)
                .Exists(c => c.CropName != null && c.CropName.IndexOf("potato", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// True when the field has a crop year for the year with a crop in it.
        /// </summary>
        public static bool HasCropYear(Guid farmID, Guid fieldID, int year)
        {
            CropYears cropYear = GetData.Data.getCropYear(farmID, fieldID, year);
            return cropYear != null && !cropYear.ID.Equals(Guid.Empty) && !Parsers.Data.isEmptyOrNone(cropYear.CropName);
        }

        /// <summary>
        /// True when the crop year names its crop and tillage, which every model needs.
        /// </summary>
        public static bool IsValidCropYearInputs(CropYears cropYear)
        {
            return cropYear != null && !cropYear.ID.Equals(Guid.Empty)
                && !Parsers.Data.isEmptyOrNone(cropYear.CropName)
                && !string.IsNullOrWhiteSpace(cropYear.Tillage);
        }

        /// <summary>
        /// Checks the inputs the nutrient balance and P index models need on each field and sets
        /// the field's IsNutBalModelReady and IsPIndexModelReady. Returns one line per missing
        /// input; with logMissing set they are also written to the log.
        /// </summary>
        public static List<string> ValidateInputs(List<Fields> fields, bool logMissing)
        {
            List<string> missing = new List<string>();
            if (fields == null) return missing;

            foreach (Fields field in fields)
            {
                if (field == null) continue;
                bool hasName = !string.IsNullOrWhiteSpace(field.Name);
                bool hasSoil = !string.IsNullOrWhiteSpace(field.SoilSymbol) && !string.IsNullOrWhiteSpace(field.SoilSymbolAg);
                bool hasCrops = GetData.Data.getCropYears(field.farmID, field.ID).Exists(c => IsValidCropYearInputs(c));

                if (!hasName) missing.Add("Field name missing");
                if (!hasSoil) missing.Add(field.Name + ": No predominant soil map unit defined");
                if (!hasCrops) missing.Add(field.Name + ": Cropping data missing");

                field.IsNutBalModelReady = hasSoil && hasCrops;
                field.IsPIndexModelReady = hasName && hasSoil && hasCrops;
            }

            if (logMissing)
                foreach (string line in missing)
                    Log.WriteEntry(line, className + "ValidateInputs()", Log.Warning);

            return missing;
        }
    }
}
