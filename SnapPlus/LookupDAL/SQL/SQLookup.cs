/*
 * Maps each lookup record type to the getSql item that holds its SQL builders, so data-access code
 * can fetch the statements for a record by its runtime type. One instance is created during type
 * initialization and returned by GetSql. Its constructor fills the Lookup dictionary, which
 * already exists at that point because instance field initializers run before the constructor
 * body. Each builder class is instantiated only to read its SqlItem, and the builder object itself
 * is not kept. Lookup is a public field on the shared instance, so any entry a caller adds or
 * replaces is seen by every later caller.
 */
using System;
using System.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.LookupDAL.SQL
{
/// <summary>
/// Singleton class
/// </summary>
    public sealed class SQLookup
    {
        // Initialize the instance immediately upon first call
        private static readonly SQLookup instance = new SQLookup();
    
        // Loads the instances for the Lookup List.
        private SQLookup()
        {
			// Keyed by the record type in SnapPlus.LookupDAL, while the value comes from the
			// same-named builder class in this namespace. A type with no line here has no entry,
			// so an indexer read for it throws KeyNotFoundException.
			Lookup[typeof(SnapPlus.LookupDAL.LimeRec_Crops)] = new LimeRec_Crops().SqlItem;
			// Each key and value must name the same table: the key is the record type and the
			// value is the builders from the same-named class here. A mismatched pair would hand
			// one record type another table's SQL.
			Lookup[typeof(SnapPlus.LookupDAL.LimeRec_TargetPH)] = new LimeRec_TargetPH().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.LimeRec_PlowDepth)] = new LimeRec_PlowDepth().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.LimeRec_Config)] = new LimeRec_Config().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.NutBal_SubsoilFertilityGroupFactors)] = new NutBal_SubsoilFertilityGroupFactors().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.NutBal_StratFactor)] = new NutBal_StratFactor().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.PConfig_ParticulateP)] = new PConfig_ParticulateP().SqlItem;
			// For this entry, Insert accepts only an exact record or an exact List of records, and
			// any other object yields an empty string.
			Lookup[typeof(SnapPlus.LookupDAL.PConfig_SoilSolubleP)] = new PConfig_SoilSolubleP().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.PConfig_FallSoilConditionFactors)] = new PConfig_FallSoilConditionFactors().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.PConfig_AcuteLossFractionLeftOnSurface)] = new PConfig_AcuteLossFractionLeftOnSurface().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.PConfig_Tpdf)] = new PConfig_Tpdf().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.StateData)] = new StateData().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.ClimateData_ByCounty_AveRainfall)] = new ClimateData_ByCounty_AveRainfall().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.ClimateData_ByCounty_Rainbins)] = new ClimateData_ByCounty_Rainbins().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Crops)] = new CropData_Crops().SqlItem;
			// Record types whose names differ only by a suffix, such as the 2013 variants, get
			// separate entries. A caller must pass the exact type to reach the matching table.
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Crops2013)] = new CropData_Crops2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_YieldGoals)] = new CropData_YieldGoals().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_YieldGoals2013)] = new CropData_YieldGoals2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_P2O5Rec)] = new CropData_P2O5Rec().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_P2O5Rec2013)] = new CropData_P2O5Rec2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_K2ORec)] = new CropData_K2ORec().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_K2ORec2013)] = new CropData_K2ORec2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_NRec)] = new CropData_NRec().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_NRec2013)] = new CropData_NRec2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_NRemoval2013)] = new CropData_NRemoval2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Legumes)] = new CropData_Legumes().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Legumes2013)] = new CropData_Legumes2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_MRTN2007)] = new CropData_MRTN2007().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_MRTN2011)] = new CropData_MRTN2011().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_MRTN2013)] = new CropData_MRTN2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_R2Management)] = new CropData_R2Management().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Restrictions)] = new CropData_Restrictions().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_SmallGrainList)] = new CropData_SmallGrainList().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_Tillage)] = new CropData_Tillage().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.CropData_TillageSeasons)] = new CropData_TillageSeasons().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_AnimalUnits)] = new MiscData_AnimalUnits().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_ManureNutrient2013)] = new MiscData_ManureNutrient2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_ManureNutrient)] = new MiscData_ManureNutrient().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_ManureProduction)] = new MiscData_ManureProduction().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_SnapFertilizer)] = new MiscData_SnapFertilizer().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)] = new MiscData_SoilTestInterpretation().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation2013)] = new MiscData_SoilTestInterpretation2013().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.SoilsData_A2809SoilName)] = new SoilsData_A2809SoilName().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.SoilsData_A2809MapUnits)] = new SoilsData_A2809MapUnits().SqlItem;
			// Assigning by indexer means a type registered twice keeps the last item instead of
			// throwing.
			Lookup[typeof(SnapPlus.LookupDAL.SoilsData_R2Soils)] = new SoilsData_R2Soils().SqlItem;
			// Configuration record types are registered the same way as the data tables, so their
			// SQL is reached through the same kind of Lookup key.
			Lookup[typeof(SnapPlus.LookupDAL.DBConfig)] = new DBConfig().SqlItem;
			Lookup[typeof(SnapPlus.LookupDAL.R2Config)] = new R2Config().SqlItem;
		}

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static SQLookup GetSql
        {
            // The CLR runs the static initializer once per application domain and makes other
            // threads wait until it finishes. Every caller therefore sees the same instance with
            // the dictionary fully filled.
            get
            {
                // Returns the same object on every call, and nothing here resets or rebuilds
                // Lookup.
                return instance;
            }
        }

        /// <summary>
        /// LookupList to return the getSql object
        /// </summary>
        public Dictionary<Type,getSql> Lookup = new Dictionary<Type,getSql>();
    }
}
