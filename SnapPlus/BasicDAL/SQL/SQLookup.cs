/*
 * Provides one process-wide registry from each BasicDAL entity type to the getSql bundle that
 * generates that type's SQL. Code that knows only an entity's Type can fetch its create, insert,
 * update and delete generators without naming the generator class. The registry is built once by a
 * static field initializer that runs the private constructor, which creates each generator class
 * in turn and keeps only its SqlItem. The typeof keys are fully qualified SnapPlus.BasicDAL types.
 * Inside this namespace, an unqualified name such as CropCategoriesXref resolves to the generator
 * class in SnapPlus.BasicDAL.SQL, so each key and value pair match by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// Sealing the class and making its constructor private leave instance as the only object of
    /// this type.
    /// </summary>
    public sealed class SQLookup
    {
        /// <summary>
        /// Every caller receives the same instance, so reads and any changes to Lookup are shared
        /// across the program.
        /// </summary>
        public static SQLookup GetSql
        {
            get { return instance; }
        }

        /// <summary>
        /// This is a public field holding a plain Dictionary, so callers can add or replace entries
        /// after construction. A lookup for a type that was never registered throws
        /// KeyNotFoundException through the indexer, or returns false through TryGetValue.
        /// </summary>
        public Dictionary<Type, getSql> Lookup = new Dictionary<Type, getSql>();

        /// <summary>
        /// Each line creates a generator and stores its bundle under the entity type. Because the
        /// indexer is used, registering a type a second time would overwrite the earlier entry
        /// instead of throwing.
        /// </summary>
        private SQLookup()
        {
            // In the CropCategoriesXref generator, the bundle points at static methods, so the
            // generator object created on each line is not needed once its SqlItem has been read.
            Lookup[typeof(SnapPlus.BasicDAL.dbVersion)] = new dbVersion().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.dbUsers)] = new dbUsers().SqlItem;

            // The entries are grouped by blank lines for reading only; the dictionary keeps no
            // grouping and offers no guaranteed enumeration order.
            Lookup[typeof(SnapPlus.BasicDAL.mapFarm)] = new mapFarm().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapFields)] = new mapFields().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapSpreadableAcres)] = new mapSpreadableAcres().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapSoilSamplePoints)] = new mapSoilSamplePoints().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapFieldSoils)] = new mapFieldSoils().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapRestrictions)] = new mapRestrictions().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapDifferences)] = new mapDifferences().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapFeatures)] = new mapFeatures().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapAnnotations)] = new mapAnnotations().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.mapPolygonFeatures)] = new mapPolygonFeatures().SqlItem;

            // Any exception thrown by one of these constructors aborts construction of the whole
            // registry, as described at the instance field.
            Lookup[typeof(SnapPlus.BasicDAL.CFactorLookup)] = new CFactorLookup().SqlItem;

            // Farms is registered after FarmSitesXref, which shows that this listing is not a
            // dependency order; anything that needs tables created in order cannot rely on it.
            Lookup[typeof(SnapPlus.BasicDAL.Sites)] = new Sites().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FarmSitesXref)] = new FarmSitesXref().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.Farms)] = new Farms().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FarmPlans)] = new FarmPlans().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.FarmFieldsXref)] = new FarmFieldsXref().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.Fields)] = new Fields().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FieldSpreadableAcres)] = new FieldSpreadableAcres().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FieldProblems)] = new FieldProblems().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FieldRestrictions)] = new FieldRestrictions().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GDDOverride)] = new GDDOverride().SqlItem;

            // QueryBuilder is keyed and built exactly like the table-backed entries, so callers
            // cannot tell it apart from them through the dictionary.
            Lookup[typeof(SnapPlus.BasicDAL.QueryBuilder)] = new QueryBuilder().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.FieldPlans)] = new FieldPlans().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.SubFarmNames)] = new SubFarmNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GroupNames)] = new GroupNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GroupFieldsXref)] = new GroupFieldsXref().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.ContactNames)] = new ContactNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ContactsXref)] = new ContactsXref().SqlItem;

            // A type missing from this list has no bundle, so any generic code path that looks it
            // up by type will fail for that type.
            Lookup[typeof(SnapPlus.BasicDAL.AnimalUnits)] = new AnimalUnits().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.FertilizerNames)] = new FertilizerNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FertilizerSources)] = new FertilizerSources().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.FertilizerApps)] = new FertilizerApps().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.BiosolidSources)] = new BiosolidSources().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.NutrientNames)] = new NutrientNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientSources)] = new NutrientSources().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ManureAnalysis)] = new ManureAnalysis().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientApps)] = new NutrientApps().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientDailyLog)] = new NutrientDailyLog().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientDailyLogXref)] = new NutrientDailyLogXref().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientProduction)] = new NutrientProduction().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.NutrientCosts)] = new NutrientCosts().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.LimeNames)] = new LimeNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.LimeSources)] = new LimeSources().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.LimeApps)] = new LimeApps().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.PitNames)] = new PitNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.PitSources)] = new PitSources().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.SpreaderNames)] = new SpreaderNames().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.SpreaderSources)] = new SpreaderSources().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.SpreaderCalibrationInfo)] = new SpreaderCalibrationInfo().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.AnimalGroups)] = new AnimalGroups().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GrazingHerds)] = new GrazingHerds().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GrazingAnimals)] = new GrazingAnimals().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.GrazingRates)] = new GrazingRates().SqlItem;

            // Every entity type used through this registry must have a line here.
            Lookup[typeof(SnapPlus.BasicDAL.Rotations)] = new Rotations().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.RotationApps)] = new RotationApps().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.RotationData)] = new RotationData().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.CropYears)] = new CropYears().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsR2)] = new ModelResultsR2().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsR2PTrade)] = new ModelResultsR2PTrade().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsPI)] = new ModelResultsPI().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsNM)] = new ModelResultsNM().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsLR)] = new ModelResultsLR().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.ModelResultsCompliance)] = new ModelResultsCompliance().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.SelectedCounties)] = new SelectedCounties().SqlItem;

            // SelectedCrops and CropCategories, both targets of CropCategoriesXref's foreign keys,
            // are registered before it, but the dictionary does not keep that order.
            Lookup[typeof(SnapPlus.BasicDAL.SelectedCrops)] = new SelectedCrops().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.SoilTests)] = new SoilTests().SqlItem;
            Lookup[typeof(SnapPlus.BasicDAL.SoilTestSamples)] = new SoilTestSamples().SqlItem;

            Lookup[typeof(SnapPlus.BasicDAL.CropCategories)] = new CropCategories().SqlItem;
            // The key is the BasicDAL entity class, and the value comes from the same-named
            // generator in this namespace shown above.
            Lookup[typeof(SnapPlus.BasicDAL.CropCategoriesXref)] = new CropCategoriesXref().SqlItem;
        }

        /// <summary>
        /// The CLR runs this initializer once, in a thread-safe way, before the first use of the
        /// static field. If it throws, the type fails with a TypeInitializationException and stays
        /// unusable for the rest of the process.
        /// </summary>
        private static readonly SQLookup instance = new SQLookup();
    }
}
