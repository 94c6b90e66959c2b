/*
 * Holds one shared list of the entity types in the SnapPlus.DejaDAL namespace, from dbVersion and
 * dbUsers through the map, farm, field, nutrient, lime, grazing, rotation, model-result, county,
 * crop and soil-test classes. The list is built by a static field initializer when Data is first
 * touched, and no other logic surrounds it, so whatever reads Types decides what the entries are
 * used for.
 */
using System;
using System.Collections.Generic;

using DejaVu;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// A static holder with no instance state. Its one member is the Types list, so every caller
    /// works with the same list object rather than a copy.
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// Each entry is the type of a class in SnapPlus.DejaDAL itself, not the same-named SQL
        /// builders in SnapPlus.DejaDAL.SQL. So dbVersion and dbUsers here are the entity classes
        /// that those builders take as input and check for in their insert dispatch. The field is a
        /// public, non-readonly List, so any code can reassign it or add, remove or reorder
        /// entries, and every later reader sees that change. A foreach over the list yields the
        /// entries in the order written here, starting with dbVersion and dbUsers.
        /// </summary>
        public static List<Type> Types = new List<Type>()
        { 
            typeof(SnapPlus.DejaDAL.dbVersion)
            ,typeof(SnapPlus.DejaDAL.dbUsers)
            ,typeof(SnapPlus.DejaDAL.mapFarm)
            ,typeof(SnapPlus.DejaDAL.mapFields)
            ,typeof(SnapPlus.DejaDAL.mapSpreadableAcres)
            ,typeof(SnapPlus.DejaDAL.mapSoilSamplePoints)
            ,typeof(SnapPlus.DejaDAL.mapFieldSoils)
            ,typeof(SnapPlus.DejaDAL.mapRestrictions)
            ,typeof(SnapPlus.DejaDAL.mapDifferences)
            ,typeof(SnapPlus.DejaDAL.mapFeatures)
            ,typeof(SnapPlus.DejaDAL.mapAnnotations)
            ,typeof(SnapPlus.DejaDAL.mapPolygonFeatures)
            ,typeof(SnapPlus.DejaDAL.CFactorLookup)
            ,typeof(SnapPlus.DejaDAL.Sites)
            ,typeof(SnapPlus.DejaDAL.FarmSitesXref)
            ,typeof(SnapPlus.DejaDAL.Farms)
            ,typeof(SnapPlus.DejaDAL.FarmPlans)
            ,typeof(SnapPlus.DejaDAL.FarmFieldsXref)
            ,typeof(SnapPlus.DejaDAL.Fields)
            ,typeof(SnapPlus.DejaDAL.FieldSpreadableAcres)
            ,typeof(SnapPlus.DejaDAL.FieldProblems)
            ,typeof(SnapPlus.DejaDAL.FieldRestrictions)
            ,typeof(SnapPlus.DejaDAL.GDDOverride)
            ,typeof(SnapPlus.DejaDAL.QueryBuilder)
            ,typeof(SnapPlus.DejaDAL.FieldPlans)
            ,typeof(SnapPlus.DejaDAL.SubFarmNames)
            ,typeof(SnapPlus.DejaDAL.GroupNames)
            ,typeof(SnapPlus.DejaDAL.GroupFieldsXref)
            ,typeof(SnapPlus.DejaDAL.ContactNames)
            ,typeof(SnapPlus.DejaDAL.ContactsXref)
            ,typeof(SnapPlus.DejaDAL.AnimalUnits)
            ,typeof(SnapPlus.DejaDAL.FertilizerNames)
            ,typeof(SnapPlus.DejaDAL.FertilizerSources)
            ,typeof(SnapPlus.DejaDAL.FertilizerApps)
            ,typeof(SnapPlus.DejaDAL.BiosolidSources)
            ,typeof(SnapPlus.DejaDAL.NutrientNames)
            ,typeof(SnapPlus.DejaDAL.NutrientSources)
            ,typeof(SnapPlus.DejaDAL.ManureAnalysis)
            ,typeof(SnapPlus.DejaDAL.NutrientApps)
            ,typeof(SnapPlus.DejaDAL.NutrientDailyLog)
            ,typeof(SnapPlus.DejaDAL.NutrientDailyLogXref)
            ,typeof(SnapPlus.DejaDAL.NutrientProduction)
           ,typeof(SnapPlus.DejaDAL.NutrientCosts)
            ,typeof(SnapPlus.DejaDAL.LimeNames)
            ,typeof(SnapPlus.DejaDAL.LimeSources)
            ,typeof(SnapPlus.DejaDAL.LimeApps)
            ,typeof(SnapPlus.DejaDAL.PitNames)
            ,typeof(SnapPlus.DejaDAL.PitSources)
            ,typeof(SnapPlus.DejaDAL.SpreaderNames)
            ,typeof(SnapPlus.DejaDAL.SpreaderSources)
            ,typeof(SnapPlus.DejaDAL.SpreaderCalibrationInfo)
            ,typeof(SnapPlus.DejaDAL.AnimalGroups)
            ,typeof(SnapPlus.DejaDAL.GrazingHerds)
            ,typeof(SnapPlus.DejaDAL.GrazingAnimals)
            ,typeof(SnapPlus.DejaDAL.GrazingRates)
            ,typeof(SnapPlus.DejaDAL.Rotations)
            ,typeof(SnapPlus.DejaDAL.RotationApps)
            ,typeof(SnapPlus.DejaDAL.RotationData)
            ,typeof(SnapPlus.DejaDAL.CropYears)
            ,typeof(SnapPlus.DejaDAL.ModelResultsR2)
            ,typeof(SnapPlus.DejaDAL.ModelResultsR2PTrade)
            ,typeof(SnapPlus.DejaDAL.ModelResultsPI)
            ,typeof(SnapPlus.DejaDAL.ModelResultsNM)
            ,typeof(SnapPlus.DejaDAL.ModelResultsLR)
            ,typeof(SnapPlus.DejaDAL.ModelResultsCompliance)
            ,typeof(SnapPlus.DejaDAL.SelectedCounties)
            ,typeof(SnapPlus.DejaDAL.SelectedCrops)
            ,typeof(SnapPlus.DejaDAL.SoilTests)
            ,typeof(SnapPlus.DejaDAL.SoilTestSamples)
            ,typeof(SnapPlus.DejaDAL.CropCategories)
            ,typeof(SnapPlus.DejaDAL.CropCategoriesXref)
        };
    }

}
