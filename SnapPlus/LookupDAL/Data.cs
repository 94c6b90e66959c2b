/*
 * Holds two shared lists of lookup record types, so callers can walk every lookup table the same
 * way instead of naming each type. This class sits in SnapPlus.LookupDAL and imports no other
 * project namespace. Each typeof here therefore resolves to the record classes in that namespace,
 * not to the same-named SQL builder classes in SnapPlus.LookupDAL.SQL. Both lists are built once,
 * when the class is first used.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.LookupDAL
{

    public static class Data
    {
        /// <summary>
        /// Full list of lookup record types, kept in insertion order. A new lookup record type has
        /// to be added here to be seen by any code that walks this list.
        /// </summary>
        public static List<Type> Types = new List<Type>()
        {
            (typeof(LimeRec_Crops)),
            (typeof(LimeRec_TargetPH)),
            (typeof(LimeRec_PlowDepth)),
            (typeof(LimeRec_Config)),
            (typeof(NutBal_SubsoilFertilityGroupFactors)),
            (typeof(NutBal_StratFactor)),
            (typeof(PConfig_ParticulateP)),
            (typeof(PConfig_SoilSolubleP)),
            (typeof(PConfig_FallSoilConditionFactors)),
            (typeof(PConfig_AcuteLossFractionLeftOnSurface)),
            (typeof(PConfig_Tpdf)),
            (typeof(StateData)),
            (typeof(ClimateData_ByCounty_AveRainfall)),
            (typeof(ClimateData_ByCounty_Rainbins)),
            (typeof(CropData_Crops)),
            (typeof(CropData_Crops2013)),
            (typeof(CropData_YieldGoals)),
            (typeof(CropData_YieldGoals2013)),
            (typeof(CropData_P2O5Rec)),
            (typeof(CropData_P2O5Rec2013)),
            (typeof(CropData_K2ORec)),
            (typeof(CropData_K2ORec2013)),
            (typeof(CropData_NRec)),
            (typeof(CropData_NRec2013)),
            (typeof(CropData_NRemoval2013)),
            (typeof(CropData_Legumes)),
            (typeof(CropData_Legumes2013)),
            (typeof(CropData_MRTN2007)),
            (typeof(CropData_MRTN2011)),
            (typeof(CropData_MRTN2013)),
            (typeof(CropData_R2Management)),
            (typeof(CropData_Restrictions)),
            (typeof(CropData_SmallGrainList)),
            (typeof(CropData_Tillage)),
            (typeof(CropData_TillageSeasons)),
            (typeof(MiscData_AnimalUnits)),
            (typeof(MiscData_ManureNutrient2013)),
            (typeof(MiscData_ManureNutrient)),
            (typeof(MiscData_ManureProduction)),
            (typeof(MiscData_SnapFertilizer)),
            (typeof(MiscData_SoilTestInterpretation)),
            (typeof(MiscData_SoilTestInterpretation2013)),
            (typeof(SoilsData_A2809SoilName)),
            (typeof(SoilsData_A2809MapUnits)),
            (typeof(SoilsData_R2Soils)),
            (typeof(DBConfig))
        };

        /// <summary>
        /// Every entry here also appears in Types. This narrower list keeps only the
        /// CropData_Tillage types and the SoilsData_ types.
        /// </summary>
        public static List<Type> SoilTillageTypes = new List<Type>()
        {
             (typeof(CropData_Tillage)),
            (typeof(CropData_TillageSeasons)),
            (typeof(SoilsData_A2809SoilName)),
            (typeof(SoilsData_A2809MapUnits)),
            (typeof(SoilsData_R2Soils))
        };
    }

}
