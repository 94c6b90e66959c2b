/*
 * Builds a process-wide registry that maps each entity type to the getSql bundle of delegates that
 * generates its SQL. The single instance is created when the class is first used. Its constructor
 * creates one generator object per entity and stores that object's SqlItem under the entity's
 * type. Callers get the SQL for an entity by looking up its Type in Lookup and invoking the
 * delegates on the bundle they find, such as Insert or UpdateByID.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// The class is sealed and its constructor is private, so the static instance is the only one
    /// that can exist.
    /// </summary>
    public sealed class SQLookup
    {
        /// <summary>
        /// The runtime runs this static initializer once per application domain. If any generator
        /// constructor below throws, the failure surfaces as a TypeInitializationException on first
        /// access.
        /// </summary>
        private static readonly SQLookup instance = new SQLookup();
        public static SQLookup GetSql { get { return instance; } }

        /// <summary>
        /// This is a public mutable field, so code outside the class can read it and also add or
        /// replace entries. Reading an unregistered type through the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public Dictionary<Type, getSql> Lookup = new Dictionary<Type, getSql>();

        /// <summary>
        /// Entries are stored through the indexer, so a type listed twice would keep its last
        /// bundle rather than throw. Each key here appears once, so the order of these lines does
        /// not matter.
        /// </summary>
        private SQLookup()
        {
            // Each key is the entity type in SnapPlus.DejaDAL. Inside this namespace, a bare class
            // name resolves first to a same-named class in SnapPlus.DejaDAL.SQL when one exists,
            // as with CropCategoriesXref, so each entity type is paired with its SQL generator.
            Lookup[typeof(SnapPlus.DejaDAL.dbVersion)] = new dbVersion().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.dbUsers)] = new dbUsers().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapFarm)] = new mapFarm().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapFields)] = new mapFields().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapSpreadableAcres)] = new mapSpreadableAcres().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapSoilSamplePoints)] = new mapSoilSamplePoints().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapFieldSoils)] = new mapFieldSoils().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapRestrictions)] = new mapRestrictions().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapDifferences)] = new mapDifferences().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapFeatures)] = new mapFeatures().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapAnnotations)] = new mapAnnotations().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.mapPolygonFeatures)] = new mapPolygonFeatures().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.CFactorLookup)] = new CFactorLookup().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.Sites)] = new Sites().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FarmSitesXref)] = new FarmSitesXref().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.Farms)] = new Farms().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FarmPlans)] = new FarmPlans().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FarmFieldsXref)] = new FarmFieldsXref().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.Fields)] = new Fields().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FieldSpreadableAcres)] = new FieldSpreadableAcres().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FieldProblems)] = new FieldProblems().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FieldRestrictions)] = new FieldRestrictions().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GDDOverride)] = new GDDOverride().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.QueryBuilder)] = new QueryBuilder().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FieldPlans)] = new FieldPlans().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SubFarmNames)] = new SubFarmNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GroupNames)] = new GroupNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GroupFieldsXref)] = new GroupFieldsXref().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ContactNames)] = new ContactNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ContactsXref)] = new ContactsXref().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.AnimalUnits)] = new AnimalUnits().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FertilizerNames)] = new FertilizerNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FertilizerSources)] = new FertilizerSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.FertilizerApps)] = new FertilizerApps().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.BiosolidSources)] = new BiosolidSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientNames)] = new NutrientNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientSources)] = new NutrientSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ManureAnalysis)] = new ManureAnalysis().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientApps)] = new NutrientApps().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientDailyLog)] = new NutrientDailyLog().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientDailyLogXref)] = new NutrientDailyLogXref().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientProduction)] = new NutrientProduction().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.NutrientCosts)] = new NutrientCosts().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.LimeNames)] = new LimeNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.LimeSources)] = new LimeSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.LimeApps)] = new LimeApps().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.PitNames)] = new PitNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.PitSources)] = new PitSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SpreaderNames)] = new SpreaderNames().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SpreaderSources)] = new SpreaderSources().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SpreaderCalibrationInfo)] = new SpreaderCalibrationInfo().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.AnimalGroups)] = new AnimalGroups().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GrazingHerds)] = new GrazingHerds().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GrazingAnimals)] = new GrazingAnimals().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.GrazingRates)] = new GrazingRates().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.Rotations)] = new Rotations().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.RotationApps)] = new RotationApps().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.RotationData)] = new RotationData().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.CropYears)] = new CropYears().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsR2)] = new ModelResultsR2().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsR2PTrade)] = new ModelResultsR2PTrade().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsPI)] = new ModelResultsPI().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsNM)] = new ModelResultsNM().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsLR)] = new ModelResultsLR().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.ModelResultsCompliance)] = new ModelResultsCompliance().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SelectedCounties)] = new SelectedCounties().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SelectedCrops)] = new SelectedCrops().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SoilTests)] = new SoilTests().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.SoilTestSamples)] = new SoilTestSamples().SqlItem;
            Lookup[typeof(SnapPlus.DejaDAL.CropCategories)] = new CropCategories().SqlItem;
            // For example, typeof(SnapPlus.DejaDAL.CropCategoriesXref) maps to the bundle built by
            // the SQL CropCategoriesXref constructor. Lookup[that type].Insert(entity) therefore
            // calls its getSqlInsert(object), which returns an INSERT OR REPLACE statement, or an
            // empty string for an unsupported argument type.
            Lookup[typeof(SnapPlus.DejaDAL.CropCategoriesXref)] = new CropCategoriesXref().SqlItem;
        }
    }
}
