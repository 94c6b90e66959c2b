#region Namespaces

using System;
using System.Collections.Generic;

using SnapPlus.Abstract;
using Syslog = SnapPlus.Logging.Syslog;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;


#endregion

namespace SnapPlus.Utility
{
    /// <summary>
    /// Singleton holding the reference tables and message texts; the only instance is built once by
    /// the static field initializer, so every table is filled before Data is first read.
    /// </summary>
    public class Lists : AbstractSnapPlus
    {


        #region Class Implementation

        #region Error Strings

        private const string exceptionHeader = "Lists exception: ";

        #endregion

        #region Class Constants

        private const string className = "Lists: ";

        public const int CALIBRATION_NONE = 0;
        public const int CALIBRATION_CUSTOM = 1;
        public const int CALIBRATION_EQUIPMENT = 2;
        public const int CALIBRATION_CALCULATED_RATE = 4;

        // Copies of the Const values under the names other parts use.
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_A = Const.PRACTICE_MASK_A;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_B = Const.PRACTICE_MASK_B;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_C = Const.PRACTICE_MASK_C;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_D = Const.PRACTICE_MASK_D;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_E = Const.PRACTICE_MASK_E;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_F = Const.PRACTICE_MASK_F;
        public const int MASK_WINTER_MANURE_SPREADING_PRACTICE_G = Const.PRACTICE_MASK_G;
        public const int SEASON_BEFORE_JANUARY = Const.WINTER;

        public enum IncorporationMethod { NOT_INCORPORATED = Const.UNINCORPORATED, INCORPORATED = Const.INCORPORATED, INJECTED = Const.INJECTED, GRAZING = Const.GRAZING }

        #endregion

        public static Lists Data
        {
            get
            {
                return instance;
            }
        }

        #region Properties
        public string SoilDataInfoHeader { get; set; }
        public List<string> SoilDataInfo { get; set; }
        public List<string> StatesAllowed { get; set; }
        public List<string> AllStates { get; set; }
        public List<string> oldPasture { get; set; }
        public List<string> newPasture { get; set; }
        public List<string> fallSeededCoverCrops { get; set; }

        public string SoilDataInfoHeader303 { get; set; }
        public List<string> SoilDataInfo303 { get; set; }

        public enum strategyProblem:int
        {
            NONE = 0,
            NO_TILL = 1,
            NOT_NO_TILL = 2,
            BUFFER_100 = 3,
            RESIDUE = 4,
            LIQUID = 5,
            SOLID = 6,
            INJECT_ONLY = 7,
            INJECT_ONLY_SWQMA = 8,
            CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A = 9,
            CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_B = 10,
            CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D = 11,
            CAFO_LONG_TERM_NO_TILL_IN_ROTATION_LOW = 12,
            CAFO_LONG_TERM_NO_TILL_IN_ROTATION_HIGH = 13,
            CAFO_LONG_TERM_NO_TILL_OUT_OF_ROTATION = 14,
            PROBLEM_MAX = 15,
        }

        public List<string> SpreaderCalibrationMethods { get; set; }

        public List<string> MonthsAbbr { get; set; }
        public List<string> SpreadingStrategyProblems { get; set; }
        public List<string> NoTillageList { get; set; }

        public List<string> countyNames2014 { get; set; }
        public List<string> countyNames2015 { get; set; }
        public List<string> cropNames2014 { get; set; }
        public List<string> cropNames2015 { get; set; }
        public List<string> tillageNames2014 { get; set; }
        public List<string> tillageNames2015 { get; set; }
        public List<string> cropNamesFrom2015 { get; set; }
        public List<string> cropNamesTo2016 { get; set; }
        public List<string> cropAbbrFrom2015 { get; set; }
        public List<string> cropAbbrTo2016 { get; set; }
        public List<string> tillageAbbrFrom2015 { get; set; }
        public List<string> tillageAbbrTo2016 { get; set; }
        public List<string> tillageCrops2016 { get; set; }

        public Dictionary<int, string> GuidanceMessages { get; set; }
        public Dictionary<int, string> WarningMessages { get; set; }
        public Dictionary<int, string> ComplianceMessages { get; set; }
        public Dictionary<int, string> CafoWinterSolidMessages { get; set; }
        public Dictionary<int, string> CafoWinterSetbackMessages { get; set; }
        public Dictionary<int, string> FF2ConversionResults { get; set; }

        public Dictionary<string, int> SpecialNeedsCrops{ get; set; }
        public Dictionary<int, string> SpecialNeedsCropsStr { get; set; }
        public Dictionary<string, int> LimeNIContent { get; set; }
        public Dictionary<int, string> LimeNIContentStr { get; set; }//uses string of the lookup to get value.
        public Dictionary<string, int> A2809VersionDate { get; set; }
        public Dictionary<int, string> A2809VersionDateStr { get; set; }
        public Dictionary<string, int> AnimalUnits { get; set; }
        public Dictionary<int, string> AnimalUnitsStr {get;set;} //use string of the lookup to get value.
        public Dictionary<string, int> LiquidWasteCollected { get; set; }
        public Dictionary<int, string> LiquidWasteCollectedStr { get; set; } 
        public Dictionary<string, int> AnimalUnitsFed { get; set; }
        public Dictionary<int, string> AnimalUnitsFedStr { get; set; } 
        public Dictionary<string, int> BioSolidAppRateUnits { get; set; }
        public Dictionary<int, string> BioSolidAppRateUnitsStr { get; set; } 
        public Dictionary<string, int> BioSolidAnalysisUnits { get; set; }
        public Dictionary<int, string> BioSolidAnalysisUnitsStr { get; set; } 
        public Dictionary<string, NutrientRateUnits> NutrientRateUnitLookup { get; set; }
        public Dictionary<string, int> ManureBiosolidGroups { get; set; }
        public Dictionary<int, string> ManureBiosolidGroupStr { get; set; } 
        public Dictionary<string, int> ManureGrazingGroups { get; set; }
        public Dictionary<int, string> ManureGrazingGroupStr {get;set;}
        public Dictionary<string, int> Seasons { get; set; }
        public Dictionary<int, string> SeasonStr { get; set; } 
        public Dictionary<string, int> GrazingSeasons { get; set; }
        public Dictionary<int, string> GrazingSeasonStr { get; set; } 
        public Dictionary<string, int> SelectedAcresOptions { get; set; }
        public Dictionary<int, string> SelectedAcresOptionsStr { get; set; } 
        public Dictionary<string, int> NutrientClasses { get; set; }
        public Dictionary<int, string> NutrientClassStr { get; set; } 
        public Dictionary<string, int> AppTimes { get; set; }
        public Dictionary<int, string> AppTimesStr { get; set; } 
        public Dictionary<string, int> MessagesNutrientExcess { get; set; }
        public Dictionary<int, string> MessagesNutrientExcessStr { get; set; } 
        public bool NAPisOpen = false;

        public Dictionary<string, int> CafoSWQMAStrategy { get; set; }
        public Dictionary<int, string> CafoSWQMAStrategyStr { get; set; } //use string of the lookup to get value.

        public Dictionary<string, int> SpreadMethodManure { get; set; }
        public Dictionary<int, string> SpreadMethodManureStr { get; set; } //use string of the lookup to get value.
        public Dictionary<string, int> SpreadMethodFertilizer { get; set; }
        public Dictionary<int, string> SpreadMethodFertilizerStr { get; set; } //use string of the lookup to get value.
        public Dictionary<string, int> SpreadMethodGrazing { get; set; }
        public Dictionary<int, string> SpreadMethodGrazingStr { get; set; } //use string of the lookup to get value.
        public Dictionary<string, int> Contour { get; set; }
        public Dictionary<int, string> ContourStr { get; set; } //use string of the lookup to get value.
        public Dictionary<string, int> FilterStrips { get; set; }
        public Dictionary<int, string> FilterStripStr { get; set; } //use string of the lookup to get value.
        public Dictionary<bool, string> FieldRestrictionsStr { get; set; }
        public Dictionary<string, bool> FertilizerRateUnits { get; set; }
        public Dictionary<bool, string> FertilizerRateUnitStr { get; set; }
        public Dictionary<string, int> FertilizerCostRateUnits { get; set; }
        public Dictionary<int, string> FertilizerCostRateUnitsStr { get; set; }
        public Dictionary<int, double> FertilizerCostFactors { get; set; }
        public Dictionary<string, bool> ManureRateUnits { get; set; }
        public Dictionary<bool, string> ManureRateUnitStr { get; set; }//like a lookup to the ManureRateUnits object so you need to pass the reference in if you want to use it.
        public Dictionary<string, bool> ManureVolumeUnits { get; set; }
        public Dictionary<bool, string> ManureVolumeUnitStr { get; set; }//like a lookup to the ManureVolumeUnits object so you need to pass the reference in if you want to use it.

        public Dictionary<string, int> LegumeDensity { get; set; }
        public Dictionary<int, string> LegumeDensityStr { get; set; }
        public Dictionary<string, int> LegumeRegrowth { get; set; }
        public Dictionary<int, string> LegumeRegrowthStr { get; set; }

        public Dictionary<string, double> MRTNPriceRatio { get; set; }
        public Dictionary<double, string> MRTNPriceRatioStr { get; set; }
        public Dictionary<string, int> MRTNRangePoint { get; set; }
        public Dictionary<int, string> MRTNRangePointStr { get; set; }
        public Dictionary<string, double> MRTNPriceRatioWheat { get; set; }
        public Dictionary<double, string> MRTNPriceRatioWheatStr { get; set; }
        public Dictionary<string, int> MRTNRangePointWheat { get; set; }

        public Dictionary<string, int> Comparisons { get; set; }
        public Dictionary<int, string> ComparisonsStr { get; set; }
        public Dictionary<string, int> GroupLabels { get; set; }
        public Dictionary<int, string> GroupLabelsStr { get; set; }

        /// <summary>
        /// Both the empty string and the text of None map to None, so a blank interpretation
        /// parses the same way as a stored "None".
        /// </summary>
        public Dictionary<string, SoilTestInterpretation> SoilTestInterpLookup = new Dictionary<string, SoilTestInterpretation>()
        {
            { "", SoilTestInterpretation.None },
            { SoilTestInterpretation.None.ToString(), SoilTestInterpretation.None},
            { SoilTestInterpretation.VeryLow.ToString(), SoilTestInterpretation.VeryLow},
            { SoilTestInterpretation.Low.ToString(), SoilTestInterpretation.Low },
            { SoilTestInterpretation.Optimum.ToString(), SoilTestInterpretation.Optimum },
            { SoilTestInterpretation.High.ToString(), SoilTestInterpretation.High },
            { SoilTestInterpretation.VeryHigh.ToString(), SoilTestInterpretation.VeryHigh },
            { SoilTestInterpretation.ExcessivelyHigh.ToString(), SoilTestInterpretation.ExcessivelyHigh },
            // The texts the lookup tables hold.
            { "Very Low", SoilTestInterpretation.VeryLow },
            { "Very High", SoilTestInterpretation.VeryHigh },
            { "Excessively High", SoilTestInterpretation.ExcessivelyHigh }
        };


        /// <summary>
        /// The positive codes are powers of two, so several practices can be ORed into one value.
        /// For example, a + c = 1 | 4 = 5. Code 0 means none are selected. The negative codes are
        /// instruction texts, not practices, and never take part in the bit set.
        /// </summary>
        public Dictionary<int, string> WinterSpreadingPractices = new Dictionary<int, string>()
        {
            { 0, "No Winter spreading practices selected." },
            { 1, "a. Contour buffer strips or contour strip cropping."},
            { 2, "b. Leave all crop residue (this prohibits removal of silage or bedding) and no fall tillage."},
            { 4, "c. Apply in intermittent strips on no more than 50% of the field."},
            { 8, "d. Apply on no more than 25% of the field during each application waiting a minimum of 14 days between applications."},
            { 16, "e. Reduce application rate to 3,500 gallons or 30 pounds of P2O5, whichever is less."},
            { 32, "f. No application within 200 feet of all concentrated flow channels."},
            { 64, "g. Fall tillage is on the contour and slopes are less than 6%."},
            { -2, "If implementing c, d, or e, describe in the non-compliance explanations box." },
            { -1, "If implementing b, c, or d, explain in non-compliant applications box." }
        };

        public Dictionary<string, int> BelowFieldSlopeToWater { get; set; }
        public Dictionary<int, string> BelowFieldSlopeToWaterStr { get; set; }

        public Dictionary<string, int> DistanceToPerennialWater { get; set; }
        public Dictionary<int, string> DistanceToPerennialWaterStr { get; set; }

        public Dictionary<string, int> TSSDeliveryToWater50 { get; set; }
        public Dictionary<int, string> TSSDeliveryToWater50Str { get; set; }
        public Dictionary<string, int> TSSDeliveryToWater25 { get; set; }
        public Dictionary<int, string> TSSDeliveryToWater25Str { get; set; }
        public Dictionary<string, int> TSSDeliveryToWater10 { get; set; }
        public Dictionary<int, string> TSSDeliveryToWater10Str { get; set; }

        public Dictionary<string, int> DailyLogSpreadMethod { get; set; }
        public Dictionary<int, string> DailyLogSpreadMethodStr { get; set; }
        public Dictionary<string, int> DailyLogSoilConditions { get; set; }
        public Dictionary<int, string> DailyLogSoilConditionsStr { get; set; }
        public Dictionary<string, int> DailyLogClasses { get; set; }
        public Dictionary<int, string> DailyLogClassesStr { get; set; }
        public Dictionary<string, int> MapRestrictionFeatures { get; set; }
        public Dictionary<int, string> MapRestrictionFeaturesStr { get; set; }
        public Dictionary<string, int> MapFieldAcres { get; set; }
        public Dictionary<int, string> MapFieldAcresStr { get; set; }
        public Dictionary<string, int> MyFieldProblems { get; set; }
        public Dictionary<int, string> MyFieldProblemsStr { get; set; }
        public Dictionary<string, int> NutrientApplicationRateDocumentation { get; set; }
        public Dictionary<int, string> NutrientApplicationRateDocumentationStr { get; set; }

        public List<string> InTransitionCountyNames { get; set; }
        public List<string> SouthTransitionCountyNames { get; set; }
        public List<string> AllTransitionCountyNames { get; set; }
        public List<string> TiledYieldPotentialCounties { get; set; }

        #endregion Properties

        #region Constructor

        private Lists()
        {
            try
            {
                this.SoilDataInfo = new List<string>();
                this.SoilDataInfo303 = new List<string>();
                this.SpreaderCalibrationMethods = new List<string>();
                this.SpreadingStrategyProblems = new List<string>();
                this.NoTillageList = new List<string>();
                this.FF2ConversionResults = new Dictionary<int, string>();

                // The text-keyed dictionaries ignore case, so "fall" and "Fall" find the same
                // code. The code-keyed "Str" dictionaries use the default comparer.
                this.SpecialNeedsCrops = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.SpecialNeedsCropsStr = new Dictionary<int, string>();

                this.LimeNIContent = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.LimeNIContentStr = new Dictionary<int, string>();

                this.A2809VersionDate = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.A2809VersionDateStr = new Dictionary<int, string>();

                this.MessagesNutrientExcess = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.MessagesNutrientExcessStr = new Dictionary<int, string>();

                this.AnimalUnits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.AnimalUnitsFed = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.BioSolidAppRateUnits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.BioSolidAnalysisUnits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                
                try
                {
                    // Many spellings of a unit, including ones with trailing periods, resolve to
                    // the same NutrientRateUnits value. Case is ignored, so "TONS" and "tons" both
                    // work.
                    this.NutrientRateUnitLookup = new Dictionary<string, NutrientRateUnits>(StringComparer.OrdinalIgnoreCase){
                        {"Tons",                                  NutrientRateUnits.TonsPerAcre },
                        {"tons/acre",                             NutrientRateUnits.TonsPerAcre },
                        {"tons/ac",                               NutrientRateUnits.TonsPerAcre },
                        {"t/ac",                                  NutrientRateUnits.TonsPerAcre },
                        {"Gallons",                               NutrientRateUnits.GalPerAcre },
                        {"gallons.",                              NutrientRateUnits.GalPerAcre },
                        {"Gallons/acre",                          NutrientRateUnits.GalPerAcre },
                        {"gallons/acre.",                         NutrientRateUnits.GalPerAcre },
                        {"gal/acre",                              NutrientRateUnits.GalPerAcre },
                        {"gal/ac",                                NutrientRateUnits.GalPerAcre },
                        {"gals/ac",                               NutrientRateUnits.GalPerAcre },
                        {"gals/acre",                             NutrientRateUnits.GalPerAcre },
                        {"Dry Tons/acre",                         NutrientRateUnits.DryTonsPerAcre },
                        {"dry tons/ac",                           NutrientRateUnits.DryTonsPerAcre },
                        {"dt/ac",                                 NutrientRateUnits.DryTonsPerAcre },
                        {"Cu Yd",                                 NutrientRateUnits.CuYdPerAcre },
                        {"Cu Yd/acre",                            NutrientRateUnits.CuYdPerAcre },
                        {"cubic yards/acre",                      NutrientRateUnits.CuYdPerAcre },
                        {"cu yd/ac",                              NutrientRateUnits.CuYdPerAcre }
                    };
                }
                catch (Exception ex)
                {
                    // This failure is only logged. NutrientRateUnitLookup then stays null and the
                    // rest of the tables are still built.
                    Syslog.Log.WriteEntry("Problem initializing NutrientRateLookup: " + ex.Message, Syslog.Log.Error);
                }
                this.LiquidWasteCollected = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.Seasons = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.GrazingSeasons = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.SelectedAcresOptions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.ManureBiosolidGroups = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.ManureGrazingGroups = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.NutrientClasses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.AppTimes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

                this.SpreadMethodManure = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.SpreadMethodFertilizer = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.SpreadMethodGrazing = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.Contour = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.FilterStrips = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.FertilizerRateUnits = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
                this.FertilizerCostRateUnits = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.FertilizerCostFactors = new Dictionary<int, double>();
                this.ManureRateUnits = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
                this.ManureVolumeUnits = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
                this.LegumeDensity = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.LegumeRegrowth = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.MRTNPriceRatio = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
                this.MRTNRangePoint = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.MRTNPriceRatioWheat = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
                this.MRTNRangePointWheat = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.Comparisons = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.GroupLabels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.BelowFieldSlopeToWater = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.DistanceToPerennialWater = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.TSSDeliveryToWater10 = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.TSSDeliveryToWater25 = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.TSSDeliveryToWater50 = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.DailyLogSpreadMethod = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.DailyLogSoilConditions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                this.DailyLogClasses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

                this.CafoSWQMAStrategy = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

                this.AnimalUnitsStr = new Dictionary<int, string>();
                this.AnimalUnitsFedStr = new Dictionary<int, string>();
                this.BioSolidAppRateUnitsStr = new Dictionary<int, string>();
                this.BioSolidAnalysisUnitsStr = new Dictionary<int, string>();
                this.LiquidWasteCollectedStr = new Dictionary<int, string>();
                this.SeasonStr = new Dictionary<int, string>();
                this.GrazingSeasonStr = new Dictionary<int, string>();
                this.SelectedAcresOptionsStr = new Dictionary<int, string>();
                this.ManureBiosolidGroupStr = new Dictionary<int, string>();
                this.ManureGrazingGroupStr = new Dictionary<int, string>();
                this.NutrientClassStr = new Dictionary<int, string>();
                this.AppTimesStr = new Dictionary<int, string>();

                this.SpreadMethodManureStr = new Dictionary<int, string>();
                this.SpreadMethodFertilizerStr = new Dictionary<int, string>();
                this.SpreadMethodGrazingStr = new Dictionary<int, string>();
                this.ContourStr = new Dictionary<int, string>();
                this.FilterStripStr = new Dictionary<int, string>();
                this.FieldRestrictionsStr = new Dictionary<bool, string>();
                this.FertilizerRateUnitStr = new Dictionary<bool, string>();
                this.FertilizerCostRateUnitsStr = new Dictionary<int, string>();
                this.ManureRateUnitStr = new Dictionary<bool, string>();
                this.ManureVolumeUnitStr = new Dictionary<bool, string>();
                this.LegumeDensityStr = new Dictionary<int, string>();
                this.LegumeRegrowthStr = new Dictionary<int, string>();
                this.MRTNPriceRatioStr = new Dictionary<double, string>();
                this.MRTNRangePointStr = new Dictionary<int, string>();
                this.MRTNPriceRatioWheatStr = new Dictionary<double, string>();
                this.ComparisonsStr = new Dictionary<int, string>();
                this.GroupLabelsStr = new Dictionary<int, string>();
                this.BelowFieldSlopeToWaterStr = new Dictionary<int, string>();
                this.DistanceToPerennialWaterStr = new Dictionary<int, string>();
                this.TSSDeliveryToWater10Str = new Dictionary<int, string>();
                this.TSSDeliveryToWater25Str = new Dictionary<int, string>();
                this.TSSDeliveryToWater50Str = new Dictionary<int, string>();
                this.DailyLogSpreadMethodStr = new Dictionary<int, string>();
                this.DailyLogSoilConditionsStr = new Dictionary<int, string>();
                this.DailyLogClassesStr = new Dictionary<int, string>();
                this.CafoSWQMAStrategyStr = new Dictionary<int, string>();
                // Unlike the lookups above, these text-keyed dictionaries use the default
                // comparer, so lookups in them are case-sensitive.
                this.MapRestrictionFeatures = new Dictionary<string, int>();
                this.MapRestrictionFeaturesStr = new Dictionary<int, string>();
                this.MapFieldAcres = new Dictionary<string, int>();
                this.MapFieldAcresStr = new Dictionary<int, string>();
                this.MyFieldProblems = new Dictionary<string, int>();
                this.MyFieldProblemsStr = new Dictionary<int, string>();
                this.NutrientApplicationRateDocumentationStr = new Dictionary<int, string>();
                this.NutrientApplicationRateDocumentation = new Dictionary<string, int>();
                this.CafoWinterSolidMessages = new Dictionary<int, string>();
                this.CafoWinterSetbackMessages = new Dictionary<int, string>();



                this.Init();
            }
            catch (Exception ex)
            {
                // Any exception in the constructor is only logged. The singleton still exists, but
                // tables after the failure point may be null or only partly filled.
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() Constructor", ex.Message, Syslog.Log.Error);
            }
        }

        private bool AddDictionaryItem(ref Dictionary<string, int> stringKeyDictionary, ref Dictionary<int, string> valueKeyDictionary, int key, string value)
        {
            bool retVal = true;

            //check for duplicates
            retVal = !valueKeyDictionary.ContainsKey(key) && !stringKeyDictionary.ContainsValue(key) && !valueKeyDictionary.ContainsValue(value) && !stringKeyDictionary.ContainsKey(value);

            //disallow duplicates
            if (!retVal)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage() code '" + key + "' or '" + value + "' already exists.", 3, Syslog.Log.Warning);
            }
            else
            {
                try
                {
                    valueKeyDictionary.Add(key, value);
                    stringKeyDictionary.Add(value, key);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage(code='" + key + "', value='" + value + ") " + ex.Message + " " + ex.StackTrace, Syslog.Log.Error);
                    retVal = false;
                }
            }

            return retVal;
        }

        private bool AddDictionaryItem(ref Dictionary<string, double> stringKeyDictionary, ref Dictionary<double, string> valueKeyDictionary, double key, string value)
        {
            bool retVal = true;

            //check for duplicates
            retVal = !valueKeyDictionary.ContainsKey(key) && !stringKeyDictionary.ContainsValue(key) && !valueKeyDictionary.ContainsValue(value) && !stringKeyDictionary.ContainsKey(value);

            //disallow duplicates
            if (!retVal)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage() code '" + key + "' or '" + value + "' already exists.", 3, Syslog.Log.Warning);
            }
            else
            {
                try
                {
                    valueKeyDictionary.Add(key, value);
                    stringKeyDictionary.Add(value, key);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage(code='" + key + "', value='" + value + ") " + ex.Message + " " + ex.StackTrace, Syslog.Log.Error);
                    retVal = false;
                }
            }

            return retVal;
        }

        private bool AddDictionaryItem(ref Dictionary<string, bool> stringKeyDictionary, ref Dictionary<bool, string> valueKeyDictionary, bool key, string value)
        {
            bool retVal = true;

            //check for duplicates
            retVal = !valueKeyDictionary.ContainsKey(key) && !stringKeyDictionary.ContainsValue(key) && !valueKeyDictionary.ContainsValue(value) && !stringKeyDictionary.ContainsKey(value);

            //disallow duplicates
            if (!retVal)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage() code '" + key + "' or '" + value + "' already exists.", 3, Syslog.Log.Warning);
            }
            else
            {
                try
                {
                    valueKeyDictionary.Add(key, value);
                    stringKeyDictionary.Add(value, key);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddMessage(code='" + key + "', value='" + value + ") " + ex.Message + " " + ex.StackTrace, Syslog.Log.Error);
                    retVal = false;
                }
            }

            return retVal;
        }
        private bool AddDictionaryItems(Dictionary<string, int> stringKeyDictionary,Dictionary<int,string> valueKeyDictionary,List<int> keys, List<string> values)
        {
            bool retVal = true;
            
            try
            {
                // Both dictionaries are cleared before the input is checked. On a length mismatch
                // or empty lists the method returns false and leaves the pair empty, not holding
                // the old contents.
                stringKeyDictionary.Clear();
                valueKeyDictionary.Clear();
                retVal = keys.Count == values.Count;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() lists passed in are not the same length.", Syslog.Log.Error);
                    return retVal;
                }
                retVal = keys.Count > 0 && values.Count > 0;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() One or more list is empty.", Syslog.Log.Error);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() " + ex.Message, Syslog.Log.Error);
                retVal = false;
                return retVal;
            }
            // Once the input passes its checks, every pair is tried even if an earlier one was
            // refused. The result is false if any pair was skipped, but the pairs that were added
            // stay in place.
            retVal = true;
            for (int i = 0; i < keys.Count; i++)
            {
                int key = keys[i];
                string value = values[i];
                if (!AddDictionaryItem(ref stringKeyDictionary, ref valueKeyDictionary, key, value)) retVal = false;
            }
            return retVal;
        }

        private bool AddDictionaryItems(Dictionary<string, double> stringKeyDictionary, Dictionary<double, string> valueKeyDictionary, List<double> keys, List<string> values)
        {
            bool retVal = true;
            
            try
            {
                stringKeyDictionary.Clear();
                valueKeyDictionary.Clear();
                retVal = keys.Count == values.Count;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems()  lists passed in are not the same length.", Syslog.Log.Error);
                    return retVal;
                }
                retVal = keys.Count > 0 && values.Count > 0;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems()  One or more list is empty.", Syslog.Log.Error);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() " + ex.Message, Syslog.Log.Error);
                retVal = false;
                return retVal;
            }
            retVal = true;
            for (int i = 0; i < keys.Count; i++)
            {
                double key = keys[i];
                string value = values[i];
                if (!AddDictionaryItem(ref stringKeyDictionary, ref valueKeyDictionary, key, value)) retVal = false;
            }
            return retVal;
        }
        private bool AddDictionaryItems(Dictionary<string, bool> stringKeyDictionary, Dictionary<bool, string> valueKeyDictionary, List<bool> keys, List<string> values)
        {
            bool retVal = true;

            try
            {
                stringKeyDictionary.Clear();
                valueKeyDictionary.Clear();
                retVal = keys.Count == values.Count;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() lists passed in are not the same length.", Syslog.Log.Error);
                    return retVal;
                }
                retVal = keys.Count > 0 && values.Count > 0;
                if (!retVal)
                {
                    Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems()  One or more list is empty.", Syslog.Log.Error);
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("FAILURE: SnapPlus.Utility.Lists() AddDictionaryItems() " + ex.Message, Syslog.Log.Error);
                retVal = false;
                return retVal;
            }
            retVal = true;
            for (int i = 0; i < keys.Count; i++)
            {
                bool key = keys[i];
                string value = values[i];
                if (!AddDictionaryItem(ref stringKeyDictionary, ref valueKeyDictionary, key, value)) retVal = false;
            }
            return retVal;
        }


        /// <summary>
        /// Dynamically sets some values Format90 values.
        /// </summary>
        private void Init()
        {
            SetMonthNames();
            SetStateData();

            SetPastureNames();
            SetCroppingNameChanges();
            SetCountyNameLists();
            SetFallSeededCrops();


            this.SpreaderCalibrationMethods.Clear();
            this.SpreaderCalibrationMethods.Add("<none>");
            this.SpreaderCalibrationMethods.Add("Spreader weight / area");
            this.SpreaderCalibrationMethods.Add("Spreader load(s) / area");
            this.SpreaderCalibrationMethods.Add("Manure density X volume / area");
            this.SpreaderCalibrationMethods.Add("Custom application");

            this.SoilDataInfoHeader = "Soil Map units with 590 Restrictions due to potential for nitrate leaching due to groundwater 2007-04-20";
            this.SoilDataInfo.Clear();
            this.SoilDataInfo.Add("Definition of symbols:");
            this.SoilDataInfo.Add("P - High permeability N restricted soils");
            this.SoilDataInfo.Add("R - N restricted soils with less than 20 inches to bedrock");
            this.SoilDataInfo.Add("W - N restricted soils with less than 12 inches to apparent water table");
            this.SoilDataInfo.Add("+ - This map unit may have any of the N restrictive features, however an on-site investigation is needed to identify which restrictions may actually be present.");

            this.SoilDataInfoHeader303 = "Soil Map units with 303 (d) and Other waters restrictions";
            this.SoilDataInfo303.Clear();
            this.SoilDataInfo303.Add("Definition of symbols:");
            this.SoilDataInfo303.Add("P - High permeability N restricted soils");
            this.SoilDataInfo303.Add("R - N restricted soils with less than 12 inches to bedrock");
            this.SoilDataInfo303.Add("W - N restricted soils with less than 24 inches to apparent water table");
            this.SoilDataInfo303.Add("+ - This map unit may have any of the N restrictive features, however an on-site investigation is needed to identify which restrictions may actually be present.");


            List<string> strings = new List<string>();
            List<int> ints = new List<int>();
            List<double> doubles = new List<double>();
            List<bool> bools = new List<bool>();


            strings.Clear();
            ints.Clear();
            // Keys are version date texts and values are their years, e.g. "2013-02-15" maps to
            // 2013.
            strings.Add("2013-02-15");
            ints.Add(2013);
            strings.Add("2009-02-15");
            ints.Add(2009);
            this.AddDictionaryItems(A2809VersionDate, A2809VersionDateStr, ints, strings);


            try
            {
                // The keys 1, 2, 4 … 64 are powers of two, which lets callers combine several
                // warnings into one flag value.
                this.WarningMessages = new Dictionary<int, string>();
                this.WarningMessages.Add(1, "This field is within a SWQMA and is receiving manure nutrients that are not being recycled by a crop. These nutrients may be contributing to excess nutrients in runoff or to groundwater contamination.");
                this.WarningMessages.Add(2, "This field is within a SWQMA and is receiving manure nutrients in the winter that are not being recycled by a crop.");
                this.WarningMessages.Add(4, "A rotational P Index greater than 6 on this fields indicates a high risk for phosphorus losses in runoff.");
                this.WarningMessages.Add(8, "An annual P Index greater than 12 indicates a high risk for P losses in runoff");
                this.WarningMessages.Add(16, "This lot is receiving amounts of nutrients that continue to build in the soil and may be contributing to excess nutrient runoff and groundwater contamination.  Please see your county land conservation department to discuss options for managing this area.");
                this.WarningMessages.Add(32, "Soil test P is between 100 to 200 ppm and if manure is applied to this CAFO field, it must meet the P Index standard and a P2O5 Balance target that demonstrates soil test P drawdown over a rotation of 4 years or less.\r\nReset CAFO P Rotation Setting to include the year of this manure application so the P2O5 Balance and P Index can be checked for a correct time period.");
                this.WarningMessages.Add(64, "This field is likely to have Silurian dolomite within 20 ft of the surface and pre-tillage has been checked..The soil loss calculations for this field assume that the tillage selected for this field will be pre-tillage and will be followed by an injection or additional incorporation pass.");
            
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate WarningMessages", Syslog.Log.Error);
            }
            try
            {
                this.GuidanceMessages = new Dictionary<int, string>();
                // Keys are mostly powers of two (1024, 2097152, 4096 …). The small odd keys such
                // as 7, 9, 11, 13 and 17 sit beside them as separate codes. A ".." in a text
                // becomes ". " when it is read through GetGuidanceMessage.
                this.GuidanceMessages.Add(1, "NR 243 prohibits surface applying solid manure on a CAFO between Feb 1 to Mar 31 when there is more than 1 inch of snow or if the ground is frozen.");
                this.GuidanceMessages.Add(1024, "There is an unincorporated manure or fertilizer application on this field within the SWQMA with less than 30% residue expected at the time of application..Planting should occur just prior to, at, or promptly following the application.");
                this.GuidanceMessages.Add(2097152, "There is an unincorporated manure or fertilizer application on this field within the SWQMA with less than 30% residue expected at the time of application..This field is in long-term no-till, the application can be made up to 7 days before planting.");
                this.GuidanceMessages.Add(4096, "Reduce tillage, adjust the crop rotation, or implement other practices to control ephemeral erosion.");
                this.GuidanceMessages.Add(13, "Manure cannot be applied within 100 ft and fertilizer cannot be applied within 8 ft of the irrigation well in or adjacent to this field.");
                this.GuidanceMessages.Add(2, "No manure within 100 ft and no fertilizer within 50 ft of any well or conduit to groundwater in or adjacent to this field. Grazing and corn starter are allowed.");
                this.GuidanceMessages.Add(65536, "No manure (except grazing) and no fertilizer (except corn starter) may be applied within 50ft of a drinking well or conduit to groundwater in or adjacent to this field.");
                this.GuidanceMessages.Add(32768, "Irrigation well 8 ft - No manure or fertilizer (unless through fertigation)");
                this.GuidanceMessages.Add(131072, "Public well 100 ft - No manure (except treated manure and grazing) 50 ft - no fertilizer (except corn starter).");
                this.GuidanceMessages.Add(16384, "Manure applications (except treated manure and grazing) are prohibited within 1,000 ft of a Municipal well.");
                this.GuidanceMessages.Add(524288, "Conduit to groundwater xxx ft - No manure (except grazing), 50 ft -no fertilizer (except corn starter).");
                this.GuidanceMessages.Add(1073741824, "When making winter manure applications on this field, avoid areas with less than 5ft of soil over bedrock.");
                this.GuidanceMessages.Add(1048576, "Liquid manure and/or organic by-products are prohibited in February and March.");
                this.GuidanceMessages.Add(7, "This field is in an area where DNR Well Compensation funds provided replacement water supplies for a well contaminated with livestock manure..");
                this.GuidanceMessages.Add(9, "This field is in an area with Silurian dolomite soils..");
                this.GuidanceMessages.Add(11, "This field is in an area where DNR Well Compensation funds provided replacement water supplies for well contaminated with livestock manure and with Silurian dolomite soils..");
                
                this.GuidanceMessages.Add(2048, "This field has areas where manure cannot be applied in the winter (XXXX)..See winter manure prohibited areas map before winter spreading.");
                this.GuidanceMessages.Add(8192, "This field has manure prohibited acres. See spreading map before manure applications.");
                this.GuidanceMessages.Add(17, "Delay fall manure application until October 1 or until soil temperatures are less than 50 degrees, whichever is first.");


            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate GuidanceMessages", Syslog.Log.Error);
            }
            try
            {
                // As with guidance, the flag-style powers of two share this table with odd numeric
                // codes. Placeholders such as xxxx and yyyy are left in the stored text for the
                // caller to fill in.
                this.ComplianceMessages = new Dictionary<int, string>();
                this.ComplianceMessages.Add(8, "This field has fall or late-summer N applications in excess of what is allowed for <NRestrictions590> soils with a high N-leaching potential.");
                this.ComplianceMessages.Add(16, "Planned unincorporated application in SWQMA is not likely to have 30% canopy cover or residue for runoff reduction, and no filter strips or cover crops are planned.");
                this.ComplianceMessages.Add(32, "Nutrient applications should not be planned on this field because average soil loss exceeds T. ");
                this.ComplianceMessages.Add(64, "Manure applications (except treated manure and grazing) are prohibited within 1,000 ft of a Municipal well.");
                this.ComplianceMessages.Add(128, "CAFOs are prohibited from applying manure within xxxx ft of wells or other conduits to groundwater.");

                this.ComplianceMessages.Add(256, "Too few winter manure spreading practices selected; two must be implemented from the Winter Practices list.");
                this.ComplianceMessages.Add(134217728, "This field has manure applications not allowed on CAFO W or R soils.");
                this.ComplianceMessages.Add(4096, "This field is likely to have Silurian dolomite within 20 ft of the surface and liquid manure applications should be injected or incorporated with pre-tillage..The tillage or season selected for this application is not consistent with the pre-tillage requirement..Please modify the application or the tillage selection.");
                this.ComplianceMessages.Add(1024, "This field is likely to have Silurian dolomite within 20 ft of the surface and liquid manure applications should be injected or incorporated with pre-tillage..Please change the unincorporated application to injected or incorporated and also select pre-tillage.");
                this.ComplianceMessages.Add(2048, "This field is likely to have Silurian dolomite within 20 ft of the surface and liquid manure applications should be injected or incorporated with pre-tillage..Please check Pre-tillage.");
                this.ComplianceMessages.Add(33554432, "Nutrient applications should not be planned for this field until perennial vegetative cover is established in all areas with reoccurring gullies.");
                
                this.ComplianceMessages.Add(15, "Farms are not allowed to apply manure within 50 feet of a drinking water well.");
                this.ComplianceMessages.Add(19, "N applied as starter to corn should be applied at planting and placed subsurface with, or in a band in close proximity to, the seed.");
                this.ComplianceMessages.Add(11, "There is a planned fall application of manure with less than 4% dry matter to this field with a P and/or R leaching susceptibility designation. This application is not allowed without the use of a nitrification inhibitor unless the manure is surface applied without incorporation for 3 days.");



                this.ComplianceMessages.Add(55, "Soil test P is between 100 and 200 ppm on a CAFO field so P2O5 balance should be less than xxxx lb/acre.");
                this.ComplianceMessages.Add(57, "Soil test P is greater than 100 ppm so P2O5 balance should be less than xxxx lb / acre.");
                this.ComplianceMessages.Add(59, "Soil test P is greater than 100 ppm with potatoes and manure in the rotation;  Do not exceed recommended P2O5 rates.");
                this.ComplianceMessages.Add(61, "Soil test P is greater than 50 ppm; P2O5 balance should be less than zero lb/acre.");
                this.ComplianceMessages.Add(63, "Soil test P is greater than 50 ppm with potatoes and manure in the rotation; Do not exceed recommended P2O5 rates.");
                this.ComplianceMessages.Add(65, "Soil test P is 50 or less so no P2O5 balance target is needed.");

                this.ComplianceMessages.Add(101, "Rotational soil loss of xxxx exceeds T of yyyy");
                this.ComplianceMessages.Add(103, "Rotational soil loss calculation is invalid.");
                this.ComplianceMessages.Add(111, "Drains to 303(d) or O/ER water, soil test P is above Optimum so P2O5 Balance should be less than 0.");
                this.ComplianceMessages.Add(109, "This field drains to a 303(d) or O/ER water and soil test P is already above Optimum. Soil test P is likely to increase over the rotation due to the positive P2O5 balance.");
                this.ComplianceMessages.Add(105, "Rotational average PI of xxxx is greater than 6.");
                this.ComplianceMessages.Add(107, "Rotational average PI calculation is invalid.");
                this.ComplianceMessages.Add(13, "Winter direct conduit to groundwater 300 ft - No manure (except grazing).");
                this.ComplianceMessages.Add(151, "This field is within 300 ft of a: ");
                this.ComplianceMessages.Add(153, "Unincorporated applications upslope of conduits to groundwater.");
                this.ComplianceMessages.Add(155, "An unincorporated liquid manure application on this SWQMA field exceeds the maximum rate of 12,000 gal/acre.");

                this.ComplianceMessages.Add(205, "CAFO farms are not allowed to apply manure within 100 feet upslope of a drinking water well.");
                this.ComplianceMessages.Add(201, "CAFOs are prohibited from applying manure when bedrock is within 24 inches of the surface.");
                this.ComplianceMessages.Add(203, "CAFO manure application on a field which may have groundwater within 2 feet of the surface. A planner still needs to acknowledge applications will be verified in the Field Restriction for this field.");
                this.ComplianceMessages.Add(207, "Field xxxx contains a SWQMA and no spreading strategy has been selected.");
                this.ComplianceMessages.Add(209, "The highest rate allowed on this field with the planned level of cover and residue for a single application is xxxx gal/acre and an application has yyyy gal/acre.");
                this.ComplianceMessages.Add(221, "Manure or process wastewater can not be applied to fields with soil test P greater than 200 ppm without DNR approval on CAFOs.");
                this.ComplianceMessages.Add(223, "Soil test P is greater than 200 ppm so manure can not be applied to this CAFO field.");
                this.ComplianceMessages.Add(231, "Soil test P is between 100 and 200 ppm and if manure is applied, the field must have a P Index value of 6 or less and a P2O5 balance of xxxx lb/acre or less..");
                this.ComplianceMessages.Add(233, "Soil test P is between 100 and 200 ppm and manure cannot be applied to this CAFO field because the P Index value is greater than 6..");
                this.ComplianceMessages.Add(241, "Soil test P is between 100 and 200 ppm and manure cannot be applied to this CAFO field because xxxx..");
                this.ComplianceMessages.Add(235, "Soil test P is between 100 and 200 ppm on a CAFO field so P2O5 Balance should be less than xxxx lbs/acre or less..");
                this.ComplianceMessages.Add(237, "Soil test P is between 100 and 200 ppm and manure cannot be applied to this CAFO field because it does not have a P2O5 balance of xxxx lb/acre or less..");
                this.ComplianceMessages.Add(239, "Soil test P is between 100 and 200 ppm so this CAFO field must meet the P Index standard and a P2O5 Balance target that demonstrates soil test P drawdown over a rotation of 4 years or less. Reset CAFO P Rotation Setting to include the year of this manure application so the P2O5 Balance and P Index can be checked for a correct time period..");

                this.ComplianceMessages.Add(301, "Local restrictions may prohibit winter spreading.");
                this.ComplianceMessages.Add(303, "Winter spreading rate must be less than 7000 gallons/acre.");
                this.ComplianceMessages.Add(305, "No winter spreading on slopes steeper than 12% or on uncontoured slopes between 9 and 12%.");



            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate ComplianceMessages", Syslog.Log.Error);
            }



            try
            {
                // Key 20 sits apart from the 0–7 run. Callers look texts up by exact code, so
                // adding an entry must not reuse one of these keys, or Add will throw.
                CafoWinterSolidMessages.Add(20, "Liquid manure (less than 12 % solids) can not be applied in the winter on a CAFO.");
                CafoWinterSolidMessages.Add(0, "Manure cannot be applied at rates greater than 60 lb P2O5/acre in the winter on a CAFO.");
                CafoWinterSolidMessages.Add(1, "Solid manure cannot be applied in the winter on slopes greater than 9 % on a CAFO.");
                CafoWinterSolidMessages.Add(2, "Solid manure cannot be applied in the winter on a CAFO unless the field has been tilled in the fall or is in long-term no-till.");
                CafoWinterSolidMessages.Add(3, "Solid manure cannot be applied in the winter on slopes greater than 2% on a CAFO unless the field has been tilled in the fall on the contour or is in long-term no-till.");
                CafoWinterSolidMessages.Add(4, "Solid manure cannot be applied in the winter on slopes greater than 6% on a CAFO unless the field has been tilled in the fall on the contour or is in long-term no-till.");
                CafoWinterSolidMessages.Add(5, "Solid manure cannot be applied to slopes greater than 2% in the winter on a CAFO unless the field is worked on the contour.");
                CafoWinterSolidMessages.Add(6, "Solid manure cannot be applied to slopes greater than 6% in the winter on a CAFO unless the field is worked on the contour.");
                CafoWinterSolidMessages.Add(7, "Manure with a solids content of 20% or less can not be applied in the winter to slopes greater than 6% on a CAFO.");
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate CafoWinterSolidMessages", Syslog.Log.Error);
            }

            try
            {
                CafoWinterSetbackMessages.Add(1, "Stream , intermittent stream. Conc flow channels that are conduits to navigable waters");
                CafoWinterSetbackMessages.Add(2, "Lake or pond");
                CafoWinterSetbackMessages.Add(3, "Concentrated flow channels that aren't conduits to navigable waters");
                CafoWinterSetbackMessages.Add(4, "Vegetated Buffers");
                CafoWinterSetbackMessages.Add(5, "Wetlands");
                CafoWinterSetbackMessages.Add(6, "Direct conduits to groundwater");
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate CafoWinterSetbackMessages", Syslog.Log.Error);
            }




            try
            {
                this.SpreadingStrategyProblems.Clear();
                // Pre-fills one empty string per enum value from NONE through PROBLEM_MAX so that
                // each message below can be stored by assigning to its enum index. Without this
                // step the indexer would throw, because List<T> cannot be assigned past its Count.
                // INJECT_ONLY_SWQMA and PROBLEM_MAX get no text and stay empty.
                for (int ix = 0; ix <= (int)strategyProblem.PROBLEM_MAX; ix++) this.SpreadingStrategyProblems.Add("");//make room for all enum options.

                // The whole list is replaced here, so the list created in the constructor is
                // dropped. The spellings vary in case and hyphen because checks against it compare
                // whole strings.
                this.NoTillageList = new List<string> { "None", "No Till", "No-Till", "No-till", "No Till, cover crop no till", "Cover crop no till", "Grazing" };

                this.SpreadingStrategyProblems[(int)strategyProblem.NONE] = "No SWQMA Manure Application Spreading strategy selected.";
                this.SpreadingStrategyProblems[(int)strategyProblem.NO_TILL] = "The area for an unincorporated application on this field assumes a 100ft SWQMA buffer because the application does not meet all of the requirements for a 25ft buffer.";
                this.SpreadingStrategyProblems[(int)strategyProblem.NOT_NO_TILL] = "One or more applications are not compatible with 'none' or 'no till' selected on the cropping screen.";
                this.SpreadingStrategyProblems[(int)strategyProblem.BUFFER_100] = "The strategy selected for the farm does not allow anything but immediate incorporation so the buffer width has been adjusted to 100ft. Please select additional strategies or change the method of manure application.";
                this.SpreadingStrategyProblems[(int)strategyProblem.RESIDUE] = "There is not enough residue (30%) at the time of application to use SWQMA strategy 2, so the buffer width has been adjusted to 100ft.";
                this.SpreadingStrategyProblems[(int)strategyProblem.LIQUID] = "The liquid application rate exceeds the rate allowed for a single application in the SWQMA.";
                this.SpreadingStrategyProblems[(int)strategyProblem.SOLID] = "Planned rate may be too high for single, unincorporated liquid manure application in SWQMA.";
                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A] = "The Spreadable area for an unincorporated manure application on this field assumes a 100ft SWQMA buffer because it did not meet the requirements for SWQMA strategy 2.";
                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_B] = "The area for the unincorporated application on this field assumes a 100ft SWQMA buffer because the application does not meet all of the requirements for a 25ft buffer.";
                this.SpreadingStrategyProblems[(int)strategyProblem.INJECT_ONLY] = "The Spreadable area for an unincorporated manure application on this field assumes a 100ft SWQMA buffer because it did not meet the requirements for SWQMA strategy 1.";
                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D] = "SWQMA Manure application strategy 1 is not selected, so a 100ft SWQMA buffer is used for this incorporated or injected manure application.";

                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_IN_ROTATION_LOW] = "This field has a planned unincorporated manure application in the SWQMA when there is likely to be less than 30% crop residue present. ";
                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_IN_ROTATION_HIGH] = "Planned rate is too high for a single application in the SWQMA on this field using CAFO SWQMA manure application strategy 2 (long-term no-till with 25 ft buffer). The highest rate allowed for this soil texture is XXXX gal/acre and the planned rate is YYYY gal/acre.";
                this.SpreadingStrategyProblems[(int)strategyProblem.CAFO_LONG_TERM_NO_TILL_OUT_OF_ROTATION] = "This field is using CAFO SWQMA manure application strategy 2 (long-term no-till with 25 ft buffer) and in this crop year may have an unincorporated manure application in the SWQMA when there is likely to be less than 30% crop residue. Include it in the rotation and calculate soil loss to find out.";


            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "Lists::Init() populate CAFO SpreadingProblems", Syslog.Log.Error);
            }





            strings.Clear();
            ints.Clear();
            strings.Add("All applications entered for this field and crop year appear to comply with Nutrient Management Standard 590.");
            // Code 1 is the compliance text that also names NR 243. Code 2 holds a {0} placeholder
            // meant for string.Format.
            strings.Add("All applications entered for this field and crop year appear to comply with Nutrient Management Standard 590 and the Department of Natural Resources NR 243.");//This is used for COMPLIANCE_DATE+.
            strings.Add("Calculations for application restrictions are not done prior to {0}.");

            ints.Add(0);
            ints.Add(1);
            ints.Add(2);
            this.AddDictionaryItems(MessagesNutrientExcess, MessagesNutrientExcessStr, ints, strings);


            // Zero means success and negative codes are failure kinds. -6 to -8 are left unused.
            this.FF2ConversionResults = new Dictionary<int, string>();
            this.FF2ConversionResults.Add(0, "Success");
            this.FF2ConversionResults.Add(-1, "Warnings");
            this.FF2ConversionResults.Add(-2, "Skipped");
            this.FF2ConversionResults.Add(-3, "Failed to create file.");
            this.FF2ConversionResults.Add(-4, "File is locked.");
            this.FF2ConversionResults.Add(-5, "File may be open in Snap.");
            this.FF2ConversionResults.Add(-9, "Exception.");


            strings.Clear();
            ints.Clear();
            strings.Add("None");
            ints.Add(0);
            strings.Add("Apple");
            ints.Add(1);
            strings.Add("Blueberry");
            ints.Add(2);
            strings.Add("Cherry");
            ints.Add(3);
            strings.Add("Raspberry");
            ints.Add(4);
            strings.Add("Strawberry, established");
            ints.Add(5);

            this.AddDictionaryItems(SpecialNeedsCrops, SpecialNeedsCropsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            // Each NI range maps to its midpoint, e.g. "20-29" maps to 25. The keys have no spaces
            // because getNIValueFromRange strips spaces before the lookup.
            strings.Add("NA");
            ints.Add(0);
            strings.Add("20-29");
            ints.Add(25);
            strings.Add("30-39");
            ints.Add(35);
            strings.Add("40-49");
            ints.Add(45);
            strings.Add("50-59");
            ints.Add(55);
            strings.Add("60-69");
            ints.Add(65);
            strings.Add("70-79");
            ints.Add(75);
            strings.Add("80-89");
            ints.Add(85);
            strings.Add("90-99");
            ints.Add(95);
            strings.Add("100+");
            ints.Add(100);

            this.AddDictionaryItems(LimeNIContent, LimeNIContentStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Dairy/Beef Calves (under 400 lbs)");
            ints.Add(0);
            strings.Add("Milking and Dry Cows");
            ints.Add(1);
            strings.Add("Heifers (800 to 1200 lbs)");
            ints.Add(2);
            strings.Add("Heifers (400 to 800 lbs)");
            ints.Add(3);
            strings.Add("Steers or Cows (400 lbs to market)");
            ints.Add(4);
            strings.Add("Bulls (each)");
            ints.Add(5);
            strings.Add("Veal Calves (each)");
            ints.Add(6);
            strings.Add("Pigs (Up to 55 lbs)");
            ints.Add(7);
            strings.Add("Pigs (55 lbs to market)");
            ints.Add(8);
            strings.Add("Sows (each)");
            ints.Add(9);
            strings.Add("Boars (each)");
            ints.Add(10);
            strings.Add("Layers (each)-non-liquid system");
            ints.Add(11);
            strings.Add("Broilers/Pullets (each)-non-liquid system");
            ints.Add(12);
            strings.Add("Layers or Broilers-liquid system");
            ints.Add(13);
            strings.Add("Ducks (each)-liquid system");
            ints.Add(14);
            strings.Add("Ducks (each)-non-liquid system");
            ints.Add(15);
            strings.Add("Turkeys (each)");
            ints.Add(16);
            strings.Add("Sheep (each)");
            ints.Add(17);
            strings.Add("Horses (each)");
            ints.Add(18);
            strings.Add("Goats (each)");
            ints.Add(19);

            this.AddDictionaryItems(AnimalUnits, AnimalUnitsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Manure and Bedding");
            ints.Add(0);
            strings.Add("Parlor Wastewater");
            ints.Add(1);
            strings.Add("Feed Storage Leachate");
            ints.Add(2);
            strings.Add("Feed Storage Runoff Collected *");
            ints.Add(3);
            strings.Add("Feedlot Runoff *");
            ints.Add(4);
            strings.Add("Net Precipitation on Storage Surface(s) **");
            ints.Add(5);
            strings.Add("Stacking Pad Runoff Collected *");
            ints.Add(6);
            strings.Add("Offsite Waste");
            ints.Add(7);
            strings.Add("Other");
            ints.Add(8);

            this.AddDictionaryItems(LiquidWasteCollected, LiquidWasteCollectedStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Fall");
            ints.Add(0);
            strings.Add("Winter");
            ints.Add(1);
            strings.Add("Spring");
            ints.Add(2);
            strings.Add("Summer");
            ints.Add(3);
            strings.Add("Grazing");
            ints.Add(4);

            this.AddDictionaryItems(Seasons, SeasonStr, ints, strings);

            strings.Clear();
            ints.Clear();
            // Winter and Grazing keep the same codes as in Seasons (1 and 4), so a grazing code
            // also reads the same way through SeasonStr.
            strings.Add("Grazing");
            ints.Add(4);
            strings.Add("Winter");
            ints.Add(1);

            this.AddDictionaryItems(GrazingSeasons, GrazingSeasonStr, ints, strings);


            strings.Clear();
            ints.Clear();
            // -1 means "None". 10 (Spreadable) and 20 (Partial field) are kept apart from the 0–2
            // range.
            strings.Add("None");
            ints.Add(-1);
            strings.Add("Entire field");
            ints.Add(0);
            strings.Add("Manure prohibited");
            ints.Add(1);
            strings.Add("Winter manure prohibited");
            ints.Add(2);
            strings.Add("Spreadable");
            ints.Add(10);
            strings.Add("Partial field");
            ints.Add(20);

            this.AddDictionaryItems(SelectedAcresOptions, SelectedAcresOptionsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Biosolid, solid");
            ints.Add(0);
            strings.Add("Biosolid, liquid");
            ints.Add(1);
            strings.Add("Organic by-products, solid");
            ints.Add(2);
            strings.Add("Organic by-products, liquid");
            ints.Add(3);

            this.AddDictionaryItems(ManureBiosolidGroups, ManureBiosolidGroupStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Beef, grazing");
            ints.Add(10);
            strings.Add("Chicken, grazing");
            ints.Add(11);
            strings.Add("Dairy, grazing");
            ints.Add(12);
            strings.Add("Horse, grazing");
            ints.Add(13);
            strings.Add("Sheep, grazing");
            ints.Add(14);
            strings.Add("Goat, grazing");
            ints.Add(15);
            strings.Add("Swine, grazing");
            ints.Add(16);
            strings.Add("Turkey, grazing");
            ints.Add(17);

            this.AddDictionaryItems(ManureGrazingGroups, ManureGrazingGroupStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Manure/Biosolid");
            ints.Add(0);
            strings.Add("Fertilizer");
            ints.Add(1);
            strings.Add("Grazing");
            ints.Add(2);

            this.AddDictionaryItems(NutrientClasses, NutrientClassStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Pre Planting");
            ints.Add(0);
            strings.Add("At Planting");
            ints.Add(1);
            strings.Add("Post Planting");
            ints.Add(2);
            // Code 3 is a single space and serves as the blank choice. getAppTimeOptions lists it
            // first.
            strings.Add(" ");
            ints.Add(3);

            this.AddDictionaryItems(AppTimes, AppTimesStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Surface");
            ints.Add(0);
            strings.Add("Incorp");
            ints.Add(1);
            strings.Add("Inject");
            ints.Add(2);

            this.AddDictionaryItems(DailyLogSpreadMethod, DailyLogSpreadMethodStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("saturated");
            ints.Add(0);
            strings.Add("dry cracked");
            ints.Add(4);
            strings.Add("non-sat");
            ints.Add(1);
            strings.Add("frozen");
            ints.Add(2);
            strings.Add("snow");
            ints.Add(3);

            this.AddDictionaryItems(DailyLogSoilConditions, DailyLogSoilConditionsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Manure");
            ints.Add(0);
            strings.Add("Grazing");
            ints.Add(3);
            strings.Add("Biosolid");
            ints.Add(4);
            strings.Add("Fertilizer");
            ints.Add(1);
            strings.Add("Lime");
            ints.Add(2);

            this.AddDictionaryItems(DailyLogClasses, DailyLogClassesStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Unincorporated");
            ints.Add(0);
            strings.Add("Incorporated");
            ints.Add(1);
            strings.Add("Injected");
            ints.Add(2);

            this.AddDictionaryItems(SpreadMethodManure, SpreadMethodManureStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Grazing");
            ints.Add(3);

            this.AddDictionaryItems(SpreadMethodGrazing, SpreadMethodGrazingStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Unincorporated");
            ints.Add(0);
            strings.Add("Incorporated");
            ints.Add(1);
            strings.Add("SubSurface");
            ints.Add(2);

            this.AddDictionaryItems(SpreadMethodFertilizer, SpreadMethodFertilizerStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("None");
            ints.Add(0);
            strings.Add("On-contour");
            ints.Add(1);
            strings.Add("Strip cropping");
            ints.Add(2);

            this.AddDictionaryItems(Contour, ContourStr, ints, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("None");
            ints.Add(0);
            strings.Add("Edge-of-field");
            ints.Add(1);
            strings.Add("In-field");
            ints.Add(2);

            this.AddDictionaryItems(FilterStrips, FilterStripStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("lbs/dry ton");
            ints.Add(0);
            strings.Add("lbs/cubic yard");
            ints.Add(1);
            strings.Add("lbs/gallon");
            ints.Add(2);
            strings.Add("lbs/1000 gallons");
            ints.Add(3);

            this.AddDictionaryItems(BioSolidAnalysisUnits, BioSolidAnalysisUnitsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Dry Tons/acre");
            ints.Add(0);
            strings.Add("Cu Yd/acre");
            ints.Add(1);
            strings.Add("Gallons/acre");
            ints.Add(2);
            // "Gallons/acre" and "gallons/acre." differ by the trailing period, so they do not
            // collide even in this case-insensitive dictionary. Without the period, the duplicate
            // check would refuse code 3.
            strings.Add("gallons/acre.");
            ints.Add(3);

            this.AddDictionaryItems(BioSolidAppRateUnits, BioSolidAppRateUnitsStr, ints, strings);


            // Maps a restriction flag to the text shown for it. False shows as an empty string.
            this.FieldRestrictionsStr.Add(true, "yes");
            this.FieldRestrictionsStr.Add(false, "");



            strings.Clear();
            bools.Clear();

            // In the bool-keyed unit tables, false means a volume unit (gallons) and true means a
            // weight unit (lbs or tons).
            strings.Add("gals/acre");
            bools.Add(false);
            strings.Add("lbs/acre");
            bools.Add(true);
            this.AddDictionaryItems(FertilizerRateUnits, FertilizerRateUnitStr, bools, strings);

            strings.Clear();
            bools.Clear();
            strings.Add("gals/acre");
            bools.Add(false);
            strings.Add("tons/acre");
            bools.Add(true);
            this.AddDictionaryItems(ManureRateUnits, ManureRateUnitStr, bools, strings);

            strings.Clear();
            bools.Clear();
            strings.Add("Gallons");
            bools.Add(false);
            strings.Add("Tons");
            bools.Add(true);
            this.AddDictionaryItems(ManureVolumeUnits, ManureVolumeUnitStr, bools, strings);


            strings.Clear();
            ints.Clear();
            strings.Add("Tons (dry)");
            ints.Add(0);
            strings.Add("Half Ton");
            ints.Add(1);
            strings.Add("Quarter Ton");
            ints.Add(2);
            strings.Add("100 Pounds");
            ints.Add(3);
            strings.Add("1000 Gallons");
            ints.Add(5);
            strings.Add("100 Gallons");
            ints.Add(6);
            strings.Add("Gallons");
            ints.Add(7);
            strings.Add("Tons");
            ints.Add(8);


            this.AddDictionaryItems(FertilizerCostRateUnits, FertilizerCostRateUnitsStr, ints, strings);
            /* FACTORS:
                0	Tons (dry)	2000
                1	Half Ton	1000
                2	Quarter Ton	500
                3	100 Pounds	100
                5	1000 Gallons	8000
                6	100 Gallons	800
                7	Gallons	    8
                8	Tons	    2000
            */

            this.FertilizerCostFactors.Clear();
            this.FertilizerCostFactors.Add(0, 2000d);
            this.FertilizerCostFactors.Add(1, 1000d);
            this.FertilizerCostFactors.Add(2, 500d);
            this.FertilizerCostFactors.Add(3, 100);
            this.FertilizerCostFactors.Add(5, 8000);
            this.FertilizerCostFactors.Add(6, 800);
            this.FertilizerCostFactors.Add(7, 8);
            this.FertilizerCostFactors.Add(8, 2000);



            strings.Clear();
            ints.Clear();
            // The codes run in reverse of the listing: Good = 0, Fair = 1, Poor = 2.
            strings.Add("Poor - Less than 1.5 plants per sq ft");
            ints.Add(2);
            strings.Add("Fair - 1.5 to 4 plants per sq ft");
            ints.Add(1);
            strings.Add("Good - Greater than 4 plants per sq ft");
            ints.Add(0);
            this.AddDictionaryItems(LegumeDensity, LegumeDensityStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Stand height > 8 inches");
            ints.Add(0);
            strings.Add("Stand height <= 8 inches");
            ints.Add(1);
            this.AddDictionaryItems(LegumeRegrowth, LegumeRegrowthStr, ints, strings);

            strings.Clear();
            doubles.Clear();
            // The text key keeps two decimals ("0.10") so the shown ratio matches the stored
            // double 0.1. The wheat table below uses three decimals.
            strings.Add("0.05");
            doubles.Add(0.05);
            strings.Add("0.10");
            doubles.Add(0.1);
            strings.Add("0.15");
            doubles.Add(0.15);
            strings.Add("0.20");
            doubles.Add(0.2);
            this.AddDictionaryItems(MRTNPriceRatio, MRTNPriceRatioStr, doubles, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Low");
            ints.Add(0);
            strings.Add("MRTN");
            ints.Add(1);
            strings.Add("High");
            ints.Add(2);
            this.AddDictionaryItems(MRTNRangePoint, MRTNRangePointStr, ints, strings);

            strings.Clear();
            doubles.Clear();
            strings.Add("0.050");
            doubles.Add(0.05);
            strings.Add("0.075");
            doubles.Add(0.075);
            strings.Add("0.100");
            doubles.Add(0.1);
            strings.Add("0.125");
            doubles.Add(0.125);
            this.AddDictionaryItems(MRTNPriceRatioWheat, MRTNPriceRatioWheatStr, doubles, strings);

            strings.Clear();
            ints.Clear();
            // The codes are not in listing order. Callers must use the code and never the list
            // position.
            strings.Add("==");
            ints.Add(3);
            strings.Add(">");
            ints.Add(5);
            strings.Add(">=");
            ints.Add(4);
            strings.Add("<");
            ints.Add(1);
            strings.Add("<=");
            ints.Add(2);
            strings.Add("!=");
            ints.Add(0);
            this.AddDictionaryItems(Comparisons, ComparisonsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Critical Soil is:");
            ints.Add(11);
            strings.Add("Predominant Soil is:");
            ints.Add(12);
            strings.Add("Field slope is:");
            ints.Add(14);
            strings.Add("Field is drained:");
            ints.Add(13);
            strings.Add("Field is irrigated:");
            ints.Add(22);
            strings.Add("Field lime status is:");
            ints.Add(31);
            strings.Add("Soil Test pH is:");
            ints.Add(3);
            strings.Add("Soil Test P is:");
            ints.Add(2);
            strings.Add("Soil Test K is:");
            ints.Add(1);
            strings.Add("Crop is:");
            ints.Add(21);
            strings.Add("Over/Under N is:");
            ints.Add(34);
            strings.Add("Over/Under P2O5 is:");
            ints.Add(35);
            strings.Add("Over/Under K2O is:");
            ints.Add(36);
            strings.Add("Acute Winter Loss PI is:");
            ints.Add(41);
            strings.Add("Rotation PI is:");
            ints.Add(32);
            strings.Add("Rotation Soil Loss is:");
            ints.Add(33);
            strings.Add("Fertilizer App is:");
            ints.Add(51);
            strings.Add("Manure App is:");
            ints.Add(52);
            strings.Add("Grazing App is:");
            ints.Add(53);
            strings.Add("Soil Test Date is:");
            ints.Add(60);
            strings.Add("Select Sub-Farms:");
            ints.Add(91);
            this.AddDictionaryItems(GroupLabels, GroupLabelsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            // -999999 is the "Missing" code shared by the slope, distance and TSS tables. The real
            // codes are representative values for each class, e.g. 2.1–6 maps to 4.
            strings.Add("Missing");
            ints.Add(-999999);
            strings.Add("0 - 2");
            ints.Add(1);
            strings.Add("2.1 - 6");
            ints.Add(4);
            strings.Add("6.1 - 12");
            ints.Add(9);
            strings.Add("More than 12");
            ints.Add(50);
            this.AddDictionaryItems(BelowFieldSlopeToWater, BelowFieldSlopeToWaterStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Missing");
            ints.Add(-999999);
            // Each code is a representative distance in feet for its range; 301–1000 maps to 650.
            // isInSWQMA and notInSWQMA rely on 150 and 650.
            strings.Add("0 - 300");
            ints.Add(150);
            strings.Add("301 - 1000");
            ints.Add(650);
            strings.Add("1001 - 5000");
            ints.Add(2550);
            strings.Add("5001 - 10000");
            ints.Add(7500);
            strings.Add("10001 - 20000");
            ints.Add(15000);
            strings.Add("More than 20000");
            ints.Add(50000);
            this.AddDictionaryItems(DistanceToPerennialWater, DistanceToPerennialWaterStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Missing");
            ints.Add(-999999);
            // The TSS tables use the same range texts as DistanceToPerennialWater. Here the codes
            // are values that fall as the distance grows, not distances.
            strings.Add("0 - 300");
            ints.Add(86);
            strings.Add("301 - 1000");
            ints.Add(75);
            strings.Add("1001 - 5000");
            ints.Add(45);
            strings.Add("5001 - 10000");
            ints.Add(32);
            strings.Add("10001 - 20000");
            ints.Add(19);
            strings.Add("More than 20000");
            ints.Add(17);
            this.AddDictionaryItems(TSSDeliveryToWater50, TSSDeliveryToWater50Str, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Missing");
            ints.Add(-999999);
            strings.Add("0 - 300");
            ints.Add(83);
            strings.Add("301 - 1000");
            ints.Add(69);
            strings.Add("1001 - 5000");
            ints.Add(35);
            strings.Add("5001 - 10000");
            ints.Add(22);
            strings.Add("10001 - 20000");
            ints.Add(12);
            strings.Add("More than 20000");
            ints.Add(7);
            this.AddDictionaryItems(TSSDeliveryToWater25, TSSDeliveryToWater25Str, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Missing");
            ints.Add(-999999);
            strings.Add("0 - 300");
            ints.Add(80);
            strings.Add("301 - 1000");
            ints.Add(66);
            strings.Add("1001 - 5000");
            ints.Add(29);
            strings.Add("5001 - 10000");
            ints.Add(16);
            strings.Add("10001 - 20000");
            ints.Add(8);
            strings.Add("More than 20000");
            // The farthest range maps to 0 here. The 50 and 25 tables use 17 and 7.
            ints.Add(0);
            this.AddDictionaryItems(TSSDeliveryToWater10, TSSDeliveryToWater10Str, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Total");
            ints.Add(10);
            strings.Add("FSA");
            ints.Add(11);
            strings.Add("Cropping");
            ints.Add(12);
            strings.Add("Manure spreadable 25ft");
            ints.Add(13);
            strings.Add("Manure spreadable 100ft");
            ints.Add(16);
            strings.Add("Manure prohibited 25ft");
            ints.Add(14);
            strings.Add("Manure prohibited 100ft");
            ints.Add(17);
            strings.Add("Manure spreadable winter");
            ints.Add(19);
            strings.Add("Winter spreadable");
            ints.Add(18);
            strings.Add("Manure spreadable");
            ints.Add(21);
            strings.Add("Manure prohibited");
            ints.Add(20);
            this.AddDictionaryItems(MapFieldAcres, MapFieldAcresStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Ephemeral channel");
            ints.Add(1);
            strings.Add("Gully");
            ints.Add(2);
            this.AddDictionaryItems(MyFieldProblems, MyFieldProblemsStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("None");
            ints.Add(0);
            // These strategy codes are powers of two, so a farm can combine several strategies
            // into one value. 0 means none.
            strings.Add("1. No applications within 25 ft; inject or immediately incorporate in rest of SWQMA");
            ints.Add(2);
            strings.Add("2. No applications within 25 ft; Long-term, no-till; surface apply in the rest of SWQMA");
            ints.Add(4);
            strings.Add("3. Establish a 35-foot vegetated buffer; follow application guidelines in rest of SWQMA");
            ints.Add(8);
            strings.Add("4. Establish a 21-foot filter strip; follow application guidelines in rest of SWQMA");
            ints.Add(16);
            strings.Add("5. No applications within 100 ft.");
            ints.Add(32);
            strings.Add("6. Other approved practice (If this is chosen, explain in Farm Narrative)");
            ints.Add(64);
            this.AddDictionaryItems(CafoSWQMAStrategy, CafoSWQMAStrategyStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Unknown");
            ints.Add(-1);
            strings.Add("SWQMA 300 ft");
            ints.Add(0);
            strings.Add("SWQMA 1000ft");
            ints.Add(1);
            strings.Add("CAFO SWQMA 300 ft");
            ints.Add(2);
            strings.Add("CAFO SWQMA 1000ft");
            ints.Add(3);
            strings.Add("Drinking Well 50 ft");
            ints.Add(4);
            strings.Add("Public Well 100 ft");
            ints.Add(5);
            strings.Add("Municipal Well 1000 ft");
            ints.Add(6);
            strings.Add("Municipal Well 300 ft");
            ints.Add(34);
            strings.Add("Irrigation Well 8 ft");
            ints.Add(8);
            strings.Add("Local prohibition to Winter spreading");
            ints.Add(7);
            strings.Add("Manure prohibition area");
            ints.Add(82);
            strings.Add("Winter manure prohibition area");
            ints.Add(83);
            strings.Add("Wetlands within 200ft");
            ints.Add(81);

            // "Concentrated flow channel" and "Concentrated Flow Channel" are two different keys
            // only because this dictionary is case-sensitive (it is not created with
            // OrdinalIgnoreCase). They map to codes 40 and 32.
            strings.Add("Concentrated flow channel");
            ints.Add(40);
            strings.Add("Concentrated Flow Channel");
            ints.Add(32);
            strings.Add("Sinkhole");
            ints.Add(20);
            strings.Add("Fractured Bedrock");
            ints.Add(22);
            strings.Add("Non-metallic mine");
            ints.Add(23);
            strings.Add("Other conduit to groundwater");
            ints.Add(24);
            strings.Add("Borehole conduit to groundwater");
            ints.Add(27);
            strings.Add("Well 300 ft");
            ints.Add(21);
            strings.Add("Winter restriction if slope > 9%");
            ints.Add(17);
            strings.Add("No Winter App. slope> 12%");
            ints.Add(18);
            strings.Add("Winter restrictions slope > 6%");
            ints.Add(19);
            strings.Add("Tile outlet");
            ints.Add(30);
            strings.Add("Tile line");
            ints.Add(48);
            strings.Add("Tile inlet");
            ints.Add(25);
            strings.Add("Well compensation");
            ints.Add(41);
            strings.Add("Shallow Silurian");
            ints.Add(42);
            strings.Add("Less than 5ft to Bedrock");
            ints.Add(33);
            strings.Add("Ephemeral erosion channel");
            ints.Add(62);
            // "Gully" (code 64) is also a key in MyFieldProblems with code 2. Each dictionary is
            // checked for duplicates on its own, so the same text can carry different codes in
            // different tables.
            strings.Add("Gully");
            ints.Add(64);
            strings.Add("Sinkhole area");
            ints.Add(43);
            strings.Add("Soil Test Sample");
            ints.Add(101);
            strings.Add("Annotation Point");
            ints.Add(103);
            strings.Add("Dismissed SWQMA");
            ints.Add(44);
            strings.Add("Headland stack");
            ints.Add(47);
            strings.Add("Not farmed exclusion");
            ints.Add(45);
            strings.Add("Water exclusion");
            ints.Add(49);
            strings.Add("Grass filter area exclusion");
            ints.Add(50);
            strings.Add("Vegetated buffer exclusion");
            ints.Add(51);
            strings.Add("Other exclusion");
            ints.Add(52);
            strings.Add("Sinkhole exclusion");
            ints.Add(53);
            strings.Add("Non-metallic mine exclusion");
            ints.Add(54);
            strings.Add("Less than 20 ft to Silurian bedrock");
            ints.Add(256);
            this.AddDictionaryItems(MapRestrictionFeatures, MapRestrictionFeaturesStr, ints, strings);

            strings.Clear();
            ints.Clear();
            strings.Add("Custom applications");
            ints.Add(1);
            strings.Add("Equipment calibration");
            ints.Add(2);
            strings.Add("Amount applied / Acres");
            ints.Add(4);
            this.AddDictionaryItems(NutrientApplicationRateDocumentation, NutrientApplicationRateDocumentationStr, ints, strings);
        }


        /// <summary>
        /// Month Names
        /// </summary>
        private void SetMonthNames()
        {
            MonthsAbbr = new List<string>();

            MonthsAbbr.Add("Jan");
            MonthsAbbr.Add("Feb");
            MonthsAbbr.Add("Mar");
            MonthsAbbr.Add("Apr");
            MonthsAbbr.Add("May");
            MonthsAbbr.Add("Jun");
            MonthsAbbr.Add("Jul");
            MonthsAbbr.Add("Aug");
            MonthsAbbr.Add("Sep");
            MonthsAbbr.Add("Oct");
            MonthsAbbr.Add("Nov");
            MonthsAbbr.Add("Dec");
        }

        /// <summary>
        /// States lists
        /// </summary>
        private void SetStateData()
        {
            AllStates = new List<string>();

            // Text abbreviations
            AllStates.Add("AL");
            AllStates.Add("AK");
            AllStates.Add("AZ");
            AllStates.Add("AR");
            AllStates.Add("CA");
            AllStates.Add("CO");
            AllStates.Add("CT");
            AllStates.Add("DC");
            AllStates.Add("DE");
            AllStates.Add("FL");
            AllStates.Add("GA");
            AllStates.Add("HI");
            AllStates.Add("ID");
            AllStates.Add("IL");
            AllStates.Add("IN");
            AllStates.Add("IA");
            AllStates.Add("KS");
            AllStates.Add("KY");
            AllStates.Add("LA");
            AllStates.Add("ME");
            AllStates.Add("MD");
            AllStates.Add("MA");
            AllStates.Add("MI");
            AllStates.Add("MN");
            AllStates.Add("MS");
            AllStates.Add("MO");
            AllStates.Add("MT");
            AllStates.Add("NE");
            AllStates.Add("NV");
            AllStates.Add("NH");
            AllStates.Add("NJ");
            AllStates.Add("NM");
            AllStates.Add("NY");
            AllStates.Add("NC");
            AllStates.Add("ND");
            AllStates.Add("OH");
            AllStates.Add("OK");
            AllStates.Add("OR");
            AllStates.Add("PA");
            AllStates.Add("RI");
            AllStates.Add("SC");
            AllStates.Add("SD");
            AllStates.Add("TN");
            AllStates.Add("TX");
            AllStates.Add("UT");
            AllStates.Add("VT");
            AllStates.Add("VA");
            AllStates.Add("WA");
            AllStates.Add("WV");
            AllStates.Add("WI");
            AllStates.Add("WY");

            // Sorting first and then moving each allowed state to the front leaves them in reverse
            // insertion order at the top: WI, MN, MI, IL, IA, followed by the rest in alphabetical
            // order.
            AllStates.Sort();

            StatesAllowed = new List<string>();
            StatesAllowed.Add("IA");
            StatesAllowed.Add("IL");
            StatesAllowed.Add("MI");
            StatesAllowed.Add("MN");
            StatesAllowed.Add("WI");


            foreach (string state in StatesAllowed)
            {
                // The state is removed first so that moving it to the front does not leave a
                // second copy.
                AllStates.Remove(state);
                AllStates.Insert(0, state);
            }
        }
        
        /// <summary>
        /// Pasture list for conversion
        /// </summary>
        private void SetPastureNames()
        {
            // oldPasture and newPasture are parallel lists: the name at index i converts to the
            // name at the same index. Two old names map to the same new name, so the conversion
            // cannot be reversed.
            this.oldPasture = new List<string>();
            this.newPasture = new List<string>();
            this.oldPasture.Add("Pasture (not rotational), unimproved");
            this.newPasture.Add("Pasture, continuous stocking, high density");
            this.oldPasture.Add("Pasture/dry lot, sparse grass");
            this.newPasture.Add("Pasture, dry lot, exercise area");
            this.oldPasture.Add("Pasture, rotationally grazed, unimproved");
            this.newPasture.Add("Pasture, rotational stocking, grass");
            this.oldPasture.Add("Pasture, rotationally grazed, grass");
            this.newPasture.Add("Pasture, rotational stocking, grass");
            this.oldPasture.Add("Pasture, rotationally grazed, grass/legume");
            this.newPasture.Add("Pasture, rotational stocking, grass/legume");
            this.oldPasture.Add("Pasture, rotationally grazed, legume more than 30%");
            this.newPasture.Add("Pasture, rotational stocking, legume more than 30%");
            this.oldPasture.Add("Pasture (not rotational), grass");
            this.newPasture.Add("Pasture, variable stocking, managed continuous");
            this.oldPasture.Add("Pasture (not rotational), grass/legume");
            this.newPasture.Add("Pasture, variable stocking, managed continuous, grass/legume");
            this.oldPasture.Add("Pasture (not rotational), legume more than 30%");
            this.newPasture.Add("Pasture, variable stocking, managed continuous, legume more than 30%");
        }
        

        private void SetCountyNameLists()
        {
            this.TiledYieldPotentialCounties = new List<string>();
            this.TiledYieldPotentialCounties.Add("Ashland");
            this.TiledYieldPotentialCounties.Add("Bayfield");
            this.TiledYieldPotentialCounties.Add("Burnett");
            this.TiledYieldPotentialCounties.Add("Douglas");
            this.TiledYieldPotentialCounties.Add("Florence");
            this.TiledYieldPotentialCounties.Add("Forest");
            this.TiledYieldPotentialCounties.Add("Iron");
            this.TiledYieldPotentialCounties.Add("Langlade");
            this.TiledYieldPotentialCounties.Add("Lincoln");
            this.TiledYieldPotentialCounties.Add("Marinette");
            this.TiledYieldPotentialCounties.Add("Oneida");
            this.TiledYieldPotentialCounties.Add("Price");
            this.TiledYieldPotentialCounties.Add("Sawyer");
            this.TiledYieldPotentialCounties.Add("Vilas");
            this.TiledYieldPotentialCounties.Add("Washburn");

            this.InTransitionCountyNames = new List<string>();
            this.InTransitionCountyNames.Add("Burnett");
            this.InTransitionCountyNames.Add("Lincoln");
            this.InTransitionCountyNames.Add("Marathon");
            this.InTransitionCountyNames.Add("Marinette");
            this.InTransitionCountyNames.Add("Menominee");
            this.InTransitionCountyNames.Add("Price");
            this.InTransitionCountyNames.Add("Rusk");
            this.InTransitionCountyNames.Add("Sawyer");
            this.InTransitionCountyNames.Add("Taylor");
            this.InTransitionCountyNames.Add("Washburn");

            this.SouthTransitionCountyNames = new List<string>();
            this.SouthTransitionCountyNames.Add("Barron");
            this.SouthTransitionCountyNames.Add("Brown");
            this.SouthTransitionCountyNames.Add("Calumet");
            this.SouthTransitionCountyNames.Add("Chippewa");
            this.SouthTransitionCountyNames.Add("Clark");
            this.SouthTransitionCountyNames.Add("Door");
            this.SouthTransitionCountyNames.Add("Kewaunee");
            this.SouthTransitionCountyNames.Add("Manitowoc");
            this.SouthTransitionCountyNames.Add("Oconto");
            this.SouthTransitionCountyNames.Add("Polk");
            this.SouthTransitionCountyNames.Add("Portage");
            this.SouthTransitionCountyNames.Add("Shawano");
            this.SouthTransitionCountyNames.Add("Sheboygan");
            this.SouthTransitionCountyNames.Add("Waupaca");
            this.SouthTransitionCountyNames.Add("Wood");

            this.AllTransitionCountyNames = new List<string>();

            // The combined list holds the northern counties first. A county in both lists would
            // appear twice.
            this.AllTransitionCountyNames.AddRange(this.InTransitionCountyNames);
            this.AllTransitionCountyNames.AddRange(this.SouthTransitionCountyNames);

            
        }

        private void SetFallSeededCrops()
        {
            this.fallSeededCoverCrops = new List<string>();
            this.fallSeededCoverCrops.Add("Late-Direct Seeded Legume Forage");
            this.fallSeededCoverCrops.Add("Late Summer Direct Seeded Legume Forage");
        }

        /// <summary>
        /// returns a string for the given integer value.
        /// this looks up tThe key, given the value.
        /// </summary>
        /// <param name="lookup"> the dictionary that has int,string values in it</param>
        /// <param name="value">the integer value used to lookup on the string</param>
        /// <returns>the integer lookup acting as a key</returns>
        public string FindKey(Dictionary<string, int> lookup, int value)
        {

            // Linear reverse lookup that returns the first text whose code matches. An empty
            // string means no match, and callers treat empty as "not found".
            foreach (KeyValuePair<string, int> sPair in lookup)
            {
                if (sPair.Value == value) return sPair.Key;
            }

            return string.Empty;
         }
        /// <summary>
        /// Do a reverse string lookup on the dictionary to get key from value
        /// </summary>
        /// <param name="lookup"> the dictionary of strings</param>
        /// <param name="value"> the string value to be looked up.</param>
        /// <returns>the key(int) of the value(string) </returns>
        public int FindKey(Dictionary<int, string> lookup, string value)
        {

            foreach (KeyValuePair<int, string> sPair in lookup)
            {
                // The match is ordinal and case-sensitive, even when the paired text-keyed
                // dictionary ignores case. int.MinValue means no match, which callers detect with
                // "< 0".
                if (sPair.Value == value) return sPair.Key;
            }

            return int.MinValue;
        }
        /// <summary>
        /// extracts just the keys from a dictionary accepts int,string values.
        /// </summary>
        /// <param name="lookup">the list of int,string keyvalue pairs</param>
        /// <returns>the string values of the dictionary(as a list of strings), based on the int,string keyvalue pair given</returns>
        public List<string> GetKeyList(Dictionary<string, int> lookup)
        {
            // The result follows the dictionary's enumeration order. For a Dictionary that is
            // filled only by adds it matches the insertion order, which is why the display lists
            // appear in the order they were built.
            List<string> retVal = new List<string>();
            //for each string key
            foreach (KeyValuePair<string, int> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// extracts just the keys from a dictionary accepts string,double values.
        /// </summary>
        /// <param name="lookup">the list of string,double keyvalue pairs</param>
        /// <returns>the string valuess of the dictionary(as a list of strings), based on the dictionary string,double keyvalues in the pair</returns>
        public List<string> GetKeyList(Dictionary<string, double> lookup)
        {
            List<string> retVal = new List<string>();
            //for each string key
            foreach (KeyValuePair<string, double> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// extracts just the keys from a dictionary accepts string,bool.
        /// </summary>
        /// <param name="lookup">the dictionary of keyvalue pairs of string,bool</param>
        /// <returns>the string values of the dictionary(as a list of strings), based on the dictionary string,double keyvalues in the pair</returns>
        public List<string> GetKeyList(Dictionary<string, bool> lookup)
        {
            List<string> retVal = new List<string>();
            //for each string key
            foreach (KeyValuePair<string, bool> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }
        
        /// <summary>
        /// extracts just the keys from a dictionary accepts string,int. 
        /// </summary>
        /// <param name="lookup">the list of string,integer keyvalue pairs</param>
        /// <returns>the string keys of the dictionary(as a list of strings), to be used to lookup a value with</returns>
        public List<string> GetValueList(Dictionary<string, int> lookup)
        {
            // This returns the string keys, exactly like GetKeyList. The int values are not used.
            List<string> retVal = new List<string>();
            foreach (KeyValuePair<string, int> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// extracts just the keys from a dictionary accepts string,double
        /// </summary>
        /// <param name="lookup">the dictionary of string,double key value pairs</param>
        /// <returns> the string keys of the dictionary(as a list of strings), to be used to lookup a value with</returns>
        public List<string> GetValueList(Dictionary<string, double> lookup)
        {
            List<string> retVal = new List<string>();
            foreach (KeyValuePair<string, double> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// extracts just the keys from a dictionary accepts string,bool
        /// </summary>
        /// <param name="lookup">the dictionary of string,bool key value pairs</param>
        /// <returns> the string keys of the dictionary(as a list of strings), to be used to lookup a value with</returns>
        public List<string> GetValueList(Dictionary<string, bool> lookup)
        {
            List<string> retVal = new List<string>();
            foreach (KeyValuePair<string, bool> sPair in lookup)
            {
                retVal.Add(sPair.Key);
            }

            return retVal;
        }

        #region getters for lists
        /// <summary>
        /// Get the AnimalUnits string from our dictionary you can lookup values with this pretty list.
        /// that will be the string part of the int,string dictionary pair, taking just the string part as a list to be used for display.
        /// </summary>
        /// <returns>animalUnits as a string list, pulled from the dictionary of similar values that we display as a list to the user.</returns>
        /// <remarks></remarks>
        public List<string> fillAnimalUnitsList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.AnimalUnits)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;

        }
        /// <summary>
        /// Get the AnimalUnitsFed string from our dictionary you can lookup values with this pretty list.
        /// that will be the string part of the int,string dictionary pair, taking just the string part as a list to be used for display.
        /// </summary>
        /// <returns>animalUnitsFed as a string list, pulled from the dictionary of similar values that we display as a list to the user.</returns>
        /// <remarks></remarks>
        public List<string> fillAnimalUnitsFedList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.AnimalUnitsFed)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the manure application Season string from our dictionary you can lookup values with this pretty list.
        /// that will be the string part of the int,string dictionary pair, taking just the string part as a list to be used for display.
        /// </summary>
        /// <returns> Seasons as a string list, pulled from the dictionary of similar values that we display as a list to the user.</returns>
        /// <remarks></remarks>
        public List<string> fillSeasonsList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.Seasons)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }


        /// <summary>
        ///  
        ///Get the lime NeutralityIndex percentage as a string from our dictionary you can lookup values with this pretty list.
        /// that will be the string part of the int,string dictionary pair, taking just the string part as a list to be used for display.
        /// </summary>
        /// <returns>the LimeNI as a string list to display the items in the panel listBox that we lookup with our LimeNIContent dictionary.</returns>        
        public List<string> fillLimeNIList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.LimeNIContent)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }
        /// <summary>
        /// Get the Nutrient classifications as a string from our dictionary you can lookup values with this pretty list.
        /// that will be the string part of the int,string dictionary pair, taking just the string part as a list to be used for display.
        /// </summary>
        /// <returns>the nutrient classifications as a string list to display the items in the panel listBox that we lookup with our LimeNIContent dictionary.</returns>        

        public List<string> fillNutrientClassesList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.NutrientClasses)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }


        /// <summary>
        /// Get the spreading methods used for grazing animals as a string list. 
        /// </summary>
        /// <returns>the spreading methods in this list as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillSpreadMethodGrazingList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.SpreadMethodGrazing)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the spreading methods used for manure application as a string list. 
        /// </summary>
        /// <returns>the spreading methods in this list as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillSpreadMethodManureList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.SpreadMethodManure)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;

        }

        /// <summary>
        /// Get the spread methods used to apply fertilizer as a string list. 
        /// </summary>
        /// <returns> the spread Methods used to apply fertilizer as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillSpreadMethodFertilizerList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.SpreadMethodFertilizer)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }


        /// <summary>
        /// Get the different methods and styles of tillage used to fasten fields on the contours and strip crop as a string list. 
        /// </summary>
        /// <returns>the contour methods and styles as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillContouredList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.Contour)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the filter strip methods of fastening fields as a string list. 
        /// </summary>
        /// <returns>the filter strip methods (In-field, Edge-of-field, None) as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillFilterStripList()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.FilterStrips)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the density of legumes on a field (for example in a crop group) to determine how much nitrogen may be put on the field as a string list.  
        /// </summary>
        /// <returns>the legume density options ( Poor (1.5 plants/sq ft), Fair (1.5 to 4 plants/sq ft), Good (greater than 4 plants/sq ft)) as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillLegumeDensity()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.LegumeDensity)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the height of an existing legume stand to determine when it should be worked down and how many pounds of nitrogen can be available to future crops as a string list.  
        /// </summary>
        /// <returns>the stand height options of an existing legume as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillLegumeRegrowth()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.LegumeRegrowth)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        ///  Get the Maximum return to nitrogen values based on possible price ratios. 
        /// </summary>
        /// <param name="isCorn">use corn values if this is true, use wheat values if this is false</param>
        /// <returns>the list of corn or wheat values based on the given boolean value.</returns>        
        public List<string> fillMRTNPriceRatio(bool isCorn)
        {
            List<string> lv2 = new List<string>();
            if (isCorn == true)
            {
                foreach (KeyValuePair<string, double> dpair in Lists.Data.MRTNPriceRatio)
                {
                    lv2.Add(dpair.Key);
                }
            }
            else
            {
                foreach (KeyValuePair<string, double> dpair in Lists.Data.MRTNPriceRatioWheat)
                {
                    lv2.Add(dpair.Key);
                }
            }
            return lv2;
        }


        /// <summary>
        ///  Get the range point of returns( predicted statewide return to nitrogen or the high or low predicted return to nitrogen) that you use the mrtn ration.
        /// </summary>
        /// <remarks> MRTN is Maximum Return to N</remarks>
        /// <returns>the range point list to look up the MRTN ratio giving us a minimum return to nitrogen need amount for corn or wheat.</returns>
        public List<string> fillMRTNRangePoint()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.MRTNRangePoint)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        ///  Get the group labels used to select them as a string list. 
        /// </summary>
        /// <returns>the group labels(subfarms, soil test p, K or pH) as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillGroupLabels()
        {
            List<string> retVal = new List<string>();

            foreach (KeyValuePair<string, int> ipair in Lists.Data.GroupLabels)
            {
                retVal.Add(ipair.Key);
            }
            return retVal;
        }
        /// <summary>
        /// Get the comparisons used to select gourps as a string list. 
        /// </summary>
        /// <returns>the comparisons(greater/less than etc.) as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillComparisons()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.Comparisons)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        ///  Get the slope between the field and the water as class identifiers as a string list. 
        /// </summary>
        /// <returns>the slope options as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillBelowFieldSlopeToWater()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.BelowFieldSlopeToWater)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }
        /// <summary>
        ///  Get the Distance to perennial waterbodys as class identifiers as a string list. 
        /// </summary>
        /// <returns>the distance to water options as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillDistanceToPerennialWater()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.DistanceToPerennialWater)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the daily log spreading methods as a string list. 
        /// </summary>
        /// <returns>the spreading methods as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillDailyLogSpreadMethod()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.DailyLogSpreadMethod)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the different soil conditions on site when working the ground as a string list. 
        /// </summary>
        /// <returns>the soil conditions(frozen, cracked, snow etc.) as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillDailyLogSoilConditions()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.DailyLogSoilConditions)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }

        /// <summary>
        /// Get the Resource Management plan classes as a string list. 
        /// </summary>
        /// <returns>the Resource Management plan classes as a string list to display the items in the panel listBox that we lookup with our lookups(dictionaries).</returns>        
        public List<string> fillDailyLogClasses()
        {
            List<string> lv2 = new List<string>();
            foreach (KeyValuePair<string, int> ipair in Lists.Data.DailyLogClasses)
            {
                lv2.Add(ipair.Key);
            }
            return lv2;
        }
        #endregion getters for lists


        public string GetWarningMessage(int key, string tag, bool addPrefix)
        {
            //for each important message return the actual message text associated with the given key.
            //else return a warning in the logs and tell the user the key to message matching didn't exist and is needed to be updated
            string methodName = "GetWarningMessage";
            // On a miss the "Key not found" text itself is returned to the caller, so it can end
            // up on screen as well as in the log.
            string retVal = "Key not found: " + methodName + "(" + key + ") " + tag;

            if (Lists.Data.WarningMessages.ContainsKey(key))
            {
                string prefix = "";
                if (addPrefix) prefix = "Warning: ";
                retVal = prefix + Lists.Data.WarningMessages[key];
                // The texts use ".." as a sentence break. It is turned into ". " here, and Trim
                // removes any space left at the end.
                retVal = retVal.Replace("..", ". ");
            }
            else
            {
                Syslog.Log.WriteEntry(retVal, className + methodName, Syslog.Log.Warning);
            }

            return retVal.Trim();
        }

        public string GetComplianceMessage(int key, string tag)
        {
            string methodName = "GetComplianceMessage";
            string retVal = "Key not found: " + methodName + "(" + key + ") " + tag;

            if (Lists.Data.ComplianceMessages.ContainsKey(key))
            {
                retVal = Lists.Data.ComplianceMessages[key];
                retVal = retVal.Replace("..", ". ");
            }
            else
            {
                Syslog.Log.WriteEntry(retVal, className + methodName, Syslog.Log.Warning);
            }

            // Unlike the warning version, the result is not trimmed, so a stored trailing space
            // (key 32) stays in the returned text.
            return retVal;
        }

        public string GetGuidanceMessage(int key, string tag, bool addPrefix)
        {
            string methodName = "GetGuidanceMessage";
            string retVal = "Key not found: " + methodName + "(" + key + ") " + tag;
            string prefix = "";
            if (addPrefix) prefix = "Guidance: ";


            if (Lists.Data.GuidanceMessages.ContainsKey(key))
            {
                retVal = prefix + Lists.Data.GuidanceMessages[key];
                retVal = retVal.Replace("..", ". ");
            }
            else
            {
                Syslog.Log.WriteEntry(retVal, className + methodName, Syslog.Log.Warning);
            }
            
            return retVal;
        }
        public string GetStrategyProblemMessage(int key, string tag)
        {
            // for each important message return the actual message text associated with the given key.
            //else return a warning in the logs and tell the user the key to message matching didn't exist and is needed to be updated
            string methodName = "GetStrategyProblemMessage";
            string retVal = "Key not found: " + methodName + "(" + key + ") " + tag;

            // Because the list is sized to PROBLEM_MAX + 1, any enum value passes this range
            // check. A problem with no text (INJECT_ONLY_SWQMA or PROBLEM_MAX) therefore returns
            // an empty string instead of the "Key not found" text.
            if (key >= 0 && key < this.SpreadingStrategyProblems.Count)
                retVal = this.SpreadingStrategyProblems[key];
            else Syslog.Log.WriteEntry(retVal, className + methodName, Syslog.Log.Warning);

            return retVal;
        }

        public List<string> GetDragHoseNotice()
        {
            List<string> retVal = new List<string>();
            retVal.Add("");
            retVal.Add("When applying from a pit with a drag hose,");
            retVal.Add("\tset the 'Spreader Volume' to 1 gallon then either");
            retVal.Add("\tset the 'Spreader Rate' or 'Number of Loads' to");
            retVal.Add("\tthe total number of gallons applied to the field.");
            retVal.Add("");
            retVal.Add("If the amount exceeds the maximum of 5,000,000 gallons,");
            retVal.Add("you may have to increase your 'Spreader Volume'.");
            return retVal;
        }


        public List<string> GetCafoNotice()
        {
            List<string> retVal = new List<string>();
            retVal.Add("");
            retVal.Add("Notice: Collection of this information is authorized under Ch. NR 243, Wis. " +
                    "Admin. Code and s. 283.55, Wis. Stats.  Failure to submit the requested information may " +
                    "result in penalties pursuant to ss. 283.89 and 283.91, Wis. Stats.  These records shall be " +
                    "maintained onsite for a period of at least 5 years from the date they are created.  Failure " +
                    "to retain the requested information may result in penalties pursuant to ss. 283.89 and " +
                    "283.91, Wis. Stats.");
            retVal.Add("");
            retVal.Add("*  If your permit requires reporting on soil conditions, see Ch. NR 243.03, Wis. " +
                    "Admin. Code for soil condition definitions (saturated, frozen, snow-covered).  ");
            retVal.Add("");
            retVal.Add("** Your permit may require that you keep records of weather conditions 24 hours " +
                    "before and after application.  This information should be recorded in a separate " +
                    "Weather Log.");
            retVal.Add("");
            return retVal;
        }

        /// <summary>
        /// Tells the user the abbreviated crop and tillage names to use for each transition year, 2016
        /// </summary>
        public void SetCroppingNameChanges()
        {
            this.countyNames2014 = new List<string>();
            this.countyNames2015 = new List<string>();
            this.cropNames2014 = new List<string>();
            this.cropNames2015 = new List<string>();
            this.tillageNames2014 = new List<string>();
            this.tillageNames2015 = new List<string>();


            //County Name
            this.countyNames2014.Add("Fond Du Lac");
            // countyNames2014 and countyNames2015 are parallel lists, and so are the crop and
            // tillage name lists. Each old name converts to the entry at the same index.
            this.countyNames2015.Add("Fond du Lac");
            this.cropNames2014.Add("Winter rye");
            this.cropNames2015.Add("Winter Rye (grain)");
            this.cropNames2014.Add("Winter rye grain + straw");
            this.cropNames2015.Add("Winter Rye (grain+straw)");
            this.cropNames2014.Add("Wheat spring");
            this.cropNames2015.Add("Wheat spring (grain)");
            this.cropNames2014.Add("Wheat spring grain + straw");
            this.cropNames2015.Add("Wheat spring (grain+straw)");
            this.cropNames2014.Add("Wheat spring (grain + straw) to Late Summer Direct Seeded Legume Forage");
            this.cropNames2015.Add("Wheat spring (grain+straw) to Late Summer Direct Seeded Legume Forage");

            this.cropNames2014.Add("Wheat spring to Late Summer Direct Seeded Legume Forage");
            this.cropNames2015.Add("Wheat spring (grain) to Late Summer Direct Seeded Legume Forage");

            this.cropNames2014.Add("Wheat spring with interseeded legume cover crop");
            this.cropNames2015.Add("Wheat spring (grain) with interseeded legume cover crop");

            this.cropNames2014.Add("Winter wheat");
            this.cropNames2015.Add("Winter wheat (grain)");
            this.cropNames2014.Add("Winter wheat (grain + straw) to Late-Direct Seeded Legume Forage");
            this.cropNames2015.Add("Winter wheat (grain+straw) to Late-Direct Seeded Legume Forage");
            this.cropNames2014.Add("Winter wheat (grain +straw) to Small grain silage");
            this.cropNames2015.Add("Winter wheat (grain+straw) to Small grain silage");
            this.cropNames2014.Add("Winter wheat grain + straw");
            this.cropNames2015.Add("Winter wheat (grain+straw)");
            this.cropNames2014.Add("Winter wheat grain + straw to annual cover crop");
            this.cropNames2015.Add("Winter wheat (grain+straw) to annual cover crop");
            this.cropNames2014.Add("Winter wheat grain + straw to radish cover crop");
            this.cropNames2015.Add("Winter wheat (grain+straw) to radish cover crop");
            this.cropNames2014.Add("Winter wheat to annual cover crop");
            this.cropNames2015.Add("Winter wheat (grain) to annual cover crop");
            this.cropNames2014.Add("Winter wheat to radish cover crop");
            this.cropNames2015.Add("Winter wheat (grain) to radish cover crop");
            this.cropNames2014.Add("Winter wheat with interseeded red clover cover crop");
            this.cropNames2015.Add("Winter wheat (grain) with interseeded red clover cover crop");

            this.cropNames2014.Add("Winter triticale grain");
            this.cropNames2015.Add("Winter Triticale (grain)");
            this.cropNames2014.Add("Winter triticale grain + straw");
            this.cropNames2015.Add("Winter Triticale (grain+straw)");

            // This block repeats pairs from above. Both copies map to the same new name, so any
            // search by index still returns that name.
            this.cropNames2014.Add("Winter wheat (grain + straw) to Late-Direct Seeded Legume Forage");
            this.cropNames2015.Add("Winter wheat (grain+straw) to Late-Direct Seeded Legume Forage");
            this.cropNames2014.Add("Winter wheat (grain +straw) to Small grain silage");
            this.cropNames2015.Add("Winter wheat (grain+straw) to Small grain silage");
            this.cropNames2014.Add("Winter wheat grain + straw");
            this.cropNames2015.Add("Winter wheat (grain+straw)");
            this.cropNames2014.Add("Winter wheat grain + straw to annual cover crop");
            this.cropNames2015.Add("Winter wheat (grain+straw) to annual cover crop");
            this.cropNames2014.Add("Winter wheat to annual cover crop");
            this.cropNames2015.Add("Winter wheat (grain) to annual cover crop");
            this.cropNames2014.Add("Winter wheat to radish cover crop");
            this.cropNames2015.Add("Winter wheat (grain) to radish cover crop");
            this.cropNames2014.Add("Winter wheat grain + straw to radish cover crop");
            this.cropNames2015.Add("Winter wheat (grain+straw) to radish cover crop");
            this.cropNames2014.Add("Winter wheat with interseeded red clover cover crop");
            this.cropNames2015.Add("Winter wheat (grain) with interseeded red clover cover crop");



            this.tillageNames2014.Add("Chisel Plow");
            this.tillageNames2015.Add("Chisel Plow, disked");
            this.tillageNames2014.Add("Chisel Plow, cover crop disked");
            this.tillageNames2015.Add("Chisel Plow, disked, cover crop disked");
            this.tillageNames2014.Add("Chisel Plow, cover crop no till");
            this.tillageNames2015.Add("Chisel Plow, disked, cover crop no till");


            //2016 additions
            this.cropNamesFrom2015 = new List<string>();
            this.cropNamesTo2016 = new List<string>();
            this.cropAbbrFrom2015 = new List<string>();
            this.cropAbbrTo2016 = new List<string>();
            this.cropNamesFrom2015.Add("Corn silage, interseeded rye cover");
            this.cropNamesTo2016.Add("Corn silage, aerial seeded rye cover");
            this.cropAbbrFrom2015.Add("CslR");
            this.cropAbbrTo2016.Add("Csl+acv");

            this.tillageAbbrFrom2015 = new List<string>();
            this.tillageAbbrTo2016 = new List<string>();
            this.tillageCrops2016 = new List<string>();
            this.tillageCrops2016.Add("Oat-Pea Forage to Snapbean");
            // The from and to lists keep the same order for each entry in tillageCrops2016. Each
            // entry is a comma-separated set of codes where the old code and the new code sit in
            // the same position.
            this.tillageAbbrFrom2015.Add("FCD,FCND,FP,SCD,SCND,SP");//all from above this need "/D" suffix on the cover.
            this.tillageAbbrTo2016.Add("FCD/D,FCND/D,FP/D,SCD/D,SCND/D,SP/D");
            this.tillageCrops2016.Add("Peas to Late-Direct Seeded Legume Forage");
            this.tillageAbbrFrom2015.Add("FCD,FCND,SCD,SCND");
            this.tillageAbbrTo2016.Add("FCD/Fcult,FCND/Fcult,SCD/Fcult,SCND/Fcult");
            this.tillageCrops2016.Add("Peas to small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Peas to Snapbean");
            this.tillageAbbrFrom2015.Add("FCND");
            this.tillageAbbrTo2016.Add("FCND/Fcult");
            this.tillageCrops2016.Add("Potatoes, early harvest, to small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Potatoes, late harvest, to small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Snap Beans early plant to small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Snap Beans late plant to small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Sweet Corn early plant (before May 20) with small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Sweet Corn middle plant (May 20 - June 10) with small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Sweet Corn late plant (June10 or Later) with small grain cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("SFC/NTcvr,SFC/Dcvr");
            this.tillageCrops2016.Add("Winter Rye (grain) to annual cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
            this.tillageCrops2016.Add("Winter Rye (grain+straw) to annual cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
            this.tillageCrops2016.Add("Winter wheat (grain) to annual cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
            this.tillageCrops2016.Add("Winter wheat (grain) to radish cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
            this.tillageCrops2016.Add("Winter wheat (grain+straw) to annual cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
            this.tillageCrops2016.Add("Winter wheat (grain+straw) to radish cover crop");
            this.tillageAbbrFrom2015.Add("Fcult/NTcvr,Fcult/Dcvr");
            this.tillageAbbrTo2016.Add("FFC/NTcvr,FFC/Dcvr");
        }

        /// <summary>
        /// Helper method to avoid repetition of code snippet, especially with getters and lookups.
        /// </summary>
        /// <param name="theValue">the slope value between the water body and field.</param>
        /// <returns>he slope value between the water body and field</returns>
        /// <remarks></remarks>
        public int GetBelowFieldSlopeToWaterKey(string theValue)
        {
            // A text that is not a key returns the "Missing" code -999999.
            int key = -999999;
            if (Lists.Data.BelowFieldSlopeToWater.ContainsKey(theValue)) key = Lists.Data.BelowFieldSlopeToWater[theValue];

            return key;
        }

        /// <summary>
        /// Convert the key to a value.
        /// </summary>
        /// <param name="theValue"></param>
        /// <param name="allowMissing"></param>
        /// <param name="index"></param>
        /// <returns>the slope value between the water body and field</returns>
        /// <remarks></remarks>
        public string GetBelowFieldSlopeToWater(double theValue, bool allowMissing, out int index)
        {
            string retVal = "";
            // When allowMissing is false the out index starts at -9999. That value is only
            // overwritten for a value of 0 or more, so a negative input gives -9999 and an empty
            // string.
            index = -999999;//invalid value
            if (allowMissing == false) index = -9999;//result for when allow blanks is not allowed
            //if so the table will not allow an 'empty' value into the displayed column.
            //User needs to enter a value at all times. This is more restrictive.
            if (theValue >= 0)
            {
                // This branch can never run, because the enclosing test already requires theValue
                // >= 0.
                if (theValue < 0)//all negative amounts are a mistake and need to simply be blanked.
                    index = -999999;
                else if (theValue >= 0 && theValue <= 2)
                    index = 1;//avg
                else if (theValue > 2 && theValue <= 6)
                    index = 4;
                else if (theValue > 6 && theValue <= 12)
                    index = 9;
                else if (theValue > 12)
                    index = 50;//high
                if (Lists.Data.BelowFieldSlopeToWaterStr.ContainsKey(index))
                    retVal = Lists.Data.BelowFieldSlopeToWaterStr[index];
            }

            return retVal;
        }


        /// <summary>
        /// Helper method to avoid repetition of code snippet, especially with getters and lookups.
        /// </summary>
        /// <param name="theValue"></param>
        /// <remarks></remarks>
        public int GetDistanceToPerennialWaterKey(string theValue)
        {
            int key = -999999;
            if (Lists.Data.DistanceToPerennialWater.ContainsKey(theValue)) key = Lists.Data.DistanceToPerennialWater[theValue];

            return key;
        }

        /// <summary>
        /// Gets the distance to perennial waterbodys as a string using the value passed in to lookup the key and then the string mapped to it.
        /// </summary>
        /// <param name="theValue">the distance to a perennial waterbody</param>
        /// <param name="allowMissing">sometimes blanks are not allowed, just say so in this boolean</param>
        /// <param name="index">the key as an integer that </param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string GetDistanceToPerennialWater(double theValue, bool allowMissing, out int index)
        {
            string retVal = "";
            index = -999999;//invalid value
            if (allowMissing == false) index = -9999;
            if (theValue >= 0)
            {

                if (theValue < 0)//all negative amounts are a mistake and need to simply be blanked.
                    index = -999999;//invalid value
                else if (theValue >= 0 && theValue <= 300)
                    index = 150;
                else if (theValue > 300 && theValue <= 1000)
                    index = 650;
                else if (theValue > 1000 && theValue <= 5000)
                    index = 2550;
                else if (theValue > 5000 && theValue <= 10000)
                    index = 7500;
                else if (theValue > 10000 && theValue <= 20000)
                    index = 15000;
                else if (theValue > 20000)
                    index = 50000;


                if (Lists.Data.DistanceToPerennialWaterStr.ContainsKey(index))
                    retVal = Lists.Data.DistanceToPerennialWaterStr[index];
            }

            return retVal;
        }
        /// <summary>
        /// Gets the lime NI value from the lookup of that string,converting it to a double
        /// </summary>
        /// <param name="rangeNI">the lime NI as a range in string format (examples, "NA", "20 - 29"</param>
        /// <returns>/returns the lime NI as a double, or 0 if its not found.</returns>
        /// <remarks>the string to convert is expected to be tidied, spacing trimmed, etc. to work.</remarks>
        public double getNIValueFromRange(string rangeNI)
        {
            double retVal;
            // Spaces are removed so that an input like "20 - 29" matches the stored key "20-29".
            // An unknown range gives 0, and a null input throws.
            string sNI = rangeNI.Replace(" ", "");
            if (Lists.Data.LimeNIContent.ContainsKey(sNI))
                retVal = Lists.Data.LimeNIContent[sNI];
            else retVal = 0;

            return retVal;
        }

        /// <summary>
        /// get the classification code from the string descriptor needed. this is used when
        /// working with labels on the controls to match what they are for the database
        /// component.
        /// </summary>
        /// <param name="className">the name of the class we are trying to look up its code for.</param>
        /// <returns>an integer integer(0-2) for the classifications</returns>
        public int getClassCode(string className)
        {
            // Returns -1 when the class name is not known, and getSeasonsList(string) checks for
            // that.
            int classCode = -1;
            if (Data.NutrientClasses.ContainsKey(className))
            {
                classCode = Data.NutrientClasses[className];
            }
            return classCode;
        }

        /// <summary>
        /// get the list of proper seasons given the classification by its code.
        /// this is used when setting up comboBoxs on the UI.
        /// </summary>
        /// <param name="classCode">a 0(Manure),1(fertilizer),2(grazing) </param>
        /// <returns>a strings lists of strings of the class code matching the strings lookup of seasons</returns>
        public List<string> getSeasonsList(int classCode)
        {
            List<string> seasonNames = new List<string>();
            // Grazing offers only its own seasons. Fertilizer drops Grazing and Winter from the
            // full list, and every other class drops only Grazing.
            if (classCode == 2)
            {
                seasonNames = Data.GetKeyList(Data.GrazingSeasons);
            }
            else
            {
                seasonNames = Data.GetKeyList(Data.Seasons);
                if (classCode == 1)//is Fertilizer list, different tags to remove from list.
                {
                    // The season texts are looked up by code, not written out, so renaming a
                    // season here does not break the removals.
                    int index = seasonNames.IndexOf(Data.SeasonStr[4]);
                    if (index >= 0) seasonNames.RemoveAt(index);//no Grazing
                    index = seasonNames.IndexOf(Data.SeasonStr[1]);
                    if (index >= 0) seasonNames.RemoveAt(index);//no winter
                }
                else  //is Manure List, single tag to remove from list.
                {
                    int index = seasonNames.IndexOf(Data.SeasonStr[4]);
                    if (index >= 0) seasonNames.RemoveAt(index);//no Grazing

                }
            }
            return seasonNames;
        }
        public List<string> getSeasonsList(string className)
        {
            List<string> retVal = new List<string>();
            int classCode = getClassCode(className);
            if (classCode >= 0)
                retVal = getSeasonsList(classCode);

            return retVal;
        }

        public int GetSeasonCode(string key)
        {
            int retVal = int.MinValue;
            // The caller's key is tried first and its Wordify form is the fallback. Manure seasons
            // are checked before grazing ones, so "Winter" and "Grazing" resolve through Seasons.
            // int.MinValue means not found.
            string altKey = Utility.Classes.Wordify(key);
            try
            {
                //we don't know where to look for the season code, so
                //try manure/biosolid class lists of season codes...
                if (Data.Seasons.ContainsKey(key))
                {
                    retVal = Data.Seasons[key];
                }
                else if (Data.Seasons.ContainsKey(altKey))
                {
                    retVal = Data.Seasons[altKey];
                }
                //else try graze class lists...
                else if (Data.GrazingSeasons.ContainsKey(key))
                {
                    retVal = Data.GrazingSeasons[key];
                }
                else if (Data.GrazingSeasons.ContainsKey(altKey))
                {
                    retVal = Data.GrazingSeasons[altKey];
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, " Failure - Lists::GetSeasonCode('" + key + "') ", Syslog.Log.Error);
            }
            return retVal;
        }
        public string GetSeasonString(int key)
        {
            string retVal = string.Empty;
            try
            {
                //we don't know where to look for the season, so...
                //try manure/biosolid class lists of season codes...
                if (Data.SeasonStr.ContainsKey(key))
                {
                    retVal = Data.SeasonStr[key];
                }
                //else try graze class lists...
                else if (Data.GrazingSeasonStr.ContainsKey(key))
                {
                    retVal = Data.GrazingSeasonStr[key];
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, " Failure - Lists::GetSeasonString('" + key + "') ", Syslog.Log.Error);
            }
            return retVal;
        }
        public int GetSeasonCode(bool isGrazing, string key)
        {
            int retVal = int.MinValue;
            if (isGrazing == true)
            {
                string altKey = Utility.Classes.Wordify(key);
                if (Data.GrazingSeasons.ContainsKey(key)) retVal = Data.GrazingSeasons[key];
                else if (Data.GrazingSeasons.ContainsKey(altKey)) retVal = Data.GrazingSeasons[altKey];
            }
            else retVal = GetSeasonCode(key);

            return retVal;
        }
        public string GetSeasonString(bool isGrazing, int key)
        {
            string retVal = string.Empty;
            if (isGrazing == true)
            {
                if (Data.GrazingSeasonStr.ContainsKey(key)) retVal = Data.GrazingSeasonStr[key];
            }
            else retVal = GetSeasonString(key);

            return retVal;
        }
        /// <summary>
        /// Validates that the passed in season is a valid option for the isGrazing choice then
        /// passes the season back as an allowed season, or will return a default given the isGrazing value.
        /// 
        /// Returns the season code value.
        /// 
        /// Depends on methods:
        /// Lists::GetSeasonCode(string key)
        /// Lists::SeasonStr[s0(default)] is "Fall"
        /// Lists::GrazingSeasonStr[s4(default)] is "Grazing"
        /// </summary>
        /// <param name="isGrazing">is the session grazing or is it manure,biosolids, fertilizer</param>
        /// <param name="season">wil passedo out the corrected season to it if missing, or return one that is OK. </param>
        /// <returns>the season code associated with the name passed out with seasonCode.</returns>
        public int GetSeasonCode(bool isGrazing, ref string season)
        {
            // An unknown season is replaced with the default Fall (non-grazing) or Grazing, and
            // the ref parameter is rewritten to that text.
            int seasonCode = this.GetSeasonCode(season);
            if (seasonCode < 0)
            {
                if (isGrazing == false)
                {
                    season = SeasonStr[0];
                    seasonCode = Seasons[season];
                }
                else
                {
                    season = GrazingSeasonStr[4];
                    seasonCode = GrazingSeasons[season];
                }
            }//otherwise this season is 'OK'

            else
            {
                //just this case is not tested by the other logic
                if (isGrazing == true && (this.GrazingSeasons.ContainsKey(season) == false))
                {
                    season = GrazingSeasonStr[4];
                    seasonCode = GrazingSeasons[season];
                }
            }

            return seasonCode;
        }
        /// <summary>
        /// returns our 4 choices for manure application time as a list of strings.
        /// </summary>
        /// <returns>time strings lists to go along with our manure application lookupValues</returns>
        /// <remarks>The list of times is what is expcted and always used in this application</remarks>
        public List<string> getAppTimeOptions()
        {
            List<string> opts = new List<string>();
            // The blank choice (code 3) comes first, followed by Pre, At and Post Planting.
            opts.Add(Data.AppTimesStr[3]);
            opts.Add(Data.AppTimesStr[0]);
            opts.Add(Data.AppTimesStr[1]);
            opts.Add(Data.AppTimesStr[2]);
            return opts;
        }
        /// <summary>
        /// Get the valid spread methods for which combination of class and season we have,
        /// removing the incorporated and injected options from winter manure applications.
        /// </summary>
        /// <param name="classCode">the class , 0=manure/biosolids, 1 =fertilizer, 2= grazing</param>
        /// <param name="seasonCode">season code, summer=3, winter=1</param>
        /// <returns>list of strings</returns>
        public List<string> getSpreadMethodList(int classCode, int seasonCode)
        {
            List<string> spreadMethodList = new List<string>();
            if (classCode == 2)
            {
                spreadMethodList = Data.GetKeyList(Data.SpreadMethodGrazing);

            }
            else if (classCode == 1)//fertilizer
            {
                // Fertilizer in winter (season 1) gets an empty list, which means no spreading
                // method can be offered.
                if (seasonCode != 1)//non, winter
                {
                    spreadMethodList = Data.GetKeyList(Data.SpreadMethodFertilizer);
                }
            }
            else//not grazing not fertilizer  //manure/biosolids
            {
                spreadMethodList = Data.GetKeyList(Data.SpreadMethodManure);
                if (seasonCode == 1)
                {
                    int index;
                    // Manure in winter keeps only Unincorporated, because Injected (2) and
                    // Incorporated (1) are removed by their texts.
                    index = spreadMethodList.IndexOf(Data.SpreadMethodManureStr[2]);
                    if (index >= 0) spreadMethodList.RemoveAt(index);

                    index = spreadMethodList.IndexOf(Data.SpreadMethodManureStr[1]);
                    if (index >= 0) spreadMethodList.RemoveAt(index);
                }
            }
            return spreadMethodList;
        }


        public List<string> getSpreadMethodList(string className, string seasonName)
        {
            int classCode = getClassCode(className);
            int seasonCode = GetSeasonCode(seasonName);
            return getSpreadMethodList(classCode, seasonCode);
        }
        /// <summary>
        /// Gets the log source class code based on the string value.
        /// </summary>
        /// <param name="sourceClass">the string source class manure, fertilizer, lime, biosolids, or grazing</param>
        /// <returns>an integer code representing the source class string.</returns>
        public int getLogSourceClassCode(string sourceClass)
        {
            int code = 0;
            if (Data.DailyLogClasses.ContainsKey(sourceClass)) code = Data.DailyLogClasses[sourceClass];
            return code;
        }
        /// <summary>
        /// Gets the source class as a string given the code passed in.
        /// </summary>
        /// <param name="sourceClassIndex">the code to lookup for the source class</param>
        /// <returns>the source class</returns>
        public string getLogSourceClass(int sourceClassIndex)
        {
            // The default is the text for log class 0 whenever the code is not in the table.
            string retVal = Data.DailyLogClassesStr[0];
            if (Data.DailyLogClassesStr.ContainsKey(sourceClassIndex)) retVal = Data.DailyLogClassesStr[sourceClassIndex];
            return retVal;

        }

        /// <summary>
        /// Gets the source class code based on the string value.
        /// </summary>
        /// <param name="sourceClass">the string source class manure, fertilizer, lime, biosolids, or grazing</param>
        /// <returns>an integer code representing the source class string.</returns>
        public int getSourceClassCode(string sourceClass)
        {
            int code = 0;
            if (Data.NutrientClasses.ContainsKey(sourceClass)) code = Data.NutrientClasses[sourceClass];
            return code;
        }
        /// <summary>
        /// Gets the source class as a string given the index passed in.
        /// </summary>
        /// <param name="sourceClassIndex">the index to lookup for the source class</param>
        /// <returns>the source class</returns>
        public string getSourceClass(int sourceClassIndex)
        {
            // The fallback comes from DailyLogClassesStr[0] rather than from NutrientClassStr, so
            // an unknown code returns that table's first class text.
            string retVal = Data.DailyLogClassesStr[0];
            if (Data.NutrientClassStr.ContainsKey(sourceClassIndex)) retVal = Data.NutrientClassStr[sourceClassIndex];
            return retVal;

        }

        /// <summary>
        /// Gets the spreading method based on the string value passed in.
        /// </summary>
        /// <param name="sourceClass">the source class or type of application</param>
        /// <param name="input">the string value identifying the spreading method</param>
        /// <returns>the string identifying the spreading method</returns>
        public string getSpreadingMethod(int sourceClass, int input)
        {
            string spreadMethod = string.Empty;

            switch (sourceClass)
            {
                case 0:
                    spreadMethod = Data.FindKey(Data.SpreadMethodManure, input);
                    if (string.IsNullOrWhiteSpace(spreadMethod))
                        spreadMethod = Data.FindKey(Data.SpreadMethodManure, 0);
                    break;
                case 1:
                    spreadMethod = Data.FindKey(Data.SpreadMethodFertilizer, input);
                    if (string.IsNullOrWhiteSpace(spreadMethod))
                        spreadMethod = Data.FindKey(Data.SpreadMethodManure, 0);
                    break;
                case 2:
                    spreadMethod = Data.FindKey(Data.SpreadMethodGrazing, input);
                    if (string.IsNullOrWhiteSpace(spreadMethod))
                        spreadMethod = Data.FindKey(Data.SpreadMethodManure, 3);
                    break;
                default:
                    spreadMethod = Data.FindKey(Data.SpreadMethodManure, 0);
                    break;

            }
            return spreadMethod;
        }
        /// <summary>
        /// Gets the spreading method index given the class and the spreading method.
        /// </summary>
        /// <param name="sourceClass">the source of the spreading method (manure, fert, grazing, lime, biosolids)</param>
        /// <param name="input">the string indentifying the spreading method</param>
        /// <returns>the spreading method index</returns>
        public int getSpreadingMethod(int sourceClass, string input)
        {
            int code = 0;
            switch (sourceClass)
            {
                case 0:
                    code = Data.FindKey(Data.SpreadMethodManureStr, input);
                    if (code < 0) code = 0;//unincorporated is the default
                    break;
                case 1:
                    code = Data.FindKey(Data.SpreadMethodFertilizerStr, input);
                    if (code < 0) code = 0;//unincorporated is the default
                    break;
                case 2:
                    code = Data.FindKey(Data.SpreadMethodGrazingStr, input);
                    if (code < 0) code = 3;
                    break;
                default:
                    code = 0;
                    break;

            }
            return code;
        }
        /// <summary>
        /// retrieves the method name which identifies how/where something was spread, given its integer code.
        /// </summary>
        /// <param name="input">the integer code used to identify the method</param>
        /// <returns> the method name associated with the code that was looked up.</returns>
        /// <remarks> This method is dated, because it eliminates the sourceclass, and the data does not use it here.
        /// The proper method to use is the second match of the same name (look one down on the methods list.</remarks>
        public string getSpreadingMethod(int input)
        {
            string result = Data.FindKey(Data.SpreadMethodManure, 0);
            string retVal = Data.FindKey(Data.SpreadMethodManure, input);
            // The manure table is searched first, then grazing, then fertilizer. A code held by
            // both manure and fertilizer, such as 1 or 2, always comes back as the manure text.
            if (string.IsNullOrEmpty(retVal)) retVal = Data.FindKey(Data.SpreadMethodGrazing, input);
            if (string.IsNullOrEmpty(retVal)) retVal = Data.FindKey(Data.SpreadMethodFertilizer, input);
            if (string.IsNullOrEmpty(retVal) == false) result = retVal;
            return result;
        }
        /// <summary>
        /// retrieves the method integer code which identifies how/where something was sprad, given a string.
        /// </summary>
        /// <param name="input">the string value used to identify the method and used to look up the integer code</param>
        /// <returns> the integer code associated with the string method that was lookled up.</returns>
        public int getSpreadingMethod(string input)
        {
            int retVal = 0;
            int code = Data.FindKey(Data.SpreadMethodManureStr, input);
            // Returns the first code found in manure, grazing or fertilizer order, or 0 when none
            // matches. "Unincorporated" is 0 in both tables, so it gives the same code from
            // either.
            if (code < 0) code = Data.FindKey(Data.SpreadMethodGrazingStr, input);
            if (code < 0) code = Data.FindKey(Data.SpreadMethodFertilizerStr, input);

            if (code >= 0) retVal = code;

            return retVal;
        }

        /// <summary>
        /// Find the acres code needed using a lookup on the choices available for Selecting acres.
        /// </summary>
        /// <param name="input">the string used to find the code.  do not use capitalization in the input or the lookup will fail</param>
        /// <returns>the integer code associated with the string that was lookled up</returns>
        public int getAcresCode(string input)
        {
            int retVal = 0;
            // The reverse lookup is case-sensitive. An unknown text and "None" (-1) both become 0,
            // so they cannot be told apart from "Entire field".
            int code = Data.FindKey(Data.SelectedAcresOptionsStr, input);

            if (code >= 0) retVal = code;

            return retVal;
        }




        /// <summary>
        /// Gets the name of a spread method as a string.
        /// </summary>
        /// <param name="isGrazing">use the grazing spread methods if true, otherwise the manure spread methods.</param>
        /// <param name="theCode">the spread method code; replaced with the default code when it is not found.</param>
        /// <returns>the string associated with a lookup of a spread method value.</returns>
        public string GetSpreadMethod(bool isGrazing, ref int theCode)
        {
            string retVal = "";


            if (isGrazing == true)
            {
                // An unknown code is written back through the ref parameter as the default before
                // the lookup, so the indexer cannot throw.
                if (SpreadMethodGrazingStr.ContainsKey(theCode) == false)
                    theCode = 3;

                retVal = Lists.Data.SpreadMethodGrazingStr[theCode];//grazing speading methods on the nutrient input screen
            }
            else
            {
                if (SpreadMethodManureStr.ContainsKey(theCode) == false)
                    theCode = 0;

                retVal = SpreadMethodManureStr[theCode];
            }
            return retVal;
        }

        /// <summary>
        /// Gets the spreading method code for a fertilizer, grazing, or manure/biosolid method.
        /// </summary>
        /// <param name="isManure">false for fertilizer methods</param>
        /// <param name="isGrazing">true for grazing methods when isManure is true</param>
        /// <param name="theMethod">the text method associated with the code you need get returned.</param>
        /// <returns>the spread method code used to identify this type of spread method.</returns>
        public int GetSpreadMethodCode(bool isManure, bool isGrazing, ref string theMethod)
        {
            int retVal = 0;

            //is class fertilizer
            if (isManure == false)
            {
                string theMethodManure = SpreadMethodManureStr[2];
                // Manure's "Injected" is code 2 and fertilizer's "SubSurface" is also code 2. A
                // method typed for the other class is converted to this class's code-2 text before
                // the lookup.
                if (theMethod.Equals(theMethodManure, StringComparison.OrdinalIgnoreCase))
                    theMethod = SpreadMethodFertilizerStr[2];

                if (Lists.Data.SpreadMethodFertilizer.ContainsKey(theMethod))
                    retVal = Lists.Data.SpreadMethodFertilizer[theMethod];
                else retVal = 0;
                // theMethod is rewritten to the stored text for the final code, so unknown input
                // comes back as "Unincorporated" with code 0.
                theMethod = SpreadMethodFertilizerStr[retVal];

            }
            else if (isGrazing == true)
            {
                if (Lists.Data.SpreadMethodGrazing.ContainsKey(theMethod))
                    retVal = Lists.Data.SpreadMethodGrazing[theMethod];
                else retVal = 3;
                theMethod = SpreadMethodGrazingStr[retVal];
            }
            //biosolds and manures are class 0
            else
            {
                string theMethodManure = SpreadMethodFertilizerStr[2];
                if (theMethod.Equals(theMethodManure, StringComparison.OrdinalIgnoreCase))
                    theMethod = SpreadMethodManureStr[2];
                if (Lists.Data.SpreadMethodManure.ContainsKey(theMethod))
                    retVal = Lists.Data.SpreadMethodManure[theMethod];
                else retVal = 0;
                theMethod = SpreadMethodManureStr[retVal];
            }


            return retVal;
        }

        /// <summary>
        /// Gets the option number from the string text to look up the dictionary of options.
        /// </summary>
        /// <param name="value">the value that indentifies the type of selected acres</param>
        /// <returns>the key for the option as an integer, or -1 if not found</returns>
        public int getSelectedAcresCode(string value)
        {
            int retVal = -1;
            if (SelectedAcresOptions.ContainsKey(value))
                retVal = Data.SelectedAcresOptions[value];
            return retVal;
        }
        /// <summary>
        /// Looks up the selected acres state given the manure or fertilizer class.
        /// This is a shortcut method, referring to the method below which takes the integer class code.
        /// </summary>
        /// <param name="IsCafo"></param>
        /// <param name="sourceClass"></param>
        /// <returns>a list of selected acres options, between 1 and 3.</returns>
        public List<string> getSelectedAcresOptions(bool IsCafo, string sourceClass)
        {
            int sourceClassCode = 0;
            if (NutrientClasses.ContainsKey(sourceClass)) sourceClassCode = NutrientClasses[sourceClass];
            return getSelectedAcresOptions(IsCafo, sourceClassCode);
        }
        /// <summary>
        /// Finds the spreadable based on the code for source class and the field is cafo logic.
        /// </summary>
        /// <param name="IsCafo">Is a CAFO or not?</param>
        /// <param name="sourceClass">the integer code to find the or hint at the type of spreadable to be used.</param>
        /// <returns>a list of options: 0, 1 and 2; or 10 and 2; or just 0.</returns>
        public List<string> getSelectedAcresOptions(bool IsCafo, int sourceClass)
        {
            List<string> retVal = new List<string>();
            // Class 1 gets Entire field, Manure prohibited and Winter manure prohibited. Classes 0
            // and 4 get Spreadable and Winter manure prohibited. Every other class gets only
            // Entire field. IsCafo is not used.
            if (sourceClass.Equals(1))
            {
                retVal.Add(SelectedAcresOptionsStr[0]);
                retVal.Add(SelectedAcresOptionsStr[1]);
                retVal.Add(SelectedAcresOptionsStr[2]);

            }
            else if (sourceClass.Equals(0)
                || sourceClass.Equals(4))
            {
                retVal.Add(SelectedAcresOptionsStr[10]);
                retVal.Add(SelectedAcresOptionsStr[2]);
            }
            else
            {
                retVal.Add(SelectedAcresOptionsStr[0]);
            }
            return retVal;
        }
        /// <summary>
        /// Converts the crop name to an updated version of the crop name .
        /// </summary>
        /// <param name="cropName">the original name</param>
        /// <returns>the updated name</returns>
        public string Get2013PastureName(string cropName)
        {
            string retVal = cropName;
            //convert our old names to the new L590 names
            int index = oldPasture.FindIndex(delegate(string Item) { return Item.Equals(cropName, StringComparison.OrdinalIgnoreCase); });

            if (index >= 0)//a match was found
            {
                retVal = newPasture[index];//match the new name.
            }

            return retVal;
        }

        /// <summary>
        /// does a lookup on the distance in feet from a water resource, given its display string.
        /// </summary>
        /// <param name="value">the distance range as a string</param>
        /// <returns>true if it is <= 300 ft, or false otherwise.</returns>
        public bool isInSWQMA(string value)
        {
            bool retVal = false;
            int key = -999999;
            if (Lists.Data.DistanceToPerennialWater.ContainsKey(value))
                key = Lists.Data.DistanceToPerennialWater[value];

            // Only the "0 - 300" class (code 150) counts. Unknown text gives -999999 and so
            // returns false.
            if (key == 150)//"0 - 300",300
            {
                retVal = true;
            }
            return retVal;
        }


        /// <summary>
        /// does a lookup on the distance in feet from a water resource, given its display string.
        /// </summary>
        /// <param name="value">the distance range as a string</param>
        /// <returns>true if it is greater than 1000 ft, or false otherwise.</returns>
        public bool notInSWQMA(string value)
        {
            bool retVal = false;
            int key = -999999;
            if (Lists.Data.DistanceToPerennialWater.ContainsKey(value))
                key = Lists.Data.DistanceToPerennialWater[value];

            // Codes above 650 are the ranges beyond 1000 ft. "Missing" and unknown text return
            // false, so a false result does not mean the field is inside a SWQMA.
            if (key > 650)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// reports that a county is within the GDD transition zone given the zone and the county name
        /// </summary>
        /// <param name="north">true if the county is north north</param>
        /// <param name="countyName">the name of the county</param>
        /// <returns>is the county in the transition zone for GDD</returns>
        public bool IsCountyInGDDTransition(bool north, string countyName)
        {
            if (north == true)
                return Lists.Data.InTransitionCountyNames.Contains(countyName);
            else return Lists.Data.SouthTransitionCountyNames.Contains(countyName);
        }
        #region singleton
        /// <summary>
        /// Initialized when the class is first used, which runs the whole constructor and Init
        /// once. The static initializer gives thread-safe construction.
        /// </summary>
        private static readonly Lists instance = new Lists();
        #endregion singleton

        #endregion Constructor

        #endregion Class Implementation
    }
}
