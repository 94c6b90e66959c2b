/*
 * Holds one shared, ordered list of the record types of the SnapPlus.BasicDAL layer: version and
 * user records, map layers, farms and fields, fertilizer, nutrient, lime, pit, spreader and
 * grazing records, rotations, crop years, model results, selected counties and crops, soil tests
 * and crop categories. Nothing in this file reads the list; it only declares it.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// The list comes from a static field initializer, so it is built once, before first use, and
    /// every reader shares that one instance. The field is public and not readonly, so adding or
    /// removing entries at run time changes what all readers see. Type names resolve in
    /// SnapPlus.BasicDAL first, so dbUsers and dbVersion here are the record classes, not the SQL
    /// builders in SnapPlus.BasicDAL.SQL.
    /// </summary>
    public static class Data
    {
        // Create types list
        public static List<Type> Types = new List<Type>()
        {
            typeof(dbVersion),
            typeof(dbUsers),
		    typeof(mapFarm),
		    typeof(mapFields),
		    typeof(mapSpreadableAcres),
		    typeof(mapSoilSamplePoints),
		    typeof(mapFieldSoils),
		    typeof(mapRestrictions),
		    typeof(mapDifferences),
		    typeof(mapFeatures),
		    typeof(mapAnnotations),
		    typeof(mapPolygonFeatures),
		    typeof(CFactorLookup),
		    typeof(Sites),
		    typeof(FarmSitesXref),
		    typeof(Farms),
		    typeof(FarmPlans),
		    typeof(FarmFieldsXref),
		    typeof(Fields),
		    typeof(FieldSpreadableAcres),
		    typeof(FieldProblems),
		    typeof(FieldRestrictions),
		    typeof(GDDOverride),
		    typeof(QueryBuilder),
		    typeof(FieldPlans),
		    typeof(SubFarmNames),
		    typeof(GroupNames),
		    typeof(GroupFieldsXref),
		    typeof(ContactNames),
		    typeof(ContactsXref),
			typeof(AnimalUnits),
		    typeof(FertilizerNames),
		    typeof(FertilizerSources),
		    typeof(FertilizerApps),
		    typeof(BiosolidSources),
		    typeof(NutrientNames),
		    typeof(NutrientSources),
		    typeof(ManureAnalysis),
		    typeof(NutrientApps),
		    typeof(NutrientDailyLog),
		    typeof(NutrientDailyLogXref),
		    typeof(NutrientProduction),
		    typeof(NutrientCosts),
		    typeof(LimeNames),
		    typeof(LimeSources),
		    typeof(LimeApps),
		    typeof(PitNames),
		    typeof(PitSources),
		    typeof(SpreaderNames),
		    typeof(SpreaderSources),
		    typeof(SpreaderCalibrationInfo),
		    typeof(AnimalGroups),
		    typeof(GrazingHerds),
		    typeof(GrazingAnimals),
		    typeof(GrazingRates),
		    typeof(Rotations),
		    typeof(RotationApps),
		    typeof(RotationData),
			typeof(CropYears),
		    typeof(ModelResultsR2),
		    typeof(ModelResultsR2PTrade),
		    typeof(ModelResultsPI),
		    typeof(ModelResultsNM),
		    typeof(ModelResultsLR),
		    typeof(ModelResultsCompliance),
		    typeof(SelectedCounties),
		    typeof(SelectedCrops),
		    typeof(SoilTests),
		    typeof(SoilTestSamples),
		    typeof(CropCategories),
		    typeof(CropCategoriesXref)
        };
    }
}
