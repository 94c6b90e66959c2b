using System;
using System.Collections.Generic;
using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Single shared table mapping each record type to its set of SQL command builders; every
    /// lookup goes through GetSql.
    /// </summary>
    public sealed class SQLookup
    {

        #region Singleton

        /// <summary>
        /// Each entry is built from a fresh instance's SqlItem, so adding a record type means
        /// adding a line here or lookups for it will throw KeyNotFoundException.
        /// </summary>
        private SQLookup()
        {
            // The indexer overwrites rather than throws, so a type listed twice keeps only its
            // last entry.
            Lookup[typeof(FarmVersion)] = new FarmVersion().SqlItem;
            Lookup[typeof(SnapClients)] = new SnapClients().SqlItem;
            Lookup[typeof(SnapFarms)] = new SnapFarms().SqlItem;
            Lookup[typeof(SnapFields)] = new SnapFields().SqlItem;
            Lookup[typeof(SnapRotations)] = new SnapRotations().SqlItem;
            Lookup[typeof(SnapRotationApps)] = new SnapRotationApps().SqlItem;
            Lookup[typeof(SnapRotationData)] = new SnapRotationData().SqlItem;
            Lookup[typeof(SnapAnimalUnits)] = new SnapAnimalUnits().SqlItem;
            Lookup[typeof(SnapBioSolidSource)] = new SnapBioSolidSource().SqlItem;
            Lookup[typeof(SnapContacts)] = new SnapContacts().SqlItem;
            Lookup[typeof(SnapFertilizerSources)] = new SnapFertilizerSources().SqlItem;
            Lookup[typeof(SnapFertilizerApps)] = new SnapFertilizerApps().SqlItem;
            Lookup[typeof(SnapFieldPlans)] = new SnapFieldPlans().SqlItem;
            Lookup[typeof(SnapGrazingData)] = new SnapGrazingData().SqlItem;
            Lookup[typeof(SnapLimeApps)] = new SnapLimeApps().SqlItem;
            Lookup[typeof(SnapManureCollected)] = new SnapManureCollected().SqlItem;
            Lookup[typeof(SnapNutrientStorage)] = new SnapNutrientStorage().SqlItem;
            Lookup[typeof(SnapNutrientApps)] = new SnapNutrientApps().SqlItem;
            Lookup[typeof(SnapNutrientProduction)] = new SnapNutrientProduction().SqlItem;
            Lookup[typeof(SnapNutrientValue)] = new SnapNutrientValue().SqlItem;
            Lookup[typeof(SnapPlans)] = new SnapPlans().SqlItem;
            Lookup[typeof(SnapPreparers)] = new SnapPreparers().SqlItem;
            Lookup[typeof(SnapSeasons)] = new SnapSeasons().SqlItem;
            Lookup[typeof(SnapSelectedCounties)] = new SnapSelectedCounties().SqlItem;
            Lookup[typeof(SnapSelectedCrops)] = new SnapSelectedCrops().SqlItem;
            Lookup[typeof(SnapSlopes)] = new SnapSlopes().SqlItem;
            Lookup[typeof(SnapSoilTests)] = new SnapSoilTests().SqlItem;
            Lookup[typeof(SnapSoilSamples)] = new SnapSoilSamples().SqlItem;
        }

        /// <summary>
        /// Static readonly initializer runs once per AppDomain before first use, so the table is
        /// filled before any caller sees the instance.
        /// </summary>
        private static readonly SQLookup instance = new SQLookup();

        public static SQLookup GetSql
        {
            get { return instance; }
        }
        #endregion

        /// <summary>
        /// Public mutable field: any caller can add, replace or remove entries in the shared table.
        /// </summary>
        public Dictionary<Type, getSql> Lookup = new Dictionary<Type, getSql>();
    }
}
