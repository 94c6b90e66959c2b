/*
 * Maps each data-access entity type to the getSql bundle of SQL text and builder delegates that
 * the entity exposes through its SqlItem, so callers can find an entity's SQL by its Type. One
 * shared instance is built when the class is first initialized, and its constructor fills the map
 * from a fresh instance of each listed type. Callers read it through GetSql.Lookup, indexed by
 * typeof(entity).
 */
using System;
using System.Collections.Generic;
using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    public sealed class SQLookup
    {

        #region Singleton

        /// <summary>
        /// Private so the only instance is the one held in instance; each entity is constructed
        /// here just to read its SqlItem, and indexer assignment would overwrite rather than throw
        /// if a type were listed twice.
        /// </summary>
        private SQLookup()
        {
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.FarmVersion)] = new FarmVersion().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapClients)] = new SnapClients().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapFarms)] = new SnapFarms().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapFields)] = new SnapFields().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapRotations)] = new SnapRotations().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapRotationApps)] = new SnapRotationApps().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapRotationData)] = new SnapRotationData().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)] = new SnapAnimalUnits().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapBioSolidSource)] = new SnapBioSolidSource().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapContacts)] = new SnapContacts().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)] = new SnapFertilizerSources().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)] = new SnapFertilizerApps().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapFieldPlans)] = new SnapFieldPlans().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapGrazingData)] = new SnapGrazingData().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapLimeApps)] = new SnapLimeApps().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapManureCollected)] = new SnapManureCollected().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientStorage)] = new SnapNutrientStorage().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientApps)] = new SnapNutrientApps().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientProduction)] = new SnapNutrientProduction().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapNutrientValue)] = new SnapNutrientValue().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapPlans)] = new SnapPlans().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapPreparers)] = new SnapPreparers().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSeasons)] = new SnapSeasons().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSelectedCounties)] = new SnapSelectedCounties().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSelectedCrops)] = new SnapSelectedCrops().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSlopes)] = new SnapSlopes().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSoilTests)] = new SnapSoilTests().SqlItem;
            Lookup[typeof(SnapPlus.SnapPlusV1DAL.SnapSoilSamples)] = new SnapSoilSamples().SqlItem;
        }

        /// <summary>
        /// Set by the static field initializer before the class is first used; if any entity
        /// constructor above throws, the type initializer fails and each later access to SQLookup
        /// throws TypeInitializationException.
        /// </summary>
        private static readonly SQLookup instance = new SQLookup();

        public static SQLookup GetSql
        {
            get { return instance; }
        }
        #endregion

        /// <summary>
        /// Instance field initializers run before the constructor body, so this dictionary exists
        /// when the constructor fills it; as a public field it can be changed by callers, and
        /// indexing an unlisted type throws KeyNotFoundException.
        /// </summary>
        public Dictionary<Type, getSql> Lookup = new Dictionary<Type, getSql>();
    }
}
