/*
 * Singleton registry that maps each entity type to the getSql bundle from its SQL builder, so
 * callers can fetch a table's SQL by the entity's Type. The static readonly instance builds the
 * map once, during type initialization.
 */
using System;

using SnapPlus.SQL;
using SnapPlus;

namespace SnapPlus.SharedDAL.SQL
{
    public sealed class SQLookup
    {
        public static SQLookup GetSql { get { return instance; } }

        /// <summary>
        /// Public and mutable; an indexer assignment replaces any earlier entry for the same type.
        /// </summary>
        public System.Collections.Generic.Dictionary<Type, getSql> Lookup = new System.Collections.Generic.Dictionary<Type, getSql>();

        private SQLookup()
        {
            Lookup[typeof(SnapPlus.SharedDAL.mapFarmXRef)] = new mapFarmXRef().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.MyContacts)] = new MyContacts().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.FertilizerSources)] = new FertilizerSources().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.CFactorLookup)] = new CFactorLookup().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.RotationNames)] = new RotationNames().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.RotationApplications)] = new RotationApplications().SqlItem;
            Lookup[typeof(SnapPlus.SharedDAL.RotationCropData)] = new RotationCropData().SqlItem;
        }
        private static readonly SQLookup instance = new SQLookup();
    }
}
