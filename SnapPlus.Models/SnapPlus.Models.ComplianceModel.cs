/*
 * Holds the working state used while checking one nutrient or fertilizer application, in a private
 * record nested in the partial ComplianceModel. It covers the crop year, season, cover values,
 * crop names, source records, application types and rate, and yes/no conditions about timing,
 * incorporation, site and source kind. Being private and nested, it can only be created or read by
 * ComplianceModel code.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        
        private class TProblemsWithApplications
        {
            /// <summary>
            /// Fields with no initializer start at their type's default: 0 for numbers, false for
            /// flags, null for strings and references.
            /// </summary>
            public int cropYear = 0;
            public int seasonCode;
            public double surface;
            public double canopy;
            public string prevCropName;
            public string CropName;

            public NutrientAppType HasAppProblems;
            public NutrientSources nutSources = null;
            public FertilizerSources fertSources = null;
            public bool manureIsProhibited = false;
            public bool inRotation = false;
            public bool isFallApp = false;
            public bool isSpringApp = false;
            public bool isSummerApp = false;
            public bool isFertilizer = false;
            public bool hasFilters = false;
            public bool hasCover = false;
            public bool areErosionResultsValid;
            public bool prevCoverCrop;
            public bool isFallSeeded;
            public bool isSpringPlanted;

            /// <summary>
            /// The overall, nitrogen and phosphate application types are three separate values, and
            /// each starts at the enum's zero value.
            /// </summary>
            public NutrientAppType appType = 0;
            public NutrientAppType appTypeN = 0;
            public NutrientAppType appTypeP2O5 = 0;
            public AbstractSnapPlus.NPKValues npkWinterCredit = null;
            public int incorp = 0;
            public double appRate = 0;
            public string appSeason = "";
            public bool hasConservation = false;
            public bool isCafo = false;
            public bool isManure = false;
            public bool isGrazing = false;
            public bool isBiosolid = false;
            public bool isWinterApp = false;
            public bool isSpringOrSummerApp = false;
            public bool checkSWQMANonWinterUnincorp;
            public bool isNotSpringApp = false;
            public bool isUnincorpDryFert = false;
            
            public bool isHighlyPermeable = false;
            public bool isManureProhibited = false;
            /// <summary>
            /// isIncorporated starts false and isUnincorporated starts true, but nothing in this
            /// class keeps them opposite, so each has to be set on its own.
            /// </summary>
            public bool isIncorporated = false;
            public bool isUnincorporated = true;
            public bool isSolid = false;
            public bool isCompostOrTreated = false;
            public bool isSWQMA = false;
            public bool isLongTermNoTill;
            public bool kOnly = false;
        }

    }
}
